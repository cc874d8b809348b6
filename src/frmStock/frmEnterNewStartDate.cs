/*
 * Shows two date pickers, each next to a button. Pressing a button sets its own flag and closes
 * the window without setting DialogResult, so the caller checks the flags and reads the public
 * picker beside the chosen button: autoDateTimePicker1 for the start date, autoDateTimePicker2 for
 * the due date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN.frmStock
{
    /// <summary>
    /// Asks a new start date or a new (stock-build) due date for a production order. Only one of
    /// the two is chosen: selectedDate or selectedDueDate tells the caller which; neither when the
    /// window is closed.
    /// </summary>
    public class frmEnterNewStartDate : Form
    {
        public NORNEREN.DALSATOR.AutoDateTimePicker autoDateTimePicker1;
        public NORNEREN.DALSATOR.AutoDateTimePicker autoDateTimePicker2;
        public bool selectedDate;
        public bool selectedDueDate;
        private Button btnStartDate;
        private Button btnDueDate;

        public frmEnterNewStartDate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.autoDateTimePicker1 = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.autoDateTimePicker2 = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.btnStartDate = new Button();
            this.btnDueDate = new Button();
            this.autoDateTimePicker1.Location = new Point(12, 12);
            this.autoDateTimePicker1.Size = new Size(150, 20);
            this.autoDateTimePicker1.Name = "autoDateTimePicker1";
            this.btnStartDate.Location = new Point(170, 10);
            this.btnStartDate.Size = new Size(130, 24);
            this.btnStartDate.Text = "Set Start Date";
            this.btnStartDate.Name = "btnStartDate";
            this.btnStartDate.Click += new EventHandler(this.btnStartDate_Click);
            this.autoDateTimePicker2.Location = new Point(12, 44);
            this.autoDateTimePicker2.Size = new Size(150, 20);
            this.autoDateTimePicker2.Name = "autoDateTimePicker2";
            this.btnDueDate.Location = new Point(170, 42);
            this.btnDueDate.Size = new Size(130, 24);
            this.btnDueDate.Text = "Set Due Date";
            this.btnDueDate.Name = "btnDueDate";
            this.btnDueDate.Click += new EventHandler(this.btnDueDate_Click);
            this.ClientSize = new Size(312, 78);
            this.Controls.AddRange(new Control[] { this.autoDateTimePicker1, this.btnStartDate, this.autoDateTimePicker2, this.btnDueDate });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnterNewStartDate";
            this.Text = "Enter New Start / Due Date";
        }

        private void btnStartDate_Click(object sender, EventArgs e)
        {
            // Neither handler clears the other flag, so on a form shown once only one flag can be
            // true.
            selectedDate = true;
            Close();
        }

        private void btnDueDate_Click(object sender, EventArgs e)
        {
            selectedDueDate = true;
            Close();
        }
    }
}
