using System;
using System.Windows.Forms;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// A one-line text prompt; the caption says what to type, callers read txtText.Text after
    /// ShowDialog (it is emptied when the prompt is cancelled).
    /// </summary>
    public partial class frmSimpleTextInput : Form
    {
        public frmSimpleTextInput()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            txtText.Text = "";
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
