/*
 * Handles the quote line grid and turns the current quote's ticked lines into a pro forma or a
 * sales order, and also starts new quotes and tracks unsaved edits. Both conversions follow the
 * same path: flush pending edits through saveRecord, check the status column of the rows in dt,
 * ask for confirmation, save a header through the default XPO session, then save one numbered
 * detail per selected row, write the new document's ID back onto currentQuoteHeader and offer to
 * open it as an MDI child. The sales order path also copies each line's estimation BOM and routing
 * rows, and convertSubLevelMFR walks nested BOM levels recursively. The changesMade flag,
 * currentQuoteHeader, dt and gridView1 are shared by every method here, and the save and unlock
 * steps depend on that flag.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmQuotes : Form
    {
        // GRID FUNCTIONS //

        private void gridView1_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // Set Item No to next no in line
            if (gridView1.RowCount == 1)
            {
                // When RowCount is 1, the only row is the one being initialised, so numbering
                // starts at 1.
                gridView1.SetRowCellValue(e.RowHandle, itemsItemNo, 1);
            }
            else
            {
                int last_no = 0;
                // The new row is counted last, so RowCount - 2 is the row just before it. For
                // example, with RowCount 4 this reads handle 2, and if its item number is 3 the
                // new row gets 4. If the text does not parse, TryParse leaves last_no at 0 and the
                // new row gets 1.
                int.TryParse(gridView1.GetRowCellValue(gridView1.RowCount - 2, itemsItemNo).ToString(), out last_no);
                last_no++;
                gridView1.SetRowCellValue(e.RowHandle, itemsItemNo, last_no);
            }
            // Set Defaults
            gridView1.SetRowCellValue(e.RowHandle, itemsVATCode, defaultVATCode);
            DevExpress.XtraGrid.Columns.GridColumn currCol = gridView1.FocusedColumn;
            // A new line starts as a quantity of 1 "Each" with no discount, and the user
            // overwrites these in the grid.
            gridView1.SetRowCellValue(e.RowHandle, itemsQty, 1);
            gridView1.SetRowCellValue(e.RowHandle, itemsUOM, "Each");
            gridView1.SetRowCellValue(e.RowHandle, itemsDiscount, 0);
            // Nominal Code Defaults to Company
            gridView1.SetRowCellValue(e.RowHandle, itemsNominalID, companyNominalCode);
            bool found;
            // The description is written exactly as the lookup returns it. The found flag is not
            // read here.
            gridView1.SetRowCellValue(e.RowHandle, itemsNominalDescription, NORNEREN.CommonCode.Common.getNominalDescription(companyNominalCode, out found));
            // These certification and testing flags are copied from the header checkboxes, so each
            // new line inherits the quote-level requirements that are ticked when the line is
            // created.
            gridView1.SetRowCellValue(e.RowHandle, itemsFAIR, cbrFairRequired.Checked);
            gridView1.SetRowCellValue(e.RowHandle, itemsCC, cbrCofCRequired.Checked);
            gridView1.SetRowCellValue(e.RowHandle, itemsCA, cbrCofARequired.Checked);
            gridView1.SetRowCellValue(e.RowHandle, itemsCCM, cbrCofCRequiredMat.Checked);
            gridView1.SetRowCellValue(e.RowHandle, itemsCCMP, cbrCoCRequiredOMAP.Checked);
            gridView1.SetRowCellValue(e.RowHandle, itemsT, cbrTestingReq.Checked);
            gridView1.SelectRow(e.RowHandle);
            // Committing the row here puts the defaults above into the underlying DataRow before
            // GetDataRow hands it to saveLineItem.
            gridView1.UpdateCurrentRow();
            // Check Header is saved
            if (currentQuoteHeader == null) {
                // saveHeader runs before the line is written, so a quote header always exists when
                // saveLineItem runs.
                saveHeader();
            }
            // Write to SQL for reference
            saveLineItem(gridView1.GetDataRow(e.RowHandle));
        }

        public void convertQuoteToProForma()
        {
            // Pending edits are saved first, so dt and currentQuoteHeader reflect the latest state
            // before anything is copied.
            if (changesMade) { saveRecord(); }
            bool errorState = false;
            foreach (DataRow row in dt.Rows)
            {
                // Every row in dt is checked, not only the selected ones. A blank status, "C" or
                // "SC" passes. Any other value, for example "P", shows the message and stops the
                // conversion after the first offending row.
                if (row["status"].ToString() != "" && row["status"].ToString() != "C" && row["status"].ToString() != "SC")
                {
                    MessageBox.Show("Selection is not valid! Please make sure all selected rows with a Routing are set as 'Complete'.");
                    errorState = true;
                    break;
                }
            }
            if (!errorState)
            {
                // Nothing is created unless frm.result is true after the dialog closes.
                frmYesNo frm = new frmYesNo("Convert Quote " + currentQuoteHeader.Quote_ID.ToString() + " to Pro Forma?", "Convert to Pro Forma?", "Question");
                frm.ShowDialog();
                if (frm.result)
                {
                    // Create Pro Forma Header
                    Database_Objects.tblProFormaHeaders pfHeader = new Database_Objects.tblProFormaHeaders();
                    // User_ID is converted to an int for both audit columns. Created and modified
                    // stamps are both set to the conversion time.
                    pfHeader.Created_By = Convert.ToInt32(frmShell.User_ID);
                    pfHeader.Created_On = System.DateTime.Now;
                    pfHeader.Modified_By = Convert.ToInt32(frmShell.User_ID);
                    pfHeader.Modified_On = System.DateTime.Now;
                    pfHeader.DeliverTo_Type = currentQuoteHeader.DeliverTo_Type;
                    pfHeader.DeliverTo_ID = currentQuoteHeader.DeliverTo_ID;
                    pfHeader.DeliveryTime = currentQuoteHeader.DeliveryTime;
                    // The quote's "quote to" party and contact become the pro forma's recipient.
                    pfHeader.PFTo_Type = currentQuoteHeader.QuoteTo_Type;
                    pfHeader.PFTo_ID = currentQuoteHeader.QuoteTo_ID;
                    pfHeader.PFToContact_ID = currentQuoteHeader.QuoteToContact_ID;
                    pfHeader.DeliverToContact_ID = currentQuoteHeader.DeliverToContact_ID;
                    pfHeader.PO_No = currentQuoteHeader.PO_No;
                    pfHeader.Quote_ID = currentQuoteHeader.Quote_ID;
                    pfHeader.Reference = currentQuoteHeader.Reference;
                    pfHeader.PF_Company = currentQuoteHeader.Quote_Company;
                    pfHeader.PF_Rep_Code = currentQuoteHeader.Quote_Rep_Code;
                    pfHeader.PF_Client = currentQuoteHeader.Quote_Client;
                    // PF_Date is the moment of conversion, not the quote's date.
                    pfHeader.PF_Date = System.DateTime.Now;
                    pfHeader.Internal_Contact = currentQuoteHeader.Internal_Contact;
                    pfHeader.Internal_Notes = currentQuoteHeader.Internal_Notes;
                    pfHeader.External_Notes = currentQuoteHeader.External_Notes;
                    pfHeader.Hide_Total = currentQuoteHeader.Hide_Total;
                    pfHeader.Currency = currentQuoteHeader.Currency;
                    pfHeader.Conversion_Rate = currentQuoteHeader.Conversion_Rate;
                    // The header is saved before any detail, so pfHeader.PF_ID is read after the
                    // save for every detail below.
                    DevExpress.Xpo.Session.DefaultSession.Save(pfHeader);
                    // Create Pro Forma Detail
                    int nLineNo = 1;
                    foreach (DataRow row in dt.Rows) { 
                        if (row["Selected"] != null && Convert.ToBoolean(row["Selected"]) && row["itemsItemNo"] != null && row["itemsItemNo"].ToString() != "")
                        {
                            Database_Objects.tblProFormaDetails pfDetail = new Database_Objects.tblProFormaDetails();
                            pfDetail.PF_ID = pfHeader.PF_ID;
                            pfDetail.Line_No = nLineNo;
                            // A cell is copied only when its text is non-empty. A DBNull cell also
                            // gives "", so the Convert calls below never receive DBNull or an
                            // empty string, and those properties keep their defaults.
                            if (row["itemsProductCode"].ToString() != "") { pfDetail.Product_Code = row["itemsProductCode"].ToString(); }
                            if (row["itemsDescription"].ToString() != "") { pfDetail.Description = row["itemsDescription"].ToString(); }
                            if (row["itemsIssueLevel"].ToString() != "") { pfDetail.Issue_Level = row["itemsIssueLevel"].ToString(); }
                            if (row["itemsQty"].ToString() != "") { pfDetail.Qty = Convert.ToDouble(row["itemsQty"]); }
                            // The grid's net value goes into the pro forma's Net_Price field.
                            if (row["itemsNetValue"].ToString() != "") { pfDetail.Net_Price = Convert.ToDouble(row["itemsNetValue"]);}
                            if (row["itemsVATCode"].ToString() != "") { pfDetail.VAT_Code = Convert.ToInt32(row["itemsVATCode"]);}
                            if (row["itemsVATAmount"].ToString() != "") { pfDetail.VAT_Amount = Convert.ToDouble(row["itemsVATAmount"]);}
                            if (row["itemsUnitPrice"].ToString() != "") { pfDetail.Unit_Price = Convert.ToDouble(row["itemsUnitPrice"]);}
                            if (row["itemsBasePrice"].ToString() != "") { pfDetail.Base_Price = Convert.ToDouble(row["itemsBasePrice"]);}
                            if (row["itemsUOM"].ToString() != "") { pfDetail.UOM = row["itemsUOM"].ToString();}
                            if (row["itemsGrossValue"].ToString() != "") { pfDetail.Gross_Value = Convert.ToDouble(row["itemsGrossValue"]);}
                            // The quote line's internal notes go into the pro forma detail's
                            // single Notes field.
                            if (row["itemsInternalNotes"].ToString() != "") { pfDetail.Notes = row["itemsInternalNotes"].ToString();}
                            if (row["itemsSectionHeader"].ToString() != "") { pfDetail.Section_Header = row["itemsSectionHeader"].ToString();}
                            DevExpress.Xpo.Session.DefaultSession.Save(pfDetail);
                            nLineNo++;
                        }
                    }
                    // Save Converted ID to Quote for reference
                    currentQuoteHeader.Converted_PF_ID = pfHeader.PF_ID;
                    // Saving Converted_PF_ID on the quote keeps a reference from the quote to the
                    // pro forma it produced.
                    DevExpress.Xpo.Session.DefaultSession.Save(currentQuoteHeader);
                    // Open it?
                    frmYesNo frm2 = new frmYesNo("Pro Forma " + pfHeader.PF_ID.ToString() + " created." + Environment.NewLine + "Open it now?", "Conversion Complete", "Success");
                    frm2.ShowDialog();
                    if (frm2.result)
                    {
                        frmProFormas form1 = new frmProFormas();
                        form1.recordToLoad = pfHeader.PF_ID;
                        form1.MdiParent = this.MdiParent;
                        // The new form is 80 pixels narrower than the MDI parent and as tall as
                        // this form.
                        form1.Width = this.MdiParent.Width - 80;
                        form1.Height = this.Height;
                        form1.Tag = "";
                        form1.Show();
                    }
                }
                // The confirmation dialog is disposed whether or not the user confirmed.
                frm.Dispose();
            }
        }

        public void convertQuoteToSalesOrder()
        {
            // As in the pro forma path, unsaved edits are saved before the rows are read.
            if (changesMade) { saveRecord(); }
            bool errorState = false;
            foreach (DataRow row in dt.Rows)
            {
                // Unlike the pro forma check, only ticked rows with an item number are validated
                // here. An unticked row with any status does not block the conversion.
                if (row["Selected"] != null && Convert.ToBoolean(row["Selected"]) && row["itemsItemNo"] != null && row["itemsItemNo"].ToString() != "" && row["status"].ToString() != "" && row["status"].ToString() != "C" && row["status"].ToString() != "SC")
                {
                    MessageBox.Show("Selection is not valid! Please make sure all selected rows with a Routing are set as 'Complete'.");
                    errorState = true;
                    break;
                }
            }
            if (!errorState)
            {
                NORNEREN.frmQuoting.frmSelectSalesOrder form;
                // Only company quotes let the user pick an order for that company. For any other
                // QuoteTo_Type, selection is forced to -1 with no dialog. Below, 0 abandons the
                // conversion, -1 creates a new sales order header, and any other value is used as
                // the SO_ID of an existing order to append to.
                if (currentQuoteHeader.QuoteTo_Type == "Company") {
                    form = new NORNEREN.frmQuoting.frmSelectSalesOrder(currentQuoteHeader.Quote_Company.Company_ID);
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.ShowDialog();
                }
                else
                {
                    form = new NORNEREN.frmQuoting.frmSelectSalesOrder(-1);
                    form.selection = -1;
                }
                if (form.selection != 0)
                {
                    Database_Objects.tblSalesOrderHeaders soHeader = new Database_Objects.tblSalesOrderHeaders();
                    if (form.selection == -1)
                    {
                        soHeader.Created_By = Convert.ToInt32(frmShell.User_ID);
                        soHeader.Created_On = System.DateTime.Now;
                        soHeader.Modified_By = Convert.ToInt32(frmShell.User_ID);
                        soHeader.Modified_On = System.DateTime.Now;
                        soHeader.DeliverTo_Type = currentQuoteHeader.DeliverTo_Type;
                        soHeader.DeliverTo_ID = currentQuoteHeader.DeliverTo_ID;
                        soHeader.DeliveryTime = currentQuoteHeader.DeliveryTime;
                        soHeader.InvoiceTo_Type = currentQuoteHeader.QuoteTo_Type;
                        soHeader.InvoiceTo_ID = currentQuoteHeader.QuoteTo_ID;
                        if (currentQuoteHeader.QuoteTo_Type == "Company")
                        {
                            // For company quotes the invoice contact comes from the company
                            // record's Invoice_Contact. If the company is not found,
                            // InvoiceToContact_ID is left unset.
                            Database_Objects.tblCompanies comp = session.GetObjectByKey<Database_Objects.tblCompanies>(currentQuoteHeader.QuoteTo_ID);
                            if (comp != null)
                            {
                                soHeader.InvoiceToContact_ID = comp.Invoice_Contact;
                            }
                        }
                        soHeader.DeliverToContact_ID = currentQuoteHeader.DeliverToContact_ID;
                        soHeader.PO_No = currentQuoteHeader.PO_No;
                        soHeader.Quote_ID = currentQuoteHeader.Quote_ID;
                        soHeader.Reference = currentQuoteHeader.Reference;
                        soHeader.SO_Company = currentQuoteHeader.Quote_Company;
                        soHeader.SO_Rep_Code = currentQuoteHeader.Quote_Rep_Code;
                        soHeader.SO_Client = currentQuoteHeader.Quote_Client;
                        soHeader.SO_Date = System.DateTime.Now;
                        soHeader.Internal_Contact = currentQuoteHeader.Internal_Contact;
                        soHeader.Internal_Notes = currentQuoteHeader.Internal_Notes;
                        soHeader.External_Notes = currentQuoteHeader.External_Notes;
                        soHeader.Hide_Total = currentQuoteHeader.Hide_Total;
                        soHeader.Currency = currentQuoteHeader.Currency;
                        soHeader.Conversion_Rate = currentQuoteHeader.Conversion_Rate;
                        // The new header is saved before the details, so soHeader.SO_ID is read
                        // after the save for each detail.
                        DevExpress.Xpo.Session.DefaultSession.Save(soHeader);
                    }
                    else
                    {
                        // The existing order is loaded by the ID chosen in the selection form.
                        soHeader = session.GetObjectByKey<Database_Objects.tblSalesOrderHeaders>(form.selection);
                    }
                    int nLineNo = 1;
                    if (form.selection != -1)
                    {
                        // When appending to an existing order, numbering continues after its
                        // highest Line_No. For example, if the order's last line is 7, the first
                        // appended line is 8. An order with no lines returns null, and numbering
                        // stays at 1.
                        object ob = session.ExecuteScalar("SELECT TOP 1 Line_No FROM tblSalesOrderDetails WHERE SO_ID = " + form.selection.ToString() + " ORDER BY Line_No DESC");
                        if (ob != null)
                        {
                            // The unboxing cast expects the scalar to come back as an int.
                            nLineNo = (int)ob + 1;
                        }
                    }
                    // Create Sales Order Detail
                    foreach (DataRow row in dt.Rows)
                    {
                        // This uses the same selection rule as the pro forma detail loop: ticked
                        // and with an item number.
                        if (row["Selected"] != null && Convert.ToBoolean(row["Selected"]) && row["itemsItemNo"] != null && row["itemsItemNo"].ToString() != "")
                        {
                            Database_Objects.tblSalesOrderDetails soDetail = new Database_Objects.tblSalesOrderDetails();
                            soDetail.SO_ID = soHeader.SO_ID;
                            if (row["itemsItemNo"].ToString() != "") { soDetail.Line_No = nLineNo; }
                            if (row["itemsProductCode"].ToString() != "") { soDetail.Product_Code = row["itemsProductCode"].ToString(); }
                            if (row["itemsIssueLevel"].ToString() != "") { soDetail.Issue_Level = row["itemsIssueLevel"].ToString(); }
                            if (row["itemsDescription"].ToString() != "") { soDetail.Description = row["itemsDescription"].ToString(); }
                            if (row["itemsQty"].ToString() != "") { soDetail.Qty = Convert.ToDouble(row["itemsQty"]); }
                            if (row["itemsNetValue"].ToString() != "") { soDetail.Net_Price = Convert.ToDouble(row["itemsNetValue"]); }
                            if (row["itemsVATCode"].ToString() != "") { soDetail.VAT_Code = Convert.ToInt32(row["itemsVATCode"]); }
                            if (row["itemsVATAmount"].ToString() != "") { soDetail.VAT_Amount = Convert.ToDouble(row["itemsVATAmount"]); }
                            if (row["itemsBasePrice"].ToString() != "") { soDetail.Base_Price = Convert.ToDouble(row["itemsBasePrice"]); }
                            if (row["itemsUnitPrice"].ToString() != "") { soDetail.Unit_Price = Convert.ToDouble(row["itemsUnitPrice"]); }
                            if (row["itemsUOM"].ToString() != "") { soDetail.UOM = row["itemsUOM"].ToString(); }
                            if (row["itemsGrossValue"].ToString() != "") { soDetail.Gross_Value = Convert.ToDouble(row["itemsGrossValue"]); }
                            if (row["itemsInternalNotes"].ToString() != "") { soDetail.Internal_Notes = row["itemsInternalNotes"].ToString(); }
                            // External_Reference is copied even when blank, so it becomes an empty
                            // string rather than staying unset.
                            soDetail.External_Reference = row["itemsExternalReference"].ToString();
                            if (row["itemsExternalNotes"].ToString() != "") { soDetail.External_Notes = row["itemsExternalNotes"].ToString(); }
                            if (row["itemsQANotes"].ToString() != "") { soDetail.QA_Notes = row["itemsQANotes"].ToString(); }
                            if (row["itemsNominalID"].ToString() != "") { soDetail.Nominal_ID = row["itemsNominalID"].ToString(); }
                            if (row["itemsSectionHeader"].ToString() != "") { soDetail.Section_Header = row["itemsSectionHeader"].ToString(); }
                            // Lines whose routing is complete ("C") or already converted ("SC")
                            // are marked "Routing Complete". Other statuses leave Status at its
                            // default.
                            if (row["status"].ToString() == "C" || row["status"].ToString() == "SC")
                            {
                                soDetail.Status = "Routing Complete";
                            }
                            bool testBool = false;
                            // Each flag is parsed from the cell's text. Anything other than a
                            // recognised true or false, including an empty cell, gives false.
                            bool.TryParse(row["itemsCC"].ToString(), out testBool);
                            soDetail.C_of_C = testBool;
                            testBool = false;
                            bool.TryParse(row["itemsCCMP"].ToString(), out testBool);
                            soDetail.C_of_C_MP = testBool;
                            testBool = false;
                            bool.TryParse(row["itemsCCM"].ToString(), out testBool);
                            soDetail.C_of_C_M = testBool;
                            testBool = false;
                            bool.TryParse(row["itemsCA"].ToString(), out testBool);
                            soDetail.C_of_A = testBool;
                            testBool = false;
                            bool.TryParse(row["itemsT"].ToString(), out testBool);
                            soDetail.Testing = testBool;
                            testBool = false;
                            bool.TryParse(row["itemsFreeIssueMaterial"].ToString(), out testBool);
                            soDetail.Free_Issue_Material = testBool;
                            testBool = false;
                            bool.TryParse(row["itemsFAIR"].ToString(), out testBool);
                            soDetail.FAIR = testBool;
                            // PO_Item_No mirrors the sales order line number as text.
                            soDetail.PO_Item_No = nLineNo.ToString();
                            soDetail.Quote_Detail_ID = Convert.ToInt32(row["itemsItemID"]);
                            // The quote detail ID is kept both as a number and as a "QED-" tag.
                            // For example, quote detail 42 gives "QED-42".
                            soDetail.Copied_From = "QED-" + row["itemsItemID"].ToString();
                            DevExpress.Xpo.Session.DefaultSession.Save(soDetail);
                            // Save Quote Detail ID to reference for later updates
                            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblQuoteDetails SET Status='SC' WHERE Detail_ID = " + soDetail.Quote_Detail_ID.ToString());
                            // Convert Quote BOM to Sales Order BOM
                            var session1 = new DevExpress.Xpo.Session();
                            // This separate session uses the default connection string and reads
                            // the quote estimation BOMs and routings for this line.
                            session1.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                            using (var quoteBOM = new DevExpress.Xpo.XPCollection<Database_Objects.tblQuoteEstimationBOMs>(session1))
                            {
                                // All BOM rows for this quote detail are loaded here, with no
                                // Sub_Level filter. Nested levels are copied by
                                // convertSubLevelMFR.
                                quoteBOM.CriteriaString = "Quote_Detail_ID = " + row["itemsItemID"].ToString();
                                quoteBOM.Load();
                                foreach (Database_Objects.tblQuoteEstimationBOMs tqbomRow in quoteBOM)
                                {
                                    Database_Objects.tblSalesOrderRoutingBOMs sobom = new Database_Objects.tblSalesOrderRoutingBOMs();
                                    // soDetail was saved above, so its Detail_ID is used to link
                                    // each copied BOM row to the new sales order line.
                                    sobom.SO_Detail_ID = soDetail.Detail_ID;
                                    sobom.Component = tqbomRow.Component;
                                    sobom.Req_Product_Code = tqbomRow.Req_Product_Code;
                                    sobom.Req_Product_Description = tqbomRow.Req_Product_Description;
                                    sobom.Req_Product_Qty = tqbomRow.Req_Product_Qty;
                                    sobom.UOM = tqbomRow.UOM;
                                    sobom.Type = tqbomRow.Type;
                                    sobom.Notes = tqbomRow.Notes;
                                    sobom.External_Notes = tqbomRow.External_Notes;
                                    sobom.Routing_Stage = tqbomRow.Routing_Stage;
                                    sobom.Set_Batch_Cost = tqbomRow.Set_Batch_Cost;
                                    sobom.Cost_Price = tqbomRow.Cost_Price;
                                    sobom.Other_Costs = tqbomRow.Other_Costs;
                                    sobom.Carriage_Price = tqbomRow.Carriage_Price;
                                    sobom.RM_Cost = tqbomRow.RM_Cost;
                                    sobom.MFR_Order_Qty = tqbomRow.MFR_Order_Qty;
                                    sobom.Percent_Mark_Up = tqbomRow.Percent_Mark_Up;
                                    sobom.Work_Center_ID = tqbomRow.Work_Center_ID;
                                    sobom.C_of_C = tqbomRow.C_of_C;
                                    sobom.C_of_A = tqbomRow.C_of_A;
                                    sobom.Testing = tqbomRow.Testing;
                                    sobom.Supplier_ID = tqbomRow.Supplier_ID;
                                    sobom.PE_ID = tqbomRow.PE_ID;
                                    sobom.PE_IN = tqbomRow.PE_IN;
                                    sobom.Issue_Level = tqbomRow.Issue_Level;
                                    sobom.Alternative = tqbomRow.Alternative;
                                    sobom.Eco_Qty_Low = tqbomRow.Eco_Qty_Low;
                                    sobom.Eco_Qty_High = tqbomRow.Eco_Qty_High;
                                    sobom.Nominal_ID = tqbomRow.Nominal_ID;
                                    sobom.Supplier_Part_No = tqbomRow.Supplier_Part_No;
                                    sobom.Days = tqbomRow.Days;
                                    sobom.UOM_Length = tqbomRow.UOM_Length;
                                    sobom.Component_Length = tqbomRow.Component_Length;
                                    sobom.Save();
                                    // Convert sub level MFRs
                                    convertSubLevelMFR(tqbomRow.BOM_ID, sobom.BOM_ID);

                                }
                            }
                            // Convert Quote Routing to Sales Order Routing
                            using (var quoteRouting = new DevExpress.Xpo.XPCollection<Database_Objects.tblQuoteEstimationRoutings>(session1))
                            {
                                // Routing rows are selected by the same quote detail ID as the BOM
                                // rows above.
                                quoteRouting.CriteriaString = "Quote_Detail_ID = " + row["itemsItemID"].ToString();
                                quoteRouting.Load();
                                foreach (Database_Objects.tblQuoteEstimationRoutings srowTerry in quoteRouting)
                                {
                                    Database_Objects.tblSalesOrderRoutingRoutings sModifiedrow = new Database_Objects.tblSalesOrderRoutingRoutings();
                                    sModifiedrow.SO_Detail_ID = soDetail.Detail_ID;
                                    sModifiedrow.Stage = srowTerry.Stage;
                                    sModifiedrow.Description = srowTerry.Description;
                                    sModifiedrow.Notes = srowTerry.Notes;
                                    sModifiedrow.Bundle_Time = srowTerry.Bundle_Time;
                                    sModifiedrow.Prog_Minutes = srowTerry.Prog_Minutes;
                                    sModifiedrow.Set_Minutes = srowTerry.Set_Minutes;
                                    sModifiedrow.Run_Minutes = srowTerry.Run_Minutes;
                                    sModifiedrow.Work_Center_ID = srowTerry.Work_Center_ID;
                                    sModifiedrow.Hourly_Rate = srowTerry.Hourly_Rate;
                                    sModifiedrow.Piece_Work = srowTerry.Piece_Work;
                                    sModifiedrow.Use_Routing = srowTerry.Use_Routing;
                                    sModifiedrow.Tool_No = srowTerry.Tool_No;
                                    sModifiedrow.Prog_No = srowTerry.Prog_No;
                                    sModifiedrow.Alternative = srowTerry.Alternative;
                                    sModifiedrow.Eco_Qty_Low = srowTerry.Eco_Qty_Low;
                                    sModifiedrow.Eco_Qty_High = srowTerry.Eco_Qty_High;
                                    sModifiedrow.Run_As_Second_MC = srowTerry.Run_As_Second_MC;
                                    sModifiedrow.Requires_Inspection = srowTerry.Requires_Inspection;
                                    sModifiedrow.Save();
                                }
                            }
                            // Copy Routing Changes from Quote to Sales Order
                            NORNEREN.frmPlanning.frmProductionOrderRoutingChanges.copyRoutingChanges("Quote Estimate", Convert.ToInt32(row["itemsItemID"]), "", "Sales Order", soDetail.Detail_ID, "");

                            // The counter advances only for lines actually written, so appended or
                            // new lines stay consecutive.
                            nLineNo++;
                        }
                    }
                    // Save Converted ID to Quote for reference
                    currentQuoteHeader.Converted_SO_ID = soHeader.SO_ID;
                    // Converted_SO_ID holds the order the lines went into, whether it was new or
                    // existing.
                    DevExpress.Xpo.Session.DefaultSession.Save(currentQuoteHeader);
                    // Open it?
                    frmYesNo frm2 = new frmYesNo("Sales Order " + soHeader.SO_ID.ToString() + " created." + Environment.NewLine + "Open it now?", "Conversion Complete", "Success");
                    frm2.ShowDialog();
                    if (frm2.result)
                    {
                        frmSalesOrders form1 = new frmSalesOrders();
                        form1.recordToLoad = soHeader.SO_ID;
                        form1.MdiParent = this.MdiParent;
                        form1.Width = this.MdiParent.Width - 80;
                        form1.Height = this.Height;
                        form1.Tag = "";
                        form1.Show();
                    }
                }
                // The quote is reloaded whenever validation passed, even if the user chose 0.
                // After a conversion this shows the "SC" statuses written above.
                loadRecord(currentQuoteHeader.Quote_ID.ToString());
            }
        }
        /// <summary>
        /// Copies quote estimation BOM and routing rows whose Quote_Detail_ID equals detailID and
        /// whose Sub_Level is 1 into sales order routing rows linked by SO_Detail_ID to nBOM_ID.
        /// Each copied BOM row recurses with its own quote and sales order BOM IDs, so nesting is
        /// copied depth-first, and a branch stops when a query returns no rows.
        /// </summary>
        private void convertSubLevelMFR(int detailID, int nBOM_ID)
        {
            var session1 = new DevExpress.Xpo.Session();
            session1.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
            using (var quoteBOM = new DevExpress.Xpo.XPCollection<Database_Objects.tblQuoteEstimationBOMs>(session1))
            {
                // Only Sub_Level = 1 rows match, keyed by the ID passed in as detailID.
                quoteBOM.CriteriaString = "Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = 1";
                quoteBOM.Load();
                foreach (Database_Objects.tblQuoteEstimationBOMs tqbomRow in quoteBOM)
                {
                    Database_Objects.tblSalesOrderRoutingBOMs sobom = new Database_Objects.tblSalesOrderRoutingBOMs();
                    // Children are linked to the parent sales order BOM's ID, which is passed in
                    // as nBOM_ID, not to a sales order detail.
                    sobom.SO_Detail_ID = nBOM_ID;
                    // Sub_Level is copied here, unlike the top-level copy in
                    // convertQuoteToSalesOrder.
                    sobom.Sub_Level = tqbomRow.Sub_Level;
                    sobom.Component = tqbomRow.Component;
                    sobom.Req_Product_Code = tqbomRow.Req_Product_Code;
                    sobom.Req_Product_Description = tqbomRow.Req_Product_Description;
                    sobom.Req_Product_Qty = tqbomRow.Req_Product_Qty;
                    sobom.UOM = tqbomRow.UOM;
                    sobom.Type = tqbomRow.Type;
                    sobom.Notes = tqbomRow.Notes;
                    sobom.External_Notes = tqbomRow.External_Notes;
                    sobom.Routing_Stage = tqbomRow.Routing_Stage;
                    sobom.Set_Batch_Cost = tqbomRow.Set_Batch_Cost;
                    sobom.Cost_Price = tqbomRow.Cost_Price;
                    sobom.Carriage_Price = tqbomRow.Carriage_Price;
                    sobom.Other_Costs = tqbomRow.Other_Costs;
                    sobom.RM_Cost = tqbomRow.RM_Cost;
                    sobom.MFR_Order_Qty = tqbomRow.MFR_Order_Qty;
                    sobom.Percent_Mark_Up = tqbomRow.Percent_Mark_Up;
                    sobom.Work_Center_ID = tqbomRow.Work_Center_ID;
                    sobom.C_of_C = tqbomRow.C_of_C;
                    sobom.C_of_A = tqbomRow.C_of_A;
                    sobom.Testing = tqbomRow.Testing;
                    sobom.Supplier_ID = tqbomRow.Supplier_ID;
                    sobom.PE_ID = tqbomRow.PE_ID;
                    sobom.PE_IN = tqbomRow.PE_IN;
                    sobom.Issue_Level = tqbomRow.Issue_Level;
                    sobom.Alternative = tqbomRow.Alternative;
                    sobom.Eco_Qty_Low = tqbomRow.Eco_Qty_Low;
                    sobom.Eco_Qty_High = tqbomRow.Eco_Qty_High;
                    sobom.Days = tqbomRow.Days;
                    sobom.Nominal_ID = tqbomRow.Nominal_ID;
                    sobom.Supplier_Part_No = tqbomRow.Supplier_Part_No;
                    sobom.Save();
                    // The recursive call comes after Save, so sobom.BOM_ID is read after the save
                    // and can be used as the parent for the next level.
                    convertSubLevelMFR(tqbomRow.BOM_ID, sobom.BOM_ID);
                }
            }
            // Convert Quote Routing to Sales Order Routing
            using (var quoteRouting = new DevExpress.Xpo.XPCollection<Database_Objects.tblQuoteEstimationRoutings>(session1))
            {
                // Routings use the same criteria as the BOM rows above, so only sub-level routings
                // under this BOM are copied.
                quoteRouting.CriteriaString = "Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = 1";
                quoteRouting.Load();
                foreach (Database_Objects.tblQuoteEstimationRoutings srowTerry in quoteRouting)
                {
                    Database_Objects.tblSalesOrderRoutingRoutings sModifiedrow = new Database_Objects.tblSalesOrderRoutingRoutings();
                    sModifiedrow.SO_Detail_ID = nBOM_ID;
                    sModifiedrow.Sub_Level = srowTerry.Sub_Level;
                    sModifiedrow.Stage = srowTerry.Stage;
                    sModifiedrow.Description = srowTerry.Description;
                    sModifiedrow.Notes = srowTerry.Notes;
                    sModifiedrow.Bundle_Time = srowTerry.Bundle_Time;
                    sModifiedrow.Prog_Minutes = srowTerry.Prog_Minutes;
                    sModifiedrow.Set_Minutes = srowTerry.Set_Minutes;
                    sModifiedrow.Run_Minutes = srowTerry.Run_Minutes;
                    sModifiedrow.Work_Center_ID = srowTerry.Work_Center_ID;
                    sModifiedrow.Hourly_Rate = srowTerry.Hourly_Rate;
                    sModifiedrow.Piece_Work = srowTerry.Piece_Work;
                    sModifiedrow.Use_Routing = srowTerry.Use_Routing;
                    sModifiedrow.Tool_No = srowTerry.Tool_No;
                    sModifiedrow.Prog_No = srowTerry.Prog_No;
                    sModifiedrow.Alternative = srowTerry.Alternative;
                    sModifiedrow.Eco_Qty_Low = srowTerry.Eco_Qty_Low;
                    sModifiedrow.Eco_Qty_High = srowTerry.Eco_Qty_High;
                    sModifiedrow.Run_As_Second_MC = srowTerry.Run_As_Second_MC;
                    sModifiedrow.Requires_Inspection = srowTerry.Requires_Inspection;
                    sModifiedrow.Save();
                }
            }
        }

        /// <summary>
        /// Saves any pending edits, releases the usage lock on the previously loaded quote, clears
        /// the form, fills in defaults for a new quote, then saves so the quote is created.
        /// </summary>
        public void startNewRecord()
        {
            if (changesMade) { saveRecord(); }
            // Unlock current record if applicable
            if (quoteHeaders != null)
            {
                // Passing false to setFormUsage releases this form's usage flag on the quote held
                // in quoteHeaders.
                NORNEREN.CommonCode.Common.setFormUsage(this.Name, quoteHeaders.Quote_ID, false);
            }
            // Clearing currentQuoteHeader before the reset detaches the form from the previous
            // quote, so the saveRecord call below does not write back to it.
            currentQuoteHeader = null;
            resetFormControls();
            // "NEW" marks the quote number box until the record is saved.
            txtQuoteNo.Text = "NEW";
            txtInternalContact.Text = frmShell.Username;
            // The internal contact defaults to the logged-in user, with the user ID kept in the
            // control's Tag.
            txtInternalContact.Tag = frmShell.User_ID;
            cmbQuoteTo.Text = "Use Company";
            cmbDeliverTo.Text = "Use Company";
            // The default currency query depends on the database dialect. MSSQL uses TOP and
            // bracketed identifiers, and any other SQL_Mode uses LIMIT and backtick quoting.
            string strCheckDefaults = "SELECT TOP 1 ISO_Abrv FROM tblCurrencyTypes WHERE [Default] = 1";
            if (NORNEREN.Properties.Settings.Default.SQL_Mode != "MSSQL")
            {
                strCheckDefaults = "SELECT ISO_Abrv FROM tblCurrencyTypes WHERE `Default` = 1 LIMIT 1";
            }
            object checkDefaults = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(strCheckDefaults);
            // If no currency is flagged as default, cmbCurrency keeps whatever resetFormControls
            // left in it.
            if (checkDefaults != null)
            {
                cmbCurrency.Text = checkDefaults.ToString();
            }
            txtConversionRate.Text = "1.00";
            // The default external notes are read from a global setting keyed by name. If the
            // setting is missing, the notes box is left as reset.
            Database_Objects.tblGlobalSettings globSetting = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Default_External_Quote_Notes");
            if (globSetting != null)
            {
                txtExternalNotes.Text = globSetting.StringValue;
            }
            // The attachments button's colour is reset to match the authorise button.
            btnAttachments.BackColor = btnAuthorise.BackColor;
            // The lookup handler is called directly with null arguments, so it must not depend on
            // sender or e.
            btnLookupOrganisation_Click(null, null);
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in this.gridView1.Columns)
            {
                // Every column except itemsFiles becomes editable for the new quote.
                if (col.Name != "itemsFiles")
                {
                    col.OptionsColumn.AllowEdit = true;
                }
            }
            // Save, this also creates it
            saveRecord();
            checkLinkedDocuments();
            // The flag is cleared last, after the save and the linked-document check, so the
            // defaults written above do not leave the new quote marked as changed.
            changesMade = false;
        }


        // FORM FUNCTIONS //
        private void setChangesMade(object sender, System.EventArgs e)
        {
            // This is a shared change handler: any control it is attached to marks the form as
            // having unsaved edits.
            changesMade = true;
        }

        private void frmQuotes_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close first tries to save pending edits.
            if (changesMade) { saveRecord(); }
            // If changesMade is still true after saveRecord, the close is cancelled so the edits
            // are not lost.
            if (changesMade)
            {
                e.Cancel = true;
            }
            // Unlock current record if applicable
            if (quoteHeaders != null)
            {
                // The usage flag on the quote in quoteHeaders is released on closing.
                NORNEREN.CommonCode.Common.setFormUsage(this.Name, quoteHeaders.Quote_ID, false);
            }
        }

        private void frmQuotes_Shown(object sender, EventArgs e)
        {
            // Once the form is shown, changesMade is reset, so values set while loading do not
            // count as edits.
            changesMade = false;
        }

        // CONVERT FUNCTIONS //

        private void btnConvertToProForma_Click(object sender, EventArgs e)
        {
            // Conversion needs an authorised quote.
            if (currentQuoteHeader.Quote_Authorised)
            {
                bool somethingSelected = false;
                // The rows are read through the grid's data rows here, while the sales order
                // button reads dt directly.
                for (int i=0;i<gridView1.DataRowCount;i++)
                {
                    DataRow row1 = gridView1.GetDataRow(i);
                    // A row counts as selected when its value's text is "true" in any letter case,
                    // so DBNull and false both count as unselected.
                    if (row1["Selected"] != null && row1["Selected"].ToString().ToUpper() == "TRUE")
                    {
                        somethingSelected = true;
                    }
                }
                if (somethingSelected)
                {
                    // convertQuoteToProForma is reached only when the quote is authorised and at
                    // least one row is ticked.
                    convertQuoteToProForma();
                }
                else
                {
                    MessageBox.Show("Please select lines to convert first by putting a tick in the 'S' column!");
                }
            }
            else
            {
                MessageBox.Show("Quote Not Authorised!" + Environment.NewLine + "Please authorise Quote first!");
            }
        }

        private void btnConvertToSalesOrder_Click(object sender, EventArgs e)
        {
            // This is the same authorisation gate as the pro forma button.
            if (currentQuoteHeader.Quote_Authorised)
            {
                bool somethingSelected = false;
                foreach (DataRow row1 in dt.Rows)
                {
                    // This uses the same case-insensitive "TRUE" test as the pro forma button,
                    // applied to dt's rows.
                    if (row1["Selected"] != null && row1["Selected"].ToString().ToUpper() == "TRUE")
                    {
                        somethingSelected = true;
                    }
                }
                if (somethingSelected)
                {
                    // convertQuoteToSalesOrder runs its own status validation after this check for
                    // ticked rows.
                    convertQuoteToSalesOrder();
                }
                else
                {
                    MessageBox.Show("Please select lines to convert first by putting a tick in the 'S' column!");
                }
            }
            else
            {
                MessageBox.Show("Quote Not Authorised!" + Environment.NewLine + "Please authorise Quote first!");
            }
        }

        private void dgvLineItems_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Adding rows to this DataGridView marks the form as having unsaved edits.
            changesMade = true;
        }
    }
}
