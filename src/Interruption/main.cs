/*
 * Runs a small window that, while active, asks Windows through SetThreadExecutionState to keep the
 * system awake, either holding the display on or, in away mode, letting it turn off. The
 * constructor builds the controls, then reads command-line switches that can preselect away mode,
 * minimize the window or start the request at once. The InterruptRunning setter issues or clears
 * the request and switches the label, button text and option box between the two states. The
 * button toggles that property, and closing the form clears the request again.
 */
using System;
using System.Windows.Forms;
using Pelronor.Common;
using Pelronor.GUI.Controls;

namespace Interruption
{
    /// <summary>
    /// Simple GUI utility to perform a "no sleep" function through OS-specific API calls.
    /// </summary>
    public partial class main : Form
    {
        #region Members
        public const string INTERRUPT_DESCRIPTION = "Prevent the computer from entering idle state and/or automatically sleeping by pressing \"Interrupt\".";
        public const string RESUME_DESCRIPTION = "Click \"Resume\" to return to normal system behavior.";

        /// <summary>
        /// Set only by ParseStartupArgs and read once by the constructor to start the request on
        /// launch.
        /// </summary>
        private bool _interruptOnStart;
        private uint _startupThreadExecutionState;
        private bool _interruptRunning;

        private ToolTip HelpTooltip = null;
        private LinkLabelEx ProductLink = null;

        /// <summary>
        /// Reads and writes the two radio buttons; both share the option group box, so checking one
        /// unchecks the other.
        /// </summary>
        private bool MediaRecording
        {
            get
            {
                if (MediaRecordCheck == null)
                    return false;
                return MediaRecordCheck.Checked;
            }
            set
            {
                // Setting false checks the display button rather than unchecking the media one, so
                // exactly one option stays selected.
                if (MediaRecordCheck != null && DisplayCheck != null)
                {
                    if (value)
                        MediaRecordCheck.Checked = true;
                    else
                        DisplayCheck.Checked = true;
                }
            }
        }

        private bool InterruptOnStart
        {
            get { return _interruptOnStart; }
            set { _interruptOnStart = value; }
        }

