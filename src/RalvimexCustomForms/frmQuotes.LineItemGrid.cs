/*
 * Runs the quote form's line-item grid. Double-clicking certain columns opens a popup editor
 * (attachments, estimate, reviews, nominal accounts, multi-line text, batch quantities), and the
 * result is written back into the focused DataRow. When an inline editor closes,
 * gridView1_HiddenEditor recalculates base origin, base price, margin, unit price, net, VAT and
 * gross for the focused row, saves the row and refreshes the footer totals through calcTotals. The
 * flags supressEndEdit, supressEditor and afterGridDC are shared by the double-click,
 * ShowingEditor and HiddenEditor handlers; they decide whether an editor may open and whether the
 * recalculation runs. Other handlers add, delete and look up rows from the keyboard and style rows
 * and cells.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Net.Http;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.frmQuoting;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORNEREN.RalvimexCustomForms;
using DevExpress.Utils;
using System.Data.SqlClient;
using System.Data.OleDb;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.Utils.Menu;
using Database_Objects;



namespace NORNEREN.RalvimexCustomForms
{
public partial class frmQuotes : Form
{
private void gridView1_DoubleClick(object sender, EventArgs e)
{
// The row is captured before the editor is hidden, so every branch below works on the same
// DataRow.
DataRow row = gridView1.GetFocusedDataRow();
// With supressEndEdit set and afterGridDC false, the HiddenEditor raised by HideEditor skips the
// recalculation and only clears the flag. supressEditor makes the next ShowingEditor cancel, so no
// inline editor reopens under the popup.
supressEndEdit = true;
gridView1.HideEditor();
supressEditor = true;
Application.DoEvents();

if (gridView1.FocusedColumn ==itemsFiles)
{
// Attachments are keyed by product code and issue level joined with a slash, so code ABC at issue
// 2 gives "ABC/2".
frmAttachments aF = new frmAttachments(gridView1.GetFocusedRowCellValue(itemsProductCode).ToString() + "/" + gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString(), false, "Product", "Product Attachment", false);
aF.ShowDialog();
// After the dialog closes, the attachment count for the focused row is refreshed.
getAttachmentsCount(gridView1.FocusedRowHandle, gridView1.GetDataRow(gridView1.FocusedRowHandle));
}
if (gridView1.FocusedColumn == itemsProductCode)
{
//load routing
if (row["itemsProductCode"].ToString() != "")
{
saveLineItem(row);
int routes = 0;
int boms = 0;
try
{
// If a query throws, the exception is swallowed and any count not yet read stays 0, so the line is
// handled as having no estimate.
routes = (int)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + Convert.ToInt32(row["itemsItemID"]).ToString());
boms = (int)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + Convert.ToInt32(row["itemsItemID"]).ToString());
}
catch { }
// A line that already has routings or BOMs opens the estimate even on an authorised quote. Only a
// line with neither is blocked once the quote is authorised.
if (routes > 0 || boms > 0)
{
//don't automake any new routings if existing ones have been added
loadEstimate(row);
}
else
{
if (!currentQuoteHeader.Quote_Authorised)
{
//no routings add one!
loadEstimate(row);
}
else
{
MessageBox.Show("Estimations cannot be added to authorised quotes.");
}

}
}
else
{
MessageBox.Show("Please add a product code before adding a routing! If you are trying to look up a product, press F12 when in the required row.");
}

supressEndEdit = true;
// HiddenEditor is called directly with afterGridDC true so the recalculation and save run after
// the estimate. Because supressEndEdit is true, it skips the product-in-database check.
afterGridDC = true;
gridView1_HiddenEditor(sender, e);
afterGridDC = false;
supressEndEdit = false;
}
if (gridView1.FocusedColumn == itemsFER)
{
NORNEREN.frmQuoting.frmFrontEndReviews f = new NORNEREN.frmQuoting.frmFrontEndReviews(Convert.ToInt32(row["itemsItemID"]));
f.ShowDialog();
// The cell is refreshed from checkForFers once the reviews dialog closes.
row["itemsFER"] = checkForFers(Convert.ToInt32(row["itemsItemID"]), session);
}
if (gridView1.FocusedColumn == itemsNominalID)
{
frmNominalAccounts f = new frmNominalAccounts("PS");
f.ShowDialog();
// An empty nominalID means nothing was picked, so the old values stay, but the row is still saved.
if (f.nominalID != "")
{
row["itemsNominalID"] = f.nominalID;
row["itemsNominalDescription"] = f.description;
}
saveLineItem(row);
}
if (gridView1.FocusedColumn == itemsSectionHeader || gridView1.FocusedColumn == itemsQANotes || gridView1.FocusedColumn == itemsInternalNotes || gridView1.FocusedColumn == itemsExternalNotes)
{
// Notes and section headers never force upper case; the description popup reads the "Force To
// UPPERCASE" global setting instead.
frmMultiLineTextPopup mlT = new frmMultiLineTextPopup(false);
mlT.Text = gridView1.FocusedColumn.Caption;
mlT.textBox1.Text = gridView1.FocusedValue.ToString();
mlT.ShowDialog();

// The popup text is written back whatever way the dialog was closed.
gridView1.SetFocusedValue(mlT.textBox1.Text);
mlT.Dispose();
saveLineItem(row);
}

if (gridView1.FocusedColumn == itemsDescription)
{
frmMultiLineTextPopup mlT = new frmMultiLineTextPopup(Common.getGlobalSetting("Force To UPPERCASE").BoolValue);
mlT.textBox1.Text = gridView1.FocusedValue.ToString();
mlT.ShowDialog();

gridView1.SetFocusedValue(mlT.textBox1.Text);
mlT.Dispose();
saveLineItem(row);
}
if (gridView1.FocusedColumn == itemsQty)
{
frmQuoteBatchQtyDetails f = new frmQuoteBatchQtyDetails(Convert.ToInt32(row["itemsItemID"]), row["itemsProductCode"].ToString(), false, 0);
f.Width = Width;
f.ShowDialog();
f.Dispose();
// The whole quote is reloaded rather than this row patched, so the grid shows any quantity changes
// made in the batch dialog.
loadRecord(currentQuoteHeader.Quote_ID.ToString());
}
gridView1.UpdateCurrentRow();
}
private void loadEstimate(DataRow row)
{
// Opens the estimate for this line; the authorised flag is passed through from the quote header.
frmEstimate fE = new frmEstimate(Convert.ToInt32(row["itemsItemID"]), false, Convert.ToInt32(row["itemsItemID"]), 0, currentQuoteHeader.Quote_Authorised);
if (row["itemsDiscount"] != DBNull.Value)
{
// An existing margin is pre-filled into the estimate's markup box with four decimals.
fE.txtMarkup.Text = Convert.ToDouble(row["itemsDiscount"].ToString()).ToString("N4");
}
fE.Width = Width;
fE.Height = Height + 40;

fE.ShowDialog();
if (double.IsNaN(fE.baseTotal))
{
row["itemsBaseOrigin"] = 0;
row["itemsBasePrice"] = 0;
}
else
{
// Base origin is the base total times the conversion rate, e.g. rate 1.2 and total 50 give 60.
// HiddenEditor divides it back (60 / 1.2 = 50).
row["itemsBaseOrigin"] = Convert.ToDouble(txtConversionRate.Text) * fE.baseTotal;
row["itemsBasePrice"] = fE.baseTotal;
}
if (double.IsNaN(fE.markup))
{
row["itemsDiscount"] = 0;
}
else
{
row["itemsDiscount"] = fE.markup;
}
row["itemsDescription"] = fE.quoteDetail.Description;
row["itemsExternalNotes"] = fE.txtExternalNotes.Text;
row["itemsInternalNotes"] = fE.txtInternalNotes.Text;
row["itemsQANotes"] = fE.txtQANotes.Text;
// All values are copied out of the estimate form before it is disposed.
row["status"] = fE.status;
fE.Dispose();
}
private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
{
// Negative row handles are skipped, so only data rows get a status colour.
if (e.RowHandle >= 0)
{
// Each status code takes the BackColor of its matching legend label, so changing a label's colour
// changes the row colour. Unknown codes give white.
switch (gridView1.GetRowCellValue(e.RowHandle, Status).ToString())
{
case "C":
e.Appearance.BackColor = lblComplete.BackColor;
e.Appearance.BackColor2 = lblComplete.BackColor;
break;
case "RA":
e.Appearance.BackColor = lblStarted.BackColor;
e.Appearance.BackColor2 = lblStarted.BackColor;
break;
case "SC":
e.Appearance.BackColor = lblConvertedToSO.BackColor;
e.Appearance.BackColor2 = lblConvertedToSO.BackColor;
break;
case "U":
e.Appearance.BackColor = lblUnsuccessful.BackColor;
e.Appearance.BackColor2 = lblUnsuccessful.BackColor;
break;
case "DTQ":
e.Appearance.BackColor = lblDTQ.BackColor;
e.Appearance.BackColor2 = lblDTQ.BackColor;
break;
case "OH":
e.Appearance.BackColor = lblOnHold.BackColor;
e.Appearance.BackColor2 = lblOnHold.BackColor;
break;
case "MR":
e.Appearance.BackColor = lblMasterRouting.BackColor;
e.Appearance.BackColor2 = lblMasterRouting.BackColor;
break;
default:
e.Appearance.BackColor = Color.White;
break;
}
}

if (gridView1.IsRowSelected(e.RowHandle))
{
// Selected rows are drawn bold on top of any status colour.
e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
}
}
private void gridView1_HiddenEditor(object sender, EventArgs ex)
{
// changesMade is set on every editor close, even a suppressed one.
changesMade = true;
// The recalculation runs unless the hide was suppressed. afterGridDC forces it after a
// double-click.
if (supressEndEdit == false || afterGridDC == true)
{
if (gridView1.FocusedColumn == itemsProductCode || gridView1.FocusedColumn == itemsIssueLevel)
{
if (supressEndEdit == false)
{
gridView1.SetFocusedRowCellValue(itemsPDB, Common.checkProductIsInDB(gridView1.GetFocusedRowCellValue(itemsProductCode).ToString(), gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString()));
getAttachmentsCount(gridView1.FocusedRowHandle, gridView1.GetFocusedDataRow());
}
}

if (gridView1.FocusedColumn == itemsBaseOrigin && gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsBaseOrigin) != DBNull.Value)
{
// Editing base origin sets base price to origin divided by the conversion rate.
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsBasePrice, Convert.ToDouble(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsBaseOrigin)) / Convert.ToDouble(txtConversionRate.Text));
}
if (gridView1.FocusedColumn == itemsQty)
{
gridView1.GetFocusedDataRow()["itemsManQty"] = Convert.ToDouble(gridView1.GetFocusedRowCellValue(itemsQty));
}
// The margin found here feeds the block below, which rebuilds unit price from base and margin. A
// typed unit price is therefore re-rounded to two places, e.g. base 80 and unit 100.004 give
// margin 25.005 and unit price back to 100.00.
if (gridView1.FocusedColumn == itemsUnitPrice)
{

double up = 0;
double bp = 0;
double m = 0;
double cr = 0;
double.TryParse(txtConversionRate.Text, out cr);
Double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsBasePrice).ToString(), out bp);
Double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsUnitPrice).ToString(), out up);
// Margin is worked back from the typed unit price as a percentage over base price, e.g. base 80,
// unit 100 gives 25. A zero base price with zero unit price gives NaN and stores 0; a zero base
// with a non-zero unit price gives infinity, which also stores 0.
m = ((up - bp) / bp) * 100;
if (double.IsNaN(m) || double.IsInfinity(m))
{
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsDiscount, 0);
}
else
{
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsDiscount, m);
}
}
// These columns do not affect pricing, so editing them skips the recalculation but still saves.
if (gridView1.FocusedColumn != itemsItemNo && gridView1.FocusedColumn != itemsNominalID && gridView1.FocusedColumn != itemsExternalReference && gridView1.FocusedColumn != itemsUOM && gridView1.FocusedColumn != itemsHide && gridView1.FocusedColumn != itemsFreeIssueMaterial && gridView1.FocusedColumn != itemsInternalNotes && gridView1.FocusedColumn != itemsExternalNotes)
{
double up = 0;
double bp = 0;
double d = 0;
double q = 0;
double total = 0;
int vc = 0;
double vat = 0;
double cr = 0;
double baseOrigin = 0;
double.TryParse(txtConversionRate.Text, out cr);
if (gridView1.FocusedColumn == itemsBaseOrigin)
{
double.TryParse(gridView1.GetFocusedRowCellValue(itemsBaseOrigin).ToString(), out baseOrigin);
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsBasePrice, baseOrigin / cr);
}
Double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsBasePrice).ToString(), out bp);
Double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsDiscount).ToString(), out d);
Double.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsQty).ToString(), out q);
Int32.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsVATCode).ToString(), out vc);
// Base origin is always rewritten from base price, so base price is the value the other amounts
// derive from.
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsBaseOrigin, bp * Convert.ToDouble(txtConversionRate.Text));
// Unit price is base times (1 + margin/100), rounded to 2 places away from zero, e.g. base 10 and
// margin 12.345 give 11.2345, stored as 11.23.
up = Math.Round(bp * (d / 100 + 1), 2, MidpointRounding.AwayFromZero);
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsUnitPrice, Math.Round(up, 4, MidpointRounding.AwayFromZero));
//total
total = Math.Round(up * q, 4);
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsNetValue, Math.Round(total, 4, MidpointRounding.AwayFromZero));
// A VAT code that does not resolve gives 0 VAT, and gross then equals net.
tblVATCodes vatCode = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblVATCodes>(vc);
if (vatCode != null)
{
// VAT is net over 100 times the rate, e.g. net 200 at rate 20 gives 40 and gross 240.
vat = (total / 100) * vatCode.Rate;
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsVATAmount, Math.Round(vat, 4, MidpointRounding.AwayFromZero));
}
else
{
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsVATAmount, 0);
}
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsGrossValue, Math.Round(total + vat, 4, MidpointRounding.AwayFromZero));
supressGridViewCellEdit = false;
}
if (gridView1.FocusedColumn == itemsNominalID)
{
bool special;
// The out flag from the description lookup is not used here.
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, itemsNominalDescription, Common.getNominalDescription(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, itemsNominalID).ToString(), out special));
}
saveLineItem(gridView1.GetDataRow(gridView1.FocusedRowHandle));
gridView1.UpdateTotalSummary();
gridView1.UpdateSummary();
// calcTotals runs after the summaries so the textboxes match the saved row values.
calcTotals();
afterGridDC = false;
}
else
{
// A suppressed hide only clears the flag, so the next editor close recalculates again.
supressEndEdit = false;
}
}
private void gridControl1_KeyDown(object sender, KeyEventArgs e)
{

}

private void gridView1_KeyDown(object sender, KeyEventArgs e)
{
// New rows can only be added while the quote is unauthorised.
if (!currentQuoteHeader.Quote_Authorised)
{
if (e.KeyCode == Keys.Insert)
{
gridView1.PostEditor();
gridView1.AddNewRow();
}
if (e.KeyCode == Keys.Down)
{
// Arrowing down off the last visible row posts the current edit, then appends a new row.
if (gridView1.IsLastVisibleRow)
{
gridView1.PostEditor();
gridView1.AddNewRow();
}
}
}
}

private void gridView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
{
// One-shot cancel: the flag is cleared, so only the first editor after a double-click is blocked.
e.Cancel = supressEditor;
supressEditor = false;
}

private void gridControl1_Load(object sender, EventArgs e)
{
gridView1.Columns[itemsItemNo.FieldName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
}

private void gridControl1_ProcessGridKey(object sender, KeyEventArgs e)
{
if (gridView1.FocusedColumn != null)
{
// Shift+Delete removes the detail from tblQuoteDetails by its ID first, then removes the grid row.
if (e.Shift && e.KeyCode == Keys.Delete)
{
if (currentQuoteHeader.Quote_Authorised)
{
MessageBox.Show("Sales Order is Authorised! Please unauthorise to make changes!");
}
else
{
session.ExecuteNonQuery("DELETE FROM tblQuoteDetails WHERE Detail_ID = " + Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)).ToString());
gridView1.DeleteRow(gridView1.FocusedRowHandle);
}
}

if (e.KeyCode == Keys.F12)
{
if (currentQuoteHeader.Quote_Authorised)
{
MessageBox.Show("Sales Order is Authorised! Please unauthorise to make changes!");
}
else if (gridView1.FocusedColumn == itemsProductCode)
{
// F12 runs the product lookup only in the product code column, then loads that product's details
// into the row.
lookupProductCodes(gridView1.FocusedRowHandle, "itemsProductCode");
loadProductInfo(gridView1.FocusedRowHandle);
}
}
if (e.KeyCode == Keys.F11)
{
if (currentQuoteHeader.Quote_Authorised)
{
MessageBox.Show("Sales Order is Authorised! Please unauthorise to make changes!");
}
else
{
// F11 copies the value from the row above in the same column. On the first row there is no
// previous data row, so nothing is copied.
if (gridView1.GetDataRow(gridView1.FocusedRowHandle - 1) != null)
{
gridView1.SetRowCellValue(gridView1.FocusedRowHandle, gridView1.FocusedColumn, gridView1.GetRowCellValue(gridView1.FocusedRowHandle - 1, gridView1.FocusedColumn));
}
}
}
}

}

private void gridControl1_DoubleClick(object sender, EventArgs e)
{

}

private void repositoryItemTextEdit1_DoubleClick(object sender, EventArgs e)
{
// Double-clicks inside the text editor go to the grid handler, so open editors behave like cells.
gridView1_DoubleClick(sender, e);
}

private void gridControl1_Paint(object sender, PaintEventArgs e)
{
// On each paint, the net, gross and VAT textboxes are aligned with their columns.
Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, itemsNetValue, txtNetTotal);
Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, itemsGrossValue, txtTotalTotal);
Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, itemsVATAmount, txtVATTotal);
}
private void calcTotals()
{
double gross = 0;
double total = 0;
double vat = 0;
// Totals are summed straight from the DataTable, skipping DBNull cells, and shown to two decimals.
foreach (DataRow r in dt.Rows)
{
if (r["itemsNetValue"] != DBNull.Value)
{
total += Convert.ToDouble(r["itemsNetValue"]);
}
if (r["itemsVATAmount"] != DBNull.Value)
{
vat += Convert.ToDouble(r["itemsVATAmount"]);
}
if (r["itemsGrossValue"] != DBNull.Value)
{
gross += Convert.ToDouble(r["itemsGrossValue"]);
}
}
txtVATTotal.Text = vat.ToString("N2");
txtNetTotal.Text = total.ToString("N2");
txtTotalTotal.Text = gross.ToString("N2");

}
private void btnGotoPO_Click(object sender, EventArgs e)
{
//goto another quote header!
if (changesMade)
{
// Pending changes are saved before the user can move to another quote.
saveRecord();
}
Common_Code.frmSimpleTextInput frmSS = new Common_Code.frmSimpleTextInput();
frmSS.txtText.Focus();
frmSS.ShowDialog();
if (frmSS.txtText.Text != "")
{
tblQuoteHeaders quote = null;
int quoteID;
// Input must parse as an integer and match an existing quote key. Anything else, including empty
// input, shows the same message.
if (int.TryParse(frmSS.txtText.Text, out quoteID))
{
quote = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblQuoteHeaders>(quoteID);
}
if (quote != null)
{
loadRecord(quote.Quote_ID.ToString());
}
else
{
MessageBox.Show("Quote does not exist!");
}
}
else
{
MessageBox.Show("Quote does not exist!");
}
}

private void btnExportToOldSystem_Click(object sender, EventArgs e)
{

}
private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
{
if (e.Column.Name == "itemsFiles")
{
e.Appearance.ForeColor = Color.Blue;
e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Underline);
}
if (e.Column.Name == "itemsQty")
{
// A quantity cell is shown blue, bold and underlined when the row's BQE value is "True".
if (gridView1.GetDataRow(e.RowHandle)["BQE"].ToString() == "True")
{
e.Appearance.ForeColor = Color.Blue;
e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold | FontStyle.Underline);
}
}
if (e.Column.OptionsColumn.ReadOnly)
{
e.Appearance.BackColor = Color.LightGray;
}
if (e.Column == itemsBaseOrigin)
{
// In GBP, base origin is greyed and made read-only. This event does not set it back to editable.
if (cmbCurrency.Text == "GBP")
{
e.Appearance.BackColor = Color.LightGray;
e.Column.OptionsColumn.ReadOnly = true;
}
}

if (e.Column == itemsProductCode)
{
e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);

var val = gridView1.GetRowCellValue(e.RowHandle, itemsPDB);
// Product codes show blue when itemsPDB is "True" and red otherwise, including when the cell is
// null.
if (val != null && val.ToString() == "True")
{
e.Appearance.ForeColor = Color.Blue;
}
else
{
e.Appearance.ForeColor = Color.Red;
}
}
}

private void dgvTransmissions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
{
// The notes column opens the notes editor by row ID and then reloads the history. Other columns
// open a stored email only when TransType is "Email".
if (e.ColumnIndex == dgvTransmissions.Columns["transNotes"].Index)
{
//edit transmission notes
DataRow r = (dgvTransmissions.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

frmEditTransmissionHistoryNotes f = new frmEditTransmissionHistoryNotes(Convert.ToInt32(r["ID"]));
f.ShowDialog();
loadTransmissionHistory(currentQuoteHeader.Quote_ID);
}
else
{
if (dgvTransmissions.CurrentRow.Cells["TransType"].Value.ToString() == "Email")
{
CommonCode.Common.loadTransmissionEmail(this, dgvTransmissions.CurrentRow.Cells["TransID"].Value.ToString());
}
}

}

private void cbrExternalRefRequired_Click(object sender, EventArgs e)
{
MessageBox.Show("These checkbox values are for reference only!Changes here will not be saved. Clicking the Special Requirements will show a popup.");
(sender as CheckBox).Checked = !(sender as CheckBox).Checked;
}

private void cbSpeacialReqs_Click(object sender, EventArgs e)
{

}

private void gridView1_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
{
// The fixed menu items are rebuilt each time the grid's context menu is about to show.
XtraGridMenuAdjustments g = new XtraGridMenuAdjustments();
g.createFixedMenuItems(e);
}
}
}
