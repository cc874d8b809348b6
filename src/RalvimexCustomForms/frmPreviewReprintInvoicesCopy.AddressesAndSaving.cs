/*
 * Fills address, telephone and email boxes from a company or a contact record, rebuilds the
 * contact drop-downs, and writes the form's sales invoice header and line items through the
 * default XPO session. The address loaders share the form fields company, contact, defaultVATCode
 * and defaultVATRate. loadContactsIntoComboBox reads the company field that
 * loadCompanyAddressIntoTextbox sets just before calling it. saveRecord runs saveHeader before
 * saveDetails because each line item takes its SI_ID from currentSalesInvoiceHeader, which
 * saveHeader assigns after saving. Each saved line writes its Detail_ID back into the grid, so a
 * later save updates that row instead of inserting it again.
 */
using System;
using System.Data;
using NORNEREN.Components;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoicesCopy : Form
    {
        /// <summary>
        /// Clears the three boxes and their Tags first, so a zero ID or a company that cannot be
        /// loaded leaves them blank; the contact combo is not touched in those cases.
        /// </summary>
        private void loadCompanyAddressIntoTextbox(int CompanyID, TextBox txtAddressBox, TextBox txtTelephone, TextBox txtEmail, ComboBox cmbContact, bool DeliveryAddress)
        {
            txtAddressBox.Text = "";
            txtAddressBox.Tag = null;
            txtTelephone.Text = "";
            txtTelephone.Tag = null;
            txtEmail.Text = "";
            txtEmail.Tag = null;

            if (CompanyID != 0)
            {
                // The company field is shared: loadContactsIntoComboBox builds its filter from
                // company.Company_ID, so it must hold this record before that call.
                company = null;
                // The true argument is XPO's alwaysReload, so the company is read fresh from the
                // database rather than taken from the session cache.
                company = Session.DefaultSession.GetObjectByKey<tblCompanies>(CompanyID, true);

                if (company != null)
                {
                    // Only the invoice branch changes the VAT defaults; the delivery branch leaves
                    // defaultVATCode and defaultVATRate as they were.
                    if (!DeliveryAddress)
                    {
                        // The name line is always written, even when empty; each later part is
                        // added only when it is not empty and ends with a line break, except
                        // Country. Example: "A Ltd", Address_1 "1 High St", Town "Leeds", Country
                        // "UK" gives four lines ending in "UK". If Country is empty, the text ends
                        // with a trailing line break.
                        txtAddressBox.Text = company.Full_Name + System.Environment.NewLine;
                        if (company.Department != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Department + System.Environment.NewLine
                                ;
                        }
                        if (company.Address_1 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_1 + System.Environment.NewLine
                                ;
                        }
                        if (company.Address_2 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_2 + System.Environment.NewLine
                                ;
                        }
                        if (company.Address_3 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_3 + System.Environment.NewLine
                                ;
                        }
                        if (company.Town != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Town + System.Environment.NewLine;
                        }
                        if (company.County != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.County + System.Environment.NewLine;
                        }
                        if (company.Postcode != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Postcode + System.Environment.NewLine;
                        }
                        if (company.Country != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Country;
                        }

                        // Tag keeps the value as loaded, next to the editable Text.
                        txtTelephone.Text = company.Main_Telephone_No;
                        txtTelephone.Tag = company.Main_Telephone_No;
                        txtEmail.Text = company.Main_Email_Address;
                        txtEmail.Tag = company.Main_Email_Address;
                        // The company's default VAT code and its rate are kept in form fields for
                        // use elsewhere in the form.
                        defaultVATCode = company.Default_Vat_Code;
                        tblVATCodes tVatCode = Session.DefaultSession.GetObjectByKey<tblVATCodes>(defaultVATCode, true);

                        if (tVatCode != null)
                        {
                            defaultVATRate = tVatCode.Rate;
                        }
                        else
                        {
                            // When no VAT code record matches, the rate falls back to 1.
                            defaultVATRate = 1;
                        }
                    }
                    else
                    {
                        // Delivery addresses come from the Delivery_ fields, but telephone and
                        // email below still come from the company's main fields.
                        txtAddressBox.Text = company.Delivery_Full_Name + System.Environment.NewLine;
                        if (company.Delivery_Department != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Department + System.Environment.NewLine
                                ;
                        }
                        if (company.Delivery_Address_1 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_1 + System.Environment.NewLine
                                ;
                        }
                        if (company.Delivery_Address_2 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_2 + System.Environment.NewLine
                                ;
                        }
                        if (company.Delivery_Address_3 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_3 + System.Environment.NewLine
                                ;
                        }
                        if (company.Delivery_Town != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Town + System.Environment.NewLine;
                        }
                        if (company.Delivery_County != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_County + System.Environment.NewLine;
                        }
                        if (company.Delivery_Postcode != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Postcode + System.Environment.NewLine;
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
                    // The Tag holds the company key; saveHeader reads txtSalesInvoiceToAddress.Tag
                    // and txtDeliverToAddress.Tag as InvoiceTo_ID and DeliverTo_ID.
                    txtAddressBox.Tag = company.Company_ID;
                    // This is a reference comparison. The invoice-to combo is filled from
                    // dtContacts; any other combo is filled from dtDeliveryContacts.
                    if (cmbContact == cmbInvoiceToContact)
                        loadContactsIntoComboBox(cmbContact, dtContacts);
                    else
                        loadContactsIntoComboBox(cmbContact, dtDeliveryContacts);
                }
            }
        }

        /// <summary>
        /// Refills dt with a "None" row followed by one row per contact linked to the shared
        /// company, then binds cmb to dt and enables it.
        /// </summary>
        private void loadContactsIntoComboBox(ComboBox cmb, DataTable dt)
        {
            // The combo is first pointed at a detached copy of dtContacts, whichever table dt is,
            // so dt can be cleared and refilled while unbound. It is rebound to dt once filled.
            cmb.DataSource = dtContacts.Copy();
            dt.Rows.Clear();

            using (XPCollection<tblContacts_Companies> companyContacts = new XPCollection<tblContacts_Companies>())
            {
                // Filters the company–contact link rows on the key of their Company_ID reference.
                // This needs the company field set and non-null.
                companyContacts.CriteriaString = "Company_ID.Company_ID = " + company.Company_ID;
                companyContacts.Load();

                // The "None" row with ID 0 always comes first; saveHeader converts the combo's
                // SelectedValue to int, so choosing it stores 0.
                DataRow noneContact = dt.NewRow();
                noneContact["contactID"] = 0;
                noneContact["contactName"] = "None";
                dt.Rows.Add(noneContact);

                foreach (tblContacts_Companies cc in companyContacts)
                {
                    // Link rows with no contact reference are skipped.
                    if (cc.Contact_ID != null)
                    {
                        DataRow newRow = dt.NewRow();
                        newRow["contactID"] = cc.Contact_ID.Contact_ID;
                        newRow["contactName"] = Common.getFormattedContactName(cc.Contact_ID.Contact_ID, false, cc.Contact_ID, "");
                        dt.Rows.Add(newRow);
                    }
                }

                cmb.DataSource = dt;
                cmb.Update();
                cmb.Enabled = true;
            }
        }

        /// <summary>
        /// Unlike the company loader, this does not clear the boxes first, so a zero ID or a
        /// contact that cannot be loaded leaves the previous text and Tags in place.
        /// </summary>
        private void loadContactAddressIntoTextbox(int ContactID, TextBox txtAddressBox, TextBox txtTelephone, ComboBox cmbContact, TextBox txtEmail)
        {
            if (ContactID != 0)
            {
                contact = null;
                contact = Session.DefaultSession.GetObjectByKey<tblContacts>(ContactID, true);

                if (contact != null)
                {
                    // Title, Fornames and Surname are joined with single spaces even when a part
                    // is empty, so blanks give leading or doubled spaces.
                    txtAddressBox.Text = contact.Title + " " + contact.Fornames + " " + contact.Surname + System.Environment.NewLine;

                    // Same rule as the company address: non-empty parts each add a line, and
                    // Country is last with no trailing break.
                    if (contact.Address_1 != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Address_1 + System.Environment.NewLine;
                    }
                    if (contact.Address_2 != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Address_2 + System.Environment.NewLine;
                    }
                    if (contact.Address_3 != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Address_3 + System.Environment.NewLine;
                    }
                    if (contact.Town != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Town + System.Environment.NewLine;
                    }
                    if (contact.County != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.County + System.Environment.NewLine;
                    }
                    if (contact.Postcode != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Postcode + System.Environment.NewLine;
                    }
                    if (contact.Country != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Country;
                    }

                    // A contact supplies its home telephone and private email, not work details.
                    txtTelephone.Text = contact.Tel_Number_Home;
                    txtTelephone.Tag = contact.Tel_Number_Home;
                    txtEmail.Text = contact.Email_Address_Private;
                    txtEmail.Tag = contact.Email_Address_Private;

                    // The Tag holds the contact key, which saveHeader stores as InvoiceTo_ID or
                    // DeliverTo_ID.
                    txtAddressBox.Tag = contact.Contact_ID;
                    // The matching table is cut down to the single "None" row and the combo
                    // disabled, so the contact ID saved by saveHeader for this side is 0.
                    if (cmbContact == cmbInvoiceToContact)
                    {
                        dtContacts.Rows.Clear();
                        DataRow noneContact = dtContacts.NewRow();
                        noneContact["contactID"] = 0;
                        noneContact["contactName"] = "None";
                        dtContacts.Rows.Add(noneContact);

                        cmbContact.DataSource = dtContacts;
                        cmbContact.Update();
                        cmbContact.Enabled = false;
                    }
                    else
                    {
                        dtDeliveryContacts.Rows.Clear();
                        DataRow noneContact = dtDeliveryContacts.NewRow();
                        noneContact["contactID"] = 0;
                        noneContact["contactName"] = "None";
                        dtDeliveryContacts.Rows.Add(noneContact);

                        cmbContact.DataSource = dtDeliveryContacts;
                        cmbContact.Update();
                        cmbContact.Enabled = false;
                    }

                    // Only a contact chosen for the invoice-to address resets VAT: the code is
                    // forced to 1 and its rate looked up, with a fallback rate of 1 when no record
                    // matches.
                    if (txtAddressBox == txtSalesInvoiceToAddress)
                    {
                        defaultVATCode = 1;
                        tblVATCodes tVatCode = Session.DefaultSession.GetObjectByKey<tblVATCodes>(defaultVATCode, true);

                        if (tVatCode != null)
                        {
                            defaultVATRate = tVatCode.Rate;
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
        /// Updates the loaded header if there is one, or else creates a new one. It copies every
        /// header control onto it, derives Able_To_Print, saves it and keeps it as
        /// currentSalesInvoiceHeader.
        /// </summary>
        private void saveHeader()
        {
            tblSalesInvoiceHeaders siHeader;

            if (currentSalesInvoiceHeader != null)
            {
                siHeader = currentSalesInvoiceHeader;
                // Only modification fields are stamped on an existing header; creation fields are
                // set once, when the header is new.
                siHeader.Modified_By = Convert.ToInt32(frmShell.User_ID);
                siHeader.Modified_On = System.DateTime.Now;
            }
            else
            {
                siHeader = new tblSalesInvoiceHeaders();
                siHeader.Created_By = Convert.ToInt32(frmShell.User_ID);
                siHeader.Created_On = System.DateTime.Now;
            }

            // SI_Date keeps the picker's time of day, while Due_Date is cut to the date only.
            siHeader.SI_Date = dtpDate.Value;
            siHeader.Due_Date = dtpDueDate.Value.Date;
            siHeader.PO_No = txtPONo.Text;
            siHeader.Reference = txtReference.Text;
            siHeader.Cancelled = cbCancelled.Checked;

            // The organisation, client and internal contact keys come from the Tags of their
            // boxes. Convert.ToInt32 turns a null Tag into 0.
            tblCompanies company = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(txtOrganisation.Tag));
            siHeader.SI_Company = company;

            tblContacts contact = Session.DefaultSession.GetObjectByKey<tblContacts>(Convert.ToInt32(txtClient.Tag));
            siHeader.SI_Client = contact;

            siHeader.SI_Rep_Code = RepresentativeRows.Chosen(txtRepresentative);

            tblPersonnel person = Session.DefaultSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(txtInternalContact.Tag));
            siHeader.Internal_Contact = person;

            // Invoice-to type, ID and contact are written only when a type is selected; otherwise
            // the header keeps any values it already had.
            if (cmbSalesInvoiceTo.SelectedValue != null)
            {
                siHeader.InvoiceTo_Type = cmbSalesInvoiceTo.SelectedValue.ToString();
                siHeader.InvoiceTo_ID = Convert.ToInt32(txtSalesInvoiceToAddress.Tag);
                siHeader.InvoiceToContact_ID = Convert.ToInt32(cmbInvoiceToContact.SelectedValue);
            }

            if (cmbDeliverTo.SelectedValue != null)
            {
                siHeader.DeliverTo_Type = cmbDeliverTo.SelectedValue.ToString();

                // For "Use Typed Address" only the free text is stored and DeliverTo_ID and
                // DeliverToContact_ID are left unchanged. Other types store the ID from the box's
                // Tag and the contact from the combo.
                if (siHeader.DeliverTo_Type == "Use Typed Address")
                {
                    siHeader.Typed_Address = txtDeliverToAddress.Text;
                }
                else
                {
                    siHeader.DeliverTo_ID = Convert.ToInt32(txtDeliverToAddress.Tag);
                    siHeader.DeliverToContact_ID = Convert.ToInt32(cmbDeliveryContact.SelectedValue);
                }
            }

            siHeader.Internal_Notes = txtInternalNotes.Text;
            siHeader.External_Notes = txtExternalNotes.Text;

            siHeader.Carriage_Charged = cbCarriageCharged.Checked;
            // TryParse sets its output to 0 when it fails, so blank or invalid carriage text is
            // saved as a cost of 0. The conversion rate below follows the same rule.
            double carriageCost = 0;
            double.TryParse(txtCarriageAmount.Text, out carriageCost);
            siHeader.Carriage_Cost = carriageCost;
            siHeader.Transport_Method = cmbTransportMethod.Text;

            siHeader.Currency = cmbCurrency.Text;
            double newConversionRate = 0;
            double.TryParse(txtConversionRate.Text, out newConversionRate);
            siHeader.Conversion_Rate = newConversionRate;

            siHeader.Credit_Note = cbCreditNote.Checked;
            siHeader.Invoice_Open = cbOpen.Checked;

            siHeader.Packing_Note_Printed = cbPackingNotePrinted.Checked;

            siHeader.PDF_Created = cbPDFCreated.Checked;
            siHeader.Auto_Posted = cbAutoPosted.Checked;

            // Able_To_Print starts true and is cleared by a PO number of exactly "Verbal", by
            // carriage charged at zero cost, or by any grid line marked TBA. Example: carriage
            // ticked with amount "abc" parses to 0, so the invoice is not printable.
            siHeader.Able_To_Print = true;
            if (siHeader.PO_No == "Verbal")
            {
                siHeader.Able_To_Print = false;
            }
            else if (siHeader.Carriage_Charged == true && siHeader.Carriage_Cost == 0)
            {
                siHeader.Able_To_Print = false;
            }

            // The grid's placeholder new row is skipped, and so are empty TBA cells. The first
            // line whose TBA converts to true ends the scan.
            foreach (DataGridViewRow r in dgvLineItems.Rows)
            {
                if (!r.IsNewRow)
                {
                    if (r.Cells["itemsTBA"].Value.ToString() != "")
                    {
                        if (Convert.ToBoolean(r.Cells["itemsTBA"].Value.ToString()) == true)
                        {
                            siHeader.Able_To_Print = false;
                            break;
                        }
                    }
                }
            }

            // Assigning currentSalesInvoiceHeader after the save makes the next save update this
            // same record and gives saveLineItem the header's SI_ID.
            Session.DefaultSession.Save(siHeader);
            currentSalesInvoiceHeader = siHeader;
        }

        /// <summary>
        /// Saves one grid row as an invoice detail. It skips the placeholder new row and rows with
        /// an empty item number, inserts when itemsItemID is empty, and otherwise updates the
        /// detail with that key.
        /// </summary>
        private void saveLineItem(DataGridViewRow row)
        {
            if (!row.IsNewRow)
            {
                if (row.Cells["itemsItemNo"] != null)
                {
                    if (row.Cells["itemsItemNo"].Value.ToString() != "")
                    {
                        tblSalesInvoiceDetails detail = null;

                        if (row.Cells["itemsItemID"].Value == null || row.Cells["itemsItemID"].Value.ToString() == "")
                        {
                            detail = new tblSalesInvoiceDetails();
                        }
                        else
                        {
                            // Unlike the address loaders, this lookup does not force a reload from
                            // the database.
                            detail = Session.DefaultSession.GetObjectByKey<tblSalesInvoiceDetails>(Convert.ToInt32(row.Cells["itemsItemID"].Value));
                        }

                        if (detail != null)
                        {
                            // Precondition: saveHeader has already run, because
                            // currentSalesInvoiceHeader supplies the link to the header.
                            detail.SI_ID = currentSalesInvoiceHeader.SI_ID;

                            if (row.Cells["itemsItemNo"].Value.ToString() != "")
                            {
                                detail.Line_No = Convert.ToInt32(row.Cells["itemsItemNo"].Value);
                            }
                            detail.Product_Code = row.Cells["itemsProductCode"].Value.ToString();
                            detail.Issue_Level = row.Cells["itemsIssueLevel"].Value.ToString();
                            detail.Description = row.Cells["itemsDescription"].Value.ToString();
                            detail.PO_No = row.Cells["itemsPONo"].Value.ToString();
                            // Numeric and code cells are written only when not empty. A blank cell
                            // leaves an existing detail's stored value as it was, or the default
                            // value for a new one.
                            if (row.Cells["itemsQty"].Value.ToString() != "")
                            {
                                detail.Qty = Convert.ToDouble(row.Cells["itemsQty"].Value);
                            }

                            if (row.Cells["itemsUOM"].Value.ToString() != "")
                            {
                                detail.UOM = row.Cells["itemsUOM"].Value.ToString();
                            }

                            if (row.Cells["itemsBasePrice"].Value.ToString() != "")
                            {
                                // Base and unit prices round to 4 decimals, and net, VAT and gross
                                // values to 2, with halves rounded away from zero. Example: a net
                                // value of 0.125 is stored as 0.13, and a unit price of 1.23456 as
                                // 1.2346.
                                detail.Base_Price = Math.Round(Convert.ToDouble(row.Cells["itemsBasePrice"].Value), 4, MidpointRounding.AwayFromZero);
                            }

                            if (row.Cells["itemsUnitPrice"].Value.ToString() != "")
                            {
                                detail.Unit_Price = Math.Round(Convert.ToDouble(row.Cells["itemsUnitPrice"].Value), 4, MidpointRounding.AwayFromZero);
                            }

                            if (row.Cells["itemsNetValue"].Value.ToString() != "")
                            {
                                detail.Net_Price = Math.Round(Convert.ToDouble(row.Cells["itemsNetValue"].Value), 2, MidpointRounding.AwayFromZero);
                            }

                            if (row.Cells["itemsVATCode"].Value.ToString() != "")
                            {
                                detail.VAT_Code = Convert.ToInt32(row.Cells["itemsVATCode"].Value);
                            }

                            if (row.Cells["itemsVATAmount"].Value.ToString() != "")
                            {
                                detail.VAT_Amount = Math.Round(Convert.ToDouble(row.Cells["itemsVATAmount"].Value), 2, MidpointRounding.AwayFromZero);
                            }

                            if (row.Cells["itemsGrossValue"].Value.ToString() != "")
                            {
                                detail.Gross_Value = Math.Round(Convert.ToDouble(row.Cells["itemsGrossValue"].Value), 2, MidpointRounding.AwayFromZero);
                            }
                            detail.Notes = row.Cells["itemsNotes"].Value.ToString();
                            detail.External_Notes = row.Cells["itemsExternalNotes"].Value.ToString();
                            detail.Packing_Notes = row.Cells["itemsPackingNotes"].Value.ToString();
                            detail.External_Reference = row.Cells["itemsExternalReference"].Value.ToString();
                            detail.Nominal_Code = row.Cells["itemsNominalCode"].Value.ToString();
                            detail.PO_IN = row.Cells["itemsPOIN"].Value.ToString();

                            bool tba = false;
                            // A TBA cell that does not parse as a boolean is saved as false.
                            bool.TryParse(row.Cells["itemsTBA"].Value.ToString(), out tba);
                            detail.TBA = tba;

                            Session.DefaultSession.Save(detail);
                            // Writing the new key into the grid makes a repeat save update this
                            // detail instead of adding a duplicate.
                            row.Cells["itemsItemID"].Value = detail.Detail_ID;
                        }
                        else
                        {
                            // A null here means the key held in the row no longer loads a detail;
                            // the row is left unsaved and the message text is shown as written.
                            MessageBox.Show("Line item X cannot be updated, it may no longer exist");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes every grid row to saveLineItem in grid order; the placeholder row and rows
        /// without an item number are skipped inside that method.
        /// </summary>
        private void saveDetails()
        {
            foreach (DataGridViewRow r in dgvLineItems.Rows)
            {
                saveLineItem(r);
            }
        }

        /// <summary>
        /// Header first, then details, because details take their SI_ID from the header just saved.
        /// Then the search form is refreshed, with a new one created if none exists or it was
        /// disposed, and changesMade is cleared.
        /// </summary>
        private void saveRecord()
        {
            saveHeader();
            saveDetails();

            if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed)
            {
                searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
            }

            searchSalesInvoices.refreshRecords();

            changesMade = false;
        }
    }
}
