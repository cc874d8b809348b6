/*
 * Lays out a fixed-size dialog: the caller fills the read-only prompt and the estimated, actual
 * and variance boxes, the operator types the reason into txtNotes, and OK closes the dialog with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN
{
    /// <summary>
    /// Asks why a shop-floor stage ran over its estimate: shows the estimated, actual and variance
    /// hours; textBox1 holds the prompt sentence the operator completes in txtNotes.
    /// </summary>
    public class frmSFDCOvertimeReasonScreen : Form
    {
        public TextBox textBox1;
        public TextBox txtEstTime;
        public TextBox txtActTime;
        public TextBox txtVar;
        public TextBox txtNotes;

        public frmSFDCOvertimeReasonScreen()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox() { Name = "textBox1", ReadOnly = true, Multiline = true, Location = new Point(12, 12), Size = new Size(460, 40) };
            Label lblEst = new Label() { Text = "Estimated (hrs)", Location = new Point(12, 62), Size = new Size(90, 20) };
            this.txtEstTime = new TextBox() { Name = "txtEstTime", ReadOnly = true, Location = new Point(104, 60), Size = new Size(60, 20) };
            Label lblAct = new Label() { Text = "Actual (hrs)", Location = new Point(172, 62), Size = new Size(75, 20) };
            this.txtActTime = new TextBox() { Name = "txtActTime", ReadOnly = true, Location = new Point(250, 60), Size = new Size(60, 20) };
            Label lblVar = new Label() { Text = "Variance", Location = new Point(318, 62), Size = new Size(55, 20) };
            this.txtVar = new TextBox() { Name = "txtVar", ReadOnly = true, Location = new Point(376, 60), Size = new Size(96, 20) };
            this.txtNotes = new TextBox() { Name = "txtNotes", Multiline = true, Location = new Point(12, 90), Size = new Size(460, 100) };
            Button btnOK = new Button() { Text = "OK", Location = new Point(397, 198), Size = new Size(75, 24), DialogResult = DialogResult.OK };
            this.ClientSize = new Size(484, 232);
            this.Controls.AddRange(new Control[] { this.textBox1, lblEst, this.txtEstTime, lblAct, this.txtActTime, lblVar, this.txtVar, this.txtNotes, btnOK });
            this.AcceptButton = btnOK;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmSFDCOvertimeReasonScreen";
        }
    }
}
