/*
 * Adds a ProgressBar extension method that sends a raw message to the bar's native window through
 * user32 SendMessage, with the state as wParam and zero as lParam.
 */
using System;
using System.Windows.Forms;

namespace CDIFCApp
{
    internal static class ProgressBarUtil
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr w, IntPtr l);
        public static void SetState(this ProgressBar pBar, int state)
        {
            SendMessage(pBar.Handle, 1040, (IntPtr)state, IntPtr.Zero);
        }
    }
}
