/*
 * Shows the alternative material or service lines kept for one quote detail at one routing stage
 * and sub-level, and lets the user edit, price, promote and enquire on them. The constructor
 * builds the schema of dtBOM, Load fills the work-centre list and then calls loadBOMDetails, which
 * reads the alternative lines into dtBOM and binds it to the grid. Each finished cell edit
 * recalculates the row and writes it straight back through saveBOMLineItem, which is also the
 * single write path used by new rows, popups and enquiries. The Use button copies one alternative
 * over the main line and closes the form. The Raise Purchase Enquiries button turns selected rows
 * into enquiry lines grouped by supplier and stamps the enquiry number back onto the rows.
 */
using NORNEREN.Common_Code;
using NORNEREN.frmStock;
using NORNEREN.Properties;
using Database_Objects;
using DevExpress.Data.Filtering;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmEstimatingAlternativeBOMs : Form
    {
        /// <summary>
        /// Column names must equal the DataPropertyName of the designer columns; loadBOMDetails
        /// replaces this field with a sorted copy, so after loading it is the table the grid is
        /// bound to.
        /// </summary>
        DataTable dtBOM = new DataTable();
        /// <summary>
        /// Row from the calling screen used to prefill new lines; it must hold the columns read in
        /// dgvProductBOM_UserAddedRow, including combiRMCost and Total_Cost.
        /// </summary>
        DataRow parentRow;
        /// <summary>
        /// Work centres with Direct = 0, each exposing WC_Code as the value and CodeDescription as
        /// the display text of the Work Centre combo column; stays null if the query in Load fails.
        /// </summary>
        ICollection<tblCMBWorkCentres> bomWorkCentres;
        /// <summary>
        /// quoteDetailID, stage and subLevel together are the key used by every query that selects
        /// lines, and every save writes them back onto the line.
        /// </summary>
        int quoteDetailID;
        string productCode = "";
        int stage;
        /// <summary>
        /// Set by every cell value change and reset at the end of loadBOMDetails, after the binding
        /// and recalculation have raised their own change events.
        /// </summary>
        bool changesMade = false;
        public tblQuoteEstimationBOMs currentLine;
        /// <summary>
        /// Bound to the hidden dgvBestWorkCentreCalcs in the constructor.
        /// </summary>
        DataTable dtCalcGrid = new DataTable();
        bool subLevel;
        /// <summary>
        /// manQty and topLevelDetailID are only handed on to frmEstimate when a manufactured line
        /// is opened from the grid.
        /// </summary>
        double manQty;
        int topLevelDetailID;


        /// <summary>
        /// Stores the keys that scope the lines and defines the table schema before Load binds
        /// anything, so the grid columns find their data properties.
        /// </summary>
        public frmEstimatingAlternativeBOMs(DataRow row, int Quote_Detail_ID, string Product_Code, int Stage, double Man_Qty, bool Sub_Level, int TopLevelDetailID)
        {
            InitializeComponent();

            parentRow = row;
            quoteDetailID = Quote_Detail_ID;
            productCode = Product_Code;
            stage = Stage;
            subLevel = Sub_Level;
            manQty = Man_Qty;
            topLevelDetailID = TopLevelDetailID;

            // Typed columns make the DataTable reject values of the wrong kind; an empty cell in a
            // bound row holds DBNull, which later code reads as an empty string.
            dtBOM.Columns.Add("BOM_ID", typeof(int));
            dtBOM.Columns.Add("Product_Code", typeof(string));
            dtBOM.Columns.Add("Eco_Qty_Low", typeof(double));
            dtBOM.Columns.Add("Eco_Qty_High", typeof(double));
            dtBOM.Columns.Add("Qty_Low_Cal", typeof(double));
            dtBOM.Columns.Add("Qty_High_Cal", typeof(double));
            dtBOM.Columns.Add("Work_Centre", typeof(string));
            dtBOM.Columns.Add("Req_Product_Code", typeof(string));
            dtBOM.Columns.Add("Issue_Level", typeof(string));
            dtBOM.Columns.Add("Product_Description", typeof(string));
            dtBOM.Columns.Add("Req_Product_Qty", typeof(double));
            dtBOM.Columns.Add("Notes", typeof(string));
            dtBOM.Columns.Add("Routing_Stage", typeof(Int32));
            dtBOM.Columns.Add("Cost_Price", typeof(double));
            dtBOM.Columns.Add("Carriage_Price", typeof(double));
            dtBOM.Columns.Add("Percent_Mark_Up", typeof(double));
            dtBOM.Columns.Add("Set_Batch_Cost", typeof(double));
            dtBOM.Columns.Add("Other_Costs", typeof(double));
            dtBOM.Columns.Add("CofC", typeof(bool));
            dtBOM.Columns.Add("CCMP", typeof(bool));
            dtBOM.Columns.Add("CofA", typeof(bool));
            dtBOM.Columns.Add("Testing", typeof(bool));
            dtBOM.Columns.Add("Supplier_ID", typeof(int));
            dtBOM.Columns.Add("Supplier", typeof(string));
            dtBOM.Columns.Add("PE_ID", typeof(int));
            dtBOM.Columns.Add("Days", typeof(int));
            dtBOM.Columns.Add("PEIN", typeof(string));
            dtBOM.Columns.Add("UOM", typeof(string));
            dtBOM.Columns.Add("UOM_Length", typeof(double));
            dtBOM.Columns.Add("RO_Qty", typeof(double));
            dtBOM.Columns.Add("RM_Cost", typeof(double));
            dtBOM.Columns.Add("Component_Length", typeof(double));
            dtBOM.Columns.Add("Selected", typeof(bool));
            dtBOM.Columns.Add("Quoted_Estimated", typeof(bool));
            dtBOM.Columns.Add("SPE_RN", typeof(string));
            dtBOM.Columns.Add("Nominal_ID", typeof(string));
            dtBOM.Columns.Add("NL_Description", typeof(string));

            // Only the designer columns appear; a dtBOM column without a matching grid column
            // stays hidden, and a grid column without a DataPropertyName, such as Total_Price, is
            // unbound.
            dgvProductBOM.AutoGenerateColumns = false;

            dgvBestWorkCentreCalcs.DataSource = dtCalcGrid;

            StartPosition = FormStartPosition.CenterParent;
            // Makes the form nearly the width of the primary screen, for example a 1920 pixel
            // working area gives a width of 1900.
            Width = Screen.PrimaryScreen.WorkingArea.Width - 20;
        }

        private void frmEstimatingAlternativeBOMs_Load(object sender, EventArgs e)
        {
            try
            {
                // Maps the query columns by name onto tblCMBWorkCentres; a failure is only
                // reported, leaving the combo list null.
                bomWorkCentres = DevExpress.Xpo.Session.DefaultSession.GetObjectsFromQuery<tblCMBWorkCentres>("SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription' FROM tblWorkCentres WHERE Direct = 0");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can't load bom Work Centres!" + Environment.NewLine + ex.Message);
            }

            // The combo source is set before loadBOMDetails binds the rows, so each stored
            // Work_Centre value can be matched against WC_Code; a bound value missing from the
            // list makes the grid raise a data error.
            bomWorkCentre.DataSource = bomWorkCentres;
            bomWorkCentre.DisplayMember = "CodeDescription";
            bomWorkCentre.ValueMember = "WC_Code";

            loadBOMDetails();
        }

        /// <summary>
        /// Rebuilds dtBOM from the stored alternative lines, binds it, then computes totals and
        /// read-only styling for every row.
        /// </summary>
        private void loadBOMDetails()
        {
            dtBOM.Rows.Clear();

            // A separate session with the default connection string, so the objects read here are
            // not the ones cached by DefaultSession, which the save code uses.
            DevExpress.Xpo.Session uow = new DevExpress.Xpo.Session();
            uow.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            // Sub_Level is compared against the bool's text, so the criteria holds 'True' or
            // 'False'.
            using (var BOMItems = new DevExpress.Xpo.XPCollection<tblQuoteEstimationBOMs>(uow, CriteriaOperator.Parse("Quote_Detail_ID = " + quoteDetailID.ToString() + " AND Routing_Stage = " + stage.ToString() + " AND Alternative = 1 And Sub_Level = '" + subLevel.ToString() + "'")))
            {
                BOMItems.Sorting.Add(new DevExpress.Xpo.SortProperty("Eco_Qty_Low", DevExpress.Xpo.DB.SortingDirection.Ascending));

                foreach (tblQuoteEstimationBOMs bomLine in BOMItems)
                {
                    DataRow row = dtBOM.NewRow();

                    row["BOM_ID"] = bomLine.BOM_ID;
                    row["Work_Centre"] = bomLine.Work_Center_ID;
                    row["Eco_Qty_Low"] = bomLine.Eco_Qty_Low;
                    row["Eco_Qty_High"] = bomLine.Eco_Qty_High;
                    // The line quantities are the economic quantity times the quantity per unit,
                    // for example 100 × 2.5 gives 250.
                    row["Qty_Low_Cal"] = bomLine.Eco_Qty_Low * bomLine.Req_Product_Qty;
                    row["Qty_High_Cal"] = bomLine.Eco_Qty_High * bomLine.Req_Product_Qty;
                    row["Req_Product_Code"] = bomLine.Req_Product_Code;
                    row["Issue_Level"] = bomLine.Issue_Level;
                    row["Product_Description"] = bomLine.Req_Product_Description;
                    row["Req_Product_Qty"] = bomLine.Req_Product_Qty;
                    row["Notes"] = bomLine.Notes;
                    row["Routing_Stage"] = bomLine.Routing_Stage;
                    row["Cost_Price"] = bomLine.Cost_Price;
                    row["Carriage_Price"] = bomLine.Carriage_Price;
                    row["Percent_Mark_Up"] = bomLine.Percent_Mark_Up;
                    row["Set_Batch_Cost"] = bomLine.Set_Batch_Cost;
                    row["Other_Costs"] = bomLine.Other_Costs;
                    row["CofC"] = bomLine.C_of_C;
                    row["CofA"] = bomLine.C_of_A;
                    row["Testing"] = bomLine.Testing;
                    row["Days"] = bomLine.Days;
                    row["CCMP"] = bomLine.C_of_C_MP;
                    row["SPE_RN"] = bomLine.SPE_RN;
                    row["Nominal_ID"] = bomLine.Nominal_ID;
                    row["Quoted_Estimated"] = bomLine.Quoted_Estimated;
                    row["NL_Description"] = NORNEREN.CommonCode.Common.getNominalDescription(bomLine.Nominal_ID, out bool nominalValid);

                    // A zero supplier is left as DBNull so the cell shows blank, which the enquiry
                    // code treats as no supplier chosen.
                    if (bomLine.Supplier_ID != 0)
                    {
                        row["Supplier_ID"] = bomLine.Supplier_ID;
                    }

                    row["PEIN"] = bomLine.PE_IN;

                    // A zero PE_ID is left as DBNull, which stops a double-click on PE/IN from
                    // opening an enquiry.
                    if (bomLine.PE_ID != 0)
                    {
                        row["PE_ID"] = bomLine.PE_ID;
                    }

                    row["UOM"] = bomLine.UOM;
                    row["Component_Length"] = bomLine.Component_Length;
                    row["UOM_Length"] = bomLine.UOM_Length;
                    row["RM_Cost"] = bomLine.RM_Cost;

                    // RO_Qty is worked out from the raw material size, the part size and the high
                    // economic quantity; if the helper throws, the cell stays empty and loading
                    // goes on.
                    try
                    {
                        double calcQty = bomLine.Eco_Qty_High;
                        row["RO_Qty"] = CommonStockCode.GetUOML_RO_Qty_By_Length(bomLine.UOM_Length, bomLine.Component_Length, calcQty);
                    }
                    catch
                    {
                        // Error calculating the RO qty.
                    }

                    // A supplier id with no company leaves the Supplier name empty.
                    tblCompanies comp = uow.GetObjectByKey<tblCompanies>(bomLine.Supplier_ID);

                    if (comp != null)
                    {
                        row["Supplier"] = comp.Company_Name;
                    }
                    dtBOM.Rows.Add(row);
                }
            }

            uow.Dispose();

            // ToTable makes a new sorted table, and dtBOM is reassigned to it, so the field and
            // the grid's data source stay the same object.
            DataView dv = dtBOM.DefaultView;
            dv.Sort = "Eco_Qty_Low asc";
            dtBOM = dv.ToTable();

            dgvProductBOM.DataSource = dtBOM;

            // Styling is applied to grid rows, so it must come after the binding; each call to
            // calcBOMTotals also writes into cells and raises CellValueChanged.
            foreach (DataGridViewRow row in dgvProductBOM.Rows)
            {
                if (!row.IsNewRow)
                {
                    calcBOMTotals(row);
                    colorRow(row);
                }
            }

            // Cleared here because the recalculation above has just set it.
            changesMade = false;
        }

        /// <summary>
        /// Copies one grid row onto its stored line, creating the line when the row has no BOM_ID
        /// yet, and writes the new key back into the row so later saves update the same record.
        /// Cells read without a null check rely on bound rows holding DBNull, whose text is empty,
        /// so TryParse leaves 0 for numbers and false for flags.
        /// </summary>
        private void saveBOMLineItem(DataGridViewRow row)
        {
            tblQuoteEstimationBOMs currentBOMLine;

            if (row.Cells["BOM_ID"].Value == null || row.Cells["BOM_ID"].Value.ToString() == "")
            {
                currentBOMLine = new tblQuoteEstimationBOMs();
            }
            else
            {
                // Returns null when the line has been removed elsewhere, which leads to the
                // message at the end.
                currentBOMLine = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblQuoteEstimationBOMs>(Convert.ToInt32(row.Cells["BOM_ID"].Value));
            }

            if (currentBOMLine != null)
            {
                // Scope fields are overwritten on every save, so the line always stays an
                // alternative of this detail, stage and sub-level.
                currentBOMLine.Quote_Detail_ID = quoteDetailID;
                currentBOMLine.Alternative = true;
                currentBOMLine.Sub_Level = subLevel;

                if (row.Cells["bomWorkCentre"].Value != null)
                {
                    currentBOMLine.Work_Center_ID = row.Cells["bomWorkCentre"].Value.ToString();
                }

                if (row.Cells["Req_Product_Code"].Value != null)
                {
                    currentBOMLine.Req_Product_Code = row.Cells["Req_Product_Code"].Value.ToString();
                }
                if (row.Cells["Issue_Level"].Value != null)
                {
                    currentBOMLine.Issue_Level = row.Cells["Issue_Level"].Value.ToString();
                }
                if (row.Cells["Product_Description"].Value != null)
                {
                    currentBOMLine.Req_Product_Description = row.Cells["Product_Description"].Value.ToString();
                }

                int intVal = 0;
                double doubleVal = 0;

                // A value that does not parse is stored as 0 rather than rejected.
                double.TryParse(row.Cells["Req_Product_Qty"].Value.ToString(), out doubleVal);
                currentBOMLine.Req_Product_Qty = doubleVal;

                if (row.Cells["Notes"].Value != null)
                {
                    currentBOMLine.Notes = row.Cells["Notes"].Value.ToString();
                }

                if (row.Cells[SPE_RN.Name].Value != null)
                {
                    currentBOMLine.SPE_RN = row.Cells[SPE_RN.Name].Value.ToString();
                }

                if (row.Cells["PEIN"].Value != null)
                {
                    currentBOMLine.PE_IN = row.Cells["PEIN"].Value.ToString();
                }

                intVal = 0;
                int.TryParse(row.Cells["PE_ID"].Value.ToString(), out intVal);
                currentBOMLine.PE_ID = intVal;

                currentBOMLine.Routing_Stage = stage;

                doubleVal = 0;
                double.TryParse(row.Cells["Eco_Qty_Low"].Value.ToString(), out doubleVal);
                currentBOMLine.Eco_Qty_Low = doubleVal;

                doubleVal = 0;
                double.TryParse(row.Cells["Eco_Qty_High"].Value.ToString(), out doubleVal);
                currentBOMLine.Eco_Qty_High = doubleVal;

                doubleVal = 0;
                double.TryParse(row.Cells["Set_Batch_Cost"].Value.ToString(), out doubleVal);
                currentBOMLine.Set_Batch_Cost = doubleVal;

                doubleVal = 0;
                double.TryParse(row.Cells["Other_Costs"].Value.ToString(), out doubleVal);
                currentBOMLine.Other_Costs = doubleVal;

                doubleVal = 0;
                double.TryParse(row.Cells["Cost_Price"].Value.ToString(), out doubleVal);
                currentBOMLine.Cost_Price = doubleVal;

                doubleVal = 0;
                double.TryParse(row.Cells["Carriage_Price"].Value.ToString(), out doubleVal);
                currentBOMLine.Carriage_Price = doubleVal;

                doubleVal = 0;
                double.TryParse(row.Cells["Percent_Mark_Up"].Value.ToString(), out doubleVal);
                currentBOMLine.Percent_Mark_Up = doubleVal;

                doubleVal = 0;
                double.TryParse(row.Cells["UOM_Length"].Value.ToString(), out doubleVal);
                currentBOMLine.UOM_Length = doubleVal;

                doubleVal = 0;
                double.TryParse(row.Cells["RM_Cost"].Value.ToString(), out doubleVal);
                currentBOMLine.RM_Cost = doubleVal;

                doubleVal = 0;
                double.TryParse(row.Cells["Component_Length"].Value.ToString(), out doubleVal);
                currentBOMLine.Component_Length = doubleVal;

                currentBOMLine.UOM = row.Cells["UOM"].Value.ToString();

                bool boolVal = false;

                // bool.TryParse accepts True or False in any letter case; an empty cell gives
                // false.
                bool.TryParse(row.Cells["CofC"].Value.ToString(), out boolVal);
                currentBOMLine.C_of_C = boolVal;

                boolVal = false;
                bool.TryParse(row.Cells[CCMP.Name].Value.ToString(), out boolVal);
                currentBOMLine.C_of_C_MP = boolVal;

                boolVal = false;
                bool.TryParse(row.Cells[Quoted_Estimated.Name].Value.ToString(), out boolVal);
                currentBOMLine.Quoted_Estimated = boolVal;

                boolVal = false;
                bool.TryParse(row.Cells["CofA"].Value.ToString(), out boolVal);
                currentBOMLine.C_of_A = boolVal;

                boolVal = false;
                bool.TryParse(row.Cells["Testing"].Value.ToString(), out boolVal);
                currentBOMLine.Testing = boolVal;

                intVal = 0;
                int.TryParse(row.Cells["Supplier_ID"].Value.ToString(), out intVal);
                currentBOMLine.Supplier_ID = intVal;

                intVal = 0;
                int.TryParse(row.Cells[Days.Name].Value.ToString(), out intVal);
                currentBOMLine.Days = intVal;

                currentBOMLine.Nominal_ID = row.Cells[Nominal_ID.Name].Value.ToString();

                // Saved through DefaultSession, the same session used for the work-centre,
                // supplier and Use lookups.
                DevExpress.Xpo.Session.DefaultSession.Save(currentBOMLine);

                // Without this the next save of the row would insert a second record instead of
                // updating this one.
                row.Cells["BOM_ID"].Value = currentBOMLine.BOM_ID;
            }
            else
            {
                MessageBox.Show("BOM Line item X cannot be updated, it may no longer exist");
            }
        }

        /// <summary>
        /// Works out the row total and the two line quantities from the row's own cells. Example:
        /// cost 2, quantity per unit 3, mark-up 10, low economic quantity 100, other costs 5,
        /// set/batch cost 20, carriage 8 gives (6 + 0.6) × 100 + 5.5 + 22 + 8 = 695.5; carriage is
        /// the one cost that is not marked up.
        /// </summary>
        private void calcBOMTotals(DataGridViewRow row)
        {
            // The guard only rejects null; DBNull passes, and its empty text parses to 0.
            if (row.Cells["Cost_Price"].Value != null && row.Cells["Req_Product_Qty"].Value != null)
            {
                double totalPrice = 0;
                double costPrice = 0;
                double setBatchCost = 0;
                double otherCosts = 0;
                double carriageCost = 0;
                double reqProductQty = 0;
                double ecoQtyLow = 0;
                double ecoQtyHigh = 0;
                // Stays 1 only when the low quantity cell is null; an empty or unparsable value
                // makes TryParse set it to 0, which removes the per-unit part of the total.
                double multiply = 1;
                double percentageMU = 0;

                double.TryParse(row.Cells["Req_Product_Qty"].Value.ToString(), out reqProductQty);
                double.TryParse(row.Cells["Carriage_Price"].Value.ToString(), out carriageCost);
                double.TryParse(row.Cells["Set_Batch_Cost"].Value.ToString(), out setBatchCost);
                double.TryParse(row.Cells["Cost_Price"].Value.ToString(), out costPrice);
                double.TryParse(row.Cells["Percent_Mark_Up"].Value.ToString(), out percentageMU);
                double.TryParse(row.Cells["Other_Costs"].Value.ToString(), out otherCosts);
                double.TryParse(row.Cells["Eco_Qty_Low"].Value.ToString(), out ecoQtyLow);
                double.TryParse(row.Cells["Eco_Qty_High"].Value.ToString(), out ecoQtyHigh);

                if (row.Cells[Eco_Qty_Low.Name].Value != null)
                {
                    double.TryParse(row.Cells[Eco_Qty_Low.Name].Value.ToString(), out multiply);
                }

                totalPrice = (costPrice * reqProductQty + (costPrice / 100) * percentageMU * reqProductQty) * multiply + otherCosts + (otherCosts / 100) * percentageMU + setBatchCost + (setBatchCost / 100) * percentageMU + carriageCost;

                // Total_Price is unbound, so this value lives only in the grid and is not written
                // by saveBOMLineItem.
                row.Cells["Total_Price"].Value = totalPrice;
                row.Cells[Qty_Low_Cal.Name].Value = reqProductQty * ecoQtyLow;
                row.Cells[Qty_High_Cal.Name].Value = reqProductQty * ecoQtyHigh;
            }

            loadAlternativeCalculationsGrid();
        }

        /// <summary>
        /// Handles the end of every cell edit: restyles the row, applies work-centre mark-up or
        /// nominal description, derives raw-material values, saves the row, and then recalculates
        /// totals from the saved values.
        /// </summary>
        private void dgvProductBOM_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            colorRow(dgvProductBOM.Rows[e.RowIndex]);

            // Mark-up and nominal lookups only run for columns outside the product and price
            // columns listed here.
            if (e.ColumnIndex != dgvProductBOM.Columns["Req_Product_Code"].Index &&
                e.ColumnIndex != dgvProductBOM.Columns["Req_Product_Qty"].Index &&
                e.ColumnIndex != dgvProductBOM.Columns["Percent_Mark_Up"].Index &&
                e.ColumnIndex != dgvProductBOM.Columns["Cost_Price"].Index &&
                e.ColumnIndex != dgvProductBOM.Columns["Set_Batch_Cost"].Index &&
                e.ColumnIndex != dgvProductBOM.Columns["Carriage_Price"].Index)
            {
                if (e.ColumnIndex == dgvProductBOM.Columns["bomWorkCentre"].Index)
                {
                    colorRow(dgvProductBOM.Rows[e.RowIndex]);

                    if (dgvProductBOM.Rows[e.RowIndex].Cells["bomWorkCentre"].Value != DBNull.Value)
                    {
                        tblWorkCentres workCenter = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblWorkCentres>(dgvProductBOM.Rows[e.RowIndex].Cells["bomWorkCentre"].Value.ToString());
                        // Choosing a work centre replaces any typed mark-up with the centre's own
                        // Mark_Up.
                        dgvProductBOM.Rows[e.RowIndex].Cells["Percent_Mark_Up"].Value = workCenter.Mark_Up;
                    }
                    else
                    {
                        // Clearing the work centre resets the mark-up to zero.
                        dgvProductBOM.Rows[e.RowIndex].Cells["Percent_Mark_Up"].Value = 0;
                    }
                }
                else if (e.ColumnIndex == dgvProductBOM.Columns[Nominal_ID.Name].Index)
                {
                    // Refreshes the read-only description after the nominal code is typed.
                    dgvProductBOM.Rows[e.RowIndex].Cells["NL_Description"].Value = NORNEREN.CommonCode.Common.getNominalDescription(dgvProductBOM.Rows[e.RowIndex].Cells["Nominal_ID"].Value.ToString(), out bool nominalValid);
                }
            }

            // Any failure while reading cells, deriving quantities or saving is shown as a
            // message, and totals are still recalculated afterwards.
            try
            {
                DataGridViewRow row = dgvProductBOM.Rows[e.RowIndex];

                double uomLength = 0;
                double.TryParse(row.Cells[UOM_Length.Name].Value.ToString(), out uomLength);

                double componentLength = 0;
                double.TryParse(row.Cells[Component_Length.Name].Value.ToString(), out componentLength);

                double reqProductQty = 0;
                double.TryParse(row.Cells[Req_Product_Qty.Name].Value.ToString(), out reqProductQty);

                double ecoQtyHigh = 0;
                double.TryParse(row.Cells[Eco_Qty_High.Name].Value.ToString(), out ecoQtyHigh);

                double rmCost = 0;
                double.TryParse(row.Cells[RM_Cost.Name].Value.ToString(), out rmCost);

                double calcQty = ecoQtyHigh;

                // RO_Qty is recalculated on every edit, whichever column changed.
                row.Cells[RO_Qty.Name].Value = CommonStockCode.GetUOML_RO_Qty_By_Length(uomLength, componentLength, calcQty);

                // With all three raw-material values set, the quantity per unit becomes the part
                // size and the unit cost becomes cost per unit of material, for example 12.50 for
                // a size of 3000 gives 0.0042 when rounded to four places.
                if (componentLength > 0 && rmCost > 0 && uomLength > 0)
                {
                    row.Cells[Req_Product_Qty.Name].Value = componentLength;
                    row.Cells[Cost_Price.Name].Value = Math.Round(rmCost / uomLength, 4, MidpointRounding.AwayFromZero);
                }

                saveBOMLineItem(dgvProductBOM.Rows[e.RowIndex]);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can't save BOM line!" + Environment.NewLine + ex.Message);
            }

            calcBOMTotals(dgvProductBOM.Rows[e.RowIndex]);
        }

        /// <summary>
        /// Lines priced from a returned enquiry (Quoted_Estimated) get their four price cells
        /// greyed and locked; all other lines get them white and editable.
        /// </summary>
        private void colorRow(DataGridViewRow row)
        {
            // Compared as lower-case text so both a bool true and the string True match; DBNull
            // gives an empty string and leaves the row editable.
            if (row.Cells["Quoted_Estimated"].Value != null && row.Cells["Quoted_Estimated"].Value.ToString().ToLower() == "true")
            {
                row.Cells["Set_Batch_Cost"].Style.BackColor = Color.Gainsboro;
                row.Cells["Other_Costs"].Style.BackColor = Color.Gainsboro;
                row.Cells["Carriage_Price"].Style.BackColor = Color.Gainsboro;
                row.Cells["Cost_Price"].Style.BackColor = Color.Gainsboro;

                row.Cells["Set_Batch_Cost"].ReadOnly = true;
                row.Cells["Other_Costs"].ReadOnly = true;
                row.Cells["Carriage_Price"].ReadOnly = true;
                row.Cells["Cost_Price"].ReadOnly = true;
            }
            else
            {
                row.Cells["Set_Batch_Cost"].Style.BackColor = Color.White;
                row.Cells["Other_Costs"].Style.BackColor = Color.White;
                row.Cells["Carriage_Price"].Style.BackColor = Color.White;
                row.Cells["Cost_Price"].Style.BackColor = Color.White;

                row.Cells["Set_Batch_Cost"].ReadOnly = false;
                row.Cells["Other_Costs"].ReadOnly = false;
                row.Cells["Carriage_Price"].ReadOnly = false;
                row.Cells["Cost_Price"].ReadOnly = false;
            }
        }

        /// <summary>
        /// Removes the stored line as soon as the user deletes the row; rows without a BOM_ID were
        /// never saved and need no delete.
        /// </summary>
        private void dgvProductBOM_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Cells["BOM_ID"].Value != null && e.Row.Cells["BOM_ID"].Value.ToString() != "")
            {
                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblQuoteEstimationBOMs WHERE BOM_ID = 0" + e.Row.Cells["BOM_ID"].Value.ToString());
            }
        }

        /// <summary>
        /// Prefills a new row from the parent line and saves it at once, so it gets a BOM_ID; also
        /// called directly from the Down-arrow handler with a null sender.
        /// </summary>
        private void dgvProductBOM_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // A fallback quantity of 1 in case the copy from parentRow below fails first.
            e.Row.Cells["Req_Product_Qty"].Value = 1;

            try
            {
                // The copy stops at the first parentRow column that is missing or fails, leaving
                // the later cells as they are.
                e.Row.Cells[Product_Description.Name].Value = parentRow["Description"];
                e.Row.Cells[Req_Product_Code.Name].Value = parentRow["Product_Code"];
                e.Row.Cells[Req_Product_Qty.Name].Value = parentRow["Req_Product_Qty"];

                e.Row.Cells[bomWorkCentre.Name].Value = parentRow["Work_Centre"];
                e.Row.Cells[Percent_Mark_Up.Name].Value = parentRow["Percent_Mark_Up"];
                e.Row.Cells[Carriage_Price.Name].Value = parentRow["Carriage_Price"];
                e.Row.Cells[Set_Batch_Cost.Name].Value = parentRow["Set_Batch_Cost"];
                e.Row.Cells[Cost_Price.Name].Value = parentRow["Cost_Price"];
                e.Row.Cells[Total_Price.Name].Value = parentRow["Total_Cost"];

                e.Row.Cells[Testing.Name].Value = parentRow["Testing"];
                e.Row.Cells["CofA"].Value = parentRow["CofA"];
                e.Row.Cells["CofC"].Value = parentRow["CofC"];

                e.Row.Cells[Notes.Name].Value = parentRow["Notes"];
                e.Row.Cells[Issue_Level.Name].Value = parentRow["Issue_Level"];
                e.Row.Cells[Carriage_Price.Name].Value = parentRow["Carriage_Price"];
                e.Row.Cells[Issue_Level.Name].Value = parentRow["Issue_Level"];

                e.Row.Cells[UOM_Length.Name].Value = parentRow["UOM_Length"];
                e.Row.Cells[RM_Cost.Name].Value = parentRow["combiRMCost"];
                e.Row.Cells[UOM.Name].Value = parentRow["UOM"];
                e.Row.Cells[Component_Length.Name].Value = parentRow["Component_Length"];
                e.Row.Cells[UOM_Length.Name].Value = parentRow["UOM_Length"];

                (dgvProductBOM.BindingContext[dgvProductBOM.DataSource, dgvProductBOM.DataMember] as CurrencyManager).EndCurrentEdit();
            }
            catch (Exception) { }

            // Runs outside the try, so the row is saved even when the prefill was only partial.
            saveBOMLineItem(e.Row);
        }

        /// <summary>
        /// Commits a pending edit, so it passes through CellEndEdit and is saved, then checks that
        /// the quantity bands follow each other. Each row's high quantity plus one must equal the
        /// next row's low quantity: 1–99 followed by 100–499 passes, 1–99 followed by 150 shows the
        /// warning.
        /// </summary>
        private void frmEstimatingAlternativeBOMs_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dgvProductBOM.IsCurrentCellInEditMode)
            {
                dgvProductBOM.EndEdit();
            }

            foreach (DataGridViewRow row in dgvProductBOM.Rows)
            {
                if (!row.IsNewRow)
                {
                    // The last row has no following band to compare against.
                    if (dgvProductBOM.Rows.Count > 1 && row.Index < dgvProductBOM.RowCount - 1)
                    {
                        double ECO_Qty_High = 0;
                        double nextECO_High = 0;
                        // nextECO_High is read from the following row's Eco_Qty_Low.
                        double.TryParse(dgvProductBOM.Rows[row.Index + 1].Cells[Eco_Qty_Low.Name].Value.ToString(), out nextECO_High);
                        double.TryParse(row.Cells[Eco_Qty_High.Name].Value.ToString(), out ECO_Qty_High);

                        if (nextECO_High != ECO_Qty_High + 1)
                        {
                            System.Windows.Forms.MessageBox.Show("Please note, there is an anomaly in the low/high bands.");
                            // Only the first gap is reported, and the closing is not cancelled, so
                            // the form still closes.
                            return;
                        }
                    }
                }
            }
        }

        private void dgvProductBOM_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            changesMade = true;
        }

        /// <summary>
        /// Double-click actions: text popup for description and notes, supplier search, opening the
        /// linked enquiry, and opening the estimate for a line whose work centre is MFR.
        /// </summary>
        private void dgvProductBOM_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvProductBOM.Columns[Product_Description.Name].Index || e.ColumnIndex == dgvProductBOM.Columns[Notes.Name].Index)
            {
                frmMultiLineTextPopup popupEditor = new frmMultiLineTextPopup(false);

                // CurrentCell is the cell that was double-clicked, so the popup edits that cell's
                // text.
                popupEditor.textBox1.Text = dgvProductBOM.CurrentCell.Value.ToString();

                popupEditor.ShowDialog();
                dgvProductBOM.CurrentCell.Value = popupEditor.textBox1.Text;

                popupEditor.Dispose();

                dgvProductBOM.EndEdit();

                // Text set from the popup does not pass through CellEndEdit, so the row is saved
                // here.
                saveBOMLineItem(dgvProductBOM.Rows[e.RowIndex]);
            }

            if (e.ColumnIndex == dgvProductBOM.Columns[Supplier.Name].Index)
            {
                frmSearchCompanies companySearch = new frmSearchCompanies("Suppliers", true);
                companySearch.ShowDialog();

                // A null or empty company_ID means the search was closed without a choice, and the
                // row is left unchanged.
                if (companySearch.company_ID != "" && companySearch.company_ID != null)
                {
                    var siteComp = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(companySearch.company_ID));
                    dgvProductBOM.Rows[e.RowIndex].Cells[Supplier_ID.Name].Value = siteComp.Company_ID;
                    dgvProductBOM.Rows[e.RowIndex].Cells[Supplier.Name].Value = siteComp.Company_Name;

                    saveBOMLineItem(dgvProductBOM.Rows[e.RowIndex]);
                }

                companySearch.Dispose();
            }

            // Opens the enquiry only for rows that carry a PE_ID, as set when an enquiry is
            // raised.
            if (e.ColumnIndex == dgvProductBOM.Columns[PEIN.Name].Index && dgvProductBOM.Rows[e.RowIndex].Cells[PE_ID.Name].Value != null && dgvProductBOM.Rows[e.RowIndex].Cells[PE_ID.Name].Value != DBNull.Value)
            {
                frmQuotingPurchaseEnquiries PE = new frmQuotingPurchaseEnquiries();
                PE.recordToLoad = Convert.ToInt32(dgvProductBOM.Rows[e.RowIndex].Cells[PE_ID.Name].Value);
                PE.ShowDialog();
                PE.Dispose();
            }

            if (e.ColumnIndex == dgvProductBOM.Columns[Req_Product_Code.Name].Index &&
                dgvProductBOM.Rows[e.RowIndex].Cells[bomWorkCentre.Name].Value.ToString() == "MFR")
            {
                if (dgvProductBOM.CurrentCell.IsInEditMode)
                {
                    // Commits and saves first so the row has a stored BOM_ID that frmEstimate can
                    // load.
                    dgvProductBOM.EndEdit(DataGridViewDataErrorContexts.Commit);
                }
                saveBOMLineItem(dgvProductBOM.Rows[e.RowIndex]);

                NORNEREN.RalvimexCustomForms.frmEstimate customEstimationForm = new RalvimexCustomForms.frmEstimate(Convert.ToInt32(dgvProductBOM.Rows[e.RowIndex].Cells["BOM_ID"].Value), true, topLevelDetailID, manQty, false);
                customEstimationForm.ShowDialog();
            }
        }

        private void loadAlternativeCalculationsGrid()
        {
        }

        /// <summary>
        /// The Use button promotes the clicked alternative to the main line and closes the form.
        /// </summary>
        private void dgvProductBOM_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvProductBOM.Columns[Use.Name].Index)
            {
                // The current main line is looked up before the copy is saved, so the copy, which
                // also has Alternative false, cannot be the line deleted below.
                object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 BOM_ID FROM tblQuoteEstimationBOMs WHERE Alternative <> 1 AND Quote_Detail_ID = " + quoteDetailID.ToString() + " AND Routing_Stage = " + stage.ToString() + " AND Sub_Level = '" + subLevel.ToString() + "'");

                tblQuoteEstimationBOMs selectedBOMItem = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblQuoteEstimationBOMs>(Convert.ToInt32(dgvProductBOM.Rows[e.RowIndex].Cells[BOM_ID.Name].Value.ToString()));

                if (selectedBOMItem != null)
                {
                    tblQuoteEstimationBOMs newBOM = new tblQuoteEstimationBOMs();

                    foreach (DevExpress.Xpo.Metadata.XPMemberInfo prop in selectedBOMItem.ClassInfo.OwnMembers)
                    {
                        if (!prop.IsAutoGenerate)
                        {
                            newBOM.SetMemberValue(prop.Name, selectedBOMItem.GetMemberValue(prop.Name));
                        }
                    }

                    newBOM.Alternative = false;
                    newBOM.Save();

                    // Deletes the previous main line only if one existed for this detail, stage
                    // and sub-level.
                    if (result != null && result != DBNull.Value)
                    {
                        DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblQuoteEstimationBOMs WHERE BOM_ID = " + result.ToString());
                    }
                }

                // The form closes whether or not the clicked line could be found.
                this.Close();
            }
        }

        /// <summary>
        /// Raises enquiries for the selected rows after a confirmation. checkSupplier and peID
        /// remember the last enquiry chosen, so consecutive selected rows of one supplier share it
        /// without another prompt: suppliers 5, 5, 7 give two prompts, while 5, 7, 5 give three.
        /// </summary>
        private void btnCombiRaisePE_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Raise Purchase Enquiries for selected items?", "?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                bool supplierBlank = false;
                bool batchItemMessageShown = false;
                int checkSupplier = 0;
                int peID = 0;

                foreach (DataGridViewRow row in dgvProductBOM.Rows)
                {
                    supplierBlank = false;

                    // Unticked rows and rows whose Selected is DBNull are skipped.
                    if (row.Cells[Selected.Name].Value != DBNull.Value && Convert.ToBoolean(row.Cells[Selected.Name].Value))
                    {
                        // Rows without a supplier are skipped with a message, and the loop goes on
                        // with the next row.
                        if (row.Cells[Supplier_ID.Name].Value == null || row.Cells[Supplier_ID.Name].Value.ToString() == "")
                        {
                            System.Windows.Forms.MessageBox.Show("No supplier is selected for Line with Qty  " + row.Cells[Eco_Qty_Low.Name].Value.ToString() + " to " + row.Cells[Eco_Qty_High.Name].Value.ToString() + "! Line will be skipped, Please select a supplier first.");
                            supplierBlank = true;
                        }

                        if (!supplierBlank)
                        {
                            DevExpress.Xpo.Session UoW = new DevExpress.Xpo.Session();
                            UoW.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

                            int currentSupplier = 0;

                            int.TryParse(row.Cells[Supplier_ID.Name].Value.ToString(), out currentSupplier);
                            // A new prompt is shown when the supplier changes or when no enquiry
                            // has been set up yet.
                            if (currentSupplier != checkSupplier || peID == 0)
                            {
                                checkSupplier = currentSupplier;
                                NORNEREN.frmQuoting.frmSelectPurchaseEnquiry PESearch = new NORNEREN.frmQuoting.frmSelectPurchaseEnquiry(currentSupplier, row.Cells[Supplier.Name].Value.ToString());
                                PESearch.ShowDialog();

                                // A selection of 0 means nothing was chosen and leaves peID as it
                                // was; -1 asks for a new enquiry header, and any other value is an
                                // existing enquiry's id.
                                if (PESearch.selection != 0)
                                {
                                    if (PESearch.selection == -1)
                                    {
                                        tblPurchaseEnquiryHeaders headers = new tblPurchaseEnquiryHeaders()
                                        {
                                            PE_Date = DateTime.Now.Date,
                                            Our_Contact_No = Convert.ToInt32(frmShell.User_ID),
                                            Transport_Method_In = "Supplier",
                                            Transport_Method_Out = "N/A"
                                        };
                                        // Default header and footer notes come from the global
                                        // settings when they exist.
                                        tblGlobalSettings headerNotes = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Header_Notes");

                                        if (headerNotes != null)
                                        {
                                            headers.Header_Notes = headerNotes.StringValue;
                                        }

                                        tblGlobalSettings footerNotes = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Footer_Notes");

                                        if (footerNotes != null)
                                        {
                                            headers.Footer_Notes = footerNotes.StringValue;
                                        }

                                        headers.Save();

                                        // The key generated by the save is the enquiry number used
                                        // for the lines below.
                                        peID = headers.PE_ID;

                                        // The supplier is attached to the new enquiry, with the
                                        // company's main contact when the company is found.
                                        if (currentSupplier != 0)
                                        {
                                            tblPurchaseEnquirySuppliers suppliers = new tblPurchaseEnquirySuppliers();
                                            suppliers.PE_ID = peID;
                                            suppliers.Company = currentSupplier;
                                            tblCompanies supplierCompanies = UoW.GetObjectByKey<tblCompanies>(currentSupplier);

                                            if (supplierCompanies != null)
                                            {
                                                suppliers.Contact_No = supplierCompanies.Main_Contact;
                                            }

                                            suppliers.Save();
                                        }
                                    }
                                    else
                                    {
                                        peID = PESearch.selection;
                                    }
                                }
                            }

                            if (peID != 0)
                            {
                                int itemNumber = 1;

                                using (var PELineItems = new DevExpress.Xpo.XPCollection<tblPurchaseEnquiryDetails>(UoW, CriteriaOperator.Parse("PE_ID = " + peID)))
                                {
                                    PELineItems.Sorting.Add(new DevExpress.Xpo.SortProperty("Item_No", DevExpress.Xpo.DB.SortingDirection.Descending));

                                    if (PELineItems.Count > 0)
                                    {
                                        itemNumber = PELineItems[0].Item_No + 1;
                                    }
                                }

                                tblPurchaseEnquiryDetails PELineItem = new tblPurchaseEnquiryDetails()
                                {
                                    PE_ID = peID,
                                    Item_No = itemNumber
                                };

                                if (row.Cells[Product_Description.Name].Value != null)
                                {
                                    PELineItem.Description = row.Cells[Product_Description.Name].Value.ToString();
                                }

                                if (row.Cells[Req_Product_Code.Name].Value != null)
                                {
                                    PELineItem.Product_Code = row.Cells[Req_Product_Code.Name].Value.ToString();
                                }

                                if (row.Cells[Issue_Level.Name].Value != null)
                                {
                                    PELineItem.Issue_Level = row.Cells[Issue_Level.Name].Value.ToString();
                                }

                                int bomID = 0;
                                int.TryParse(row.Cells[BOM_ID.Name].Value.ToString(), out bomID);
                                PELineItem.Estimation_BOM_ID = bomID;

                                PELineItem.Sub_Level = subLevel;
                                PELineItem.Estimation_Detail_ID = quoteDetailID;

                                bool boolVal = false;
                                bool.TryParse(row.Cells["CofC"].Value.ToString(), out boolVal);
                                PELineItem.C_of_C_Required = boolVal;

                                boolVal = false;
                                bool.TryParse(row.Cells["CofA"].Value.ToString(), out boolVal);
                                PELineItem.C_of_A_Required = boolVal;

                                boolVal = false;
                                bool.TryParse(row.Cells["Testing"].Value.ToString(), out boolVal);
                                PELineItem.Testing_Required = boolVal;

                                // One enquiry line is added per selected row that reaches this
                                // point.
                                PELineItem.Save();

                                // Every grid row with the same supplier, selected or not, adds a
                                // batch quantity under this enquiry line, which is why the form
                                // asks for only one selected line per supplier.
                                foreach (DataGridViewRow enquiry in dgvProductBOM.Rows)
                                {
                                    int iD = 0;
                                    int.TryParse(enquiry.Cells[Supplier_ID.Name].Value.ToString(), out iD);
                                    if (currentSupplier == iD)
                                    {
                                        tblPurchaseEnquiryBatchEnquiries batchEnquiry = new tblPurchaseEnquiryBatchEnquiries();
                                        batchEnquiry.PE_Detail_ID = PELineItem.Detail_ID;
                                        double batchQty = 0;
                                        // The batch quantity is normally the low line quantity;
                                        // rows with both a part size and an RM cost above zero use
                                        // RO_Qty instead.
                                        double.TryParse(enquiry.Cells[Qty_Low_Cal.Name].Value.ToString(), out batchQty);

                                        if (enquiry.Cells[Component_Length.Name].Value != null && Convert.ToDouble(enquiry.Cells[Component_Length.Name].Value.ToString()) > 0 &&
                                            enquiry.Cells[RM_Cost.Name].Value != null && Convert.ToDouble(enquiry.Cells[RM_Cost.Name].Value.ToString()) > 0)
                                        {
                                            double.TryParse(enquiry.Cells[RO_Qty.Name].Value.ToString(), out batchQty);

                                            // The raw-material notice is shown at most once per
                                            // click of the button.
                                            if (!batchItemMessageShown)
                                            {
                                                MessageBox.Show("Raw material calculations have been used on some lines. Please note that the RO Qty will be used for these lines. " + Environment.NewLine + Environment.NewLine +
                                                    "This quantity needs to be corrected on the Purchase Enquiry before sending. " + Environment.NewLine +
                                                    "The prices will also have to manually fed back into the RM Cost column once a reply has been received. " + Environment.NewLine +
                                                    "Using the automatic push back button from the purchase enquiry will not work.");
                                                batchItemMessageShown = true;
                                            }
                                        }

                                        batchEnquiry.Batch_Qty = batchQty;
                                        batchEnquiry.Save();

                                        // PEIN is stamped as enquiry number and line number, for
                                        // example 152/4, and the row is saved so the link is
                                        // stored.
                                        enquiry.Cells[PEIN.Name].Value = peID.ToString() + "/" + PELineItem.Item_No.ToString();
                                        enquiry.Cells[PE_ID.Name].Value = peID;
                                        saveBOMLineItem(enquiry);
                                    }
                                }
                            }

                            UoW.Dispose();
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
                DataGridViewFunctions.copyAboveCellValues(dgvProductBOM, dgvProductBOM.CurrentCell);
            }
        }

        /// <summary>
        /// Down arrow on the last displayed row, or on an empty grid, inserts a new row; the grid
        /// does not allow added rows itself, so UserAddedRow never fires and the handler is called
        /// directly on the last row to prefill and save it.
        /// </summary>
        private void dgvProductBOM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (dgvProductBOM.Rows.Count == 0 || dgvProductBOM.CurrentRow.Index == dgvProductBOM.Rows.GetLastRow(DataGridViewElementStates.Displayed))
                {
                    DataGridViewFunctions.insertDataGridViewRow(dgvProductBOM);
                    dgvProductBOM.Refresh();
                    dgvProductBOM_UserAddedRow(null, new DataGridViewRowEventArgs(dgvProductBOM.Rows[dgvProductBOM.Rows.Count - 1]));
                }
            }
        }

        /// <summary>
        /// Writes to dtBOM, the bound table after loading, so the grid's tick boxes follow; the
        /// rows are not saved here.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in dtBOM.Rows)
            {
                row["Selected"] = true;
            }
        }

        private void btnDeslectAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in dtBOM.Rows)
            {
                row["Selected"] = false;
            }
        }

        private void dgvProductBOM_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {

        }
    }
}
