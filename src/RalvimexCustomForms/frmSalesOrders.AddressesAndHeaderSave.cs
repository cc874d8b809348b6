/*
 * Resets the sales order form, fills its invoice-to and deliver-to address boxes from a chosen
 * company or contact, and writes the header and line items back through the XPO default session.
 * The two selection handlers match the chosen option text and call loadCompanyAddressIntoTextbox
 * or loadContactAddressIntoTextbox. Each loader fills an address, telephone and email box, puts
 * the source record's ID in the address box Tag, and rebuilds the matching contact combo from
 * dtContacts or dtDeliveryContacts. The invoice side also sets the shared fields defaultVATCode
 * and defaultVATRate, and the company invoice path also sets the requirement checkboxes; the
 * company delivery path sets defaultNominalID instead. saveHeader reads those Tags and combo
 * values back into the current header, or into a new one, and saveDetails checks each item row
 * before passing it to saveLineItem.
 */
using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Xpo;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmSalesOrders : Form
    {
        /// <summary>
        /// Returns the form to an empty new-order state. Tags are cleared along with Text because
        /// the selection handlers and saveHeader read record IDs from Tag, so a stale Tag would
        /// carry the previous order's company, contact or address into the next save.
        /// </summary>
        private void resetFormControls()
        {
            txtSalesOrderNo.Text = "";
            dtpDate.Value = DateTime.Now;
            dtpDueDate.Value = DateTime.Now;
            txtPONo.Text = "";
            txtReference.Text = "";
            txtStatus.Text = "";

            txtCreatedBy.Text = "";
            txtCreatedBy.Tag = null;
            txtModifiedBy.Text = "";
            txtModifiedBy.Tag = null;
            txtCreatedOn.Text = "";
            txtModifiedOn.Text = "";

            // With these Tags null, Convert.ToInt32 in the selection handlers gives 0, which the
            // address loaders treat as having nothing to load.
            txtOrganisation.Text = "";
            txtOrganisation.Tag = null;
            txtOccupationalTherapist.Text = "";
            txtOccupationalTherapist.Tag = null;
            txtClient.Text = "";
            txtClient.Tag = null;
            txtRepresentative.Text = "";
            txtRepresentative.Tag = null;
            txtInternalContact.Text = "";
            txtInternalContact.Tag = null;

            cmbSalesOrderTo.Text = "";
            txtSalesOrderToAddress.Text = "";
            txtSalesOrderToAddress.Tag = null;
            txtSalesOrderToEmail.Text = "";
            txtSalesOrderToTelephone.Text = "";
            txtDeliveryToEmail.Text = "";
            txtDeliveryToTelephone.Text = "";
            txtSalesOrderToEmail.Tag = null;
            txtSalesOrderToTelephone.Tag = null;
            txtDeliveryToEmail.Tag = null;
            txtDeliveryToTelephone.Tag = null;

            cmbDeliverTo.Text = "";
            txtDeliverToAddress.Text = "";
            txtDeliverToAddress.Tag = null;

            txtInternalNotes.Text = "";
            txtExternalNotes.Text = "";

            // Carriage goes back to unchecked and 0.00; saveHeader copies these two controls only
            // while carriageLocked is false.
            ClearCarriageLock();cbCarriageCharged.Checked = false;
            txtCarriageAmount.Text = "0.00";

            cbrCoCRequiredOMAP.Checked = false;
            cbrCofARequired.Checked = false;
            cbrCofCRequired.Checked = false;
            cbrExternalRefRequired.Checked = false;
            cbrFairRequired.Checked = false;
            textBox1.Text = "";
            cbrTestingReq.Checked = false;
            txtSpecialRequirements.Text = "";

            // dt holds the line-item rows that saveDetails walks, so clearing it drops every item
            // of the previous order.
            dt.Rows.Clear();

            // Each contact table is rebuilt with one placeholder row, contactID 0 and contactName
            // "None", the same first row the loaders add, and its combo is disabled. A 0 from this
            // row is what saveHeader stores as the contact ID when no contact is chosen.
            dtContacts.Rows.Clear();
            DataRow drContact = dtContacts.NewRow();
            drContact["contactID"] = 0;
            drContact["contactName"] = "None";
            dtContacts.Rows.Add(drContact);
            cmbInvoiceToContact.DataSource = dtContacts;
            cmbInvoiceToContact.Update();
            cmbInvoiceToContact.Enabled = false;

            dtDeliveryContacts.Rows.Clear();
            DataRow drDeliveryContact = dtDeliveryContacts.NewRow();
            drDeliveryContact["contactID"] = 0;
            drDeliveryContact["contactName"] = "None";
            dtDeliveryContacts.Rows.Add(drDeliveryContact);
            cmbDeliveryContact.DataSource = dtDeliveryContacts;
            cmbDeliveryContact.Update();
            cmbDeliveryContact.Enabled = false;

            // Both VAT defaults stay at 0 until an invoice-to company or contact is loaded, since
            // only the invoice-side loaders set them.
            defaultVATCode = 0;
            defaultVATRate = 0;

            // Transmission and authorisation history is emptied, and the authorise button gets
            // back its initial caption and icon.
            dtTrans.Rows.Clear();
            dgvTransmissions.Update();
            dtAuths.Rows.Clear();
            dgvAuthorisations.Update();
            btnAuthorise.Text = "Authorise";
            btnAuthorise.Image = Properties.Resources.tick_shield;

            // Buttons for later order stages are disabled and the PO number is made editable
            // again, matching an order that has not been saved yet.
            btnDespatchOrder.Enabled = false;
            btnConvertToSalesOrder.Enabled = false;
            btnCancelItems.Enabled = false;
            btnAdjust.Enabled = false;
            btnCredit.Enabled = false;
            txtPONo.ReadOnly = false;
            btnRaiseProdOrders.Enabled = true;

            // Every item column except itemsFiles is made editable again. The empty catch ignores
            // any exception, so a failure part way leaves later columns as they were, and the
            // method still runs its last line.
            try
            {
                foreach (GridColumn c in gridView1.Columns)
                {
                    if (c.Name != "itemsFiles")
                    {
                        c.OptionsColumn.AllowEdit = true;
                        c.OptionsColumn.ReadOnly = false;
                    }
                }
            }
            catch
            {
            }

            btnConvertToSalesOrder.Enabled = false; 
        }

        /// <summary>
        /// Chooses the invoice-to source by the combo's displayed text. Only the two "Select Other"
        /// options enable the lookup button, and they load nothing here. A null Tag converts to 0,
        /// so the company loader clears the boxes and the contact loader leaves the old text in
        /// place.
        /// </summary>
        private void cmbSalesOrderTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSalesOrderTo.Text == "Select Other Company (Use button >)" || cmbSalesOrderTo.Text == "Select Other Contact (Use button >)")
            { btnLookupSalesOrderRecipient.Enabled = true; }
            else
            { btnLookupSalesOrderRecipient.Enabled = false; }

            if (cmbSalesOrderTo.Text == "Use Company")
            {
                // false selects the company's main address fields, and lets the loader set VAT
                // defaults and the requirement flags.
                loadCompanyAddressIntoTextbox(Convert.ToInt32(txtOrganisation.Tag), txtSalesOrderToAddress, txtSalesOrderToTelephone, txtSalesOrderToEmail, cmbInvoiceToContact, false);
            }
            if (cmbSalesOrderTo.Text == "Use Occupational Therapist")
            {
                loadContactAddressIntoTextbox(Convert.ToInt32(txtOccupationalTherapist.Tag), txtSalesOrderToAddress, txtSalesOrderToTelephone, cmbInvoiceToContact, txtSalesOrderToEmail);
            }
            if (cmbSalesOrderTo.Text == "Use Client")
            {
                loadContactAddressIntoTextbox(Convert.ToInt32(txtClient.Tag), txtSalesOrderToAddress, txtSalesOrderToTelephone, cmbInvoiceToContact, txtSalesOrderToEmail);
            }
            // A typed address makes the box editable and, on an order already loaded, brings back
            // the invoice address text stored on the header.
            if (cmbSalesOrderTo.Text == "Use Typed Address")
            {
                txtSalesOrderToAddress.ReadOnly = false;
                if (currentSalesOrderHeader != null)
                {
                    txtSalesOrderToAddress.Text = currentSalesOrderHeader.Typed_Address_Invoice;
                }
            }     
        }

        /// <summary>
        /// Chooses the deliver-to source in the same way. ReadOnly is set to true first, so every
        /// option except a typed address leaves the box locked.
        /// </summary>
        private void cmbDeliverTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtDeliverToAddress.ReadOnly = true;
            if (cmbDeliverTo.Text == "Use Company")
            {
                // true selects the company's Delivery_ fields and leaves the VAT defaults and
                // requirement flags untouched.
                loadCompanyAddressIntoTextbox(Convert.ToInt32(txtOrganisation.Tag), txtDeliverToAddress, txtDeliveryToTelephone, txtDeliveryToEmail, cmbDeliveryContact, true);
            }
            if (cmbDeliverTo.Text == "Use Typed Address")
            {
                txtDeliverToAddress.ReadOnly = false;
                if (currentSalesOrderHeader != null)
                {
                    // Restores the delivery text stored on the header; for a new order the box
                    // keeps whatever it held.
                    txtDeliverToAddress.Text = currentSalesOrderHeader.Typed_Address;
                }
            }
            if (cmbDeliverTo.Text == "Use Occupational Therapist")
            {
                loadContactAddressIntoTextbox(Convert.ToInt32(txtOccupationalTherapist.Tag), txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact, txtDeliveryToEmail);
            }
            if (cmbDeliverTo.Text == "Use Client")
            {
                loadContactAddressIntoTextbox(Convert.ToInt32(txtClient.Tag), txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact, txtDeliveryToEmail);
            }
        }

        /// <summary>
        /// Fills one address group from a company. The three boxes and their Tags are cleared
        /// first, so a CompanyID of 0, or a key with no matching company, leaves them empty. The
        /// second GetObjectByKey argument asks XPO to read the row from the database rather than
        /// from its cache.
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
                // company is a form-level field, and loadContactsIntoComboBox reads it, so it must
                // be assigned before that call at the end.
                company = null;
                company = Session.DefaultSession.GetObjectByKey<tblCompanies>(CompanyID, true);

                if (company != null)
                {
                    if (!DeliveryAddress)
                    {
                        // The name is always the first line. Each non-empty part follows on its
                        // own line, and country comes last with no newline. Example: name "A",
                        // Address_1 "B", Town "C", Postcode "D" and no country give
                        // "A\nB\nC\nD\n", keeping the trailing newline after the postcode.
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
                            txtAddressBox.Text = txtAddressBox.Text + company.Country;
                        }
                        // Text shows the number, and Tag keeps a copy of the value loaded from the
                        // company.
                        txtTelephone.Text = company.Main_Telephone_No;
                        txtTelephone.Tag = company.Main_Telephone_No;
                        txtEmail.Text = company.Main_Email_Address;
                        txtEmail.Tag = company.Main_Email_Address;
                        // The company's VAT code is used unless the "VAT Registered" global
                        // setting exists and is false; then the code becomes 0. If the setting row
                        // is missing, the company code stands.
                        defaultVATCode = company.Default_Vat_Code;
                        tblGlobalSettings glSet = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("VAT Registered");
                        if (glSet != null)
                        {
                            if (glSet.BoolValue == false)
                            {
                                //default the VAT code to 0 if the company isn't a VAT registered company
                                defaultVATCode = 0;
                            }
                        }

                        // Requirement texts and flags come from the company. Each flag ticks its
                        // checkbox and is highlighted when set: a bold header on the matching item
                        // column, a yellow checkbox and a bold font. When clear, the column header
                        // takes itemsExternalNotes' header font and the checkbox takes label17's
                        // colour and regular font.
                        txtSpecialRequirements.Text = company.Special_Requirements;
                        textBox1.Text = company.Other_Requirements;

                        cbrCoCRequiredOMAP.Checked = company.C_of_C_Reqd_Mach_Proc;
                        if (company.C_of_C_Reqd_Mach_Proc == true)
                        {
                            itemsCCMP.AppearanceHeader.Font = new Font(itemsCCMP.AppearanceHeader.Font, FontStyle.Bold);
                            cbrCoCRequiredOMAP.BackColor = Color.Yellow;
                            cbrCoCRequiredOMAP.Font = new Font(label17.Font, FontStyle.Bold);
                        }
                        else
                        {
                            itemsCCMP.AppearanceHeader.Font = itemsExternalNotes.AppearanceHeader.Font;
                            cbrCoCRequiredOMAP.BackColor = label17.BackColor;
                            cbrCoCRequiredOMAP.Font = new Font(label17.Font, FontStyle.Regular);
                        }

                        cbrCofCRequiredMat.Checked = company.C_of_C_Reqd_Mat;
                        if (company.C_of_C_Reqd_Mat == true)
                        {
                            itemsCCM.AppearanceHeader.Font = new Font(itemsCCM.AppearanceHeader.Font, FontStyle.Bold);
                            cbrCofCRequiredMat.BackColor = Color.Yellow;
                            cbrCofCRequiredMat.Font = new Font(label17.Font, FontStyle.Bold);
                        }
                        else
                        {
                            itemsCCM.AppearanceHeader.Font = itemsExternalNotes.AppearanceHeader.Font;
                            cbrCofCRequiredMat.BackColor = label17.BackColor;
                            cbrCofCRequiredMat.Font = new Font(label17.Font, FontStyle.Regular);
                        }

                        cbrCofARequired.Checked = company.C_of_A_Reqd_Mat;
                        if (company.C_of_A_Reqd_Mat == true)
                        {
                            itemsCA.AppearanceHeader.Font = new Font(itemsCA.AppearanceHeader.Font, FontStyle.Bold);
                            cbrCofARequired.BackColor = Color.Yellow;
                            cbrCofARequired.Font = new Font(label17.Font, FontStyle.Bold);
                        }
                        else
                        {
                            itemsCA.AppearanceHeader.Font = itemsExternalNotes.AppearanceHeader.Font;
                            cbrCofARequired.BackColor = label17.BackColor;
                            cbrCofARequired.Font = new Font(label17.Font, FontStyle.Regular);
                        }

                        cbrCofCRequired.Checked = company.C_of_C_Required;
                        if (company.C_of_C_Required == true)
                        {
                            itemsCC.AppearanceHeader.Font = new Font(itemsCC.AppearanceHeader.Font, FontStyle.Bold);
                            cbrCofCRequired.BackColor = Color.Yellow;
                            cbrCofCRequired.Font = new Font(label17.Font, FontStyle.Bold);
                        }
                        else
                        {
                            itemsCC.AppearanceHeader.Font = itemsExternalNotes.AppearanceHeader.Font;
                            cbrCofCRequired.BackColor = label17.BackColor;
                            cbrCofCRequired.Font = new Font(label17.Font, FontStyle.Regular);
                        }

                        cbrExternalRefRequired.Checked = company.External_Ref_Required;
                        if (company.External_Ref_Required == true)
                        {
                            itemsExternalReference.AppearanceHeader.Font = new Font(itemsExternalReference.AppearanceHeader.Font, FontStyle.Bold);
                            cbrExternalRefRequired.BackColor = Color.Yellow;
                            cbrExternalRefRequired.Font = new Font(label17.Font, FontStyle.Bold);
                        }
                        else
                        {
                            itemsExternalReference.AppearanceHeader.Font = itemsExternalNotes.AppearanceHeader.Font;
                            cbrExternalRefRequired.BackColor = label17.BackColor;
                            cbrExternalRefRequired.Font = new Font(label17.Font, FontStyle.Regular);
                        }

                        cbrFairRequired.Checked = company.FAIR_Reqd;
                        if (company.FAIR_Reqd == true)
                        {
                            itemsFAIR.AppearanceHeader.Font = new Font(itemsFAIR.AppearanceHeader.Font, FontStyle.Bold);
                            cbrFairRequired.BackColor = Color.Yellow;
                            cbrFairRequired.Font = new Font(label17.Font, FontStyle.Bold);
                        }
                        else
                        {
                            itemsFAIR.AppearanceHeader.Font = itemsExternalNotes.AppearanceHeader.Font;
                            cbrFairRequired.BackColor = label17.BackColor;
                            cbrFairRequired.Font = new Font(label17.Font, FontStyle.Regular);
                        }

                        cbrTestingReq.Checked = company.Testing_Required;
                        if (company.Testing_Required == true)
                        {
                            itemsT.AppearanceHeader.Font = new Font(itemsT.AppearanceHeader.Font, FontStyle.Bold);
                            cbrTestingReq.BackColor = Color.Yellow;
                            cbrTestingReq.Font = new Font(label17.Font, FontStyle.Bold);
                        }
                        else
                        {
                            itemsT.AppearanceHeader.Font = itemsExternalNotes.AppearanceHeader.Font;
                            cbrTestingReq.BackColor = label17.BackColor;
                            cbrTestingReq.Font = new Font(label17.Font, FontStyle.Regular);
                        }

                        // The rate comes from the VAT code chosen above. If no VAT code row has
                        // that key, the rate falls back to 1. Example: registered setting false
                        // gives code 0, and if no code-0 row exists, defaultVATRate is 1.
                        tblVATCodes vatCode = Session.DefaultSession.GetObjectByKey<tblVATCodes>(defaultVATCode, true);
                        if (vatCode != null)
                        {
                            defaultVATRate = vatCode.Rate;
                        }
                        else 
                        {
                            defaultVATRate = 1;
                        }
                    }
                    else
                    {
                        // The delivery branch records the company's default sales nominal and
                        // builds the address from the Delivery_ fields in the same order.
                        // Telephone and email still come from the main company fields.
                        defaultNominalID = company.Default_Nominal_Sales_ID;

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

                    // saveHeader converts this Tag into InvoiceTo_ID or DeliverTo_ID, depending on
                    // which address box was filled.
                    txtAddressBox.Tag = company.Company_ID;

                    // The target table is chosen by comparing the combo reference. The invoice
                    // combo gets dtContacts and preselects Invoice_Contact; any other combo gets
                    // dtDeliveryContacts and preselects Usual_Buyer.
                    if (cmbContact == cmbInvoiceToContact)
                    {
                        loadContactsIntoComboBox(cmbContact, dtContacts, true);
                    }
                    else
                    {
                        loadContactsIntoComboBox(cmbContact, dtDeliveryContacts, false);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a contact list for the company in the shared company field, so company must be
        /// non-null when this is called. The combo is first bound to a copy of dtContacts, so it is
        /// not bound to dt while dt's rows are cleared and refilled.
        /// </summary>
        private void loadContactsIntoComboBox(ComboBox cmb, DataTable dt, bool filterForAccountsContacts)
        {
            cmb.DataSource = dtContacts.Copy();
            dt.Rows.Clear();

            // The filter keeps only the link rows for this company. The collection is disposed
            // when the using block ends.
            XPCollection<tblContacts_Companies> contacts = new XPCollection<tblContacts_Companies>();
            contacts.CriteriaString = "Company_ID.Company_ID = " + company.Company_ID;

            using (contacts)
            {
                contacts.Load();

                // The "None" row with ID 0 always comes first. Each linked contact follows, and a
                // link row with a null Contact_ID is skipped.
                DataRow dr = dt.NewRow();
                dr["contactID"] = 0;
                dr["contactName"] = "None";
                dt.Rows.Add(dr);

                foreach (tblContacts_Companies cc in contacts)
                {
                    if (cc.Contact_ID != null)
                    {
                        DataRow drr = dt.NewRow();
                        drr["contactID"] = cc.Contact_ID.Contact_ID;
                        drr["contactName"] = Common.getFormattedContactName(cc.Contact_ID.Contact_ID, false, cc.Contact_ID, "");
                        dt.Rows.Add(drr);
                    }
                }

                // The refilled table is bound back and the combo enabled, so a company gives a
                // choice of contacts while a person does not.
                cmb.DataSource = dt;
                cmb.Update();
                cmb.Enabled = true;

                // A stored contact ID of 0 means no preselection, and the "None" row stays
                // selected. Any exception while setting the selection shows a message and leaves
                // the list as loaded.
                if (filterForAccountsContacts)
                {
                    try
                    {
                        if (company.Invoice_Contact != 0)
                        {
                            cmb.SelectedValue = company.Invoice_Contact;
                        }
                    }
                    catch 
                    {
                        MessageBox.Show("Usual Buyer is not a Buyer Contact!"); 
                    }
                }
                else
                {
                    try
                    {

                        if (company.Usual_Buyer != 0)
                        {
                            cmb.SelectedValue = company.Usual_Buyer;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Usual Buyer is not a Buyer Contact!"); 
                    }
                }
            }
        }

        /// <summary>
        /// Fills one address group from an individual contact. A ContactID of 0, or a key with no
        /// matching contact, returns without touching the boxes, so they keep their previous text.
        /// </summary>
        private void loadContactAddressIntoTextbox(int ContactID, TextBox txtAddressBox,  TextBox txtTelephone, ComboBox cmbContact, TextBox txtEmail)
        {
            if (ContactID != 0)
            {

                contact = null;
                contact = Session.DefaultSession.GetObjectByKey<tblContacts>(ContactID, true);

                if (contact != null)
                {
                    // Title, forenames and surname are always joined by single spaces, so an empty
                    // title gives a leading space. The address parts then follow the same
                    // skip-empty rule as the company address.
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

                    // A contact supplies the home telephone and private email, each copied into
                    // Text and Tag.
                    txtTelephone.Text = contact.Tel_Number_Home;
                    txtTelephone.Tag = contact.Tel_Number_Home;

                    txtEmail.Text = contact.Email_Address_Private;
                    txtEmail.Tag = contact.Email_Address_Private;

                    // saveHeader stores this contact ID as InvoiceTo_ID or DeliverTo_ID.
                    txtAddressBox.Tag = contact.Contact_ID;

                    // Contacts have no linked-contact list here, so the matching combo is reset to
                    // the single disabled "None" row, and saveHeader then stores 0 as the contact
                    // ID.
                    if (cmbContact == cmbInvoiceToContact)
                    {
                        dtContacts.Rows.Clear();
                        DataRow dr = dtContacts.NewRow();
                        dr["contactID"] = 0;
                        dr["contactName"] = "None";
                        dtContacts.Rows.Add(dr);

                        cmbContact.DataSource = dtContacts;
                        cmbContact.Update();
                        cmbContact.Enabled = false;
                    }
                    else
                    {
                        dtDeliveryContacts.Rows.Clear();
                        DataRow dr = dtDeliveryContacts.NewRow();
                        dr["contactID"] = 0;
                        dr["contactName"] = "None";
                        dtDeliveryContacts.Rows.Add(dr);

                        cmbContact.DataSource = dtDeliveryContacts;
                        cmbContact.Update();
                        cmbContact.Enabled = false;
                    }

                    // VAT defaults are recomputed only for the invoice box. A contact starts from
                    // code 1, is set to code 0 when the "VAT Registered" setting exists and is
                    // false, and gets a rate of 1 when no VAT code row has the chosen key.
                    if (txtAddressBox == txtSalesOrderToAddress)
                    {
                        defaultVATCode = 1;
                        tblGlobalSettings glSet = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("VAT Registered");
                        if (glSet != null)
                        {
                            if (glSet.BoolValue == false)
                            {
                                //default the VAT code to 0 if the company isn't a VAT registered company
                                defaultVATCode = 0;
                            }
                        }

                        tblVATCodes vatCode = Session.DefaultSession.GetObjectByKey<tblVATCodes>(defaultVATCode, true);
                        if (vatCode != null)
                        {
                            defaultVATRate = vatCode.Rate;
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
        /// Copies the form into the current header, or into a new one stamped with the creating
        /// user and time, and saves it. On success the header becomes current, so later calls
        /// update it instead of creating another. Any exception shows one message and returns
        /// false.
        /// </summary>
        private bool saveHeader()
        {
            try
            {
                tblSalesOrderHeaders soHeader;

                if (currentSalesOrderHeader != null)
                {
                    soHeader = currentSalesOrderHeader;
                }
                else
                {
                    soHeader = new tblSalesOrderHeaders();
                    soHeader.Created_By = Convert.ToInt32(frmShell.User_ID);
                    soHeader.Created_On = DateTime.Now;
                }

                soHeader.SO_Date = dtpDate.Value;
                soHeader.SO_Due_Date = dtpDueDate.Value;
                soHeader.PO_No = txtPONo.Text;
                soHeader.Reference = txtReference.Text;
                // With no organisation or client chosen, the lookup uses key 0, which gives
                // whatever record has that key, if any.
                soHeader.SO_Company = (txtOrganisation.Tag != null ? Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(txtOrganisation.Tag)) : Session.DefaultSession.GetObjectByKey<tblCompanies>(0));
                soHeader.SO_Client = (txtClient.Tag != null ? Session.DefaultSession.GetObjectByKey<tblContacts>(Convert.ToInt32(txtClient.Tag)) : Session.DefaultSession.GetObjectByKey<tblContacts>(0));
                soHeader.SO_Rep_Code = Components.RepresentativeRows.Chosen(txtRepresentative);
                // Convert.ToInt32 of a null Tag gives 0, so an unset internal contact also looks
                // up key 0.
                soHeader.Internal_Contact = Session.DefaultSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(txtInternalContact.Tag));

                // The handlers match on Text, but this reads SelectedValue. For a typed address
                // the text is stored and InvoiceTo_ID is set to the company; if SO_Company is
                // null, that access throws and the outer catch reports the failure.
                if (cmbSalesOrderTo.SelectedValue != null)
                {
                    soHeader.InvoiceTo_Type = cmbSalesOrderTo.SelectedValue.ToString();

                    if (soHeader.InvoiceTo_Type == "Use Typed Address")
                    {
                        soHeader.Typed_Address_Invoice = txtSalesOrderToAddress.Text;
                        soHeader.InvoiceTo_ID = Convert.ToInt32(soHeader.SO_Company.Company_ID);
                    }
                    else
                    {
                        // Otherwise the ID comes from the address Tag, which is 0 if nothing was
                        // loaded, and the contact is the combo value, which is 0 for "None".
                        soHeader.InvoiceTo_ID = Convert.ToInt32(txtSalesOrderToAddress.Tag);
                        soHeader.InvoiceToContact_ID = Convert.ToInt32(cmbInvoiceToContact.SelectedValue);
                    }
                }

                if (cmbDeliverTo.SelectedValue != null)
                {
                    soHeader.DeliverTo_Type = cmbDeliverTo.SelectedValue.ToString();

                    // A typed delivery address stores only the text, and leaves DeliverTo_ID and
                    // DeliverToContact_ID as they were on the header.
                    if (soHeader.DeliverTo_Type == "Use Typed Address")
                    {
                        soHeader.Typed_Address = txtDeliverToAddress.Text;
                    }
                    else
                    {
                        soHeader.DeliverTo_ID = Convert.ToInt32(txtDeliverToAddress.Tag);
                        soHeader.DeliverToContact_ID = Convert.ToInt32(cmbDeliveryContact.SelectedValue);
                    }
                }

                soHeader.Internal_Notes = txtInternalNotes.Text;
                soHeader.External_Notes = txtExternalNotes.Text;
                soHeader.Private = cbPrivate.Checked;
                soHeader.Currency = cmbCurrency.Text;

                // TryParse leaves 0 when the text does not parse, so "abc" saves a conversion rate
                // of 0.
                double cRate = 0;
                double.TryParse(txtConversionRate.Text, out cRate);
                soHeader.Conversion_Rate = cRate;

                // While carriageLocked is true, the stored carriage flag and cost are kept and the
                // form's carriage controls are ignored.
                if (carriageLocked == false)
                {
                    soHeader.Carriage_Charged = cbCarriageCharged.Checked;

                    double carriageAmt = 0;
                    double.TryParse(txtCarriageAmount.Text, out carriageAmt);
                    soHeader.Carriage_Cost = carriageAmt;
                }
                soHeader.Show_Total = cbShowTotal.Checked;
                soHeader.Modified_By = Convert.ToInt32(frmShell.User_ID);
                soHeader.Modified_On = DateTime.Now;

                // The header is persisted at once. The stored object is then kept as the current
                // header, and its SO_ID is shown in the order number box.
                Session.DefaultSession.Save(soHeader);

                currentSalesOrderHeader = soHeader;
                txtSalesOrderNo.Text = soHeader.SO_ID.ToString();
                return true;
            }
            catch
            {
                MessageBox.Show("There has been a error saving the header details!"); return false;
            }
        }

        /// <summary>
        /// Saves the line items in table order. Each row needs a non-empty PO item number, and
        /// Convert.ToString turns a DBNull cell into "", so an unset cell fails the check. The
        /// first blank row or failed saveLineItem stops the loop and returns false, with earlier
        /// rows already saved. An empty table returns true.
        /// </summary>
        private bool saveDetails()
        {
            //check they have completed PO item nos on each row.
            foreach (DataRow r in dt.Rows)
            {
                if (Convert.ToString(r[itemsPOItemNo.FieldName]).Length > 0)
                {
                    if (!saveLineItem(r)) { return false; }
                }
                else
                {
                    MessageBox.Show("Please make sure every line has a PO I/N set."); return false;
                }

            }
            return true;
        }
    }
}
