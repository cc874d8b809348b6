/*
 * Asks for a new person's title and names in a fixed dialog. The three properties return the
 * trimmed texts for the caller to read after ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN
{
    /// <summary>
    /// Asks for a new person's title and name before the personnel record is created; OK only
    /// with a forename and a surname.
    /// </summary>
    public class frmNewPersonnelEntry : Form
    {
        private readonly ComboBox cmbTitle = new ComboBox { Location = new Point(100, 15), Width = 80 };
        private readonly TextBox txtForename = new TextBox { Location = new Point(100, 45), Width = 200 };
        private readonly TextBox txtSurname = new TextBox { Location = new Point(100, 75), Width = 200 };

        /// <summary>
        /// Trimming means a name of only spaces counts as empty in the OK check.
        /// </summary>
        public string Title { get { return cmbTitle.Text.Trim(); } }
        public string Forename { get { return txtForename.Text.Trim(); } }
        public string Surname { get { return txtSurname.Text.Trim(); } }

        public frmNewPersonnelEntry()
        {
            Text = "New Personnel";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(330, 150);
            // The box keeps its default editable style, so a title outside this list can also be
            // typed.
            cmbTitle.Items.AddRange(new object[] { "Mr", "Mrs", "Miss", "Ms", "Dr" });
            Controls.Add(new Label { Text = "Title", Location = new Point(15, 18), AutoSize = true });
            Controls.Add(new Label { Text = "Forename", Location = new Point(15, 48), AutoSize = true });
            Controls.Add(new Label { Text = "Surname", Location = new Point(15, 78), AutoSize = true });
            Controls.Add(cmbTitle);
            Controls.Add(txtForename);
            Controls.Add(txtSurname);
            Button ok = new Button { Text = "OK", Name = "btnOK", Location = new Point(144, 112), Width = 75 };
            // Cancel closes through its DialogResult with no handler. OK instead goes through
            // btnOK_Click, so it can refuse to close.
            Button cancel = new Button { Text = "Cancel", Name = "btnCancel", Location = new Point(225, 112), Width = 75, DialogResult = DialogResult.Cancel };
            ok.Click += btnOK_Click;
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter runs the same check as clicking OK, and Esc cancels.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With either name empty, the dialog stays open and DialogResult stays unset.
            if (Forename.Length == 0 || Surname.Length == 0)
            {
                MessageBox.Show("Please enter a forename and a surname.", "New Personnel");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
