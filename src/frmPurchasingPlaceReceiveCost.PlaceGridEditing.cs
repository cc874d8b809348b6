/*
 * Keeps the purchase order line grid on this form consistent as it is edited. When a cell editor
 * closes, gridView1_HiddenEditor recalculates the prices linked to the edited column, updates line
 * and place totals, checks the quantity against delivery schedules, validates nominal and analysis
 * codes, and saves the line. The key handler deletes lines with Shift+Delete and copies the row
 * above with F11, and the double-click handler opens a lookup dialog for each column; both then
 * run HiddenEditor themselves. The shared supressEndEdit flag makes the next HiddenEditor call do
 * nothing except clear the flag. The paint handlers keep the total textboxes matched to their grid
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSpellChecker;
using NORNEREN.Common_Code;
using NORNEREN.frmPlanning;

namespace NORNEREN {
    public partial class frmPurchasingPlaceReceiveCost : Form {
		/// <summary>
		/// Each column block below is tested in turn against the focused column, so usually only
		/// one applies. The quantity, total and save steps after them apply to several columns.
		/// </summary>
		private void gridView1_HiddenEditor(object sender, EventArgs e) {

			if (!supressEndEdit) {
				DevExpress.XtraGrid.Columns.GridColumn focusedColumn = gridView1.FocusedColumn;

				// Base_Price is first divided by the number after a leading slash in UOM, then the
				// percentage is added. With Base_Price 50, UOM "/2" and 10 percent, the divided
				// price is 25 and Unit_Price becomes 25 + 2.5 = 27.5.
				if (gridView1.FocusedColumn == Discount_Percent && gridView1.GetFocusedRowCellValue(Discount_Percent) != DBNull.Value) {
					double discountAmount = 0;
					// An empty percentage becomes "" through ToString, so TryParse fails and the
					// percentage counts as 0.
					double.TryParse(gridView1.GetFocusedRowCellValue(Discount_Percent).ToString(), out discountAmount);
					double objVal = Convert.ToDouble(gridView1.GetFocusedRowCellValue(Base_Price));

					// A UOM without a leading slash, or with non-numeric text after it, leaves the
					// price undivided.
					if (gridView1.GetFocusedRowCellValue(UOM)!=null) {
						if (gridView1.GetFocusedRowCellValue(UOM).ToString().StartsWith("/")) {
							string val = gridView1.GetFocusedRowCellValue(UOM).ToString().Remove(0, 1);
							double dval = 0;
							if (double.TryParse(val, out dval)) {
								objVal = Convert.ToDouble(gridView1.GetFocusedRowCellValue(Base_Price)) / dval;
							}
						}
					}
					
					gridView1.SetFocusedRowCellValue(Unit_Price, objVal + (objVal / 100 * discountAmount));
					// Unit_Price is read back after being set, so Unit_Origin uses the new value.
					// With 27.5 and a conversion rate of 2, Unit_Origin is 55.
					gridView1.SetFocusedRowCellValue(Unit_Origin, Convert.ToDouble(gridView1.GetFocusedRowCellValue(Unit_Price)) * Convert.ToDouble(txtConversionRate.Text));
				}

				// Editing Base_Price uses the same calculation as editing the percentage.
				if (gridView1.FocusedColumn == Base_Price && gridView1.GetFocusedRowCellValue(Base_Price) != DBNull.Value) {
					double discountAmount = 0;
					double.TryParse(gridView1.GetFocusedRowCellValue(Discount_Percent).ToString(), out discountAmount);
					double objVal = Convert.ToDouble(gridView1.GetFocusedRowCellValue(Base_Price));
					if (gridView1.GetFocusedRowCellValue(UOM) != null) {
						if (gridView1.GetFocusedRowCellValue(UOM).ToString().StartsWith("/")) {
							string val = gridView1.GetFocusedRowCellValue(UOM).ToString().Remove(0, 1);
							double dval = 0;
							if (double.TryParse(val, out dval)) {
								objVal = Convert.ToDouble(gridView1.GetFocusedRowCellValue(Base_Price)) / dval;
							}
						}
					}
				
					gridView1.SetFocusedRowCellValue(Unit_Price, objVal + (objVal / 100 * discountAmount));
					gridView1.SetFocusedRowCellValue(Unit_Origin, Convert.ToDouble(gridView1.GetFocusedRowCellValue(Unit_Price)) * Convert.ToDouble(txtConversionRate.Text));
				}

				// Works backwards from the origin-currency price: 55 / rate 2 = 27.5 for
				// Unit_Price. Base_Price is then Unit_Price divided by one plus the percentage,
				// 27.5 / 1.1 = 25. The UOM divisor is not applied on this path.
				if (gridView1.FocusedColumn == Unit_Origin && gridView1.GetFocusedRowCellValue(Unit_Origin) != DBNull.Value) {
					double discountAmount = 0;
					double.TryParse(gridView1.GetFocusedRowCellValue(Discount_Percent).ToString(), out discountAmount);
					gridView1.SetFocusedRowCellValue(Unit_Price, Convert.ToDouble(gridView1.GetFocusedRowCellValue(Unit_Origin)) / Convert.ToDouble(txtConversionRate.Text));
					gridView1.SetFocusedRowCellValue(Base_Price, Convert.ToDouble(gridView1.GetFocusedRowCellValue(Unit_Price)) / (1 + discountAmount / 100));
				}

				// Only Unit_Origin follows a direct Unit_Price edit; Base_Price keeps its old
				// value here.
				if (gridView1.FocusedColumn == Unit_Price && gridView1.GetFocusedRowCellValue(Unit_Price) != DBNull.Value) {
					gridView1.SetFocusedRowCellValue(Unit_Origin, Convert.ToDouble(gridView1.GetFocusedRowCellValue(Unit_Price)) * Convert.ToDouble(txtConversionRate.Text));
				}

				// A new UOM changes the prices only when it is a slash followed by a number, such
				// as "/1000". Any other text leaves the prices as they were.
				if (gridView1.FocusedColumn == UOM && gridView1.GetFocusedRowCellValue(UOM) != null) {
					if (gridView1.GetFocusedRowCellValue(UOM).ToString().StartsWith("/")) {
						string val = gridView1.GetFocusedRowCellValue(UOM).ToString().Remove(0, 1);
						double dval = 0;
						if (double.TryParse(val, out dval)) {
							double discountAmount = 0;
							double.TryParse(gridView1.GetFocusedRowCellValue(Discount_Percent).ToString(), out discountAmount);
							double objVal = Convert.ToDouble(gridView1.GetFocusedRowCellValue(Base_Price)) / dval;
							gridView1.SetFocusedRowCellValue(Unit_Price, objVal + (objVal / 100 * discountAmount));
							gridView1.SetFocusedRowCellValue(Unit_Origin, Convert.ToDouble(gridView1.GetFocusedRowCellValue(Unit_Price)) * Convert.ToDouble(txtConversionRate.Text));
						}
					}
				}

				// Line totals are calculated before place totals for every edited column except
				// Item_No.
				if (gridView1.FocusedColumn != Item_No) {
					calcLineTotals(gridView1.GetFocusedDataRow());
					calculatePlaceTotals();
				}

				if (gridView1.FocusedColumn == Order_Qty) {
					// The delivery schedule rows for this line are read through a new session on
					// the default connection string, not through purchaseSession.
					DevExpress.Xpo.XPCollection<Database_Objects.tblPurchaseOrderRequiredDeliveries> deliveryDates = new DevExpress.Xpo.XPCollection<Database_Objects.tblPurchaseOrderRequiredDeliveries>(new DevExpress.Xpo.Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString }) {
						CriteriaString = "POD_ID = " + gridView1.GetFocusedRowCellValue(Detail_ID).ToString()
					};
					using (deliveryDates) {
						deliveryDates.Load();

						double delQty = 0;
						foreach (Database_Objects.tblPurchaseOrderRequiredDeliveries item in deliveryDates) {
							delQty += item.Qty;
						}

						// Both quantities are rounded to 2 decimals, away from zero, before
						// comparison, so 10.004 and 10.0 count as equal. A line with no delivery
						// rows is never checked.
						if (deliveryDates.Count > 0 && Math.Round(Convert.ToDouble(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, Order_Qty)), 2, MidpointRounding.AwayFromZero) != Math.Round(delQty, 2, MidpointRounding.AwayFromZero)) {
							// Header and line are saved before the delivery dialog opens.
							// Afterwards the row's delivery dates are reloaded from what the
							// dialog stored.
							saveHeader();
							saveLineItem(gridView1.GetFocusedDataRow());
							frmPurchasing.frmPurchaseOrdersRequiredDeliveryDates frm = new frmPurchasing.frmPurchaseOrdersRequiredDeliveryDates(Convert.ToInt32(gridView1.GetFocusedRowCellValue(Detail_ID)));
							frm.ShowDialog();
							getDeliveryDates(gridView1.GetFocusedDataRow(), (int)gridView1.GetFocusedRowCellValue(Detail_ID));
						}
					}
				}

				if (gridView1.FocusedColumn == Order_Qty || gridView1.FocusedColumn == UOM_Length) {
					// An empty or zero UOM_Length is set to 1, so Total_UOM_Qty then equals
					// Order_Qty. With Order_Qty 5 and UOM_Length 2.5 the total is 12.5.
					if (gridView1.GetFocusedRowCellValue(UOM_Length) == DBNull.Value || gridView1.GetFocusedRowCellValue(UOM_Length).ToString() == "" || Convert.ToDouble(gridView1.GetFocusedRowCellValue(UOM_Length)) == 0) {
						gridView1.SetFocusedRowCellValue(UOM_Length, 1);
					}
					double valu = Convert.ToDouble(gridView1.GetFocusedRowCellValue(Order_Qty)) * Convert.ToDouble(gridView1.GetFocusedRowCellValue(UOM_Length));
					gridView1.SetFocusedRowCellValue(Total_UOM_Qty, valu);
				}

				if (gridView1.FocusedColumn == Nominal_ID && gridView1.GetFocusedRowCellValue(Nominal_ID).ToString() != "") {
					// The nominal is looked up by its text key; if it is found, its description is
					// copied into the row.
					Database_Objects.tblNominalAccounts nomLookup = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblNominalAccounts>(gridView1.GetFocusedRowCellValue(Nominal_ID).ToString(), true);
					if (nomLookup != null) {
						gridView1.SetFocusedRowCellValue(Nominal_Description, nomLookup.Description);
						// For the prepayment nominal, the analysis code comes from the prepayment
						// dialog. If that leaves it empty, the user must choose from the codes of
						// category PP.
						if (gridView1.GetFocusedRowCellValue(Nominal_ID).ToString() == defaultPrepaymentNLID) {
							frmPurchasing.frmPrePaymentDetails frm = new frmPurchasing.frmPrePaymentDetails(Convert.ToInt32(gridView1.GetFocusedRowCellValue(Detail_ID)));
							frm.StartPosition = FormStartPosition.CenterParent;
							frm.ShowDialog();
							
							gridView1.SetFocusedRowCellValue(Analysis_Code, frm.txtAnalysisCode.Text);
							if (gridView1.GetFocusedRowCellValue(Analysis_Code).ToString() == "") {
								MessageBox.Show("Please select an Analysis Code from the following list...");
								frmAnalysisCodes frm2 = new frmAnalysisCodes("");
								frm2.xpoFilterString = "Category='PP'";
								frm2.ShowDialog();
								if (frm2.nominalID != "") {
									gridView1.SetFocusedRowCellValue(Analysis_Code, frm2.nominalID);
								}
							}
						}
						// The fixed asset additions nominal asks for an FA analysis code only when
						// none is set yet.
						if (gridView1.GetFocusedRowCellValue(Nominal_ID).ToString() == defaultFixedAssetAdditionsNLID && gridView1.GetFocusedRowCellValue(Analysis_Code).ToString() == "") {
							MessageBox.Show("Please select an Analysis Code from the following list...");
							frmAnalysisCodes frm2 = new frmAnalysisCodes("");
							frm2.xpoFilterString = "Category='FA'";
							frm2.ShowDialog();
							if (frm2.nominalID != "") {
								gridView1.SetFocusedRowCellValue(Analysis_Code, frm2.nominalID);
							}
						}
					} else {
						MessageBox.Show("Nominal ID is not in system!");
					}
				}

				if (gridView1.FocusedColumn == Analysis_Code && gridView1.GetFocusedRowCellValue(Analysis_Code).ToString() != "") {
					Database_Objects.tblAnalysisCodes objLookup = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblAnalysisCodes>(gridView1.GetFocusedRowCellValue(Analysis_Code).ToString(), true);
					// An unknown analysis code only brings up a warning; the value stays in the
					// cell and the line is still saved below.
					if (objLookup == null) {
						MessageBox.Show("Analysis Code is not in system!");
					}
				}

				// Every run that is not suppressed ends by saving the focused line, whichever
				// column was edited.
				saveLineItem(gridView1.GetFocusedDataRow());
			} else {
				// A suppressed run uses up the flag, so the next editor close is handled normally.
				supressEndEdit = false;
			}
		}

		private void gridControl1_ProcessGridKey(object sender, KeyEventArgs e) {
			if (gridView1.FocusedColumn != null) {
				// Shift+Delete removes the line only when both Received_Qty and Invoiced_Qty read
				// as "0" or empty. The row is deleted in the database first and then from the
				// grid. With an editor open, the suppress flag stops the HiddenEditor run that
				// closing it raises from re-saving the deleted row.
				if (e.Shift && e.KeyCode == Keys.Delete) {
					if (gridView1.GetFocusedRowCellValue(Received_Qty) != null) {
						if (gridView1.GetFocusedRowCellValue(Received_Qty).ToString() == "0" || gridView1.GetFocusedRowCellValue(Received_Qty).ToString() == "") {
							if (gridView1.GetFocusedRowCellValue(Invoiced_Qty).ToString() == "0" || gridView1.GetFocusedRowCellValue(Invoiced_Qty).ToString() == "") {
								Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblPurchaseOrderDetails WHERE Detail_ID = " + Convert.ToInt32(gridView1.GetFocusedRowCellValue(Detail_ID)).ToString());
								// The flag is set only when an editor is open, because only then
								// does a HiddenEditor run follow.
								supressEndEdit = gridView1.IsEditing;
								gridView1.DeleteRow(gridView1.FocusedRowHandle);
							} else {
								MessageBox.Show("Line can not be deleted due to items being received or costed.");
							}
						} else {
							MessageBox.Show("Line can not be deleted due to items being received or costed.");
						}
					} else {
						MessageBox.Show("Line can not be deleted due to items being received or costed.");
					}
				}

				if (e.KeyCode == Keys.F11) {
					// On Date_Required, the delivery schedules of the row above are duplicated
					// onto this row's Detail_ID and saved through purchaseSession. The first row
					// has no row above to copy from.
					if (gridView1.FocusedColumn == Date_Required && gridView1.FocusedRowHandle > 0) {
						// The filter takes the Detail_ID of the row above; copied records are
						// given this row's Detail_ID.
						XPCollection<Database_Objects.tblPurchaseOrderRequiredDeliveries> deliveryDates = new XPCollection<Database_Objects.tblPurchaseOrderRequiredDeliveries>(purchaseSession) {
							CriteriaString = "POD_ID=" + gridView1.GetRowCellValue(gridView1.FocusedRowHandle - 1, Detail_ID)?.ToString()
						};
						using (deliveryDates) {
							deliveryDates.Load();
							foreach (Database_Objects.tblPurchaseOrderRequiredDeliveries item in deliveryDates) {
								Database_Objects.tblPurchaseOrderRequiredDeliveries newRec = new Database_Objects.tblPurchaseOrderRequiredDeliveries() {
									Batch_No = item.Batch_No,
									Currency = item.Currency,
									Date_Required = item.Date_Required,
									Qty = item.Qty,
									Routing_Stage = item.Routing_Stage,
									Works_Order_No = item.Works_Order_No,
									POD_ID = Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, Detail_ID))
								};
								newRec.Save();
							}
						}
					}

					// Related_Asset_ID, which holds the key of the asset whose number is shown, is
					// taken from the row above.
					if (gridView1.FocusedColumn == Related_Asset_No) {
						gridView1.SetFocusedRowCellValue(Related_Asset_ID, gridView1.GetRowCellValue(gridView1.FocusedRowHandle - 1, Related_Asset_ID));
					}

					// The flag is on while the cells above are copied, so any HiddenEditor run
					// started during the copy is skipped. The handler is then called once, so the
					// copied values are recalculated and the line is saved.
					supressEndEdit = true;
					DataGridViewFunctions.copyAboveCellValuesGridView(gridView1);
					supressEndEdit = false;
					gridView1_HiddenEditor(gridView1, null);
				}
			}

		}

		private void gridView1_Click(object sender, EventArgs e) {
			// Only rows with a non-negative handle count, and the routing form opens only when the
			// link parses as a positive integer.
			if (gridView1.FocusedColumn == Production_Order_Link && gridView1.FocusedRowHandle >= 0) {
				object val = gridView1.GetFocusedRowCellValue(Production_Order_Link);
				int intVal;
				if (val != null && int.TryParse(val.ToString(), out intVal) && intVal > 0) {
					frmPlanning.frmProductionOrderRouting2 frm = new frmPlanning.frmProductionOrderRouting2(intVal);
					frm.ShowDialog();
				}
			}
		}

		/// <summary>
		/// The asset's Purchase_Invoice_Value becomes the sum of Invoice_Qty × Unit_Price over
		/// every detail line linked to it, plus addedCost. Lines of 2 × 100 and 1 × 50 with
		/// addedCost 30 give 280.
		/// </summary>
		private void reCalculateCostPrices(int asset_id, double addedCost) {
			Database_Objects.tblFixedAssets fixedassets = purchaseSession.GetObjectByKey<Database_Objects.tblFixedAssets>(asset_id);
			if (fixedassets != null) {
				object val = purchaseSession.ExecuteScalar("SELECT SUM((Invoice_Qty * Unit_Price)) FROM tblPurchaseOrderDetails WHERE Related_To_Asset_ID = " + fixedassets.Asset_ID.ToString());
				fixedassets.Purchase_Invoice_Value = Convert.ToDouble(val) + addedCost;
				fixedassets.Save();
			}
		}
		/// <summary>
		/// Double-click opens the lookup or detail dialog that belongs to the focused column. It
		/// always finishes by running the edit handler, so any value picked is recalculated and
		/// saved; after a nominal is picked the line is saved directly and that run is suppressed.
		/// </summary>
		private void gridView1_DoubleClick(object sender, EventArgs e) {
			// Header and line are saved first so the delivery dialog works on the current
			// Detail_ID and data. The row's dates are reloaded after it closes.
			if (gridView1.FocusedColumn == Date_Required) {
				saveHeader();
				saveLineItem(gridView1.GetFocusedDataRow());
				frmPurchasing.frmPurchaseOrdersRequiredDeliveryDates frm = new frmPurchasing.frmPurchaseOrdersRequiredDeliveryDates(Convert.ToInt32(gridView1.GetFocusedRowCellValue(Detail_ID))) { Width = this.Width - 30, StartPosition = FormStartPosition.CenterParent };
				frm.ShowDialog();
				getDeliveryDates(gridView1.GetFocusedDataRow(), (int)gridView1.GetFocusedRowCellValue(Detail_ID));
			}

			if (gridView1.FocusedColumn == Product_Code) {
				// The product info is loaded only after the lookup, for the same row handle.
				lookupProductCodes(gridView1.FocusedRowHandle, "Product_Code");
				loadProductInfo(gridView1.FocusedRowHandle);
			}

			if (gridView1.FocusedColumn == Related_Asset_No) {
				// With no asset number yet, a search picks one. The asset ID is written straight
				// into the data row and the number through the grid; an existing number opens the
				// asset's costing form.
				if (gridView1.GetFocusedRowCellValue(Related_Asset_No).ToString() == "") {
					frmSearchFixedAssets search = new frmSearchFixedAssets(true, true);
					search.ShowDialog();
					if (search.asset_ID != 0) {
						gridView1.GetFocusedDataRow()["Related_Asset_ID"] = search.asset_ID;
						gridView1.SetFocusedRowCellValue(Related_Asset_No, search.assetNo);
						search.Dispose();
						// Empty price or invoiced quantity counts as 0, so the cost added to the
						// asset is their product, or 0.
						double unitPrice = (gridView1.GetFocusedRowCellValue(Unit_Price) != DBNull.Value ? Convert.ToDouble(gridView1.GetFocusedRowCellValue(Unit_Price)) : 0);
						double invQty = (gridView1.GetFocusedRowCellValue(Invoiced_Qty) != DBNull.Value ? Convert.ToDouble(gridView1.GetFocusedRowCellValue(Invoiced_Qty)) : 0);
						reCalculateCostPrices(search.asset_ID, unitPrice * invQty);
					}
				} else {
					frmCosting.frmCostingFixedAssets frm = new frmCosting.frmCostingFixedAssets(Convert.ToInt32(gridView1.GetFocusedDataRow()["Related_Asset_ID"]));
					frm.ShowDialog();
				}
			}


			if (gridView1.FocusedColumn == Nominal_ID) {
				frmNominalAccounts frm = new frmNominalAccounts("");
				frm.ShowDialog();
				// An empty nominalID from the dialog means nothing was picked, and the row is left
				// unchanged.
				if (frm.nominalID != "") {
					gridView1.SetFocusedRowCellValue(Nominal_ID, frm.nominalID);
					loadnominalDescription(gridView1.GetFocusedDataRow());
					if (frm.nominalID == defaultPrepaymentNLID) {
						frmPurchasing.frmPrePaymentDetails frm2 = new frmPurchasing.frmPrePaymentDetails(Convert.ToInt32(gridView1.GetFocusedRowCellValue(Detail_ID))) { StartPosition = FormStartPosition.CenterParent };
						frm2.ShowDialog();
						gridView1.SetFocusedRowCellValue(Analysis_Code, frm2.txtAnalysisCode.Text);
						if (gridView1.GetFocusedRowCellValue(Analysis_Code).ToString() == "") {
							MessageBox.Show("Please select an Analysis Code from the following list...");

							frmAnalysisCodes frm3 = new frmAnalysisCodes("");
							frm3.xpoFilterString = "Category='PP'";
							frm3.ShowDialog();
							if (frm3.nominalID != "") {
								gridView1.SetFocusedRowCellValue(Analysis_Code, frm3.nominalID);
							}
						}
					}
					// Unlike the edit handler, this asks for an FA analysis code even when one is
					// already set.
					if (frm.nominalID == defaultFixedAssetAdditionsNLID) {
						MessageBox.Show("Please select an Analysis Code from the following list...");

						frmAnalysisCodes frm2 = new frmAnalysisCodes("");
						frm2.xpoFilterString = "Category='FA'";
						frm2.ShowDialog();
						if (frm2.nominalID != "") {
							gridView1.SetFocusedRowCellValue(Analysis_Code, frm2.nominalID);
						}
					}
					// The line is saved here and the closing run of the edit handler is skipped,
					// so the nominal's dialogs are not asked a second time.
					saveLineItem(gridView1.GetFocusedDataRow());
					// The edit handler call at the end of this method sees the flag, skips its
					// work and clears it.
					supressEndEdit = true;
				}
			}

			if (gridView1.FocusedColumn == Analysis_Code) {
				frmAnalysisCodes frm = new frmAnalysisCodes("");
				// The analysis code list is filtered to FA or PP to match the nominal; for any
				// other nominal it is not filtered.
				if (gridView1.GetFocusedRowCellValue(Nominal_ID).ToString() == defaultFixedAssetAdditionsNLID) {
					frm.xpoFilterString = "Category='FA'";
				} else if (gridView1.GetFocusedRowCellValue(Nominal_ID).ToString() == defaultPrepaymentNLID) {
					frm.xpoFilterString = "Category='PP'";
				}
				frm.ShowDialog();
				if (frm.nominalID != "") {
					gridView1.SetFocusedRowCellValue(Analysis_Code, frm.nominalID);
				}
			}

			if (gridView1.FocusedColumn == Description) {
				frmMultiLineTextPopup frm = new frmMultiLineTextPopup(false);
				frm.textBox1.Text = gridView1.GetFocusedRowCellValue(Description).ToString();
				frm.ShowDialog();
				// The popup text is written back even if the user changed nothing.
				gridView1.SetFocusedRowCellValue(Description, frm.textBox1.Text);
				frm.Dispose();
			}

			// Rows without a Detail_ID, which have not been saved yet, open no delivery note
			// dialog.
			if (gridView1.FocusedColumn == Received_Qty && gridView1.GetFocusedRowCellValue(Detail_ID) != DBNull.Value) {
					frmPurchasing.frmPurchasingDeliveryNoteDetails frm = new frmPurchasing.frmPurchasingDeliveryNoteDetails(Convert.ToInt32(gridView1.GetFocusedRowCellValue(Detail_ID).ToString()));
					frm.ShowDialog();
					frm.Dispose();
			}
			if (gridView1.FocusedColumn == Invoiced_Qty && gridView1.GetFocusedRowCellValue(Detail_ID) != DBNull.Value) {
				frmPurchasing.frmPurchasingInvoiceQtyDetails frm = new frmPurchasing.frmPurchasingInvoiceQtyDetails(Convert.ToInt32(gridView1.GetFocusedRowCellValue(Detail_ID)), currentPurchaseOrderHeader.PO_ID);
				frm.ShowDialog();
				frm.Dispose();
				// After invoiced quantities are viewed, the whole order is reloaded by its PO_ID.
				loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
			}
			// Running the edit handler here recalculates and saves whatever value the dialog above
			// set.
			gridView1_HiddenEditor(sender, e);
		}

		private void dgvPlace_KeyUp(object sender, KeyEventArgs e) {
		}

		/// <summary>
		/// On every repaint, the net, VAT and gross textboxes are matched to the Line_Total,
		/// VAT_Total and Gross_Total columns of gridView1 through the shared helper.
		/// </summary>
		private void gridControl1_Paint(object sender, PaintEventArgs e) {
			DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Line_Total, txtNetTotal);
			DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, VAT_Total, txtVATTotal);
			DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Gross_Total, txtGrossTotal);
		}

		/// <summary>
		/// The same is done for the selection total textboxes against the cSel columns of
		/// gridView3.
		/// </summary>
		private void gridControl3_Paint(object sender, PaintEventArgs e) {
			DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView3, cSel_Net, txtSelNetTotal);
			DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView3, cSel_Vat, txtSelVATTotal);
			DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView3, cSel_Gross, txtSelGrossTotal);
		}
	}
}
