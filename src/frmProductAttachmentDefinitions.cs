/*
 * Modal dialog that asks what kind of document an attachment is. OK checks the choice and, if it
 * is valid, records it in docType, sets oked and closes. Cancel, Escape or closing the window
 * leave oked false and docType empty, so callers test oked before reading docType.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN
{
    /// <summary>
    /// Picks the document type of a product or route-card attachment: a drawing (with its paper
    /// size), a FAIR marked-up drawing, or another type typed in. OK sets oked and docType.
    /// </summary>
    public class frmProductAttachmentDefinitions : Form
    {
        public bool oked = false;
        public string docType = "";

        /// <summary>
        /// The three radio buttons sit in one container, so checking one clears the others; Drawing
        /// starts checked, so there is always a choice when OK is pressed.
        /// </summary>
        public RadioButton rbDrawing = new RadioButton { Text = "Drawing", AutoSize = true, Checked = true };
        public RadioButton rbFairMarkUp = new RadioButton { Text = "FAIR (Marked Up Drawing)", AutoSize = true };
        public RadioButton rbO = new RadioButton { Text = "Other", AutoSize = true };
        public TextBox txtOther = new TextBox { Width = 250 };
        public ComboBox cmbPaperSize = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        public TextBox txtAddInfo = new TextBox { Width = 250 };
        private Button btnOK = new Button { Text = "OK" };
        private Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public frmProductAttachmentDefinitions()
        {
            Text = "Attachment Type";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 250);
            // A4 is preselected, so the paper size list always has a value.
            cmbPaperSize.Items.AddRange(new object[] { "A4", "A3", "A2", "A1", "A0" });
            cmbPaperSize.SelectedIndex = 0;

            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(8) };
            panel.Controls.AddRange(new Control[] { rbDrawing, new Label { Text = "Paper Size", AutoSize = true }, cmbPaperSize, rbFairMarkUp, rbO, txtOther,
                new Label { Text = "Additional Information", AutoSize = true }, txtAddInfo });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(panel);
            Controls.Add(buttons);
            // Enter acts as OK and runs the same checks; Escape or Cancel close the dialog through
            // DialogResult.Cancel without touching oked.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += btnOK_Click;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rbO.Checked)
            {
                // Other needs a typed type: a blank or spaces-only entry shows a message and keeps
                // the dialog open with nothing set.
                if (txtOther.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter the document type.");
                    return;
                }
                docType = txtOther.Text.Trim();
            }
            else
            {
                // The chosen radio button's label becomes docType, e.g. "FAIR (Marked Up
                // Drawing)".
                docType = rbDrawing.Checked ? rbDrawing.Text : rbFairMarkUp.Text;
            }
            oked = true;
            Close();
        }
    }
}
