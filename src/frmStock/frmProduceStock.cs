/*
 * Opens on one product key, shows the key and the in-stock figure, and fills in a default quantity
 * to make. Raising the order checks the quantity, fetches the product again and saves a new
 * stock-build production order header. It then copies every BOM row and routing row found under
 * that product key onto the order. Last, it books the quantity as WIP through Stock_Engine against
 * the chosen due date, keeps the new order's id in PRO_ID and closes with OK.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace NORNEREN.frmStock
{
    /// <summary>
    /// Raises a stock-build production order for an internally manufactured product: the quantity to make
    /// (the product's economic manufacture quantity by default) and the date it is due. The order takes the
    /// product's BOM and routing, and its quantity goes into the product's stock as WIP through Stock_Engine.
    /// </summary>
    public class frmProduceStock : Form
    {
        private readonly string productKey;
        /// <summary>
        /// This value is only shown on the form; it does not affect the default quantity or the
        /// order.
        /// </summary>
        private readonly double inStock;

        /// <summary>The production order raised (0 = none).</summary>
        public int PRO_ID;

        private Label lblProduct;
        private Label lblInStock;
        private Label lblQty;
        private Label lblDueDate;
        private TextBox txtQty;
        private DateTimePicker dtpDueDate;
        private Button btnRaise;
        private Button btnCancel;

        public frmProduceStock(string Product_Key, double inStock)
        {
            productKey = Product_Key;
            this.inStock = inStock;
            InitializeComponent();
            tblProducts product = Session.DefaultSession.GetObjectByKey<tblProducts>(productKey);
            // The key holds code and issue joined by a plus, so ABC1+B is shown as ABC1 Iss.B.
            lblProduct.Text = "Product: " + productKey.Replace("+", " Iss.");
            lblInStock.Text = "In Stock: " + inStock.ToString("N2");
            if (product != null)
            {
                // Economic_Manufacture_Qty is used when it is above zero, otherwise
                // Amount_Manufacture_Qty. For example, 0 and 50 give 50, while 0 and 0 leave the
                // box empty so the user must type a quantity.
                double qty = product.Economic_Manufacture_Qty > 0 ? product.Economic_Manufacture_Qty : product.Amount_Manufacture_Qty;
                txtQty.Text = qty > 0 ? qty.ToString(CultureInfo.CurrentCulture) : "";
            }
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblInStock = new Label();
            this.lblQty = new Label();
            this.lblDueDate = new Label();
            this.txtQty = new TextBox();
            this.dtpDueDate = new DateTimePicker();
            this.btnRaise = new Button();
            this.btnCancel = new Button();
            this.lblProduct.Location = new Point(12, 12);
            this.lblProduct.Size = new Size(330, 18);
            this.lblProduct.Name = "lblProduct";
            this.lblInStock.Location = new Point(12, 34);
            this.lblInStock.Size = new Size(330, 18);
            this.lblInStock.Name = "lblInStock";
            this.lblQty.Location = new Point(12, 61);
            this.lblQty.Size = new Size(100, 18);
            this.lblQty.Text = "Qty To Make";
            this.lblQty.Name = "lblQty";
            this.txtQty.Location = new Point(115, 58);
            this.txtQty.Size = new Size(100, 20);
            this.txtQty.BackColor = Color.LightYellow;
            this.txtQty.Name = "txtQty";
            this.lblDueDate.Location = new Point(12, 87);
            this.lblDueDate.Size = new Size(100, 18);
            this.lblDueDate.Text = "Due Date";
            this.lblDueDate.Name = "lblDueDate";
            this.dtpDueDate.Location = new Point(115, 84);
            this.dtpDueDate.Size = new Size(140, 20);
            this.dtpDueDate.Format = DateTimePickerFormat.Short;
            this.dtpDueDate.Value = DateTime.Today.AddDays(14);
            this.dtpDueDate.Name = "dtpDueDate";
            this.btnRaise.Location = new Point(146, 116);
            this.btnRaise.Size = new Size(115, 24);
            this.btnRaise.Text = "Raise Production Order";
            this.btnRaise.Name = "btnRaise";
            this.btnRaise.Click += new EventHandler(this.btnRaise_Click);
            this.btnCancel.Location = new Point(267, 116);
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(354, 152);
            this.Controls.AddRange(new Control[] { this.lblProduct, this.lblInStock, this.lblQty, this.txtQty, this.lblDueDate, this.dtpDueDate, this.btnRaise, this.btnCancel });
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProduceStock";
            this.Text = "Stock - Produce Stock";
        }

        private void btnRaise_Click(object sender, EventArgs e)
        {
            double qty;
            // NumberStyles.Any with the current culture accepts group separators and currency
            // signs as the user's locale writes them. Unparsable text, zero and negatives are all
            // refused.
            if (!double.TryParse(txtQty.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out qty) || qty <= 0)
            {
                MessageBox.Show("Please enter the quantity to make (more than 0).");
                return;
            }
            // The product is read again here rather than kept from the constructor; if it is gone,
            // nothing is saved.
            tblProducts product = Session.DefaultSession.GetObjectByKey<tblProducts>(productKey);
            if (product == null)
            {
                MessageBox.Show("Product " + productKey + " not found!");
                return;
            }

            tblProductionOrderHeaders newPOH = new tblProductionOrderHeaders();
            newPOH.Created_On = DateTime.Now;
            // An empty User_ID is recorded as user 0. Any other value must be an integer, or
            // Convert.ToInt32 throws before anything is saved.
            newPOH.Created_By = Convert.ToInt32(frmShell.User_ID == "" ? "0" : frmShell.User_ID);
            newPOH.Modified_By = newPOH.Created_By;
            newPOH.PRO_Date = DateTime.Now;
            newPOH.SO_ID = 0;
            newPOH.Group_ID = 1;
            newPOH.Man_Qty = qty;
            newPOH.Qty_Complete = 0;
            newPOH.Started = false;
            newPOH.Complete = false;
            newPOH.Stock_Build = true;
            newPOH.SB_Due_Date = dtpDueDate.Value.Date;
            newPOH.Product_Code = product.Product_Code;
            newPOH.Issue_Level = product.Issue_Level;
            // The header is saved before the copies so that it has the PRO_ID that each copied BOM
            // and routing row points back to; the caller also reads that id.
            Session.DefaultSession.Save(newPOH);
            PRO_ID = newPOH.PRO_ID;

            // BOM rows are matched on Product_ID holding the full product key. If none are found,
            // the order gets no BOM lines and the loop does nothing.
            XPCollection<tblProductsBOMs> boms = new XPCollection<tblProductsBOMs>(Session.DefaultSession, CriteriaOperator.Parse("Product_ID = ?", productKey));
            foreach (tblProductsBOMs bom in boms)
            {
                tblProductionOrderRoutingBOMs proBOM = new tblProductionOrderRoutingBOMs();
                proBOM.PRO_ID = newPOH.PRO_ID;
                proBOM.Component = bom.Component;
                proBOM.Req_Product_Code = bom.Req_Product_Code;
                proBOM.Req_Product_Description = bom.Req_Product_Description;
                proBOM.Req_Product_Qty = bom.Req_Product_Qty;
                proBOM.UOM = bom.UOM;
                proBOM.UOM_Length = bom.UOM_Length;
                proBOM.Component_Length = bom.Component_Length;
                proBOM.Type = bom.Type;
                proBOM.Notes = bom.Notes;
                proBOM.External_Notes = bom.External_Notes;
                proBOM.Routing_Stage = bom.Routing_Stage;
                proBOM.Set_Batch_Cost = bom.Set_Batch_Cost;
                proBOM.Cost_Price = bom.Cost_Price;
                proBOM.Carriage_Price = bom.Carriage_Price;
                proBOM.RM_Cost = bom.RM_Cost;
                proBOM.MFR_Order_Qty = bom.MFR_Order_Qty;
                proBOM.Percent_Mark_Up = bom.Percent_Mark_Up;
                proBOM.Work_Center_ID = bom.Work_Center_ID;
                proBOM.C_of_C = bom.C_of_C;
                proBOM.C_of_A = bom.C_of_A;
                // The source field is named C_of_CMP while the target is C_of_C_MP.
                proBOM.C_of_C_MP = bom.C_of_CMP;
                proBOM.Testing = bom.Testing;
                proBOM.Supplier_ID = bom.Supplier_ID;
                proBOM.Supplier_Part_No = bom.Supplier_Part_No;
                proBOM.PE_ID = bom.PE_ID;
                proBOM.PE_IN = bom.PE_IN;
                proBOM.Issue_Level = bom.Issue_Level;
                proBOM.Nominal_ID = bom.Nominal_ID;
                proBOM.Alternative = bom.Alternative;
                proBOM.Eco_Qty_Low = bom.Eco_Qty_Low;
                proBOM.Eco_Qty_High = bom.Eco_Qty_High;
                proBOM.Days = bom.Days;
                proBOM.Other_Costs = bom.Other_Costs;
                // This flag is set to true rather than copied from the product BOM row.
                proBOM.Include_In_Start_Date_Calculation = true;
                proBOM.Save();
            }

            XPCollection<tblProductRoutings> routings = new XPCollection<tblProductRoutings>(Session.DefaultSession, CriteriaOperator.Parse("Product_ID = ?", productKey));
            foreach (tblProductRoutings routing in routings)
            {
                tblProductionOrderRoutingRoutings proRouting = new tblProductionOrderRoutingRoutings();
                proRouting.PRO_ID = newPOH.PRO_ID;
                proRouting.Stage = routing.Stage;
                proRouting.Description = routing.Description;
                proRouting.Notes = routing.Notes;
                proRouting.Bundle_Time = routing.Bundle_Time;
                proRouting.Prog_Minutes = routing.Prog_Minutes;
                proRouting.Set_Minutes = routing.Set_Minutes;
                proRouting.Run_Minutes = routing.Run_Minutes;
                proRouting.Work_Center_ID = routing.Work_Center_ID;
                proRouting.Hourly_Rate = routing.Hourly_Rate;
                proRouting.Piece_Work = routing.Piece_Work;
                proRouting.Use_Routing = routing.Use_Routing;
                proRouting.Tool_No = routing.Tool_No;
                proRouting.Prog_No = routing.Prog_No;
                proRouting.Alternative = routing.Alternative;
                proRouting.Eco_Qty_Low = routing.Eco_Qty_Low;
                proRouting.Eco_Qty_High = routing.Eco_Qty_High;
                // As with the BOM rows, each routing is set to be included in the start-date
                // calculation.
                proRouting.Include_In_Start_Date_Calculation = true;
                proRouting.Run_As_Second_MC = routing.Run_As_Second_MC;
                proRouting.Requires_Inspection = routing.Requires_Inspection;
                proRouting.Save();
            }

            // This runs only after the order and its copies are saved. The quantity is booked as
            // WIP for this product under the new PRO_ID and the stock-build due date.
            new Stock_Engine(productKey, qty, "ProductionOrder", newPOH.PRO_ID, newPOH.SB_Due_Date, 0, "Stock Build").addWIPStock();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here leaves PRO_ID at 0. Escape triggers this same button through the
            // CancelButton setting.
            Close();
        }
    }
}
