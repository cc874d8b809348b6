using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Stops a control repainting while many changes are made to it, then repaints it once.
    /// </summary>
    public static class DrawingControl
    {
        private const int WM_SETREDRAW = 11;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static void SuspendDrawing(Control parent)
        {
            SetRedraw(parent, false);
        }

        public static void ResumeDrawing(Control parent)
        {
            SetRedraw(parent, true);
            parent.Refresh();
        }

        private static void SetRedraw(Control control, bool on)
        {
            if (control == null || !control.IsHandleCreated)
            {
                return;
            }
            try
            {
                SendMessage(control.Handle, WM_SETREDRAW, (IntPtr)(on ? 1 : 0), IntPtr.Zero);
            }
            catch (Exception)
            {
                // Where the window message is not available the control simply keeps painting.
            }
        }
    }
}
