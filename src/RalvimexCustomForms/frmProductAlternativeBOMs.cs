/*
 * Shows and edits the alternative bill-of-materials lines for one product code and routing stage.
 * The constructor stores the inputs and builds the schema of dtBOM, the grid's data source. Load
 * fills the work-centre drop-down and then calls loadBOMDetails, which reads matching records
 * through XPO into dtBOM and computes each row's total and colour. Cell edits recompute totals and
 * default the mark-up from the chosen work centre. Any cell change marks the form dirty, and on
 * closing every non-new row is written back through Session.DefaultSession, while deleting a row
 * removes its record at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProductAlternativeBOMs : Form
    {


        /// <summary>
        /// Column names must match the DataPropertyName of the designer columns, such as
        /// "Work_Centre" for bomWorkCentre and "Product_Code" for BOMProduct_Code, or the bound
        /// cells stay empty; Total_Price has no column here, so its values live only in the grid
        /// cells.
        /// </summary>
        DataTable dtBOM = new DataTable();
        DataRow parentRow;
        ICollection<tblCMBWorkCentres> bomWorkCentres;
        int quoteDetailID;
        int stage;
        string productCode = "";
        /// <summary>
        /// Set by dgvProductBOM_CellValueChanged, cleared at the end of loadBOMDetails, and read in
        /// FormClosing to decide whether anything is saved.
        /// </summary>
        bool changesMade = false;


        public frmProductAlternativeBOMs(DataRow row, String Product_Code, int Stage)
        {
            InitializeComponent();

            parentRow = row;
            productCode = Product_Code;
            stage = Stage;

            dtBOM.Columns.Add("BOM_ID", typeof(int));
            dtBOM.Columns.Add("Product_Code", typeof(string));
            dtBOM.Columns.Add("Eco_Qty_Low", typeof(double));
            dtBOM.Columns.Add("Eco_Qty_High", typeof(double));
            dtBOM.Columns.Add("Work_Centre", typeof(string));
            dtBOM.Columns.Add("Req_Product_Code", typeof(string));
            dtBOM.Columns.Add("Issue_Level", typeof(string));
            dtBOM.Columns.Add("Product_Description", typeof(string));
            dtBOM.Columns.Add("Req_Product_Qty", typeof(double));
            dtBOM.Columns.Add("Notes", typeof(string));
            dtBOM.Columns.Add("Routing_Stage", typeof(int));
            dtBOM.Columns.Add("Cost_Price", typeof(double));
            dtBOM.Columns.Add("Carriage_Price", typeof(double));
            dtBOM.Columns.Add("Percent_Mark_Up", typeof(double));
            dtBOM.Columns.Add("Set_Batch_Cost", typeof(double));
            dtBOM.Columns.Add("CofC", typeof(bool));
            dtBOM.Columns.Add("CofA", typeof(bool));
            dtBOM.Columns.Add("Testing", typeof(bool));
            dtBOM.Columns.Add("Supplier_ID", typeof(int));
            dtBOM.Columns.Add("Supplier", typeof(string));
            dtBOM.Columns.Add("PE_ID", typeof(int));
            dtBOM.Columns.Add("PEIN", typeof(string));

            // With auto-generation off, binding dtBOM adds no extra columns; only the designer's
            // columns appear, each matched to a table column by its DataPropertyName.
            this.dgvProductBOM.AutoGenerateColumns = false;
        }

        private void frmEstimatingAlternativeBOMs_Load(object sender, EventArgs e)
        {

            // Load Bom work centre List

            try
            {
                // Only work centres with Direct = 0 are offered; each item shows "code -
                // description" but stores just WC_Code in the cell.
                bomWorkCentres = Session.DefaultSession.GetObjectsFromQuery<tblCMBWorkCentres>("SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription' FROM tblWorkCentres WHERE Direct = 0");
            }
            catch (Exception ex)
            {
                // On failure bomWorkCentres keeps its earlier value, which is null on first load,
                // and loading the lines still goes ahead.
                MessageBox.Show("Can't load bom Work Centres!" + Environment.NewLine + ex.Message);
            }

            // The combo list is set before loadBOMDetails binds the rows, so stored Work_Centre
            // codes can be matched to a display item.
            this.bomWorkCentre.DataSource = bomWorkCentres;
            this.bomWorkCentre.DisplayMember = "CodeDescription";
            this.bomWorkCentre.ValueMember = "WC_Code";

            // Load line items

            loadBOMDetails();
        }

        private void loadBOMDetails()
        {
            // Clearing first keeps a reload from appending duplicate rows.
            dtBOM.Rows.Clear();


            // A separate session is used for reading and disposed afterwards; saving and deleting
            // go through Session.DefaultSession, so the objects loaded here are not the ones later
            // saved.
            Session session = new Session();
            session.ConnectionString = XpoDefault.ConnectionString;

            using (XPCollection<tblProductsBOMs> productBOMs = new XPCollection<tblProductsBOMs>(session))
            {
                // Only records flagged Alternative for this product and stage are loaded, ordered
                // by Eco_Qty_High so quantity bands read from low to high.
                productBOMs.Criteria = CriteriaOperator.Parse("Product_ID = ? AND Routing_Stage = ? AND Alternative = 1", productCode, stage);
                productBOMs.Sorting.Add(new DevExpress.Xpo.SortProperty("Eco_Qty_High", DevExpress.Xpo.DB.SortingDirection.Ascending));


                productBOMs.Load();

                foreach (tblProductsBOMs bomLine in productBOMs)
                {

                    DataRow dr = dtBOM.NewRow();
                    dr["BOM_ID"] = bomLine.BOM_ID;
                    dr["Work_Centre"] = bomLine.Work_Center_ID;
                    dr["Eco_Qty_Low"] = bomLine.Eco_Qty_Low;
                    dr["Eco_Qty_High"] = bomLine.Eco_Qty_High;
                    dr["Req_Product_Code"] = bomLine.Req_Product_Code;
                    dr["Issue_Level"] = bomLine.Issue_Level;
                    dr["Product_Description"] = bomLine.Req_Product_Description;
                    dr["Req_Product_Qty"] = bomLine.Req_Product_Qty;
                    dr["Notes"] = bomLine.Notes;
                    dr["Routing_Stage"] = bomLine.Routing_Stage;
                    dr["Cost_Price"] = bomLine.Cost_Price;
                    dr["Carriage_Price"] = bomLine.Carriage_Price;
                    dr["Percent_Mark_Up"] = bomLine.Percent_Mark_Up;
                    dr["Set_Batch_Cost"] = bomLine.Set_Batch_Cost;
                    dr["CofC"] = bomLine.C_of_C;
                    dr["CofA"] = bomLine.C_of_A;
                    dr["Testing"] = bomLine.Testing;

                    // A zero Supplier_ID is left as DBNull in the row; PE_ID below is treated the
                    // same way.
                    if (bomLine.Supplier_ID != 0)
                        dr["Supplier_ID"] = bomLine.Supplier_ID;
                    dr["PEIN"] = bomLine.PE_IN;
                    if (bomLine.PE_ID != 0)
                        dr["PE_ID"] = bomLine.PE_ID;


                    // The supplier name is looked up by key even when Supplier_ID is 0; if nothing
                    // is found, Supplier stays DBNull and the grid shows its NullValue text.
                    tblCompanies supplier = session.GetObjectByKey<tblCompanies>(bomLine.Supplier_ID);
                    if (supplier != null)
                    {
                        dr["Supplier"] = supplier.Company_Name;
                    }


                    dtBOM.Rows.Add(dr);
                }

            }

            // Cleaup Xpo session
            session.Dispose();

            // Asigin datasource to grid

            this.dgvProductBOM.DataSource = dtBOM;



            // calculate totals

            foreach (DataGridViewRow row in this.dgvProductBOM.Rows)
            {
                // The placeholder new row has no data and is left without a total or colour.
                if (row.IsNewRow == false)
                {
                    calcBOMTotals(row);

                    colorRow(row);
                }
            }

            // Writing Total_Price in calcBOMTotals raises CellValueChanged, so the flag is reset
            // here or every load would count as an edit.
            changesMade = false;

        }

        /// <summary>
        /// An empty BOM_ID means the row has never been saved, so a new record is made; otherwise
        /// the record is fetched by key, and a missing record only shows a message. Product_ID,
        /// Alternative and Routing_Stage come from the form rather than the row.
        /// </summary>
        private void saveBOMLineItem(DataGridViewRow row)
        {
            tblProductsBOMs bomLineItem;

            if (row.Cells["BOM_ID"].Value == null || row.Cells["BOM_ID"].Value.ToString() == "")
            {
                bomLineItem = new tblProductsBOMs();
            }
            else
            {
                bomLineItem = Session.DefaultSession.GetObjectByKey<tblProductsBOMs>(Convert.ToInt32(row.Cells["BOM_ID"].Value));
            }
            if (bomLineItem != null)
            {
                bomLineItem.Product_ID = productCode;
                bomLineItem.Alternative = true;
                if (row.Cells["bomWorkCentre"].Value != null)
                    bomLineItem.Work_Center_ID = row.Cells["bomWorkCentre"].Value.ToString();
                if (row.Cells["Req_Product_Code"].Value != null)
                    bomLineItem.Req_Product_Code = row.Cells["Req_Product_Code"].Value.ToString();
                if (row.Cells["Issue_Level"].Value != null)
                    bomLineItem.Issue_Level = row.Cells["Issue_Level"].Value.ToString();
                if (row.Cells["Product_Description"].Value != null)
                    bomLineItem.Req_Product_Description = row.Cells["Product_Description"].Value.ToString();

                int value;
                double q = 0;
                // TryParse leaves q at 0 on failure, so a DBNull cell, whose ToString is empty, or
                // non-numeric text is stored as 0; the same holds for each numeric field below.
                double.TryParse(row.Cells["Req_Product_Qty"].Value.ToString(), out q);
                bomLineItem.Req_Product_Qty = q;
                if (row.Cells["Notes"].Value != null)
                    bomLineItem.Notes = row.Cells["Notes"].Value.ToString();
                if (row.Cells["PEIN"].Value != null)
                    bomLineItem.PE_IN = row.Cells["PEIN"].Value.ToString();

                value = 0;
                int.TryParse(row.Cells["PE_ID"].Value.ToString(), out value);
                bomLineItem.PE_ID = value;
                bomLineItem.Routing_Stage = stage;

                q = 0;
                double.TryParse(row.Cells["Eco_Qty_Low"].Value.ToString(), out q);
                bomLineItem.Eco_Qty_Low = q;


                q = 0;
                double.TryParse(row.Cells["Eco_Qty_High"].Value.ToString(), out q);
                bomLineItem.Eco_Qty_High = q;

                q = 0;
                double.TryParse(row.Cells["Set_Batch_Cost"].Value.ToString(), out q);
                bomLineItem.Set_Batch_Cost = q;


                q = 0;
                double.TryParse(row.Cells["Cost_Price"].Value.ToString(), out q);
                bomLineItem.Cost_Price = q;

                q = 0;
                double.TryParse(row.Cells["Carriage_Price"].Value.ToString(), out q);
                bomLineItem.Carriage_Price = q;


                q = 0;
                double.TryParse(row.Cells["Percent_Mark_Up"].Value.ToString(), out q);
                bomLineItem.Percent_Mark_Up = q;

                bool b = false;
                // Checkbox cells hold true, false or DBNull; DBNull gives an empty string, which
                // parses as false.
                bool.TryParse(row.Cells["CofC"].Value.ToString(), out b);
                bomLineItem.C_of_C = b;


                b = false;
                bool.TryParse(row.Cells["CofA"].Value.ToString(), out b);
                bomLineItem.C_of_A = b;


                b = false;
                bool.TryParse(row.Cells["Testing"].Value.ToString(), out b);
                bomLineItem.Testing = b;

                value = 0;
                int.TryParse(row.Cells["Supplier_ID"].Value.ToString(), out value);
                bomLineItem.Supplier_ID = value;




                Session.DefaultSession.Save(bomLineItem);

                // update row

                row.Cells["BOM_ID"].Value = bomLineItem.BOM_ID;
            }
            else
                MessageBox.Show("BOM Line item X cannot be updated, it may no longer exist");
        }

        /// <summary>
        /// Worked example: unit cost 10, qty 5, mark-up 20, set/batch 50, carriage 15 gives 50 + 10
        /// for the unit part, 50 + 10 for the set/batch part, plus 15, a total of 135. The exchange
        /// rate is fixed at 1. A DBNull cell passes the null check and parses as 0.
        /// </summary>
        private void calcBOMTotals(DataGridViewRow row)
        {
            // check for non zero fields

            if (row.Cells["Cost_Price"].Value != null && row.Cells["Req_Product_Qty"].Value != null)
            {

                double lineTotal = 0;
                double unitCost = 0;
                double setBatchCost = 0;
                double carriageCost = 0;
                double unitQty = 0;
                double percentMarkUp = 0;
                double exchangeRate = 1;



                double.TryParse(row.Cells["Req_Product_Qty"].Value.ToString(), out unitQty);
                double.TryParse(row.Cells["Carriage_Price"].Value.ToString(), out carriageCost);
                double.TryParse(row.Cells["Set_Batch_Cost"].Value.ToString(), out setBatchCost);
                double.TryParse(row.Cells["Cost_Price"].Value.ToString(), out unitCost);
                double.TryParse(row.Cells["Percent_Mark_Up"].Value.ToString(), out percentMarkUp);

                // totals = quantity * (unitcost + percentmarkup)
                lineTotal = ((unitCost * unitQty + (unitCost / 100) * percentMarkUp * unitQty) * exchangeRate) + setBatchCost + ((setBatchCost / 100) * percentMarkUp) + carriageCost;

                // Total_Price is not bound, so the result is not saved and is recomputed whenever
                // the lines are reloaded.
                row.Cells["Total_Price"].Value = lineTotal;
            }
        }

        private void dgvProductBOM_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Edits to the product code column cause no recalculation here.
            if (e.ColumnIndex != this.dgvProductBOM.Columns["Req_Product_Code"].Index)
            {


                // Any of the five inputs to the total formula triggers a recalculation of that row
                // only.
                if (e.ColumnIndex == this.dgvProductBOM.Columns["Req_Product_Qty"].Index
                    || e.ColumnIndex == this.dgvProductBOM.Columns["Percent_Mark_Up"].Index
                    || e.ColumnIndex == this.dgvProductBOM.Columns["Cost_Price"].Index
                    || e.ColumnIndex == this.dgvProductBOM.Columns["Set_Batch_Cost"].Index
                    || e.ColumnIndex == this.dgvProductBOM.Columns["Carriage_Price"].Index
                    )
                {
                    calcBOMTotals(this.dgvProductBOM.Rows[e.RowIndex]);
                }
                else if (e.ColumnIndex == this.dgvProductBOM.Columns["bomWorkCentre"].Index)
                {
                    // Choosing a work centre replaces any typed mark-up with the centre's Mark_Up,
                    // or 0 when the centre is cleared, and the total is then recomputed with the
                    // new value.
                    colorRow(this.dgvProductBOM.Rows[e.RowIndex]);
                    if (dgvProductBOM.Rows[e.RowIndex].Cells["bomWorkCentre"].Value != System.DBNull.Value)
                    {
                        tblWorkCentres workCentre = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(dgvProductBOM.Rows[e.RowIndex].Cells["bomWorkCentre"].Value.ToString());
                        dgvProductBOM.Rows[e.RowIndex].Cells["Percent_Mark_Up"].Value = workCentre.Mark_Up;
                    }
                    else dgvProductBOM.Rows[e.RowIndex].Cells["Percent_Mark_Up"].Value = 0;
                    calcBOMTotals(this.dgvProductBOM.Rows[e.RowIndex]);

                }
            }
        }

        private void colorRow(DataGridViewRow row)
        {
            // DBNull is not null here; it becomes an empty string and falls to the white default
            // below.
            if (row.Cells["bomWorkCentre"].Value == null)
                return;

            string colour = row.Cells["bomWorkCentre"].Value.ToString();

            // Each known work-centre code gets its own background colour; any other code gives
            // white.
            switch (colour)
            {
                case "REM":
                    row.DefaultCellStyle.BackColor = Color.Orange;
                    break;
                case "MFR":
                    row.DefaultCellStyle.BackColor = Color.Green;
                    break;
                case "XS":
                    row.DefaultCellStyle.BackColor = Color.Yellow;
                    break;
                case "BOM":
                    row.DefaultCellStyle.BackColor = Color.RoyalBlue;
                    break;
                case "SCP":
                    row.DefaultCellStyle.BackColor = Color.LightGreen;
                    break;
                case "SCM":
                    row.DefaultCellStyle.BackColor = Color.Pink;
                    break;
                default:
                    row.DefaultCellStyle.BackColor = Color.White;
                    break;

            }
        }

        /// <summary>
        /// A row with a saved BOM_ID is deleted from the default session immediately, independent
        /// of changesMade; a row that was never saved just leaves the grid.
        /// </summary>
        private void dgvProductBOM_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            tblProductsBOMs bomLineItem = null;

            if (e.Row.Cells["BOM_ID"].Value != null & e.Row.Cells["BOM_ID"].Value.ToString() != "")
            {
                bomLineItem = Session.DefaultSession.GetObjectByKey<tblProductsBOMs>(Convert.ToInt32(e.Row.Cells["BOM_ID"].Value));
            }
            if (bomLineItem != null)
            {
                bomLineItem.Delete();
            }
        }

        private void dgvProductBOM_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // New rows start with a quantity of 1; setting it also raises CellValueChanged and so
            // marks the form changed.
            this.dgvProductBOM.CurrentRow.Cells["Req_Product_Qty"].Value = 1;
        }

        /// <summary>
        /// When changesMade is set, every non-new row is saved, not only the edited ones, and the
        /// form closes whether or not a save shows a message.
        /// </summary>
        private void frmEstimatingAlternativeBOMs_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changesMade)
            {
                foreach (DataGridViewRow row in dgvProductBOM.Rows)
                {
                    if (row.IsNewRow == false)
                        saveBOMLineItem(row);
                }
            }
        }

        /// <summary>
        /// Fires for programmatic writes as well as user edits, such as Total_Price and
        /// Percent_Mark_Up updates.
        /// </summary>
        private void dgvProductBOM_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            changesMade = true;
        }
    }
}
