/*
 * Lets the user maintain alternative routings for one quote line, stage and sub-level, each
 * covering an economic quantity band, and compare their costs quantity by quantity. The load
 * handler fills the work centre drop-down, then loadRoutingDetails reads the alternative routings
 * into dtProductRouting, binds it to the upper grid and works out each row's totals. Each finished
 * cell edit recalculates the row, saves it straight back through the default session and rebuilds
 * the lower comparison grid, which shows the cost at every quantity from 1 up to the highest band
 * limit. Pressing a row's Use button copies that alternative in as the line's main routing and
 * closes the form.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Xpo;

using Database_Objects;

#endregion

namespace NORNEREN.RalvimexCustomForms
{
	///
	/// Description of frmEstimatingAlternativeRoutings.
	///
	public partial class frmEstimatingAlternativeRoutings : Form
	{
		/// <summary>
		/// Source row whose Description, Notes, timings, work centre and rate prefill each newly
		/// added routing row.
		/// </summary>
		System.Data.DataRow parentRow;
		/// <summary>
		/// Backing table for the upper grid; its column names match the DataPropertyName values of
		/// the designer columns.
		/// </summary>
		System.Data.DataTable dtProductRouting = new System.Data.DataTable();
		private string productCode = "";
		/// <summary>
		/// Work centre choices for the combo column; stays null if the load query fails.
		/// </summary>
		System.Collections.Generic.ICollection<Database_Objects.tblCMBWorkCentres> routingWorkCentres;
		private int quoteDetailID;
		private int stage;
		
		/// <summary>
		/// Backing table for the comparison grid; its columns are rebuilt on every recalculation.
		/// </summary>
		DataTable dtCalcGrid = new DataTable();
		
		/// <summary>
		/// Set on any cell value change and cleared after a full load.
		/// </summary>
		bool changesMade;
		bool subLevel;
		
		/// <summary>
		/// The quote detail ID, stage and sub-level passed in scope both the rows loaded and the
		/// rows saved.
		/// </summary>
		public frmEstimatingAlternativeRoutings(System.Data.DataRow row, int Quote_Detail_ID, string Product_Code, int Stage, bool Sub_Level)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			parentRow = row;
			quoteDetailID = Quote_Detail_ID;
			productCode = Product_Code;
			stage = Stage;
			subLevel = Sub_Level;
			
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
			
			// Turning off auto-generation keeps only the designer columns, which bind to the table
			// by DataPropertyName.
			dgvProductRouting.AutoGenerateColumns = false;
			dgvBestWorkCentreCalcs.DataSource = dtCalcGrid;
		}
		
		void FrmEstimatingAlternativeRoutingsLoad(object sender, EventArgs e)
		{
			try{
				// Only work centres flagged Direct are offered; each is shown as code plus
				// description but stored by its code.
				routingWorkCentres = DevExpress.Xpo.Session.DefaultSession.GetObjectsFromQuery<tblCMBWorkCentres>("SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription' FROM tblWorkCentres WHERE Direct = 1");
			} catch(Exception ex){
				System.Windows.Forms.MessageBox.Show("Can't load routing Work Centres!" + Environment.NewLine + ex.Message);
			}
			// If the query failed this assigns null, so the combo has no choices but the routings
			// still load.
			Work_Centre.DataSource = routingWorkCentres;
			Work_Centre.DisplayMember = "CodeDescription";
			Work_Centre.ValueMember = "WC_Code";
			
			loadRoutingDetails();
		}
		
		/// <summary>
		/// Rebuilds the upper grid from the database and computes the totals for each row.
		/// </summary>
		void loadRoutingDetails()
		{
			dtProductRouting.Rows.Clear();
			
			using(Session connXpo = new Session())
			{
				connXpo.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
				
				XPCollection<tblQuoteEstimationRoutings> routingCollection = new XPCollection<tblQuoteEstimationRoutings>(connXpo);
				// The boolean subLevel is written into the criteria as its text form, True or
				// False, inside quotes.
				routingCollection.CriteriaString = "Quote_Detail_ID = " + quoteDetailID + " AND Stage = " + stage + " AND Alternative = 1 And Sub_Level = '" + subLevel + "'";
				using (routingCollection)
				{
					routingCollection.Load();
					foreach(tblQuoteEstimationRoutings routing in routingCollection)
					{
						System.Data.DataRow routingRow = dtProductRouting.NewRow();
						routingRow["Routing_ID"] = routing.Routing_ID;
						routingRow["Stage"] = routing.Stage;
						routingRow["Eco_Qty_Low"] = routing.Eco_Qty_Low;
						routingRow["Eco_Qty_High"] = routing.Eco_Qty_High;
						routingRow["Use"] = routing.Use_Routing;
						routingRow["Description"] = routing.Description;
						routingRow["Tool_No"] = routing.Tool_No;
						routingRow["Prog_No"] = routing.Prog_No;
						routingRow["Notes"] = routing.Notes;
						routingRow["Prog_Minutes"] = routing.Prog_Minutes;
						routingRow["Set_Minutes"] = routing.Set_Minutes;
						routingRow["Run_Minutes"] = routing.Run_Minutes;
						routingRow["Work_Center"] =  routing.Work_Center_ID;
						routingRow["Hourly_Rate"] = routing.Hourly_Rate;
						routingRow["Piece_Work"] = routing.Piece_Work;
						// The totals are placeholders; calcRoutingTotals fills them once the table
						// is bound.
						routingRow["Total_Hours"] = 0;
						routingRow["Total_Cost"] = 0;
						dtProductRouting.Rows.Add(routingRow);
					}
				}
			}
			// Binding must come before the loop below, which works on grid rows rather than table
			// rows.
			dgvProductRouting.DataSource = dtProductRouting;
			
			foreach(DataGridViewRow dvr in dgvProductRouting.Rows){
				if(dvr.IsNewRow == false)
				{
					colorRow(dvr);
					calcRoutingTotals(dvr);
				}
			}
			
			// Cleared last, because filling and recalculating the rows raises CellValueChanged and
			// would otherwise leave it set.
			changesMade = false;
		}
		
		/// <summary>
		/// Works out the row's cost at its low band quantity and its total hours, then rebuilds the
		/// comparison grid, so a full load rebuilds that grid once per row.
		/// </summary>
		void calcRoutingTotals(DataGridViewRow row)
		{
			double totalCost = 0;
			double progMins = 0;
			double setMins = 0;
			double runMins = 0;
			double hourlyRate = 0;
			// Defaults to 1 so a row with no low quantity is costed for a single piece.
			double ecoQtyLow = 1;
	        	                        
			if(row.Cells["Hourly_Rate"].Value != null){
				double.TryParse(row.Cells["Hourly_Rate"].Value.ToString(), out hourlyRate);
				hourlyRate = hourlyRate/60; //rate as passed is per hour, convert here to minutes.
			}
			if(row.Cells["Prog_Mins"].Value != null){
				double.TryParse(row.Cells["Prog_Mins"].Value.ToString(), out progMins);
			}
			if(row.Cells["Set_Mins"].Value != null){
				double.TryParse(row.Cells["Set_Mins"].Value.ToString(), out setMins);
			}
			if(row.Cells["Run_Mins"].Value != null){
				double.TryParse(row.Cells["Run_Mins"].Value.ToString(), out runMins);
			}
			if(row.Cells[Eco_Qty_Low.Name].Value != null){
				double.TryParse(row.Cells[Eco_Qty_Low.Name].Value.ToString(), out ecoQtyLow);
			}
				
			// Programming and setting are one-off minutes, and run minutes scale with the
			// quantity. With 30 per hour (0.5 per minute), prog 10, set 20, run 2 and low quantity
			// 5, the cost is 30 x 0.5 + 2 x 0.5 x 5 = 20.
			totalCost = ((progMins + setMins) * hourlyRate) + (runMins * hourlyRate * ecoQtyLow);
			
			// For the same example this gives (10 + 20 + 2 x 5) / 60 = 0.67 hours.
			double totalHours = (Convert.ToDouble(progMins) + Convert.ToDouble(setMins) + (Convert.ToDouble(runMins) * ecoQtyLow))/60;
			row.Cells["Total_Hours"].Value = Math.Round(totalHours,2);
			row.Cells["Total_Cost"].Value = totalCost;
			
			loadAlternativeCalculationsGrid();
		}
		
		/// <summary>
		/// Fills in the work centre's rate before the totals run, so the new rate is used, and
		/// saves the row after every edit of any column.
		/// </summary>
		void DgvProductRoutingCellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == dgvProductRouting.Columns["Work_Centre"].Index) // Work_Centre combo box changed - update linked item Hourly_Rate.
			{
				if(dgvProductRouting.Rows[e.RowIndex].Cells["Work_Centre"].Value != DBNull.Value){
					// Looks up the chosen work centre by its code and copies its hourly rate and
					// standard operation description into the row.
					tblWorkCentres workCentre = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblWorkCentres>(dgvProductRouting.Rows[e.RowIndex].Cells["Work_Centre"].Value.ToString());
					dgvProductRouting.Rows[e.RowIndex].Cells["Hourly_Rate"].Value = workCentre.Hourly_Rate;
					dgvProductRouting.Rows[e.RowIndex].Cells["Description"].Value = workCentre.Std_Op_Description;
				}else{
					// Clearing the work centre zeroes the rate, so the row's cost falls back to
					// zero.
					dgvProductRouting.Rows[e.RowIndex].Cells["Hourly_Rate"].Value = 0;
				}
			}
			
			if(e.ColumnIndex == dgvProductRouting.Columns["Use_Routing"].Index || e.ColumnIndex == dgvProductRouting.Columns["Prog_Mins"].Index || e.ColumnIndex == dgvProductRouting.Columns["Set_Mins"].Index || e.ColumnIndex == dgvProductRouting.Columns["Run_Mins"].Index || e.ColumnIndex == dgvProductRouting.Columns["Work_Centre"].Index || e.ColumnIndex == dgvProductRouting.Columns["Eco_Qty_Low"].Index || e.ColumnIndex == dgvProductRouting.Columns["Eco_Qty_High"].Index){
				calcRoutingTotals(dgvProductRouting.Rows[e.RowIndex]);
			}
			
			if(e.ColumnIndex == dgvProductRouting.Columns["Work_Centre"].Index){
				colorRow(dgvProductRouting.Rows[e.RowIndex]);
			}
			
			saveRoutingLineItem(dgvProductRouting.Rows[e.RowIndex]);
		}
		
		/// <summary>
		/// Inserts a new record when the row has no Routing_ID yet, otherwise updates the stored
		/// one; either way it is flagged as an alternative under this form's quote line, stage and
		/// sub-level.
		/// </summary>
		void saveRoutingLineItem(DataGridViewRow row)
		{
			
			tblQuoteEstimationRoutings routing;
			
			if(row.Cells["Routing_ID"].Value == null || row.Cells["Routing_ID"].Value.ToString() == ""){
				routing = new tblQuoteEstimationRoutings();
			}else{
				// Returns null when the record has gone, which leads to the message at the end.
				routing = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblQuoteEstimationRoutings>(Convert.ToInt32(row.Cells["Routing_ID"].Value));
			}
			
			if(routing != null){
				routing.Quote_Detail_ID = quoteDetailID;
				routing.Alternative = true;
				routing.Sub_Level = subLevel;
				routing.Stage = stage;
				if(row.Cells["Description"].Value != null){routing.Description = row.Cells["Description"].Value.ToString();}
				if(row.Cells["rNotes"].Value != null){routing.Notes = row.Cells["rNotes"].Value.ToString();}
				if(row.Cells["Prog_No"].Value != null){routing.Prog_No = row.Cells["Prog_No"].Value.ToString();}
				if(row.Cells["Tool_No"].Value != null){routing.Tool_No = row.Cells["Tool_No"].Value.ToString();}
				
				bool val = false;
				// TryParse leaves false or zero when a cell's text does not parse, so bad input is
				// stored as 0 rather than rejected.
				bool.TryParse(row.Cells["Use_Routing"].Value.ToString(), out val);
				routing.Use_Routing = val;
				
				double val2 = 0;
				double.TryParse(row.Cells["Prog_Mins"].Value.ToString(), out val2);
				routing.Prog_Minutes = val2;
				
				val2 = 0;
				double.TryParse(row.Cells["Set_Mins"].Value.ToString(), out val2);
				routing.Set_Minutes = val2;
				
				val2 = 0;
				double.TryParse(row.Cells["Run_Mins"].Value.ToString(), out val2);
				routing.Run_Minutes = val2;
				
				if(row.Cells["Work_Centre"] != null && row.Cells["Work_Centre"].Value != DBNull.Value){
					routing.Work_Center_ID = row.Cells["Work_Centre"].Value.ToString();
				}
				val2 = 0;
				double.TryParse(row.Cells["Hourly_Rate"].Value.ToString(), out val2);
				routing.Hourly_Rate = val2;
				
				val2 = 0;
				double.TryParse(row.Cells["Eco_Qty_Low"].Value.ToString(), out val2);
				routing.Eco_Qty_Low = val2;
				
				val2 = 0;
				double.TryParse(row.Cells["Eco_Qty_High"].Value.ToString(), out val2);
				routing.Eco_Qty_High = val2;
				
				if (row.Cells["Piece_Work"].Value != DBNull.Value) {
					routing.Piece_Work = Convert.ToBoolean(row.Cells["Piece_Work"].Value);
				}else {
					routing.Piece_Work = false;
				} 
				
				Session.DefaultSession.Save(routing);
				// Writing the new key back means later edits to this row update the same record
				// instead of inserting another.
				row.Cells["Routing_ID"].Value = routing.Routing_ID;
			}else{
				MessageBox.Show("Line item X cannot be updated, it may no longer exist");
			}
		}
		
		/// <summary>
		/// Picks a row background from the text of the cell at column position 4; unlisted text
		/// gives white and a null cell leaves the colour as it was.
		/// </summary>
		void colorRow(DataGridViewRow row)
		{
			
			if(row.Cells[4].Value != null){
				switch (row.Cells[4].Value.ToString()){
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
					default :
						row.DefaultCellStyle.BackColor = Color.White;
						break;
				}
			}
		}

		/// <summary>
		/// Removes the stored record when the user deletes a row; rows never saved have no
		/// Routing_ID and are skipped.
		/// </summary>
		void DgvProductRoutingUserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			tblQuoteEstimationRoutings routing = null;
			if(e.Row.Cells["Routing_ID"].Value != null && e.Row.Cells["Routing_ID"].Value.ToString() != ""){
				routing = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblQuoteEstimationRoutings>(Convert.ToInt32(e.Row.Cells["Routing_ID"].Value));
			}
			if(routing != null){
				routing.Delete();
			}
		}

		/// <summary>
		/// Ends any open edit so its value is committed and saved before the band check runs.
		/// </summary>
		void frmEstimatingAlternativeRoutings_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(dgvProductRouting.IsCurrentCellInEditMode){
				dgvProductRouting.EndEdit();
			}
			
			foreach(DataGridViewRow dvr in dgvProductRouting.Rows){
				if(dvr.IsNewRow == false){
					// Each row's high quantity plus one must equal the next row's low quantity;
					// bands 1-10 then 11-50 pass, 1-10 then 12-50 show the message. Only the first
					// gap is reported and the close is not cancelled.
					if(dgvProductRouting.Rows.Count > 1){
						if(dvr.Index < dgvProductRouting.RowCount - 1){
							double lowValue = 0;
							double nextLowValue = 0;
							double.TryParse(dgvProductRouting.Rows[dvr.Index+1].Cells["Eco_Qty_Low"].Value.ToString(), out nextLowValue);
							double.TryParse(dvr.Cells["Eco_Qty_High"].Value.ToString(), out lowValue);
							if(nextLowValue != lowValue + 1){
								MessageBox.Show("Please note, there is an anomaly in the low/high bands.");
								return;
							}
						}
					}
				}
			}
		}

		void DgvProductRoutingCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			changesMade = true;
		}

		/// <summary>
		/// Also called directly by the Down key handler. A missing column in parentRow throws and
		/// is swallowed, so the fields after it keep their defaults.
		/// </summary>
		void DgvProductRoutingUserAddedRow(object sender, DataGridViewRowEventArgs e)
		{
			try{
				e.Row.Cells["Description"].Value = parentRow["Description"];
				e.Row.Cells["rNotes"].Value = parentRow["Notes"];
				e.Row.Cells["Prog_No"].Value = parentRow["Prog_No"];
				e.Row.Cells["Tool_No"].Value = parentRow["Tool_No"];
				e.Row.Cells["Prog_Mins"].Value = parentRow["Prog_Mins"];
				e.Row.Cells["Set_Mins"].Value = parentRow["Set_Mins"];
				e.Row.Cells["Run_Mins"].Value = parentRow["Run_Mins"];
				e.Row.Cells["Work_Centre"].Value = parentRow["Work_Centre"];
				e.Row.Cells["Hourly_Rate"].Value = parentRow["Hourly_Rate"];
			}catch(Exception){}
		}
		
		/// <summary>
		/// Builds a table with a Qty column plus one cost column per routing row that has a high
		/// quantity, then one row per whole quantity from 1 to the largest high quantity, and marks
		/// the cheapest routing at each quantity.
		/// </summary>
		void loadAlternativeCalculationsGrid()
		{
			dtCalcGrid.Rows.Clear();
			dtCalcGrid.Columns.Clear();
			dgvBestWorkCentreCalcs.Columns.Clear();
			// The designer's calcQty column is put back after the clear; it binds to the table's
			// Qty column by its DataPropertyName.
			dgvBestWorkCentreCalcs.Columns.Add(calcQty);
			dtCalcGrid.Columns.Add("Qty", typeof(double));
			double cellValue = 0;
			double maxQty = 0;

			foreach(DataGridViewRow dvr in dgvProductRouting.Rows){
				if(dvr.IsNewRow == false && dvr.Cells["Eco_Qty_High"].Value != DBNull.Value){
					if(double.TryParse(dvr.Cells["Eco_Qty_High"].Value.ToString(), out cellValue)){
						if(cellValue > maxQty){
							// maxQty becomes the largest high quantity of any row, which sets how
							// many quantity rows are built.
							maxQty = cellValue;
						}
					}
					// The header text combines the band and the work centre; a repeated one is marked
					// with "*". The cost loop below writes to these columns by position, in the same
					// row order.
					string colName = dvr.Cells["Eco_Qty_Low"].Value.ToString() + " - " + dvr.Cells["Eco_Qty_High"].Value.ToString() + " (" + dvr.Cells["Work_Centre"].Value.ToString() + ")";
					// For bands 1-10 and 11-50 on one centre A the columns are "1 - 10 (A)" and
					// "11 - 50 (A)"; a second "1 - 10 (A)" becomes "1 - 10 (A)*".
					while(dtCalcGrid.Columns.Contains(colName)){
						colName += "*";
					}
					dtCalcGrid.Columns.Add(colName, typeof(double));
				}
			}

			// The bound grid has generated a column for each table column added above; all but Qty
			// get right alignment and two decimals.
			foreach(DataGridViewColumn dcolumn in dgvBestWorkCentreCalcs.Columns){
				if(dcolumn != calcQty){
					dcolumn.DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleRight;
					dcolumn.DefaultCellStyle.Format="N2";
				}
			}
			
			int x = 0;

			// The loop stops at the largest whole number not above maxQty, so a high quantity of
			// 50.5 gives rows 1 to 50, and a maxQty below 1 gives no rows.
			for(x = 1; x <= maxQty; x++){
				DataRow dr = dtCalcGrid.NewRow();
				dr["Qty"] = x;
				// Starts at 1 because column 0 is Qty; the rows are visited in the same order and
				// with the same filter as when the columns were made, so each cost lands under its
				// own routing.
				int colIndex = 1;

				foreach(DataGridViewRow drow in dgvProductRouting.Rows){
					if(drow.IsNewRow == false && drow.Cells["Eco_Qty_High"].Value != DBNull.Value){
						double totalCost = 0;
						double progMins = 0;
						double setMins = 0;
						double runMins = 0;
						double hourlyRate = 0;

						if(drow.Cells["Hourly_Rate"].Value != null){
							double.TryParse(drow.Cells["Hourly_Rate"].Value.ToString(), out hourlyRate);
							hourlyRate = hourlyRate/60; //rate as passed is per hour, convert here to minutes.
						}
						if(drow.Cells["Prog_Mins"].Value != null){
							double.TryParse(drow.Cells["Prog_Mins"].Value.ToString(), out progMins);
						}
						if(drow.Cells["Set_Mins"].Value != null){
							double.TryParse(drow.Cells["Set_Mins"].Value.ToString(), out setMins);
						}
						if(drow.Cells["Run_Mins"].Value != null){
							double.TryParse(drow.Cells["Run_Mins"].Value.ToString(), out runMins);
						}

						// Same formula as calcRoutingTotals, but with the row's quantity in place
						// of the low band quantity.
						totalCost = ((progMins + setMins) * hourlyRate) + (runMins * hourlyRate * x);

						dr[colIndex++] = Math.Round(totalCost, 2);
					}
				}
				dtCalcGrid.Rows.Add(dr);
			}

			foreach(DataGridViewRow dvr in dgvBestWorkCentreCalcs.Rows){
				// A large starting value that any real cost undercuts, so the first cost compared
				// becomes the minimum.
				double minValue = 1e18;
				foreach(DataGridViewColumn dcol in dgvBestWorkCentreCalcs.Columns){
					if(dcol != dgvBestWorkCentreCalcs.Columns["calcQty"]){
						if((double)dgvBestWorkCentreCalcs.Rows[dvr.Index].Cells[dcol.Index].Value < minValue){
							minValue = (double)dgvBestWorkCentreCalcs.Rows[dvr.Index].Cells[dcol.Index].Value;
						}
					}
				}
				foreach(DataGridViewColumn dcol in dgvBestWorkCentreCalcs.Columns){
					if(dcol != dgvBestWorkCentreCalcs.Columns["calcQty"]){
						// Using <= marks every column that ties for the lowest cost green; the
						// others turn grey.
						if((double)dgvBestWorkCentreCalcs.Rows[dvr.Index].Cells[dcol.Index].Value <= minValue){
							dgvBestWorkCentreCalcs.Rows[dvr.Index].Cells[dcol.Index].Style.BackColor = Color.LightGreen;
						}else{
							dgvBestWorkCentreCalcs.Rows[dvr.Index].Cells[dcol.Index].Style.BackColor = Color.LightGray;
						}
					}
				}
			}


		} //end of load alternative grid.

		/// <summary>
		/// F11 passes the current cell to the shared helper that copies values from the row above.
		/// </summary>
		void DgvProductRoutingKeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F11){
				NORNEREN.Common_Code.DataGridViewFunctions.copyAboveCellValues(dgvProductRouting, dgvProductRouting.CurrentCell);
			}
		}

		/// <summary>
		/// Pressing Down on the last displayed row, or in an empty grid, appends a row and prefills
		/// it from parentRow as if the user had added it.
		/// </summary>
		void DgvProductRoutingKeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Down){
				if(dgvProductRouting.Rows.Count == 0 || dgvProductRouting.CurrentRow.Index == dgvProductRouting.Rows.GetLastRow(DataGridViewElementStates.Displayed)){
					NORNEREN.Common_Code.DataGridViewFunctions.insertDataGridViewRow(dgvProductRouting);
					DgvProductRoutingUserAddedRow(null, new DataGridViewRowEventArgs(dgvProductRouting.Rows[dgvProductRouting.Rows.Count-1]));
				}
			}
		}

		/// <summary>
		/// Only the Use button column acts; clicking it closes the form, even when the clicked row
		/// has never been saved and nothing is copied.
		/// </summary>
		void DgvProductRoutingCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if(e.ColumnIndex == dgvProductRouting.Columns[Use.Name].Index){
				// Reads the current main routing for this quote line, stage and sub-level before
				// the copy is saved, so the copy is never the record deleted below.
				object existingRouting = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Routing_ID FROM tblQuoteEstimationRoutings WHERE Alternative <> 1 AND Quote_Detail_ID = " + quoteDetailID + " AND Stage = " + stage + " AND Sub_Level = '" + subLevel + "'");
				
				tblQuoteEstimationRoutings hostRouting = null;
				string hostRoutingID = Convert.ToString(dgvProductRouting.Rows[e.RowIndex].Cells[Routing_ID.Name].Value);
				if(hostRoutingID != ""){
					hostRouting = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblQuoteEstimationRoutings>(Convert.ToInt32(hostRoutingID));
				}
				if(hostRouting != null){
					tblQuoteEstimationRoutings copyRouting = new tblQuoteEstimationRoutings();
					// Copies every own member that is not generated, so the copy takes a new key
					// but keeps the other stored values of the alternative.
					foreach(DevExpress.Xpo.Metadata.XPMemberInfo mi in hostRouting.ClassInfo.OwnMembers){
						if(mi.IsAutoGenerate == false){
							copyRouting.SetMemberValue(mi.Name, hostRouting.GetMemberValue(mi.Name));
						}
					}
					// Clearing the flag makes the copy the main routing, while the alternative row
					// itself is kept.
					copyRouting.Alternative = false;
					copyRouting.Save();
					
					if(existingRouting != null && existingRouting != DBNull.Value){
						// The old main routing goes only after the copy has saved, so a failed
						// save leaves the old one in place.
						DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblQuoteEstimationRoutings WHERE Routing_ID = " + Convert.ToInt32(existingRouting));
					}
				}
				
				Close();
			}
		}
	}
}
