/*
 * Splits a production order: on Split it reloads the order, checks that it exists, is not
 * complete, and that the entered quantity lies strictly between 0 and Man_Qty. It then saves a
 * copy of the header with the split quantity, and lowers the original order's quantity by the same
 * amount. Next it copies every routing line and every BOM line onto the new order, and adjusts
 * stock through Stock_Engine for both orders. Copy duplicates an object's own non-generated
 * members. splitDone and newProId are set only once all of these steps have run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

namespace NORNEREN
{
    /// <summary>
    /// Splits a production order in two: the quantity entered moves to a new order that copies the
    /// header, routing and BOM of this one; this order keeps the rest. Stock in production follows
    /// both quantities. splitDone tells the caller that a split was made.
    /// </summary>
    public class frmSplitProductionOrder : Form
    {
        private readonly int proId;
        public bool splitDone;
        public int newProId;
        public TextBox txtCurrentQty;
        public TextBox txtSplitQty;
        private Label label1;
        private Label label2;
        private Button btnSplit;

        public frmSplitProductionOrder(int PRO_ID)
        {
            proId = PRO_ID;
            InitializeComponent();
            this.Text = "Split Production Order " + PRO_ID;
            // The true argument makes XPO reload the order from the database; if the order is
            // missing, the quantity box is left empty.
            tblProductionOrderHeaders order = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(PRO_ID, true);
            txtCurrentQty.Text = order == null ? "" : order.Man_Qty.ToString();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtCurrentQty = new TextBox();
            this.txtSplitQty = new TextBox();
            this.btnSplit = new Button();
            this.label1.Location = new Point(12, 15);
            this.label1.Size = new Size(110, 20);
            this.label1.Text = "Man. Qty:";
            this.txtCurrentQty.Location = new Point(125, 12);
            this.txtCurrentQty.Size = new Size(100, 20);
            this.txtCurrentQty.ReadOnly = true;
            this.txtCurrentQty.Name = "txtCurrentQty";
            this.label2.Location = new Point(12, 45);
            this.label2.Size = new Size(110, 20);
            this.label2.Text = "Qty to new order:";
            this.txtSplitQty.Location = new Point(125, 42);
            this.txtSplitQty.Size = new Size(100, 20);
            this.txtSplitQty.Name = "txtSplitQty";
            this.btnSplit.Location = new Point(125, 72);
            this.btnSplit.Size = new Size(100, 26);
            this.btnSplit.Text = "Split";
            this.btnSplit.Name = "btnSplit";
            this.btnSplit.Click += new EventHandler(this.btnSplit_Click);
            this.AcceptButton = this.btnSplit;
            this.ClientSize = new Size(240, 108);
            this.Controls.AddRange(new Control[] { this.label1, this.txtCurrentQty, this.label2, this.txtSplitQty, this.btnSplit });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSplitProductionOrder";
        }

        private void btnSplit_Click(object sender, EventArgs e)
        {
            // The order is reloaded again here, so the checks below use the stored values and not
            // the ones read when the form opened.
            tblProductionOrderHeaders order = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(proId, true);
            if (order == null)
            {
                MessageBox.Show("Production Order does not exist!");
                return;
            }
            if (order.Complete)
            {
                MessageBox.Show("Production Order is already complete and cannot be split!");
                return;
            }
            double splitQty;
            // For example, with Man_Qty 10 only values above 0 and below 10 are accepted, so both
            // orders keep a positive quantity; 10 itself is rejected.
            if (!double.TryParse(txtSplitQty.Text, out splitQty) || splitQty <= 0 || splitQty >= order.Man_Qty)
            {
                MessageBox.Show("Please enter a quantity greater than 0 and less than " + order.Man_Qty + ".");
                return;
            }

            tblProductionOrderHeaders newOrder = Copy(order);
            newOrder.Man_Qty = splitQty;
            newOrder.Qty_Complete = 0;
            newOrder.Copied_From = "PRO-" + order.PRO_ID;
            newOrder.Created_On = DateTime.Now;
            newOrder.Save();
            newProId = newOrder.PRO_ID;

            // For example, splitting 4 from 10 leaves this order at 6 and the new one at 4.
            order.Man_Qty = order.Man_Qty - splitQty;
            order.Save();

            XPCollection<tblProductionOrderRoutingRoutings> routings = new XPCollection<tblProductionOrderRoutingRoutings>(Session.DefaultSession);
            routings.CriteriaString = "PRO_ID = " + order.PRO_ID;
            // Routing copies start with no quantity complete and the stage not complete; the
            // original routing lines are not changed.
            foreach (tblProductionOrderRoutingRoutings routing in routings)
            {
                tblProductionOrderRoutingRoutings copy = Copy(routing);
                copy.PRO_ID = newOrder.PRO_ID;
                copy.Qty_Complete = 0;
                copy.Stage_Complete = false;
                copy.Save();
            }
            XPCollection<tblProductionOrderRoutingBOMs> boms = new XPCollection<tblProductionOrderRoutingBOMs>(Session.DefaultSession);
            boms.CriteriaString = "PRO_ID = " + order.PRO_ID;
            foreach (tblProductionOrderRoutingBOMs bom in boms)
            {
                // BOM lines are copied unchanged apart from the PRO_ID they belong to.
                tblProductionOrderRoutingBOMs copy = Copy(bom);
                copy.PRO_ID = newOrder.PRO_ID;
                copy.Save();
            }

            // The stock being made follows the two quantities.
            string productKey = frmStock.CommonStockCode.GetProductKey(order);
            // The original order's stock is updated to its reduced Man_Qty, and the split quantity
            // is added as WIP under the new order.
            new frmStock.Stock_Engine(productKey, order.Man_Qty, "ProductionOrder", order.PRO_ID, DateTime.Now, 0, "").updateStockTransactionQty();
            new frmStock.Stock_Engine(productKey, splitQty, "ProductionOrder", newOrder.PRO_ID, DateTime.Now, 0, "").addWIPStock();

            splitDone = true;
            Close();
        }

        // A new object of the same class carrying every stored value except the generated key.
        private static T Copy<T>(T original) where T : XPBaseObject, new()
        {
            T copy = new T();
            // OwnMembers covers only the members declared on the class itself, and generated
            // members are skipped so that saving the copy gives it a key of its own.
            foreach (XPMemberInfo member in original.ClassInfo.OwnMembers)
            {
                if (!member.IsAutoGenerate)
                {
                    copy.SetMemberValue(member.Name, original.GetMemberValue(member.Name));
                }
            }
            return copy;
        }
    }
}
