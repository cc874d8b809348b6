/*
 * Fills quote line items from the product table, offers to add missing products, and turns the
 * quote into an emailed attachment or a printout. A product lookup is keyed on the row's product
 * code, plus its issue level when one is set. One match fills the row's price, unit and nominal
 * columns. Several matches open a product picker, and no match offers a new-product dialog. Email
 * and print prepare the same way: they save and reload unsaved quotes, check the header's
 * contacts, and switch to the batch report layout when any line has batch enquiry rows. Each then
 * records what was sent and reloads the transmission history.
 */
using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.Xpo;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Net.Http;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using Zen.Barcode;
using DevExpress.XtraGrid.Columns;
using Document = DevExpress.XtraPrinting.Native.Document;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraEditors.Repository;
using DocumentFormat.OpenXml.Wordprocessing;
using DevExpress.XtraScheduler.Native;
using DocumentFormat.OpenXml.Drawing;
using static NORNEREN.CommonCode.Common;
using DevExpress.Data.Filtering;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmQuotes : Form
    {
        /// <summary>
        /// Fills one grid row from the matching product. The outcome depends on the match count and
        /// on doItems. Only the branches at 85 and 111 call copyProductRouting, which receives the
        /// row's item ID, its DataRow and the product's Master_Routing.
        /// </summary>
        private void loadProductInfo(int rowHandel)
        {
            // doItems is cleared when a single match is not internally manufactured, or when the
            // user declines to replace existing routing. With one match it then falls through to
            // the branch at 137, which fills the row without copying routing. With several matches
            // the picker is skipped.
            bool doItems = true;

            // The form's own new-row initialiser is run by hand before any cell of a new-item row
            // is read or written.
            if (gridView1.IsNewItemRow(rowHandel))
            {
                gridView1_InitNewRow(gridView1, new InitNewRowEventArgs(rowHandel));
            }

            int counter = 0;
            int MFDcounter = 0;

            // Counts the routing and BOM rows already stored for this line's item ID. If a query
            // or the conversion throws, the empty catch leaves both counts at zero, and the
            // replace prompt below is not shown.
            try
            {
                counter = (int)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + Convert.ToInt32(gridView1.GetRowCellValue(rowHandel, itemsItemID)).ToString() + "");
                MFDcounter = (int)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + Convert.ToInt32(gridView1.GetRowCellValue(rowHandel, itemsItemID)).ToString() + "");
            }
            catch { }

            // The underlying DataRow is taken now so it can be handed to copyProductRouting later.
            DataRow gvRow = gridView1.GetDataRow(rowHandel);

            // The collection uses the form's session, and the using block at 63 disposes it once
            // the lookup ends.
            XPCollection<tblProducts> tblProduct = new XPCollection<tblProducts>(session);

            // With no issue level, every issue level of the product code matches, so several rows
            // can come back. That is the case the picker branch handles.
            if (gridView1.GetFocusedRowCellValue(itemsIssueLevel) == null || gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString() == "")
            {
                tblProduct.Criteria = CriteriaOperator.Parse("Product_Code = ?", gridView1.GetRowCellValue(rowHandel, itemsProductCode).ToString());
            }
            else
            {
                tblProduct.Criteria = CriteriaOperator.Parse("Product_Code = ? AND Issue_Level = ?", gridView1.GetRowCellValue(rowHandel, itemsProductCode).ToString(), gridView1.GetRowCellValue(rowHandel, itemsIssueLevel).ToString());
            }
            using (tblProduct)
            {
                tblProduct.Load();
                if (tblProduct.Count > 0)
                {
                    // Internal_Manufacture is checked only for a single match. With several
                    // matches doItems stays true unless the routing prompt clears it.
                    if (tblProduct.Count == 1)
                    {
                        if (!tblProduct[0].Internal_Manufacture)
                        {
                            doItems = false;
                        }
                    }

                    // The prompt is shown only when a product matched and the line already has
                    // routing or BOM rows. Answering No clears doItems.
                    if (counter > 0 || MFDcounter > 0)
                    {
                        if (MessageBox.Show("Replace existing routing with product default routing?", "Replace Routing?", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            doItems = false;
                        }
                    }
                }

                // Both operands are bools, so the non-short-circuit & gives the same result as &&.
                if (tblProduct.Count == 1 & doItems)
                {
                    gridView1.SetRowCellValue(rowHandel, itemsIssueLevel, tblProduct[0].Issue_Level);
                    gridView1.SetRowCellValue(rowHandel, itemsDescription, tblProduct[0].Full_Description);
                    gridView1.SetRowCellValue(rowHandel, itemsUnitPrice, tblProduct[0].Sales_Price);
                    if (tblProduct[0].Default_Markup != 0)
                    {
                        // Base price is the sales price minus the sales price divided by the
                        // markup. For example, price 120 with markup 4 gives 120 − 30 = 90. A zero
                        // markup takes the else branch, so the division never runs with a zero
                        // divisor.
                        gridView1.SetRowCellValue(rowHandel, itemsBasePrice, (tblProduct[0].Sales_Price - (tblProduct[0].Sales_Price / tblProduct[0].Default_Markup)));
                    }
                    else
                    {
                        gridView1.SetRowCellValue(rowHandel, itemsBasePrice, tblProduct[0].Sales_Price);
                    }
                    gridView1.SetRowCellValue(rowHandel, itemsBaseOrigin, Convert.ToDouble(tblProduct[0].Sales_Price) * Convert.ToDouble(txtConversionRate.Text));
                    // The discount column gets the markup divided by 100, so a markup of 25 is
                    // stored as 0.25.
                    gridView1.SetRowCellValue(rowHandel, itemsDiscount, (((Convert.ToDouble(tblProduct[0].Default_Markup)) / 100)));
                    gridView1.SetRowCellValue(rowHandel, itemsUOM, tblProduct[0].Sales_UOM);
                    // In this branch the nominal columns are written only when the product's
                    // nominal code is not empty. The branches at 111 and 137 write them
                    // unconditionally.
                    if (tblProduct[0].Sales_Nominal_Code != "")
                    {
                        gridView1.SetRowCellValue(rowHandel, itemsNominalID, tblProduct[0].Sales_Nominal_Code);
                        gridView1.SetRowCellValue(rowHandel, itemsNominalDescription, NORNEREN.CommonCode.Common.getNominalDescription(tblProduct[0].Sales_Nominal_Code, out bool noNominalError));
                    }

                    // The line's own item ID is passed with the true flag, as in the picker branch:
                    // the user was asked above whether to replace the line's routing.
                    copyProductRouting(tblProduct[0].Product_Key, Convert.ToInt32(gridView1.GetRowCellValue(rowHandel, itemsItemID)), gvRow, true, tblProduct[0].Master_Routing);
                }
                else if (tblProduct.Count > 1 & doItems)
                {
                    // The picker opens pre-filtered on the focused row's product code, using the
                    // "product_code:" search prefix.
                    frmSearchRalvimexProducts newfrmSearchProducts = new frmSearchRalvimexProducts("");
                    newfrmSearchProducts.SetInitialSearchText("product_code:" + gridView1.GetFocusedRowCellValue(itemsProductCode).ToString());
                    newfrmSearchProducts.ShowDialog();
                    // Only a non-empty key from the picker continues. It is resolved through the
                    // form's session, and a key with no object leaves the row unchanged.
                    if (newfrmSearchProducts.Product_Key != "")
                    {
                        tblProducts selectedProduct = (tblProducts)session.GetObjectByKey(typeof(tblProducts), newfrmSearchProducts.Product_Key);
                        if (selectedProduct != null)
                        {
                            gridView1.SetRowCellValue(rowHandel, itemsIssueLevel, selectedProduct.Issue_Level);
                            gridView1.SetRowCellValue(rowHandel, itemsDescription, selectedProduct.Full_Description);
                            gridView1.SetRowCellValue(rowHandel, itemsUnitPrice, selectedProduct.Sales_Price);
                            // In the picker path, base price is the plain sales price and the
                            // discount is 0. The single-match branches derive both from the markup
                            // instead.
                            gridView1.SetRowCellValue(rowHandel, itemsBasePrice, selectedProduct.Sales_Price);
                            gridView1.SetRowCellValue(rowHandel, itemsBaseOrigin, Convert.ToDouble(selectedProduct.Sales_Price) * Convert.ToDouble(txtConversionRate.Text));
                            gridView1.SetRowCellValue(rowHandel, itemsDiscount, 0);
                            gridView1.SetRowCellValue(rowHandel, itemsUOM, selectedProduct.Sales_UOM);
                            gridView1.SetRowCellValue(rowHandel, itemsNominalID, selectedProduct.Sales_Nominal_Code);
                            gridView1.SetRowCellValue(rowHandel, itemsNominalDescription, NORNEREN.CommonCode.Common.getNominalDescription(selectedProduct.Sales_Nominal_Code, out bool noNominalError));

                            int ItemID = Convert.ToInt32(gridView1.GetRowCellValue(rowHandel, itemsItemID));
                            copyProductRouting(selectedProduct.Product_Key, ItemID, gvRow, true, selectedProduct.Master_Routing);
                        }
                    }
                }
                else if (tblProduct.Count == 1)
                {
                    gridView1.SetRowCellValue(rowHandel, itemsIssueLevel, tblProduct[0].Issue_Level);
                    gridView1.SetRowCellValue(rowHandel, itemsDescription, tblProduct[0].Full_Description);
                    gridView1.SetRowCellValue(rowHandel, itemsUnitPrice, tblProduct[0].Sales_Price);
                    if (tblProduct[0].Default_Markup != 0)
                    {
                        gridView1.SetRowCellValue(rowHandel, itemsBasePrice, (tblProduct[0].Sales_Price - (tblProduct[0].Sales_Price / tblProduct[0].Default_Markup)));
                    }
                    else
                    {
                        gridView1.SetRowCellValue(rowHandel, itemsBasePrice, tblProduct[0].Sales_Price);
                    }
                    gridView1.SetRowCellValue(rowHandel, itemsBaseOrigin, Convert.ToDouble(tblProduct[0].Sales_Price) * Convert.ToDouble(txtConversionRate.Text));
                    gridView1.SetRowCellValue(rowHandel, itemsDiscount, (((Convert.ToDouble(tblProduct[0].Default_Markup)) / 100)));
                    gridView1.SetRowCellValue(rowHandel, itemsUOM, tblProduct[0].Sales_UOM);
                    gridView1.SetRowCellValue(rowHandel, itemsNominalID, tblProduct[0].Sales_Nominal_Code);
                    gridView1.SetRowCellValue(rowHandel, itemsNominalDescription, NORNEREN.CommonCode.Common.getNominalDescription(tblProduct[0].Sales_Nominal_Code, out bool noNominalError));
                }
                else if (!(gridView1.FocusedColumn == itemsIssueLevel) & doItems)
                {
                    if (MessageBox.Show("This product is not in the database, would you like to add it now?", "Product not in database...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        frmStock.frmNewProductFromLineItem newForm = new frmStock.frmNewProductFromLineItem();
                        newForm.productCode = gridView1.GetRowCellValue(rowHandel, itemsProductCode).ToString();
                        newForm.issueLevel = gridView1.GetRowCellValue(rowHandel, itemsIssueLevel).ToString();
                        newForm.Description = gridView1.GetRowCellValue(rowHandel, itemsDescription).ToString();
                        // The dialog's values are copied back to the line only when a product was
                        // saved in it.
                        if (newForm.ShowDialog() == DialogResult.OK)
                        {
                            gridView1.SetRowCellValue(rowHandel, itemsProductCode, newForm.productCode);
                            gridView1.SetRowCellValue(rowHandel, itemsIssueLevel, newForm.issueLevel);
                            gridView1.SetRowCellValue(rowHandel, itemsDescription, newForm.Description);
                            gridView1.SetRowCellValue(rowHandel, itemsUOM, newForm.UOM);
                        }
                        // The dialog is disposed whether or not a product was saved.
                        newForm.Dispose();
                    }
                }
                // The attachment count is refreshed for the row after every lookup outcome.
                getAttachmentsCount(rowHandel, null);
            }
        }

        /// <summary>
        /// Runs the same product query as loadProductInfo but changes no prices. With no match it
        /// offers the new-product dialog; otherwise it only reports that the product exists.
        /// </summary>
        private void checkProductExists(int rowHandel)
        {
            if (gridView1.IsNewItemRow(rowHandel))
            {
                gridView1_InitNewRow(gridView1, new InitNewRowEventArgs(rowHandel));
            }

            DataRow gvRow = gridView1.GetDataRow(rowHandel);

            XPCollection<tblProducts> tblProduct = new XPCollection<tblProducts>(session);

            if (gridView1.GetFocusedRowCellValue(itemsIssueLevel) == null || gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString() == "")
            {
                tblProduct.Criteria = CriteriaOperator.Parse("Product_Code = ?", gridView1.GetRowCellValue(rowHandel, itemsProductCode).ToString());
            }
            else
            {
                tblProduct.Criteria = CriteriaOperator.Parse("Product_Code = ? AND Issue_Level = ?", gridView1.GetRowCellValue(rowHandel, itemsProductCode).ToString(), gridView1.GetRowCellValue(rowHandel, itemsIssueLevel).ToString());
            }
            using (tblProduct)
            {
                tblProduct.Load();
                if (tblProduct.Count == 0)
                { // add product to the database
                    // && short-circuits, so the question is not asked while the issue-level column
                    // has focus.
                    if (!(gridView1.FocusedColumn == itemsIssueLevel) && MessageBox.Show("Add product to the database?", "Add Product to database...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        frmStock.frmNewProductFromLineItem newForm = new frmStock.frmNewProductFromLineItem();
                        // Unlike loadProductInfo, the code and issue level are trimmed before they
                        // go into the dialog.
                        newForm.productCode = gridView1.GetRowCellValue(rowHandel, itemsProductCode).ToString().Trim();
                        newForm.issueLevel = gridView1.GetRowCellValue(rowHandel, itemsIssueLevel).ToString().Trim();
                        newForm.Description = gridView1.GetRowCellValue(rowHandel, itemsDescription).ToString();
                        // The dialog result is not checked here. After any close the dialog's
                        // fields are copied back to the row and itemsPDB is set to true.
                        newForm.ShowDialog();
                        gridView1.SetRowCellValue(rowHandel, itemsProductCode, newForm.productCode);
                        gridView1.SetRowCellValue(rowHandel, itemsIssueLevel, newForm.issueLevel);
                        gridView1.SetRowCellValue(rowHandel, itemsDescription, newForm.Description);
                        gridView1.SetRowCellValue(rowHandel, itemsUOM, newForm.UOM);
                        gridView1.SetRowCellValue(rowHandel, itemsPDB, true);
                        newForm.Dispose();
                    }
                }
                else
                {
                    MessageBox.Show("Product already in DB!");
                }
            }
        }

        private void dgvLineItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Opens the product picker and writes the chosen code into the given column. The remaining
        /// columns are then filled from the product fetched by key. Base price is the sales price
        /// and the discount is 0.
        /// </summary>
        private void lookupProductCodes(int rowHandle, string column)
        {
            frmSearchRalvimexProducts newfrmSearchProducts = new frmSearchRalvimexProducts("");
            // Product_Code is reset to null so that a non-null value after the dialog closes means
            // a product was picked.
            newfrmSearchProducts.Product_Code = null;
            newfrmSearchProducts.ShowDialog();
            if (newfrmSearchProducts.Product_Code != null)
            {
                gridView1.SetRowCellValue(rowHandle, column, newfrmSearchProducts.Product_Code);

                // The product is fetched by Product_Key, not by code. If no object is found, only
                // the code column has changed.
                tblProducts selectedProduct = (tblProducts)session.GetObjectByKey(typeof(tblProducts), newfrmSearchProducts.Product_Key);
                if (selectedProduct != null)
                {
                    gridView1.SetRowCellValue(rowHandle, itemsIssueLevel, selectedProduct.Issue_Level);
                    gridView1.SetRowCellValue(rowHandle, itemsDescription, selectedProduct.Full_Description);
                    gridView1.SetRowCellValue(rowHandle, itemsUnitPrice, selectedProduct.Sales_Price);
                    gridView1.SetRowCellValue(rowHandle, itemsBasePrice, selectedProduct.Sales_Price);
                    gridView1.SetRowCellValue(rowHandle, itemsBaseOrigin, Convert.ToDouble(selectedProduct.Sales_Price) * Convert.ToDouble(txtConversionRate.Text));
                    gridView1.SetRowCellValue(rowHandle, itemsDiscount, 0);
                    gridView1.SetRowCellValue(rowHandle, itemsUOM, selectedProduct.Sales_UOM);
                    gridView1.SetRowCellValue(rowHandle, itemsNominalID, selectedProduct.Sales_Nominal_Code);
                    gridView1.SetRowCellValue(rowHandle, itemsNominalDescription, NORNEREN.CommonCode.Common.getNominalDescription(selectedProduct.Sales_Nominal_Code, out bool noNominalError));
                }
            }
            // The picker is disposed on both paths.
            newfrmSearchProducts.Dispose();
        }

        private void dgvLineItems_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void dgvLineItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        #region "Email"

        /// <summary>
        /// Saves if needed, checks that the quote is ready, picks the report layout, and exports
        /// the report without showing it. The exported file is then attached in the email form, and
        /// an email link is recorded if the email is sent.
        /// </summary>
        public void emailQuote()
        {
            // "NEW" in the quote number box marks a quote that has never been saved. Reloading
            // after the save refreshes currentQuoteHeader and the quote number used in the report
            // filter.
            if (changesMade || txtQuoteNo.Text == "NEW")
            {
                saveRecord();
                loadRecord(currentQuoteHeader.Quote_ID.ToString());
            }

            // A Quote To contact is required unless the quote is addressed directly to a contact,
            // and an internal contact is always required. printQuote checks the contact only when
            // the quote is addressed to a company.
            if ((currentQuoteHeader.QuoteToContact_ID == 0 && currentQuoteHeader.QuoteTo_Type != "Contact") || currentQuoteHeader.Internal_Contact == null)
            {
                MessageBox.Show("Please select both an 'Internal Contact' & a 'Quote To Contact' before emailing this quote.", "Quote not ready to print!");
                return;
            }

            // Authorisation is required for email only; printQuote has no such check.
            if (!currentQuoteHeader.Quote_Authorised)
            {
                MessageBox.Show("Quote must be Authorised before emailing.");
                return;
            }

            // The company name defaults to a single space when the setting is missing.
            string companyName = " ";
            tblGlobalSettings setting = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Name");
            if (setting != null)
            {
                companyName = setting.StringValue;
            }

            string reportName = @"\CrystalReportQuote.rpt";
            string batchProblem = "";

            for (int i = 0; i < gridView1.DataRowCount; i++)
            {
                DataRow gvRow = gridView1.GetDataRow(i);/* tblQuoteBatchEnquiries */
                int counter = 0;
                try
                {
                    // Apostrophes in the product code are doubled inside the quoted SQL literal.
                    // If the query throws, the empty catch leaves the counter at 0, so the line is
                    // listed as having no quantities.
                    counter = (int)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteBatchEnquiries WHERE Quote_Detail_ID = " + Convert.ToInt32(gvRow["itemsItemID"]).ToString() + " AND Product_Code ='" + gvRow["itemsProductCode"].ToString().Replace("'", "''") + "'");
                }
                catch { }
                if (counter > 0)
                {
                    reportName = @"\CrystalReportQuoteBatch.rpt";
                }
                else
                {
                    if (batchProblem == "")
                    {
                        batchProblem = batchProblem + gvRow["itemsItemNo"].ToString();
                    }
                    else
                    {
                        batchProblem = batchProblem + ", " + gvRow["itemsItemNo"].ToString();
                    }
                }

            }
            // With the standard layout every line lands in batchProblem, but the warning needs the
            // batch layout, so nothing is shown.
            if (reportName == @"\CrystalReportQuoteBatch.rpt" && batchProblem != "")
            {
                MessageBox.Show("Warning: Batch Qty's are being used, but the following lines have no Qty's set: " + batchProblem + "." + Environment.NewLine + Environment.NewLine + "These lines will not show a Qty on the printout and must be corrected before sending!");
            }

            // The contact name comes from the combo's contact when it is not "None". Otherwise it
            // comes from QuoteTo_ID when the quote is addressed to a contact, and stays empty in
            // any other case.
            string contactName = "";
            if (cmbQuoteToContact.Text != "None")
            {
                contactName = NORNEREN.CommonCode.Common.getFormattedContactName(currentQuoteHeader.QuoteToContact_ID, true, null, "");
            }
            else if (currentQuoteHeader.QuoteTo_Type == "Contact")
            {
                contactName = NORNEREN.CommonCode.Common.getFormattedContactName(currentQuoteHeader.QuoteTo_ID, true, null, "");
            }

            // The abbreviation becomes a file-name prefix with a hyphen, so quote 1234 exports as
            // "XY-Quote-1234". Without the setting the name is "Quote-1234".
            tblGlobalSettings companyAbbreviation = NORNEREN.CommonCode.Common.getGlobalSetting("Company Abbreviation");
            string filenameCompanyAbbreviation = "";
            if (companyAbbreviation != null)
            {
                filenameCompanyAbbreviation = (companyAbbreviation.StringValue + "-");
            }
            frmReportViewer report = new frmReportViewer(reportName, "{tblQuoteHeaders.Quote_ID} = " + txtQuoteNo.Text, "" + filenameCompanyAbbreviation + "Quote-" + txtQuoteNo.Text + "", txtQuoteToAddress.Text, txtDeliverToAddress.Text, companyName, contactName, "Not Used", "Not Used");

            // The viewer is never shown; its load handler is called directly before exportReport.
            // An empty path from the export is treated as failure below.
            report.ReportViewer_Load(null, null);

            string tempfile = report.exportReport();
            // The viewer is disposed once the export path is in hand, and only that path is used
            // afterwards.
            report.Dispose();

            if (tempfile != "")
            {
                frmSendEmail newmessage = new frmSendEmail();
                newmessage.messageAttachments.Add(tempfile);
                newmessage.messageTo = txtQuoteToEmail.Text;
                newmessage.messageSubject = "Quote " + currentQuoteHeader.Quote_ID + " Attached";
                // The body comes from the setting, with #ID# replaced by the quote ID and
                // #GREETING# by a greeting built from the contact name. Without the setting, the
                // body is left unset.
                tblGlobalSettings deqt = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default Quote Text");
                if (deqt != null)
                {
                    newmessage.messageBody = deqt.StringValue.Replace("#ID#", currentQuoteHeader.Quote_ID.ToString()).Replace("#GREETING#", NORNEREN.CommonCode.Common.getGreeting(0, 0, contactName));
                }
                newmessage.sendingObjectType = "Quote";
                newmessage.sendingObjectID = currentQuoteHeader.Quote_ID;

                // A related company is set only when the quote is addressed to a company.
                if (currentQuoteHeader.QuoteTo_Type == "Company")
                {
                    newmessage.relatedCompany = currentQuoteHeader.QuoteTo_ID;
                }

                newmessage.ShowDialog();
                // The link record is saved only when the email form reports a sent email. Linked
                // documents and the transmission history are reloaded after the dialog either way.
                if (newmessage.emailSent)
                {
                    tblEmails_Objects newLink = new tblEmails_Objects()
                    {
                        Object_Type = "Quote",
                        Object_ID = currentQuoteHeader.Quote_ID,
                        Source_Table = "tblEmails",
                        Email_ID = newmessage.emailID
                    };
                    newLink.Save();
                }
                checkLinkedDocuments();
                loadTransmissionHistory(currentQuoteHeader.Quote_ID);
            }
            else
            {
                MessageBox.Show("Quote failed to export!");
            }
        }

        #endregion "Email"

        /// <summary>
        /// Prepares the quote the way emailQuote does, but shows the report modally instead of
        /// exporting it. It then asks whether the printout succeeded and, on yes, records a
        /// "Printed" communication.
        /// </summary>
        public void printQuote()
        {
            if (changesMade || txtQuoteNo.Text == "NEW")
            {
                saveRecord();
                loadRecord(currentQuoteHeader.Quote_ID.ToString());
            }

            // The contact is required only when the quote is addressed to a company; an internal
            // contact is always required.
            if ((currentQuoteHeader.QuoteTo_Type == "Company" && currentQuoteHeader.QuoteToContact_ID == 0) || currentQuoteHeader.Internal_Contact == null)
            {
                MessageBox.Show("Please select both an 'Internal Contact' & a 'Quote To Contact' before printing this quote.", "Quote not ready to print!");
                return;
            }

            string companyName = " ";
            tblGlobalSettings setting = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Name");
            if (setting != null)
            {
                companyName = setting.StringValue;
            }

            string reportName = @"\CrystalReportQuote.rpt";
            string batchProblem = "";

            for (int i = 0; i < gridView1.DataRowCount; i++)
            {
                DataRow gvRow = gridView1.GetDataRow(i);/* tblQuoteBatchEnquiries */
                int counter = 0;
                try
                {
                    counter = (int)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteBatchEnquiries WHERE Quote_Detail_ID = " + Convert.ToInt32(gvRow["itemsItemID"]).ToString() + " AND Product_Code ='" + gvRow["itemsProductCode"].ToString().Replace("'", "''") + "'");
                }
                catch { }
                if (counter > 0)
                {
                    reportName = @"\CrystalReportQuoteBatch.rpt";
                }
                else
                {
                    if (batchProblem == "")
                    {
                        batchProblem = batchProblem + gvRow["itemsItemNo"].ToString();
                    }
                    else
                    {
                        batchProblem = batchProblem + ", " + gvRow["itemsItemNo"].ToString();
                    }
                }
            }
            if (reportName == @"\CrystalReportQuoteBatch.rpt" && batchProblem != "")
            {
                MessageBox.Show("Warning: Batch Qty's are being used, but the following lines have no Qty's set: " + batchProblem + "." + Environment.NewLine + Environment.NewLine + "These lines will not show a Qty on the printout and must be corrected before sending!");
            }

            string contactName = "";
            if (cmbQuoteToContact.Text != "None")
            {
                contactName = NORNEREN.CommonCode.Common.getFormattedContactName(currentQuoteHeader.QuoteToContact_ID, true, null, "");
            }
            else if (currentQuoteHeader.QuoteTo_Type == "Contact")
            {
                contactName = NORNEREN.CommonCode.Common.getFormattedContactName(currentQuoteHeader.QuoteTo_ID, true, null, "");
            }

            // Here the file-name argument is just "Quote", and the viewer is shown for the user to
            // print from.
            frmReportViewer report = new frmReportViewer(reportName, "{tblQuoteHeaders.Quote_ID} = " + txtQuoteNo.Text, "Quote", txtQuoteToAddress.Text, txtDeliverToAddress.Text, companyName, contactName, "Not Used", "Not Used");
            report.ShowDialog();
            report.Dispose();

            frmYesNo newForm = new frmYesNo("Did the Quote Print OK?", "Quote Printed?", "Question");
            newForm.ShowDialog();
            // A communication is recorded only when the user confirms the printout was good.
            if (newForm.result)
            {
                NORNEREN.CommonCode.Communications newCommunication = new NORNEREN.CommonCode.Communications();
                newCommunication.type = "Printed";
                newCommunication.sendingObjectType = "Quote";
                newCommunication.sendingObjectID = currentQuoteHeader.Quote_ID;
                // Company quotes record both the company and the Quote To contact; other quotes
                // record QuoteTo_ID as the contact.
                if (currentQuoteHeader.QuoteTo_Type == "Company")
                {
                    newCommunication.relatedCompany = currentQuoteHeader.QuoteTo_ID;
                    newCommunication.relatedContact = currentQuoteHeader.QuoteToContact_ID;
                }
                else
                {
                    newCommunication.relatedContact = currentQuoteHeader.QuoteTo_ID;
                }
                newCommunication.subject = "Quote " + currentQuoteHeader.Quote_ID + " Printed";
                // The content records the user name and the current local date and time in short
                // format.
                newCommunication.content = "Quote " + currentQuoteHeader.Quote_ID + " was printed by " + frmShell.Username + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
                newCommunication.createCommunication();
                // The communication is created first, then its transmission history with argument
                // 0, and the history grid is reloaded to show the new entry.
                newCommunication.createTransmissionHistory(0);
                loadTransmissionHistory(currentQuoteHeader.Quote_ID);
            }
            newForm.Dispose();
        }

        #region "Quote to Contact"

        /// <summary>
        /// A non-zero contact fills the phone and email boxes from that contact's work details.
        /// Clearing the selection restores the values kept in each box's Tag. A selected ID with no
        /// stored contact leaves both boxes unchanged.
        /// </summary>
        private void cmbQuoteToContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbQuoteToContact.SelectedValue != null && Convert.ToInt32(cmbQuoteToContact.SelectedValue) != 0)
            {
                // A separate Session is opened from XPO's default connection string and disposed
                // after the read, so the contact is not loaded into the form's session.
                Session newSession = new Session();
                newSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                tblContacts currentContact = newSession.GetObjectByKey<tblContacts>(Convert.ToInt32(cmbQuoteToContact.SelectedValue));
                if (currentContact != null)
                {
                    txtQuoteToTelephone.Text = currentContact.Tel_Number_Work;
                    txtQuoteToEmail.Text = currentContact.Email_Address_Work;
                    
                }
                newSession.Dispose();
            }
            else
            {
                // Each box is restored only when its Tag holds a value; otherwise its text is left
                // as it was.
                if (txtQuoteToTelephone.Tag != null)
                {
                    txtQuoteToTelephone.Text = txtQuoteToTelephone.Tag.ToString();
                }
                if (txtQuoteToEmail.Tag != null)
                {
                    txtQuoteToEmail.Text = txtQuoteToEmail.Tag.ToString();
                }
            }
        }

        /// <summary>
        /// Does for the delivery contact's phone and email boxes what the Quote To handler does,
        /// including the fallback to each box's Tag.
        /// </summary>
        private void cmbDeliveryContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDeliveryContact.SelectedValue != null && Convert.ToInt32(cmbDeliveryContact.SelectedValue) != 0)
            {
                Session newSession = new Session();
                newSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                tblContacts currentContact = newSession.GetObjectByKey<tblContacts>(Convert.ToInt32(cmbDeliveryContact.SelectedValue));
                if (currentContact != null)
                {
                    txtDeliveryToTelephone.Text = currentContact.Tel_Number_Work;
                    txtDeliveryToEmail.Text = currentContact.Email_Address_Work;
                }
                newSession.Dispose();
            }
            else
            {
                if (txtDeliveryToTelephone.Tag != null)
                {
                    txtDeliveryToTelephone.Text = txtDeliveryToTelephone.Tag.ToString();
                }
                if (txtDeliveryToEmail.Tag != null)
                {
                    txtDeliveryToEmail.Text = txtDeliveryToEmail.Tag.ToString();
                }
            }
        }
        #endregion "Quote to Contact"
    }
}
