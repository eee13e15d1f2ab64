namespace Interruption
{
    partial class main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.InterruptButton = new System.Windows.Forms.Button();
            this.OptionsBox = new System.Windows.Forms.GroupBox();
            this.MediaRecordCheck = new System.Windows.Forms.RadioButton();
            this.DisplayCheck = new System.Windows.Forms.RadioButton();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.OptionsBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // InterruptButton
            // 
            this.InterruptButton.Location = new System.Drawing.Point(205, 127);
            this.InterruptButton.Name = "InterruptButton";
            this.InterruptButton.Size = new System.Drawing.Size(75, 23);
            this.InterruptButton.TabIndex = 0;
            this.InterruptButton.Text = "Interrupt";
            this.InterruptButton.UseVisualStyleBackColor = true;
            this.InterruptButton.Click += new System.EventHandler(this.InterruptButton_Click);
            // 
            // OptionsBox
            // 
            this.OptionsBox.Controls.Add(this.MediaRecordCheck);
            this.OptionsBox.Controls.Add(this.DisplayCheck);
            this.OptionsBox.Location = new System.Drawing.Point(12, 72);
            this.OptionsBox.Name = "OptionsBox";
            this.OptionsBox.Size = new System.Drawing.Size(268, 49);
            this.OptionsBox.TabIndex = 1;
            this.OptionsBox.TabStop = false;
            this.OptionsBox.Text = "Options";
            // 
            // MediaRecordCheck
            // 
            this.MediaRecordCheck.AutoSize = true;
            this.MediaRecordCheck.Location = new System.Drawing.Point(100, 19);
            this.MediaRecordCheck.Name = "MediaRecordCheck";
            this.MediaRecordCheck.Size = new System.Drawing.Size(115, 19);
            this.MediaRecordCheck.TabIndex = 3;
            this.MediaRecordCheck.Text = "Media Recording";
            this.MediaRecordCheck.UseVisualStyleBackColor = true;
            // 
            // DisplayCheck
            // 
            this.DisplayCheck.AutoSize = true;
            this.DisplayCheck.Checked = true;
            this.DisplayCheck.Location = new System.Drawing.Point(6, 19);
            this.DisplayCheck.Name = "DisplayCheck";
            this.DisplayCheck.Size = new System.Drawing.Size(92, 19);
            this.DisplayCheck.TabIndex = 2;
            this.DisplayCheck.TabStop = true;
            this.DisplayCheck.Text = "Keep Display";
            this.DisplayCheck.UseVisualStyleBackColor = true;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(15, 9);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(265, 60);
            this.DescriptionLabel.TabIndex = 2;
            this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(292, 162);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.OptionsBox);
            this.Controls.Add(this.InterruptButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "main";
            this.Text = "Constant Interruption";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.main_FormClosed);
            this.OptionsBox.ResumeLayout(false);
            this.OptionsBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button InterruptButton;
        private System.Windows.Forms.GroupBox OptionsBox;
        private System.Windows.Forms.RadioButton MediaRecordCheck;
        private System.Windows.Forms.RadioButton DisplayCheck;
        private System.Windows.Forms.Label DescriptionLabel;
    }
}
