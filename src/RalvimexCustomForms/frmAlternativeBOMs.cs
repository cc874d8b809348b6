/*
 * Lets a user view, edit and cost the alternative bill-of-materials lines (rows with Alternative =
 * 1) for one production order and routing stage. From this form the user can also copy one line in
 * as a non-alternative line, or raise purchase enquiries for ticked lines. The constructor defines
 * dtBOM, the table behind dgvProductBOM. Load fills the work-centre combo and calls
 * loadBOMDetails, which copies the lines out of a private XPO Session and then runs calcBOMTotals
 * and colorRow on each row. Every call to calcBOMTotals rebuilds the cost-per-quantity table
 * through loadAlternativeCalculationsGrid. Edits set changesMade, and closing the form then writes
 * each row back through saveBOMLineItem, which adding rows, raising enquiries and the MFR
 * double-click also call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORNEREN.Common_Code;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using NORNEREN.frmStock;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmAlternativeBOMs : Form
    {
        /// <summary>
        /// Caller's row whose Description, Product_Code, Req_Product_Qty, Work_Centre and price
        /// columns seed each row appended in dgvProductBOM_UserAddedRow.
        /// </summary>
        private DataRow parentRow;
        /// <summary>
        /// Work centres with Direct = 0, read in Load. If that query throws, this stays null and
        /// the combo column is bound to null.
        /// </summary>
        private ICollection<tblCMBWorkCentres> bomWorkCentres;
        /// <summary>
        /// Production order key. It filters the loaded lines and the Use lookup, and it is written
        /// to every saved line.
        /// </summary>
        private int pro_id;
        /// <summary>
        /// Routing stage. It filters the loaded lines and the Use lookup, and saveBOMLineItem
        /// stamps it onto every line it writes.
        /// </summary>
        private int stage;
        /// <summary>
        /// Set by any cell value change or supplier pick, and cleared at the end of loadBOMDetails.
        /// FormClosing saves all rows only while it is true.
        /// </summary>
        private bool changesMade = false;
        public tblQuoteEstimationBOMs currentLine;
        /// <summary>
        /// Multiplier for enquiry batch sizes. Raising an enquiry for a line with Eco_Qty_Low 10
        /// while this is 3 records Batch_Qty 30.
        /// </summary>
        private double manQty;
        /// <summary>
        /// Stores the arguments and defines dtBOM's columns. The names must match the
        /// DataPropertyName of the designer's grid columns, because binding pairs them by name.
        /// Total_Price, Selected and Use have no table column, so their values live only in the
        /// grid.
        /// </summary>
        public frmAlternativeBOMs(DataRow row, int PRO_ID, int Stage, double Man_Qty)
        {
            // Has to run first, because the grids and columns used below are created there.
            InitializeComponent();
            parentRow = row;
            pro_id = PRO_ID;
            stage = Stage;
            manQty = Man_Qty;

            //build a data table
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
            dtBOM.Columns.Add("Other_Costs", typeof(double));
            dtBOM.Columns.Add("Carriage_Price", typeof(double));
            dtBOM.Columns.Add("Percent_Mark_Up", typeof(double));
            dtBOM.Columns.Add("Set_Batch_Cost", typeof(double));
            dtBOM.Columns.Add("CofC", typeof(bool));
            dtBOM.Columns.Add("CofA", typeof(bool));
            dtBOM.Columns.Add("Testing", typeof(bool));
            // Left as DBNull when a line has supplier 0, so the cell shows blank instead of 0.
            dtBOM.Columns.Add("Supplier_ID", typeof(int));
            dtBOM.Columns.Add("Supplier", typeof(string));
            dtBOM.Columns.Add("PE_ID", typeof(int));
            dtBOM.Columns.Add("PEIN", typeof(string));
            dtBOM.Columns.Add("UOM", typeof(string));
            dtBOM.Columns.Add("UOM_Length", typeof(double));
            // Filled from a length calculation on load and after each edit, and never written back
            // by saveBOMLineItem.
            dtBOM.Columns.Add("RO_Qty", typeof(double));
            dtBOM.Columns.Add("Component_Length", typeof(double));

            // With this off, binding dtBOM later adds no extra columns, so only the designer
            // columns appear. The calculations grid keeps the default, so its cost columns are
            // generated from dtCalcGrid.
            dgvProductBOM.AutoGenerateColumns = false;

            //load Alternative Cals Grid
            dgvBestWorkCentreCalcs.DataSource = dtCalcGrid;
        }

        /// <summary>
        /// The combo column gets its data source before loadBOMDetails binds dtBOM, so existing
        /// Work_Centre codes can be matched to list items when the rows appear.
        /// </summary>
        private void frmEstimatingAlternativeBOMs_Load(object sender, EventArgs e)
        {
            try
            {
                // Each object carries WC_Code as the stored value and "code - description" as the
                // text shown in the drop-down.
                bomWorkCentres = Session.DefaultSession.GetObjectsFromQuery<tblCMBWorkCentres>("SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription' FROM tblWorkCentres WHERE Direct = 0");
            }
            catch (Exception ex)
            {
                // Loading goes on after the message, so the grid still fills, but with no
                // work-centre list.
                MessageBox.Show("Can't load bom Work Centres!" + Environment.NewLine + ex.Message);
            }

            bomWorkCentre.DataSource = bomWorkCentres;
            bomWorkCentre.DisplayMember = "CodeDescription";
            bomWorkCentre.ValueMember = "WC_Code";

            // Called only after the combo setup above.
            loadBOMDetails();
        }

        /// <summary>
        /// Refills dtBOM from the database, binds it and computes totals and colours, then marks
        /// the form unchanged.
        /// </summary>
        private void loadBOMDetails()
        {
            // Clears only the rows. The schema built in the constructor stays.
            dtBOM.Rows.Clear();
            //load bom
            Session thisSession = new Session();
            // A separate session on the default connection string, disposed once every line has
            // been copied into a DataRow.
            thisSession.ConnectionString = XpoDefault.ConnectionString;
            // Only alternative lines for this form's order and stage are read.
            using (XPCollection<tblProductionOrderRoutingBOMs> BOMLines = new XPCollection<tblProductionOrderRoutingBOMs>(thisSession, CriteriaOperator.Parse("PRO_ID = " + pro_id.ToString() + " AND Routing_Stage = " + stage.ToString() + " AND Alternative = 1")))
            {
                // Ascending Eco_Qty_Low sets the row order, and with it the order of the cost
                // columns built from those rows.
                BOMLines.Sorting.Add(new SortProperty("Eco_Qty_Low", SortingDirection.Ascending));
                BOMLines.Load();
                foreach (tblProductionOrderRoutingBOMs b in BOMLines)
                {
                    DataRow newRow = dtBOM.NewRow();
                    newRow["BOM_ID"] = b.BOM_ID;
                    // The line's Work_Center_ID goes into Work_Centre, which the bomWorkCentre
                    // combo column displays.
                    newRow["Work_Centre"] = b.Work_Center_ID;
                    newRow["Eco_Qty_Low"] = b.Eco_Qty_Low;
                    newRow["Eco_Qty_High"] = b.Eco_Qty_High;
                    newRow["Req_Product_Code"] = b.Req_Product_Code;
                    newRow["Issue_Level"] = b.Issue_Level;
                    newRow["Product_Description"] = b.Req_Product_Description;
                    newRow["Req_Product_Qty"] = b.Req_Product_Qty;
                    newRow["Notes"] = b.Notes;
                    newRow["Routing_Stage"] = b.Routing_Stage;
                    newRow["Cost_Price"] = b.Cost_Price;
                    newRow["Other_Costs"] = b.Other_Costs;
                    newRow["Carriage_Price"] = b.Carriage_Price;
                    newRow["Percent_Mark_Up"] = b.Percent_Mark_Up;
                    newRow["Set_Batch_Cost"] = b.Set_Batch_Cost;
                    newRow["CofC"] = b.C_of_C;
                    newRow["CofA"] = b.C_of_A;
                    newRow["Testing"] = b.Testing;
                    // A zero id stays DBNull. On save, the blank text parses to 0, so the stored
                    // value stays 0.
                    if (b.Supplier_ID != 0)
                    {
                        newRow["Supplier_ID"] = b.Supplier_ID;
                    }
                    newRow["PEIN"] = b.PE_IN;
                    // A zero PE_ID also stays DBNull, which stops the PE/IN double-click from
                    // opening an enquiry.
                    if (b.PE_ID != 0)
                    {
                        newRow["PE_ID"] = b.PE_ID;
                    }
                    newRow["UOM"] = b.UOM;
                    newRow["Component_Length"] = b.Component_Length;
                    newRow["UOM_Length"] = b.UOM_Length;
                    try
                    {

                        // Quantity per unit times the high economic quantity, e.g. 2.5 × 40 = 100.
                        // If the call throws, RO_Qty stays DBNull.
                        double totalMetres = b.Req_Product_Qty * b.Eco_Qty_High;
                        newRow["RO_Qty"] = CommonStockCode.GetUOML_RO_Qty_By_Length(b.UOM_Length, b.Component_Length, totalMetres);
                    }
                    catch
                    {
                    }
                    // The lookup runs even when Supplier_ID is 0. The Supplier text is set only
                    // when a company is found.
                    tblCompanies supplier = thisSession.GetObjectByKey<tblCompanies>(b.Supplier_ID);
                    if (supplier != null)
                    {
                        newRow["Supplier"] = supplier.Company_Name;
                    }

                    //add the new row to the datatable
                    dtBOM.Rows.Add(newRow);
                }
            }
            // Disposed after the loop. The DataRows hold copied values, not the session's objects.
            thisSession.Dispose();
            //bind to grid
            dgvProductBOM.DataSource = dtBOM;
            //calc bom totals
            foreach (DataGridViewRow r in dgvProductBOM.Rows)
            {
                // Skips the placeholder row a grid shows for new entries.
                if (!r.IsNewRow)
                {
                    // Each call rebuilds the whole calculations grid, so with n rows it is rebuilt
                    // n times. Only the last rebuild, which sees every total, remains.
                    calcBOMTotals(r);
                    colorRow(r);
                }
            }
            // Cleared after the totals loop, because writing Total_Price cells raises
            // CellValueChanged, which would otherwise mark a freshly loaded form as changed.
            changesMade = false;
        }

        /// <summary>
        /// Writes one grid row to the database through the default session. A blank BOM_ID inserts
        /// a new line; otherwise the stored line with that key is updated.
        /// </summary>
        private void saveBOMLineItem(DataGridViewRow row)
        {
            tblProductionOrderRoutingBOMs thisLine;
            // A DBNull BOM_ID gives "" from ToString, so rows added but never saved take the
            // insert path.
            if (row.Cells["BOM_ID"].Value == null || row.Cells["BOM_ID"].Value.ToString() == "")
            {
                thisLine = new tblProductionOrderRoutingBOMs();
            }
            else
            {
                // Returns null if the line has since been deleted, which leads to the message at
                // the end.
                thisLine = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingBOMs>(Convert.ToInt32(row.Cells["BOM_ID"].Value));
            }
            if (thisLine != null)
            {
                // Every write sets this form's order, the Alternative flag and, further down, its
                // stage, whatever the row holds.
                thisLine.PRO_ID = pro_id;
                thisLine.Alternative = true;

                // "bomWorkCentre" is the grid column's name. Its data column is Work_Centre. The
                // text fields here are copied only when the cell is not null.
                if (row.Cells["bomWorkCentre"].Value != null)
                {
                    thisLine.Work_Center_ID = row.Cells["bomWorkCentre"].Value.ToString();
                }
                if (row.Cells["Req_Product_Code"].Value != null)
                {
                    thisLine.Req_Product_Code = row.Cells["Req_Product_Code"].Value.ToString();
                }
                if (row.Cells["Issue_Level"].Value != null)
                {
                    thisLine.Issue_Level = row.Cells["Issue_Level"].Value.ToString();
                }
                if (row.Cells["Product_Description"].Value != null)
                {
                    thisLine.Req_Product_Description = row.Cells["Product_Description"].Value.ToString();
                }
                Int32 tmpInt = 0;
                double tmpDouble = 0.0;
                // A DBNull or non-numeric cell gives "" or text that fails TryParse, which leaves
                // 0. Each numeric field below works the same way.
                double.TryParse(row.Cells["Req_Product_Qty"].Value.ToString(), out tmpDouble);
                thisLine.Req_Product_Qty = tmpDouble;
                if (row.Cells["Notes"].Value != null)
                {
                    // The Notes cell is stored in the Notes field.
                    thisLine.Notes = row.Cells["Notes"].Value.ToString();
                }
                if (row.Cells["PEIN"].Value != null)
                {
                    thisLine.PE_IN = row.Cells["PEIN"].Value.ToString();
                }
                // Reset before each parse, although TryParse also sets its out value to 0 when it
                // fails.
                tmpInt = 0;
                Int32.TryParse(row.Cells["PE_ID"].Value.ToString(), out tmpInt);
                thisLine.PE_ID = tmpInt;
                thisLine.Routing_Stage = stage;
                tmpDouble = 0.0;
                double.TryParse(row.Cells["Eco_Qty_Low"].Value.ToString(), out tmpDouble);
                thisLine.Eco_Qty_Low = tmpDouble;
                tmpDouble = 0.0;
                double.TryParse(row.Cells["Eco_Qty_High"].Value.ToString(), out tmpDouble);
                thisLine.Eco_Qty_High = tmpDouble;
                tmpDouble = 0.0;
                double.TryParse(row.Cells["Set_Batch_Cost"].Value.ToString(), out tmpDouble);
                thisLine.Set_Batch_Cost = tmpDouble;
                tmpDouble = 0.0;
                double.TryParse(row.Cells["Cost_Price"].Value.ToString(), out tmpDouble);
                thisLine.Cost_Price = tmpDouble;
                tmpDouble = 0.0;
                double.TryParse(row.Cells["Other_Costs"].Value.ToString(), out tmpDouble);
                thisLine.Other_Costs = tmpDouble;
                tmpDouble = 0.0;
                double.TryParse(row.Cells["Carriage_Price"].Value.ToString(), out tmpDouble);
                thisLine.Carriage_Price = tmpDouble;
                tmpDouble = 0.0;
                double.TryParse(row.Cells["Percent_Mark_Up"].Value.ToString(), out tmpDouble);
                thisLine.Percent_Mark_Up = tmpDouble;

                tmpDouble = 0;
                double.TryParse(row.Cells["UOM_Length"].Value.ToString(), out tmpDouble);
                thisLine.UOM_Length = tmpDouble;
                tmpDouble = 0;
                double.TryParse(row.Cells["Component_Length"].Value.ToString(), out tmpDouble);
                thisLine.Component_Length = tmpDouble;
                // UOM is copied as text. A DBNull cell becomes an empty string.
                thisLine.UOM = row.Cells["UOM"].Value.ToString();


                bool tmpBool = false;
                // bool.TryParse reads the "True"/"False" text of a ticked or cleared cell. DBNull
                // gives false.
                bool.TryParse(row.Cells["CofC"].Value.ToString(), out tmpBool);
                thisLine.C_of_C = tmpBool;
                tmpBool = false;
                bool.TryParse(row.Cells["CofA"].Value.ToString(), out tmpBool);
                thisLine.C_of_A = tmpBool;
                tmpBool = false;
                bool.TryParse(row.Cells["Testing"].Value.ToString(), out tmpBool);
                thisLine.Testing = tmpBool;
                tmpInt = 0;
                Int32.TryParse(row.Cells["Supplier_ID"].Value.ToString(), out tmpInt);
                thisLine.Supplier_ID = tmpInt;

                // For a new line, the key is assigned on save. Writing it back at once makes later
                // saves of this row update the record instead of inserting another.
                thisLine.Save();
                row.Cells["BOM_ID"].Value = thisLine.BOM_ID;
            }
            else
            {
                // Shown when the key lookup found no line.
                MessageBox.Show("BOM Line item X cannot be updated, it may no longer exist");
            }
        }

        /// <summary>
        /// Fills the unbound Total_Price cell: marked-up unit cost × quantity, plus marked-up
        /// set/batch cost, plus carriage. Qty 2, unit 10, markup 20: 20 + 4 = 24. Setup 5 becomes
        /// 6, and carriage adds 3, for a total of 33. Other_Costs is not part of this figure.
        /// </summary>
        private void calcBOMTotals(DataGridViewRow row)
        {
            // DBNull is not null, so DBNull cells pass this test and then parse to 0.
            if (row.Cells["Cost_Price"].Value != null && row.Cells["Req_Product_Qty"].Value != null)
            {
                double totalPrice = 0.0;
                double unitPrice = 0.0;
                double setupCost = 0.0;
                double carriagePrice = 0.0;
                double markup = 0.0;
                double tmpDouble = 0.0;
                // Held at 1, so the formula's multiplier has no effect here.
                double worksheetMultiplier = 1.0;
                // TryParse writes 0 to tmpDouble when it fails, so no value carries over from one
                // field to the next.
                double.TryParse(row.Cells["Req_Product_Qty"].Value.ToString(), out tmpDouble);
                double qty = tmpDouble;

                double.TryParse(row.Cells["Carriage_Price"].Value.ToString(), out tmpDouble);
                carriagePrice = tmpDouble;
                double.TryParse(row.Cells["Set_Batch_Cost"].Value.ToString(), out tmpDouble);
                setupCost = tmpDouble;
                double.TryParse(row.Cells["Cost_Price"].Value.ToString(), out tmpDouble);
                unitPrice = tmpDouble;
                double.TryParse(row.Cells["Percent_Mark_Up"].Value.ToString(), out tmpDouble);
                markup = tmpDouble;

                totalPrice = (((unitPrice * qty) + ((unitPrice / 100) * markup * qty)) * worksheetMultiplier) + setupCost + ((setupCost / 100) * markup) + carriagePrice;
                // Writing this cell raises CellValueChanged and so sets changesMade.
                row.Cells["Total_Price"].Value = totalPrice;
            }
            // Runs even when the total above was skipped, so the per-quantity grid always reflects
            // the current rows.
            loadAlternativeCalculationsGrid();
        }

        /// <summary>
        /// Recomputes the row total after a price field changes. After a work-centre change it
        /// recolours the row and resets markup to that centre's default. After any edit it
        /// recomputes RO_Qty.
        /// </summary>
        private void dgvProductBOM_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //if a product has been selected see if a bom exists
            if (e.ColumnIndex != dgvProductBOM.Columns["Req_Product_Code"].Index)
            {
                //carry out calcs for adjusted fields
                if (e.ColumnIndex == dgvProductBOM.Columns["Req_Product_Qty"].Index ||
                    e.ColumnIndex == dgvProductBOM.Columns["Percent_Mark_Up"].Index ||
                    e.ColumnIndex == dgvProductBOM.Columns["Cost_Price"].Index ||
                    e.ColumnIndex == dgvProductBOM.Columns["Set_Batch_Cost"].Index ||
                    e.ColumnIndex == dgvProductBOM.Columns["Carriage_Price"].Index)
                {
                    // Changing markup here also changes every column of the calculations grid,
                    // since calcBOMTotals rebuilds it.
                    calcBOMTotals(dgvProductBOM.Rows[e.RowIndex]);
                }
                else if (e.ColumnIndex == dgvProductBOM.Columns["bomWorkCentre"].Index)
                {
                    //colour
                    colorRow(dgvProductBOM.Rows[e.RowIndex]);

                    //set default mark up
                    if (dgvProductBOM.Rows[e.RowIndex].Cells["bomWorkCentre"].Value != DBNull.Value)
                    {
                        // Loads the work centre by code to read its Mark_Up. That value replaces
                        // any markup already typed on the row.
                        tblWorkCentres thisWC = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(dgvProductBOM.Rows[e.RowIndex].Cells["bomWorkCentre"].Value.ToString());
                        dgvProductBOM.Rows[e.RowIndex].Cells["Percent_Mark_Up"].Value = thisWC.Mark_Up;
                    }
                    else
                    {
                        // Clearing the work centre sets markup back to 0.
                        dgvProductBOM.Rows[e.RowIndex].Cells["Percent_Mark_Up"].Value = 0;
                    }
                }
            }
            //refresh RO_Qty
            try
            {
                // Reads from the underlying DataRow, since the grid's source is dtBOM. A failure
                // anywhere in this block leaves RO_Qty as it was.
                DataRow theRow = ((DataRowView)dgvProductBOM.Rows[e.RowIndex].DataBoundItem).Row;
                double issue_UOM_Length = 0;
                double.TryParse(theRow["UOM_Length"].ToString(), out issue_UOM_Length);
                double thisComp_Length = 0;
                double.TryParse(theRow["Component_Length"].ToString(), out thisComp_Length);
                double thisQty = 0;
                double.TryParse(theRow["Req_Product_Qty"].ToString(), out thisQty);
                double thisEco_High = 0;
                double.TryParse(theRow["Eco_Qty_High"].ToString(), out thisEco_High);

                // Same basis as on load. Qty 3 with Eco_Qty_High 20 gives 60 for the RO_Qty
                // calculation.
                double totalMetres = thisQty * thisEco_High;
                theRow["RO_Qty"] = CommonStockCode.GetUOML_RO_Qty_By_Length(issue_UOM_Length, thisComp_Length, totalMetres);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Colours a row from the text in the cell at position 4 of the grid's column order. Listed
        /// codes get fixed colours and any other text gets white. A null cell leaves the colour as
        /// it was.
        /// </summary>
        private void colorRow(DataGridViewRow row)
        {
            //colour
            if (row.Cells[4].Value != null)
            {
                switch (row.Cells[4].Value.ToString())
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
        }

        /// <summary>
        /// Deletes the stored line as soon as the user starts deleting the row, before the grid
        /// removes it. A row never saved has a blank BOM_ID, so nothing is sent.
        /// </summary>
        private void dgvProductBOM_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            //remove from database
            if (e.Row.Cells["BOM_ID"].Value != null && e.Row.Cells["BOM_ID"].Value.ToString() != "")
            {
                // The key is taken from the cell's text and put into the statement.
                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductionOrderRoutingBOMs WHERE BOM_ID = " + e.Row.Cells["BOM_ID"].Value.ToString());
            }
        }

        /// <summary>
        /// Seeds a newly appended row from parentRow, then saves it. The grid itself cannot add
        /// rows (AllowUserToAddRows is false), so the key handlers call this directly with a null
        /// sender.
        /// </summary>
        private void dgvProductBOM_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Gives the row a quantity before any parentRow read, although the copy below replaces
            // it when parentRow has that column.
            e.Row.Cells["Req_Product_Qty"].Value = 1;
            try
            {
                // If a column is missing from parentRow, the cells set before it stay, and the
                // pending edit is neither committed nor saved. On success, the edit is committed
                // to dtBOM before saving, so the BOM_ID written back lands in the table row.
                e.Row.Cells["Product_Description"].Value = parentRow["Description"];
                e.Row.Cells["Req_Product_Code"].Value = parentRow["Product_Code"];
                e.Row.Cells["Req_Product_Qty"].Value = parentRow["Req_Product_Qty"];
                e.Row.Cells["bomWorkCentre"].Value = parentRow["Work_Centre"];
                e.Row.Cells["Percent_Mark_Up"].Value = parentRow["Percent_Mark_Up"];
                e.Row.Cells["Carriage_Price"].Value = parentRow["Carriage_Price"];
                e.Row.Cells["Set_Batch_Cost"].Value = parentRow["Set_Batch_Cost"];
                e.Row.Cells["Cost_Price"].Value = parentRow["Cost_Price"];
                // Copied from the caller's Total_Cost. It is not recomputed until a price field is
                // edited or the form reloads.
                e.Row.Cells["Total_Price"].Value = parentRow["Total_Cost"];
                e.Row.Cells["Testing"].Value = parentRow["Testing"];
                e.Row.Cells["CofA"].Value = parentRow["CofA"];
                e.Row.Cells["CofC"].Value = parentRow["CofC"];
                e.Row.Cells["Notes"].Value = parentRow["Notes"];
                e.Row.Cells["Issue_Level"].Value = parentRow["Issue_Level"];
                e.Row.Cells["Carriage_Price"].Value = parentRow["Carriage_Price"];
                ((CurrencyManager)dgvProductBOM.BindingContext[dgvProductBOM.DataSource, dgvProductBOM.DataMember]).EndCurrentEdit();

                //save the new line
                saveBOMLineItem(e.Row);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Closing is never cancelled. All non-new rows are written, one save per row, only when
        /// something changed.
        /// </summary>
        private void frmEstimatingAlternativeBOMs_FormClosing(object sender, FormClosingEventArgs e)
        {
            //check for unsaved changes
            if (changesMade)
            {
                foreach (DataGridViewRow bomRow in dgvProductBOM.Rows)
                {
                    if (!bomRow.IsNewRow)
                    {
                        saveBOMLineItem(bomRow);
                    }
                }
            }
        }

        /// <summary>
        /// Also raised by the form's own writes, such as totals, markup defaults and PE/IN text.
        /// </summary>
        private void dgvProductBOM_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            changesMade = true;
        }

        /// <summary>
        /// Four separate column checks: popup text editing, supplier search, opening the linked
        /// enquiry, and saving an MFR line.
        /// </summary>
        private void dgvProductBOM_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //multiline edit
            if (e.ColumnIndex == dgvProductBOM.Columns["Product_Description"].Index || e.ColumnIndex == dgvProductBOM.Columns["Notes"].Index)
            {
                // The popup's text replaces the cell when the dialog closes, whatever button
                // closed it.
                frmMultiLineTextPopup frm = new frmMultiLineTextPopup(false);
                frm.textBox1.Text = dgvProductBOM.CurrentCell.Value.ToString();
                frm.ShowDialog();
                dgvProductBOM.CurrentCell.Value = frm.textBox1.Text;
                frm.Dispose();
            }
            //suppliers
            if (e.ColumnIndex == dgvProductBOM.Columns["Supplier"].Index)
            {
                // A blank or null company_ID after the dialog means no supplier was chosen, and
                // the row is left as it was.
                frmSearchCompanies frm = new frmSearchCompanies("Suppliers", true);
                frm.ShowDialog();
                if (frm.company_ID != "" && frm.company_ID != null)
                {
                    // The chosen id is converted to int to load the company whose id and name fill
                    // the hidden Supplier_ID and the read-only Supplier cells.
                    tblCompanies c = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(frm.company_ID));
                    dgvProductBOM.Rows[e.RowIndex].Cells["Supplier_ID"].Value = c.Company_ID;
                    dgvProductBOM.Rows[e.RowIndex].Cells["Supplier"].Value = c.Company_Name;
                    // Set explicitly so the supplier choice is saved when the form closes.
                    changesMade = true;

                }
                frm.Dispose();
            }
            //PE/IN
            if (e.ColumnIndex == dgvProductBOM.Columns["PEIN"].Index)
            {
                // Opens the enquiry only when the row has an enquiry id, which is set after
                // raising one.
                if (dgvProductBOM.Rows[e.RowIndex].Cells["PE_ID"].Value != null && dgvProductBOM.Rows[e.RowIndex].Cells["PE_ID"].Value != DBNull.Value)
                {
                    frmQuotingPurchaseEnquiries frmpe = new frmQuotingPurchaseEnquiries();
                    frmpe.recordToLoad = Convert.ToInt32(dgvProductBOM.Rows[e.RowIndex].Cells["PE_ID"].Value);
                    frmpe.ShowDialog();
                    frmpe.Dispose();
                }
            }
            //save MFR line
            if (e.ColumnIndex == dgvProductBOM.Columns["Req_Product_Code"].Index)
            {
                // For an MFR work centre, double-clicking the product code saves the row at once.
                if (dgvProductBOM.Rows[e.RowIndex].Cells["bomWorkCentre"].Value.ToString() == "MFR")
                {
                    // Commits a pending edit first, so the save sees the typed value.
                    if (dgvProductBOM.CurrentCell.IsInEditMode)
                    {
                        //force commit any current changes
                        dgvProductBOM.EndEdit(DataGridViewDataErrorContexts.Commit);
                    }
                    // Saves this one row straight away instead of waiting for the form to close.
                    saveBOMLineItem(dgvProductBOM.Rows[e.RowIndex]);
                }
            }
        }

        /// <summary>
        /// Rebuilds dtCalcGrid with one row per quantity from 1 up to the largest Eco_Qty_High, and
        /// one cost column per BOM row. The cheapest cell in each row is shaded green.
        /// </summary>
        private void loadAlternativeCalculationsGrid()
        {
            //ReLoad Calculations Grid
            dtCalcGrid.Rows.Clear();

            //Column removing causes problems - rebuild grid
            dtCalcGrid.Columns.Clear();
            // The grid columns are cleared along with the table's columns. Only the designer's Qty
            // column is put back, and the cost columns are regenerated from dtCalcGrid.
            dgvBestWorkCentreCalcs.Columns.Clear();
            dgvBestWorkCentreCalcs.Columns.Add(calcQty);
            dtCalcGrid.Columns.Add("Qty", typeof(double));

            //Work out max qty from BOM grid
            double tmpDouble = 0;
            // Highest Eco_Qty_High over all rows. It sets how many quantity rows are built.
            double Eco_High_Qty = 0;
            foreach (DataGridViewRow r in dgvProductBOM.Rows)
            {
                if (!r.IsNewRow)
                {
                    // Rows with DBNull Eco_Qty_High get no column here and are skipped the same
                    // way in the cost loop, so positions still line up.
                    if (r.Cells["Eco_Qty_High"].Value != DBNull.Value)
                    {
                        if (double.TryParse(r.Cells["Eco_Qty_High"].Value.ToString(), out tmpDouble))
                        {
                            if (tmpDouble > Eco_High_Qty)
                            {
                                Eco_High_Qty = tmpDouble;
                            }
                        }
                        // The column name is built from low, high and work centre; a repeated
                        // name is marked with "*". The cost loop below writes to these columns by
                        // position, in the same row order.
                        string colName = r.Cells["Eco_Qty_Low"].Value.ToString() + " - " + r.Cells["Eco_Qty_High"].Value.ToString() + " (" + r.Cells["bomWorkCentre"].Value.ToString() + ")";
                        // Low 1, high 50, work centre MFR gives "1 - 50 (MFR)". A second identical
                        // row gives "1 - 50 (MFR)*".
                        while (dtCalcGrid.Columns.Contains(colName))
                        {
                            colName += "*";
                        }
                        dtCalcGrid.Columns.Add(colName, typeof(double));
                    }
                }
            }

            // Formats every generated cost column as right-aligned with two decimals. The Qty
            // column keeps its own style.
            foreach (DataGridViewColumn c in dgvBestWorkCentreCalcs.Columns)
            {
                if (c != calcQty)
                {
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    c.DefaultCellStyle.Format = "N2";
                }
            }

            //work out best work centre for each qty level in bom
            for (int i = 1; i <= Eco_High_Qty; i++)
            {
                // One row per whole quantity. A maximum of 12.5 gives rows 1 to 12, and a maximum
                // of 0 gives no rows.
                DataRow calcRow = dtCalcGrid.NewRow();
                calcRow["Qty"] = i;
                // Starts at 1 because position 0 is the Qty column.
                int colIndex = 1;
                foreach (DataGridViewRow r in dgvProductBOM.Rows)
                {
                    if (!r.IsNewRow)
                    {
                        if (r.Cells["Eco_Qty_High"].Value != DBNull.Value)
                        {
                            double cost = 0;
                            double unitPrice = 0;
                            double setupCost = 0;
                            double carriagePrice = 0;
                            double otherCosts = 0;
                            double markup = 0;
                            double tmpDouble1 = 1;
                            // TryParse writes 0 on failure, so the starting value of 1 does not
                            // survive a blank quantity.
                            double.TryParse(r.Cells["Req_Product_Qty"].Value.ToString(), out tmpDouble1);
                            double.TryParse(r.Cells["Carriage_Price"].Value.ToString(), out carriagePrice);
                            double.TryParse(r.Cells["Set_Batch_Cost"].Value.ToString(), out setupCost);
                            double.TryParse(r.Cells["Cost_Price"].Value.ToString(), out unitPrice);
                            double.TryParse(r.Cells["Percent_Mark_Up"].Value.ToString(), out markup);
                            double.TryParse(r.Cells["Other_Costs"].Value.ToString(), out otherCosts);
                            double qty = tmpDouble1;
                            // Only the marked-up unit part scales with i; other costs, setup and
                            // carriage are fixed per row. Unit 10, qty 2, markup 20, i = 5: (20 +
                            // 4) × 5 = 120. Setup 5 becomes 6 and carriage adds 3, for 129.
                            cost = (((unitPrice * qty) + ((unitPrice / 100) * markup * qty)) * i) + otherCosts + (otherCosts / 100 * markup) + ((setupCost) + (setupCost / 100 * markup) + carriagePrice);
                            // Rounded to pennies, so equal-looking costs compare as equal when
                            // picking the cheapest.
                            calcRow[colIndex++] = Math.Round(cost, 2);
                        }
                    }
                }
                dtCalcGrid.Rows.Add(calcRow);
            }

            //highlight cheapest column - Recolour any row
            foreach (DataGridViewRow r in dgvBestWorkCentreCalcs.Rows)
            {
                // Starting value that any real cost falls below, so the first cost column sets the
                // minimum.
                double cheapest = 999999999999999999;
                foreach (DataGridViewColumn c in dgvBestWorkCentreCalcs.Columns)
                {
                    if (c != dgvBestWorkCentreCalcs.Columns["calcQty"])
                    {
                        // Cells hold doubles, since every cost column was created as double.
                        if ((double)dgvBestWorkCentreCalcs.Rows[r.Index].Cells[c.Index].Value < cheapest)
                        {
                            cheapest = (double)dgvBestWorkCentreCalcs.Rows[r.Index].Cells[c.Index].Value;
                        }
                    }
                }
                foreach (DataGridViewColumn c in dgvBestWorkCentreCalcs.Columns)
                {
                    if (c != dgvBestWorkCentreCalcs.Columns["calcQty"])
                    {
                        // Uses <=, so every column tied for the cheapest value in a row is shaded
                        // green.
                        if ((double)dgvBestWorkCentreCalcs.Rows[r.Index].Cells[c.Index].Value <= cheapest)
                        {
                            dgvBestWorkCentreCalcs.Rows[r.Index].Cells[c.Index].Style.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            dgvBestWorkCentreCalcs.Rows[r.Index].Cells[c.Index].Style.BackColor = Color.LightGray;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The Use button copies the clicked alternative line into a new non-alternative line. It
        /// then deletes one non-alternative line for this order and stage, and closes the form.
        /// </summary>
        private void dgvProductBOM_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvProductBOM.Columns[Use.Name].Index)
            {
                //select the highest numbered stage record that isn't an alternative
                object highestStage = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 BOM_ID FROM tblProductionOrderRoutingBOMs WHERE Alternative <> 1 AND PRO_ID = " + pro_id.ToString() + " AND Routing_Stage = " + stage.ToString());

                // The clicked row's BOM_ID. The copy is taken from the stored line, not from the
                // grid's unsaved values.
                tblProductionOrderRoutingBOMs originalLine = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingBOMs>(Convert.ToInt32(dgvProductBOM.Rows[e.RowIndex].Cells[BOM_ID.Name].Value.ToString()));
                if (originalLine != null)
                {
                    tblProductionOrderRoutingBOMs newLine = new tblProductionOrderRoutingBOMs();
                    //copy all data to a new line
                    foreach (XPMemberInfo member in originalLine.ClassInfo.OwnMembers)
                    {
                        if (!member.IsAutoGenerate)
                        {
                            newLine.SetMemberValue(member.Name, originalLine.GetMemberValue(member.Name));
                        }
                    }
                    newLine.Alternative = false;
                    newLine.Save();

                    //delete old line
                    if (highestStage != null && highestStage != DBNull.Value)
                    {
                        // Runs only after the copy is saved, and only if a non-alternative line
                        // was found.
                        Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductionOrderRoutingBOMs WHERE BOM_ID = " + highestStage.ToString());
                    }
                }
                // Closing runs FormClosing, which still saves every row if changesMade is set.
                Close();
            }
        }

        /// <summary>
        /// For each row with Selected ticked, reuses or creates an enquiry header, adds a detail
        /// line and a batch enquiry, then records the enquiry on the BOM row and saves it.
        /// </summary>
        private void btnCombiRaisePE_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Raise Purchase Enquiries for selected items?", "?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                bool skip = false;
                foreach (DataGridViewRow r in dgvProductBOM.Rows)
                {
                    skip = false;
                    // Selected is an unbound check column, so null means never ticked.
                    if (r.Cells["Selected"].Value != null && Convert.ToBoolean(r.Cells["Selected"].Value))
                    {
                        if (r.Cells["Supplier_ID"].Value == null || r.Cells["Supplier_ID"].Value.ToString() == "")
                        {
                            // A row without a supplier is raised only if the user agrees.
                            // Answering No skips just that row.
                            if (MessageBox.Show("No supplier is selected for Line with Qty  " + r.Cells["Eco_Qty_Low"].Value.ToString() + " to " + r.Cells["Eco_Qty_High"].Value.ToString() + "." + Environment.NewLine + "Do you want to continue raising a Purchase Enquiry for this line?", "?", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                skip = true;
                            }
                        }
                        if (!skip)
                        {
                            // One new session per row, disposed once that row's enquiry records
                            // are written.
                            Session thisSession = new Session();
                            thisSession.ConnectionString = XpoDefault.ConnectionString;

                            //check if PE already exists
                            Int32 supplierID = 0;
                            // A blank Supplier_ID parses to 0.
                            Int32.TryParse(r.Cells["Supplier_ID"].Value.ToString(), out supplierID);
                            Int32 currentPE_ID = 0;
                            // Scans unsent headers newest first and reuses the first one that
                            // lists this supplier. An error while checking a header skips that
                            // header.
                            using (XPCollection<tblPurchaseEnquiryHeaders> pes = new XPCollection<tblPurchaseEnquiryHeaders>(thisSession, CriteriaOperator.Parse("Sent <> 1")))
                            {
                                pes.Sorting.Add(new SortProperty("PE_ID", DevExpress.Xpo.DB.SortingDirection.Descending));
                                foreach (tblPurchaseEnquiryHeaders pe in pes)
                                {
                                    try
                                    {
                                        if (Convert.ToInt32(thisSession.ExecuteScalar("SELECT Count(*) FROM tblPurchaseEnquirySuppliers WHERE PE_ID = " + pe.PE_ID.ToString() + " AND Company = " + supplierID.ToString())) > 0)
                                        {
                                            currentPE_ID = pe.PE_ID;
                                            break;
                                        }
                                    }
                                    catch
                                    {
                                        //ignore
                                    }
                                }
                            }
                            //create a new PE header
                            if (currentPE_ID == 0)
                            {
                                // No open enquiry for this supplier exists, so a header dated
                                // today is created for the current user, with notes from the
                                // default global settings.
                                tblPurchaseEnquiryHeaders newPE = new tblPurchaseEnquiryHeaders();
                                newPE.PE_Date = DateTime.Now.Date;
                                newPE.Our_Contact_No = Convert.ToInt32(frmShell.User_ID);
                                tblGlobalSettings defaultHeaderText = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Header_Notes");
                                if (defaultHeaderText != null)
                                {
                                    newPE.Header_Notes = defaultHeaderText.StringValue;
                                }
                                tblGlobalSettings defaultFooterText = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Footer_Notes");
                                if (defaultFooterText != null)
                                {
                                    newPE.Footer_Notes = defaultFooterText.StringValue;
                                }
                                newPE.Save();
                                currentPE_ID = newPE.PE_ID;
                                // The supplier is linked to the new header only when one was
                                // chosen.
                                if (supplierID != 0)
                                {
                                    tblPurchaseEnquirySuppliers peh = new tblPurchaseEnquirySuppliers();
                                    peh.PE_ID = currentPE_ID;
                                    peh.Company = supplierID;
                                    tblCompanies company = thisSession.GetObjectByKey<tblCompanies>(supplierID);
                                    if (company != null)
                                    {
                                        peh.Contact_No = company.Main_Contact;
                                    }
                                    peh.Save();
                                }
                            }
                            //create pe detail
                            if (currentPE_ID != 0)
                            {
                                // The next item number is the highest one on the header plus one.
                                // Items 1, 2 and 4 give 5, and an empty header gives 1.
                                Int32 next_ItemNoP = 1;
                                using (XPCollection<tblPurchaseEnquiryDetails> ItemNosP = new XPCollection<tblPurchaseEnquiryDetails>(thisSession, CriteriaOperator.Parse("PE_ID = " + currentPE_ID.ToString())))
                                {
                                    ItemNosP.Sorting.Add(new SortProperty("Item_No", SortingDirection.Descending));
                                    if (ItemNosP.Count > 0)
                                    {
                                        next_ItemNoP = ItemNosP[0].Item_No + 1;
                                    }
                                }

                                tblPurchaseEnquiryDetails newLine = new tblPurchaseEnquiryDetails();
                                newLine.PE_ID = currentPE_ID;
                                newLine.Item_No = next_ItemNoP;
                                if (r.Cells["Product_Description"].Value != null)
                                {
                                    newLine.Description = r.Cells["Product_Description"].Value.ToString();
                                }
                                if (r.Cells["Req_Product_Code"].Value != null)
                                {
                                    newLine.Product_Code = r.Cells["Req_Product_Code"].Value.ToString();
                                }
                                if (r.Cells["Issue_Level"].Value != null)
                                {
                                    newLine.Issue_Level = r.Cells["Issue_Level"].Value.ToString();
                                }
                                Int32 tmpInt = 0;
                                Int32.TryParse(r.Cells["BOM_ID"].Value.ToString(), out tmpInt);
                                // Links the enquiry line back to this BOM line's id.
                                newLine.Estimation_BOM_ID = tmpInt;
                                bool tmpBool = false;
                                bool.TryParse(r.Cells["CofC"].Value.ToString(), out tmpBool);
                                bool tmpBool1 = false;
                                bool.TryParse(r.Cells["CofA"].Value.ToString(), out tmpBool1);
                                bool tmpBool2 = false;
                                bool.TryParse(r.Cells["Testing"].Value.ToString(), out tmpBool2);
                                newLine.C_of_C_Required = tmpBool;
                                newLine.C_of_A_Required = tmpBool1;
                                newLine.Testing_Required = tmpBool2;
                                newLine.Save();
                                tblPurchaseEnquiryBatchEnquiries pebe = new tblPurchaseEnquiryBatchEnquiries();
                                pebe.PE_Detail_ID = newLine.Detail_ID;
                                double Batch_Qty = 0;
                                double.TryParse(r.Cells["Eco_Qty_Low"].Value.ToString(), out Batch_Qty);
                                // Eco_Qty_Low × manQty, e.g. 25 × 2 = 50.
                                pebe.Batch_Qty = Batch_Qty * manQty;
                                pebe.Save();
                                // PE/IN text takes the form header/item, e.g. "120/3". Saving the
                                // row then stores it together with PE_ID.
                                r.Cells["PEIN"].Value = currentPE_ID.ToString() + "/" + newLine.Item_No.ToString();
                                r.Cells["PE_ID"].Value = currentPE_ID;
                                saveBOMLineItem(r);
                            }
                            // Disposed at the end of each processed row.
                            thisSession.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// F11 passes the grid and its current cell to DataGridViewFunctions.copyAboveCellValues.
        /// </summary>
        private void dgvProductBOM_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11)
            {
                NORNEREN.Common_Code.DataGridViewFunctions.copyAboveCellValues(dgvProductBOM, dgvProductBOM.CurrentCell);
            }

            if (e.KeyCode == Keys.Down)
            {
                // Pressing Down in an empty grid appends a row and seeds it like a user-added
                // row. On the last displayed row KeyDown does that, so it is not done twice here.
                if (dgvProductBOM.Rows.Count == 0)
                {
                    DataGridViewFunctions.insertDataGridViewRow(dgvProductBOM);
                    // Seeds the new last row the same way a row added by the user would be.
                    dgvProductBOM_UserAddedRow(null, new DataGridViewRowEventArgs(dgvProductBOM.Rows[dgvProductBOM.Rows.Count - 1]));
                }
            }
        }

        /// <summary>
        /// Down on the last row shown on screen appends a row, refreshes the grid, and seeds and
        /// saves the new row through dgvProductBOM_UserAddedRow, since the grid never raises
        /// UserAddedRow itself.
        /// </summary>
        private void dgvProductBOM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down && dgvProductBOM.CurrentRow != null && dgvProductBOM.CurrentRow.Index == dgvProductBOM.Rows.GetLastRow(DataGridViewElementStates.Displayed))
            {
                DataGridViewFunctions.insertDataGridViewRow(dgvProductBOM);
                dgvProductBOM.Refresh();
                dgvProductBOM_UserAddedRow(null, new DataGridViewRowEventArgs(dgvProductBOM.Rows[dgvProductBOM.Rows.Count - 1]));
            }
        }
    }
}