        private uint StartupThreadExecutionState
        {
            get { return _startupThreadExecutionState; }
            set { _startupThreadExecutionState = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// <see cref="main"/> Windows Forms constructor [ required for interfacing ].
        /// </summary>
        /// <param name="args"></param>
        public main(string[] args)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it uses the designer-created controls.
            InitThis();

            // Runs before the start check so that a -m switch has already chosen away mode when
            // the request is issued below.
            ParseStartupArgs(args);
            
            // incase of autostart
            if (InterruptOnStart)
            {
                InterruptRunning = true;
                Console.WriteLine("Interrupting.");
            }
        }

        /// <summary>
        /// <see cref="main"/> initializer.
        /// </summary>
        private void InitThis()
        {
            // Replaces the framework's static default form icon, which affects every form in the
            // process that has no icon of its own.
            FormExtensions.SetDefaultIcon(this, System.Drawing.SystemIcons.Application);
            HelpTooltip = new ToolTip();
            HelpTooltip.SetToolTip(DisplayCheck, "Prevent Windows from turning off the display");
            HelpTooltip.SetToolTip(MediaRecordCheck, "Allow Windows to turn of the display while preventing sleep.");

            DescriptionLabel.Text = INTERRUPT_DESCRIPTION;

            ProductLink = new LinkLabelEx(true);
            ProductLink.AutoSize = true;
            ProductLink.Text = "v1.0 © Pelronor Inc.";
            ProductLink.Links.Add(7, 14);
            ProductLink.LinkClicked += new LinkLabelLinkClickedEventHandler(ProductLink_LinkClicked);
            // Places the link at the option box's left edge (12) and 4 pixels below the button's
            // top (127 + 4 = 131), on the button's row.
            ProductLink.Location = new System.Drawing.Point(OptionsBox.Left, InterruptButton.Top + 4);
            this.Controls.AddRange(new Control[] { ProductLink });
            
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets whether the application is currently setting the thread execution state. (Changes form to "paused"/"resume" state.)
        /// </summary>
        public bool InterruptRunning
        {
            get { return _interruptRunning; }
            set
            {
                // The field is stored first; every call re-issues or clears the request, even if
                // the value has not changed.
                _interruptRunning = value;
                if (_interruptRunning)
                {
                    // Away mode keeps the system running while allowing the display to sleep;
                    // otherwise the display is held on as well.
                    if (MediaRecordCheck.Checked)
                        // CONTINUOUS + SYSTEM_REQUIRED + AWAYMODE_REQUIRED
                        NativeMethods.SetThreadExecutionState(NativeMethods.ES_CONTINUOUS | NativeMethods.ES_SYSTEM_REQUIRED | NativeMethods.ES_AWAYMODE_REQUIRED);
                    else
                        // CONTINUOUS + SYSTEM_REQUIRED + DISPLAY_REQUIRED
                        NativeMethods.SetThreadExecutionState(NativeMethods.ES_CONTINUOUS | NativeMethods.ES_SYSTEM_REQUIRED | NativeMethods.ES_DISPLAY_REQUIRED);

                    // Disabling the options while running stops the choice from changing without
                    // the request being re-issued.
                    OptionsBox.Enabled = false;
                    DescriptionLabel.Text = RESUME_DESCRIPTION;
                    InterruptButton.Text = "Resume";
                }
                else
                {
                    // ES_CONTINUOUS alone drops the earlier system, display and away-mode
                    // requirements.
                    NativeMethods.SetThreadExecutionState(NativeMethods.ES_CONTINUOUS);
                    OptionsBox.Enabled = true;
                    DescriptionLabel.Text = INTERRUPT_DESCRIPTION;
                    InterruptButton.Text = "Interrupt";
                }
            }
        }

        #endregion

        #region Events
        
        private void main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the request on close so the system returns to its normal idle and sleep
            // behaviour.
            NativeMethods.SetThreadExecutionState(NativeMethods.ES_CONTINUOUS);
        }

        private void InterruptButton_Click(object sender, EventArgs e)
        {
            // Each click flips between issuing and clearing the request through the property
            // setter.
            InterruptRunning = !InterruptRunning;
        }

        /// <summary>
        /// Opens the product website.
        /// </summary>
        private void ProductLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.product-site.example/");
        }
        #endregion

        #region Methods
        /// <summary>
        /// Parses a list of application parameters (command-line arguments) and performs a certain action accordingly.
        /// </summary>
        /// <param name="args">A list of switches to select a specific application behaviour.</param>
        /// <remarks>
        /// Supported switches:
        ///     -i,--interrupt  -> triggers <see cref="InterruptOnStart"/>	                 
        ///     -m,--media	    -> initializes <see cref="MediaRecording"/> on startup
        ///     -h,--minimize   -> starts the application minimized
        /// </remarks>
        private void ParseStartupArgs(string[] args)
        {
            string arg = String.Empty;
            for (int i = 0; i < args.Length; i++)
            {
                arg = args[i];
                // Single-character arguments are skipped, so a bare "i" or "m" has no effect,
                // while "-i" or "/m" does.
                if (arg.Length > 1)
                {
                    // Removes every "/", "--" and "-" anywhere in the argument, not just at the
                    // start; for example "--media" becomes "MEDIA" and "/i" becomes "I". Unknown
                    // results match no case and are ignored.
                    arg = System.Text.RegularExpressions.Regex.Replace(arg, "/|--|-", String.Empty).ToUpper();
                    switch (arg)
                    {
                        case "I":
                        case "INTERRUPT":
                            _interruptOnStart = true;
                            break;
                        case "M":
                        case "MEDIA":
                            // Goes through the property so the radio buttons change; the choice is
                            // read later when the request is made.
                            MediaRecording = true;
                            break;
                        case "H":
                        case "MINIMIZE":
                            // Set before the form is shown, so the window opens minimized.
                            WindowState = FormWindowState.Minimized;
                            break;
                    }
                }
            }
        } 
        #endregion

    }
}
