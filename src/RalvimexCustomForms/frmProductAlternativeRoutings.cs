/*
 * Lets the user view and edit the alternative routing operations of one product at one stage in a
 * grid, and writes them back when the form closes. On load the work centre list is fetched for the
 * combo column, then the matching routing records are copied from the database into a locally
 * built DataTable that the grid binds to. Cell edits recalculate each row's hours and cost and
 * recolour it by work centre, while any value change sets a flag. On closing, if that flag is set,
 * every grid row is saved one by one through the default session. Deleting a grid row deletes its
 * stored record at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data.Filtering;
using DevExpress.Xpo;

using Database_Objects;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProductAlternativeRoutings : Form
    {
        private DataRow parentRow;
        DataTable dtProductRouting = new DataTable();
        private string productCode = "";
        /// <summary>
        /// Rows for the Work Centre combo column, filled on load; stays unassigned if that query
        /// fails.
        /// </summary>
        ICollection<tblCMBWorkCentres> routingWorkCentres;
        int quoteDetailID;
        int stage;
        /// <summary>
        /// Set by any cell value change and cleared after a reload; closing the form saves only
        /// when it is true.
        /// </summary>
        private bool changesMade = false;

        /// <summary>
        /// Stores the product code and stage that select and stamp every routing record this form
        /// reads and saves.
        /// </summary>
        public frmProductAlternativeRoutings(DataRow row, string Product_Code, int Stage)
        {
            InitializeComponent();
            parentRow = row;
            productCode = Product_Code;
            stage = Stage;

            // We have to control our own data table!
            dtProductRouting.Columns.Add("Routing_ID", typeof(int));
            dtProductRouting.Columns.Add("Product_Code", typeof(string));
            dtProductRouting.Columns.Add("Stage", typeof(int));
            dtProductRouting.Columns.Add("Use", typeof(bool));
            dtProductRouting.Columns.Add("Eco_Qty_Low", typeof(double));
            dtProductRouting.Columns.Add("Eco_Qty_High", typeof(double));
            dtProductRouting.Columns.Add("Description", typeof(string));
            dtProductRouting.Columns.Add("Notes", typeof(string));
            dtProductRouting.Columns.Add("Prog_Minutes", typeof(int));
            dtProductRouting.Columns.Add("Set_Minutes", typeof(int));
            dtProductRouting.Columns.Add("Run_Minutes", typeof(int));
            dtProductRouting.Columns.Add("Work_Center", typeof(string));
            dtProductRouting.Columns.Add("Hourly_Rate", typeof(double));
            dtProductRouting.Columns.Add("Piece_Work", typeof(int));
            dtProductRouting.Columns.Add("Total_Hours", typeof(double));
            dtProductRouting.Columns.Add("Total_Cost", typeof(double));
            dtProductRouting.Columns.Add("Tool_No", typeof(string));
            dtProductRouting.Columns.Add("Prog_No", typeof(string));

            // Without this the grid would add its own columns for every DataTable column; only the
            // designer columns, matched by DataPropertyName, should show.
            dgvProductRouting.AutoGenerateColumns = false;
        }

        private void frmEstimatingAlternativeRoutings_Load(object sender, EventArgs e)
        {
            try
            {
                // Only work centres with Direct = 1 are offered; each item shows "code -
                // description" and stores the code.
                routingWorkCentres = Session.DefaultSession.GetObjectsFromQuery<tblCMBWorkCentres>("SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription' FROM tblWorkCentres WHERE Direct = 1");
            }
            catch (Exception ex)
            {
                // The error is reported and loading carries on, so the grid still opens.
                MessageBox.Show("Can't load routing Work Centres!" + Environment.NewLine + ex.Message);
            }
            // The combo source is set before the rows are bound so each stored Work_Center code
            // can be matched to a WC_Code value.
            Work_Centre.DataSource = routingWorkCentres;
            Work_Centre.DisplayMember = "CodeDescription";
            Work_Centre.ValueMember = "WC_Code";
            loadRoutingDetails();
        }

        /// <summary>
        /// Rebuilds the grid from the database: clears the local table, copies in the stored rows,
        /// binds, then colours and totals each row.
        /// </summary>
        private void loadRoutingDetails()
        {
            dtProductRouting.Rows.Clear();
            // A separate session is opened for the read and disposed afterwards, since the values
            // are copied into the DataTable and the objects are not kept.
            Session session = new Session();
            session.ConnectionString = XpoDefault.ConnectionString;
            XPCollection<tblProductRoutings> selParentOperation = new XPCollection<tblProductRoutings>(session);
            // Only records flagged Alternative for this product and stage are read, listed by
            // rising Eco_Qty_High.
            selParentOperation.Criteria = CriteriaOperator.Parse("Product_ID = ? AND Stage = ? AND Alternative = 1", productCode, stage);
            selParentOperation.Sorting.Add(new DevExpress.Xpo.SortProperty("Eco_Qty_High", DevExpress.Xpo.DB.SortingDirection.Ascending));
            using (selParentOperation)
            {
                selParentOperation.Load();
                foreach (tblProductRoutings row in selParentOperation)
                {
                    DataRow r = dtProductRouting.NewRow();
                    r["Routing_ID"] = row.Routing_ID;
                    r["Stage"] = row.Stage;
                    r["Eco_Qty_Low"] = row.Eco_Qty_Low;
                    r["Eco_Qty_High"] = row.Eco_Qty_High;
                    r["Use"] = row.Use_Routing;
                    r["Description"] = row.Description;
                    r["Tool_No"] = row.Tool_No;
                    r["Prog_No"] = row.Prog_No;
                    r["Notes"] = row.Notes;
                    r["Prog_Minutes"] = row.Prog_Minutes;
                    r["Set_Minutes"] = row.Set_Minutes;
                    r["Run_Minutes"] = row.Run_Minutes;
                    r["Work_Center"] = row.Work_Center_ID;
                    r["Hourly_Rate"] = row.Hourly_Rate;
                    r["Piece_Work"] = row.Piece_Work;
                    // Totals are not stored; they are zeroed here and computed from the grid cells
                    // once the table is bound.
                    r["Total_Hours"] = 0;
                    r["Total_Cost"] = 0;
                    dtProductRouting.Rows.Add(r);
                }
            }
            session.Dispose();

            dgvProductRouting.DataSource = dtProductRouting;

            foreach (DataGridViewRow row in dgvProductRouting.Rows)
            {
                // The blank new-row placeholder has no data to colour or total.
                if (!row.IsNewRow)
                {
                    colorRow(row);
                    calcRoutingTotals(row);
                }
            }

            // Colouring and totalling write cell values, which raise CellValueChanged, so the flag
            // is cleared last to stop a plain load from counting as an edit.
            changesMade = false;
        }

        /// <summary>
        /// Writes hours and cost for one row from its cells; a null or unparsable cell counts as 0.
        /// </summary>
        private void calcRoutingTotals(DataGridViewRow row)
        {
            double total = 0;
            int progMinutes = 0;
            int setMinutes = 0;
            int runMinutes = 0;
            double hourlyRate = 0;
            double conf = 1;

            if (row.Cells["Hourly_Rate"].Value != null)
            {
                double.TryParse(row.Cells["Hourly_Rate"].Value.ToString(), out hourlyRate);
                // The hourly rate is turned into a per-minute rate because every time cell is in
                // minutes.
                hourlyRate = hourlyRate / 60;
            }

            if (row.Cells["Prog_Mins"].Value != null)
            {
                int.TryParse(row.Cells["Prog_Mins"].Value.ToString(), out progMinutes);
            }
            if (row.Cells["Set_Mins"].Value != null)
            {
                int.TryParse(row.Cells["Set_Mins"].Value.ToString(), out setMinutes);
            }
            if (row.Cells["Run_Mins"].Value != null)
            {
                int.TryParse(row.Cells["Run_Mins"].Value.ToString(), out runMinutes);
            }


            // Example: rate 30.00 per hour gives 0.5 per minute; prog 10, set 20 and run 30
            // minutes give (30 × 0.5) + (30 × 0.5 × 1) = 30.00.
            total = ((progMinutes + setMinutes) * hourlyRate) + (runMinutes * hourlyRate * conf);
            // The sum is a double because conf is a double, so the division is not truncated; the
            // same example gives 60 / 60 = 1.00 hours.
            double total_hour = ((progMinutes + setMinutes) + (runMinutes * conf)) / 60;
            row.Cells["Total_Hours"].Value = Math.Round(total_hour, 2);
            row.Cells["Total_Cost"].Value = total;

        }

        /// <summary>
        /// After an edit, a work centre change pulls in its rate and standard description, and
        /// time, use or work centre changes retotal the row.
        /// </summary>
        private void dgvProductRouting_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvProductRouting.Columns["Work_Centre"].Index)
            {

                if (dgvProductRouting.Rows[e.RowIndex].Cells["Work_Centre"].Value != DBNull.Value)
                {
                    // The combo value is the WC_Code, used here as the work centre's key.
                    tblWorkCentres wc = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(dgvProductRouting.Rows[e.RowIndex].Cells["Work_Centre"].Value.ToString());
                    // The rate must be in the cell before calcRoutingTotals below, which reads it
                    // from the grid.
                    dgvProductRouting.Rows[e.RowIndex].Cells["Hourly_Rate"].Value = wc.Hourly_Rate;
                    dgvProductRouting.Rows[e.RowIndex].Cells["Description"].Value = wc.Std_Op_Description;
                }
                else
                {
                    // Clearing the work centre zeroes the rate, so the row's cost becomes 0.
                    dgvProductRouting.Rows[e.RowIndex].Cells["Hourly_Rate"].Value = 0;
                }
            }
            if (e.ColumnIndex == dgvProductRouting.Columns["Use_Routing"].Index || 
                e.ColumnIndex == dgvProductRouting.Columns["Prog_Mins"].Index || 
                e.ColumnIndex == dgvProductRouting.Columns["Set_Mins"].Index || 
                e.ColumnIndex == dgvProductRouting.Columns["Run_Mins"].Index || 
                e.ColumnIndex == dgvProductRouting.Columns["Work_Centre"].Index)
            {
                calcRoutingTotals(dgvProductRouting.Rows[e.RowIndex]);
            }
            // Colour depends only on the work centre, so other edits leave it as it is.
            if (e.ColumnIndex == dgvProductRouting.Columns["Work_Centre"].Index)
            {
                colorRow(dgvProductRouting.Rows[e.RowIndex]);
            }

        }

        /// <summary>
        /// Writes one grid row to its stored record, creating one when the row has no Routing_ID
        /// yet.
        /// </summary>
        private void saveRoutingLineItem(DataGridViewRow row)
        {
            tblProductRoutings routing;

            if (row.Cells["Routing_ID"].Value == null || row.Cells["Routing_ID"].Value.ToString() == "")
            {
                routing = new tblProductRoutings();
            }
            else
            {
                routing = Session.DefaultSession.GetObjectByKey<tblProductRoutings>(Convert.ToInt32(row.Cells["Routing_ID"].Value));
            }

            // A null here means the row had an ID but no record with that key was found.
            if (routing != null)
            {
                // These three values match the load criteria, so a saved row comes back on the
                // next load.
                routing.Product_ID = productCode;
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
                bool set = false;
                // Each TryParse falls back to 0 or false when the cell text cannot be parsed.
                bool.TryParse(row.Cells["Use_Routing"].Value.ToString(), out set);
                routing.Use_Routing = set;
                int minutes = 0;
                int.TryParse(row.Cells["Prog_Mins"].Value.ToString(), out minutes);
                routing.Prog_Minutes = minutes;
                minutes = 0;
                int.TryParse(row.Cells["Set_Mins"].Value.ToString(), out minutes);
                routing.Set_Minutes = minutes;
                minutes = 0;
                int.TryParse(row.Cells["Run_Mins"].Value.ToString(), out minutes);
                routing.Run_Minutes = minutes;
                if (row.Cells["Work_Centre"] != null && row.Cells["Work_Centre"].Value != DBNull.Value)
                {
                    routing.Work_Center_ID = row.Cells["Work_Centre"].Value.ToString();
                }
                double rate = 0;
                double.TryParse(row.Cells["Hourly_Rate"].Value.ToString(), out rate);
                routing.Hourly_Rate = rate;

                rate = 0;
                double.TryParse(row.Cells["Eco_Qty_Low"].Value.ToString(), out rate);
                routing.Eco_Qty_Low = rate;

                rate = 0;
                double.TryParse(row.Cells["Eco_Qty_High"].Value.ToString(), out rate);
                routing.Eco_Qty_High = rate;

                if (row.Cells["Piece_Work"].Value != DBNull.Value)
                {
                    routing.Piece_Work = Convert.ToBoolean(row.Cells["Piece_Work"].Value);
                }
                else
                {
                    routing.Piece_Work = false;
                }
                

                Session.DefaultSession.Save(routing);
                // The new key is written back so a later save of the same row updates this record
                // instead of adding another.
                row.Cells["Routing_ID"].Value = routing.Routing_ID;
            }
            else
            {
                
                MessageBox.Show("Line item X cannot be updated, it may no longer exist");
            }

        }

        /// <summary>
        /// Sets the row background by work centre code; any other code gives white, and a null cell
        /// leaves the colour unchanged.
        /// </summary>
        private void colorRow(DataGridViewRow row)
        {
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
        /// Deletes the stored record at once, before the close-time save; a row never saved has no
        /// Routing_ID and nothing is deleted.
        /// </summary>
        private void dgvProductRouting_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            tblProductRoutings routing = null;

            if (e.Row.Cells["Routing_ID"].Value != null && e.Row.Cells["Routing_ID"].Value.ToString() != "")
            {
                routing = Session.DefaultSession.GetObjectByKey<tblProductRoutings>(Convert.ToInt32(e.Row.Cells["Routing_ID"].Value));
            }

            if (routing != null)
            {
                routing.Delete();
            }
        }

        private void frmEstimatingAlternativeRoutings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits the cell still being edited so its value is in the grid before rows are
            // saved.
            dgvProductRouting.EndEdit();
            if (changesMade)
            {
                // Every existing row is saved, not just those that changed.
                foreach (DataGridViewRow row in dgvProductRouting.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        saveRoutingLineItem(row);
                    }
                }
            }
        }

        /// <summary>
        /// Any cell change, including values set by code, marks the grid as needing a save.
        /// </summary>
        private void dgvProductRouting_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            changesMade = true;
        }
    }
}
