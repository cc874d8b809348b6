/*
 * Lists sales-order lines whose status is 'Pending' and lets the user tick them and either raise
 * production orders or mark them ready for despatch. loadPendingOrders fills the shared DataTable
 * dt from XPO, binds it to dgvPendingSalesOrders, and sortAndColorLineItems sorts the grid and
 * shades it in bands by the group-by column. The two raise methods create a production order
 * header per ticked, unprocessed row, allocate stock, move the sales line to "In Production" and
 * pass it to addRoutings. addRoutings copies the sales-order BOM and routing lines onto the new
 * order and can add purchase order lines or start sub production orders, which recurse through
 * raiseMFRProductionOrder/addSubMFRRoutings or
 * raiseProductBasedProductionOrder/addSubProductRoutings. Every purchase action is appended to
 * posRaised, which the raise methods write to log.csv on the desktop and open when the run ends.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.CommonCode;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPendingSalesOrders : Form
    {
        /// <summary>
        /// Holds the name of the grid column chosen from cmbGroupBy. It is a field, not a local, so
        /// its value lasts between calls. If the combo text matches none of the switch cases, the
        /// column chosen on the previous call is used again. Before any call it is empty.
        /// </summary>
        string sortCol = "";
        public frmPendingSalesOrders()
        {
            // The designer has already created the grid columns. Each DataPropertyName there has
            // to match a column name added to dt or dtBOM below, or the bound cell stays empty.
            InitializeComponent();
            // SO_ID is stored as text, so sorting by it is alphabetical. The rest of the form
            // converts it to int with Convert.ToInt32 whenever it needs the number.
            dt.Columns.Add("SO_ID", typeof(string));
            dt.Columns.Add("CustomerName", typeof(string));
            dt.Columns.Add("Product_Code", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            // Qty is a double while Stock and Allocated are ints. A value assigned to a typed
            // DataColumn is converted to that column's type when it is set.
            dt.Columns.Add("Qty", typeof(double));
            dt.Columns.Add("Stock", typeof(int));
            dt.Columns.Add("Allocated", typeof(int));
            // Backs the "S" check box column. The raise, mark-complete, select-all and
            // deselect-all handlers read or write this cell by the name "Selected".
            dt.Columns.Add("Selected", typeof(bool));
            dt.Columns.Add("DetailID", typeof(int));
            // SORD_ID has no designed grid column. The grid does not switch AutoGenerateColumns
            // off, so binding dt adds a column for it. raiseProductionOrdersWithSORDLink reads
            // that cell to find the required delivery for each row.
            dt.Columns.Add("SORD_ID", typeof(int));
            // Processed is 0 for a row not yet handled and 1 once a production order has been
            // raised from it in the current pass. Its grid column is hidden. Both raise methods
            // skip rows whose value is already 1.
            dt.Columns.Add("Processed", typeof(int));
            dt.Columns.Add("SO_Line", typeof(int));
            // dtBOM backs the BOM grid. Its Product_Code column is filled from the BOM record's
            // Product_ID field, not from a field named Product_Code.
            dtBOM.Columns.Add("BOM_ID", typeof(int));
            dtBOM.Columns.Add("Product_Code", typeof(string));
            dtBOM.Columns.Add("Component", typeof(string));
            dtBOM.Columns.Add("Req_Product_Code", typeof(string));
            dtBOM.Columns.Add("Product_Description", typeof(string));
            dtBOM.Columns.Add("Req_Product_Qty", typeof(int));
            dtBOM.Columns.Add("Type", typeof(string));
            dtBOM.Columns.Add("Routing_Stage", typeof(int));
            // The text matches the first item in the combo, so the first sort groups the rows by
            // SO_ID.
            cmbGroupBy.Text = "SO ID";
        }
        private void frmPendingSalesOrders_Load(object sender, EventArgs e)
        {
            // The grid is filled only when the form loads. After that it is refreshed by the raise
            // and mark-complete handlers, which call loadPendingOrders again.
            this.loadPendingOrders();
        }
        private void resizeColumnOrders()
        {
        }
        /// <summary>
        /// Rebuilds dt from scratch. It clears all rows, including rows added earlier by addOrder
        /// or addRequiredDeliveryOrder, then adds one row per pending sales-order detail, sorted by
        /// SO_ID and then Line_No. Every row starts unselected with Processed = 0. The table is
        /// then rebound and shaded again.
        /// </summary>
        private void loadPendingOrders()
        {
            dt.Rows.Clear();
            // Uses its own Session on the default connection string rather than
            // Session.DefaultSession, so objects loaded here are kept apart from the default
            // session. The session is disposed explicitly once the collection's using block ends.
            Session currentSession = new Session();
            currentSession.ConnectionString = XpoDefault.ConnectionString;
            using (XPCollection<Database_Objects.tblSalesOrderDetails> soDetails = new XPCollection<Database_Objects.tblSalesOrderDetails>(currentSession))
            {
                // Only details whose Status is exactly 'Pending' are listed. The raise and
                // mark-complete handlers change that status, which is why their lines drop out
                // when the grid is reloaded.
                soDetails.CriteriaString = "Status = 'Pending'";
                soDetails.Sorting.Add(new DevExpress.Xpo.SortProperty("SO_ID", DevExpress.Xpo.DB.SortingDirection.Ascending));
                soDetails.Sorting.Add(new DevExpress.Xpo.SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
                soDetails.Load();
                foreach (Database_Objects.tblSalesOrderDetails soDetail in soDetails)
                {
                    // The second argument makes XPO read the header from the database even if it
                    // is already cached. The header gives the invoice-to party used for the
                    // customer name.
                    Database_Objects.tblSalesOrderHeaders soHeader = currentSession.GetObjectByKey<Database_Objects.tblSalesOrderHeaders>(soDetail.SO_ID, true);
                    // The placeholder "-" stays when InvoiceTo_ID is 0 or the type is neither
                    // "Company" nor "Contact". For a known type, the helper's result replaces it,
                    // and that result is an empty string if the company record is not found.
                    string custNameObj = "-";
                    if (soHeader.InvoiceTo_ID != 0)
                    {
                        switch (soHeader.InvoiceTo_Type)
                        {
                            case "Company":
                                custNameObj = loadCompanyNameString(soHeader.InvoiceTo_ID);
                                break;
                            case "Contact":
                                custNameObj = loadContactNameString(soHeader.InvoiceTo_ID);
                                break;
                        }
                    }
                    DataRow dr = dt.NewRow();

                    dr["SO_ID"] = soDetail.SO_ID;
                    dr["SO_Line"] = soDetail.Line_No;
                    dr["CustomerName"] =custNameObj;
                    // A null Product_Code or Description leaves the cell as DBNull. The lower-case
                    // "Product_code" still finds the Product_Code column, because DataTable column
                    // lookup by name ignores case when only one column matches.
                    if (soDetail.Product_Code != null)
                    {
                        dr["Product_code"] = soDetail.Product_Code.ToString();
                    }
                    if (soDetail.Description != null)
                    {
                        dr["Description"] = soDetail.Description.ToString();
                    }
                    dr["Qty"] = Convert.ToDouble(soDetail.Qty);
                    // Stock figures are keyed by product code plus issue level joined with "+".
                    // For example, product "A100" at issue "C" is looked up as "A100+C". The same
                    // key format is used to find tblProducts records later.
                    dr["Stock"] = NORNEREN.frmStock.Stock_Engine.getActualStockLevel(soDetail.Product_Code + "+" + soDetail.Issue_Level, null);
                    // Allocated comes from the same stock engine with the same key. Both figures
                    // are read once per load and are not refreshed when orders are raised until
                    // the grid is reloaded.
                    dr["Allocated"] = NORNEREN.frmStock.Stock_Engine.getAllocatedStockLevel(soDetail.Product_Code + "+" + soDetail.Issue_Level);
                    dr["Selected"] = false;
                    dr["DetailID"] = soDetail.Detail_ID;
                    // Each reloaded row starts as unprocessed, so all of them can be raised again
                    // in the next pass.
                    dr["Processed"] = 0;
                    dt.Rows.Add(dr);
                }
            }
            currentSession.Dispose();
            // The table is rebound after its rows have changed, and then sorted and shaded,
            // because row colours depend on the new row order.
            dgvPendingSalesOrders.DataSource = dt;
            sortAndColorLineItems();
        }
        /// <summary>
        /// Appends one selected row per required delivery, for callers outside this form. dt is not
        /// cleared first, so existing rows stay. Qty is the delivery's quantity, not the whole
        /// line's, and SORD_ID is filled so raiseProductionOrdersWithSORDLink can link each
        /// production order to its delivery. CustomerName, Stock and Allocated are left empty, and
        /// the grid is not sorted again.
        /// </summary>
        public void addRequiredDeliveryOrder(Database_Objects.tblSalesOrderRequiredDeliveries[] Detail_IDs)
        {
            foreach (Database_Objects.tblSalesOrderRequiredDeliveries soRD in Detail_IDs)
            {
                // Looks up the detail through Session.DefaultSession. A delivery whose SOD_ID does
                // not resolve to a detail is skipped without any message.
                Database_Objects.tblSalesOrderDetails soDetail = Session.DefaultSession.GetObjectByKey<Database_Objects.tblSalesOrderDetails>(soRD.SOD_ID);
                if (soDetail != null)
                {
                    DataRow dr = dt.NewRow();
                    dr["SO_ID"] = soDetail.SO_ID;
                    dr["SO_Line"] = soDetail.Line_No;
                    dr["DetailID"] = soDetail.Detail_ID;
                    if (soDetail.Product_Code != null)
                    {
                        dr["Product_code"] = soDetail.Product_Code.ToString();
                    }
                    if (soDetail.Description != null)
                    {
                        dr["Description"] = soDetail.Description.ToString();
                    }
                    // For a line of 100 split into deliveries of 40 and 60, this gives two grid
                    // rows of 40 and 60 that share the same DetailID.
                    dr["Qty"] = Convert.ToDouble(soRD.Qty);
                    dr["SORD_ID"] = soRD.ID;
                    // Rows added this way start ticked, so the next raise run picks them up
                    // without the user having to select them.
                    dr["Selected"] = true;
                    dr["Processed"] = 0;
                    dt.Rows.Add(dr);
                }
            }
            dgvPendingSalesOrders.DataSource = dt;
        }
        /// <summary>
        /// Appends one ticked row per given sales-order detail, using the detail's full quantity.
        /// SORD_ID is left empty, and null entries in the array are skipped. Like
        /// addRequiredDeliveryOrder, it keeps the existing rows and does not sort or shade the grid
        /// again.
        /// </summary>
        public void addOrder(Database_Objects.tblSalesOrderDetails[] Detail_IDs)
        {
            foreach (Database_Objects.tblSalesOrderDetails soDetail in Detail_IDs)
            {
                if (soDetail != null)
                {
                    DataRow dr = dt.NewRow();
                    dr["SO_ID"] = soDetail.SO_ID;
                    dr["SO_Line"] = soDetail.Line_No;
                    dr["DetailID"] = soDetail.Detail_ID;
                    if (soDetail.Product_Code != null)
                    {
                        dr["Product_code"] = soDetail.Product_Code.ToString();
                    }
                    if (soDetail.Description != null)
                    {
                        dr["Description"] = soDetail.Description.ToString();
                    }
                    dr["Qty"] = Convert.ToDouble(soDetail.Qty);
                    dr["Selected"] = true;
                    dr["Processed"] = 0;
                    dt.Rows.Add(dr);
                }
            }
            dgvPendingSalesOrders.DataSource = dt;
        }
        private void sortAndColorLineItems()
        {
            // Maps the combo's display text to a grid column name. The combo's items do not
            // include "Description", so that case can only be reached if the text is typed in.
            switch (cmbGroupBy.Text)
            {
                case "SO ID":
                    sortCol = "SO_ID";
                    break;
                case "Product Code":
                    sortCol = "Product_Code";
                    break;
                case "Description":
                    sortCol = "Description";
                    break;
                case "Qty":
                    sortCol = "Qty";
                    break;
                case "Stock":
                    sortCol = "Stock";
                    break;
                case "Allocated":
                    sortCol = "Allocated";
                    break;
            }
           
            // Sorting a bound grid sorts its data view. Because SO_ID is text, "100" sorts before
            // "99". Qty, Stock and Allocated sort as numbers.
            dgvPendingSalesOrders.Sort(dgvPendingSalesOrders.Columns[sortCol], System.ComponentModel.ListSortDirection.Ascending);
            dgvPendingSalesOrders.Update();
            // Rows alternate between two colours each time the sort value changes, so rows with
            // equal values share one band.
            Color cA;
            Color cB;
            cA = Color.WhiteSmoke;
            cB = Color.LightGray;
            // whc flips on every new value. Because it starts false and the first row always
            // differs from the empty lv, the first band is LightGray. For example, SO_IDs 10, 10,
            // 11, 12 are shaded gray, gray, white-smoke, gray.
            bool whc = false;
            string lv = "";
            foreach (DataGridViewRow dr in dgvPendingSalesOrders.Rows)
            {
                // Rows are visited in their displayed, sorted order. A DBNull cell converts to an
                // empty string, so empty Stock or Allocated cells, such as those added by
                // addRequiredDeliveryOrder, group together.
                if (dr.Cells[sortCol].Value.ToString() != lv)
                {
                    if (!whc)
                    {
                        whc = true;
                    }
                    else
                    {
                        whc = false;
                    }
                    lv = dr.Cells[sortCol].Value.ToString();
                }
                if (!whc)
                {
                    dr.DefaultCellStyle.BackColor = cA;
                }
                else
                {
                    dr.DefaultCellStyle.BackColor = cB;
                }
            }
            // Update and Refresh repaint the grid so the new row colours show at once.
            dgvPendingSalesOrders.Update();
            dgvPendingSalesOrders.Refresh();
        }
        /// <summary>
        /// Rebuilds dtBOM with the master BOM lines of one product and binds it to the lower grid.
        /// The filter value is passed as a criteria parameter. Null Component, Req_Product_Code,
        /// Req_Product_Description and Type values leave their cells as DBNull.
        /// </summary>
        private void loadBOMDetails(string product)
        {
            dtBOM.Rows.Clear();
            using (XPCollection<Database_Objects.tblProductsBOMs> prodBOM = new XPCollection<Database_Objects.tblProductsBOMs>())
            {
                // The filter matches the BOM field named Product_Code, while the grid's product
                // column is filled from the same record's Product_ID field.
                prodBOM.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("Product_Code = ?", product);
                prodBOM.Load();
                foreach (Database_Objects.tblProductsBOMs BOMCost in prodBOM)
                {
                    DataRow dr = dtBOM.NewRow();
                    dr["BOM_ID"] = BOMCost.BOM_ID;
                    dr["Product_Code"] = BOMCost.Product_ID;
                    if (BOMCost.Component != null)
                    {
                        dr["Component"] = BOMCost.Component;
                    }
                    if (BOMCost.Req_Product_Code != null)
                    {
                        dr["Req_Product_Code"] = BOMCost.Req_Product_Code;
                    }
                    if (BOMCost.Req_Product_Description != null)
                    {
                        dr["Product_Description"] = BOMCost.Req_Product_Description;
                    }
                    // Req_Product_Qty is stored in an int column, so the value is converted to int
                    // when it is assigned.
                    dr["Req_Product_Qty"] = BOMCost.Req_Product_Qty;
                    if (BOMCost.Type != null)
                    {
                        dr["Type"] = BOMCost.Type;
                    }
                    dr["Routing_Stage"] = BOMCost.Routing_Stage;
                    dtBOM.Rows.Add(dr);
                }
            }
            dgvProductBOM.DataSource = dtBOM;
        }
        /// <summary>
        /// Returns "(Company) " followed by the company name, for example "(Company) Name Ltd". An
        /// id of 0, or an id with no matching company, returns an empty string. The record is read
        /// fresh through the default session.
        /// </summary>
        private string loadCompanyNameString(int CompanyID)
        {
            if (CompanyID != 0)
            {
                Database_Objects.tblCompanies company = Session.DefaultSession.GetObjectByKey<Database_Objects.tblCompanies>(CompanyID, true);
                if (company != null)
                {
                    return "(Company) " + company.Company_Name;
                }
            }
            return "";
        }
        /// <summary>
        /// A non-zero id is formatted by the shared contact-name helper using fixed arguments. An
        /// id of 0 returns an empty string without calling the helper.
        /// </summary>
        private string loadContactNameString(int ContactID)
        {
            if (ContactID != 0)
            {
                return Common.getFormattedContactName(ContactID, false, null, "");
            }
            return "";
        }
        private void frmPendingSalesOrders_Resize(object sender, EventArgs e)
        {
            resizeColumnOrders();
        }
        private void cmbGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each change of the group-by choice sorts and shades the grid again, without
            // reloading the data.
            sortAndColorLineItems();
        }
        private void ogPendingSalesOrders_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        #region PO
        /// <summary>
        /// Collects the lines written to the log file during a raise run. Text is only ever
        /// appended to it through addToOutput, and a raise run writes it out only when it is not
        /// empty.
        /// </summary>
        string posRaised = "";
        private void addToOutput(string text)
        {
            // Each entry becomes one line. Callers build comma-separated text: an action, a
            // PO/item reference, a quantity, a description, then "PRO ID: order/stage". Because
            // the description is written without quotes, a comma in it adds an extra field to the
            // CSV row.
            posRaised += text + System.Environment.NewLine;
        }
        #endregion
        
        /// <summary>
        /// Raises one production order for each ticked row with Processed = 0. For each such row it
        /// also raises orders at once for every other ticked, unprocessed row with the same SO_ID,
        /// so work is grouped by sales order in grid order. Rows are marked Processed so neither
        /// loop handles them twice. At the end it writes the log and reloads the grid, which
        /// removes the lines that moved to "In Production".
        /// </summary>
        public void btnRaiseProductionOrders_Click(object sender, EventArgs e)
        {
            frmYesNo fY = new frmYesNo("Create 'Production Orders' for selected line items?", "Create Production Orders?", "Question");
            // frmYesNo is shown modally, and its result field tells whether the user confirmed. If
            // not, nothing is saved and the grid is left as it is.
            fY.ShowDialog();
            if (fY.result)
            {

                foreach (DataGridViewRow dr in dgvPendingSalesOrders.Rows)
                {
                    if (Convert.ToBoolean(dr.Cells["Selected"].Value) && Convert.ToInt32(dr.Cells["Processed"].Value) == 0)
                    {

                        Database_Objects.tblProductionOrderHeaders newPOH = new Database_Objects.tblProductionOrderHeaders();
                        newPOH.Created_On = DateTime.Now;
                        // frmShell.User_ID is converted with Convert.ToInt32, so it must hold a
                        // value that converts to an integer.
                        newPOH.Created_By = Convert.ToInt32(frmShell.User_ID);
                        newPOH.Modified_By = Convert.ToInt32(frmShell.User_ID);
                        newPOH.PRO_Date = DateTime.Now;
                        newPOH.SO_ID = Convert.ToInt32(dr.Cells["SO_ID"].Value);
                        // Group_ID is set to 1 on every production order header that this form
                        // creates.
                        newPOH.Group_ID = 1;
                        // The sales header is read fresh so the production order takes over its
                        // invoice-to type and id.
                        Database_Objects.tblSalesOrderHeaders dummySOH = Session.DefaultSession.GetObjectByKey<Database_Objects.tblSalesOrderHeaders>(newPOH.SO_ID, true);
                        newPOH.PROTo_Type = dummySOH.InvoiceTo_Type;
                        newPOH.PROTo_ID = dummySOH.InvoiceTo_ID;
                        // Values are copied from the detail read from the database through the
                        // hidden DetailID cell, so the quantity on the order is the stored line
                        // quantity, not the grid's Qty cell.
                        Database_Objects.tblSalesOrderDetails soiDetail = Session.DefaultSession.GetObjectByKey<Database_Objects.tblSalesOrderDetails>(Convert.ToInt32(dr.Cells["DetailID"].Value), true);
                        newPOH.SO_Detail_ID = soiDetail.Detail_ID;
                        newPOH.Product_Code = soiDetail.Product_Code;
                        newPOH.Issue_Level = soiDetail.Issue_Level;
                        newPOH.Non_Productive_Description = soiDetail.Description;
                        newPOH.Man_Qty = soiDetail.Qty;
                        newPOH.Internal_Notes = soiDetail.Internal_Notes;
                        newPOH.External_Notes = soiDetail.External_Notes;
                        newPOH.QA_Notes = soiDetail.QA_Notes;
                        newPOH.Qty_Complete = 0;
                        newPOH.Started = false;
                        newPOH.Complete = false;
                        newPOH.Copied_From = soiDetail.Copied_From;
                        tblGlobalSettings gs;
                        // The "Use Stock" setting is read once per outer row. The inner loop for
                        // the same sales order reuses this gs value.
                        gs = Common.getGlobalSetting("Use Stock");
                        bool stkTrans = true;
                        Database_Objects.tblProducts prodRec;
                        // Looks up the product with the same "code+issue" key. A missing product
                        // means no stock transaction is made for this order.
                        prodRec = Session.DefaultSession.GetObjectByKey<Database_Objects.tblProducts>(soiDetail.Product_Code + "+" + soiDetail.Issue_Level, true);
                        // If the product record exists and the "Use Stock" setting is on, the
                        // header is saved but no allocation is made, and the message is
                        // shown. The status change and routing copy below still run, because
                        // stkTrans is never set to false.
                        if (prodRec != null && gs.BoolValue == true)
                        {
                            MessageBox.Show("Using Stock is turned on in system settings, but this mode is no longer supported! Stock transactions will not work.");
                            Session.DefaultSession.Save(newPOH);
                        }
                        else
                        {
                            // The header is saved before the stock engine is created because the
                            // engine is given newPOH.PRO_ID. The header has to be saved for that
                            // key to refer to a stored order.
                            Session.DefaultSession.Save(newPOH);
                            //Add Allocation;
                            if (prodRec != null)
                            {
                                NORNEREN.frmStock.Stock_Engine se;
                                // The stock engine gets the product key, the order quantity, the
                                // reference type "ProductionOrder" and the new PRO_ID. addWIPStock
                                // returns the id of the transaction it made, and allocateStockOnly
                                // is then called on the same engine.
                                se = new NORNEREN.frmStock.Stock_Engine(prodRec.Product_Key, newPOH.Man_Qty, "ProductionOrder", newPOH.PRO_ID, DateTime.Now, 0, "");
                                int stockTransID = se.addWIPStock();
                                double stockFieldQty = se.allocateStockOnly();
                                // A zero transaction id is treated as no transaction, so no
                                // allocation links are written.
                                if (stockTransID != 0)
                                {
                                    // For every required delivery of this sales line, an
                                    // allocation link row ties the stock transaction to the
                                    // delivery, and the delivery's quantity is added to Qty_Used.
                                    // For deliveries of 40 and 60, two links are written and
                                    // Qty_Used rises by 100 in two steps.
                                    XPCollection<Database_Objects.tblSalesOrderRequiredDeliveries> rdRecs = new XPCollection<Database_Objects.tblSalesOrderRequiredDeliveries>();
                                    // The criteria string is built from the integer Detail_ID, so
                                    // only digits are put into it.
                                    rdRecs.CriteriaString = "SOD_ID = " + soiDetail.Detail_ID.ToString();
                                    try {
                                        rdRecs.Load();
                                        foreach (Database_Objects.tblSalesOrderRequiredDeliveries rdRec in rdRecs) {
                                            Database_Objects.tblStockTransactions_tblAllocationObjects saob = new Database_Objects.tblStockTransactions_tblAllocationObjects();
                                            saob.Transaction_ID = stockTransID;
                                            saob.Object_Table_Name = "tblSalesOrderRequiredDeliveries";
                                            saob.Object_ID = rdRec.ID;
                                            saob.Qty = rdRec.Qty;
                                            saob.Save();
                                            // Qty_Used is increased in SQL on the database row
                                            // rather than through an object, so each delivery adds
                                            // to the value already stored.
                                            Session.DefaultSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Qty_Used = Qty_Used +"+rdRec.Qty.ToString()+" WHERE Transaction_ID = "+stockTransID.ToString());
                                        }
                                    } finally {
                                        // The collection is disposed in finally, so it is released
                                        // even if loading or saving a link fails part way.
                                        rdRecs.Dispose();
                                    }
                                }
                            }
                        }
                        if (stkTrans == true)
                        {
                            // Changing the status from 'Pending' is what keeps this line out of
                            // the grid after loadPendingOrders runs at the end.
                            soiDetail.Status = "In Production";
                            Session.DefaultSession.Save (soiDetail);
                        }
                        // Marked before addRoutings runs, so this row counts as handled even if
                        // copying the routing asks questions or fails afterwards.
                        dr.Cells["Processed"].Value = 1;
                        if (stkTrans == true)
                        {
                            //To add Production Stages
                            addRoutings(soiDetail, newPOH);
                        }
                        // Goes over the whole grid for other ticked, unprocessed rows of the same
                        // sales order and repeats the same steps for each. Rows handled here get
                        // Processed = 1, so the outer loop skips them when it reaches them.
                        foreach (DataGridViewRow dr2 in dgvPendingSalesOrders.Rows)
                        {
                            // Only rows with the same sales order are matched, compared as
                            // integers against newPOH.SO_ID, which was taken from the outer row.
                            if (Convert.ToBoolean(dr2.Cells["Selected"].Value) && Convert.ToInt32(dr2.Cells["Processed"].Value) == 0 && Convert.ToInt32(dr2.Cells["SO_ID"].Value) == newPOH.SO_ID)
                            {
                                Database_Objects.tblProductionOrderHeaders newPOH2 = new Database_Objects.tblProductionOrderHeaders();
                                newPOH2.Created_On = DateTime.Now;
                                newPOH2.Created_By = Convert.ToInt32(frmShell.User_ID);
                                newPOH2.Modified_By = Convert.ToInt32(frmShell.User_ID);
                                newPOH2.PRO_Date = DateTime.Now;
                                newPOH2.SO_ID = Convert.ToInt32(dr2.Cells["SO_ID"].Value);
                                newPOH2.Group_ID = 1;
                                // The sales header is read again for the sibling row. It has the
                                // same SO_ID, so it names the same invoice-to party as the outer
                                // row.
                                Database_Objects.tblSalesOrderHeaders dummySOH2 = Session.DefaultSession.GetObjectByKey<Database_Objects.tblSalesOrderHeaders>(newPOH2.SO_ID, true);
                                newPOH2.PROTo_Type = dummySOH2.InvoiceTo_Type;
                                newPOH2.PROTo_ID = dummySOH2.InvoiceTo_ID;
                                Database_Objects.tblSalesOrderDetails soiDetail2 = Session.DefaultSession.GetObjectByKey<Database_Objects.tblSalesOrderDetails>(Convert.ToInt32(dr2.Cells["DetailID"].Value), true);
                                newPOH2.Product_Code = soiDetail2.Product_Code;
                                newPOH2.Issue_Level = soiDetail2.Issue_Level;
                                newPOH2.Non_Productive_Description = soiDetail2.Description;
                                newPOH2.SO_Detail_ID = soiDetail2.Detail_ID;
                                newPOH2.Man_Qty = soiDetail2.Qty;
                                newPOH2.Qty_Complete = 0;
                                newPOH2.Internal_Notes = soiDetail2.Internal_Notes;
                                newPOH2.External_Notes = soiDetail2.External_Notes;
                                newPOH2.QA_Notes = soiDetail2.QA_Notes;
                                newPOH2.Started = false;
                                newPOH2.Complete = false;
                                newPOH2.Copied_From = soiDetail2.Copied_From;
                                bool stkTrans2 = true;
                                Database_Objects.tblProducts prodRec2;
                                prodRec2 = Session.DefaultSession.GetObjectByKey<Database_Objects.tblProducts>(soiDetail2.Product_Code + "+" + soiDetail2.Issue_Level, true);
                                // Uses the gs setting read for the outer row, so the "Use Stock"
                                // check is the same for every line of this sales order.
                                if (prodRec2 != null && gs.BoolValue == true)
                                {
                                    MessageBox.Show("Using Stock is turned on in system settings, but this mode is no longer supported! Stock transactions will not work.");
                                    Session.DefaultSession.Save(newPOH2);
                                }
                                else
                                {
                                    // Saved first so newPOH2.PRO_ID can be used as the stock
                                    // reference, as for the outer row.
                                    Session.DefaultSession.Save(newPOH2);
                                    //Add Allocation;
                                    if (prodRec2 != null)
                                    {
                                        NORNEREN.frmStock.Stock_Engine se2;
                                        se2 = new NORNEREN.frmStock.Stock_Engine(prodRec2.Product_Key, newPOH2.Man_Qty, "ProductionOrder", newPOH2.PRO_ID, DateTime.Now, 0, "");
                                        int stockTransID2 = se2.addWIPStock();
                                        double stockFieldQty2 = se2.allocateStockOnly();
                                        if (stockTransID2 != 0)
                                        {
                                            // The sibling line's own required deliveries are
                                            // linked to its own transaction, in the same way as
                                            // the outer row.
                                            XPCollection<Database_Objects.tblSalesOrderRequiredDeliveries> rdRecs2 = new XPCollection<Database_Objects.tblSalesOrderRequiredDeliveries>();
                                            rdRecs2.CriteriaString = "SOD_ID = " + soiDetail2.Detail_ID.ToString();
                                            try {
                                                rdRecs2.Load();
                                                foreach (Database_Objects.tblSalesOrderRequiredDeliveries rdRec2 in rdRecs2) {
                                                    Database_Objects.tblStockTransactions_tblAllocationObjects saob = new Database_Objects.tblStockTransactions_tblAllocationObjects();
                                                    saob.Transaction_ID = stockTransID2;
                                                    saob.Object_Table_Name = "tblSalesOrderRequiredDeliveries";
                                                    saob.Object_ID = rdRec2.ID;
                                                    saob.Qty = rdRec2.Qty;
                                                    saob.Save();
                                                    Session.DefaultSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Qty_Used = Qty_Used +"+rdRec2.Qty.ToString()+" WHERE Transaction_ID = "+stockTransID2.ToString());
                                                }
                                            } finally {
                                                rdRecs2.Dispose();
                                            }
                                        }
                                    }
                                }
                                if (stkTrans2 == true)
                                {
                                    soiDetail2.Status = "In Production";
                                    Session.DefaultSession.Save (soiDetail2);
                                }
                                // Processed is set so that neither loop raises this row again
                                // during this run.
                                dr2.Cells["Processed"].Value = 1;
                                if (stkTrans2 == true)
                                {
                                    //To add Production Stages
                                    addRoutings(soiDetail2, newPOH2);
                                }
                            }
                        }
                    }
                }
                //write a log file!
                if (posRaised != "")
                {
                    // Writes to log.csv in the current user's Desktop folder, replacing any file
                    // already there. Process.Start then opens the file with whatever program
                    // Windows associates with .csv.
                    System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) +"\\log.csv");
                    file.Write(posRaised);
                    file.Close();
                    Process.Start(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) +"\\log.csv");
                }
                // The reload clears dt, so rows added through addOrder or addRequiredDeliveryOrder
                // disappear along with the lines whose status changed.
                loadPendingOrders();
            }
        }

        /// <summary>
        /// Raises one production order per ticked, unprocessed row, linked to that row's required
        /// delivery and sized to the delivery quantity. The purchase order and sub production order
        /// questions are asked only for the first row handled. Their answers are reused for all
        /// later rows, and the delivery is passed on so addRoutings does not ask again. The grid is
        /// not reloaded afterwards.
        /// </summary>
        public void raiseProductionOrdersWithSORDLink(Object sender, EventArgs e)
        {
            frmYesNo fY = new frmYesNo("Create split 'Production Orders' for item?", "Create Production Orders?", "Question");
            fY.ShowDialog();
            // alreadyAddedSplitPOs records that the questions have been asked.
            // alreadyAddedSplitPOsYesNo holds the purchase order answer, and alreadyAskedToSubPO
            // holds the sub production order answer.
            Boolean alreadyAddedSplitPOs = false;
            Boolean alreadyAddedSplitPOsYesNo = false;
            Boolean alreadyAskedToSubPO = false;
            if (fY.result)
            {
                foreach (DataGridViewRow dr in dgvPendingSalesOrders.Rows)
                {
                    if (Convert.ToBoolean(dr.Cells["Selected"].Value) && Convert.ToInt32(dr.Cells["Processed"].Value) == 0)
                    {
                        Database_Objects.tblProductionOrderHeaders newPOH = new Database_Objects.tblProductionOrderHeaders();
                        newPOH.Created_On = DateTime.Now;
                        newPOH.Created_By = Convert.ToInt32(frmShell.User_ID);
                        newPOH.Modified_By = Convert.ToInt32(frmShell.User_ID);
                        newPOH.PRO_Date = DateTime.Now;
                        newPOH.SO_ID = Convert.ToInt32(dr.Cells["SO_ID"].Value);
                        newPOH.Group_ID = 1;
                        Database_Objects.tblSalesOrderHeaders dummySOH = Session.DefaultSession.GetObjectByKey<Database_Objects.tblSalesOrderHeaders>(newPOH.SO_ID, true);
                        newPOH.PROTo_Type = dummySOH.InvoiceTo_Type;
                        newPOH.PROTo_ID = dummySOH.InvoiceTo_ID;
                        Database_Objects.tblSalesOrderDetails soiDetail = Session.DefaultSession.GetObjectByKey<Database_Objects.tblSalesOrderDetails>(Convert.ToInt32(dr.Cells["DetailID"].Value), true);
                        newPOH.SO_Detail_ID = soiDetail.Detail_ID;
                        // Reads the SORD_ID cell, which only addRequiredDeliveryOrder fills among
                        // the methods shown. This method therefore expects rows that were added
                        // that way.
                        Database_Objects.tblSalesOrderRequiredDeliveries soRelease = Session.DefaultSession.GetObjectByKey<Database_Objects.tblSalesOrderRequiredDeliveries>(Convert.ToInt32(dr.Cells["SORD_ID"].Value), true);
                        newPOH.SOD_Required_Delivery_ID = soRelease.ID;
                        newPOH.Product_Code = soiDetail.Product_Code;
                        newPOH.Issue_Level = soiDetail.Issue_Level;
                        newPOH.Non_Productive_Description = soiDetail.Description;
                        // The quantity comes from the delivery, so a line of 100 delivered as 40
                        // and 60 becomes two production orders of 40 and 60.
                        newPOH.Man_Qty = soRelease.Qty;
                        newPOH.Internal_Notes = soiDetail.Internal_Notes;
                        newPOH.External_Notes = soiDetail.External_Notes;
                        newPOH.QA_Notes = soiDetail.QA_Notes;
                        newPOH.Qty_Complete = 0;
                        newPOH.Started = false;
                        newPOH.Complete = false;
                        newPOH.Copied_From = soiDetail.Copied_From;
                        tblGlobalSettings gs;
                        gs = Common.getGlobalSetting("Use Stock");
                        // stkTrans starts at 1 and is not changed in this method, so the status
                        // change and the routing copy below run for every row handled.
                        int stkTrans = 1;
                        Database_Objects.tblProducts prodRec;
                        prodRec = Session.DefaultSession.GetObjectByKey<Database_Objects.tblProducts>(soiDetail.Product_Code + "+" + soiDetail.Issue_Level, true);
                        //'CREATE Production Order For The Product
                        Session.DefaultSession.Save(newPOH);
                        if (prodRec != null)
                        {
                            NORNEREN.frmStock.Stock_Engine se;
                            // Unlike the other raise path, the stock engine reference is the sales
                            // order ("SalesOrder" and SO_ID), not the new production order.
                            se = new NORNEREN.frmStock.Stock_Engine(prodRec.Product_Key, newPOH.Man_Qty, "SalesOrder", soiDetail.SO_ID, DateTime.Now, 0, "");
                            int stockTransID = se.addWIPStock();
                            double stockFieldQty = se.allocateStockOnly();
                            if (stockTransID != 0)
                            {
                                // Only this row's delivery gets an allocation link, with the
                                // delivery quantity. Qty_Used is then increased by the same
                                // amount.
                                Database_Objects.tblStockTransactions_tblAllocationObjects saob = new Database_Objects.tblStockTransactions_tblAllocationObjects();
                                saob.Transaction_ID = stockTransID;
                                saob.Object_Table_Name = "tblSalesOrderRequiredDeliveries";
                                saob.Object_ID = soRelease.ID;
                                saob.Qty = soRelease.Qty;
                                saob.Save();
                                Session.DefaultSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Qty_Used = Qty_Used +" + soRelease.Qty.ToString() + " WHERE Transaction_ID = " + stockTransID.ToString());
                            }
                        }
                        if (stkTrans != 0)
                        {
                            soiDetail.Status = "In Production";
                            Session.DefaultSession.Save(soiDetail);
                        }
                        // Marked as processed before the routing copy, in the same way as in the
                        // other raise path.
                        dr.Cells["Processed"].Value = 1;
                        if (stkTrans != 0)
                        {
                            //To add Production Stages
                            if (alreadyAddedSplitPOs == false)
                            {
                                // This collection is used only to check whether the first row has
                                // MFR lines. Enumerating an XPCollection loads it, so the loop
                                // below reads the records without an explicit Load call.
                                XPCollection<Database_Objects.tblSalesOrderRoutingBOMs> mrps = new XPCollection<Database_Objects.tblSalesOrderRoutingBOMs>();
                                mrps.CriteriaString = "SO_Detail_ID = " + soiDetail.Detail_ID.ToString() + " AND Sub_Level <> 1";
                                mrps.Sorting.Add(new DevExpress.Xpo.SortProperty("Routing_Stage", DevExpress.Xpo.DB.SortingDirection.Ascending));
                                DialogResult raisePO = MessageBox.Show("Raise Purchase Orders at the same time for SO-" + soiDetail.SO_ID.ToString() + " Line " + soiDetail.Line_No.ToString() + " - " + soiDetail.Description + "'?", "Raise Purchase Order?", MessageBoxButtons.YesNo);
                                // The flag is reset before scanning, so it stays false when the
                                // first row has no non-alternative MFR lines. Later rows then get
                                // false even if they do have MFR lines.
                                alreadyAskedToSubPO = false;
                                foreach (Database_Objects.tblSalesOrderRoutingBOMs mrp in mrps)
                                {
                                    if (mrp.Work_Center_ID == "MFR" && mrp.Alternative == false)
                                    {
                                        // The question is asked once, on the first non-alternative
                                        // MFR line found, and the loop stops there.
                                        alreadyAskedToSubPO = MessageBox.Show("SO-" + soiDetail.SO_ID.ToString() + " Line " + soiDetail.Line_No.ToString() + " - " + soiDetail.Description + "' has MFR lines. Do You want to raise the sub-production orders for this line? If you are unsure, click Yes.", "Raise Sub Production Orders?", MessageBoxButtons.YesNo) == DialogResult.Yes;
                                        break;
                                    }
                                }
                                // Only the first row's answers are stored, and setting
                                // alreadyAddedSplitPOs stops the prompts from being shown again
                                // for later rows.
                                alreadyAddedSplitPOsYesNo = (raisePO == DialogResult.Yes);
                                alreadyAddedSplitPOs = true;
                            }
                            // Passing soRelease, which is not null, makes addRoutings use the
                            // stored answers instead of asking its own questions.
                            addRoutings(soiDetail, newPOH, soRelease, alreadyAskedToSubPO, alreadyAddedSplitPOsYesNo);
                        }
                    }
                }
                //write a log file!
                if (posRaised != "")
                {
                    System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + "\\log.csv");
                    file.Write(posRaised);
                    file.Close();
                    Process.Start(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + "\\log.csv");
                }
            }
        }

        /// <summary>
        /// Copies the top-level sales-order BOM lines (Sub_Level not equal to 1), ordered by
        /// Routing_Stage, onto the new production order. For each non-alternative line it may raise
        /// an MFR sub production order, or add or top up a purchase order line for BOM/BOP items,
        /// depending on the answers. It then copies the routing operations and the routing changes.
        /// Without soRD it asks the user. With soRD it uses doMFRs and doPOs.
        /// </summary>
        private void addRoutings(Database_Objects.tblSalesOrderDetails soiDetail, Database_Objects.tblProductionOrderHeaders newPOH, Database_Objects.tblSalesOrderRequiredDeliveries soRD = null, bool doMFRs = false, bool doPOs = false)
        {
            Session currentSession;
            currentSession = new Session();
            // A separate session is used for reading the sales-order templates and is disposed by
            // the using block. The new records are saved through their own Save calls.
            currentSession.ConnectionString = XpoDefault.ConnectionString;
            tblGlobalSettings gs;
            gs = Common.getGlobalSetting("Use Stock");
            using (currentSession)
            {
                // The defaults mean that when soRD is given and both flags are false, lines are
                // only copied, and nothing is purchased or sub-ordered.
                DialogResult raisePO = DialogResult.No;
                Boolean raiseMFRs = false;
                XPCollection<Database_Objects.tblSalesOrderRoutingBOMs> mrps = new XPCollection<Database_Objects.tblSalesOrderRoutingBOMs>(currentSession);
                mrps.CriteriaString = "SO_Detail_ID = " + soiDetail.Detail_ID.ToString() + " AND Sub_Level <> 1";
                mrps.Sorting.Add(new DevExpress.Xpo.SortProperty("Routing_Stage", DevExpress.Xpo.DB.SortingDirection.Ascending));
                // When called from btnRaiseProductionOrders_Click, soRD is null, so the user is
                // asked both questions for each sales line. The MFR question is asked only if a
                // non-alternative MFR line exists.
                if (soRD == null){
                    raisePO = MessageBox.Show("Raise Purchase Orders at the same time for SO-" + soiDetail.SO_ID.ToString() + " Line " + soiDetail.Line_No.ToString() + " - " + soiDetail.Description + "'?", "Raise Purchase Order?", MessageBoxButtons.YesNo);  
                    foreach (Database_Objects.tblSalesOrderRoutingBOMs mrp in mrps)
                    {
                        if (mrp.Work_Center_ID == "MFR" && mrp.Alternative == false)
                        {
                            raiseMFRs = (MessageBox.Show("SO-" + soiDetail.SO_ID.ToString() + " Line " + soiDetail.Line_No.ToString() + " - " + soiDetail.Description + "' has MFR lines. Do You want to raise the sub-production orders for this line? If you are unsure, click Yes.", "Raise Sub Production Orders?", MessageBoxButtons.YesNo) == DialogResult.Yes);
                            break;
                        }
                    }
                }
                else
                {
                    if (doPOs)
                    {
                        raisePO = DialogResult.Yes;
                    }
                    if (doMFRs)
                    {
                        raiseMFRs = true;
                    }
                }

                using (mrps)
                {
                    // Load reads the lines from the database again before the copy loop, even
                    // though they may already have been loaded by enumerating them for the MFR
                    // question.
                    mrps.Load();

                    foreach (Database_Objects.tblSalesOrderRoutingBOMs BOMChange in mrps)
                    {
                        Database_Objects.tblProductionOrderRoutingBOMs proBOM = new Database_Objects.tblProductionOrderRoutingBOMs();
                        proBOM.PRO_ID = newPOH.PRO_ID;
                        proBOM.Component = BOMChange.Component;
                        proBOM.Req_Product_Code = BOMChange.Req_Product_Code;
                        proBOM.Req_Product_Description = BOMChange.Req_Product_Description;
                        proBOM.Req_Product_Qty = BOMChange.Req_Product_Qty;
                        proBOM.UOM = BOMChange.UOM;
                        proBOM.Type = BOMChange.Type;
                        proBOM.Notes = BOMChange.Notes;
                        proBOM.External_Notes = BOMChange.External_Notes;
                        proBOM.Routing_Stage = BOMChange.Routing_Stage;
                        proBOM.Set_Batch_Cost = BOMChange.Set_Batch_Cost;
                        proBOM.Cost_Price = BOMChange.Cost_Price;
                        proBOM.Carriage_Price = BOMChange.Carriage_Price;
                        proBOM.Percent_Mark_Up = BOMChange.Percent_Mark_Up;
                        proBOM.RM_Cost = BOMChange.RM_Cost;
                        proBOM.MFR_Order_Qty = BOMChange.MFR_Order_Qty;
                        proBOM.Work_Center_ID = BOMChange.Work_Center_ID;
                        proBOM.C_of_C = BOMChange.C_of_C;
                        proBOM.C_of_A = BOMChange.C_of_A;
                        proBOM.Testing = BOMChange.Testing;
                        proBOM.Supplier_ID = BOMChange.Supplier_ID;
                        proBOM.PE_ID = BOMChange.PE_ID;
                        proBOM.PE_IN = BOMChange.PE_IN;
                        proBOM.Issue_Level = BOMChange.Issue_Level;
                        proBOM.Alternative = BOMChange.Alternative;
                        proBOM.Eco_Qty_Low = BOMChange.Eco_Qty_Low;
                        proBOM.Eco_Qty_High = BOMChange.Eco_Qty_High;
                        proBOM.Days = BOMChange.Days;
                        proBOM.Nominal_ID = BOMChange.Nominal_ID;
                        proBOM.Other_Costs = BOMChange.Other_Costs;
                        proBOM.Supplier_Part_No = BOMChange.Supplier_Part_No;
                        // Every copied line is included in the start date calculation, whatever
                        // the source line says.
                        proBOM.Include_In_Start_Date_Calculation = true;
                        proBOM.UOM_Length = BOMChange.UOM_Length;
                        proBOM.Component_Length = BOMChange.Component_Length;
                        // Saving gives proBOM its BOM_ID, which is then used as the parent link
                        // for an MFR sub order and as the BOM line for the purchase order's
                        // required delivery.
                        proBOM.Save();

                        if (!proBOM.Alternative)
                        {
                            // The single & works like && here because both sides are plain
                            // booleans. Alternative lines never reach this test.
                            if (proBOM.Work_Center_ID == "MFR" & raiseMFRs == true)
                            {
                                // The sub order quantity is the per-unit requirement times the
                                // order quantity, for example 2 × 50 = 100. newPOH is passed as
                                // both the parent and the root order.
                                raiseMFRProductionOrder(BOMChange.BOM_ID, BOMChange.Req_Product_Qty * newPOH.Man_Qty, newPOH, proBOM.BOM_ID, newPOH, raisePO);
                            }
                            else if (proBOM.Work_Center_ID == "XS" && BOMChange.Req_Product_Code != String.Empty)
                            {

                            }
                            else if (proBOM.Work_Center_ID == "BOM" || proBOM.Work_Center_ID == "BOP")
                            {
                                // BOM/BOP lines with a supplier id of 0 are logged as "Supplier
                                // Missing" whatever the purchase order answer was. Lines with a
                                // supplier are only bought when the answer was Yes.
                                if (BOMChange.Supplier_ID != 0)
                                {
                                        if (raisePO == DialogResult.Yes)
                                        {
                                            Database_Objects.tblPurchaseOrderHeaders newPO;
                                            //search for open orders!
                                            object PO_No = null;
                                            object Item_No = 0;
                                            // Any exception while searching for or choosing an
                                            // open purchase order is caught and ignored. PO_No
                                            // keeps whatever it held when the exception happened,
                                            // and if that is null a new purchase order is created.
                                            try
                                            {
                                                // Picks the newest purchase order for this supplier
                                                // that is not cancelled, not authorised and on hold.
                                                // ExecuteScalar returns null when there is none.
                                                PO_No = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PO_ID FROM tblPurchaseOrderHeaders WHERE ISNULL(Cancelled_Unused, 0) <> 1 AND ISNULL(Authorised,0) <> 1 AND ISNULL(Purchase_Order_On_Hold,0) = 1 AND Company_No = " + BOMChange.Supplier_ID.ToString() + " ORDER BY PO_ID DESC");
                                                object PO_Count = Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblPurchaseOrderHeaders WHERE ISNULL(Cancelled_Unused, 0) <> 1 AND ISNULL(Authorised,0) <> 1 AND ISNULL(Purchase_Order_On_Hold,0) = 1 AND Company_No = " + BOMChange.Supplier_ID.ToString());
                                                if (PO_Count != null)
                                                {
                                                    // With exactly one match, the query result is used
                                                    // directly. With more than one, the user chooses in
                                                    // frmSearchPurchaseOrders. An empty choice sets
                                                    // PO_No to null, so a new purchase order is created.
                                                    if (Convert.ToInt32(PO_Count) > 1)
                                                    {
                                                        //"Prompt the user to set the PO for the allocations
                                                        MessageBox.Show("More than 1 open purchase order has been found for company " + Common.getCompanyName(BOMChange.Supplier_ID) + ". Please select one from the following list.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        frmSearchPurchaseOrders POSearch = new frmSearchPurchaseOrders(true, BOMChange.Supplier_ID, true);
                                                        POSearch.ShowDialog();
                                                        if (POSearch.PO_ID != "")
                                                        {
                                                            PO_No = Convert.ToInt32(POSearch.PO_ID);
                                                        }
                                                        else
                                                        {
                                                            PO_No = null;
                                                        }
                                                    }
                                                }
                                            }
                                            catch { }

                                            if (PO_No != null)
                                            {
                                                // The cast unboxes PO_No, which holds an int both
                                                // when it comes from the query and when it comes
                                                // from Convert.ToInt32.
                                                newPO = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderHeaders>((int)PO_No);
                                                // The next item number is the highest one on the
                                                // purchase order plus one. A purchase order with no
                                                // lines returns null, which becomes 0, so the first
                                                // new line is item 1.
                                                Item_No = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Item_No FROM tblPurchaseOrderDetails WHERE PO_ID = " + PO_No.ToString() + " ORDER BY Item_No DESC");
                                                if (Item_No == null)
                                                {
                                                    Item_No = 0;
                                                }
                                            }
                                            else
                                            {
                                                // New purchase orders are created on hold and not
                                                // authorised, which is what the search above looks
                                                // for. Later lines for the same supplier in the same
                                                // run are therefore added to this purchase order.
                                                newPO = new Database_Objects.tblPurchaseOrderHeaders();
                                                newPO.Company_No = BOMChange.Supplier_ID;
                                                newPO.Our_Contact_No = Convert.ToInt32(frmShell.User_ID);
                                                newPO.Purchase_Order_Date = DateTime.Now;
                                                newPO.Date_Required = DateTime.Now;
                                                newPO.Conversion_Rate = 1;
                                                newPO.Currency = "GBP";
                                                newPO.Transport_Method_In = "N/A";
                                                newPO.Transport_Method_Out = "Supplier";
                                                newPO.Purchase_Order_On_Hold = true;
                                                newPO.Save();
                                            }
                                            //add a new PO Line
                                            Boolean newPD = true;
                                            double orderQty = 0;

                                            // The length-based quantity from
                                            // GetUOML_RO_Qty_By_Length is used when it is not
                                            // zero. Otherwise the plain product is ordered, for
                                            // example 0.5 per unit × 40 = 20.
                                            double achievedYield = NORNEREN.frmStock.CommonStockCode.GetUOML_RO_Qty_By_Length(BOMChange.UOM_Length, BOMChange.Component_Length, newPOH.Man_Qty * BOMChange.Req_Product_Qty);
                                            if (achievedYield != 0)
                                            {
                                                orderQty = achievedYield;
                                            }
                                            else
                                            {
                                                orderQty = BOMChange.Req_Product_Qty * newPOH.Man_Qty;
                                            }

                                            object PD_ID = null;

                                            // Null code and issue values are set to empty strings
                                            // on the loaded template object, so the comparisons
                                            // and Replace calls below do not receive null.
                                            if (BOMChange.Req_Product_Code == null)
                                            {
                                                BOMChange.Req_Product_Code = "";
                                            }

                                            if (BOMChange.Issue_Level == null){
                                                BOMChange.Issue_Level = "";
                                            }

                                            // Existing lines on the chosen purchase order are
                                            // matched by product code and issue when both are set.
                                            // Otherwise they are matched by the description text.
                                            if (BOMChange.Req_Product_Code != "" && BOMChange.Issue_Level != "")
                                            {
                                                // Single quotes are doubled so the values can go
                                                // inside SQL string literals.
                                                PD_ID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Detail_ID FROM tblPurchaseOrderDetails WHERE Product_ID ='" + BOMChange.Req_Product_Code.Replace("'", "''") + "' AND Issue_Level = '" + BOMChange.Issue_Level.Replace("'", "''") + "' AND PO_ID = " + newPO.PO_ID.ToString());
                                                // A found line is topped up instead of a second line
                                                // being added. The (int) cast expects Detail_ID to
                                                // come back as a boxed int.
                                                if (PD_ID != null && (int)PD_ID != 0)
                                                {
                                                    newPD = false;
                                                    //Found!
                                                    Item_No = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Item_No FROM tblPurchaseOrderDetails WHERE Detail_ID = " + PD_ID.ToString());
                                                    // The quantity is added in SQL. orderQty.ToString()
                                                    // puts the number into the statement using the
                                                    // current culture's number format.
                                                    Session.DefaultSession.ExecuteNonQuery("UPDATE tblPurchaseOrderDetails SET Order_Qty = Order_Qty +" + orderQty.ToString() + " WHERE Detail_ID = " + PD_ID);
                                                    Database_Objects.tblPurchaseOrderDetails PO = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderDetails>(PD_ID);
                                                    // AddForBom records the extra quantity as a required
                                                    // delivery on the purchase order line, tied to this
                                                    // production BOM line.
                                                    NORNEREN.frmPurchasing.PurchasingHelpers.AddRequiredDelivery.AddForBom((int)PD_ID, orderQty, proBOM);
                                                    // CONCAT gives the "PO/item" reference written to
                                                    // the log, for example "1200/3".
                                                    object pon = Session.DefaultSession.ExecuteScalar("SELECT CONCAT(PO_ID,'/',Item_No) FROM tblPurchaseOrderDetails WHERE Detail_ID = " + PD_ID.ToString());
                                                    addToOutput("Purchase Order Line Qty Updated," + pon.ToString() + "," + orderQty.ToString() + "," + BOMChange.Req_Product_Description+", PRO ID: "+ proBOM.PRO_ID.ToString()+"/"+proBOM.Routing_Stage.ToString());
                                                }
                                            }
                                            else
                                            {
                                                PD_ID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Detail_ID FROM tblPurchaseOrderDetails WHERE Non_Stock_Part_Description ='" + BOMChange.Req_Product_Description.Replace("'", "''") + "' AND PO_ID = " + newPO.PO_ID.ToString());
                                                if (PD_ID != null && (int)PD_ID != 0)
                                                {
                                                    Database_Objects.tblPurchaseOrderDetails PO = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderDetails>(PD_ID);
                                                    newPD = false;
                                                    Session.DefaultSession.ExecuteNonQuery("UPDATE tblPurchaseOrderDetails SET Order_Qty = Order_Qty +" + orderQty.ToString() + " WHERE Detail_ID = " + PD_ID);
                                                    NORNEREN.frmPurchasing.PurchasingHelpers.AddRequiredDelivery.AddForBom((int)PD_ID, orderQty, proBOM);
                                                    object pon = Session.DefaultSession.ExecuteScalar("SELECT CONCAT(PO_ID,'/',Item_No) FROM tblPurchaseOrderDetails WHERE Detail_ID = " + PD_ID.ToString());

                                                    addToOutput("Purchase Order Line Qty Updated," + pon.ToString() + "," + orderQty.ToString() + "," + BOMChange.Req_Product_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                                }
                                            }
                                            // newPD stays true only when no existing line matched,
                                            // and in that case a new numbered line is added.
                                            if (newPD == true)
                                            {
                                                Database_Objects.tblPurchaseOrderDetails newPD2 = new Database_Objects.tblPurchaseOrderDetails();
                                                newPD2.PO_ID = newPO.PO_ID;
                                                // Item_No holds the highest item number found
                                                // earlier, or 0, so the new line is numbered one
                                                // higher.
                                                newPD2.Item_No = Convert.ToInt32(Item_No) + 1;
                                                newPD2.Order_Qty = orderQty;
                                                newPD2.Product_ID = BOMChange.Req_Product_Code;
                                                newPD2.Issue_Level = BOMChange.Issue_Level;
                                                newPD2.Unit_Price = BOMChange.Cost_Price;
                                                newPD2.Base_Price = BOMChange.Cost_Price;
                                                newPD2.Order_UOM = BOMChange.UOM;
                                                newPD2.Nominal_ID = BOMChange.Nominal_ID;
                                                newPD2.Non_Stock_Part_Description = BOMChange.Req_Product_Description;
                                                newPD2.Internal_Notes = "PRO ID: " + newPOH.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString() + " for " + newPOH.Product_Code + " Iss." + newPOH.Issue_Level + " " + newPOH.Non_Productive_Description + " (By " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " @ " + DateTime.Now.ToShortDateString() + ")";
                                                newPD2.Non_Stock_Part_Number = BOMChange.Supplier_Part_No;
                                                newPD2.Save();

                                                addToOutput("Purchase Order / Line Raised," + newPD2.PO_ID.ToString() + "/" + newPD2.Item_No.ToString() + "," + newPD2.Order_Qty.ToString() + "," + newPD2.Non_Stock_Part_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                                // The new line's required delivery is recorded with
                                                // the full orderQty and linked to the production BOM
                                                // line.
                                                NORNEREN.frmPurchasing.PurchasingHelpers.AddRequiredDelivery.AddForBom(newPD2, orderQty, proBOM);
                                            }
                                        }
                                }
                                else {
                                    // Missing-supplier lines only produce a log entry. No purchase
                                    // order is touched for them.
                                    addToOutput("Supplier Missing, 0," + BOMChange.Req_Product_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                }
                            }
                        }
                    }
                }

                // Every top-level routing operation of the sales line is copied, alternatives
                // included. No sort order is set on this collection.
                using (XPCollection<Database_Objects.tblSalesOrderRoutingRoutings> BOMChanges2 = new XPCollection<Database_Objects.tblSalesOrderRoutingRoutings>(currentSession))
                {
                    BOMChanges2.CriteriaString = "SO_Detail_ID = " + soiDetail.Detail_ID.ToString() + " AND Sub_Level <> 1";
                    BOMChanges2.Load(); 
                    foreach (Database_Objects.tblSalesOrderRoutingRoutings BOMChange in BOMChanges2)
                    {
                        Database_Objects.tblProductionOrderRoutingRoutings proBOM = new Database_Objects.tblProductionOrderRoutingRoutings();
                        proBOM.PRO_ID = newPOH.PRO_ID;
                        proBOM.Stage = BOMChange.Stage;
                        proBOM.Description = BOMChange.Description;
                        proBOM.Notes = BOMChange.Notes;
                        proBOM.Bundle_Time = BOMChange.Bundle_Time;
                        proBOM.Prog_Minutes = BOMChange.Prog_Minutes;
                        proBOM.Set_Minutes = BOMChange.Set_Minutes;
                        proBOM.Run_Minutes = BOMChange.Run_Minutes;
                        proBOM.Work_Center_ID = BOMChange.Work_Center_ID;
                        proBOM.Hourly_Rate = BOMChange.Hourly_Rate;
                        proBOM.Piece_Work = BOMChange.Piece_Work;
                        proBOM.Use_Routing = BOMChange.Use_Routing;
                        proBOM.Tool_No = BOMChange.Tool_No;
                        proBOM.Prog_No = BOMChange.Prog_No;
                        proBOM.Alternative = BOMChange.Alternative;
                        proBOM.Eco_Qty_Low = BOMChange.Eco_Qty_Low;
                        proBOM.Eco_Qty_High = BOMChange.Eco_Qty_High;
                        proBOM.Include_In_Start_Date_Calculation = true;
                        proBOM.Run_As_Second_MC = BOMChange.Run_As_Second_MC;
                        proBOM.Requires_Inspection = BOMChange.Requires_Inspection;
                        proBOM.Save();
                    }
                    // Copies the routing change records kept against the sales-order detail so
                    // they apply to the new production order. The empty strings are passed as
                    // given.
                    NORNEREN.frmPlanning.frmProductionOrderRoutingChanges.copyRoutingChanges("Sales Order", soiDetail.Detail_ID, "", "Production Order", newPOH.PRO_ID, "");
                }
            }
        }
        #region Sub production orders
        /// <summary>
        /// Creates a child production order for a product taken from the master data. sub_PRO_ID
        /// and sub_PRO_Detail_ID point to the parent order and the parent's BOM line, and SO_ID is
        /// 0. It adds WIP stock with a link to the parent BOM line, then fills in the child's lines
        /// through addSubProductRoutings. That can call this method again, so the recursion only
        /// ends when a product's BOM raises no further sub orders.
        /// </summary>
        private void raiseProductBasedProductionOrder(Database_Objects.tblProducts product, double qty, Database_Objects.tblProductionOrderHeaders POH_ID, int POD_ID, Database_Objects.tblProductionOrderHeaders rootPOH, DialogResult raisePO)
        {
            Database_Objects.tblProductionOrderHeaders newPOH = new Database_Objects.tblProductionOrderHeaders();
            newPOH.Created_On = DateTime.Now;
            newPOH.Created_By = Convert.ToInt32(frmShell.User_ID);
            newPOH.Modified_By = Convert.ToInt32(frmShell.User_ID);
            newPOH.PRO_Date = DateTime.Now;
            newPOH.sub_PRO_ID = POH_ID.PRO_ID;
            // The child takes its invoice-to party from the direct parent, which in turn took it
            // from the root order.
            newPOH.PROTo_ID = POH_ID.PROTo_ID;
            newPOH.PROTo_Type = POH_ID.PROTo_Type;
            newPOH.SO_ID = 0;
            newPOH.Group_ID = 1;
            newPOH.sub_PRO_Detail_ID = POD_ID;
            newPOH.Man_Qty = qty;
            newPOH.Qty_Complete = 0;
            newPOH.Started = false;
            newPOH.Complete = false;
            newPOH.Product_Code = product.Product_Code;
            newPOH.Issue_Level = product.Issue_Level;
            Session.DefaultSession.Save(newPOH);
            NORNEREN.frmStock.Stock_Engine se;
            // Unlike the sales-order paths, the stock key is built from the new header's code and
            // issue, and allocateStockOnly is not called.
            se = new NORNEREN.frmStock.Stock_Engine(newPOH.Product_Code + "+" + newPOH.Issue_Level, qty, "ProductionOrder", newPOH.PRO_ID, DateTime.Now, 0, "");
            int stockTransID = se.addWIPStock();
            if (stockTransID != 0)
            {
                Database_Objects.tblStockTransactions_tblAllocationObjects saob = new Database_Objects.tblStockTransactions_tblAllocationObjects();
                saob.Transaction_ID = stockTransID;
                // The allocation is linked to the parent's production BOM line rather than to a
                // sales delivery.
                saob.Object_Table_Name = "tblProductionOrderRoutingBOMs";
                saob.Object_ID = POD_ID;
                saob.Qty = qty;
                saob.Save();
                // Qty_Used is set to the quantity here rather than increased, as the sales-order
                // paths do.
                Session.DefaultSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Qty_Used = " + qty.ToString() + " WHERE Transaction_ID = " + stockTransID.ToString());
            }

            //Add Routing And MRP - main function
            addSubProductRoutings(product, newPOH, rootPOH, raisePO);
        }

        /// <summary>
        /// Builds a sub-order's lines from the product master BOM (tblProductsBOMs) and master
        /// routings, not from sales-order data. This can recurse through
        /// raiseProductBasedProductionOrder.
        /// </summary>
        private void addSubProductRoutings(Database_Objects.tblProducts product, Database_Objects.tblProductionOrderHeaders newPOH, Database_Objects.tblProductionOrderHeaders rootPOH, DialogResult raisePO)
        {
            Session currentSession;
            currentSession = new Session();
            currentSession.ConnectionString = XpoDefault.ConnectionString;
            using (currentSession)
            {
                XPCollection<Database_Objects.tblProductsBOMs> mrps = new XPCollection<Database_Objects.tblProductsBOMs>(currentSession);
                // Master BOM lines are filtered by the product's key through a criteria parameter
                // and ordered by Routing_Stage.
                mrps.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("Product_ID = ?", product.Product_Key);
                mrps.Sorting.Add(new DevExpress.Xpo.SortProperty("Routing_Stage", DevExpress.Xpo.DB.SortingDirection.Ascending));
                using (mrps)
                {
                    mrps.Load();

                    foreach (Database_Objects.tblProductsBOMs BOMChange in mrps)
                    {
                        Database_Objects.tblProductionOrderRoutingBOMs proBOM = new Database_Objects.tblProductionOrderRoutingBOMs();
                        proBOM.PRO_ID = newPOH.PRO_ID;
                        proBOM.Component = BOMChange.Component;
                        proBOM.Req_Product_Code = BOMChange.Req_Product_Code;
                        proBOM.Req_Product_Description = BOMChange.Req_Product_Description;
                        proBOM.Req_Product_Qty = BOMChange.Req_Product_Qty;
                        proBOM.UOM = BOMChange.UOM;
                        proBOM.Type = BOMChange.Type;
                        proBOM.Notes = BOMChange.Notes;
                        proBOM.External_Notes = BOMChange.External_Notes;
                        proBOM.Routing_Stage = BOMChange.Routing_Stage;
                        proBOM.Set_Batch_Cost = BOMChange.Set_Batch_Cost;
                        proBOM.Cost_Price = BOMChange.Cost_Price;
                        proBOM.Carriage_Price = BOMChange.Carriage_Price;
                        proBOM.RM_Cost = BOMChange.RM_Cost;
                        proBOM.MFR_Order_Qty = BOMChange.MFR_Order_Qty;
                        proBOM.Percent_Mark_Up = BOMChange.Percent_Mark_Up;
                        proBOM.Work_Center_ID = BOMChange.Work_Center_ID;
                        proBOM.C_of_C = BOMChange.C_of_C;
                        proBOM.C_of_A = BOMChange.C_of_A;
                        proBOM.Testing = BOMChange.Testing;
                        proBOM.Supplier_ID = BOMChange.Supplier_ID;
                        proBOM.PE_ID = BOMChange.PE_ID;
                        proBOM.PE_IN = BOMChange.PE_IN;
                        proBOM.Issue_Level = BOMChange.Issue_Level;
                        proBOM.Alternative = BOMChange.Alternative;
                        proBOM.Eco_Qty_Low = BOMChange.Eco_Qty_Low;
                        proBOM.Eco_Qty_High = BOMChange.Eco_Qty_High;
                        proBOM.Days = BOMChange.Days;
                        proBOM.Other_Costs = BOMChange.Other_Costs;
                        proBOM.Supplier_Part_No = BOMChange.Supplier_Part_No;
                        proBOM.Include_In_Start_Date_Calculation = true;
                        // Saved before the checks below because proBOM.BOM_ID is used as the
                        // parent link for any sub order, and proBOM may be saved again if it is
                        // marked complete.
                        proBOM.Save();

                        if (!proBOM.Alternative)
                        {
                            // An MFR line raises a sub order only when a product record exists for
                            // its "code+issue" key. Otherwise the line is only copied.
                            if (proBOM.Work_Center_ID == "MFR")
                            {
                                Database_Objects.tblProducts mfrProductObj = currentSession.GetObjectByKey<Database_Objects.tblProducts>(BOMChange.Req_Product_Code + "+" + BOMChange.Issue_Level, true);
                                if (mfrProductObj != null)
                                {
                                    raiseProductBasedProductionOrder(mfrProductObj, BOMChange.Req_Product_Qty * newPOH.Man_Qty, newPOH, proBOM.BOM_ID, rootPOH, raisePO);
                                }
                            }
                            else if (proBOM.Work_Center_ID == "BOM" || proBOM.Work_Center_ID == "BOP" || proBOM.Work_Center_ID == "FIM")
                            {
                                // Unlike addRoutings, FIM lines are handled here too. The product
                                // lookup is skipped when Req_Product_Code is an empty string.
                                Database_Objects.tblProducts myProductObj = null;
                                if (BOMChange.Req_Product_Code != "")
                                {
                                    myProductObj = currentSession.GetObjectByKey<Database_Objects.tblProducts>(BOMChange.Req_Product_Code + "+" + BOMChange.Issue_Level, true);
                                }
                                if (myProductObj != null)
                                {
                                    // Products made in-house get a stock question and then, if
                                    // needed, a sub production order. Other products with too
                                    // little stock go to the purchase order path.
                                    if (myProductObj.Internal_Manufacture == true)
                                    {
                                        //MFR
                                        if (MessageBox.Show("Use stock for BOM item " + BOMChange.Req_Product_Code + " (Iss." + BOMChange.Issue_Level + ")?", "Use Stock", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                        {
                                            // This compares stock with the per-unit requirement
                                            // times the order quantity.
                                            if (myProductObj.Amount_In_Stock < BOMChange.Req_Product_Qty * newPOH.Man_Qty)
                                            {
                                                //Make enough stock!
                                                if (MessageBox.Show("There is not enough stock to complete this production order. A sub production order will be raised, do you wish to manufacture the suggested ECO Qty if it is greater than the required QTY?", "Make ECO Amount?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                                {
                                                    // The ECO choice orders Amount_Manufacture_Qty when it
                                                    // is greater than the shortfall, otherwise the
                                                    // shortfall.
                                                    raiseProductBasedProductionOrder(myProductObj, Math.Max(myProductObj.Amount_Manufacture_Qty, (BOMChange.Req_Product_Qty * newPOH.Man_Qty) - myProductObj.Amount_In_Stock), newPOH, proBOM.BOM_ID, rootPOH, raisePO);
                                                }
                                                else
                                                {
                                                    // Only the shortfall is manufactured. For example, 2
                                                    // per unit × 30 = 60 needed with 45 in stock gives a
                                                    // sub order of 15.
                                                    raiseProductBasedProductionOrder(myProductObj, (BOMChange.Req_Product_Qty * newPOH.Man_Qty) - myProductObj.Amount_In_Stock, newPOH, proBOM.BOM_ID, rootPOH, raisePO);
                                                }
                                            }
                                            else
                                            {
                                                //Use Existing Stock!!
                                                proBOM.Complete = true;
                                                // When stock covers the requirement, the line is
                                                // marked complete and saved again, and no sub order
                                                // is raised.
                                                proBOM.Save();
                                            }
                                        }
                                        else
                                        {
                                            // Here stock is not counted at all. With the ECO
                                            // option, a requirement of 60 and
                                            // Amount_Manufacture_Qty of 100 gives an order of 100.
                                            if (MessageBox.Show("A sub production order will be raised, do you wish to manufacture the suggested ECO Qty if it is greater than the required QTY?", "Make ECO Amount?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                            {
                                                raiseProductBasedProductionOrder(myProductObj, Math.Max(myProductObj.Amount_Manufacture_Qty, BOMChange.Req_Product_Qty * newPOH.Man_Qty), newPOH, proBOM.BOM_ID, rootPOH, raisePO);
                                            }
                                            else
                                            {
                                                // Without the ECO option, the full requirement is
                                                // manufactured, for example 2 × 30 = 60.
                                                raiseProductBasedProductionOrder(myProductObj, (BOMChange.Req_Product_Qty * newPOH.Man_Qty), newPOH, proBOM.BOM_ID, rootPOH, raisePO);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //BOM/Make PO
                                        if (myProductObj.Amount_In_Stock < BOMChange.Req_Product_Qty * newPOH.Man_Qty)
                                        {
                                            // Bought-in products are only ordered when stock is
                                            // short and the purchase order answer was Yes. The
                                            // supplier comes from the copied line.
                                            if (raisePO == DialogResult.Yes)
                                            {
                                                Database_Objects.tblPurchaseOrderHeaders newPO;
                                                //search for open orders!
                                                object PO_No = null;
                                                object Item_No = 0;
                                                try
                                                {
                                                    PO_No = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PO_ID FROM tblPurchaseOrderHeaders WHERE ISNULL(Cancelled_Unused, 0) <> 1 AND ISNULL(Authorised,0) <> 1 AND ISNULL(Purchase_Order_On_Hold,0) = 1 AND Company_No = " + proBOM.Supplier_ID.ToString() + " ORDER BY PO_ID DESC");
                                                    object PO_Count = Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblPurchaseOrderHeaders WHERE ISNULL(Cancelled_Unused, 0) <> 1 AND ISNULL(Authorised,0) <> 1 AND ISNULL(Purchase_Order_On_Hold,0) = 1 AND Company_No = " + proBOM.Supplier_ID.ToString());
                                                    if (PO_Count != null)
                                                    {
                                                        if (Convert.ToInt32(PO_Count) > 1)
                                                        {
                                                            //"Prompt the user to set the PO for the allocations
                                                            MessageBox.Show("More than 1 open purchase order has been found for company " + Common.getCompanyName(proBOM.Supplier_ID) + ". Please select one from the following list.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                            frmSearchPurchaseOrders POSearch = new frmSearchPurchaseOrders(true, proBOM.Supplier_ID, true);
                                                            POSearch.ShowDialog();
                                                            if (POSearch.PO_ID != "")
                                                            {
                                                                PO_No = Convert.ToInt32(POSearch.PO_ID);
                                                            }
                                                            else
                                                            {
                                                                PO_No = null;
                                                            }
                                                        }
                                                    }
                                                }
                                                catch {}

                                                if (PO_No != null)
                                                {
                                                    newPO = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderHeaders>((int)PO_No);
                                                    Item_No = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Item_No FROM tblPurchaseOrderDetails WHERE PO_ID = " + PO_No.ToString() + " ORDER BY Item_No DESC");
                                                    if (Item_No == null)
                                                    {
                                                        Item_No = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    newPO = new Database_Objects.tblPurchaseOrderHeaders();
                                                    newPO.Company_No = proBOM.Supplier_ID;
                                                    newPO.Our_Contact_No = Convert.ToInt32(frmShell.User_ID);
                                                    newPO.Purchase_Order_Date = DateTime.Now;
                                                    newPO.Date_Required = DateTime.Now;
                                                    newPO.Conversion_Rate = 1;
                                                    newPO.Currency = "GBP";
                                                    newPO.Transport_Method_In = "N/A";
                                                    newPO.Transport_Method_Out = "Supplier";
                                                    newPO.Purchase_Order_On_Hold = true;
                                                    newPO.Save();
                                                }
                                                //add a new PO Line
                                                Boolean newPD = true;
                                                double orderQty = 0;
                                                // This first value is always replaced by the
                                                // length-based check below.
                                                orderQty = BOMChange.Req_Product_Qty * newPOH.Man_Qty;

                                                double achievedYield = NORNEREN.frmStock.CommonStockCode.GetUOML_RO_Qty_By_Length(BOMChange.UOM_Length, BOMChange.Component_Length, newPOH.Man_Qty * BOMChange.Req_Product_Qty);
                                                if (achievedYield != 0)
                                                {
                                                    orderQty = achievedYield;
                                                }
                                                else
                                                {
                                                    orderQty = BOMChange.Req_Product_Qty * newPOH.Man_Qty;
                                                }

                                                // Here null and empty code and issue are tested
                                                // directly, instead of the values being set to empty
                                                // strings first as in addRoutings.
                                                if (BOMChange.Req_Product_Code != null && BOMChange.Issue_Level != null && BOMChange.Req_Product_Code != "" && BOMChange.Issue_Level != "")
                                                {
                                                    object PD_ID = null;
                                                    PD_ID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Detail_ID FROM tblPurchaseOrderDetails WHERE Product_ID ='" + BOMChange.Req_Product_Code.Replace("'", "''") + "' AND Issue_Level = '" + BOMChange.Issue_Level.Replace("'", "''") + "' AND PO_ID = " + newPO.PO_ID.ToString());
                                                    if (PD_ID != null && (int)PD_ID != 0)
                                                    {
                                                        //Found!
                                                        Database_Objects.tblPurchaseOrderDetails PO = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderDetails>(PD_ID);
                                                        newPD = false;
                                                        Item_No = PO.Item_No;
                                                        Session.DefaultSession.ExecuteNonQuery("UPDATE tblPurchaseOrderDetails SET Order_Qty = Order_Qty +" + orderQty.ToString() + " WHERE Detail_ID = " + PD_ID.ToString());
                                                        // When an existing line is topped up, its required
                                                        // delivery is written here directly rather than
                                                        // through AddForBom. It is due at midnight tomorrow,
                                                        // carries this order's PRO_ID and routing stage, and
                                                        // is then applied to stock through
                                                        // applyStockTransactionChanges.
                                                        Database_Objects.tblPurchaseOrderRequiredDeliveries POdelivDates = new Database_Objects.tblPurchaseOrderRequiredDeliveries();
                                                        POdelivDates.POD_ID = (int)PD_ID;
                                                        POdelivDates.Qty = orderQty;
                                                        POdelivDates.Date_Required = DateTime.Now.AddDays(1).Date;
                                                        POdelivDates.Works_Order_No = newPOH.PRO_ID;
                                                        POdelivDates.Routing_Stage = proBOM.Routing_Stage;
                                                        POdelivDates.Ordered_For_Personnel_ID = Convert.ToInt32(frmShell.User_ID);
                                                        // ProductCodeIssueLevel joins the code and issue
                                                        // with a slash, for example "A100/C", unlike the "+"
                                                        // key used for product lookups.
                                                        POdelivDates.ProductCodeIssueLevel = BOMChange.Req_Product_Code + "/" + BOMChange.Issue_Level;
                                                        POdelivDates.NL_ID = BOMChange.Nominal_ID;
                                                        POdelivDates.Ordered_For_Personnel_ID = Convert.ToInt32(frmShell.User_ID);
                                                        POdelivDates.Save();
                                                        NORNEREN.frmPurchasing.frmPurchaseOrdersRequiredDeliveryDates.applyStockTransactionChanges(PO, new Database_Objects.tblPurchaseOrderRequiredDeliveries[] { POdelivDates });
                                                        object pon = Session.DefaultSession.ExecuteScalar("SELECT CONCAT(PO_ID,'/',Item_No) FROM tblPurchaseOrderDetails WHERE Detail_ID = " + PD_ID.ToString());
                                                        addToOutput("Purchase Order Line Qty Updated," + pon.ToString() + "," + orderQty.ToString() + "," + BOMChange.Req_Product_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                                    }
                                                }
                                                else
                                                {
                                                    //See if any details exist on the same PO with this desc!
                                                    object PD_ID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Detail_ID FROM tblPurchaseOrderDetails WHERE Non_Stock_Part_Description ='" + BOMChange.Req_Product_Description.Replace("'", "''") + "' AND PO_ID = " + newPO.PO_ID.ToString());
                                                    if (PD_ID != null && (int)PD_ID != 0)
                                                    {
                                                        Database_Objects.tblPurchaseOrderDetails PO = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderDetails>(PD_ID);
                                                        newPD = false;
                                                        Session.DefaultSession.ExecuteNonQuery("UPDATE tblPurchaseOrderDetails SET Order_Qty = Order_Qty +" + orderQty.ToString() + " WHERE Detail_ID = " + PD_ID.ToString());
                                                        Database_Objects.tblPurchaseOrderRequiredDeliveries POdelivDates = new Database_Objects.tblPurchaseOrderRequiredDeliveries();
                                                        POdelivDates.POD_ID = (int)PD_ID;
                                                        POdelivDates.Qty = orderQty;
                                                        POdelivDates.Date_Required = DateTime.Now.AddDays(1).Date;
                                                        POdelivDates.Works_Order_No = newPOH.PRO_ID;
                                                        POdelivDates.Routing_Stage = proBOM.Routing_Stage;
                                                        POdelivDates.Ordered_For_Personnel_ID = Convert.ToInt32(frmShell.User_ID);
                                                        POdelivDates.ProductCodeIssueLevel = BOMChange.Req_Product_Code + "/" + BOMChange.Issue_Level;
                                                        POdelivDates.NL_ID = BOMChange.Nominal_ID;
                                                        POdelivDates.Ordered_For_Personnel_ID = Convert.ToInt32(frmShell.User_ID);
                                                        POdelivDates.Save();
                                                        NORNEREN.frmPurchasing.frmPurchaseOrdersRequiredDeliveryDates.applyStockTransactionChanges(PO, new Database_Objects.tblPurchaseOrderRequiredDeliveries[] { POdelivDates });
                                                        object pon = Session.DefaultSession.ExecuteScalar("SELECT CONCAT(PO_ID,'/',Item_No) FROM tblPurchaseOrderDetails WHERE Detail_ID = " + PD_ID.ToString());

                                                        addToOutput("Purchase Order Line Qty Updated," + pon.ToString() + "," + orderQty.ToString() + "," + BOMChange.Req_Product_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                                    }
                                                }
                                                if (newPD == true)
                                                {
                                                    Database_Objects.tblPurchaseOrderDetails newPD2 = new Database_Objects.tblPurchaseOrderDetails();
                                                    newPD2.PO_ID = newPO.PO_ID;
                                                    newPD2.Item_No = Convert.ToInt32(Item_No) + 1;
                                                    // A new line orders the shortfall, orderQty minus
                                                    // stock, for example 60 − 45 = 15, while the top-up
                                                    // branches above add the full orderQty. The delivery
                                                    // below uses the same shortfall.
                                                    newPD2.Order_Qty = orderQty - myProductObj.Amount_In_Stock;
                                                    // The new line takes its code, issue and description
                                                    // from the product master rather than from the BOM
                                                    // line.
                                                    newPD2.Product_ID = myProductObj.Product_Code;
                                                    newPD2.Issue_Level = myProductObj.Issue_Level;
                                                    newPD2.Unit_Price = BOMChange.Cost_Price;
                                                    newPD2.Base_Price = BOMChange.Cost_Price;
                                                    newPD2.Order_UOM = BOMChange.UOM;
                                                    newPD2.Non_Stock_Part_Description = myProductObj.Full_Description;
                                                    newPD2.Nominal_ID = BOMChange.Nominal_ID;
                                                    newPD2.Internal_Notes = "PRO ID: " + newPOH.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString() + " for " + newPOH.Product_Code + " Iss." + newPOH.Issue_Level + " " + newPOH.Non_Productive_Description + " (By " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " @ " + DateTime.Now.ToShortDateString() + ")";
                                                    newPD2.Non_Stock_Part_Number = BOMChange.Supplier_Part_No;
                                                    newPD2.Save();
                                                    addToOutput("Purchase Order / Line Raised," + newPD2.PO_ID.ToString() + "/" + newPD2.Item_No.ToString() + "," + newPD2.Order_Qty.ToString() + "," + newPD2.Non_Stock_Part_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                                    //ADD TO THE DELIVERY DATES
                                                    Database_Objects.tblPurchaseOrderRequiredDeliveries POdelivDates = new Database_Objects.tblPurchaseOrderRequiredDeliveries();
                                                    POdelivDates.POD_ID = newPD2.Detail_ID;
                                                    POdelivDates.Qty = orderQty - myProductObj.Amount_In_Stock;
                                                    POdelivDates.Date_Required = DateTime.Now.AddDays(1).Date;
                                                    POdelivDates.Works_Order_No = newPOH.PRO_ID;
                                                    POdelivDates.Routing_Stage = proBOM.Routing_Stage;
                                                    POdelivDates.Ordered_For_Personnel_ID = Convert.ToInt32(frmShell.User_ID);
                                                    POdelivDates.ProductCodeIssueLevel = BOMChange.Req_Product_Code + "/" + BOMChange.Issue_Level;
                                                    POdelivDates.NL_ID = BOMChange.Nominal_ID;
                                                    POdelivDates.Ordered_For_Personnel_ID = Convert.ToInt32(frmShell.User_ID);
                                                    POdelivDates.Save();
                                                    NORNEREN.frmPurchasing.frmPurchaseOrdersRequiredDeliveryDates.applyStockTransactionChanges(newPD2, new Database_Objects.tblPurchaseOrderRequiredDeliveries[] { POdelivDates });
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // When no product record is found, the purchase order path
                                    // runs on the purchase order answer alone, and stock is not
                                    // compared.
                                    if (raisePO == DialogResult.Yes)
                                    {
                                        Database_Objects.tblPurchaseOrderHeaders newPO;
                                        //search for open orders!
                                        object PO_No = null;
                                        object Item_No = 0;
                                        try
                                        {
                                            PO_No = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PO_ID FROM tblPurchaseOrderHeaders WHERE ISNULL(Cancelled_Unused, 0) <> 1 AND ISNULL(Authorised,0) <> 1 AND ISNULL(Purchase_Order_On_Hold,0) = 1 AND Company_No = " + proBOM.Supplier_ID.ToString() + " ORDER BY PO_ID DESC");
                                            object PO_Count = Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblPurchaseOrderHeaders WHERE ISNULL(Cancelled_Unused, 0) <> 1 AND ISNULL(Authorised,0) <> 1 AND ISNULL(Purchase_Order_On_Hold,0) = 1 AND Company_No = " + proBOM.Supplier_ID.ToString());
                                            if (PO_Count != null)
                                            {
                                                if (Convert.ToInt32(PO_Count) > 1)
                                                {
                                                    //"Prompt the user to set the PO for the allocations
                                                    MessageBox.Show("More thank 1 open purchase order has been found for company " + Common.getCompanyName(proBOM.Supplier_ID) + ". Please select one from the following list.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    frmSearchPurchaseOrders POSearch = new frmSearchPurchaseOrders(true, proBOM.Supplier_ID, true);
                                                    POSearch.ShowDialog();
                                                    if (POSearch.PO_ID != "")
                                                    {
                                                        PO_No = Convert.ToInt32(POSearch.PO_ID);
                                                    }
                                                    else
                                                    {
                                                        PO_No = null;
                                                    }
                                                }
                                            }
                                        }
                                        catch { }

                                        if (PO_No != null)
                                        {
                                            newPO = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderHeaders>((int)PO_No);
                                            Item_No = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Item_No FROM tblPurchaseOrderDetails WHERE PO_ID = " + PO_No.ToString() + " ORDER BY Item_No DESC");
                                            if (Item_No == null)
                                            {
                                                Item_No = 0;
                                            }
                                        }
                                        else
                                        {
                                            newPO = new Database_Objects.tblPurchaseOrderHeaders();
                                            newPO.Company_No = proBOM.Supplier_ID;
                                            newPO.Our_Contact_No = Convert.ToInt32(frmShell.User_ID);
                                            newPO.Purchase_Order_Date = DateTime.Now;
                                            newPO.Date_Required = DateTime.Now;
                                            newPO.Conversion_Rate = 1;
                                            newPO.Currency = "GBP";
                                            newPO.Transport_Method_In = "N/A";
                                            newPO.Transport_Method_Out = "Supplier";
                                            newPO.Purchase_Order_On_Hold = true;
                                            newPO.Save();
                                        }
                                        //add a new PO Line
                                        Boolean newPD = true;
                                        double orderQty = 0;

                                        double achievedYield = NORNEREN.frmStock.CommonStockCode.GetUOML_RO_Qty_By_Length(BOMChange.UOM_Length, BOMChange.Component_Length, newPOH.Man_Qty * BOMChange.Req_Product_Qty);
                                        if (achievedYield != 0)
                                        {
                                            orderQty = achievedYield;
                                        }
                                        else
                                        {
                                            orderQty = BOMChange.Req_Product_Qty * newPOH.Man_Qty;
                                        }

                                        if (BOMChange.Req_Product_Code != null && BOMChange.Issue_Level != null && BOMChange.Req_Product_Code != "" && BOMChange.Issue_Level != "")
                                        {
                                            object PD_ID = null;
                                            PD_ID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Detail_ID FROM tblPurchaseOrderDetails WHERE Product_ID ='" + BOMChange.Req_Product_Code.Replace("'", "''") + "' AND Issue_Level = '" + BOMChange.Issue_Level.Replace("'", "''") + "' AND PO_ID = " + newPO.PO_ID.ToString());
                                            if (PD_ID != null && (int)PD_ID != 0)
                                            {
                                                newPD = false;
                                                // The item number of the matched line is kept,
                                                // although it is used only when a new line is
                                                // created.
                                                Item_No = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderDetails>(PD_ID).Item_No;
                                                //Found!
                                                Session.DefaultSession.ExecuteNonQuery("UPDATE tblPurchaseOrderDetails SET Order_Qty = Order_Qty +" + orderQty.ToString() + " WHERE Detail_ID = " + PD_ID.ToString());
                                                NORNEREN.frmPurchasing.PurchasingHelpers.AddRequiredDelivery.AddForBom((int)PD_ID, orderQty, proBOM);
                                                object pon = Session.DefaultSession.ExecuteScalar("SELECT CONCAT(PO_ID,'/',Item_No) FROM tblPurchaseOrderDetails WHERE Detail_ID = " + PD_ID.ToString());
                                                addToOutput("Purchase Order Line Qty Updated," + pon.ToString() + "," + orderQty.ToString() + "," + BOMChange.Req_Product_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                            }
                                        }
                                        else
                                        {
                                            //See if any details exist on the same PO with this desc!
                                            object PD_ID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Detail_ID FROM tblPurchaseOrderDetails WHERE Non_Stock_Part_Description ='" + BOMChange.Req_Product_Description.Replace("'", "''") + "' AND PO_ID = " + newPO.PO_ID.ToString());
                                            if (PD_ID != null && (int)PD_ID != 0)
                                            {
                                                newPD = false;
                                                Session.DefaultSession.ExecuteNonQuery("UPDATE tblPurchaseOrderDetails SET Order_Qty = Order_Qty +" + orderQty.ToString() + " WHERE Detail_ID = " + PD_ID.ToString());
                                                // A line matched by description is topped up and
                                                // gets a required delivery in the same way as a line
                                                // matched by code.
                                                NORNEREN.frmPurchasing.PurchasingHelpers.AddRequiredDelivery.AddForBom((int)PD_ID, orderQty, proBOM);
                                                object pon = Session.DefaultSession.ExecuteScalar("SELECT CONCAT(PO_ID,'/',Item_No) FROM tblPurchaseOrderDetails WHERE Detail_ID = " + PD_ID.ToString());

                                                addToOutput("Purchase Order Line Qty Updated," + pon.ToString() + "," + orderQty.ToString() + "," + BOMChange.Req_Product_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                            }
                                        }
                                        if (newPD == true)
                                        {
                                            Database_Objects.tblPurchaseOrderDetails newPD2 = new Database_Objects.tblPurchaseOrderDetails();
                                            newPD2.PO_ID = newPO.PO_ID;
                                            newPD2.Item_No = Convert.ToInt32(Item_No) + 1;
                                            newPD2.Order_Qty = orderQty;
                                            newPD2.Product_ID = BOMChange.Req_Product_Code;
                                            newPD2.Unit_Price = BOMChange.Cost_Price;
                                            newPD2.Base_Price = BOMChange.Cost_Price;
                                            newPD2.Order_UOM = BOMChange.UOM;
                                            newPD2.Issue_Level = BOMChange.Issue_Level;
                                            newPD2.Nominal_ID = BOMChange.Nominal_ID;
                                            newPD2.Non_Stock_Part_Description = BOMChange.Req_Product_Description;
                                            newPD2.Internal_Notes = "PRO ID: " + newPOH.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString() + " for " + newPOH.Product_Code + " Iss." + newPOH.Issue_Level + " " + newPOH.Non_Productive_Description + " (By " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " @ " + DateTime.Now.ToShortDateString() + ")";
                                            newPD2.Non_Stock_Part_Number = BOMChange.Supplier_Part_No;
                                            newPD2.Save();
                                            addToOutput("Purchase Order / Line Raised," + newPD2.PO_ID.ToString() + "/" + newPD2.Item_No.ToString() + "," + newPD2.Order_Qty.ToString() + "," + newPD2.Non_Stock_Part_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                            NORNEREN.frmPurchasing.PurchasingHelpers.AddRequiredDelivery.AddForBom(newPD2,orderQty, proBOM);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                using (XPCollection<Database_Objects.tblProductRoutings> BOMChanges2 = new XPCollection<Database_Objects.tblProductRoutings>(currentSession))
                {
                    // The routing operations are copied from the product master for the same
                    // product key, without any Sub_Level filter.
                    BOMChanges2.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("Product_ID = ?", product.Product_Key);
                    BOMChanges2.Load();
                    foreach (Database_Objects.tblProductRoutings BOMChange in BOMChanges2)
                    {
                        Database_Objects.tblProductionOrderRoutingRoutings proBOM = new Database_Objects.tblProductionOrderRoutingRoutings();
                        proBOM.PRO_ID = newPOH.PRO_ID;
                        proBOM.Stage = BOMChange.Stage;
                        proBOM.Description = BOMChange.Description;
                        proBOM.Notes = BOMChange.Notes;
                        proBOM.Bundle_Time = BOMChange.Bundle_Time;
                        proBOM.Prog_Minutes = BOMChange.Prog_Minutes;
                        proBOM.Set_Minutes = BOMChange.Set_Minutes;
                        proBOM.Run_Minutes = BOMChange.Run_Minutes;
                        proBOM.Work_Center_ID = BOMChange.Work_Center_ID;
                        proBOM.Hourly_Rate = BOMChange.Hourly_Rate;
                        proBOM.Piece_Work = BOMChange.Piece_Work;
                        proBOM.Use_Routing = BOMChange.Use_Routing;
                        proBOM.Tool_No = BOMChange.Tool_No;
                        proBOM.Prog_No = BOMChange.Prog_No;
                        proBOM.Alternative = BOMChange.Alternative;
                        proBOM.Eco_Qty_Low = BOMChange.Eco_Qty_Low;
                        proBOM.Eco_Qty_High = BOMChange.Eco_Qty_High;
                        proBOM.Include_In_Start_Date_Calculation = true;
                        proBOM.Run_As_Second_MC = BOMChange.Run_As_Second_MC;
                        proBOM.Requires_Inspection = BOMChange.Requires_Inspection;
                        proBOM.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a child production order for an MFR line of a sales-order routing BOM. detailID
        /// is that line's BOM_ID and gives the child's product code and issue. Unlike
        /// raiseProductBasedProductionOrder, no stock transaction is made here. The child's lines
        /// are then added by addSubMFRRoutings.
        /// </summary>
        private void raiseMFRProductionOrder(int detailID, double qty, Database_Objects.tblProductionOrderHeaders POH_ID, int POD_ID, Database_Objects.tblProductionOrderHeaders rootPOH, DialogResult raisePO)
        {
            Database_Objects.tblProductionOrderHeaders newPOH = new Database_Objects.tblProductionOrderHeaders();
            newPOH.Created_On = DateTime.Now;
            newPOH.Created_By = Convert.ToInt32(frmShell.User_ID);
            newPOH.Modified_By = Convert.ToInt32(frmShell.User_ID);
            newPOH.PRO_Date = DateTime.Now;
            // sub_PRO_ID and sub_PRO_Detail_ID link the child to the parent order and to the
            // parent's production BOM line.
            newPOH.sub_PRO_ID = POH_ID.PRO_ID;
            newPOH.PROTo_ID = POH_ID.PROTo_ID;
            newPOH.PROTo_Type = POH_ID.PROTo_Type;
            newPOH.SO_ID = 0;
            newPOH.Group_ID = 1;
            newPOH.sub_PRO_Detail_ID = POD_ID;
            newPOH.Man_Qty = qty;
            newPOH.Qty_Complete = 0;
            newPOH.Started = false;
            newPOH.Complete = false;

            // The template line is read through the default session without forcing a reload.
            Database_Objects.tblSalesOrderRoutingBOMs soRelease = Session.DefaultSession.GetObjectByKey<Database_Objects.tblSalesOrderRoutingBOMs>(detailID);
            
            newPOH.Product_Code = soRelease.Req_Product_Code;
            newPOH.Issue_Level = soRelease.Issue_Level;
            Session.DefaultSession.Save(newPOH);
            // The same detailID is passed on, and addSubMFRRoutings uses it to select the
            // sub-level lines.
            addSubMFRRoutings(detailID, newPOH, rootPOH, raisePO);
        }

        /// <summary>
        /// Copies sales-order routing BOM lines with Sub_Level = 1 whose SO_Detail_ID equals the
        /// given id onto the child order. Each non-alternative MFR line always raises a further
        /// child, because there is no raiseMFRs question at this level. BOM, BOP and FIM lines go
        /// through the same supplier and purchase order steps as in addRoutings.
        /// </summary>
        private void addSubMFRRoutings(int detailID, Database_Objects.tblProductionOrderHeaders newPOH, Database_Objects.tblProductionOrderHeaders rootPOH, DialogResult raisePO)
        {
            Session currentSession;
            currentSession = new Session();
            currentSession.ConnectionString = XpoDefault.ConnectionString;

            tblGlobalSettings gs;
            gs = Common.getGlobalSetting("Use Stock");
            using (currentSession)
            {
                XPCollection<Database_Objects.tblSalesOrderRoutingBOMs> mrps = new XPCollection<Database_Objects.tblSalesOrderRoutingBOMs>(currentSession);
                // The id passed in is compared with SO_Detail_ID, and only sub-level lines
                // (Sub_Level = 1) are taken.
                mrps.CriteriaString = "SO_Detail_ID = " + detailID.ToString() + " AND Sub_Level = 1";
                mrps.Sorting.Add(new DevExpress.Xpo.SortProperty("Routing_Stage", DevExpress.Xpo.DB.SortingDirection.Ascending));
                using (mrps)
                {
                    mrps.Load();

                    foreach (Database_Objects.tblSalesOrderRoutingBOMs BOMChange in mrps)
                    {
                        Database_Objects.tblProductionOrderRoutingBOMs proBOM = new Database_Objects.tblProductionOrderRoutingBOMs();
                        proBOM.PRO_ID = newPOH.PRO_ID;
                        proBOM.Component = BOMChange.Component;
                        proBOM.Req_Product_Code = BOMChange.Req_Product_Code;
                        proBOM.Req_Product_Description = BOMChange.Req_Product_Description;
                        proBOM.Req_Product_Qty = BOMChange.Req_Product_Qty;
                        proBOM.UOM = BOMChange.UOM;
                        proBOM.Type = BOMChange.Type;
                        proBOM.Notes = BOMChange.Notes;
                        proBOM.External_Notes = BOMChange.External_Notes;
                        proBOM.Routing_Stage = BOMChange.Routing_Stage;
                        proBOM.Set_Batch_Cost = BOMChange.Set_Batch_Cost;
                        proBOM.Cost_Price = BOMChange.Cost_Price;
                        proBOM.Carriage_Price = BOMChange.Carriage_Price;
                        proBOM.Percent_Mark_Up = BOMChange.Percent_Mark_Up;
                        proBOM.Work_Center_ID = BOMChange.Work_Center_ID;
                        proBOM.RM_Cost = BOMChange.RM_Cost;
                        proBOM.MFR_Order_Qty = BOMChange.MFR_Order_Qty;
                        proBOM.C_of_C = BOMChange.C_of_C;
                        proBOM.C_of_A = BOMChange.C_of_A;
                        proBOM.Testing = BOMChange.Testing;
                        proBOM.Supplier_ID = BOMChange.Supplier_ID;
                        proBOM.PE_ID = BOMChange.PE_ID;
                        proBOM.PE_IN = BOMChange.PE_IN;
                        proBOM.Issue_Level = BOMChange.Issue_Level;
                        proBOM.Alternative = BOMChange.Alternative;
                        proBOM.Eco_Qty_Low = BOMChange.Eco_Qty_Low;
                        proBOM.Eco_Qty_High = BOMChange.Eco_Qty_High;
                        proBOM.Other_Costs = BOMChange.Other_Costs;
                        proBOM.Nominal_ID = BOMChange.Nominal_ID;
                        proBOM.Days = BOMChange.Days;
                        proBOM.Supplier_Part_No = BOMChange.Supplier_Part_No;
                        proBOM.UOM_Length = BOMChange.UOM_Length;
                        proBOM.Component_Length = BOMChange.Component_Length;
                        proBOM.Include_In_Start_Date_Calculation = true;
                        proBOM.Save();

                        if (!proBOM.Alternative)
                        {
                            if (proBOM.Work_Center_ID == "MFR")
                            {
                                // The recursion passes the child's own BOM line id down, so it
                                // continues for as long as matching MFR lines are found.
                                raiseMFRProductionOrder(BOMChange.BOM_ID, BOMChange.Req_Product_Qty * newPOH.Man_Qty, newPOH, proBOM.BOM_ID, rootPOH, raisePO);
                            }
                            else if (proBOM.Work_Center_ID == "XS" && BOMChange.Req_Product_Code != String.Empty)
                            {

                            }
                            else if (proBOM.Work_Center_ID == "BOM" || proBOM.Work_Center_ID == "BOP" || proBOM.Work_Center_ID == "FIM")
                            {
                                // A line without a supplier is logged. A line with a supplier is
                                // bought only when the inherited answer is Yes.
                                if (BOMChange.Supplier_ID != 0)
                                {
                                    if (raisePO == DialogResult.Yes)
                                    {
                                        Database_Objects.tblPurchaseOrderHeaders newPO;
                                        //search for open orders!
                                        object PO_No = null;
                                        object Item_No = 0;
                                        try
                                        {
                                            PO_No = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PO_ID FROM tblPurchaseOrderHeaders WHERE ISNULL(Cancelled_Unused, 0) <> 1 AND ISNULL(Authorised,0) <> 1 AND ISNULL(Purchase_Order_On_Hold,0) = 1 AND Company_No = " + BOMChange.Supplier_ID.ToString() + " ORDER BY PO_ID DESC");
                                            object PO_Count = Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblPurchaseOrderHeaders WHERE ISNULL(Cancelled_Unused, 0) <> 1 AND ISNULL(Authorised,0) <> 1 AND ISNULL(Purchase_Order_On_Hold,0) = 1 AND Company_No = " + BOMChange.Supplier_ID.ToString());
                                            if (PO_Count != null)
                                            {
                                                if (Convert.ToInt32(PO_Count) > 1)
                                                {
                                                    //"Prompt the user to set the PO for the allocations
                                                    MessageBox.Show("More than 1 open purchase order has been found for company " + Common.getCompanyName(BOMChange.Supplier_ID) + ". Please select one from the following list.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    frmSearchPurchaseOrders POSearch = new frmSearchPurchaseOrders(true, BOMChange.Supplier_ID, true);
                                                    POSearch.ShowDialog();
                                                    if (POSearch.PO_ID != "")
                                                    {
                                                        PO_No = Convert.ToInt32(POSearch.PO_ID);
                                                    }
                                                    else
                                                    {
                                                        PO_No = null;
                                                    }
                                                }
                                            }
                                        }
                                        catch { }

                                        if (PO_No != null)
                                        {
                                            newPO = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderHeaders>((int)PO_No);
                                            Item_No = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Item_No FROM tblPurchaseOrderDetails WHERE PO_ID = " + PO_No.ToString() + " ORDER BY Item_No DESC");
                                            if (Item_No == null)
                                            {
                                                Item_No = 0;
                                            }
                                        }
                                        else
                                        {
                                            newPO = new Database_Objects.tblPurchaseOrderHeaders();
                                            newPO.Company_No = BOMChange.Supplier_ID;
                                            newPO.Our_Contact_No = Convert.ToInt32(frmShell.User_ID);
                                            newPO.Purchase_Order_Date = DateTime.Now;
                                            newPO.Date_Required = DateTime.Now;
                                            newPO.Conversion_Rate = 1;
                                            newPO.Currency = "GBP";
                                            newPO.Transport_Method_In = "N/A";
                                            newPO.Transport_Method_Out = "Supplier";
                                            newPO.Purchase_Order_On_Hold = true;
                                            newPO.Save();
                                        }
                                        //add a new PO Line
                                        Boolean newPD = true;
                                        double orderQty = 0;
                                        double achievedYield = NORNEREN.frmStock.CommonStockCode.GetUOML_RO_Qty_By_Length(BOMChange.UOM_Length, BOMChange.Component_Length, newPOH.Man_Qty * BOMChange.Req_Product_Qty);
                                        if (achievedYield != 0)
                                        {
                                            orderQty = achievedYield;
                                        }
                                        else
                                        {
                                            orderQty = BOMChange.Req_Product_Qty * newPOH.Man_Qty;
                                        }

                                        // Lines are matched by code and issue when both are set,
                                        // or by description otherwise, as in the other purchase
                                        // order paths.
                                        if (BOMChange.Req_Product_Code != null && BOMChange.Issue_Level != null && BOMChange.Req_Product_Code != "" && BOMChange.Issue_Level != "")
                                        {
                                            object PD_ID = null;
                                            PD_ID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Detail_ID FROM tblPurchaseOrderDetails WHERE Product_ID ='" + BOMChange.Req_Product_Code.Replace("'", "''") + "' AND Issue_Level = '" + BOMChange.Issue_Level.Replace("'", "''") + "' AND PO_ID = " + newPO.PO_ID.ToString());
                                            if (PD_ID != null && (int)PD_ID != 0)
                                            {
                                                newPD = false;
                                                //Found!
                                                Item_No = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderDetails>(PD_ID).Item_No;
                                                Session.DefaultSession.ExecuteNonQuery("UPDATE tblPurchaseOrderDetails SET Order_Qty = Order_Qty +" + orderQty.ToString() + " WHERE Detail_ID = " + PD_ID.ToString());
                                                NORNEREN.frmPurchasing.PurchasingHelpers.AddRequiredDelivery.AddForBom((int)PD_ID, orderQty, proBOM);
                                                object pon = Session.DefaultSession.ExecuteScalar("SELECT CONCAT(PO_ID,'/',Item_No) FROM tblPurchaseOrderDetails WHERE Detail_ID = " + PD_ID.ToString());
                                                addToOutput("Purchase Order Line Qty Updated," + pon.ToString() + "," + orderQty.ToString() + "," + BOMChange.Req_Product_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                            }
                                        }
                                        else
                                        {
                                            //See if any details exist on the same PO with this desc!
                                            object PD_ID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Detail_ID FROM tblPurchaseOrderDetails WHERE Non_Stock_Part_Description ='" + BOMChange.Req_Product_Description.Replace("'", "''") + "' AND PO_ID = " + newPO.PO_ID.ToString());
                                            if (PD_ID != null && (int)PD_ID != 0)
                                            {
                                                newPD = false;
                                                Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderDetails>(PD_ID);
                                                Session.DefaultSession.ExecuteNonQuery("UPDATE tblPurchaseOrderDetails SET Order_Qty = Order_Qty +" + orderQty.ToString() + " WHERE Detail_ID = " + PD_ID.ToString());
                                                NORNEREN.frmPurchasing.PurchasingHelpers.AddRequiredDelivery.AddForBom((int)PD_ID, orderQty, proBOM);
                                                object pon = Session.DefaultSession.ExecuteScalar("SELECT CONCAT(PO_ID,'/',Item_No) FROM tblPurchaseOrderDetails WHERE Detail_ID = " + PD_ID.ToString());

                                                addToOutput("Purchase Order Line Qty Updated," + pon.ToString() + "," + orderQty.ToString() + "," + BOMChange.Req_Product_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                            }
                                        }
                                        if (newPD == true)
                                        {
                                            Database_Objects.tblPurchaseOrderDetails newPD2 = new Database_Objects.tblPurchaseOrderDetails();
                                            newPD2.PO_ID = newPO.PO_ID;
                                            newPD2.Item_No = Convert.ToInt32(Item_No) + 1;
                                            newPD2.Order_Qty = orderQty;
                                            newPD2.Product_ID = BOMChange.Req_Product_Code;
                                            newPD2.Unit_Price = BOMChange.Cost_Price;
                                            newPD2.Base_Price = BOMChange.Cost_Price;
                                            newPD2.Issue_Level = BOMChange.Issue_Level;
                                            newPD2.Order_UOM = BOMChange.UOM;
                                            newPD2.Non_Stock_Part_Description = BOMChange.Req_Product_Description;
                                            newPD2.Nominal_ID = BOMChange.Nominal_ID;
                                            newPD2.Internal_Notes = "PRO ID: " + newPOH.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString() + " for " + newPOH.Product_Code + " Iss." + newPOH.Issue_Level + " " + newPOH.Non_Productive_Description + " (By " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " @ " + DateTime.Now.ToShortDateString() + ")";
                                            newPD2.Non_Stock_Part_Number = BOMChange.Supplier_Part_No;
                                            newPD2.Save();
                                            addToOutput("Purchase Order / Line Raised," + newPD2.PO_ID.ToString() + "/" + newPD2.Item_No.ToString() + "," + newPD2.Order_Qty.ToString() + "," + newPD2.Non_Stock_Part_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                            NORNEREN.frmPurchasing.PurchasingHelpers.AddRequiredDelivery.AddForBom(newPD2, orderQty, proBOM);
                                        }
                                    }
                                }
                                else {
                                    addToOutput("Supplier Missing, 0," + BOMChange.Req_Product_Description + ", PRO ID: " + proBOM.PRO_ID.ToString() + "/" + proBOM.Routing_Stage.ToString());
                                }
                            }
                        }
                    }
                }

                using (XPCollection<Database_Objects.tblSalesOrderRoutingRoutings> BOMChanges2 = new XPCollection<Database_Objects.tblSalesOrderRoutingRoutings>(currentSession))
                {
                    // The routing operations for the child come from the same sub-level selection
                    // as its BOM lines.
                    BOMChanges2.CriteriaString = "SO_Detail_ID = " + detailID.ToString() + " AND Sub_Level = 1";
                    BOMChanges2.Load();
                    foreach (Database_Objects.tblSalesOrderRoutingRoutings BOMChange in BOMChanges2)
                    {
                        Database_Objects.tblProductionOrderRoutingRoutings proBOM = new Database_Objects.tblProductionOrderRoutingRoutings();
                        proBOM.PRO_ID = newPOH.PRO_ID;
                        proBOM.Stage = BOMChange.Stage;
                        proBOM.Description = BOMChange.Description;
                        proBOM.Notes = BOMChange.Notes;
                        proBOM.Bundle_Time = BOMChange.Bundle_Time;
                        proBOM.Prog_Minutes = BOMChange.Prog_Minutes;
                        proBOM.Set_Minutes = BOMChange.Set_Minutes;
                        proBOM.Run_Minutes = BOMChange.Run_Minutes;
                        proBOM.Work_Center_ID = BOMChange.Work_Center_ID;
                        proBOM.Hourly_Rate = BOMChange.Hourly_Rate;
                        proBOM.Piece_Work = BOMChange.Piece_Work;
                        proBOM.Use_Routing = BOMChange.Use_Routing;
                        proBOM.Tool_No = BOMChange.Tool_No;
                        proBOM.Prog_No = BOMChange.Prog_No;
                        proBOM.Alternative = BOMChange.Alternative;
                        proBOM.Eco_Qty_Low = BOMChange.Eco_Qty_Low;
                        proBOM.Eco_Qty_High = BOMChange.Eco_Qty_High;
                        proBOM.Include_In_Start_Date_Calculation = true;
                        proBOM.Run_As_Second_MC = BOMChange.Run_As_Second_MC;
                        proBOM.Requires_Inspection = BOMChange.Requires_Inspection;
                        proBOM.Save();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets every ticked row's sales line to "Ready For Despatch", whether or not it was
        /// processed in this session. Details that are no longer found are skipped. The reload then
        /// removes these lines because they are no longer 'Pending'.
        /// </summary>
        private void btnMarkSelectedAsProduced_Click(object sender, EventArgs e)
        {
            frmYesNo fY = new frmYesNo("Mark Production 'Complete' for selected line items?", "Mark Production Complete?", "Question");
            fY.ShowDialog();
            if (fY.result)
            {
                foreach (DataGridViewRow dr in dgvPendingSalesOrders.Rows)
                {
                    if (Convert.ToBoolean(dr.Cells["Selected"].Value))
                    {
                        Database_Objects.tblSalesOrderDetails soiDetail = Session.DefaultSession.GetObjectByKey<Database_Objects.tblSalesOrderDetails>(Convert.ToInt32(dr.Cells["DetailID"].Value), true);
                        if (soiDetail != null)
                        {
                            soiDetail.Status = "Ready For Despatch";
                            Session.DefaultSession.Save(soiDetail);
                        }
                    }
                }
                loadPendingOrders();
            }
        }

        private void frmPendingSalesOrders_Shown(object sender, EventArgs e)
        {
           // Sorting and shading run again once the form is shown, so the bands match the rows the
           // grid displays.
           sortAndColorLineItems();
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Writing a bound cell updates the Selected column of the DataRow behind it. Rows
            // already processed are ticked too, but the raise handlers still skip them because of
            // their Processed value.
            foreach (DataGridViewRow dr in dgvPendingSalesOrders.Rows)
            {
                dr.Cells["Selected"].Value = true;
            }
        }

        private void btnDeslectAll_Click(object sender, EventArgs e)
        {
            // Unticks every row, processed or not. Nothing is saved to the database.
            foreach (DataGridViewRow dr in dgvPendingSalesOrders.Rows)
            {
                dr.Cells["Selected"].Value = false;
            }
        }
    }
}
