/*
 * A DateTimePicker that moves to the next date part after a digit key completes the current one,
 * and can paint its background in a chosen colour. OnKeyDown records whether the key was a plain
 * digit. WndProc sets a flag when the native control reports that its value changed. OnKeyUp needs
 * both flags set before it sends a Right-arrow key down and key up, which moves the focus to the
 * next part.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN.DALSATOR
{
    public class AutoDateTimePicker : DateTimePicker
    {
        /// <summary>
        /// Set in OnKeyDown, and cleared once the automatic advance has happened.
        /// </summary>
        protected bool numberKeyPressed;
        /// <summary>
        /// Set by the change notification that arrives between key down and key up, and cleared at
        /// every key down so that only a change caused by the current key counts.
        /// </summary>
        protected bool selectionComplete;
        private const int WM_REFLECT = 0x2000;
        private const int WM_NOTIFY = 0x4E;
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_ERASEBKGND = 0x14;
        private const int DTN_DATETIMECHANGE = -759;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// White means no custom background is painted; any other colour fills the client area when
        /// the background is erased.
        /// </summary>
        public Color _backColor = Color.White;

        public AutoDateTimePicker()
        {
            InitializeComponent();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only the top-row digits 0-9 and the numeric keypad digits count, and only with no
            // Shift, Ctrl or Alt held.
            numberKeyPressed = e.Modifiers == Keys.None
                && ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                    || (e.KeyCode != Keys.Back && e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9));
            selectionComplete = false;
            base.OnKeyDown(e);
        }

        protected override void WndProc(ref Message m)
        {
            // The notification the native control sends to its parent comes back to the control
            // itself as WM_NOTIFY plus the reflect offset.
            if (m.Msg == WM_REFLECT + WM_NOTIFY)
            {
                // The lParam of a notification points to an NMHDR header, whose code field tells
                // which notification it is.
                NMHDR header = (NMHDR)m.GetLParam(typeof(NMHDR));
                if (header.code == DTN_DATETIMECHANGE)
                {
                    selectionComplete = true;
                }
            }
            if (m.Msg == WM_ERASEBKGND)
            {
                if (_backColor != Color.White)
                {
                    using (Graphics graphics = Graphics.FromHdc(m.WParam))
                    using (SolidBrush brush = new SolidBrush(_backColor))
                    {
                        graphics.FillRectangle(brush, this.ClientRectangle);
                    }
                }
                // The base handler is skipped for every background erase, so with the default
                // white the control's own background is not erased here at all.
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Both flags must be set, so a digit that did not change the value, such as the first
            // of two digits in a day, does not advance.
            if (numberKeyPressed && selectionComplete && e.Modifiers == Keys.None)
            {
                if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                    || (e.KeyCode != Keys.Back && e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
                {
                    // The synthetic Right-arrow pair goes straight to the base window procedure,
                    // so the native control moves to the next date part as if the key had been
                    // pressed.
                    Message message = new Message();
                    message.HWnd = this.Handle;
                    message.LParam = IntPtr.Zero;
                    message.WParam = new IntPtr((int)Keys.Right);
                    message.Msg = WM_KEYDOWN;
                    base.WndProc(ref message);
                    message.Msg = WM_KEYUP;
                    base.WndProc(ref message);
                    // The flags are cleared so the next digit has to set them again before another
                    // advance.
                    numberKeyPressed = false;
                    selectionComplete = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "AutoDateTimePicker";
            this.Size = new Size(198, 21);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Field order and sizes follow the Win32 NMHDR header, with handle-sized pointers first.
        /// The code is read as an int so that negative notification codes such as
        /// DTN_DATETIMECHANGE compare correctly.
        /// </summary>
        private struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }
    }
}
