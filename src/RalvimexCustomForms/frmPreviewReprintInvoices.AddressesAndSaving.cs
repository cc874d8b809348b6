/*
 * Fills an invoice form's address, telephone and email boxes from a company or contact record and
 * refills the matching contact dropdown. It then writes the form back as a sales invoice header
 * and its detail lines. Each address loader puts the record's key in the address box's Tag, and
 * saveHeader later reads that Tag as InvoiceTo_ID or DeliverTo_ID. Loading a company sets the
 * shared fields company, defaultVATCode and defaultVATRate, and loadContactsIntoComboBox reads
 * that shared company rather than taking a parameter. saveRecord saves the header before the
 * details because every detail line takes its SI_ID from currentSalesInvoiceHeader.
 */
using NORNEREN.DALSATOR;
using NORNEREN.CommonCode;
using NORNEREN.Components;
using Database_Objects;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Events;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.Linq;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoices : Form
    {
        /// <summary>
        /// Builds a multi-line address for either the company's main address or its delivery
        /// address, then reloads the given contact combo with that company's contacts.
        /// </summary>
        private void loadCompanyAddressIntoTextbox(int CompanyID,
                                                    TextBox txtAddressBox,
                                                    TextBox txtTelephone,
                                                    TextBox txtEmail,
                                                    ComboBox cmbContact,
                                                    bool DeliveryAddress)
        {
            // Text and Tag are cleared first, so a zero ID or an unknown key leaves all three
            // boxes empty. A zero ID also leaves the shared company field and the contact combo as
            // they were.
            txtAddressBox.Text = "";
            txtAddressBox.Tag = null;
            txtTelephone.Text = "";
            txtTelephone.Tag = null;
            txtEmail.Text = "";
            txtEmail.Tag = null;
            if (CompanyID != 0)
            {
                company = null;
                // The null check below keeps the boxes cleared when no company row has this key.
                company = Session.DefaultSession.GetObjectByKey<tblCompanies>(CompanyID);
                if (company != null)
                {
                    // Only the main-address branch updates the default VAT code and rate. The
                    // delivery branch leaves them untouched.
                    if (!DeliveryAddress)
                    {
                        // The name is always the first line, even when blank. Each later part is
                        // added only when it is not an empty string, and a newline follows each
                        // one.
                        txtAddressBox.Text = company.Full_Name + Environment.NewLine;
                        if (company.Department != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Department + Environment.NewLine;
                        }
                        if (company.Address_1 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_1 + Environment.NewLine;
                        }
                        if (company.Address_2 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_2 + Environment.NewLine;
                        }
                        if (company.Address_3 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_3 + Environment.NewLine;
                        }
                        if (company.Town != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Town + Environment.NewLine;
                        }
                        if (company.County != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.County + Environment.NewLine;
                        }
                        if (company.Postcode != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Postcode + Environment.NewLine;
                        }
                        if (company.Country != "")
                        {
                            // Country is appended without a trailing newline. If Country is blank,
                            // the text ends with the newline after the last part that was filled
                            // in.
                            txtAddressBox.Text = txtAddressBox.Text + company.Country;
                        }
                        txtTelephone.Text = company.Main_Telephone_No;
                        // Tag keeps a copy of the loaded value next to the editable Text.
                        txtTelephone.Tag = company.Main_Telephone_No;
                        txtEmail.Text = company.Main_Email_Address;
                        txtEmail.Tag = company.Main_Email_Address;
                        defaultVATCode = company.Default_Vat_Code;
                        // Looks up the rate for the company's default VAT code. If no VAT row has
                        // that key, the rate falls back to 1.
                        tblVATCodes vc = Session.DefaultSession.GetObjectByKey<tblVATCodes>(defaultVATCode);
                        if (vc != null)
                        {
                            defaultVATRate = vc.Rate;
                        }
                        else
                        {
                            defaultVATRate = 1;
                        }

                    }
                    else
                    {
                        // The delivery branch uses the Delivery_ name and address fields but still
                        // fills telephone and email from the company's main fields.
                        txtAddressBox.Text = company.Delivery_Full_Name + Environment.NewLine;
                        if (company.Delivery_Department != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Department + Environment.NewLine;
                        }
                        if (company.Delivery_Address_1 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_1 + Environment.NewLine;
                        }
                        if (company.Delivery_Address_2 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_2 + Environment.NewLine;
                        }
                        if (company.Delivery_Address_3 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_3 + Environment.NewLine;
                        }
                        if (company.Delivery_Town != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Town + Environment.NewLine;
                        }
                        if (company.Delivery_County != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_County + Environment.NewLine;
                        }
                        if (company.Delivery_Postcode != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Postcode + Environment.NewLine;
                        }
                        if (company.Delivery_Country != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Country;
                        }
                        txtTelephone.Text = company.Main_Telephone_No;
                        txtTelephone.Tag = company.Main_Telephone_No;
                        txtEmail.Text = company.Main_Email_Address;
                        txtEmail.Tag = company.Main_Email_Address;
                    }
                    // saveHeader converts this Tag back to an int to store the invoice-to or
                    // deliver-to company key.
                    txtAddressBox.Tag = company.Company_ID;
                    // This is a reference comparison on the control. It picks which backing table
                    // the combo is refilled into: dtContacts for the invoice-to combo,
                    // dtDeliveryContacts for any other.
                    if (cmbContact == cmbInvoiceToContact)
                    {
                        loadContactsIntoComboBox(cmbContact, dtContacts);
                    }
                    else
                    {
                        loadContactsIntoComboBox(cmbContact, dtDeliveryContacts);
                    }

                }
            }
        }
        /// <summary>
        /// Fills dt with a "None" row plus one row per contact linked to the shared company field,
        /// then binds the combo to dt. Call it after company has been set.
        /// </summary>
        private void loadContactsIntoComboBox(ComboBox cmb, DataTable dt)
        {
            if (company == null)
            {
                // With no company loaded, the combo shows a copy of dtContacts and is disabled.
                cmb.DataSource = dtContacts.Copy();
                cmb.Enabled = false;
                return;
            }
            // Binds the combo to a copy first, so it is not bound to dt while dt's rows are
            // cleared and rebuilt.
            cmb.DataSource = dtContacts.Copy();
            dt.Rows.Clear();
            XPCollection<tblContacts_Companies> contactRoles = new XPCollection<tblContacts_Companies>();
            // Filters link rows on the key of the related company object.
            contactRoles.CriteriaString = "Company_ID.Company_ID = " + company.Company_ID.ToString();
            // The collection is disposed once the rows have been copied into dt.
            using (contactRoles)
            {
                contactRoles.Load();
                // A row with ID 0 named "None" always comes first. If it stays selected,
                // saveHeader stores 0 as the contact ID.
                DataRow newRow = dt.NewRow();
                newRow["contactID"] = 0;
                newRow["contactName"] = "None";
                dt.Rows.Add(newRow);

                foreach (tblContacts_Companies cc in contactRoles)
                {
                    // Link rows with no contact attached are skipped.
                    if (cc.Contact_ID != null)
                    {
                        newRow = dt.NewRow();
                        newRow["contactID"] = cc.Contact_ID.Contact_ID;
                        newRow["contactName"] = Common.getFormattedContactName(cc.Contact_ID.Contact_ID, false, cc.Contact_ID, "");
                        dt.Rows.Add(newRow);
                    }
                }
                // Rebinds to the rebuilt table and enables the combo, reversing the disabled state
                // set by the no-company path or by the contact loader.
                cmb.DataSource = dt;
                cmb.Update();
                cmb.Enabled = true;
            }
        }
        /// <summary>
        /// Builds the address from a single contact's record and then limits the contact combo to
        /// "None", since a person address has no sub-contacts.
        /// </summary>
        private void loadContactAddressIntoTextbox(int ContactID,
                                                  TextBox txtAddressBox,
                                                  TextBox txtTelephone,
                                                  ComboBox cmbContact,
                                                  TextBox txtEmail)
        {
            // Unlike the company loader, nothing is cleared first. A zero ID or an unknown key
            // leaves the boxes showing whatever they held before.
            if (ContactID != 0)
            {
                contact = null;
                contact = Session.DefaultSession.GetObjectByKey<tblContacts>(ContactID);
                if (contact != null)
                {
                    // Name parts are joined with single spaces whatever their values. For example,
                    // an empty Title with Fornames "Ann" and Surname "Lee" gives " Ann Lee" with a
                    // leading space.
                    txtAddressBox.Text = contact.Title + " " + contact.Fornames + " " + contact.Surname + Environment.NewLine;
                    if (contact.Address_1 != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Address_1 + Environment.NewLine;
                    }
                    if (contact.Address_2 != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Address_2 + Environment.NewLine;
                    }
                    if (contact.Address_3 != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Address_3 + Environment.NewLine;
                    }
                    if (contact.Town != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Town + Environment.NewLine;
                    }
                    if (contact.County != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.County + Environment.NewLine;
                    }
                    if (contact.Postcode != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Postcode + Environment.NewLine;
                    }
                    if (contact.Country != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Country;
                    }
                    // The contact's home telephone and private email are used, with Tag copies as
                    // in the company loader.
                    txtTelephone.Text = contact.Tel_Number_Home;
                    txtTelephone.Tag = contact.Tel_Number_Home;
                    txtEmail.Text = contact.Email_Address_Private;
                    txtEmail.Tag = contact.Email_Address_Private;
                    // The contact key goes into Tag, and saveHeader reads it as the InvoiceTo_ID
                    // or DeliverTo_ID.
                    txtAddressBox.Tag = contact.Contact_ID;
                    if (cmbContact == cmbInvoiceToContact)
                    {
                        // Resets the invoice-to contact table to only the "None" row and disables
                        // the combo, so the saved contact ID will be 0.
                        dtContacts.Rows.Clear();
                        DataRow newRow = dtContacts.NewRow();
                        newRow["contactID"] = 0;
                        newRow["contactName"] = "None";
                        dtContacts.Rows.Add(newRow);
                        cmbContact.DataSource = dtContacts;
                        cmbContact.Update();
                        cmbContact.Enabled = false;
                    }
                    else
                    {
                        // Does the same reset on the delivery contact table for any combo other
                        // than the invoice-to one.
                        dtDeliveryContacts.Rows.Clear();
                        DataRow newRow = dtDeliveryContacts.NewRow();
                        newRow["contactID"] = 0;
                        newRow["contactName"] = "None";
                        dtDeliveryContacts.Rows.Add(newRow);
                        cmbContact.DataSource = dtDeliveryContacts;
                        cmbContact.Update();
                        cmbContact.Enabled = false;
                    }
                    // Only the invoice-to address box changes the VAT defaults. It uses VAT code
                    // key 1, and the rate falls back to 1 when that key is missing.
                    if (txtAddressBox == txtSalesInvoiceToAddress)
                    {
                        defaultVATCode = 1;
                        tblVATCodes vc = Session.DefaultSession.GetObjectByKey<tblVATCodes>(defaultVATCode);
                        if (vc != null)
                        {
                            defaultVATRate = vc.Rate;
                        }
                        else
                        {
                            defaultVATRate = 1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies every header control into a sales invoice header, either the one already loaded
        /// or a new one, and saves it. Afterwards it makes that header current and shows its
        /// number.
        /// </summary>
        private void saveHeader()
        {
            tblSalesInvoiceHeaders si;
            if (currentSalesInvoiceHeader != null)
            {
                si = currentSalesInvoiceHeader;
                si.Modified_By = Convert.ToInt32(frmShell.User_ID);
                si.Modified_On = DateTime.Now;
            }
            else
            {
                // A new header is saved immediately so it gets its SI_ID. SI_ID_String below is
                // built from that value.
                si = new tblSalesInvoiceHeaders();
                si.Created_By = Convert.ToInt32(frmShell.User_ID);
                si.Created_On = DateTime.Now;
                si.Save();
            }
            si.SI_ID_String = si.SI_ID.ToString();
            si.SI_Date = dtpDate.Value;
            // Due_Date keeps only the date part, while SI_Date keeps the picker's full value.
            si.Due_Date = dtpDueDate.Value.Date;
            si.PO_No = txtPONo.Text;
            si.Reference = txtReference.Text;
            si.Cancelled = cbCancelled.Checked;
            // Convert.ToInt32 turns a null Tag into 0, so an empty organisation, client or
            // internal contact box looks up key 0.
            si.SI_Company = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(txtOrganisation.Tag));
            si.SI_Client = Session.DefaultSession.GetObjectByKey<tblContacts>(Convert.ToInt32(txtClient.Tag));
            si.SI_Rep_Code = RepresentativeRows.Chosen(txtRepresentative);
            si.Internal_Contact = Session.DefaultSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(txtInternalContact.Tag));
            // With no selection in the invoice-to combo, all invoice-to fields keep their previous
            // values.
            if (cmbSalesInvoiceTo.SelectedValue != null)
            {
                si.InvoiceTo_Type = cmbSalesInvoiceTo.SelectedValue.ToString();
                // In typed-address mode only the typed text is written. Otherwise only the key
                // from the address box's Tag is written, and the field for the other mode keeps
                // whatever it held.
                if (si.InvoiceTo_Type == "Use Typed Address")
                {
                    si.Typed_Address_Invoice = txtSalesInvoiceToAddress.Text;
                }
                else
                {
                    si.InvoiceTo_ID = Convert.ToInt32(txtSalesInvoiceToAddress.Tag);
                }
                // The contact ID comes from the combo's selected value. The "None" row gives 0.
                si.InvoiceToContact_ID = Convert.ToInt32(cmbInvoiceToContact.SelectedValue);
            }
            if (cmbDeliverTo.SelectedValue != null)
            {
                // The deliver-to fields follow the same rules as the invoice-to block above, using
                // the delivery controls.
                si.DeliverTo_Type = cmbDeliverTo.SelectedValue.ToString();
                if (si.DeliverTo_Type == "Use Typed Address")
                {
                    si.Typed_Address = txtDeliverToAddress.Text;
                }
                else
                {
                    si.DeliverTo_ID = Convert.ToInt32(txtDeliverToAddress.Tag);
                }
                si.DeliverToContact_ID = Convert.ToInt32(cmbDeliveryContact.SelectedValue);
            }
            si.Internal_Notes = txtInternalNotes.Text;
            si.External_Notes = txtExternalNotes.Text;
            si.QA_Notes = txtQANotes.Text;
            si.Carriage_Charged = cbCarriageCharged.Checked;
            var cAmt = 0.0;
            // If the text does not parse, TryParse leaves 0. For example, "abc" or an empty box
            // saves a carriage cost of 0.
            double.TryParse(txtCarriageAmount.Text, out cAmt);
            si.Carriage_Cost = cAmt;
            si.Transport_Method = cmbTransportMethod.Text;
            si.Driver = driverSelector.DriverId;
            si.Currency = cmbCurrency.Text;
            var conversionRate = 0.0;
            // An unparsable conversion rate is likewise saved as 0.
            double.TryParse(txtConversionRate.Text, out conversionRate);
            si.Conversion_Rate = conversionRate;
            si.Credit_Note = cbCreditNote.Checked;
            // Convert.ToString turns a missing selection into an empty string.
            si.Transmission_Method = Convert.ToString(cmbTransmissionMethod.SelectedItem);
            si.Invoice_Open = cbOpen.Checked;
            si.Packing_Note_Printed = cbPackingNotePrinted.Checked;
            si.PDF_Created = cbPDFCreated.Checked;
            si.Auto_Posted = cbAutoPosted.Checked;
            si.Private = cbPrivate.Checked;
            si.Send_PN_With_Transmission = cbSendPNWithTransmission.Checked;
            si.Send_CCPAK_With_Transmission = cbIncludeCCPAK.Checked;
            // Print status is worked out from the carriage fields and the current line rows at
            // save time.
            si.Able_To_Print = getAbleToPrintStatus();
            Session.DefaultSession.Save(si);
            // Stores the saved header as current so saveLineItem can take its SI_ID, and shows
            // that number in the form.
            currentSalesInvoiceHeader = si;
            txtSalesInvoiceNo.Text = currentSalesInvoiceHeader.SI_ID.ToString();
        }
        /// <summary>
        /// Returns false when carriage is charged with a zero amount, or when any line is marked
        /// TBA or has the PO number "Verbal". Otherwise it returns true.
        /// </summary>
        private bool getAbleToPrintStatus()
        {
            bool ableToPrint = true;
            double carriageAmt = 0;
            double.TryParse(txtCarriageAmount.Text, out carriageAmt);
            // An empty or unparsable carriage amount counts as 0. For example, a ticked carriage
            // box with an empty amount blocks printing.
            if (cbCarriageCharged.Checked && carriageAmt == 0)
            {
                ableToPrint = false;
            }
            foreach (DataRow row in dt.Rows)
            {
                // Null and empty TBA cells are skipped. Any other value is read as a boolean
                // string such as "True".
                if (row["itemsTBA"] != DBNull.Value && row["itemsTBA"].ToString() != "")
                {
                    if (Convert.ToBoolean(row["itemsTBA"].ToString()))
                    {
                        ableToPrint = false;
                        // The loop stops at the first blocking row, since the result cannot turn
                        // back to true.
                        break;
                    }
                }
                if (row["itemsPONo"] != DBNull.Value)
                {
                    // Only the exact, case-sensitive text "Verbal" blocks printing.
                    if (row["itemsPONo"].ToString() == "Verbal")
                    {
                        ableToPrint = false;
                        break;
                    }
                }
            }
            return ableToPrint;
        }
        /// <summary>
        /// Inserts or updates one detail line from a grid row, then writes the saved key back into
        /// the row.
        /// </summary>
        private void saveLineItem(DataRow row)
        {
            tblSalesInvoiceDetails salesInvoiceDetails = null;
            // An empty item ID marks a row that has not been saved yet, so a new detail is
            // created. Otherwise the existing detail is loaded by key, which may give null if it
            // has been removed.
            if (row["itemsItemID"] == DBNull.Value || row["itemsItemID"].ToString() == "")
            {
                salesInvoiceDetails = new tblSalesInvoiceDetails();
            }
            else
            {
                salesInvoiceDetails = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceDetails>(Convert.ToInt32(row["itemsItemID"]));
            }
            if (salesInvoiceDetails != null)
            {
                // Links the line to the current header, so saveHeader must run first.
                salesInvoiceDetails.SI_ID = currentSalesInvoiceHeader.SI_ID;
                // Empty cells are skipped. An existing detail keeps its stored value for that
                // column, and a new one keeps its default.
                if (row["itemsItemNo"].ToString() != "")
                {
                    salesInvoiceDetails.Line_No = Convert.ToInt32(row["itemsItemNo"]);
                }
                salesInvoiceDetails.Product_Code = row["itemsProductCode"].ToString();
                salesInvoiceDetails.Issue_Level = row["itemsIssueLevel"].ToString();
                salesInvoiceDetails.Description = row["itemsDescription"].ToString();
                salesInvoiceDetails.PO_No = row["itemsPONo"].ToString();
                if (row["itemsQty"].ToString() != "")
                {
                    salesInvoiceDetails.Qty = Convert.ToDouble(row["itemsQty"]);
                }
                if (row["itemsUOM"].ToString() != "")
                {
                    salesInvoiceDetails.UOM = row["itemsUOM"].ToString();
                }
                if (row["itemsBasePrice"].ToString() != "")
                {
                    // Prices are rounded to 4 decimal places and money totals to 2. Ties round
                    // away from zero, so a net value of 0.125 is saved as 0.13 rather than 0.12.
                    salesInvoiceDetails.Base_Price = Math.Round(Convert.ToDouble(row["itemsBasePrice"]), 4, MidpointRounding.AwayFromZero);
                }
                if (row["itemsUnitPrice"].ToString() != "")
                {
                    salesInvoiceDetails.Unit_Price = Math.Round(Convert.ToDouble(row["itemsUnitPrice"]), 4, MidpointRounding.AwayFromZero);
                }
                if (row["itemsNetValue"].ToString() != "")
                {
                    salesInvoiceDetails.Net_Price = Math.Round(Convert.ToDouble(row["itemsNetValue"]), 2, MidpointRounding.AwayFromZero);
                }
                if (row["itemsVATCode"].ToString() != "")
                {
                    salesInvoiceDetails.VAT_Code = Convert.ToInt32(row["itemsVATCode"]);
                }
                if (row["itemsVATAmount"].ToString() != "")
                {
                    salesInvoiceDetails.VAT_Amount = Math.Round(Convert.ToDouble(row["itemsVATAmount"]), 2, MidpointRounding.AwayFromZero);
                }
                if (row["itemsGrossValue"].ToString() != "")
                {
                    salesInvoiceDetails.Gross_Value = Math.Round(Convert.ToDouble(row["itemsGrossValue"]), 2, MidpointRounding.AwayFromZero);
                }
                if (row["Custom_Multiplier"].ToString() != "")
                {
                    salesInvoiceDetails.Custom_Multiplier = Convert.ToDouble(row["Custom_Multiplier"]);
                }
                salesInvoiceDetails.Notes = row["itemsNotes"].ToString();
                salesInvoiceDetails.External_Notes = row["itemsExternalNotes"].ToString();
                salesInvoiceDetails.Packing_Notes = row["itemsPackingNotes"].ToString();
                salesInvoiceDetails.External_Reference = row["itemsExternalReference"].ToString();
                salesInvoiceDetails.Nominal_Code = row["itemsNominalCode"].ToString();
                salesInvoiceDetails.PO_IN = row["itemsPOIN"].ToString();
                // The inspector ID is written only when the cell is not DBNull. The inspector name
                // is always copied.
                if (row["Inspected_By_ID"] != DBNull.Value)
                {
                    salesInvoiceDetails.Final_Inspection_By = Convert.ToInt32(row["Inspected_By_ID"].ToString());
                }
                salesInvoiceDetails.Final_Inspection_By_Name = row["Inspected_By"].ToString();
                bool sbool = false;
                // bool.TryParse leaves false for an empty or non-boolean cell, so such rows save
                // TBA and Invoice_Only as false.
                bool.TryParse(row["itemsTBA"].ToString(), out sbool);
                salesInvoiceDetails.TBA = sbool;
                sbool = false;
                bool.TryParse(row["itemsInvoiceOnly"].ToString(), out sbool);
                salesInvoiceDetails.Invoice_Only = sbool;
                Session.DefaultSession.Save(salesInvoiceDetails);
                // Writing the key back means the next save updates this detail instead of
                // inserting another.
                row["itemsItemID"] = salesInvoiceDetails.Detail_ID;
            }
            else
            {
                // Shown when the row carries an item ID whose detail can no longer be loaded. That
                // row is not saved.
                MessageBox.Show("Line item X cannot be updated, it may no longer exist");
            }
        }
        /// <summary>
        /// Saves every row in dt in table order through saveLineItem.
        /// </summary>
        private void saveDetails()
        {
            foreach (DataRow row in dt.Rows)
            {
                saveLineItem(row);
            }
        }

        /// <summary>
        /// Saves the header, then the lines, and optionally refreshes the invoice search form. The
        /// header must come first because the lines read its SI_ID.
        /// </summary>
        private void saveRecord(bool skipRefresh)
        {
            saveHeader();
            saveDetails();

            if (!skipRefresh)
            {
                // Creates a new search form if none exists or the previous one was closed, then
                // reloads its records.
                if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed)
                {
                    searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
                }
                searchSalesInvoices.refreshRecords();
            }
            // Clears the unsaved-changes flag only after both header and lines have been saved.
            changesMade = false;
        }
    }
}
