/*
 * Extends LinkLabel so that constructing one swaps the framework's hand cursor for the system hand
 * cursor, which changes it process-wide. Passing true to the constructor also applies the system
 * hot-track link colour with hover-only underlining.
 */
using System;
using System.Windows.Forms;

namespace Pelronor.GUI.Controls
{
    public class LinkLabelEx : LinkLabel
    {
        #region Win32
        private const int IDC_HAND = 32649;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr LoadCursor(IntPtr hInstance, Int32 lpCursorName);
        #endregion

        public LinkLabelEx() { OverrideHandCursor(); }
        /// <summary>
        /// Chains to the parameterless constructor, so the cursor override always runs before any
        /// style is applied.
        /// </summary>
        public LinkLabelEx(bool useNativeStyle) : this()
        {
            if (useNativeStyle)
                UseNativeStyle();
        }

        /// <summary>
        /// Applies Windows' own <see cref="LinkLabel"/> style.
        /// </summary>
        public void UseNativeStyle()
        {
            LinkColor = System.Drawing.SystemColors.HotTrack;
            // Using the same colour for the active state means clicking does not change the link's
            // colour.
            ActiveLinkColor = LinkColor;
            LinkBehavior = LinkBehavior.HoverUnderline;
            LinkVisited = false;
        }
        
        #region Cursors

        /// <summary>
        /// OverrideHandCursor
        /// </summary>
        /// <returns>TRUE if successful, otherwise false.</returns>
        public static bool OverrideHandCursor()
        {
            try
            {
                // Loads the system hand cursor; if the framework already uses it, nothing is
                // written.
                Cursor newHand = new Cursor(LoadCursor(IntPtr.Zero, IDC_HAND));

                if (Cursors.Hand == newHand)
                    return true;

                var hField = typeof(Cursors).GetField("hand", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                // Replaces the private static field behind Cursors.Hand; a missing field or any
                // other exception is caught and reported as false.
                hField.SetValue(null, newHand);

                return true;
            }
            catch (Exception)
            { }
            return false;
        }
        #endregion

    }
}
