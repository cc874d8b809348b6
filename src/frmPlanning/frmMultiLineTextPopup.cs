using System;
using System.Windows.Forms;

namespace NORNEREN.frmPlanning
{
    /// <summary>
    /// Edits a multi-line text modally; callers set and read textBox1.Text. The constructor's flag
    /// is what callers pass as the "Force To UPPERCASE" global setting: when true the text is typed
    /// in upper case. Read-only mode is set by callers on textBox1.ReadOnly. Cancel puts back the
    /// text the popup was shown with.
    /// </summary>
    public partial class frmMultiLineTextPopup : Form
    {
        private string textWhenShown = "";

        public frmMultiLineTextPopup(bool readOnly = false)
        {
            InitializeComponent();
            if (readOnly)
            {
                textBox1.CharacterCasing = CharacterCasing.Upper;
            }
        }

        private void frmMultiLineTextPopup_Shown(object sender, EventArgs e)
        {
            textWhenShown = textBox1.Text;
            textBox1.SelectionStart = textBox1.TextLength;
            textBox1.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            textBox1.Text = textWhenShown;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
