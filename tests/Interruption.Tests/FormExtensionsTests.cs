/*
 * Checks the layout helpers of FormExtensions on real Windows Forms controls. The helpers centre a
 * control in its parent, on a rectangle or on another control; grow client sizes by a form's
 * border; place controls from a right edge; shorten text to a pixel width with an ellipsis; and
 * limit notify-icon text length. Each test builds its own forms and controls, so no state passes
 * between tests. Every expected position is worked out from sizes set in the test itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelronor.Common;
using Xunit;

namespace Interruption.Tests
{
    public class FormExtensionsTests
    {
        [Fact]
        public void AlignCenterUsesAFormsClientAreaAndRoundsOnce()
        {
            using (var form = new Form { FormBorderStyle = FormBorderStyle.FixedSingle, ClientSize = new Size(201, 81) })
            using (var panel = new Panel { BorderStyle = BorderStyle.Fixed3D, Size = new Size(100, 60) })
            {
                var inForm = new Button { Size = new Size(50, 20), Location = new Point(3, 4) };
                var inPanel = new Button { Size = new Size(40, 20), Location = new Point(3, 4) };
                form.Controls.Add(inForm);
                panel.Controls.Add(inPanel);

                inForm.AlignCenterHorizontal();
                // (201 − 50) / 2 is 75.5 and the expectation is 76, while y keeps its 4. The
                // vertical case below gives (81 − 20) / 2 = 30.5 and expects 30, so both halves
                // land on the even neighbour.
                Assert.Equal(new Point(76, 4), inForm.Location);
                inForm.AlignCenter();
                Assert.Equal(new Point(76, 30), inForm.Location);
                inPanel.AlignCenterVertical();
                // In the bordered panel the expected 20 is (60 − 20) / 2, taken from the panel's
                // outer height, whereas the form case works from its ClientSize.
                Assert.Equal(new Point(3, 20), inPanel.Location);
            }
        }

        [Fact]
        public void AlignWithCentresOnARectangleOrAControl()
        {
            var control = new Button { Size = new Size(40, 10), Location = new Point(1, 2) };
            control.AlignWithRectangle(new Rectangle(10, 20, 100, 50), FormExtensions.AlignCenterCoords.Horizontal);
            // Horizontal centring on the rectangle gives 10 + (100 − 40) / 2 = 40 and leaves y at
            // 2.
            Assert.Equal(new Point(40, 2), control.Location);

            var target = new Label { Location = new Point(10, 20), Size = new Size(100, 50) };
            control.AlignWith(target, FormExtensions.AlignCenterCoords.Vertical);
            // Vertical centring on the label gives 20 + (50 − 10) / 2 = 40, while x stays at the
            // 40 set above.
            Assert.Equal(new Point(40, 40), control.Location);
            // Resetting to the origin shows that AlignWith without an axis centres on both axes.
            control.Location = Point.Empty;
            control.AlignWith(target);
            Assert.Equal(new Point(40, 40), control.Location);
        }

        [Fact]
        public void SizingHelpersAddTheBorder()
        {
            using (var form = new Form { FormBorderStyle = FormBorderStyle.Sizable, ClientSize = new Size(200, 100) })
            {
                var border = form.Size - form.ClientSize;
                // A sizable form must have a nonzero frame, otherwise the sums below would pass
                // without testing the border at all.
                Assert.NotEqual(Size.Empty, border);
                form.MaximumClientSize(new Size(300, 200));
                Assert.Equal(new Size(300, 200) + border, form.MaximumSize);
                form.MinimumClientSize(new Size(100, 50));
                Assert.Equal(new Size(100, 50) + border, form.MinimumSize);

                var button = new Button { Width = 50 };
                button.SetLocationFromRight(300, 10);
                // 300 − 10 − 50 = 240: the button's right edge sits 10 pixels inside the given
                // edge.
                Assert.Equal(240, button.Left);
                button.SetLocationFromRight(form, 10);
                Assert.Equal(form.ClientSize.Width - 60, button.Left);

                var table = new TableLayoutPanel();
                form.Controls.Add(table);
                table.RightAlign(10);
                // The table is added to the form before RightAlign is called, and its expected
                // Left is the form's client width less 10.
                Assert.Equal(form.ClientSize.Width - 10, table.Left);
            }
        }

        [Fact]
        public void ConfineTextToWidthCutsLongTextToFitWithTheEllipsis()
        {
            var font = SystemFonts.DefaultFont;
            // One pixel wider than the word, so the word itself fits and must come back unchanged.
            int width = TextRenderer.MeasureText("Interrupt", font).Width + 1;
            Assert.Equal("Interrupt", FormExtensions.ConfineTextToWidth("Interrupt", width, font));

            string text = "Prevent the computer from entering idle state";
            string confined = FormExtensions.ConfineTextToWidth(text, width, font);
            Assert.Equal(FormExtensions.ELLIPSIS, confined[confined.Length - 1]);
            Assert.StartsWith(confined.Substring(0, confined.Length - 1), text);
            // The cut text must end in the ELLIPSIS character, keep a prefix of the original and
            // still measure no wider than the limit.
            Assert.True(TextRenderer.MeasureText(confined, font).Width <= width);
        }

        [Fact]
        public void SetNotifyIconTextRefuses128CharactersBeforeWriting()
        {
            using (var icon = new NotifyIcon { Text = "Interruption" })
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => FormExtensions.SetNotifyIconText(icon, new string('x', 128)));
                // The text is unchanged after the throw, so the length is checked before the icon
                // is written.
                Assert.Equal("Interruption", icon.Text);
            }
        }
    }
}
