/*
 * A text box for entering dates as dd/MM/yyyy that accepts only digits and backspace and inserts
 * the slashes itself. DateValue parses that exact format with British culture, returns null for
 * anything else, and writes a date back in the same form.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace NORNEREN.DALSATOR
{
    public class DateTextBox : TextBox
    {
        protected override Size DefaultSize
        {
            get { return new Size(80, 20); }
        }

        public DateTextBox()
        {
            this.MaxLength = 10;
            TextAlign = HorizontalAlignment.Right;
        }

        public DateTime? DateValue
        {
            get
            {
                DateTime date;
                // The format must match exactly, so a one-digit day or month such as "1/02/..."
                // gives null.
                if (DateTime.TryParseExact(this.Text, "dd/MM/yyyy", CultureInfo.GetCultureInfo("en-GB"), DateTimeStyles.None, out date))
                {
                    return date;
                }
                return null;
            }
            set
            {
                this.Text = value.HasValue ? value.Value.ToString("dd/MM/yyyy", CultureInfo.GetCultureInfo("en-GB")) : "";
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b')
            {
                base.OnKeyPress(e);
                return;
            }
            // Every other character is blocked, including a typed slash, because the slashes are
            // added automatically.
            if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
                return;
            }
            int length = this.Text.Length;
            // This checks the total text length, not the caret position. After "12" the next digit
            // first adds a slash, giving "12/" and then the digit.
            if (length == 2 || length == 5)
            {
                this.Text = this.Text + "/";
                this.SelectionStart = this.Text.Length;
            }
            // Ten characters is a full dd/MM/yyyy date, so any further digits are dropped.
            if (this.Text.Length >= 10)
            {
                e.Handled = true;
                return;
            }
            base.OnKeyPress(e);
        }
    }
}
