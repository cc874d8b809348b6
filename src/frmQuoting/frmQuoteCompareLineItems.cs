/*
 * Builds a read-only grid that compares quote lines stage by stage, showing a per-unit cost for
 * each routing or BOM stage, a summed base price and a marked-up unit price. Work starts in the
 * Load handler, which shows the form, then runs loadRecordsCore behind a status label. That method
 * first gathers the distinct stage and work-centre pairs of every line into dtStages, adds one
 * grid column per pair, and fills one row per quote line. It then costs each row in a fixed order:
 * calcRowValues fills the stage cells, calcCalcPrice sums them, and calcUnitPrice applies the
 * markup. Costing picks quantity-banded alternatives and recurses through
 * getCalculatedSubProductBOMUnitPrice for sub-level lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using System.Data;
using System.Drawing;

namespace NORNEREN.frmQuoting
{
	/// <summary>
	/// The grid is bound to dtBatchQtys. Its stage columns are created at run time under the key
	/// "Stage " + NewLine + stage + " (" + work centre + ")". Every method that reads or writes a
	/// stage cell rebuilds this exact key, so any change to the format must be made in all of them
	/// at once.
	/// </summary>
	public class frmQuoteCompareLineItems : Form
	{
		private IContainer components = null;

		public DataGridView dgvBatchQtys;
		Label lblStatus;
		DataGridViewTextBoxColumn Detail_ID;
		DataGridViewTextBoxColumn Item_No;
		DataGridViewTextBoxColumn Qty;
		DataGridViewButtonColumn Use;
		DataGridViewTextBoxColumn Calc_Price;
		DataGridViewTextBoxColumn Markup;
		DataGridViewTextBoxColumn Unit_Price;
		DataGridViewCheckBoxColumn Price_Fixed;
		DataGridViewCheckBoxColumn Selected;

		/// <summary>
		/// Backing table for the grid, with one row per quote line that was found. Its fixed
		/// columns come from resetDtcolumns and its stage columns from loadRecordsCore.
		/// </summary>
		internal DataTable dtBatchQtys = new DataTable();
		/// <summary>
		/// One row per distinct Stage and WC pair across all requested lines. The Color column is
		/// declared but no row sets it.
		/// </summary>
		DataTable dtStages = new DataTable();
		private string quoteDetailProductCode = "";
		private Session session = new Session();
		/// <summary>
		/// Each ID that resolves to a quote line becomes one grid row, in the order of this array.
		/// </summary>
		private int[] quoteDetailIDs;

		internal bool changesMade;
		private bool subLevel;
		private int upLevelID;

		/// <summary>
		/// Only sets up state here. The database work waits for the Load event, so the constructor
		/// returns quickly.
		/// </summary>
		public frmQuoteCompareLineItems(int[] QuoteDetailIDs)
		{
			InitializeComponent();

			dtStages.Columns.Add("Stage", typeof(int));
			dtStages.Columns.Add("WC", typeof(string));
			dtStages.Columns.Add("Description", typeof(string));
			dtStages.Columns.Add("Color", typeof(string));

			quoteDetailIDs = QuoteDetailIDs;
			// Points this form's session at the same database that XpoDefault uses.
			session.ConnectionString = XpoDefault.ConnectionString;
		}

		/// <summary>
		/// Showing the form and pumping messages first lets the window and the status label paint
		/// before the slow load blocks the UI thread.
		/// </summary>
		internal void frmBatchQtyDetails_Load(object sender, EventArgs e)
		{
			Show();
			Application.DoEvents();
			loadRecords();
		}

		/// <summary>
		/// Adds the fixed columns to the table. A second call on the same table would throw,
		/// because DataTable rejects duplicate column names, so it runs once per load before the
		/// stage columns are added.
		/// </summary>
		private void resetDtcolumns()
		{
			dtBatchQtys.Columns.Add("Detail_ID", typeof(int));
			dtBatchQtys.Columns.Add("Line_No", typeof(int));
			dtBatchQtys.Columns.Add("Batch_Qty", typeof(double));
			dtBatchQtys.Columns.Add("Calc_Price", typeof(double));
			dtBatchQtys.Columns.Add("Markup", typeof(double));
			dtBatchQtys.Columns.Add("Unit_Price", typeof(double));
			dtBatchQtys.Columns.Add("Selected", typeof(bool));
			dtBatchQtys.Columns.Add("Price_Fixed", typeof(bool));

		}

		/// <summary>
		/// The finally block hides the "please wait" label even when loading throws. DoEvents makes
		/// the label visible before the long calculation starts.
		/// </summary>
		private void loadRecords()
		{
			lblStatus.Visible = true;
			Application.DoEvents();
			try
			{
				loadRecordsCore();
			}
			finally
			{
				lblStatus.Visible = false;
			}
		}
		/// <summary>
		/// Each pass over the IDs has its own job. The first pass collects stage columns, the
		/// second adds rows, and the last loop costs each row. Rows must already hold their stage
		/// cells before they are costed.
		/// </summary>
		private void loadRecordsCore()
		{
			DataTable dtStagesSorted;

			resetDtcolumns();

			dtStages.Rows.Clear();
			foreach (int quoteDetailID in quoteDetailIDs)
			{
				// collect Stages for columns
				XPCollection<tblQuoteEstimationRoutings> quoteEstimationRoutings = new XPCollection<tblQuoteEstimationRoutings>(session);
				// Only base rows count here, meaning rows where Alternative is 0 or null.
				// Alternative rows never create a column of their own.
				quoteEstimationRoutings.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND (Alternative = 0 OR Alternative IS NULL)";
				using (quoteEstimationRoutings)
				{
					quoteEstimationRoutings.Load();
					foreach (tblQuoteEstimationRoutings quoteEstimationRouting in quoteEstimationRoutings)
					{
						bool exists = false;
						// Linear search for an existing Stage and WC pair. For example, routing
						// (10, REM) and a BOM line at Routing_Stage 10 under REM share one column,
						// while (10, XS) gets a separate column.
						foreach (DataRow dr in dtStages.Rows)
						{
							if (Convert.ToInt32(dr["Stage"]) == quoteEstimationRouting.Stage && dr["WC"].ToString() == quoteEstimationRouting.Work_Center_ID)
								exists = true;
						}
						if (!exists)
							dtStages.Rows.Add(quoteEstimationRouting.Stage, quoteEstimationRouting.Work_Center_ID, quoteEstimationRouting.Description);
					}
				}

				// BOM lines join the same stage list through Routing_Stage. They use the product
				// description as the column tooltip.
				XPCollection<tblQuoteEstimationBOMs> quoteEstimationBOMs = new XPCollection<tblQuoteEstimationBOMs>(session);
				quoteEstimationBOMs.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND (Alternative = 0 OR Alternative IS NULL)";
				using (quoteEstimationBOMs)
				{
					quoteEstimationBOMs.Load();
					foreach (tblQuoteEstimationBOMs quoteEstimationBOM in quoteEstimationBOMs)
					{
						bool exists = false;
						foreach (DataRow dr in dtStages.Rows)
						{
							if (Convert.ToInt32(dr["Stage"]) == quoteEstimationBOM.Routing_Stage && dr["WC"].ToString() == quoteEstimationBOM.Work_Center_ID)
								exists = true;
						}
						if (!exists)
							dtStages.Rows.Add(quoteEstimationBOM.Routing_Stage, quoteEstimationBOM.Work_Center_ID, quoteEstimationBOM.Req_Product_Description);
					}
				}
			}
			// Sorting the default view and copying it leaves dtStages in insertion order, and
			// gives a stage-ordered copy used to lay out the columns.
			dtStages.DefaultView.Sort = "Stage ASC";
			dtStagesSorted = dtStages.DefaultView.ToTable();
			foreach (DataRow dr in dtStagesSorted.Rows)
			{
				// The header text doubles as the column name and the DataTable key. The embedded
				// NewLine makes the header wrap onto two lines.
				dtBatchQtys.Columns.Add("Stage " + Environment.NewLine + dr["Stage"].ToString() + " (" + dr["WC"].ToString() + ")", typeof(double));// Stage
			}

			foreach (int quoteDetailID in quoteDetailIDs)
			{
				// get line detail
				tblQuoteDetails quoteDetail = session.GetObjectByKey<tblQuoteDetails>(quoteDetailID);
				// IDs with no matching quote line are skipped silently, so the grid can have fewer
				// rows than IDs.
				if (quoteDetail != null)
				{
					DataRow newDataRow = dtBatchQtys.NewRow();

					newDataRow["Detail_ID"] = quoteDetail.Detail_ID;
					newDataRow["Line_No"] = quoteDetail.Line_No;
					newDataRow["Batch_Qty"] = quoteDetail.Qty;
					// Calc_Price starts at 0 and is overwritten by calcCalcPrice. Markup is seeded
					// from the line's Discount value.
					newDataRow["Calc_Price"] = 0;
					newDataRow["Markup"] = quoteDetail.Discount;
					newDataRow["Price_Fixed"] = false;
					newDataRow["Unit_Price"] = quoteDetail.Unit_Price;
					newDataRow["Selected"] = false;
					dtBatchQtys.Rows.Add(newDataRow);
				}
			}
			// Binding happens after all the columns exist, so the grid creates a column for each
			// stage before the styling loop below looks them up by name.
			dgvBatchQtys.DataSource = dtBatchQtys;
			foreach (DataRow dr in dtStagesSorted.Rows)
			{
				dgvBatchQtys.Columns["Stage " + Environment.NewLine + dr["Stage"].ToString() + " (" + dr["WC"].ToString() + ")"].Width = 80;
				dgvBatchQtys.Columns["Stage " + Environment.NewLine + dr["Stage"].ToString() + " (" + dr["WC"].ToString() + ")"].ReadOnly = true;
				dgvBatchQtys.Columns["Stage " + Environment.NewLine + dr["Stage"].ToString() + " (" + dr["WC"].ToString() + ")"].ToolTipText = dr["Description"].ToString();

				// Each stage column gets a background colour based on its work-centre code. Codes
				// not listed fall through to Gainsboro.
				Color color = Color.Gainsboro;
				switch (dr["WC"].ToString())
				{
					case "REM":
						color = Color.SandyBrown;
						break;
					case "MFR":
						color = Color.LightSteelBlue;
						break;
					case "XS":
						color = Color.Khaki;
						break;
					case "BOM":
						color = Color.DarkTurquoise;
						break;
					case "SCP":
						color = Color.LightGreen;
						break;
					case "SCM":
						color = Color.Orchid;
						break;
					case "FIM":
						color = Color.Peru;
						break;
					case "CAR":
						color = Color.Plum;
						break;
					default:
						color = Color.Gainsboro;
						break;
				}
				dgvBatchQtys.Columns["Stage " + Environment.NewLine + dr["Stage"].ToString() + " (" + dr["WC"].ToString() + ")"].DefaultCellStyle.BackColor = color;
			}
			Application.DoEvents();

			// The order of these three calls matters. calcCalcPrice sums cells that calcRowValues
			// has just written, and calcUnitPrice reads the Calc_Price that calcCalcPrice sets.
			foreach (DataGridViewRow summaryRow in dgvBatchQtys.Rows)
			{
				if (!summaryRow.IsNewRow)
				{
					calcRowValues(summaryRow);
					calcCalcPrice(summaryRow);
					calcUnitPrice(summaryRow, false);
				}
			}
		}

		/// <summary>
		/// Sums every stage cell of the row. For example, stage values 10.87 and 3.13 give a
		/// Calc_Price of 14.00. A cell that does not parse adds 0, because TryParse leaves value at
		/// 0.
		/// </summary>
		internal void calcCalcPrice(DataGridViewRow row)
		{
			double calcPrice = 0;
			double value = 0;
			foreach (DataRow dr in dtStages.Rows)
			{
				value = 0;
				double.TryParse(row.Cells["Stage " + Environment.NewLine + dr["Stage"].ToString() + " (" + dr["WC"].ToString() + ")"].Value.ToString(), out value);
				// add linecost to calclinecost so far
				calcPrice += value;
			}
			row.Cells["Calc_Price"].Value = calcPrice;
		}

		/// <summary>
		/// Works in one of two directions. When reverse is true or the row is price-fixed, the
		/// markup percentage is derived from the unit price. Otherwise the unit price is derived
		/// from the markup.
		/// </summary>
		private void calcUnitPrice(DataGridViewRow row, bool reverse)
		{
			double markup = 0;
			double lineCost = 0;
			double unitPrice = 0;
			bool fixedPrice = false;
			double.TryParse(row.Cells["Calc_Price"].Value.ToString(), out lineCost);
			double.TryParse(row.Cells["Unit_Price"].Value.ToString(), out unitPrice);
			double.TryParse(row.Cells["Markup"].Value.ToString(), out markup);
			bool.TryParse(row.Cells["Price_Fixed"].Value.ToString(), out fixedPrice);

			// The non-short-circuit | is used, but both operands are plain bools, so the result is
			// the same as ||.
			if (reverse | fixedPrice)
			{
				// For example, a unit price of 12 over a cost of 10 gives (12 - 10) / 10 * 100 =
				// 20. When both are 0, the result is 0/0 = NaN, and the markup is stored as 0.
				double result = ((unitPrice - lineCost) / lineCost * 100);
				if (double.IsNaN(result))
				{
					row.Cells["Markup"].Value = 0;
				}
				else
				{
					row.Cells["Markup"].Value = Math.Round(result, 2);
				}
			}
			else
			{
				// add markup
				row.Cells["Unit_Price"].Value = Math.Round((lineCost + lineCost / 100 * markup), 2);
			}
		}


		private void dgvBatchQtys_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
		}

		private void dgvBatchQtys_UserAddedRow(object sender, DataGridViewRowEventArgs e)
		{

		}

		internal void dgvBatchQtys_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{


		}

		internal void frmBatchQtyDetails_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void dgvBatchQtys_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
		}

		/// <summary>
		/// Fills every stage cell of one row with a per-unit cost for that row's quantity. It uses
		/// its own session, which is disposed at the end. Routing and BOM costs for the same stage
		/// are added into one lineCost, and each starts at 0 for every stage.
		/// </summary>
		internal void calcRowValues(DataGridViewRow row)
		{
			double qty = 0;
			// An empty or missing Qty leaves qty at 0.
			if (row.Cells["Qty"].Value != null && row.Cells["Qty"].Value.ToString() != "")
				double.TryParse(row.Cells["Qty"].Value.ToString(), out qty);
			Session processingSession = new Session();
			processingSession.ConnectionString = XpoDefault.ConnectionString;
			foreach (DataRow drDT in dtStages.Rows)
			{
				double lineCost;
				lineCost = 0;
				double materials;
				materials = 0;

				// get routing stage
				XPCollection<tblQuoteEstimationRoutings> quoteEstimationRoutings = new XPCollection<tblQuoteEstimationRoutings>(processingSession);
				XPCollection<tblQuoteEstimationBOMs> quoteEstimationBOMs = new XPCollection<tblQuoteEstimationBOMs>(processingSession);
				// The work centre is passed as a criteria parameter, while the detail ID and stage
				// are concatenated into the string.
				quoteEstimationRoutings.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("Quote_Detail_ID = " + row.Cells["Detail_ID"].Value.ToString() + " AND Stage = " + drDT["Stage"].ToString() + " AND Work_Center_ID = ? AND (Alternative = 0 OR Alternative IS NULL)", drDT["WC"]);
				quoteEstimationBOMs.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("Quote_Detail_ID = " + row.Cells["Detail_ID"].Value.ToString() + " AND Routing_Stage = " + drDT["Stage"].ToString() + " AND Work_Center_ID = ? AND (Alternative = 0 OR Alternative IS NULL)", drDT["WC"]);
				quoteEstimationRoutings.Load();
				quoteEstimationBOMs.Load();
				// Routing cost is added only when exactly one base routing matches. With zero
				// matches, or with more than one, this stage gets no routing cost.
				if (quoteEstimationRoutings.Count == 1)
				{
					XPCollection<tblQuoteEstimationRoutings> quoteEstimationRoutingsALT = new XPCollection<tblQuoteEstimationRoutings>(processingSession);
					// Alternatives are matched by detail and stage only, not by work centre. They
					// must be flagged Alternative = 1, and their Eco_Qty_Low to Eco_Qty_High band
					// must include qty.
					quoteEstimationRoutingsALT.CriteriaString = "Quote_Detail_ID = " + row.Cells["Detail_ID"].Value.ToString() + " AND Stage = " + drDT["Stage"].ToString() + " AND Alternative = 1 AND Eco_Qty_Low <= " + qty.ToString() + " AND Eco_Qty_High >= " + qty.ToString();
					using (quoteEstimationRoutingsALT)
					{
						quoteEstimationRoutingsALT.Load();
						// if none is found the normal will apply
						if (quoteEstimationRoutingsALT.Count == 0)
						{
							// Here materials holds the per-minute rate. For example, a rate of 30
							// gives 0.5 per minute. With Prog 10 + Set 20 minutes this adds 15,
							// and Run 2 minutes * 0.5 * qty 100 adds 100, so lineCost is 115.
							materials = quoteEstimationRoutings[0].Hourly_Rate / 60;
							lineCost = (quoteEstimationRoutings[0].Prog_Minutes + quoteEstimationRoutings[0].Set_Minutes) * materials + quoteEstimationRoutings[0].Run_Minutes * materials * qty;
						}

						if (quoteEstimationRoutingsALT.Count == 1)
						{
							materials = quoteEstimationRoutingsALT[0].Hourly_Rate / 60;
							lineCost = (quoteEstimationRoutingsALT[0].Prog_Minutes + quoteEstimationRoutingsALT[0].Set_Minutes) * materials + quoteEstimationRoutingsALT[0].Run_Minutes * materials * qty;
						}
						if (quoteEstimationRoutingsALT.Count > 1)
						{
							// This large value acts as a starting bound, so the first alternative
							// below it becomes the cheapest. cheapestSource starts at the first
							// alternative in case none is lower.
							double lowestTotalCost = 100000000000;
							// get the cheapest source
							tblQuoteEstimationRoutings cheapestSource = quoteEstimationRoutingsALT[0];
							foreach (tblQuoteEstimationRoutings quoteEstimationRoutingALT in quoteEstimationRoutingsALT)
							{
								// set cost
								materials = quoteEstimationRoutingALT.Hourly_Rate / 60;
								lineCost = (quoteEstimationRoutingALT.Prog_Minutes + quoteEstimationRoutingALT.Set_Minutes) * materials + quoteEstimationRoutingALT.Run_Minutes * materials * qty;
								// assign to cheapest found so far
								if (lineCost < lowestTotalCost)
								{
									lowestTotalCost = lineCost;
									cheapestSource = quoteEstimationRoutingALT;
								}
							}
							// The loop leaves lineCost holding the last alternative's cost, not
							// the cheapest one's, so the cost is recomputed from the chosen
							// source.
							materials = cheapestSource.Hourly_Rate / 60;
							lineCost = (cheapestSource.Prog_Minutes + cheapestSource.Set_Minutes) * materials + cheapestSource.Run_Minutes * materials * qty;
						}
					}
				}

				if (quoteEstimationBOMs.Count == 1)
				{
					XPCollection<tblQuoteEstimationBOMs> quoteEstimationBOMsALT = new XPCollection<tblQuoteEstimationBOMs>(processingSession);
					quoteEstimationBOMsALT.CriteriaString = "Quote_Detail_ID = " + row.Cells["Detail_ID"].Value.ToString() + " AND Routing_Stage = " + drDT["Stage"].ToString() + " AND Alternative = 1 AND Eco_Qty_Low <= (" + qty.ToString() + ") AND Eco_Qty_High >= (" + qty.ToString() + ")";
					using (quoteEstimationBOMsALT)
					{
						quoteEstimationBOMsALT.Load();
						// The required quantity scales with the batch. For example,
						// Req_Product_Qty 2 with qty 100 gives a reqQty of 200.
						double reqQty = quoteEstimationBOMs[0].Req_Product_Qty * qty; // qty per product to be used in BOM
						if (quoteEstimationBOMsALT.Count == 0)
						{
							// An MFR line is priced by costing its own sub-level BOM and routing
							// through the recursive helper, then adding this line's
							// Percent_Mark_Up on top.
							if (quoteEstimationBOMs[0].Work_Center_ID == "MFR") // sub level
							{
								double subLevelCost = getCalculatedSubProductBOMUnitPrice(quoteEstimationBOMs[0].BOM_ID, reqQty);
								lineCost += subLevelCost + subLevelCost / 100 * quoteEstimationBOMs[0].Percent_Mark_Up;
							}
							else
							{
								// For example, with Cost 4, reqQty 200 and 10% markup, this adds
								// 800 + 80. Other 50 + 5, Set_Batch 20 + 2 and Carriage 15 follow,
								// for 972 in total. Carriage receives no markup.
								lineCost += quoteEstimationBOMs[0].Cost_Price * reqQty + quoteEstimationBOMs[0].Cost_Price / 100 * quoteEstimationBOMs[0].Percent_Mark_Up * reqQty + quoteEstimationBOMs[0].Other_Costs + quoteEstimationBOMs[0].Other_Costs / 100 * quoteEstimationBOMs[0].Percent_Mark_Up + quoteEstimationBOMs[0].Set_Batch_Cost + quoteEstimationBOMs[0].Set_Batch_Cost / 100 * quoteEstimationBOMs[0].Percent_Mark_Up + quoteEstimationBOMs[0].Carriage_Price;
							}
						}

						if (quoteEstimationBOMsALT.Count == 1)
						{
							reqQty = qty * quoteEstimationBOMsALT[0].Req_Product_Qty;
							if (quoteEstimationBOMsALT[0].Work_Center_ID == "MFR") // sub level
							{
								double subLevelCost = getCalculatedSubProductBOMUnitPrice(quoteEstimationBOMsALT[0].BOM_ID, reqQty);
								lineCost += subLevelCost + subLevelCost / 100 * quoteEstimationBOMsALT[0].Percent_Mark_Up;
							}
							else
							{
								lineCost += quoteEstimationBOMsALT[0].Cost_Price * reqQty + quoteEstimationBOMsALT[0].Cost_Price / 100 * quoteEstimationBOMsALT[0].Percent_Mark_Up * reqQty + quoteEstimationBOMsALT[0].Other_Costs + quoteEstimationBOMsALT[0].Other_Costs / 100 * quoteEstimationBOMsALT[0].Percent_Mark_Up + quoteEstimationBOMsALT[0].Set_Batch_Cost + quoteEstimationBOMsALT[0].Set_Batch_Cost / 100 * quoteEstimationBOMsALT[0].Percent_Mark_Up + quoteEstimationBOMsALT[0].Carriage_Price;
							}
						}
						if (quoteEstimationBOMsALT.Count > 1)
						{
							double lowestTotalCost = 100000000000;
							// get the cheapest source
							tblQuoteEstimationBOMs cheapestSource = quoteEstimationBOMsALT[0];
							// The comparison always uses the purchased-cost formula, even for MFR
							// rows. Only the chosen row's own MFR check decides whether its
							// sub-level price is used.
							foreach (tblQuoteEstimationBOMs quoteEstimationBOMALT in quoteEstimationBOMsALT)
							{
								// set cost
								reqQty = qty * quoteEstimationBOMALT.Req_Product_Qty;
								// Each alternative's own cost is compared against the lowest cost
								// found so far.
								double altCost = quoteEstimationBOMALT.Cost_Price * reqQty + quoteEstimationBOMALT.Cost_Price / 100 * quoteEstimationBOMALT.Percent_Mark_Up * reqQty + quoteEstimationBOMALT.Other_Costs + quoteEstimationBOMALT.Other_Costs / 100 * quoteEstimationBOMALT.Percent_Mark_Up + quoteEstimationBOMALT.Set_Batch_Cost + quoteEstimationBOMALT.Set_Batch_Cost / 100 * quoteEstimationBOMALT.Percent_Mark_Up + quoteEstimationBOMALT.Carriage_Price;
								// assign to cheapest found so far
								if (altCost < lowestTotalCost)
								{
									lowestTotalCost = altCost;
									cheapestSource = quoteEstimationBOMALT;
								}
							}
							// reqQty was left holding the last alternative's value by the loop, so
							// it is recalculated for the chosen source.
							reqQty = qty * cheapestSource.Req_Product_Qty;
							if (cheapestSource.Work_Center_ID == "MFR") // sub level
							{
								double subLevelCost = getCalculatedSubProductBOMUnitPrice(cheapestSource.BOM_ID, reqQty);
								lineCost += subLevelCost + subLevelCost / 100 * cheapestSource.Percent_Mark_Up;
							}
							else
							{
								lineCost += cheapestSource.Cost_Price * reqQty + cheapestSource.Cost_Price / 100 * cheapestSource.Percent_Mark_Up * reqQty + cheapestSource.Other_Costs + cheapestSource.Other_Costs / 100 * cheapestSource.Percent_Mark_Up + cheapestSource.Set_Batch_Cost + cheapestSource.Set_Batch_Cost / 100 * cheapestSource.Percent_Mark_Up + cheapestSource.Carriage_Price;
							}

						}
					}
				}
				// Dividing the stage cost by qty turns it into a per-unit rate. For example, 115 +
				// 972 = 1087 over qty 100 gives 10.87.
				row.Cells["Stage " + Environment.NewLine + drDT["Stage"].ToString() + " (" + drDT["WC"].ToString() + ")"].Value = Math.Round(lineCost / qty, 2); // unit rate for the stage
				row.Cells["Stage " + Environment.NewLine + drDT["Stage"].ToString() + " (" + drDT["WC"].ToString() + ")"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
				row.Cells["Stage " + Environment.NewLine + drDT["Stage"].ToString() + " (" + drDT["WC"].ToString() + ")"].Style.Format = "N2";
				quoteEstimationRoutings.Dispose();
				quoteEstimationBOMs.Dispose();
			}
			processingSession.Dispose();
		}

		/// <summary>
		/// Returns the total cost of a sub-level line for qtyIn units. That total is routing time
		/// plus materials at Sub_Level = 1, with each row replaced by a quantity-banded alternative
		/// when one applies. MFR material rows call this method again with their BOM_ID and scaled
		/// quantity, so nested sub-levels are costed depth-first.
		/// </summary>
		public static double getCalculatedSubProductBOMUnitPrice(int lineDetailID, double qtyIn)
		{
			double orderQty = qtyIn;
			Session subLevelSession = new Session();
			subLevelSession.ConnectionString = XpoDefault.ConnectionString;


			int routingCount = 0;
			int bomCount = 0;
			// If either count query throws, both counts stay at 0 and the method returns 0.
			try
			{
				routingCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + lineDetailID.ToString() + " AND Sub_Level = 1 AND (Alternative = 0 OR Alternative IS NULL)");
				bomCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + lineDetailID.ToString() + " AND Sub_Level = 1 AND (Alternative = 0 OR Alternative IS NULL)");
			}
			catch
			{
			}

			// With no base sub-level routing or BOM rows, nothing is priced and the result is 0.
			if (routingCount > 0 || bomCount > 0)
			{
				double productionCost = 0;
				double materialCost = 0;
				//loop routings for cost
				XPCollection<tblQuoteEstimationRoutings> routings = new XPCollection<tblQuoteEstimationRoutings>(subLevelSession);
				routings.CriteriaString = "Quote_Detail_ID = " + lineDetailID.ToString() + " AND Sub_Level = 1 AND (Alternative = 0 OR Alternative IS NULL)";
				using (routings)
				{
					routings.Load();
					foreach (tblQuoteEstimationRoutings routing in routings)
					{
						XPCollection<tblQuoteEstimationRoutings> processRoutings = new XPCollection<tblQuoteEstimationRoutings>(subLevelSession);
						// Alternatives are looked up per stage of each base routing. Exactly one
						// alternative is used directly, several are reduced to the cheapest, and
						// none falls back to the base routing.
						processRoutings.CriteriaString = "Quote_Detail_ID = " + lineDetailID.ToString() + " AND Sub_Level = 1 AND Stage = " + routing.Stage.ToString() + " AND Alternative = 1 AND Eco_Qty_Low <= " + orderQty.ToString() + " AND Eco_Qty_High >= " + orderQty.ToString();
						using (processRoutings)
						{
							processRoutings.Load();
							if (processRoutings.Count == 1)
							{
								// Minutes are converted to hours before the rate is applied. For
								// example, a rate of 30 with 30 setup minutes gives 15, and 2 run
								// minutes at qty 100 give 100, so the cost is 115.
								double costWholeLine = ((processRoutings[0].Prog_Minutes + processRoutings[0].Set_Minutes) / 60 * processRoutings[0].Hourly_Rate) + ((processRoutings[0].Run_Minutes / 60) * processRoutings[0].Hourly_Rate) * orderQty;
								productionCost += costWholeLine;
							}
							else if (processRoutings.Count > 1)
							{
								double lowestTotalCost = 100000000000;
								// get the cheapest source
								tblQuoteEstimationRoutings cheapestSource = processRoutings[0];
								double costWholeLine = 0;
								foreach (tblQuoteEstimationRoutings processRouting in processRoutings)
								{
									// set cost
									costWholeLine = ((processRouting.Prog_Minutes + processRouting.Set_Minutes) / 60 * processRouting.Hourly_Rate) + ((processRouting.Run_Minutes / 60) * processRouting.Hourly_Rate) * orderQty;
									// assign to cheapest found so far
									if (costWholeLine < lowestTotalCost)
									{
										lowestTotalCost = costWholeLine;
										cheapestSource = processRouting;
									}
								}
								// The cost is recomputed for the cheapest source, because the loop
								// leaves costWholeLine holding the last alternative's value.
								costWholeLine = ((cheapestSource.Prog_Minutes + cheapestSource.Set_Minutes) / 60 * cheapestSource.Hourly_Rate) + ((cheapestSource.Run_Minutes / 60) * cheapestSource.Hourly_Rate) * orderQty;
								productionCost += costWholeLine;
							}
							else
							{
								double costWholeLine = ((routing.Prog_Minutes + routing.Set_Minutes) / 60 * routing.Hourly_Rate) + ((routing.Run_Minutes / 60) * routing.Hourly_Rate) * orderQty;
								productionCost += costWholeLine;
							}
						}
					}
				}
				//loop boms for cost
				XPCollection<tblQuoteEstimationBOMs> boms = new XPCollection<tblQuoteEstimationBOMs>(subLevelSession);
				boms.CriteriaString = "Quote_Detail_ID = '" + lineDetailID.ToString() + "' AND Sub_Level = 1 AND (Alternative = 0 OR Alternative IS NULL)";
				using (boms)
				{
					boms.Load();
					foreach (tblQuoteEstimationBOMs matLine in boms)
					{
						//alt route
						XPCollection<tblQuoteEstimationBOMs> processBoms = new XPCollection<tblQuoteEstimationBOMs>(subLevelSession);
						// BOM alternatives are matched by Routing_Stage, using the same quantity
						// band test as the routings.
						processBoms.CriteriaString = "Quote_Detail_ID = " + lineDetailID.ToString() + " AND Sub_Level = 1 AND Routing_Stage = " + matLine.Routing_Stage.ToString() + " AND Alternative = 1 AND Eco_Qty_Low <= " + orderQty.ToString() + " AND Eco_Qty_High >= " + orderQty.ToString();
						using (processBoms)
						{
							processBoms.Load();
							if (processBoms.Count == 1)
							{
								if (processBoms[0].Work_Center_ID == "MFR") // sub level
								{
									// Nested MFR lines pass the quantity multiplied by
									// Req_Product_Qty. For example, 3 per unit at qtyIn 10 costs
									// the sub-level for 30 units. No markup is added at this
									// level.
									materialCost += getCalculatedSubProductBOMUnitPrice(processBoms[0].BOM_ID, processBoms[0].Req_Product_Qty * qtyIn);
								}
								else
								{
									// Unit cost plus markup is scaled by orderQty, and the
									// per-batch charges are added once. For example, Cost 4, Req
									// 2, MU 10% and qty 100 give 880. Other 55, Set_Batch 22 and
									// Carriage 15 then give 972.
									double costWholeLine = (((processBoms[0].Cost_Price * processBoms[0].Req_Product_Qty) + ((processBoms[0].Cost_Price * processBoms[0].Req_Product_Qty) / 100 * processBoms[0].Percent_Mark_Up)) * orderQty + processBoms[0].Other_Costs + processBoms[0].Other_Costs / 100 * processBoms[0].Percent_Mark_Up + processBoms[0].Set_Batch_Cost + processBoms[0].Set_Batch_Cost / 100 * processBoms[0].Percent_Mark_Up + processBoms[0].Carriage_Price);
									materialCost += costWholeLine;
								}
							}
							else if (processBoms.Count > 1)
							{
								double lowestTotalCost = 100000000000;
								// get the cheapest source
								tblQuoteEstimationBOMs cheapestSource = processBoms[0];
								double costWholeLine = 0;
								foreach (tblQuoteEstimationBOMs processBom in processBoms)
								{
									// set cost
									costWholeLine = (((processBom.Cost_Price * processBom.Req_Product_Qty) + (processBom.Cost_Price / 100 * processBom.Percent_Mark_Up * processBom.Req_Product_Qty)) * orderQty + processBom.Other_Costs + processBom.Other_Costs / 100 * processBom.Percent_Mark_Up + processBom.Set_Batch_Cost + processBom.Set_Batch_Cost / 100 * processBom.Percent_Mark_Up + processBom.Carriage_Price);
									// assign to cheapest found so far
									if (costWholeLine < lowestTotalCost)
									{
										lowestTotalCost = costWholeLine;
										cheapestSource = processBom;
									}
								}
								if (cheapestSource.Work_Center_ID == "MFR") // sub level
								{
									materialCost += getCalculatedSubProductBOMUnitPrice(cheapestSource.BOM_ID, cheapestSource.Req_Product_Qty * qtyIn);
								}
								else
								{
									// Other_Costs is included in the added amount, as it is when
									// the cheapest alternative is chosen.
									materialCost += (((cheapestSource.Cost_Price * cheapestSource.Req_Product_Qty) + (cheapestSource.Cost_Price / 100 * cheapestSource.Percent_Mark_Up * cheapestSource.Req_Product_Qty)) * orderQty + cheapestSource.Other_Costs + cheapestSource.Other_Costs / 100 * cheapestSource.Percent_Mark_Up + cheapestSource.Set_Batch_Cost + cheapestSource.Set_Batch_Cost / 100 * cheapestSource.Percent_Mark_Up + cheapestSource.Carriage_Price);
								}
							}
							else
							{
								// With no alternative in band, the base BOM row is priced with the
								// same rules.
								if (matLine.Work_Center_ID == "MFR") // sub level
								{
									materialCost += getCalculatedSubProductBOMUnitPrice(matLine.BOM_ID, matLine.Req_Product_Qty * qtyIn);
								}
								else
								{
									double costWholeLine = (((matLine.Cost_Price * matLine.Req_Product_Qty) + ((matLine.Cost_Price * matLine.Req_Product_Qty) / 100 * matLine.Percent_Mark_Up)) * orderQty + matLine.Other_Costs + matLine.Other_Costs / 100 * matLine.Percent_Mark_Up + matLine.Set_Batch_Cost + matLine.Set_Batch_Cost / 100 * matLine.Percent_Mark_Up + matLine.Carriage_Price);
									materialCost += costWholeLine;
								}
							}
						}
					}
				}
				// The result is a total for the whole quantity, not a unit price. The callers in
				// this form add their own markup on top.
				return productionCost + materialCost;
			}
			else
			{
				return 0;
			}
		}

		private void dgvBatchQtys_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void dgvBatchQtys_KeyUp(object sender, KeyEventArgs e)
		{
		}
		private void dgvBatchQtys_KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void frmQuoteBatchQtyDetails_KeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// Disposes the designer components along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up the designer-built grid columns, which bind to dtBatchQtys by DataPropertyName.
		/// The Qty column binds to Batch_Qty. The grid is read-only and user add and delete are
		/// off, so rows change only through the loading code.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle qtyCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle calcPriceCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle markupCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle unitPriceCellStyle = new DataGridViewCellStyle();
			this.dgvBatchQtys = new NORNEREN.Common_Code.BoundDataGridView();
			this.lblStatus = new Label();
			this.Detail_ID = new DataGridViewTextBoxColumn();
			this.Item_No = new DataGridViewTextBoxColumn();
			this.Qty = new DataGridViewTextBoxColumn();
			this.Use = new DataGridViewButtonColumn();
			this.Calc_Price = new DataGridViewTextBoxColumn();
			this.Markup = new DataGridViewTextBoxColumn();
			this.Unit_Price = new DataGridViewTextBoxColumn();
			this.Price_Fixed = new DataGridViewCheckBoxColumn();
			this.Selected = new DataGridViewCheckBoxColumn();
			((ISupportInitialize)(this.dgvBatchQtys)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvBatchQtys
			// 
			this.dgvBatchQtys.AllowUserToAddRows = false;
			this.dgvBatchQtys.AllowUserToDeleteRows = false;
			headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			headerCellStyle.BackColor = SystemColors.Control;
			headerCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			headerCellStyle.ForeColor = SystemColors.WindowText;
			headerCellStyle.SelectionBackColor = SystemColors.Highlight;
			headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
			headerCellStyle.WrapMode = DataGridViewTriState.True;
			this.dgvBatchQtys.ColumnHeadersDefaultCellStyle = headerCellStyle;
			this.dgvBatchQtys.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvBatchQtys.Columns.AddRange(new DataGridViewColumn[] {
				this.Detail_ID,
				this.Item_No,
				this.Qty,
				this.Use,
				this.Calc_Price,
				this.Markup,
				this.Unit_Price,
				this.Price_Fixed,
				this.Selected});
			this.dgvBatchQtys.Dock = DockStyle.Fill;
			this.dgvBatchQtys.Location = new Point(0, 0);
			this.dgvBatchQtys.Name = "dgvBatchQtys";
			this.dgvBatchQtys.ReadOnly = true;
			this.dgvBatchQtys.Size = new Size(770, 237);
			this.dgvBatchQtys.TabIndex = 0;
			this.dgvBatchQtys.CellContentClick += new DataGridViewCellEventHandler(this.dgvBatchQtys_CellContentClick);
			this.dgvBatchQtys.CellEndEdit += new DataGridViewCellEventHandler(this.dgvBatchQtys_CellEndEdit);
			this.dgvBatchQtys.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvBatchQtys_RowsAdded);
			this.dgvBatchQtys.UserAddedRow += new DataGridViewRowEventHandler(this.dgvBatchQtys_UserAddedRow);
			this.dgvBatchQtys.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvBatchQtys_UserDeletingRow);
			this.dgvBatchQtys.KeyDown += new KeyEventHandler(this.dgvBatchQtys_KeyDown);
			this.dgvBatchQtys.KeyUp += new KeyEventHandler(this.dgvBatchQtys_KeyUp);
			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = AnchorStyles.None;
			this.lblStatus.AutoSize = true;
			this.lblStatus.BackColor = Color.FromArgb(64, 64, 64);
			this.lblStatus.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblStatus.ForeColor = Color.White;
			this.lblStatus.Location = new Point(255, 108);
			this.lblStatus.Margin = new Padding(2, 0, 2, 0);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new Size(272, 20);
			this.lblStatus.TabIndex = 24;
			this.lblStatus.Text = "Calculating Prices, Please Wait...";
			// 
			// Detail_ID
			// 
			this.Detail_ID.DataPropertyName = "Detail_ID";
			this.Detail_ID.HeaderText = "Detail_ID";
			this.Detail_ID.Name = "Detail_ID";
			this.Detail_ID.ReadOnly = true;
			this.Detail_ID.Visible = false;
			// 
			// Item_No
			// 
			this.Item_No.DataPropertyName = "Item_No";
			this.Item_No.HeaderText = "I/N";
			this.Item_No.Name = "Item_No";
			this.Item_No.ReadOnly = true;
			this.Item_No.Width = 60;
			// 
			// Qty
			// 
			this.Qty.DataPropertyName = "Batch_Qty";
			qtyCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			qtyCellStyle.NullValue = "0";
			this.Qty.DefaultCellStyle = qtyCellStyle;
			this.Qty.HeaderText = "Qty";
			this.Qty.Name = "Qty";
			this.Qty.ReadOnly = true;
			this.Qty.Width = 60;
			// 
			// Use
			// 
			this.Use.HeaderText = "";
			this.Use.Name = "Use";
			this.Use.ReadOnly = true;
			this.Use.Text = "Use";
			this.Use.ToolTipText = "Use this Qty for the main routing and line details";
			this.Use.UseColumnTextForButtonValue = true;
			this.Use.Visible = false;
			this.Use.Width = 50;
			// 
			// Calc_Price
			// 
			this.Calc_Price.DataPropertyName = "Calc_Price";
			calcPriceCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			calcPriceCellStyle.Format = "N2";
			calcPriceCellStyle.NullValue = "0.00";
			this.Calc_Price.DefaultCellStyle = calcPriceCellStyle;
			this.Calc_Price.HeaderText = "Calc Base (£)";
			this.Calc_Price.Name = "Calc_Price";
			this.Calc_Price.ReadOnly = true;
			this.Calc_Price.Width = 80;
			// 
			// Markup
			// 
			this.Markup.DataPropertyName = "Markup";
			markupCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			markupCellStyle.NullValue = "0";
			this.Markup.DefaultCellStyle = markupCellStyle;
			this.Markup.HeaderText = "MU (+/-)";
			this.Markup.Name = "Markup";
			this.Markup.ReadOnly = true;
			this.Markup.Width = 40;
			// 
			// Unit_Price
			// 
			this.Unit_Price.DataPropertyName = "Unit_Price";
			unitPriceCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			unitPriceCellStyle.Format = "N2";
			unitPriceCellStyle.NullValue = "0.00";
			this.Unit_Price.DefaultCellStyle = unitPriceCellStyle;
			this.Unit_Price.HeaderText = "Quote Unit (£)";
			this.Unit_Price.Name = "Unit_Price";
			this.Unit_Price.ReadOnly = true;
			this.Unit_Price.Width = 80;
			// 
			// Price_Fixed
			// 
			this.Price_Fixed.DataPropertyName = "Price_Fixed";
			this.Price_Fixed.HeaderText = "PF";
			this.Price_Fixed.Name = "Price_Fixed";
			this.Price_Fixed.ReadOnly = true;
			this.Price_Fixed.ToolTipText = "Price Fixed";
			this.Price_Fixed.Width = 40;
			// 
			// Selected
			// 
			this.Selected.DataPropertyName = "Selected";
			this.Selected.HeaderText = "S";
			this.Selected.Name = "Selected";
			this.Selected.ReadOnly = true;
			this.Selected.Visible = false;
			this.Selected.Width = 30;
			// 
			// frmQuoteCompareLineItems
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(770, 237);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.dgvBatchQtys);
			this.KeyPreview = true;
			this.Name = "frmQuoteCompareLineItems";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Quoting - Quotes - Compare Line Items By Stage";
			this.FormClosing += new FormClosingEventHandler(this.frmBatchQtyDetails_FormClosing);
			this.Load += new EventHandler(this.frmBatchQtyDetails_Load);
			this.KeyDown += new KeyEventHandler(this.frmQuoteBatchQtyDetails_KeyDown);
			((ISupportInitialize)(this.dgvBatchQtys)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

}
