/*
 * Fills the quote form from a stored quote header and its line items, and handles authorisation,
 * lookup dialogs, field clearing and moving between quotes. loadRecordFields reads the header by
 * key and pushes its values and looked-up names into the controls. It then rebuilds the line item
 * table dt with several database counts per line, reloads the transmission and authorisation
 * histories, and sets button and grid edit state from the authorised flag. The authorise handler
 * saves pending edits, runs checks on the header and each row, records the action, saves the flag
 * and calls loadRecord. Navigation shares one search form in searchQuotes, saves first when
 * changesMade is set, and reloads only on a different, non-empty quote ID.
 */
using NORNEREN.CommonCode;
using NORNEREN.Properties;
using DevExpress.Xpo;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.XtraGrid.Columns;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmQuotes : Form
    {

        /// <summary>
        /// Loads the quote with the given key into every part of the form. quoteID must parse as an
        /// Int32, or Convert.ToInt32 throws before any field is set. The form goes through
        /// resetFormControls before anything is read. A key with no matching header produces only
        /// the message box at the end.
        /// </summary>
        private void loadRecordFields(string quoteID)
        {

            resetFormControls();
            quoteHeaders = null;

            // Passing true asks XPO to read the header from the database instead of returning an
            // object already cached in the default session, so a header saved elsewhere is picked
            // up here.
            quoteHeaders = Session.DefaultSession.GetObjectByKey<tblQuoteHeaders>(Convert.ToInt32(quoteID), true);
            if (quoteHeaders != null)
            {
                //headers
                txtQuoteNo.Text = quoteHeaders.Quote_ID.ToString();
                dtpDate.Value = quoteHeaders.Quote_Date;
                txtReference.Text = quoteHeaders.Reference;
                if (quoteHeaders.Quote_Company != null)
                {
                    txtOrganisation.Text = quoteHeaders.Quote_Company.Company_Name;
                    txtOrganisation.Tag = quoteHeaders.Quote_Company.Company_ID;
                }
                if (quoteHeaders.Quote_Client != null)
                {
                    txtClient.Text = Common.getFormattedContactName(quoteHeaders.Quote_Client.Contact_ID, false, null, "");
                    txtClient.Tag = quoteHeaders.Quote_Client.Contact_ID;
                }
                if (quoteHeaders.Quote_Rep_Code != null)
                {
                    txtRepresentative.Text = quoteHeaders.Quote_Rep_Code.Rep_Name;
                    txtRepresentative.Tag = quoteHeaders.Quote_Rep_Code.Rep_Code;
                }
                if (quoteHeaders.Internal_Contact != null)
                {
                    txtInternalContact.Text = Common.getFormattedPersonnelName(quoteHeaders.Internal_Contact.Personnel_ID, false);
                    txtInternalContact.Tag = quoteHeaders.Internal_Contact.Personnel_ID;
                }
                // QuoteTo_Type decides how QuoteTo_ID is read: as a company key or as a contact
                // key. Any other type loads no address, so the quote-to address, telephone and
                // email stay as reset.
                cmbQuoteTo.SelectedValue = quoteHeaders.QuoteTo_Type;
                switch (quoteHeaders.QuoteTo_Type)
                {
                    case "Company":
                        //get company address and email
                        loadCompanyAddressIntoTextbox(quoteHeaders.QuoteTo_ID, txtQuoteToAddress, txtQuoteToTelephone, txtQuoteToEmail, cmbQuoteToContact, false);
                        break;
                    case "Contact":
                        //get contact address
                        loadContactAddressIntoTextbox(quoteHeaders.QuoteTo_ID, txtQuoteToAddress, txtQuoteToTelephone, cmbQuoteToContact, txtQuoteToEmail);
                        break;
                }


                // The contact is selected only after the address loader has run, because the
                // loader is handed cmbQuoteToContact.
                cmbQuoteToContact.SelectedValue = quoteHeaders.QuoteToContact_ID;

                // A non-zero contact key overwrites the telephone and email set by the loader with
                // that contact's work details. The read uses a short-lived Session on the default
                // connection string, disposed straight after. A key with no contact row changes
                // nothing.
                if (quoteHeaders.QuoteToContact_ID != 0)
                {
                    Session sess = new Session();
                    sess.ConnectionString = XpoDefault.ConnectionString;
                    tblContacts c = sess.GetObjectByKey<tblContacts>(quoteHeaders.QuoteToContact_ID);
                    if (c != null)
                    {
                        txtQuoteToTelephone.Text = c.Tel_Number_Work;
                        txtQuoteToEmail.Text = c.Email_Address_Work;
                    }
                    sess.Dispose();
                }



                cmbDeliverTo.SelectedValue = quoteHeaders.DeliverTo_Type;

                // The deliver-to address is read-only unless the type is Use Typed Address. A
                // company or contact address therefore can't be edited in the box.
                txtDeliverToAddress.ReadOnly = true;
                switch (quoteHeaders.DeliverTo_Type)
                {
                    case "Company":
                        //get company address and email
                        loadCompanyAddressIntoTextbox(quoteHeaders.DeliverTo_ID, txtDeliverToAddress, txtDeliveryToTelephone, txtDeliveryToEmail, cmbDeliveryContact, true);
                        break;
                    case "Contact":
                        //get contact address
                        loadContactAddressIntoTextbox(quoteHeaders.DeliverTo_ID, txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact, txtDeliveryToEmail);
                        break;
                    // This type shows the free text stored on the header in place of a looked-up
                    // address, and unlocks the box so it can be edited.
                    case "Use Typed Address":
                        txtDeliverToAddress.Text = quoteHeaders.Typed_Address;
                        txtDeliverToAddress.ReadOnly = false;
                        break;
                }
                // As with quote-to, the delivery contact is selected after the loader runs.
                cmbDeliveryContact.SelectedValue = quoteHeaders.DeliverToContact_ID;

                // Same override as for quote-to: a found delivery contact replaces the telephone
                // and email with its work values, read through its own disposable Session.
                if (quoteHeaders.DeliverToContact_ID != 0)
                {
                    Session sess = new Session();
                    sess.ConnectionString = XpoDefault.ConnectionString;
                    tblContacts c = sess.GetObjectByKey<tblContacts>(quoteHeaders.DeliverToContact_ID);
                    if (c != null)
                    {
                        txtDeliveryToTelephone.Text = c.Tel_Number_Work;
                        txtDeliveryToEmail.Text = c.Email_Address_Work;
                    }
                    sess.Dispose();
                }




                txtInternalNotes.Text = quoteHeaders.Internal_Notes;
                txtExternalNotes.Text = quoteHeaders.External_Notes;



                // A null currency clears the selected text instead of assigning null to Text.
                if (quoteHeaders.Currency != null)
                {
                    cmbCurrency.Text = quoteHeaders.Currency;
                }
                else
                {
                    cmbCurrency.SelectedText = "";
                }
                txtConversionRate.Text = quoteHeaders.Conversion_Rate.ToString();

                // Only a date whose short form differs from 01/01/0001 is put into the picker.
                // That is the text an unset DateTime gives under such a format, and in that case
                // the picker keeps the value it had after the reset.
                if (quoteHeaders.Return_By_Date.ToShortDateString() != "01/01/0001")
                {
                    dtpReturnByDate.Value = quoteHeaders.Return_By_Date;
                }
                // Created_By and Modified_By are personnel keys turned into display names. The
                // dates are shown as short date text only.
                txtCreatedBy.Text = Common.getFormattedPersonnelName(quoteHeaders.Created_By, false);
                txtCreatedOn.Text = quoteHeaders.Created_On.ToShortDateString();
                txtModifiedBy.Text = Common.getFormattedPersonnelName(quoteHeaders.Modified_By, false);
                txtModifiedOn.Text = quoteHeaders.Modified_On.ToShortDateString();



                //check for attachments
                if (Common.getAttachmentCount("(Q-" + quoteHeaders.Quote_ID.ToString() + "-%", true, false, false, "Quote") > 0)
                {
                    btnAttachments.BackColor = Color.Yellow;
                }
                else
                {
                    btnAttachments.BackColor = btnClearInternal.BackColor;
                }


                //load line items
                Session sess2 = new Session();
                sess2.ConnectionString = XpoDefault.ConnectionString;
                XPCollection<tblQuoteDetails> xpc = new XPCollection<tblQuoteDetails>(sess2);
                xpc.CriteriaString = "Quote_ID = " + quoteHeaders.Quote_ID;
                // Sorting on Line_No ascending makes the rows land in dt, and so in the grid, in
                // line number order.
                xpc.Sorting.Add(new SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));

                using (xpc)
                {
                    xpc.Load();
                    // dt is emptied first so rows from the previously shown quote don't stay in
                    // the grid.
                    dt.Rows.Clear();
                    foreach (tblQuoteDetails d in xpc)
                    {
                        DataRow newRow = dt.NewRow();
                        newRow["itemsItemID"] = d.Detail_ID;
                        // Fields tested against null are written only when present, so a missing
                        // value stays DBNull in the row.
                        if (d.Line_No != null)
                        {
                            newRow["itemsItemNo"] = d.Line_No;
                        }
                        if (d.Product_Code != null)
                        {
                            newRow["itemsProductCode"] = d.Product_Code;
                        }
                        if (d.Description != null)
                        {
                            newRow["itemsDescription"] = d.Description;
                        }
                        if (d.Section_Header != null)
                        {
                            newRow["itemsSectionHeader"] = d.Section_Header;
                        }
                        if (d.Qty != null)
                        {
                            newRow["itemsQty"] = Convert.ToDouble(d.Qty);
                        }
                        // Man_Qty is always written, with no null test.
                        newRow["itemsManQty"] = Convert.ToDouble(d.Man_Qty);
                        if (d.UOM != null)
                        {
                            newRow["itemsUOM"] = d.UOM.ToString();
                        }
                        // itemsBaseOrigin is the base price times the header's conversion rate,
                        // left unrounded. itemsBasePrice is the base price rounded to 4 places
                        // with midpoints away from zero. A base of 1.03125 at rate 2 gives an
                        // origin of 2.0625 and a base price of 1.0313.
                        if (d.Base_Price != null)
                        {
                            //origin
                            newRow["itemsBaseOrigin"] = d.Base_Price * quoteHeaders.Conversion_Rate;
                            //org
                            newRow["itemsBasePrice"] = Math.Round(d.Base_Price, 4, MidpointRounding.AwayFromZero);
                        }
                        // Unit, net, VAT and gross values all get the same 4-place rounding away
                        // from zero.
                        if (d.Unit_Price != null)
                        {
                            newRow["itemsUnitPrice"] = Math.Round(d.Unit_Price, 4, MidpointRounding.AwayFromZero);
                        }
                        if (d.Unit_Price != null && d.Base_Price != null)
                        {
                            // This is the percentage difference of the unit price from the base
                            // price. A unit price of 90 against a base of 100 gives -10. When both
                            // prices are 0 the division gives NaN, and a zero base with a non-zero
                            // unit price gives infinity; both are stored as 0.
                            double disc = ((d.Unit_Price - d.Base_Price) / (d.Base_Price)) * 100;
                            if (double.IsNaN(disc) || double.IsInfinity(disc))
                            {
                                newRow["itemsDiscount"] = 0;
                            }
                            else
                            {
                                newRow["itemsDiscount"] = disc;
                            }
                        }
                        if (d.Net_Price != null)
                        {
                            newRow["itemsNetValue"] = Math.Round(d.Net_Price, 4, MidpointRounding.AwayFromZero);
                        }
                        if (d.VAT_Amount != null)
                        {
                            newRow["itemsVATAmount"] = Math.Round(d.VAT_Amount, 4, MidpointRounding.AwayFromZero);
                        }
                        if (d.VAT_Code != null)
                        {
                            // The VAT code is stored as an Int32, so the authorise check later
                            // compares its text with "0".
                            newRow["itemsVATCode"] = Convert.ToInt32(d.VAT_Code);
                        }
                        if (d.Gross_Value != null)
                        {
                            newRow["itemsGrossValue"] = Math.Round(d.Gross_Value, 4, MidpointRounding.AwayFromZero);
                        }
                        if (d.Internal_Notes != null)
                        {
                            newRow["itemsInternalNotes"] = d.Internal_Notes.ToString();
                        }
                        if (d.External_Notes != null)
                        {
                            newRow["itemsExternalNotes"] = d.External_Notes.ToString();
                        }

                        if (d.QA_Notes != null)
                        {
                            newRow["itemsQANotes"] = d.QA_Notes.ToString();
                        }
                        if (d.Status != null)
                        {
                            newRow["Status"] = d.Status;
                        }
                        if (d.Issue_Level != null)
                        {
                            newRow["itemsIssueLevel"] = d.Issue_Level.ToString();
                        }
                        if (d.External_Reference != null)
                        {
                            newRow["itemsExternalReference"] = d.External_Reference.ToString();
                        }
                        // The stored flag is copied first; the BOM count below can only raise it
                        // to true.
                        if (d.Free_Issue_Material != null)
                        {
                            newRow["itemsFreeIssueMaterial"] = d.Free_Issue_Material;
                        }

                        //fim
                        object c = session.ExecuteScalar("SELECT COUNT(*) FROM tblQuoteEstimationBOMS WHERE Work_Center_ID = 'FIM' AND Quote_Detail_ID=" + d.Detail_ID.ToString());
                        if (c != null)
                        {
                            if (Convert.ToInt32(c) > 0)
                            {
                                newRow["itemsFreeIssueMaterial"] = true;
                            }
                        }


                        // The out flag from getNominalDescription is discarded; only the
                        // description is shown.
                        if (d.Nominal_ID != null)
                        {
                            newRow["itemsNominalID"] = d.Nominal_ID;
                            bool en;
                            newRow["itemsNominalDescription"] = Common.getNominalDescription(d.Nominal_ID, out en);
                        }
                        if (d.Hide != null)
                        {
                            newRow["itemsHide"] = d.Hide;
                        }
                        // The six certificate and test flags are copied as stored, with no null
                        // test. The authorise checks read these columns.
                        newRow["itemsCC"] = d.C_of_C;
                        newRow["itemsCCMP"] = d.C_of_C_MP;
                        newRow["itemsCCM"] = d.C_of_C_M;
                        newRow["itemsCA"] = d.C_of_A;
                        newRow["itemsT"] = d.Testing;
                        newRow["itemsFAIR"] = d.FAIR;
                        // itemsPDB records whether the product code and issue level are found in
                        // the product data. itemsFER holds the Complete, Required or empty text
                        // from checkForFers.
                        newRow["itemsPDB"] = Common.checkProductIsInDB(d.Product_Code, d.Issue_Level);
                        newRow["itemsFER"] = checkForFers(d.Detail_ID, sess2);
                        // The row is added to dt before checkForBatchQtys writes BQE into it and
                        // before it is handed to getAttachmentsCount.
                        dt.Rows.Add(newRow);
                        checkForBatchQtys(newRow);
                        this.getAttachmentsCount(0, newRow);
                    }
                    sess2.Dispose();
                    // The grid's total summary is refreshed and calcTotals runs only once every
                    // row is in dt.
                    gridView1.UpdateTotalSummary();
                    calcTotals();
                }
                // The quote ID is the object ID that the transmission history is filtered on.
                loadTransmissionHistory(quoteHeaders.Quote_ID);


                // Authorisation history uses a collection on the default session. It is sorted
                // newest first by Authorisation_ID and rebuilt from scratch in dtAuths.
                XPCollection<tblAuthorisationTransactions> aXpc = new XPCollection<tblAuthorisationTransactions>();
                aXpc.CriteriaString = "Authorised_Object = 'Quote' AND Authorised_Object_ID = " + quoteHeaders.Quote_ID;
                aXpc.Sorting.Add(new SortProperty("Authorisation_ID", DevExpress.Xpo.DB.SortingDirection.Descending));

                using (aXpc)
                {
                    aXpc.Load();
                    dtAuths.Rows.Clear();
                    foreach (tblAuthorisationTransactions d in aXpc)
                    {
                        DataRow newRow = dtAuths.NewRow();
                        newRow["authID"] = d.Authorisation_ID;
                        newRow["authUser"] = d.Transaction_By;
                        newRow["authDate"] = d.Transaction_Date.ToString();
                        newRow["authAction"] = d.Transaction_Type;
                        newRow["authNotes"] = d.Transaction_Notes;
                        dtAuths.Rows.Add(newRow);
                    }
                    this.dgvAuthorisations.DataSource = dtAuths;
                    this.dgvAuthorisations.Update();
                }


                // The button text set here is what btnAuthorise_Click branches on, so it must
                // follow Quote_Authorised. An authorised quote enables both convert buttons and
                // makes every grid column except Selected read-only. Any error while walking the
                // columns is swallowed.
                if (quoteHeaders.Quote_Authorised == true)
                {
                    btnAuthorise.Text = "Unauthorise";
                    btnAuthorise.Image = Resources.cross_shield;

                    btnConvertToProForma.Enabled = true;
                    btnConvertToSalesOrder.Enabled = true;

                    try
                    {
                        //disable grid editing
                        foreach (GridColumn grdCol in this.gridView1.Columns)
                        {
                            if (grdCol.Name != "Selected")
                            {
                                grdCol.OptionsColumn.AllowEdit = false;
                            }
                        }
                    }
                    catch
                    {
                    }


                }
                else
                {
                    // An unauthorised quote disables conversion and makes every column except
                    // itemsFiles editable, so the files column keeps whatever edit state it
                    // already had.
                    btnAuthorise.Text = "Authorise";
                    btnAuthorise.Image = Resources.tick_shield;

                    btnConvertToProForma.Enabled = false;
                    btnConvertToSalesOrder.Enabled = false;

                    try
                    {
                        //enable grid editing
                        foreach (GridColumn grdCol in this.gridView1.Columns)
                        {
                            if (grdCol.Name != "itemsFiles")
                            {
                                grdCol.OptionsColumn.AllowEdit = true;
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // currentQuoteHeader is set only after all loading, and checkLinkedDocuments reads
                // its Quote_ID, so it has to come after this line. changesMade is cleared last, so
                // the quote counts as unchanged whatever the assignments above did to the flag.
                currentQuoteHeader = quoteHeaders;
                resizeControls();
                checkLinkedEventsExist(currentQuoteHeader.Quote_ID);
                checkLinkedDocuments();
                changesMade = false;
            }
            else
            {
                MessageBox.Show("Record not found!");
            }
        }

        /// <summary>
        /// Returns the front end review state of one line, keyed by its detail ID. Zero reviews, or
        /// any query error, give "". If every review has Completed = 1, with null treated as 0, the
        /// result is "Complete". Otherwise it is "Required": three reviews with two complete gives
        /// Required. It uses the session passed in by the caller.
        /// </summary>
        string checkForFers(int sod_id, Session session)
        {
            try
            {
                object c1 = session.ExecuteScalar("SELECT COUNT(*) FROM tblQuoteFrontEndReviews where SOD_ID = " + sod_id.ToString());
                if (c1 != null)
                {
                    if (Convert.ToInt32(c1) > 0)
                    {
                        object c2 = session.ExecuteScalar("SELECT COUNT(*) FROM tblQuoteFrontEndReviews where ISNULL(Completed,0) = 1 AND SOD_ID = " + sod_id.ToString());
                        if (c2 != null && Convert.ToInt32(c2) == Convert.ToInt32(c1))
                        {
                            return "Complete";
                        }
                        else
                        {
                            return "Required";
                        }
                    }
                }
            }
            catch
            {
                return "";
            }
            return "";
        }

        /// <summary>
        /// Sets the email button icon from whether any tblEmails_Objects row links to the current
        /// quote. The alt icon is set first and stays if the query returns null or throws.
        /// currentQuoteHeader must already be set.
        /// </summary>
        private void checkLinkedDocuments()
        {
            btnEmailAttachments.Image = Resources.email_edit_icon_alt;

            try
            {
                object c = session.ExecuteScalar("SELECT COUNT(*) FROM tblEmails_Objects WHERE Object_Type = 'Quote' AND Object_ID = " + currentQuoteHeader.Quote_ID.ToString());
                if (c != null)
                {
                    if (Convert.ToInt32(c) > 0)
                    {
                        btnEmailAttachments.Image = Resources.email_edit_icon;
                    }
                    else
                    {
                        btnEmailAttachments.Image = Resources.email_edit_icon_alt;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the row's BQE column to true when at least one batch enquiry exists for its item
        /// ID. A failed query is swallowed and leaves found at 0, which gives false. The query runs
        /// through Session.DefaultSession.
        /// </summary>
        private void checkForBatchQtys(DataRow row)
        {
            int found = 0;
            try
            {
                found = Convert.ToInt32(Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteBatchEnquiries WHERE Quote_Detail_ID = " + row["itemsItemID"].ToString()));
            }
            catch
            {

            }
            if (found > 0)
            {
                row["BQE"] = true;
            }
            else
            {
                row["BQE"] = false;

            }
        }

        /// <summary>
        /// Rebuilds dtTrans with the quote's transmission records, newest first by transaction
        /// date, and rebinds the grid. rowID is the quote ID, not a grid row.
        /// </summary>
        private void loadTransmissionHistory(int rowID)
        {
            XPCollection<tblTransmissionTransactions> xpc = new XPCollection<tblTransmissionTransactions>();
            xpc.CriteriaString = "Transmission_Object = 'Quote' AND Transmission_Object_ID = " + rowID;
            xpc.Sorting.Add(new SortProperty("Transaction_Date", DevExpress.Xpo.DB.SortingDirection.Descending));

            using (xpc)
            {
                xpc.Load();
                dtTrans.Rows.Clear();
                foreach (tblTransmissionTransactions d in xpc)
                {
                    DataRow newRow = dtTrans.NewRow();
                    newRow["ID"] = d.Transmission_ID;
                    newRow["transUser"] = d.Transaction_By;
                    newRow["transDate"] = d.Transaction_Date.ToString();
                    newRow["transType"] = d.Transaction_Type;
                    newRow["transNotes"] = d.Transaction_Notes;
                    dtTrans.Rows.Add(newRow);
                }
                this.dgvTransmissions.DataSource = dtTrans;
                this.dgvTransmissions.Update();
            }

        }

        /// <summary>
        /// A pending change, or a quote still numbered NEW, is saved before anything else. The
        /// branch then follows the button text that loadRecordFields set from Quote_Authorised.
        /// </summary>
        private void btnAuthorise_Click(object sender, EventArgs e)
        {
            if (changesMade || txtQuoteNo.Text == "NEW")
            {
                saveRecord();
            }
            if (btnAuthorise.Text == "Authorise")
            {
                // Only the QA, front end review, nominal code and line status checks set this flag
                // and block authorisation. The VAT and quality messages are warnings and do not
                // set the flag; the quality warnings stop the row loop.
                bool failedWQA = false;
                bool vatWarned = false;



                // The QA check applies only when the quote goes to a company. A company not found
                // by QuoteTo_ID skips it.
                if (currentQuoteHeader.QuoteTo_Type == "Company")
                {
                    tblCompanies c = session.GetObjectByKey<tblCompanies>(currentQuoteHeader.QuoteTo_ID);
                    if (c != null)
                    {
                        if (!c.QA_Requirements_Checked)
                        {
                            MessageBox.Show("Quote not Authorised. Do not quote until QA Requirements have been checked by our QA Department. ");
                            failedWQA = true;
                        }
                    }
                }


                // Each row is checked in turn for front end review, then nominal code, then line
                // status. Each of these blocks authorisation and ends the loop at the first
                // failing row.
                foreach (DataRow d in dt.Rows)
                {
                    if (d["itemsFER"] != DBNull.Value)
                    {
                        if (d["itemsFER"].ToString() == "Required")
                        {
                            MessageBox.Show("Front End Review is not complete yet. Quote cant be authorised until this is marked as complete.");
                            failedWQA = true;
                            break;
                        }
                    }

                    if (d["itemsNominalID"] == DBNull.Value || d["itemsNominalID"].ToString() == "")
                    {
                        MessageBox.Show("Please make sure all line items have a Nominal Code set before authorising this sales order.");
                        failedWQA = true;
                        break;
                    }

                    // A line passes when its status is C, OH, SC, DTQ or U. Any other status
                    // passes only when itemsHide reads "true", so status X with itemsHide true is
                    // accepted.
                    if (d["status"].ToString() != "C" && d["status"].ToString() != "OH" && d["status"].ToString() != "SC" && d["status"].ToString() != "DTQ" && d["status"].ToString() != "U")
                    {
                        if (d["itemsHide"] == DBNull.Value || d["itemsHide"].ToString().ToLower() != "true")
                        {
                            MessageBox.Show("Please make sure all line items are either marked as complete, marked as on hold or set as hidden.");
                            failedWQA = true;
                            break;
                        }
                    }

                    // A missing VAT code or VAT code 0 shows a warning only, once. The remaining
                    // rows are still checked.
                    if (!vatWarned && (d["itemsVATCode"] == DBNull.Value || d["itemsVATCode"].ToString() == "0"))
                    {
                        MessageBox.Show("WARNING: VAT code 0 has been used, ignore this message and continue if this is correct.");
                        vatWarned = true;
                    }

                    // Each ticked quality requirement on the form is checked against its column on
                    // the row, and an empty value or "False" fails. A break here ends the row
                    // loop, so rows after this one get none of the checks above.
                    if (cbrCofCRequiredMat.Checked)
                    {
                        if (d["itemsCCM"] == DBNull.Value || d["itemsCCM"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                    if (cbrFairRequired.Checked)
                    {
                        if (d["itemsFAIR"] == DBNull.Value || d["itemsFAIR"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                    if (cbrTestingReq.Checked)
                    {
                        if (d["itemsT"] == DBNull.Value || d["itemsT"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                    if (cbrCoCRequiredOMAP.Checked)
                    {
                        if (d["itemsCCMP"] == DBNull.Value || d["itemsCCMP"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                    if (cbrCofARequired.Checked)
                    {
                        if (d["itemsCA"] == DBNull.Value || d["itemsCA"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                    if (cbrCofCRequired.Checked)
                    {
                        if (d["itemsCC"] == DBNull.Value || d["itemsCC"].ToString() == "False")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                    if (cbrExternalRefRequired.Checked)
                    {
                        if (d["itemsExternalReference"] == DBNull.Value || d["itemsExternalReference"].ToString() == "")
                        {
                            MessageBox.Show("WARNING: Quality Requirements not met!");
                            break;
                        }
                    }
                }

                // With no blocking failure, an Authorised record is written, the flag is saved
                // through the default session, and loadRecord is called with the quote ID.
                if (!failedWQA)
                {
                    Common.insertAuthorisationRecord("Quote", currentQuoteHeader.Quote_ID, "Authorised");
                    currentQuoteHeader.Quote_Authorised = true;
                    Session.DefaultSession.Save(currentQuoteHeader);
                    loadRecord(currentQuoteHeader.Quote_ID.ToString());
                }
            }
            else
            {
                // Unauthorising runs no checks. It writes an Unauthorised record, saves the
                // cleared flag and calls loadRecord.
                Common.insertAuthorisationRecord("Quote", currentQuoteHeader.Quote_ID, "Unauthorised");
                currentQuoteHeader.Quote_Authorised = false;
                Session.DefaultSession.Save(currentQuoteHeader);
                loadRecord(currentQuoteHeader.Quote_ID.ToString());
            }
        }

        /// <summary>
        /// Each clear handler empties both Text and Tag of its field. Unlike most lookups, none of
        /// them sets changesMade.
        /// </summary>
        private void tbnClearOrg_Click(object sender, EventArgs e)
        {
            this.txtOrganisation.Text = "";
            this.txtOrganisation.Tag = null;
        }

        private void btnClearOT_Click(object sender, EventArgs e)
        {
            this.txtOccupationalTherapist.Text = "";
            this.txtOccupationalTherapist.Tag = null;
        }

        private void tbnClearClient_Click(object sender, EventArgs e)
        {
            this.txtClient.Text = "";
            this.txtClient.Tag = null;
        }

        private void btnClearRep_Click(object sender, EventArgs e)
        {
            this.txtRepresentative.Text = "";
            this.txtRepresentative.Tag = null;
        }

        private void btnClearInternal_Click(object sender, EventArgs e)
        {
            this.txtInternalContact.Text = "";
            this.txtInternalContact.Tag = null;
        }

        /// <summary>
        /// An empty or null company_ID means the dialog was closed without a choice. The QA notice
        /// only informs and does not block the choice. If either address combo reads Use Company,
        /// its change handler is re-run with null arguments, so it runs after the company field is
        /// updated. changesMade is set even when nothing was chosen.
        /// </summary>
        private void btnLookupOrganisation_Click(object sender, EventArgs e)
        {
            frmSearchCompanies frm = new frmSearchCompanies("Customers", true);
            frm.ShowDialog();
            if (frm.company_ID != "" && frm.company_ID != null)
            {
                tblCompanies c = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(frm.company_ID));
                this.txtOrganisation.Text = c.Company_Name;
                this.txtOrganisation.Tag = c.Company_ID;
                if (!c.QA_Requirements_Checked)
                {
                    MessageBox.Show("NOTICE: Do not send quote to Customer until QA Requirements have been checked by our QA Department.");
                }
            }
            frm.Dispose();
            if (cmbQuoteTo.Text == "Use Company")
            {
                cmbQuoteTo_SelectedIndexChanged(null, null);
            }
            if (cmbDeliverTo.Text == "Use Company")
            {
                cmbDeliverTo_SelectedIndexChanged(null, null);
            }
            changesMade = true;
        }

        /// <summary>
        /// The display name is Title, Fornames and Surname joined by single spaces, and Tag holds
        /// the contact key. changesMade is set even on cancel.
        /// </summary>
        private void btnLookupOT_Click(object sender, EventArgs e)
        {
            frmDirectoryContacts frm = new frmDirectoryContacts(null, true, 0);
            frm.ShowDialog();
            if (frm.useSelected == true)
            {
                tblContacts t = frm.contact;
                this.txtOccupationalTherapist.Text = t.Title + " " + t.Fornames + " " + t.Surname;
                this.txtOccupationalTherapist.Tag = t.Contact_ID;
            }
            frm.Dispose();
            changesMade = true;
        }

        /// <summary>
        /// The client name goes through the same formatter used when the quote is loaded, so text
        /// typed here matches what a reload shows.
        /// </summary>
        private void btnLookupClient_Click(object sender, EventArgs e)
        {
            frmDirectoryContacts frm = new frmDirectoryContacts(null, true, 0);
            frm.ShowDialog();
            if (frm.useSelected == true)
            {
                this.txtClient.Text = Common.getFormattedContactName(frm.contact.Contact_ID, false, null, "");
                this.txtClient.Tag = frm.contact.Contact_ID;
            }
            frm.Dispose();
            changesMade = true;
        }

        /// <summary>
        /// A repCode of 0 means nothing was picked. This handler does not set changesMade.
        /// </summary>
        private void btnLookupRep_Click(object sender, EventArgs e)
        {
            frmRalvimexRepCodes frm = new frmRalvimexRepCodes();
            frm.ShowDialog();
            if (frm.repCode != 0)
            {
                this.txtRepresentative.Text = frm.repName;
                this.txtRepresentative.Tag = frm.repCode;
            }
            frm.Dispose();
        }

        /// <summary>
        /// typeFilter limits the search to personnel with Estimating = 1. The chosen ID is
        /// converted to Int32 for both the name lookup and Tag, and changesMade is not set.
        /// </summary>
        private void btnLookupInternal_Click(object sender, EventArgs e)
        {
            frmSearchPersonnel frm = new frmSearchPersonnel(true, false);
            frm.typeFilter = " AND Estimating = 1";
            frm.ShowDialog();
            if (frm.personnel_ID != "" && frm.personnel_ID != null)
            {
                this.txtInternalContact.Text = Common.getFormattedPersonnelName(Convert.ToInt32(frm.personnel_ID), false);
                this.txtInternalContact.Tag = Convert.ToInt32(frm.personnel_ID);
            }
            frm.Dispose();
        }

        /// <summary>
        /// The search form is kept in searchQuotes and recreated only when missing or disposed, so
        /// its state carries over between opens. A quote is loaded only when the returned ID is
        /// non-empty and differs from the one shown.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (searchQuotes == null || searchQuotes.IsDisposed)
            {
                searchQuotes = new frmSearchRalvimexQuotes(false);
            }
            searchQuotes.ShowDialog();
            if (searchQuotes.quote_ID != txtQuoteNo.Text)
            {
                if (searchQuotes.quote_ID != "" && searchQuotes.quote_ID != null)
                {
                    loadRecord(searchQuotes.quote_ID);
                }
            }
        }

        /// <summary>
        /// Saves when changesMade is set; unlike authorise, a NEW quote with no changes is not
        /// saved. getNextID moves the search form's position and sets its quote_ID. An ID equal to
        /// the current quote number, or an empty one, leaves the form as is.
        /// </summary>
        public void moveNext()
        {
            if (changesMade)
            {
                saveRecord();
            }
            if (searchQuotes == null || searchQuotes.IsDisposed)
            {
                searchQuotes = new frmSearchRalvimexQuotes(false);
            }
            searchQuotes.getNextID();
            if (searchQuotes.quote_ID != txtQuoteNo.Text)
            {
                if (searchQuotes.quote_ID != "" && searchQuotes.quote_ID != null)
                {
                    loadRecord(searchQuotes.quote_ID);

                }
            }
        }

        /// <summary>
        /// Same flow as moveNext, stepping back through getPreviousID.
        /// </summary>
        public void movePrevious()
        {
            if (changesMade)
            {
                saveRecord();
            }
            if (searchQuotes == null || searchQuotes.IsDisposed)
            {
                searchQuotes = new frmSearchRalvimexQuotes(false);
            }
            searchQuotes.getPreviousID();
            if (searchQuotes.quote_ID != txtQuoteNo.Text)
            {
                if (searchQuotes.quote_ID != "" && searchQuotes.quote_ID != null)
                {
                    loadRecord(searchQuotes.quote_ID);
                }
            }
        }

        /// <summary>
        /// Same flow as moveNext, jumping to the search form's first quote.
        /// </summary>
        public void moveFirst()
        {
            if (changesMade)
            {
                saveRecord();
            }
            if (searchQuotes == null || searchQuotes.IsDisposed)
            {
                searchQuotes = new frmSearchRalvimexQuotes(false);
            }
            searchQuotes.getFirstID();
            if (searchQuotes.quote_ID != txtQuoteNo.Text)
            {
                if (searchQuotes.quote_ID != "" && searchQuotes.quote_ID != null)
                {
                    loadRecord(searchQuotes.quote_ID);
                }
            }
        }

        /// <summary>
        /// Same flow as moveNext, jumping to the search form's last quote.
        /// </summary>
        public void moveLast()
        {
            if (changesMade)
            {
                saveRecord();
            }
            if (searchQuotes == null || searchQuotes.IsDisposed)
            {
                searchQuotes = new frmSearchRalvimexQuotes(false);
            }
            searchQuotes.getLastID();
            if (searchQuotes.quote_ID != txtQuoteNo.Text)
            {
                if (searchQuotes.quote_ID != "" && searchQuotes.quote_ID != null)
                {
                    loadRecord(searchQuotes.quote_ID);
                }
            }
        }

        /// <summary>
        /// Any committed cell edit or removed row marks the form changed, so the next navigation or
        /// authorise saves first.
        /// </summary>
        private void dgvLineItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            setChangesMade(null, null);
        }

        /// <summary>
        /// Adding a row marks nothing by itself; values entered in it raise CellValueChanged.
        /// </summary>
        private void dgvLineItems_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
        }

        private void dgvLineItems_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            setChangesMade(null, null);
        }
    }
}
