/*
 * Edits the alternative routing lines for one production order and stage, and compares their costs
 * across quantities. The upper grid is bound to dtProductRouting, which is filled from records
 * with Alternative = 1; each row's totals are then computed, and every computation rebuilds the
 * lower comparison grid from all the rows. Each finished cell edit writes its row straight back to
 * the database. New rows are prefilled from parentRow and saved at once, and deleted rows delete
 * their record. The Use button copies the chosen alternative in as the main routing for the order
 * and stage, replaces the previous one and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.Common_Code;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmAlternativeRoutings : Form
    {
        /// <summary>
        /// Backing table for the upper grid; its column names match the DataPropertyName values of
        /// the designer columns, such as "Use", "Work_Center" and "Prog_Minutes", rather than the
        /// grid column names.
        /// </summary>
        DataTable dtProductRouting = new DataTable();
        /// <summary>
        /// Backing table for the lower grid; loadAlternativeCalculationsGrid clears and rebuilds
        /// its rows and columns each time, but the same instance stays bound.
        /// </summary>
        DataTable dtCalcGrid = new DataTable();
        /// <summary>
        /// Row supplied by the caller; new lines copy Description, Notes, Prog_No, Tool_No, the
        /// three minute values, Work_Centre and Hourly_Rate from it.
        /// </summary>
        DataRow parentRow;
        /// <summary>
        /// Items for the Work Centre combo column; stays null if the load query throws.
        /// </summary>
        ICollection<tblCMBWorkCentres> routingWorkCentres;
        /// <summary>
        /// Order id, with stage, limits every query and is stamped on every saved record.
        /// </summary>
        int pro_ID;
        int stage;
        /// <summary>
        /// Set by any cell value change and cleared at the end of each load.
        /// </summary>
        bool changesMade = false;
        public frmAlternativeRoutings(DataRow row, int PRO_ID, int Stage)
        {
            InitializeComponent();

            parentRow = row;
            pro_ID = PRO_ID;
            stage = Stage;

            // Total_Hours and Total_Cost exist here, but their grid columns have no
            // DataPropertyName, so the totals shown live only in the grid cells.
            dtProductRouting.Columns.Add("Routing_ID", typeof(int));
            dtProductRouting.Columns.Add("Product_Code", typeof(string));
            dtProductRouting.Columns.Add("Stage", typeof(int));
            dtProductRouting.Columns.Add("Use", typeof(bool));
            dtProductRouting.Columns.Add("Eco_Qty_Low", typeof(double));
            dtProductRouting.Columns.Add("Eco_Qty_High", typeof(double));
            dtProductRouting.Columns.Add("Description", typeof(string));
            dtProductRouting.Columns.Add("Notes", typeof(string));
            dtProductRouting.Columns.Add("Prog_Minutes", typeof(double));
            dtProductRouting.Columns.Add("Set_Minutes", typeof(double));
            dtProductRouting.Columns.Add("Run_Minutes", typeof(double));
            dtProductRouting.Columns.Add("Work_Center", typeof(string));
            dtProductRouting.Columns.Add("Hourly_Rate", typeof(double));
            dtProductRouting.Columns.Add("Piece_Work", typeof(int));
            dtProductRouting.Columns.Add("Total_Hours", typeof(double));
            dtProductRouting.Columns.Add("Total_Cost", typeof(double));
            dtProductRouting.Columns.Add("Tool_No", typeof(string));
            dtProductRouting.Columns.Add("Prog_No", typeof(string));

            // Only the designer columns are shown, linked to the table by DataPropertyName, so the
            // Stage and Routing-level columns without a grid column stay hidden.
            dgvProductRouting.AutoGenerateColumns = false;

            dgvBestWorkCentreCalcs.DataSource = dtCalcGrid;
        }

        private void frmEstimatingAlternativeRoutings_Load(object sender, EventArgs e)
        {
            try
            {
                // Returns each work centre with Direct = 1, with a display text of code, dash and
                // description; the combo stores WC_Code and shows CodeDescription.
                routingWorkCentres = DevExpress.Xpo.Session.DefaultSession.GetObjectsFromQuery<tblCMBWorkCentres>(
                "SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription' FROM tblWorkCentres WHERE Direct = 1");
            }
            catch (Exception x)
            {
                // Loading still goes on after this message, with the combo left without items.
                MessageBox.Show("Can't load routing Work Centres!" + Environment.NewLine + x.Message);
            }
            Work_Centre.DataSource = routingWorkCentres;
            Work_Centre.DisplayMember = "CodeDescription";
            Work_Centre.ValueMember = "WC_Code";
            
            loadRoutingDetails();
        }

        private void loadRoutingDetails()
        {
            // Clearing first keeps a repeated load from duplicating rows.
            dtProductRouting.Rows.Clear();

            // A separate session is used for the read and disposed after it; all writes in this
            // form go through Session.DefaultSession.
            Session session = new Session();
            session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            using (XPCollection<tblProductionOrderRoutingRoutings> routingItems = new XPCollection<tblProductionOrderRoutingRoutings>(session))
            {
                // Only alternative lines for this order and stage are loaded; the main routing
                // (Alternative not 1) is left out.
                routingItems.CriteriaString = "PRO_ID = " + pro_ID + " AND Stage = " + stage + " AND Alternative = 1";
                routingItems.Load();
                foreach (tblProductionOrderRoutingRoutings item in routingItems)
                {
                    DataRow row = dtProductRouting.NewRow();
                    row["Routing_ID"] = item.Routing_ID;
                    row["Stage"] = item.Stage;
                    row["Eco_Qty_Low"] = item.Eco_Qty_Low;
                    row["Eco_Qty_High"] = item.Eco_Qty_High;
                    row["Use"] = item.Use_Routing;
                    row["Description"] = item.Description;
                    row["Tool_No"] = item.Tool_No;
                    row["Prog_No"] = item.Prog_No;
                    row["Notes"] = item.Notes;
                    row["Prog_Minutes"] = item.Prog_Minutes;
                    row["Set_Minutes"] = item.Set_Minutes;
                    row["Run_Minutes"] = item.Run_Minutes;
                    // The stored work centre code must match a WC_Code in the combo items to
                    // display.
                    row["Work_Center"] = item.Work_Center_ID;
                    row["Hourly_Rate"] = item.Hourly_Rate;
                    row["Piece_Work"] = item.Piece_Work;
                    // Placeholders only; the grid's total columns are unbound and
                    // calcRoutingTotals fills them.
                    row["Total_Hours"] = 0;
                    row["Total_Cost"] = 0;
                    dtProductRouting.Rows.Add(row);
                }
            }

            session.Dispose();

            // Bound after filling so the grid picks up all rows in one go.
            dgvProductRouting.DataSource = dtProductRouting;

            // Each calcRoutingTotals call rebuilds the whole comparison grid, so n rows cause n
            // rebuilds during a load.
            foreach (DataGridViewRow row in dgvProductRouting.Rows)
            {
                if (!row.IsNewRow)
                {
                    colorRow(row);
                    calcRoutingTotals(row);
                }
            }

            // Binding and total calculation raise CellValueChanged, so the flag is reset after
            // them.
            changesMade = false;
        }

        /// <summary>
        /// Works out one piece's time and cost from the row's cells; a null or unparsable cell
        /// counts as 0. Example: rate 30, prog 10, set 20, run 5 gives 0.5 per minute, cost 30*0.5
        /// + 5*0.5*1 = 17.5 and hours 35/60 = 0.58.
        /// </summary>
        private void calcRoutingTotals(DataGridViewRow row)
        {

            const int MIN_TO_HOURS = 60;
            double costTotal = 0;
            double progMins = 0;
            double setMins = 0;
            double runMins = 0;
            double hourlyRate = 0;
            // Fixed at 1 here; the comparison grid uses the same formula with the quantity in its
            // place.
            double BATCH_QTY = 1;
            


            if (row.Cells["Hourly_Rate"].Value != null)
            {
                double.TryParse(row.Cells["Hourly_Rate"].Value.ToString(), out hourlyRate);
                // Turns the hourly rate into a rate per minute, as every time value is in minutes.
                hourlyRate /= MIN_TO_HOURS;
            }

            if (row.Cells["Prog_Mins"].Value != null)
            {
                double.TryParse(row.Cells["Prog_Mins"].Value.ToString(), out progMins);
            }

            if (row.Cells["Set_Mins"].Value != null)
            {
                double.TryParse(row.Cells["Set_Mins"].Value.ToString(), out setMins);
            }

            if (row.Cells["Run_Mins"].Value != null)
            {
                double.TryParse(row.Cells["Run_Mins"].Value.ToString(), out runMins);
            }
           

            costTotal = ((progMins + setMins) * hourlyRate) + (runMins * hourlyRate * BATCH_QTY);
            double totalHours = (progMins + setMins + (runMins * BATCH_QTY)) / MIN_TO_HOURS;

            row.Cells["Total_Hours"].Value = Math.Round(totalHours, 2);
            // Cost is stored unrounded; the column's N2 format shows two decimals.
            row.Cells["Total_Cost"].Value = costTotal;

            // Refreshes the comparison grid so it reflects this row's current values.
            loadAlternativeCalculationsGrid();
        }

        private void dgvProductRouting_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvProductRouting.Columns["Work_Centre"].Index)
            {
                // Choosing a work centre looks it up by code and overwrites the row's hourly rate
                // and description with its values; clearing it sets the rate to 0 and keeps the
                // description.
                if (dgvProductRouting.Rows[e.RowIndex].Cells["Work_Centre"].Value != DBNull.Value)
                {
                    tblWorkCentres WC = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(dgvProductRouting.Rows[e.RowIndex].Cells["Work_Centre"].Value.ToString());
                    dgvProductRouting.Rows[e.RowIndex].Cells["Hourly_Rate"].Value = WC.Hourly_Rate;
                    dgvProductRouting.Rows[e.RowIndex].Cells["Description"].Value = WC.Std_Op_Description;
                }
                else
                {
                    dgvProductRouting.Rows[e.RowIndex].Cells["Hourly_Rate"].Value = 0;
                }

            }

            // The Eco quantity columns are included because they change the comparison grid's
            // columns and range.
            if (e.ColumnIndex == dgvProductRouting.Columns["Use_Routing"].Index ||
                e.ColumnIndex == dgvProductRouting.Columns["Prog_Mins"].Index ||
                e.ColumnIndex == dgvProductRouting.Columns["Set_Mins"].Index ||
                e.ColumnIndex == dgvProductRouting.Columns["Run_Mins"].Index ||
                e.ColumnIndex == dgvProductRouting.Columns["Work_Centre"].Index ||
                e.ColumnIndex == dgvProductRouting.Columns["Eco_Qty_Low"].Index ||
                e.ColumnIndex == dgvProductRouting.Columns["Eco_Qty_High"].Index)
            {
                calcRoutingTotals(dgvProductRouting.Rows[e.RowIndex]);
            }

            if (e.ColumnIndex == dgvProductRouting.Columns["Work_Centre"].Index)
            {
                colorRow(dgvProductRouting.Rows[e.RowIndex]);
            }

            // The row is saved after every finished edit, whether or not the value changed.
            saveRoutingLineItem(dgvProductRouting.Rows[e.RowIndex]);
        }

        /// <summary>
        /// Without a Routing_ID the row becomes a new record, otherwise the existing one is fetched
        /// by key. Text fields are only overwritten when their cell is not null; numeric fields
        /// that fail to parse are saved as 0.
        /// </summary>
        private void saveRoutingLineItem(DataGridViewRow row)
        {
            tblProductionOrderRoutingRoutings routing;
            

            if (row.Cells["Routing_ID"].Value == null || row.Cells["Routing_ID"].Value.ToString() == "")
            {
                routing = new tblProductionOrderRoutingRoutings();
            }
            else
            {
                routing = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingRoutings>(Convert.ToInt32(row.Cells["Routing_ID"].Value));
            }
            

            if (routing != null)
            {
                // Order, stage and the alternative flag are set on every save, so any row saved
                // here stays an alternative of this order and stage.
                routing.PRO_ID = pro_ID;
                routing.Alternative = true;
                routing.Stage = stage;

                if (row.Cells["Description"].Value != null)
                {
                    routing.Description = row.Cells["Description"].Value.ToString();
                }

                if (row.Cells["rNotes"].Value != null)
                {
                    routing.Notes = row.Cells["rNotes"].Value.ToString();
                }
                    

                if (row.Cells["Prog_No"].Value != null)
                {
                    routing.Prog_No = row.Cells["Prog_No"].Value.ToString();
                }
                    

                if (row.Cells["Tool_No"].Value != null)
                {
                    routing.Tool_No = row.Cells["Tool_No"].Value.ToString();
                }
                    

                bool useRouting = false;
                // The Use_Routing column is hidden but still bound to "Use", so its value is
                // saved.
                bool.TryParse(row.Cells["Use_Routing"].Value.ToString(), out useRouting);
                routing.Use_Routing = useRouting;
                double decValue = 0;
                double.TryParse(row.Cells["Prog_Mins"].Value.ToString(), out decValue);
                routing.Prog_Minutes = decValue;
                decValue = 0;
                double.TryParse(row.Cells["Set_Mins"].Value.ToString(), out decValue);
                routing.Set_Minutes = decValue;
                decValue = 0;
                double.TryParse(row.Cells["Run_Mins"].Value.ToString(), out decValue);
                routing.Run_Minutes = decValue;
               

                if (row.Cells["Work_Centre"] != null && row.Cells["Work_Centre"].Value != System.DBNull.Value)
                {
                    routing.Work_Center_ID = row.Cells["Work_Centre"].Value.ToString();
                }

                decValue = 0;
                double.TryParse(row.Cells["Hourly_Rate"].Value.ToString(), out decValue);
                routing.Hourly_Rate = decValue;

                decValue = 0;
                double.TryParse(row.Cells["Eco_Qty_Low"].Value.ToString(), out decValue);
                routing.Eco_Qty_Low = decValue;

                decValue = 0;
                double.TryParse(row.Cells["Eco_Qty_High"].Value.ToString(), out decValue);
                routing.Eco_Qty_High = decValue;

                // An empty Piece_Work cell is saved as false.
                if (row.Cells["Piece_Work"].Value != DBNull.Value)
                {
                    routing.Piece_Work = Convert.ToBoolean(row.Cells["Piece_Work"].Value);
                }
                else
                {
                    routing.Piece_Work = false;
                }
                
                
                Session.DefaultSession.Save(routing);
                // Writes the generated id back so later edits update this record instead of
                // creating another.
                row.Cells["Routing_ID"].Value = routing.Routing_ID;
            }
            else
            {
                // Shown when the key lookup finds no record for the row's id.
                MessageBox.Show("Line item X cannot be updated, it may no longer exist");
            }
            
        }

        /// <summary>
        /// Shades the whole row by work centre code; codes not listed turn white, and a null value
        /// leaves the current colour.
        /// </summary>
        private void colorRow(DataGridViewRow row)
        {
            //colour code row according to work centre
            if (row.Cells["Work_Centre"].Value != null)
            {
                switch (row.Cells["Work_Centre"].Value.ToString())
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
        /// Deletes the stored record before the grid removes the row; rows with no id were never
        /// saved and need nothing removed.
        /// </summary>
        private void dgvProductRouting_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Cells["Routing_ID"].Value != null && e.Row.Cells["Routing_ID"].Value.ToString() != "")
            {
                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductionOrderRoutingRoutings WHERE Routing_ID = " + Convert.ToInt32(e.Row.Cells["Routing_ID"].Value).ToString());
            }
        }

        private void frmEstimatingAlternativeRoutings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Committing a pending edit raises CellEndEdit, which saves that row before the form
            // closes.
            dgvProductRouting.EndEdit();
        }

        private void dgvProductRouting_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            changesMade = true;
        }

        /// <summary>
        /// Also run by hand from the Down key handler with a null sender. Prefills the new row from
        /// parentRow, commits it into the bound table, then saves it so it gets an id. Any
        /// exception, such as a missing parent column, is swallowed and leaves the row unsaved.
        /// </summary>
        private void dgvProductRouting_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {

            try
            {
                e.Row.Cells["Description"].Value = parentRow["Description"];
                e.Row.Cells["rNotes"].Value = parentRow["Notes"];
                e.Row.Cells["Prog_No"].Value = parentRow["Prog_No"];
                e.Row.Cells["Tool_No"].Value = parentRow["Tool_No"];
                e.Row.Cells["Prog_Mins"].Value = parentRow["Prog_Minutes"];
                e.Row.Cells["Set_Mins"].Value = parentRow["Set_Minutes"];
                e.Row.Cells["Run_Mins"].Value = parentRow["Run_Minutes"];
                e.Row.Cells["Work_Centre"].Value = parentRow["Work_Centre"];
                e.Row.Cells["Hourly_Rate"].Value = parentRow["Hourly_Rate"];

                ((CurrencyManager)this.dgvProductRouting.BindingContext[this.dgvProductRouting.DataSource, this.dgvProductRouting.DataMember]).EndCurrentEdit();
                saveRoutingLineItem(e.Row);
            }
            catch (Exception)
            {
            }
            
        }

        /// <summary>
        /// Builds a cost table with one column per routing row that has Eco_Qty_High and one row
        /// per quantity from 1 to the highest Eco_Qty_High. Example: rows 1-10 on REM and 11-50 on
        /// MFR give columns "1 - 10 (REM)" and "11 - 50 (MFR)" and 50 quantity rows; each column is
        /// costed over all 50 quantities, not only its own range.
        /// </summary>
        private void loadAlternativeCalculationsGrid()
        {
            // Rows go before columns; the grid's columns are cleared too, so calcQty is added back
            // for the Qty column.
            this.dtCalcGrid.Rows.Clear();
            this.dtCalcGrid.Columns.Clear();
            this.dgvBestWorkCentreCalcs.Columns.Clear();

            this.dgvBestWorkCentreCalcs.Columns.Add(this.calcQty);
            this.dtCalcGrid.Columns.Add("Qty", typeof(double));

            double dblColQty = 0;
            double dblTempQty = 0;

            foreach (DataGridViewRow row in dgvProductRouting.Rows)
            {
                if (!row.IsNewRow)
                {
                    if (row.Cells["Eco_Qty_High"].Value != DBNull.Value)
                    {
                        if (double.TryParse(row.Cells["Eco_Qty_High"].Value.ToString(), out dblTempQty))
                        {
                            if (dblTempQty > dblColQty)
                            {
                                dblColQty = dblTempQty;
                            }
                        }
                        // The header text combines the range and the work centre. The cost loop
                        // writes to these columns by position, in the same row order.
                        string colName = row.Cells["Eco_Qty_Low"].Value.ToString() + 
                            " - " + 
                            row.Cells["Eco_Qty_High"].Value.ToString() +
                            " (" + row.Cells["Work_Centre"].Value.ToString() + ")";
                        // Rows with the same range and work centre get "*" appended until the name
                        // is unique, e.g. a second "1 - 10 (REM)" becomes "1 - 10 (REM)*".
                        while (this.dtCalcGrid.Columns.Contains(colName))
                        {
                            colName += "*";
                        }
                        this.dtCalcGrid.Columns.Add(colName, typeof(double));
                    }
                    
                }
            }

            // Every column except Qty is right aligned and shown with two decimals.
            foreach (DataGridViewColumn col in this.dgvBestWorkCentreCalcs.Columns)
            {
                if (col != this.calcQty)
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.DefaultCellStyle.Format = "N2";
                }

            }


            //calculate the values of the table up to the highest quantity from each work centre calc
            for (int i = 1; i <= dblColQty; i++)
            {
                // The loop runs for whole quantities only; a fractional highest value is cut down,
                // and no Eco_Qty_High above 0 gives no rows.
                DataRow workingRow = this.dtCalcGrid.NewRow();

                workingRow["Qty"] = i;
                // Starts at 1 to skip the Qty column, and advances only for rows passing the same
                // DBNull test that created the columns, so each cost lands under its own header.
                int colIndex = 1;
                foreach (DataGridViewRow row in dgvProductRouting.Rows)
                {

                    if (!row.IsNewRow)
                    {
                        if (row.Cells["Eco_Qty_High"].Value != DBNull.Value)
                        {
                            double totalCost = 0;
                            const int MIN_TO_HOURS = 60;
                            double progMins = 0;
                            double setMins = 0;
                            double runMins = 0;
                            double hourlyRate = 0;
                            // The quantity stands in for the batch size: set and programming
                            // minutes count once, run minutes once per piece.
                            double BATCH_QTY = i;



                            if (row.Cells["Hourly_Rate"].Value != null)
                            {
                                double.TryParse(row.Cells["Hourly_Rate"].Value.ToString(), out hourlyRate);
                                hourlyRate /= MIN_TO_HOURS;
                            }

                            if (row.Cells["Prog_Mins"].Value != null)
                            {
                                double.TryParse(row.Cells["Prog_Mins"].Value.ToString(), out progMins);
                            }

                            if (row.Cells["Set_Mins"].Value != null)
                            {
                                double.TryParse(row.Cells["Set_Mins"].Value.ToString(), out setMins);
                            }

                            if (row.Cells["Run_Mins"].Value != null)
                            {
                                double.TryParse(row.Cells["Run_Mins"].Value.ToString(), out runMins);
                            }


                            totalCost = ((progMins + setMins) * hourlyRate) + (runMins * hourlyRate * BATCH_QTY);


                            // Rounded to two decimals so equal costs compare equal when the
                            // cheapest cell is chosen.
                            workingRow[colIndex++] = 
                                Math.Round(totalCost, 2);
                        }
                    }
                }
                this.dtCalcGrid.Rows.Add(workingRow);
            }

            // Marks the cheapest routing for each quantity: first the minimum across the cost
            // columns is found, then every cell at that value is shaded light green and the others
            // light gray, so ties are all shaded.
            foreach (DataGridViewRow row in dgvBestWorkCentreCalcs.Rows)
            {
                // find the lowest value in the row
                double dblLowestvalue = 1e18;
                foreach (DataGridViewColumn col in dgvBestWorkCentreCalcs.Columns)
                {
                    if (col != this.dgvBestWorkCentreCalcs.Columns["calcQty"])
                    {
                        if ((double)this.dgvBestWorkCentreCalcs.Rows[row.Index].Cells[col.Index].Value < dblLowestvalue)
                        {
                            dblLowestvalue = (double)this.dgvBestWorkCentreCalcs.Rows[row.Index].Cells[col.Index].Value;
                        }
                    }

                }
                // colour the lowest value(s)
                foreach (DataGridViewColumn col in dgvBestWorkCentreCalcs.Columns)
                {
                    if (col != dgvBestWorkCentreCalcs.Columns["calcQty"])
                    {
                        if ((double)this.dgvBestWorkCentreCalcs.Rows[row.Index].Cells[col.Index].Value <= dblLowestvalue)
                        {
                            this.dgvBestWorkCentreCalcs.Rows[row.Index].Cells[col.Index].Style.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            this.dgvBestWorkCentreCalcs.Rows[row.Index].Cells[col.Index].Style.BackColor = Color.LightGray;
                        }
                    }
                }
            }



        }

        /// <summary>
        /// F11 copies the values from the row above into the current row through the shared grid
        /// helper.
        /// </summary>
        private void dgvProductRouting_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11)
            {
                DataGridViewFunctions.copyAboveCellValues(dgvProductRouting, dgvProductRouting.CurrentCell);
            }
        }

        /// <summary>
        /// Pressing Down on an empty grid or on the last displayed row inserts a row through the
        /// helper and then prefills and saves it like a user added row.
        /// </summary>
        private void dgvProductRouting_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // With no rows, the count test short-circuits, so CurrentRow is not read.
                if (dgvProductRouting.Rows.Count == 0 || dgvProductRouting.CurrentRow.Index == dgvProductRouting.Rows.GetLastRow(DataGridViewElementStates.Displayed))
                {
                    DataGridViewFunctions.insertDataGridViewRow(dgvProductRouting);
                    dgvProductRouting_UserAddedRow(null, new DataGridViewRowEventArgs(dgvProductRouting.Rows[dgvProductRouting.Rows.Count - 1]));
                }
            }
            
        }

        /// <summary>
        /// The main routing's id is read before the copy is saved, so the delete that follows
        /// removes the previous main routing and not the new copy. The chosen alternative record
        /// itself is kept.
        /// </summary>
        private void dgvProductRouting_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == this.dgvProductRouting.Columns[Use.Name].Index)
            {
                object routingID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Routing_ID FROM tblProductionOrderRoutingRoutings WHERE Alternative <> 1 AND PRO_ID = "
                    + pro_ID + " AND Stage = " + stage);

                tblProductionOrderRoutingRoutings oldRouting = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingRoutings>(Convert.ToInt32(dgvProductRouting.Rows[e.RowIndex].Cells[Routing_ID.Name].Value.ToString()));

                if (oldRouting != null)
                {
                    tblProductionOrderRoutingRoutings newRouting = new tblProductionOrderRoutingRoutings();
                    foreach (DevExpress.Xpo.Metadata.XPMemberInfo mi in oldRouting.ClassInfo.OwnMembers)
                    {
                        if (!mi.IsAutoGenerate)
                            newRouting.SetMemberValue(mi.Name, oldRouting.GetMemberValue(mi.Name));
                    }

                    // The copy becomes the main routing for this order and stage.
                    newRouting.Alternative = false;
                    newRouting.Save();
                    if (routingID != null && routingID != DBNull.Value)
                    {
                        Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductionOrderRoutingRoutings WHERE Routing_ID = " + routingID.ToString());
                    }
                }
                // The form closes after any click in the Use column, whether or not a copy was
                // made.
                this.Close();
            }
        }
    }
}
