/*
 * Runs the button and tab handlers of a purchase order form, working over the line table
 * dtLineItems and the loaded header currentPurchaseOrderHeader. It sums the costs of selected
 * lines and selects lines on the receive and cost grids. It receives lines through a delivery note
 * popup or as non-goods deliveries, copies or moves selected lines to another order, prints a
 * packing note, builds a delivery address and shows whether attachments or linked events exist.
 * Many handlers first save pending edits when changesMade is set, then call loadRecord with the
 * order's PO_ID so the grids show what is stored.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.Data.Filtering;

using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.frmImport;
using NORNEREN.DateKeeper;
using NORNEREN.frmPurchasing.PurchasingHelpers;
using NORNEREN.Common_Code;

namespace NORNEREN
{
	public partial class frmPurchasingPlaceReceiveCost : Form
	{
        /// <summary>
        /// Adds up Sel_Net, Sel_Vat and Sel_Gross over rows whose Selected is true; rows with a
        /// DBNull Selected are skipped. A DBNull cost cell gives an empty string, which TryParse
        /// turns into 0. For example, selected rows with Sel_Net 10.12345 and 5 add 10.1235 and 5,
        /// showing "15.1235".
        /// </summary>
        private void calcCostingTotals()
		{
			double totalVat = 0.0;
			double totalNet = 0.0;
			double totalGross = 0.0;

			foreach (System.Data.DataRow row in dtLineItems.Rows)
			{
				if (row["Selected"] != System.DBNull.Value)
				{
					// Convert.ToBoolean on the text accepts only "True" or "False" in any case;
					// any other text throws FormatException.
					if (System.Convert.ToBoolean(row["Selected"].ToString()))
					{
						double cost_vat = 0, cost_net = 0, cost_gross = 0;
						if (row["Sel_Net"] != null) double.TryParse(row["Sel_Net"].ToString(), out cost_net);
						if (row["Sel_Vat"] != null) double.TryParse(row["Sel_Vat"].ToString(), out cost_vat);
						if (row["Sel_Gross"] != null) double.TryParse(row["Sel_Gross"].ToString(), out cost_gross);

						// Each row is rounded to four places, away from zero, before it is added,
						// so the totals are sums of already rounded values.
						cost_net = Math.Round(cost_net, 4, MidpointRounding.AwayFromZero);
						cost_vat = Math.Round(cost_vat, 4, MidpointRounding.AwayFromZero);
						cost_gross = Math.Round(cost_gross, 4, MidpointRounding.AwayFromZero);

						totalVat += cost_vat;
						totalNet += cost_net;
						totalGross += cost_gross;
					}
				}
			}

			txtSelNetTotal.Text = totalNet.ToString("N4");
			txtSelVATTotal.Text = totalVat.ToString("N4");
			// Gross is shown to two decimals, while net and VAT keep four.
			txtSelGrossTotal.Text = totalGross.ToString("N2");
		}


		/// <summary>
		/// Saves the header if edits are pending and gives every unsaved line an ID. It then opens
		/// the delivery note popup with the PO_ID and the whole line table, but only when no row
		/// still shows "Set..." as its required date.
		/// </summary>
		private void btnReceiveSelected_Click(object sender, EventArgs e)
		{
			//Need to ensure that all lines in the basket are saved with the selected status first
			if (this.changesMade) saveHeader();

			bool missingDeliveryDates = false;
			foreach (System.Data.DataRow row in dtLineItems.Rows)
			{
				if (row["Detail_ID"] == System.DBNull.Value || row["Detail_ID"].ToString() == "")
				{
					// A new line needs a Detail_ID so the popup can link delivery records to it.
					saveLineItem(row); //Line is new, save it, so that it has an ID for links to other tables
				}

				// This test covers every row in the table, whether selected or not.
				if (row["Date_Required"].ToString() == "Set...") missingDeliveryDates = true;
			}

			if (!missingDeliveryDates)
			{
				NORNEREN.frmPurchasing.frmPurchasingDeliveryNoteDetailsPopup newPurchasingDeliveryNoteDetailsPopup = new NORNEREN.frmPurchasing.frmPurchasingDeliveryNoteDetailsPopup(currentPurchaseOrderHeader.PO_ID, dtLineItems);
				newPurchasingDeliveryNoteDetailsPopup.ShowDialog();
			}
			else
			{
				MessageBox.Show("Please make sure all selected lines have Required Delivery records set before Receiving.");
			}

			// The reload runs on both paths, so the grid picks up whatever the popup stored.
			loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
		}

		/// <summary>
		/// Fills the row's Nominal_Description from the nominal account keyed by the Nominal_ID
		/// text. An empty ID, or one with no matching account, leaves the description blank. The
		/// true argument makes XPO read the record from the database rather than from the session
		/// cache.
		/// </summary>
		private void loadnominalDescription(System.Data.DataRow row)
		{
			if (row["Nominal_ID"] != System.DBNull.Value && row["Nominal_ID"].ToString() != "")
			{
				tblNominalAccounts nominalAccount = Session.DefaultSession.GetObjectByKey<tblNominalAccounts>(row["Nominal_ID"].ToString(), true);
				if (nominalAccount != null)
				{
					row["Nominal_Description"] = nominalAccount.Description;
				}
				else
				{
					row["Nominal_Description"] = "";
				}
			}
			else
			{
				row["Nominal_Description"] = "";
			}
		}

		private void tcPlaceReceiveCost_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Pending edits are saved before switching tabs, and the reload shows the stored order
			// on the new tab.
			if (this.changesMade) saveRecord();
			loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
		}

		/// <summary>
		/// Saves pending edits and shows the packing note report for this order. It then asks
		/// whether printing worked, and only a yes records a "Printed" communication with its
		/// transmission history.
		/// </summary>
		private void btnPrintPackingNote_Click(object sender, EventArgs e)
		{
			if (this.changesMade) saveRecord();

			// Printing goes ahead only while changesMade is false after the save attempt.
			if (!this.changesMade)
			{
				string reportFileName = @"\CrystalReportPurchaseOrderPackingNote.rpt";
				
				string reference = " ";
				reference = txtOurContact.Text;

				// The second argument limits the report to this order's PO_ID; the last two
				// arguments are passed as "Not Used".
				frmReportViewer reportViewer = new frmReportViewer(reportFileName, "{tblPurchaseOrderHeaders.PO_ID} = " + currentPurchaseOrderHeader.PO_ID.ToString(), "Purchase Order Packing Note", txtPurchaseAddress.Text, txtSupplierAddress.Text, reference, cmbToContact.Text, "Not Used", "Not Used");
				reportViewer.ShowDialog();
				reportViewer.Dispose();

				//Ask if the printout printed evrything ok and record transmission messages accordingly
				frmYesNo printedOK = new frmYesNo("Did the Purchase Order Packing Note Print OK?", "Purchase Order Packing Note Printed?", "Question");
				printedOK.ShowDialog();

				if (printedOK.result == true)
				{
					Communications newCommunication = new Communications();

					newCommunication.type = "Printed";
					newCommunication.sendingObjectType = "PurchaseOrder";
					newCommunication.sendingObjectID = currentPurchaseOrderHeader.PO_ID;
					newCommunication.relatedCompany = currentPurchaseOrderHeader.Company_No;
					newCommunication.subject = "Purchase Order " + currentPurchaseOrderHeader.PO_ID.ToString() + " Printed";
					// The content records the current user and the local date and time of the
					// print.
					newCommunication.content = "Purchase Order Packing Note " + currentPurchaseOrderHeader.PO_ID.ToString() +
						" was printed by " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
					newCommunication.createCommunication();
					newCommunication.createTransmissionHistory(0);

					// The history list is refreshed so the new entry appears at once.
					loadTransmissionHistory(currentPurchaseOrderHeader.PO_ID);
				}

				printedOK.Dispose();
			}
		}

		/// <summary>
		/// On gridView2, selects each row with a positive Order_Qty that is not yet fully received,
		/// and sets Sel_Qty to the outstanding amount. For example, Order_Qty 10 with Received_Qty
		/// 4 gives Sel_Qty 6. Fully received rows keep their current selection.
		/// </summary>
		private void btnrSelectAll_Click(object sender, EventArgs e)
		{
			// DataRowCount and GetDataRow work on the rows the view holds, so only those rows are
			// changed.
			for (int i = 0; i < gridView2.DataRowCount; i++)
			{
				DataRow row = gridView2.GetDataRow(i);
				//If order qty = 0 how did it get here, either way don't process it.
				if (Convert.ToDouble(row["Order_Qty"]) > 0)
				{
					if (Convert.ToDouble(row["Received_Qty"]) < Convert.ToDouble(row["Order_Qty"]))
					{
						row["Selected"] = true;

						double received_qty = 0;
						if (row["Received_Qty"] != System.DBNull.Value) received_qty = Convert.ToDouble(row["Received_Qty"]);

						row["Sel_Qty"] = Convert.ToDouble(row["Order_Qty"]) - received_qty;
					}
				}
			}
		}

		/// <summary>
		/// Clears Selected and zeroes Sel_Qty on every row gridView2 holds.
		/// </summary>
		private void btnrDeselectAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < gridView2.DataRowCount; i++)
			{
				DataRow row = gridView2.GetDataRow(i);
				row["Selected"] = false;
				row["Sel_Qty"] = 0;
			}
		}

		/// <summary>
		/// On gridView3, selects each received row not yet fully invoiced and sets Sel_Qty to
		/// received minus invoiced. For example, Received_Qty 8 and Invoiced_Qty 3 give Sel_Qty 5.
		/// calcCostColumns then recalculates that row's cost columns.
		/// </summary>
		private void btncSelectAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < gridView3.DataRowCount; i++)
			{
				DataRow row = gridView3.GetDataRow(i);
				//If rec qty = 0 how did it get here, either way don't process it.
				if (Convert.ToDouble(row["Received_Qty"]) > 0)
				{
					if (Convert.ToDouble(row["Received_Qty"]) > Convert.ToDouble(row["Invoiced_Qty"]))
					{
						row["Selected"] = true;
						row["Sel_Qty"] = Convert.ToDouble(row["Received_Qty"]) - Convert.ToDouble(row["Invoiced_Qty"]);
						calcCostColumns(row);

						// Totals are recalculated after each changed row; the last call, after the
						// final change, leaves the figures covering all rows.
						calcCostingTotals();
					}
				}
			}
		}

		/// <summary>
		/// Unselects every row on gridView3, zeroes Sel_Qty, recalculates each row's cost columns
		/// and refreshes the totals.
		/// </summary>
		private void btnrDeselect_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < gridView3.DataRowCount; i++)
			{
				DataRow row = gridView3.GetDataRow(i);
				row["Selected"] = false;
				row["Sel_Qty"] = 0;
				calcCostColumns(row);

				calcCostingTotals();
			}
		}

		private void btnAttachments_Click(object sender, EventArgs e)
		{
			// A header is saved first when none is loaded, because the attachment key is built
			// from its PO_ID.
			if (currentPurchaseOrderHeader == null) saveHeader();

			// Attachments are looked up by the pattern "(PO-" plus the PO_ID plus "-%";
			// checkAttachmentsExist counts with the same pattern.
			frmAttachments frmAttachments = new frmAttachments("(PO-" + currentPurchaseOrderHeader.PO_ID.ToString() + "-%", true, "PurchaseOrder", "Purchase Order", true);
			frmAttachments.ShowDialog();
			frmAttachments.Dispose();

			// Checking again after the dialog closes updates the button colour for any attachments
			// added or removed.
			checkAttachmentsExist();
		}

		private void checkAttachmentsExist()
		{
			// A count above zero turns the button yellow; otherwise it takes btnClone's colour,
			// giving it the plain look again.
			if (Common.getAttachmentCount("(PO-" + currentPurchaseOrderHeader.PO_ID.ToString() + "-%", true, false, false, "") > 0)
			{
				this.btnAttachments.BackColor = System.Drawing.Color.Yellow;
			}
			else
			{
				this.btnAttachments.BackColor = this.btnClone.BackColor;
			}
		}

		//Dial Telephone Number Button
		private void btnDialQuoteNumber_Click(object sender, EventArgs e)
		{
			// Dials only when the company telephone box is not empty.
			if (txtCompanysTel.Text != "") Communications.dialNumber(txtCompanysTel.Text);
		}

		/// <summary>
		/// Saves the header, lets the user pick a target order and, after a yes, copies each
		/// selected line into it as a new line with Recieved_Qty 0. The copied lines get
		/// consecutive Item_No values after the target's highest one, and the number copied is
		/// shown at the end.
		/// </summary>
		private void btnClone_Click(object sender, EventArgs e)
		{
			saveHeader();

			frmSearchPurchaseOrders frmSearchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
			frmSearchPurchaseOrders.ShowDialog();

			// A blank PO_ID means the search was closed without a choice: nothing is copied.
			if (frmSearchPurchaseOrders.PO_ID != "" && MessageBox.Show("Are you sure you want to COPY the selected lines to Purchase Order " + frmSearchPurchaseOrders.PO_ID +"?", "Copy items to PO?", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// A separate session on the default connection string reads the target's item
				// numbers and the source lines.
				Session s = new Session();
				s.ConnectionString = XpoDefault.ConnectionString;

				//Cloning made easy?!
				Object maxItemNo = s.ExecuteScalar("SELECT TOP 1 Item_No FROM tblPurchaseOrderDetails WHERE PO_ID = " + Convert.ToInt32(frmSearchPurchaseOrders.PO_ID).ToString() + " ORDER BY Item_No DESC");
				int itemNo = 1;
				if (maxItemNo != null) itemNo = Convert.ToInt32(maxItemNo) + 1; //Use next Item No in cloned basket

				int i = 0;

				foreach (System.Data.DataRow row in dtLineItems.Rows)
				{
					if (row["Selected"] != System.DBNull.Value)
					{
						if (row["Selected"].ToString() == "True")
						{
							//Need to ensure that all lines in the basket are saved first
							if (row["Detail_ID"] == System.DBNull.Value || row["Detail_ID"].ToString() == "")
							{
								// Saving first gives the line a Detail_ID, which the lookup below
								// needs.
								saveLineItem(row); //Line is new, save it, so that it has an ID for links to other tables
							}
							tblPurchaseOrderDetails rowTable = s.GetObjectByKey<tblPurchaseOrderDetails>(Convert.ToInt32(row["Detail_ID"].ToString()));

							// The copy is built with the parameterless constructor, not with
							// session s; Item_No comes from the running counter.
							tblPurchaseOrderDetails newLine = new tblPurchaseOrderDetails
							{
								PO_ID = Convert.ToInt32(frmSearchPurchaseOrders.PO_ID),
								Base_Price = rowTable.Base_Price,
								C_of_A_Required = rowTable.C_of_A_Required,
								C_Of_C_Required = rowTable.C_Of_C_Required,
								Cancelled = rowTable.Cancelled,
								COSHH_Data_Sheets_Exists = rowTable.COSHH_Data_Sheets_Exists,
								COSHH_Data_Sheets_Required = rowTable.COSHH_Data_Sheets_Required,
								Cost_Centre = rowTable.Cost_Centre,
								Discount_Rate = rowTable.Discount_Rate,
								Instruction_Notes = rowTable.Instruction_Notes,
								Invoice_Unit_Price = rowTable.Invoice_Unit_Price,
								Invoice_UOM = rowTable.Invoice_UOM,
								Issue_Level = rowTable.Issue_Level,
								Item_No = itemNo,
								Material_Supplied = rowTable.Material_Supplied,
								Nominal_ID = rowTable.Nominal_ID,
								Non_Goods_Received = rowTable.Non_Goods_Received,
								Non_Stock_Item = rowTable.Non_Stock_Item,
								Non_Stock_Part_Description = rowTable.Non_Stock_Part_Description,
								Non_Stock_Part_Number = rowTable.Non_Stock_Part_Number,
								Order_Qty = rowTable.Order_Qty,
								Order_UOM = rowTable.Order_UOM,
								Product_ID = rowTable.Product_ID,
								Related_To_Asset_ID = rowTable.Related_To_Asset_ID,
								Specification = rowTable.Specification,
								Testing_Required = rowTable.Testing_Required,
								Unit_Price = rowTable.Unit_Price,
								VAT_Code = rowTable.VAT_Code,
								Who_Ordered = rowTable.Who_Ordered,
								Analysis_Code = rowTable.Analysis_Code,
								Recieved_Qty = 0
							};
							newLine.Save();

							i++;
							itemNo++;
						} //end if selected
					}
				} //end foreach

				MessageBox.Show(i.ToString() + " lines have been copied to Purchase Order " + frmSearchPurchaseOrders.PO_ID);
			}

			// The order is reloaded even when the search was cancelled or the copy declined.
			loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
		}

		/// <summary>
		/// Moves selected lines to another order by rewriting their PO_ID and giving them Item_No
		/// values after the target's highest. A blank or "0" choice does nothing. Unlike copying,
		/// lines are not saved first, so unsaved selected lines stay where they are.
		/// </summary>
		private void btnMove_Click(object sender, EventArgs e)
		{
			//Move button currently just remaps the PO_ID of a Purchase Order Line to move it to another PO.
			frmSearchPurchaseOrders frmSearchPurchaseOrders = new frmSearchPurchaseOrders(false, 0, false);
			frmSearchPurchaseOrders.ShowDialog();

			if (frmSearchPurchaseOrders.PO_ID != "" && frmSearchPurchaseOrders.PO_ID != "0")
			{
				if (MessageBox.Show("Are you sure you want to move the selected rows to PO-" + frmSearchPurchaseOrders.PO_ID.ToString() + "?", "Move Items?", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					Session s = new Session();
					s.ConnectionString = XpoDefault.ConnectionString;

					//Get the next free Item_no for the destintation PO
					object maxItemNo = s.ExecuteScalar("SELECT TOP 1 Item_No FROM tblPurchaseOrderDetails WHERE PO_ID = " + Convert.ToInt32(frmSearchPurchaseOrders.PO_ID).ToString() + " ORDER BY Item_No DESC");
					int itemNo = 1;
					if (maxItemNo != null) itemNo = Convert.ToInt32(maxItemNo) + 1; //Use next Item No in cloned basket

					foreach (System.Data.DataRow row in dtLineItems.Rows)
					{
						if (row["Selected"] != System.DBNull.Value)
						{
							if (row["Selected"].ToString() == "True")
							{
								// Lines that have no saved record are skipped: an unsaved line has no
								// Detail_ID, and the lookup returns null for an ID with no record.
								tblPurchaseOrderDetails thisPurchaseOrderDetailsLine = row["Detail_ID"] == System.DBNull.Value ? null : Session.DefaultSession.GetObjectByKey<tblPurchaseOrderDetails>(Convert.ToInt32(row["Detail_ID"].ToString()));
								if (thisPurchaseOrderDetailsLine != null)
								{
									// The line is read and saved through the default session,
									// while the highest Item_No came from session s.
									thisPurchaseOrderDetailsLine.PO_ID = Convert.ToInt32(frmSearchPurchaseOrders.PO_ID);
									thisPurchaseOrderDetailsLine.Item_No = itemNo;
									thisPurchaseOrderDetailsLine.Save();
									itemNo++;
								}
							} //end if selected
						}
					} //end foreach
				}

				// Runs after the question whatever the answer, but only when a target order was
				// chosen.
				loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
			} //Else no purchase order selected to move to
		}

		private void showProductPurchaseHistoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Saves pending edits, opens the import tool with this form's name and the order's PO_ID,
		/// then reloads to show imported lines.
		/// </summary>
		private void btnImport_Click(object sender, EventArgs e)
		{
			if (this.changesMade) saveRecord();

			frmImportTool importTool = new frmImportTool(this.Name, currentPurchaseOrderHeader.PO_ID.ToString(), false);
			importTool.ShowDialog();

			loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
		}

		/// <summary>
		/// Counts rows in tblEvents_PurchaseOrders for the order; any event turns the button
		/// yellow, otherwise it takes btnAuthorise's colour. Any exception is swallowed and the
		/// colour is left as it was.
		/// </summary>
		private void checkLinkedEventsExist(int ID)
		{
			try
			{
				int eventscount = (int)Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblEvents_PurchaseOrders WHERE PO_ID =" + ID.ToString());
				if (eventscount > 0)
				{
					this.btnLinkedEvents.BackColor = Color.Yellow;
				}
				else
				{
					this.btnLinkedEvents.BackColor = this.btnAuthorise.BackColor;
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Saves pending edits, then opens the linked events form with the order, company and
		/// contact numbers.
		/// </summary>
		private void btnLinkedEvents_Click(object sender, EventArgs e)
		{
			if (this.changesMade) saveRecord();

			frmObjectLinkedEvents eventsForm = new frmObjectLinkedEvents(this.Name, currentPurchaseOrderHeader.PO_ID.ToString(), currentPurchaseOrderHeader.Company_No, currentPurchaseOrderHeader.Contact_No);
			eventsForm.ShowDialog();

			checkLinkedEventsExist(currentPurchaseOrderHeader.PO_ID); //Just incase one has been added or removed
		}

		private void btnhideshowPnlBottom_Click(object sender, EventArgs e)
		{
			// Each click flips panel3 between shown and hidden.
			if (panel3.Visible)
			{
				panel3.Visible = false;
			}
			else
			{
				panel3.Visible = true;
			}
		}

		/// <summary>
		/// Rebuilds the delivery address from the chosen directory entry. Each non-empty field is
		/// put on its own line in a fixed order: name, three address lines, town, county, postcode,
		/// country. The dialog's controls are read before it is disposed.
		/// </summary>
		private void btnCustomDeliveryAddress_Click(object sender, EventArgs e)
		{
			frmDirectoryAddresses frmDirectoryAddresses = new frmDirectoryAddresses("Company", 0);
			frmDirectoryAddresses.ShowDialog();

			if (frmDirectoryAddresses.useSelected)
			{
				txtDeliveryAddress.Text = "";

				if (frmDirectoryAddresses.txtFullName.Text != "") txtDeliveryAddress.AppendText(frmDirectoryAddresses.txtFullName.Text + Environment.NewLine);
				if (frmDirectoryAddresses.txtAddressAddress1.Text != "") txtDeliveryAddress.AppendText(frmDirectoryAddresses.txtAddressAddress1.Text + Environment.NewLine);
				if (frmDirectoryAddresses.txtAddressAddress2.Text != "") txtDeliveryAddress.AppendText(frmDirectoryAddresses.txtAddressAddress2.Text + Environment.NewLine);
				if (frmDirectoryAddresses.txtAddressAddress3.Text != "") txtDeliveryAddress.AppendText(frmDirectoryAddresses.txtAddressAddress3.Text + Environment.NewLine);
				if (frmDirectoryAddresses.txtAddressTownCity.Text != "") txtDeliveryAddress.AppendText(frmDirectoryAddresses.txtAddressTownCity.Text + Environment.NewLine);
				if (frmDirectoryAddresses.txtAddressCounty.Text != "") txtDeliveryAddress.AppendText(frmDirectoryAddresses.txtAddressCounty.Text + Environment.NewLine);
				if (frmDirectoryAddresses.txtAddressPostcode.Text != "") txtDeliveryAddress.AppendText(frmDirectoryAddresses.txtAddressPostcode.Text + Environment.NewLine);
				if (frmDirectoryAddresses.cmbAddressCountry.Text != "") txtDeliveryAddress.AppendText(frmDirectoryAddresses.cmbAddressCountry.Text + Environment.NewLine);

				// Trim drops the newline added after the last field, as well as any spaces at
				// either end.
				txtDeliveryAddress.Text = txtDeliveryAddress.Text.Trim();
			}

			frmDirectoryAddresses.Dispose();
		}

		private void btnRevertDeliveryAddress_Click(object sender, EventArgs e)
		{
			// Sets the address back to the "Company Address" global setting; if that setting is
			// missing, the text is left unchanged.
			tblGlobalSettings globalSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Address", true);
			if (globalSetting != null) txtDeliveryAddress.Text = globalSetting.StringValue;
		}

		/// <summary>
		/// Saves unsaved lines, then books a delivery note for each row marked both Selected and
		/// Non_Goods_Received, using its rSel_Qty column value as the quantity to receive.
		/// </summary>
		private void btnReceiveNGR_Click(object sender, EventArgs e)
		{
			//If we receive non goods it skips sending it to the despatch room for packing and boxing though...
			
			foreach (System.Data.DataRow row in dtLineItems.Rows)
			{
				if (row["Detail_ID"] == System.DBNull.Value || row["Detail_ID"].ToString() == "")
				{
					saveLineItem(row); //Line is new, save it, so that it has an ID for links to other tables
				}

				//Check that the NGR button has been used for this item
				double rSelQty = 0.0;
				// The quantity stays 0 when the cell is empty or not numeric.
				if (row[rSel_Qty.FieldName] != System.DBNull.Value && row[rSel_Qty.FieldName].ToString() != "") double.TryParse(row[rSel_Qty.FieldName].ToString(), out rSelQty);
				if (row["Selected"] != System.DBNull.Value && row["Selected"].ToString() == "True" && row["Non_Goods_Received"] != System.DBNull.Value && row["Non_Goods_Received"].ToString() == "True")
				{
					//Making a connection to the Unlinked tblPurchaseOrderRequiredDeliveries and linking with the DeliveryNotes and closing that whole function
					//isn't too easy it seems.
					//So what this does, is take the selected delivery / select something available instead, and creates a new delivery note for it / resizes it accordingly
					//then resizes the existing delivery note to its remaining quantity.
					DevExpress.Xpo.XPCollection<tblPurchaseOrderRequiredDeliveries> requiredDeliveryLinesAvailable;
					double totalReceiveQty = rSelQty;

					// Loads the line's required deliveries ordered by Date_Required, earliest
					// first.
					requiredDeliveryLinesAvailable = new XPCollection<tblPurchaseOrderRequiredDeliveries>();
					requiredDeliveryLinesAvailable.CriteriaString = "POD_ID = " + row["Detail_ID"].ToString();
					requiredDeliveryLinesAvailable.Sorting.Add(new SortProperty("Date_Required", DevExpress.Xpo.DB.SortingDirection.Ascending));
					requiredDeliveryLinesAvailable.Load();

					foreach (tblPurchaseOrderRequiredDeliveries requiredDelivery in requiredDeliveryLinesAvailable)
					{
						// Only required deliveries with no linked delivery note are received
						// against.
						if (RequiredDeliveryDeliveryNoteHelpers.GetLinkedDeliveryNoteCount(requiredDelivery, Session.DefaultSession) <= 0)
						{
							tblPurchaseOrderDeliveryNoteDetails newDeliveryNote = new tblPurchaseOrderDeliveryNoteDetails();
							newDeliveryNote.POD_ID = requiredDelivery.POD_ID;
							// Each note takes the smaller of the delivery's quantity and what is
							// still to receive. For example, 10 to receive against unlinked
							// deliveries of 4 and 6 gives notes of 4 and 6, leaving 0, and the
							// loop stops.
							newDeliveryNote.Qty_Received = requiredDelivery.Qty < totalReceiveQty ? requiredDelivery.Qty : totalReceiveQty;
							// Note numbers take the form "NGR/" plus the PO_ID plus "/" plus the
							// supplier reference.
							newDeliveryNote.Delivery_Note_No = "NGR/" + currentPurchaseOrderHeader.PO_ID.ToString() + "/" + currentPurchaseOrderHeader.Supplier_Reference;
							// Every note made in this loop is dated from the earliest required
							// delivery in the list, not from the one being received.
							newDeliveryNote.Date_Received = requiredDeliveryLinesAvailable[0].Date_Required.Date;
							newDeliveryNote.Save();

							RequiredDeliveryDeliveryNoteHelpers.CreatePurchaseOrderRequiredDeliveryDeliveryNoteLink(requiredDelivery, newDeliveryNote, Session.DefaultSession);
							if (requiredDelivery.Qty > totalReceiveQty)
							{
								// When the delivery is larger than what remains,
								// AddRequiredDelivery is asked to split it, passing the remaining
								// quantity.
								AddRequiredDelivery.AddNewDeliveryAndResizeExistingTo(requiredDelivery, totalReceiveQty);
							}

							totalReceiveQty = totalReceiveQty - requiredDelivery.Qty;

							// Exact comparison: the loop stops early only when the remainder is
							// exactly zero.
							if (totalReceiveQty == 0)
							{
								break;
							}
						}
					}

					//If we got all the way to here and there's still a totalReceiveQty remaining, then create an additional delivery from what
					//is in the Order_Qty.
					if (totalReceiveQty != 0)
					{
						tblPurchaseOrderDeliveryNoteDetails newDeliveryNote = new tblPurchaseOrderDeliveryNoteDetails();
						// The cast needs Detail_ID to hold an Int32, which the save above gives
						// new lines.
						newDeliveryNote.POD_ID = (int)row["Detail_ID"];
						newDeliveryNote.Qty_Received = totalReceiveQty;
						newDeliveryNote.Delivery_Note_No = "NGR/" + currentPurchaseOrderHeader.PO_ID.ToString() + "/" + currentPurchaseOrderHeader.Supplier_Reference;
						// The earliest required delivery gives the date; a line with none takes the
						// order's required date.
						newDeliveryNote.Date_Received = requiredDeliveryLinesAvailable.Count > 0 ? requiredDeliveryLinesAvailable[0].Date_Required.Date : currentPurchaseOrderHeader.Date_Required.Date;
						newDeliveryNote.Save();
						MessageBox.Show("Line " + row["Item_No"].ToString() + " didn't have an available delivery line to receive against, so the delivery note is not linked! This needs to be correct/manually linked from the required deliveries popup.");
					}

					requiredDeliveryLinesAvailable.Dispose();
				}
			}


			// Reloads once after all rows, so received quantities show in the grids.
			loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
		}

		private void button7_Click(object sender, EventArgs e)
		{
			// Exports gridView1 to Excel under a name made from "PO-" and the PO_ID.
			GridExport.ToExcel(this.gridView1, "PO-" + currentPurchaseOrderHeader.PO_ID.ToString());
		}

		private void pnlPlaceLeft_Paint(object sender, PaintEventArgs e)
		{

		}
	}
}
