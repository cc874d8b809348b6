/*
 * Modal dialog that takes a new quantity. The caller presets the read-only txtCurrentQty and,
 * after the dialog closes, reads qty only when submitted is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN
{
    /// <summary>
    /// Asks a new manufacture quantity for a production order. The caller shows the current one in
    /// txtCurrentQty; submitted and qty tell it what was chosen.
    /// </summary>
    public class frmChangeManufactureQty : Form
    {
        public TextBox txtCurrentQty;
        public TextBox txtNewQty;
        public bool submitted;
        public double qty;
        private Label label1;
        private Label label2;
        private Button btnSubmit;

        public frmChangeManufactureQty()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtCurrentQty = new TextBox();
            this.txtNewQty = new TextBox();
            this.btnSubmit = new Button();
            this.label1.Location = new Point(12, 15);
            this.label1.Size = new Size(90, 20);
            this.label1.Text = "Current Qty:";
            this.txtCurrentQty.Location = new Point(110, 12);
            this.txtCurrentQty.Size = new Size(100, 20);
            this.txtCurrentQty.ReadOnly = true;
            this.txtCurrentQty.Name = "txtCurrentQty";
            this.label2.Location = new Point(12, 45);
            this.label2.Size = new Size(90, 20);
            this.label2.Text = "New Qty:";
            this.txtNewQty.Location = new Point(110, 42);
            this.txtNewQty.Size = new Size(100, 20);
            this.txtNewQty.Name = "txtNewQty";
            this.btnSubmit.Location = new Point(110, 72);
            this.btnSubmit.Size = new Size(100, 26);
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            this.AcceptButton = this.btnSubmit;
            this.ClientSize = new Size(224, 108);
            this.Controls.AddRange(new Control[] { this.label1, this.txtCurrentQty, this.label2, this.txtNewQty, this.btnSubmit });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChangeManufactureQty";
            this.Text = "Change Manufacture Qty";
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            double newQty;
            // Zero, negative or non-numeric text is refused, so qty and submitted keep their
            // previous values and the dialog stays open.
            if (!double.TryParse(txtNewQty.Text, out newQty) || newQty <= 0)
            {
                MessageBox.Show("Please enter a quantity greater than 0.");
                return;
            }
            qty = newQty;
            submitted = true;
            Close();
        }
    }
}
