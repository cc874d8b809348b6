/*
 * Completes one production order header. The dialog opens with today's date and the order's
 * Man_Qty. On a positive quantity it saves Complete, Completed_On and Qty_Complete, then has the
 * stock engine process the order's WIP stock for that quantity, and finally sets completed and
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;

namespace NORNEREN
{
    /// <summary>
    /// Marks a production order complete: the completion date and quantity made are asked, saved on
    /// the header, and the order's WIP stock-in becomes actual stock through the stock engine.
    /// </summary>
    public class frmCompleteProductionOrder : Form
    {
        private readonly tblProductionOrderHeaders productionOrder;
        public NORNEREN.DALSATOR.AutoDateTimePicker dtpCompletedOn;
        public TextBox txtQtyComplete;
        public bool completed;
        private Label label1;
        private Label label2;
        private Button btnComplete;

        public frmCompleteProductionOrder(tblProductionOrderHeaders productionOrder)
        {
            this.productionOrder = productionOrder;
            InitializeComponent();
            this.Text = "Complete Production Order " + productionOrder.PRO_ID;
            dtpCompletedOn.Value = DateTime.Today;
            txtQtyComplete.Text = productionOrder.Man_Qty.ToString();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.dtpCompletedOn = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.txtQtyComplete = new TextBox();
            this.btnComplete = new Button();
            this.label1.Location = new Point(12, 15);
            this.label1.Size = new Size(95, 20);
            this.label1.Text = "Completed On:";
            this.dtpCompletedOn.Location = new Point(110, 12);
            this.dtpCompletedOn.Size = new Size(150, 20);
            this.dtpCompletedOn.Name = "dtpCompletedOn";
            this.label2.Location = new Point(12, 45);
            this.label2.Size = new Size(95, 20);
            this.label2.Text = "Qty Made:";
            this.txtQtyComplete.Location = new Point(110, 42);
            this.txtQtyComplete.Size = new Size(100, 20);
            this.txtQtyComplete.Name = "txtQtyComplete";
            this.btnComplete.Location = new Point(110, 72);
            this.btnComplete.Size = new Size(100, 26);
            this.btnComplete.Text = "Complete";
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.Click += new EventHandler(this.btnComplete_Click);
            this.AcceptButton = this.btnComplete;
            this.ClientSize = new Size(274, 108);
            this.Controls.AddRange(new Control[] { this.label1, this.dtpCompletedOn, this.label2, this.txtQtyComplete, this.btnComplete });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCompleteProductionOrder";
        }

        private void btnComplete_Click(object sender, EventArgs e)
        {
            double qty;
            // Zero, negative or non-numeric quantities are refused, so nothing is saved and no
            // stock moves until a positive amount is entered.
            if (!double.TryParse(txtQtyComplete.Text, out qty) || qty <= 0)
            {
                MessageBox.Show("Please enter the quantity made.");
                return;
            }

            productionOrder.Complete = true;
            // .Date drops the time of day, so the stored completion date is midnight of the picked
            // day.
            productionOrder.Completed_On = dtpCompletedOn.Value.Date;
            productionOrder.Qty_Complete = qty;
            productionOrder.Save();

            // The header is saved first, and the stock engine then receives the Completed_On value
            // just set, so both records carry the same date.
            new frmStock.Stock_Engine(frmStock.CommonStockCode.GetProductKey(productionOrder), qty, "ProductionOrder", productionOrder.PRO_ID, productionOrder.Completed_On, 0, "").processWIPStock();

            completed = true;
            Close();
        }
    }
}
