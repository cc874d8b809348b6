using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN
{
    /// <summary>
    /// A modal yes/no question. result is true when the user answers Yes.
    /// kind is "Question" (the default look) or "Success" (a green heading).
    /// </summary>
    public partial class frmYesNo : Form
    {
        public bool result = false;

        public frmYesNo(string message, string caption, string kind)
        {
            InitializeComponent();
            this.Text = caption;
            lblMessage.Text = message;
            if (string.Equals(kind, "Success", StringComparison.OrdinalIgnoreCase))
            {
                lblMessage.ForeColor = Color.DarkGreen;
            }
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            result = true;
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            result = false;
            this.DialogResult = DialogResult.No;
            this.Close();
        }
    }
}
