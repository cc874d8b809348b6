using System;
using System.Windows.Forms;

namespace NORNEREN
{
    /// <summary>
    /// A non-modal "please wait" box shown before blocking work; its text can be changed while the
    /// work goes on, and it paints at once each time.
    /// </summary>
    public partial class frmOnscreenMessage : Form
    {
        public frmOnscreenMessage(string text)
        {
            InitializeComponent();
            lblMessage.Text = text;
        }

        public void updateText(string text)
        {
            lblMessage.Text = text;
            lblMessage.Refresh();
            Application.DoEvents();
        }

        private void frmOnscreenMessage_Shown(object sender, EventArgs e)
        {
            this.Refresh();
        }
    }
}
