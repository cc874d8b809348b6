/*
 * A two-button dialog that stores the chosen action in buttonPressed and returns OK. Setting
 * DialogResult on a modal form closes it, so the handlers need no Close call.
 */
using System;
using System.Windows.Forms;

namespace NORNEREN.frmInvoicing
{
    /// <summary>
    /// Asks what to do with the packing note: print it for signature (buttonPressed 1) or attach
    /// the signed note (buttonPressed 2). Closing the box leaves buttonPressed at 0.
    /// </summary>
    public class frmPackingNoteFunctionSelector : Form
    {
        public int buttonPressed;
        private Button btnPrintWithSignature;
        private Button btnAttachSigned;

        public frmPackingNoteFunctionSelector()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btnPrintWithSignature = new Button();
            this.btnAttachSigned = new Button();
            this.SuspendLayout();
            this.btnPrintWithSignature.Location = new System.Drawing.Point(12, 12);
            this.btnPrintWithSignature.Size = new System.Drawing.Size(260, 40);
            this.btnPrintWithSignature.Name = "btnPrintWithSignature";
            this.btnPrintWithSignature.Text = "Print Packing Note For Signature";
            this.btnPrintWithSignature.Click += new EventHandler(this.btnPrintWithSignature_Click);
            this.btnAttachSigned.Location = new System.Drawing.Point(12, 60);
            this.btnAttachSigned.Size = new System.Drawing.Size(260, 40);
            this.btnAttachSigned.Name = "btnAttachSigned";
            this.btnAttachSigned.Text = "Attach Signed Packing Note";
            this.btnAttachSigned.Click += new EventHandler(this.btnAttachSigned_Click);
            this.Controls.Add(this.btnPrintWithSignature);
            this.Controls.Add(this.btnAttachSigned);
            this.ClientSize = new System.Drawing.Size(284, 112);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmPackingNoteFunctionSelector";
            this.Text = "Packing Note";
            this.ResumeLayout(false);
        }

        private void btnPrintWithSignature_Click(object sender, EventArgs e)
        {
            buttonPressed = 1;
            DialogResult = DialogResult.OK;
        }

        private void btnAttachSigned_Click(object sender, EventArgs e)
        {
            buttonPressed = 2;
            DialogResult = DialogResult.OK;
        }
    }
}
