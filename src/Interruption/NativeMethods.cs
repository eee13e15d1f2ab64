/*
 * Declares the kernel32 SetThreadExecutionState call and the WinBase.h flags that keep the system,
 * and optionally the display, from going idle.
 */
using System.Runtime.InteropServices;

namespace Interruption
{
    static class NativeMethods
    {

        #region Constants
        // Win32: Constants taken from WinBase.h
        public const uint ES_AWAYMODE_REQUIRED = 0x00000040;
        /// <summary>
        /// Combined with other flags, this keeps the request in force until the next call; passed
        /// alone, it clears them.
        /// </summary>
        public const uint ES_CONTINUOUS = 0x80000000;
        public const uint ES_SYSTEM_REQUIRED = 0x00000001;
        public const uint ES_DISPLAY_REQUIRED = 0x00000002;
        #endregion

        #region Functions
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = false)]
        public static extern uint SetThreadExecutionState(uint esFlags);
        #endregion
        
    }
}
