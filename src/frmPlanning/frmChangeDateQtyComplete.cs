/*
 * Modal dialog whose public date picker and quantity box the caller presets and reads back. Save
 * sets selectionMade and closes only when the quantity parses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN.frmPlanning
{
    /// <summary>
    /// Asks the completion date and completed quantity of a production order; the caller fills both
    /// with the current values and reads them back when selectionMade.
    /// </summary>
    public class frmChangeDateQtyComplete : Form
    {
        public NORNEREN.DALSATOR.AutoDateTimePicker autoDateTimePicker1;
        public TextBox txtQtyComplete;
        public bool selectionMade;
        private Label label1;
        private Label label2;
        private Button btnSave;

        public frmChangeDateQtyComplete()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.autoDateTimePicker1 = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.txtQtyComplete = new TextBox();
            this.btnSave = new Button();
            this.label1.Location = new Point(12, 15);
            this.label1.Size = new Size(95, 20);
            this.label1.Text = "Completed On:";
            this.autoDateTimePicker1.Location = new Point(110, 12);
            this.autoDateTimePicker1.Size = new Size(150, 20);
            this.autoDateTimePicker1.Name = "autoDateTimePicker1";
            this.label2.Location = new Point(12, 45);
            this.label2.Size = new Size(95, 20);
            this.label2.Text = "Qty Complete:";
            this.txtQtyComplete.Location = new Point(110, 42);
            this.txtQtyComplete.Size = new Size(100, 20);
            this.txtQtyComplete.Name = "txtQtyComplete";
            this.btnSave.Location = new Point(110, 72);
            this.btnSave.Size = new Size(100, 26);
            this.btnSave.Text = "Save";
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.AcceptButton = this.btnSave;
            this.ClientSize = new Size(274, 108);
            this.Controls.AddRange(new Control[] { this.label1, this.autoDateTimePicker1, this.label2, this.txtQtyComplete, this.btnSave });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChangeDateQtyComplete";
            this.Text = "Change Date / Qty Complete";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            double qty;
            // Zero is accepted here. Negative or non-numeric text shows a message and keeps the
            // dialog open with selectionMade still false.
            if (!double.TryParse(txtQtyComplete.Text, out qty) || qty < 0)
            {
                MessageBox.Show("Please enter a valid quantity.");
                return;
            }
            selectionMade = true;
            Close();
        }
    }
}
