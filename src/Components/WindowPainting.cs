/*
 * Turns on composited painting and double buffering for application windows. Watch hooks
 * Application.Idle once and offers every open form to Apply on each idle pass. Apply waits for
 * HandleCreated on forms that have no handle yet, and records finished forms in a static set so
 * later passes skip them. Both sets drop a form when it closes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN.Components
{
    /// <summary>
    /// Stops a window being painted one control at a time: every open form gets
    /// WS_EX_COMPOSITED, and every control inside it other than DevExpress ones is
    /// double buffered.
    /// </summary>
    public static class WindowPainting
    {
        public static void Watch()
        {
            // Guards against hooking Idle more than once; the flag is never reset.
            if (watching) return;
            watching = true;
            Application.Idle += delegate
            {
                try
                {
                    foreach (object o in Application.OpenForms)
                        Apply((Form)o);
                }
                catch
                {
                    // OpenForms can change while it is being walked.
                }
            };
        }

        public static void Prepare(Form window)
        {
            if (window == null || window.IsDisposed || done.Contains(window)) return;
            Apply(window);
        }

        public static void Apply(Form window)
        {
            // A form whose handle does not exist yet is remembered in watched, so only one
            // HandleCreated handler is attached however many idle passes see it.
            if (window == null || window.IsDisposed || done.Contains(window)) return;
            if (!window.IsHandleCreated)
            {
                if (watched.Add(window))
                {
                    window.HandleCreated += delegate { Apply(window); };
                    window.FormClosed += delegate { watched.Remove(window); };
                }
                return;
            }

            try
            {
                Compose(window);
                BufferEverythingIn(window);
            }
            catch
            {
                // On failure the form is not recorded as done, so the next idle pass tries it
                // again.
                return;
            }

            done.Add(window);
            window.FormClosed += delegate { done.Remove(window); };
        }

        private static void Compose(Form window)
        {
            int style = GetWindowLong(window.Handle, GWL_EXSTYLE);
            // The extended style is read and OR-ed so other extended bits are kept. If the
            // composited bit is already set, nothing is written.
            if ((style & WS_EX_COMPOSITED) != 0) return;

            SetWindowLong(window.Handle, GWL_EXSTYLE, style | WS_EX_COMPOSITED);
        }

        private static void BufferEverythingIn(Control parent)
        {
            // DevExpress controls do their own double buffering.
            foreach (Control child in parent.Controls)
            {
                string space = child.GetType().Namespace;
                // DevExpress types are skipped, but the recursion still visits their children. A
                // type with no namespace is buffered.
                if (space == null || !space.StartsWith("DevExpress", StringComparison.Ordinal))
                    DataGridViewFunctions.doubleBuffer(child);

                BufferEverythingIn(child);
            }
        }

        private static readonly HashSet<Form> done = new HashSet<Form>();
        private static readonly HashSet<Form> watched = new HashSet<Form>();
        private static bool watching;

        #region Native

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_COMPOSITED = 0x02000000;

        #endregion
    }
}
