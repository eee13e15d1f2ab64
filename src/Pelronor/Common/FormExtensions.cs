/*
 * Extension helpers for Windows Forms: copying fonts with a new size or style, centring or
 * right-aligning controls, converting client-size limits into outer-size limits, swapping
 * framework cursors and icons, and shortening text with an ellipsis. The cursor, icon and
 * notify-icon helpers use reflection to write private framework fields. Those fields are static
 * for the cursor and icon, so they affect the whole process. Positioning helpers compute a new
 * Location from sizes and leave the control untouched when a needed argument is null.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Pelronor.Common
{
    internal static class FormExtensions
    {
        /// <summary>
        /// Appended by ConfineTextToWidth to text that has been cut short.
        /// </summary>
        public const char ELLIPSIS = '…';

        #region Win32
        private const int IDC_HAND = 32649;

        [DllImport("user32.dll")]
        private static extern IntPtr LoadCursor(IntPtr hInstance, Int32 lpCursorName);
        #endregion

        /// <summary>
        /// Selects which axis the alignment helpers move; an unaltered axis keeps the control's
        /// current coordinate.
        /// </summary>
        public enum AlignCenterCoords
        {
            All = 0,
            Horizontal = 1,
            Vertical = 2,
        }

        #region Fonts
        /// <summary>
        /// Returns a new Font and leaves the passed one unchanged; a null font is returned as null.
        /// </summary>
        public static Font SetFontSize(this Font font, float emsize)
        {
            if (font != null)
                font = new Font(font.FontFamily, emsize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
            return font;
        }

        public static Font SetFontStyle(this Font font, FontStyle style)
        {
            if (font != null)
                font = new Font(font.FontFamily, font.Size, style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
            return font;
        }

        /// <summary>
        /// Unlike the Font overloads, this copies only family, size, style and unit into the
        /// control's new font.
        /// </summary>
        public static void SetFontSize(this Control control, float emSize)
        {
            if (control != null && control.Font != null)
                control.Font = new Font(control.Font.FontFamily, emSize, control.Font.Style, control.Font.Unit);
        }

        public static void SetFontStyle(this Control control, FontStyle style)
        {
            if (control != null && control.Font != null)
                control.Font = new Font(control.Font.FontFamily, control.Font.Size, style, control.Font.Unit);
        }
        #endregion

        #region Alignment
        public static void AlignCenter(this Control control)
        {
            AlignCenter(control, AlignCenterCoords.All);
        }

        /// <summary>
        /// A control without a parent is left in place, since there is nothing to centre it in.
        /// </summary>
        public static void AlignCenter(this Control control, AlignCenterCoords alignment)
        {
            if (control == null || control.Parent == null)
                return;

            int x, y;
            if (alignment == AlignCenterCoords.All || alignment == AlignCenterCoords.Horizontal)
            {
                double halfWidth = control.Width / 2d;
                double parentHalfWidth;
                // A Form parent is measured by its client area, so borders and the title bar do
                // not shift the centre; other parents use their full width.
                if (control.Parent is Form)
                    parentHalfWidth = control.Parent.ClientSize.Width / 2d;
                else
                    parentHalfWidth = control.Parent.Width / 2d;
                // Convert.ToInt32 rounds halves to even; for example, client width 292 and control
                // width 75 give 146 − 37.5 = 108.5, which becomes 108.
                x = Convert.ToInt32(parentHalfWidth - halfWidth);
            }
            else
                x = control.Location.X;

            if (alignment == AlignCenterCoords.All || alignment == AlignCenterCoords.Vertical)
            {
                double halfHeight = control.Height / 2d;
                double parentHalfHeight;
                if (control.Parent is Form)
                    parentHalfHeight = control.Parent.ClientSize.Height / 2d;
                else
                    parentHalfHeight = control.Parent.Height / 2d;
                y = Convert.ToInt32(parentHalfHeight - halfHeight);
            }
            else
                y = control.Location.Y;

            control.Location = new Point(x, y);
        }

        /// <summary>
        /// Centres the control on the given rectangle, which must be in the coordinates of the
        /// control's parent.
        /// </summary>
        public static void AlignWithRectangle(this Control control, Rectangle rectangle, AlignCenterCoords alignment)
        {
            if (control == null)
                return;

            int x, y;
            if (alignment == AlignCenterCoords.All || alignment == AlignCenterCoords.Horizontal)
            {
                double halfWidth = control.Width / 2d;
                double rectangleHalfWidth = rectangle.Width / 2d;
                // For example, a rectangle at X 10 with width 100 and a control of width 40 give
                // 10 + (50 − 20) = 40.
                x = Convert.ToInt32(rectangle.Location.X + (rectangleHalfWidth - halfWidth));
            }
            else
                x = control.Location.X;

            if (alignment == AlignCenterCoords.All || alignment == AlignCenterCoords.Vertical)
            {
                double halfHeight = control.Height / 2d;
                double rectangleHalfHeight = rectangle.Height / 2d;
                y = Convert.ToInt32(rectangle.Location.Y + (rectangleHalfHeight - halfHeight));
            }
            else
                y = control.Location.Y;

            control.Location = new Point(x, y);
        }

        public static void AlignCenterHorizontal(this Control control)
        {
            AlignCenter(control, AlignCenterCoords.Horizontal);
        }

        public static void AlignCenterVertical(this Control control)
        {
            AlignCenter(control, AlignCenterCoords.Vertical);
        }

        /// <summary>
        /// Uses the target's Location, so the result lines up only when both controls are in the
        /// same parent's coordinates.
        /// </summary>
        public static void AlignWith(this Control control, Control alignmentControl, AlignCenterCoords alignment = AlignCenterCoords.All)
        {
            if (control == null || alignmentControl == null)
                return;

            int x, y;
            if (alignment == AlignCenterCoords.All || alignment == AlignCenterCoords.Horizontal)
            {
                double halfWidth = control.Width / 2d;
                double targetHalfWidth = alignmentControl.Width / 2d;
                x = Convert.ToInt32(alignmentControl.Location.X + (targetHalfWidth - halfWidth));
            }
            else
                x = control.Location.X;

            if (alignment == AlignCenterCoords.All || alignment == AlignCenterCoords.Vertical)
            {
                double halfHeight = control.Height / 2d;
                double targetHalfHeight = alignmentControl.Height / 2d;
                y = Convert.ToInt32(alignmentControl.Location.Y + (targetHalfHeight - halfHeight));
            }
            else
                y = control.Location.Y;

            control.Location = new Point(x, y);
        }

        public static void RightAlign(this TableLayoutPanel tableLayout, int rightPadding = 0)
        {
            if (tableLayout == null || tableLayout.Parent == null)
                return;

            // Adds each child's width and both horizontal margins to get the row's total width.
            int totalWidth = 0;
            foreach (Control child in tableLayout.Controls)
                totalWidth += child.Width + child.Margin.Horizontal;

            int count = tableLayout.Controls.Count;
            // The last child's right margin is subtracted, so trailing space does not push the row
            // away from the edge; for example, two children of width 50 with 3-pixel margins give
            // 112 − 3 = 109.
            if (count > 0)
                totalWidth -= tableLayout.Controls[count - 1].Margin.Right;

            // With the 109 from above, a client width of 300 and padding 10 put Left at 181; with
            // no children, Left is width minus padding.
            tableLayout.Left = tableLayout.Parent.ClientSize.Width - rightPadding - totalWidth;
        }

        public static void SetLocationFromRight(this Control control, Form parent, int right)
        {
            if (parent != null)
                SetLocationFromRight(control, parent.ClientSize.Width, right);
        }

        /// <summary>
        /// A null control is left untouched; otherwise only Left changes.
        /// </summary>
        public static void SetLocationFromRight(this Control control, int parentWidth, int right)
        {
            if (control != null)
            {
                int left = 0;
                SetLocationFromRight(control, parentWidth, right, out left);
                control.Left = left;
            }
        }

        public static void SetLocationFromRight(this Control control, int parentWidth, int right, out int location)
        {
            if (control != null)
            {
                // For example, parent width 292, control width 75 and right margin 12 give 205.
                location = parentWidth - control.Width - right;
                return;
            }
            // A null control reports 0 rather than leaving the out value unset.
            location = 0;
        }
        #endregion

        #region Sizing
        public static void MaximumClientSize(this Control control, Size maximumSize)
        {
            if (control == null)
                return;

            // The border size is the outer size minus the client size, so the limit applies to the
            // client area; for example, a 16-pixel border and a 400-pixel client limit give 416.
            int borderWidth = control.Width - control.ClientSize.Width;
            int borderHeight = control.Height - control.ClientSize.Height;
            control.MaximumSize = new Size(maximumSize.Width + borderWidth, maximumSize.Height + borderHeight);
        }

        public static void MinimumClientSize(this Control control, Size minimumSize)
        {
            if (control == null)
                return;

            int borderWidth = control.Width - control.ClientSize.Width;
            int borderHeight = control.Height - control.ClientSize.Height;
            control.MinimumSize = new Size(minimumSize.Width + borderWidth, minimumSize.Height + borderHeight);
        }
        #endregion

        #region Cursors and icons
        public static bool OverrideHandCursor(this Form form)
        {
            // The form argument is ignored; the override is process-wide.
            return OverrideHandCursor();
        }

        /// <summary>
        /// Replaces the framework's hand cursor with the system hand cursor.
        /// </summary>
        /// <returns>TRUE if successful, otherwise false.</returns>
        public static bool OverrideHandCursor()
        {
            try
            {
                // Loads the system's own hand cursor by its predefined ID, with no module handle.
                Cursor newHand = new Cursor(LoadCursor(IntPtr.Zero, IDC_HAND));

                // Nothing is written if the framework's hand cursor already matches the loaded
                // one.
                if (Cursors.Hand == newHand)
                    return true;

                // Overwrites the private static field behind Cursors.Hand, so every later user of
                // that cursor gets the system one. A missing field or any other failure is caught
                // and reported as false.
                typeof(Cursors).GetField("hand", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, newHand);
                return true;
            }
            catch (Exception)
            { }
            return false;
        }

        public static bool SetDefaultIcon(this Form form, Icon defaultIcon)
        {
            try
            {
                // Writes Form's private static default icon, which is used by every form in the
                // process that sets no icon of its own; any failure returns false.
                typeof(Form).GetField("defaultIcon", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, defaultIcon);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void SetNotifyIconText(NotifyIcon notificationIcon, string text)
        {
            // Text of 128 or more characters is rejected before any field is written.
            if (text.Length >= 128)
                throw new ArgumentOutOfRangeException("Text limited to 127 characters");

            Type notifyIconType = typeof(NotifyIcon);
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // The text goes straight into the private field instead of through the public
            // property.
            notifyIconType.GetField("text", flags).SetValue(notificationIcon, text);
            // The shell is updated only when the icon has already been added; otherwise the stored
            // text is used when the icon is first shown.
            if ((bool)notifyIconType.GetField("added", flags).GetValue(notificationIcon))
            {
                MethodInfo updateIcon = notifyIconType.GetMethod("UpdateIcon", flags);
                updateIcon.Invoke(notificationIcon, new object[] { true });
            }
        }
        #endregion

        #region Text
        public static string SplitFormatPath(string path, int lineWidth, Font font)
        {
            return path;
        }

        public static void ConfineTextToWidth(this Control control, string text)
        {
            control.Text = ConfineTextToWidth(text, control.ClientSize.Width, control.Font);
        }

        public static string ConfineTextToWidth(string text, int width, Font font)
        {
            string result = text;
            Size size = TextRenderer.MeasureText(result, font);
            // Text that already fits, or empty text, is returned unchanged.
            if (size.Width >= width && !string.IsNullOrEmpty(result))
            {
                int measuredWidth = 0;
                do
                {
                    // Removes one character per pass and measures it with the ellipsis attached.
                    // This continues until it fits or nothing is left, so text that can never fit
                    // ends as the ellipsis alone.
                    result = result.Substring(0, result.Length - 1);
                    measuredWidth = TextRenderer.MeasureText(result + ELLIPSIS, font).Width;
                } while (measuredWidth > width && result.Length > 0);
                result = result + ELLIPSIS;
            }
            return result;
        }
        #endregion
    }
}
