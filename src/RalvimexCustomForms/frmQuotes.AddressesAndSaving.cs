/*
 * Loads company or contact details into the quote form's address, telephone and email boxes,
 * rebuilds the matching contact combo, and writes the quote header and its grid lines through
 * XPO's default session. The address loaders leave the chosen record's ID in the address box Tag
 * and update shared form fields such as company, contact, the default VAT code and rate, and the
 * nominal code. saveHeader reads those Tag IDs back, and it must succeed before saveDetails runs,
 * because every line item is linked to currentQuoteHeader's Quote_ID. loadRecord fills the form
 * for one quote ID, clears the usage mark of the quote held before it, warns when the usage string
 * for the new quote is not empty, and then marks the new quote as in use.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using NORNEREN.CommonCode;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.Components;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmQuotes : Form
    {
        /// <summary>
        /// DeliveryAddress chooses the Delivery_ fields and skips every quote-level setting (notes,
        /// currency, VAT, requirement flags, status pictures), which only the non-delivery path
        /// updates.
        /// </summary>
        private void loadCompanyAddressIntoTextbox(int CompanyID, TextBox txtAddressBox, TextBox txtTelephone, TextBox txtEmail, ComboBox cmbContact, bool DeliveryAddress)
        {
            // Every box and its Tag is blanked before anything is loaded, so a zero or unknown
            // company leaves no stale text; a null Tag later converts to 0 through Convert.ToInt32
            // in saveHeader.
            txtAddressBox.Text = "";
            txtAddressBox.Tag = null;
            txtTelephone.Text = "";
            txtTelephone.Tag = null;
            txtEmail.Text = "";
            txtEmail.Tag = null;

            // Zero means no company: the method stops after clearing, and the shared company field
            // and the contact combo keep what they held.
            if (CompanyID != 0)
            {
                //Code to Update Company
                company = null;
                // The true argument makes XPO read from the database instead of reusing a cached
                // object. The shared company field set here is what loadContactsIntoComboBox reads
                // later, so that call must come after this assignment.
                company = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblCompanies>(CompanyID, true);
                // When no record is found, the boxes stay cleared and the shared company field is
                // left null.
                if (company != null)
                {
                    ///Update Company Nominal Code for Line Items
                    companyNominalCode = company.Default_Nominal_Sales_ID;


                    // Only this billing branch touches notes, currency, VAT and the requirement
                    // checkboxes, so choosing a delivery company never changes them.
                    if (!DeliveryAddress)
                    {
                        //Populate company Address textbox with Address
                        txtAddressBox.Text = company.Full_Name + System.Environment.NewLine;//Company name
                        // Each part is appended with a trailing newline only when it differs from
                        // the empty string; a null part passes this test and adds a blank line,
                        // because concatenating null adds nothing. Example: name "A Ltd", Town
                        // "Leeds", all else empty gives "A Ltd", newline, "Leeds", newline.
                        if (company.Department != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Department + System.Environment.NewLine;//Department
                        }
                        if (company.Address_1 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_1 + System.Environment.NewLine;//Address1
                        }
                        if (company.Address_2 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_2 + System.Environment.NewLine;//Address2
                        }
                        if (company.Address_3 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_3 + System.Environment.NewLine;//Address3
                        }
                        if (company.Town != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Town + System.Environment.NewLine;//Town
                        }
                        if (company.County != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.County + System.Environment.NewLine;//County
                        }
                        if (company.Postcode != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Postcode + System.Environment.NewLine;//Postcode
                        }
                        if (company.Country != "")
                        {
                            // Country is added without a newline, so the text ends either on the
                            // country or on the newline after the last non-empty part.
                            txtAddressBox.Text = txtAddressBox.Text + company.Country;//Country
                        }

                        //Update Telephone Textbox

                        //Get Telephone Number from HQ
                        txtTelephone.Text = company.Main_Telephone_No;
                        // The Tag holds a copy of the loaded value next to the editable Text; the
                        // email box below does the same.
                        txtTelephone.Tag = company.Main_Telephone_No;
                        //Get Email Address from HQ
                        txtEmail.Text = company.Main_Email_Address;
                        txtEmail.Tag = company.Main_Email_Address;
                        //Get External Notes from HQ
                        txtExternalNotes.Text = company.External_Quotation_Notes;
                        //Get CUrrency from HQ
                        cmbCurrency.Text = company.Currency;

                        // The company's VAT code is the default unless the global "VAT Registered"
                        // setting exists and is false, which forces code 0; when the setting row
                        // is missing, the company's code stands.
                        defaultVATCode = company.Default_Vat_Code;
                        var vatReg = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("VAT Registered");
                        if (vatReg != null && vatReg.BoolValue == false)
                        {
                            defaultVATCode = 0;
                        }

                        // All seven requirement boxes are unticked first and then set from the
                        // company record, so no flag from a previously chosen company carries
                        // over.
                        cbrCoCRequiredOMAP.Checked = false;
                        cbrCofARequired.Checked = false;
                        cbrCofCRequired.Checked = false;
                        cbrExternalRefRequired.Checked = false;
                        cbrFairRequired.Checked = false;
                        cbrTestingReq.Checked = false;
                        cbrCofCRequiredMat.Checked = false;

                        txtSpecialRequirements.Text = company.Special_Requirements;

                        textBox1.Text = company.Other_Requirements;

                        // Each of the seven flags follows the same pattern: when true, the
                        // checkbox turns yellow and bold and the matching grid column header is
                        // bolded; when false, the checkbox takes label17's back colour with a
                        // regular font and the header takes the external-notes column's header
                        // font.
                        cbrCoCRequiredOMAP.Checked = company.C_of_C_Reqd_Mach_Proc;
                        if (company.C_of_C_Reqd_Mach_Proc == true)
                        {
                            // new Font(existing, style) builds the bold font from the header's
                            // current font, so its family and size are kept.
                            itemsCCMP.AppearanceHeader.Font = new Font(itemsCCMP.AppearanceHeader.Font, FontStyle.Bold);

                            cbrCoCRequiredOMAP.BackColor = Color.Yellow;
                            cbrCoCRequiredOMAP.Font = new Font(label17.Font, FontStyle.Bold);
                        }
                        else
                        {
                            itemsCCMP.AppearanceHeader.Font = itemsExternalNotes.AppearanceHeader.Font;

                            cbrCoCRequiredOMAP.BackColor = label17.BackColor;
                            cbrCoCRequiredOMAP.Font = new Font(label17.Font, FontStyle.Regular);//This is just to return the label back to the default style and colour...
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
                            cbrCofCRequiredMat.Font = new Font(label17.Font, FontStyle.Regular);//This is just to return the label back to the default style and colour...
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
                            cbrCofARequired.Font = new Font(label17.Font, FontStyle.Regular);//This is just to return the label back to the default style and colour...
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
                            cbrCofCRequired.Font = new Font(label17.Font, FontStyle.Regular);//This is just to return the label back to the default style and colour...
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
                            cbrExternalRefRequired.Font = new Font(label17.Font, FontStyle.Regular);//This is just to return the label back to the default style and colour...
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
                            cbrFairRequired.Font = new Font(label17.Font, FontStyle.Regular);//This is just to return the label back to the default style and colour...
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
                            cbrTestingReq.Font = new Font(label17.Font, FontStyle.Regular);//This is just to return the label back to the default style and colour...
                        }

                        //Default VAT Code
                        tblVATCodes defaultVATCodeInfo = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblVATCodes>(defaultVATCode, true);
                        // A VAT code with no tblVATCodes row, including a forced code 0 when no
                        // row exists for it, leaves the rate at 1.0 instead of failing.
                        if (defaultVATCodeInfo != null)
                        {
                            defaultVATRate = defaultVATCodeInfo.Rate;
                        }
                        else
                        {
                            defaultVATRate = 1.0;
                        }

                        // Approved false shows the not-approved picture, and Ceased_Trading true
                        // shows the ceased picture; otherwise each is hidden.
                        if (company.Approved == false)
                        {
                            pbNotApproved.Visible = true;
                        }
                        else
                        {
                            pbNotApproved.Visible = false;
                        }

                        if (company.Ceased_Trading == false)
                        {
                            pbCeased.Visible = false;
                        }
                        else
                        {
                            pbCeased.Visible = true;
                        }


                        ///Check to see if Company On Stop
                        using (DevExpress.Xpo.Session onStopSession = new DevExpress.Xpo.Session())
                        {
                            // The on-stop check uses a fresh session on the default connection
                            // string, separate from the default session, and disposes of both the
                            // session and the collection once the count is known.
                            onStopSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
                            using (XPCollection<tblCompanyOnStopHistory> comOnStop = new XPCollection<tblCompanyOnStopHistory>(onStopSession))
                            {
                                // The criteria text is built by concatenation. For Company_ID 42
                                // it reads "Company_ID = 42 AND  isNULL(Date_Off_Stop)", so any
                                // history row with no off-stop date counts as on stop and shows
                                // pbOnStop.
                                comOnStop.CriteriaString = "Company_ID = " + company.Company_ID + " AND  isNULL(Date_Off_Stop)";
                                comOnStop.Load();
                                if (comOnStop.Count > 0)
                                {
                                    pbOnStop.Visible = true;
                                }
                                else
                                {
                                    pbOnStop.Visible = false;
                                }
                            }
                        }

                    }
                    else
                    {
                        //Populate company Address textbox with Address
                        txtAddressBox.Text = company.Delivery_Full_Name + System.Environment.NewLine;//Company name
                        // The delivery address is built with the same rule from the Delivery_
                        // fields, but the telephone and email below still come from the company's
                        // main fields.
                        if (company.Delivery_Department != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Department + System.Environment.NewLine;//Department
                        }
                        if (company.Delivery_Address_1 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_1 + System.Environment.NewLine;//Address1
                        }
                        if (company.Delivery_Address_2 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_2 + System.Environment.NewLine;//Address2
                        }
                        if (company.Delivery_Address_3 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_3 + System.Environment.NewLine;//Address3
                        }
                        if (company.Delivery_Town != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Town + System.Environment.NewLine;//Town
                        }
                        if (company.Delivery_County != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_County + System.Environment.NewLine;//County
                        }
                        if (company.Delivery_Postcode != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Postcode + System.Environment.NewLine;//Postcode
                        }
                        if (company.Delivery_Country != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Country;//Country
                        }

                        //Update Telephone Textbox

                        //Get Telephone Number from HQ
                        txtTelephone.Text = company.Main_Telephone_No;
                        txtTelephone.Tag = company.Main_Telephone_No;
                        //Get Email Address from HQ
                        txtEmail.Text = company.Main_Email_Address;
                        txtEmail.Tag = company.Main_Email_Address;

                    }

                    //Add Company value to Address Textbox tag
                    txtAddressBox.Tag = company.Company_ID;

                    //Update Contacts Combobox

                    if (cmbContact == cmbQuoteToContact)
                    {
                        // The quote-to combo is rebuilt into dtContacts and any other combo into
                        // dtDeliveryContacts. By this point the address box Tag already holds the
                        // company ID.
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
        /// Fills dt with a leading "None" row (ID 0) plus one row for each contact linked to the
        /// shared company, then binds the combo to it, so company must be non-null as set by
        /// loadCompanyAddressIntoTextbox. The combo is first pointed at a copy of dtContacts, so dt
        /// is not its source while being cleared and refilled.
        /// </summary>
        private void loadContactsIntoComboBox(ComboBox cmb, DataTable dt)
        {
            cmb.DataSource = dtContacts.Copy();
            dt.Rows.Clear();

            using (XPCollection<tblContacts_Companies> col = new XPCollection<tblContacts_Companies>())
            {
                // The criteria follows the Company_ID reference to its key; company 42 gives
                // "Company_ID.Company_ID = 42". No session is passed, so the collection works on
                // XPO's default session.
                col.CriteriaString = "Company_ID.Company_ID = " + company.Company_ID;
                col.Load();

                DataRow row = dt.NewRow();

                // The "None" row carries ID 0, which saveHeader stores as the contact ID when it
                // is the selection.
                row["contactID"] = 0;
                row["contactName"] = "None";

                dt.Rows.Add(row);

                foreach (tblContacts_Companies item in col)
                {
                    // Link rows whose Contact_ID reference is null are skipped, so only resolvable
                    // contacts are listed.
                    if (!ReferenceEquals(item.Contact_ID, null))
                    {
                        row = dt.NewRow();
                        row["contactID"] = item.Contact_ID.Contact_ID;
                        row["contactName"] = Common.getFormattedContactName(item.Contact_ID.Contact_ID, false, item.Contact_ID, "");

                        dt.Rows.Add(row);
                    }
                }



                // The combo is bound only after the table is complete, and it is re-enabled
                // because loadContactAddressIntoTextbox disables it.
                cmb.DataSource = dt;
                cmb.Update();
                cmb.Enabled = true;

                // A Usual_Buyer of 0 keeps the default selection. Any exception while selecting
                // the usual buyer is caught and shown as the message below, and the load still
                // completes.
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

        /// <summary>
        /// When ContactID is 0 or the contact is not found, nothing is changed, so the boxes, Tags
        /// and combo keep what they held. Unlike the company loader, it reads through the form's
        /// session field and does not clear the boxes first.
        /// </summary>
        private void loadContactAddressIntoTextbox(int ContactID, TextBox txtAddressBox, TextBox txtTelephone, ComboBox cmbContact, TextBox txtEmail)
        {
            if (ContactID != 0)
            {
                //Code to Update Contact
                contact = null;
                // The true argument forces a database read; the result is kept in the shared
                // contact field.
                contact = session.GetObjectByKey<tblContacts>(ContactID, true);
                if (contact != null)
                {
                    //Populate contact Address textbox with Address
                    txtAddressBox.Text = contact.Title + " " + contact.Fornames + " " + contact.Surname + System.Environment.NewLine;//Contact name
                    // The name line joins Title, Fornames and Surname with single spaces, so an
                    // empty title leaves a leading space. The address parts follow the company
                    // loader's rule, with no department line.
                    if (contact.Address_1 != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Address_1 + System.Environment.NewLine;//Address1
                    }
                    if (contact.Address_2 != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Address_2 + System.Environment.NewLine;//Address2
                    }
                    if (contact.Address_3 != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Address_3 + System.Environment.NewLine;//Address3
                    }
                    if (contact.Town != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Town + System.Environment.NewLine;//Town
                    }
                    if (contact.County != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.County + System.Environment.NewLine;//County
                    }
                    if (contact.Postcode != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Postcode + System.Environment.NewLine;//Postcode
                    }
                    if (contact.Country != "")
                    {
                        txtAddressBox.Text = txtAddressBox.Text + contact.Country;//Country
                    }

                    //Update Telephone Textbox

                    //Get Telephone Number from Contact
                    txtTelephone.Text = contact.Tel_Number_Home;
                    // Telephone and email come from the contact's home number and private address,
                    // each copied into the Tag as well.
                    txtTelephone.Tag = contact.Tel_Number_Home;
                    //Get Email Address from Contact
                    txtEmail.Text = contact.Email_Address_Private;
                    txtEmail.Tag = contact.Email_Address_Private;

                    //Add Contact value to Address Textbox tag
                    txtAddressBox.Tag = contact.Contact_ID;

                    //Update Contacts Combobox

                    if (cmbContact == cmbQuoteToContact)
                    {
                        // When a contact is chosen as the addressee, its combo is left with only
                        // the "None" row (ID 0) and disabled, so no other contact can be picked.
                        dtContacts.Rows.Clear();
                        DataRow row = dtContacts.NewRow();

                        row["contactID"] = 0;
                        row["contactName"] = "None";

                        dtContacts.Rows.Add(row);

                        cmbContact.DataSource = (dtContacts);
                        cmbContact.Update();
                        cmbContact.Enabled = false;
                    }
                    else
                    {
                        dtDeliveryContacts.Rows.Clear();
                        DataRow row = dtDeliveryContacts.NewRow();

                        row["contactID"] = 0;
                        row["contactName"] = "None";

                        dtDeliveryContacts.Rows.Add(row);

                        cmbContact.DataSource = (dtDeliveryContacts);
                        cmbContact.Update();
                        cmbContact.Enabled = false;
                    }
                    // The default VAT is chosen only when this contact is being used as the
                    // quote-to address. Here the code is 1 unless the "VAT Registered" setting
                    // exists and is false, in which case it is 0.
                    if (txtAddressBox == txtQuoteToAddress)
                    {
                        // The contact path does not consult any company VAT code; it starts from
                        // code 1.
                        defaultVATCode = 1;
                        var vatReg = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("VAT Registered");
                        if (vatReg != null && vatReg.BoolValue == false)
                        {
                            defaultVATCode = 0;
                        }
                        // Example: when "VAT Registered" is false the code is 0, and if
                        // tblVATCodes has no row 0, the rate falls back to 1.0.
                        tblVATCodes defaultVATCodeInfo = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblVATCodes>(defaultVATCode, true);
                        //Default VAT Code
                        if (defaultVATCodeInfo != null)
                        {
                            defaultVATRate = defaultVATCodeInfo.Rate;
                        }
                        else
                        {
                            defaultVATRate = 1.0;
                        }
                    }
                }
            }
        }

        //Saves the quote header of this form
        private bool saveHeader()
        {
            // Any exception is caught, shown to the user and turned into a false return.
            // saveRecord then skips the line items.
            try
            {
                //Select correct Header Row
                //New Row
                tblQuoteHeaders dRow;

                // An existing header is reused, so saving again updates the same record; only a
                // new header gets Created_By from frmShell.User_ID and Created_On set to now.
                if (currentQuoteHeader != null)
                {
                    dRow = currentQuoteHeader;
                }
                else
                {
                    dRow = new tblQuoteHeaders();
                    dRow.Created_By = Convert.ToInt32(frmShell.User_ID);
                    dRow.Created_On = DateTime.Now;
                }



                //Save Quote header data.
                dRow.Quote_Date = dtpDate.Value;
                dRow.Reference = txtReference.Text;
                // The IDs come from the Tag values left by the address loaders and pickers; a null
                // Tag becomes 0 through Convert.ToInt32.
                dRow.Quote_Company = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(txtOrganisation.Tag));
                dRow.Quote_Client = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblContacts>(Convert.ToInt32(txtClient.Tag));
                dRow.Quote_Rep_Code = RepresentativeRows.Chosen(txtRepresentative);
                dRow.Internal_Contact = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(txtInternalContact.Tag));

                // Quote-to fields are written only when the type combo has a selection; otherwise
                // the header keeps whatever type, ID and contact it had before.
                if (cmbQuoteTo.SelectedValue != null)
                {
                    dRow.QuoteTo_Type = cmbQuoteTo.SelectedValue.ToString();
                    dRow.QuoteTo_ID = Convert.ToInt32(txtQuoteToAddress.Tag);
                    dRow.QuoteToContact_ID = Convert.ToInt32(cmbQuoteToContact.SelectedValue);
                }
                if (cmbDeliverTo.SelectedValue != null)
                {
                    dRow.DeliverTo_Type = cmbDeliverTo.SelectedValue.ToString();
                    // The typed delivery type stores the box text; any other type stores the box
                    // Tag ID and the delivery contact. Each branch leaves the other branch's
                    // fields as they were.
                    if (dRow.DeliverTo_Type == "Use Typed Address")
                    {
                        dRow.Typed_Address = txtDeliverToAddress.Text;
                    }
                    else
                    {
                        dRow.DeliverTo_ID = Convert.ToInt32(txtDeliverToAddress.Tag);
                        dRow.DeliverToContact_ID = Convert.ToInt32(cmbDeliveryContact.SelectedValue);
                    }
                }

                dRow.Internal_Notes = txtInternalNotes.Text;
                dRow.External_Notes = txtExternalNotes.Text;


                // Only the date part of the return-by picker is stored, without the time of day.
                dRow.Return_By_Date = dtpReturnByDate.Value.Date;
                dRow.Currency = cmbCurrency.Text;
                double multiplier;
                // A rate that fails to parse is stored as 0, because TryParse sets its output to 0
                // on failure. Example: "1.25" stores 1.25, while "abc" stores 0.
                double.TryParse(txtConversionRate.Text, out multiplier);
                dRow.Conversion_Rate = multiplier;

                //Set Quotation modified date/time and User
                dRow.Modified_By = Convert.ToInt32(frmShell.User_ID);
                // Modified_By and Modified_On are set on every save, for new and existing headers
                // alike.
                dRow.Modified_On = DateTime.Now;

                // The header is saved at once through the default session, so its Quote_ID can be
                // shown and then used by saveLineItem.
                DevExpress.Xpo.Session.DefaultSession.Save(dRow);

                // Keeping the saved object as currentQuoteHeader makes the next save an update and
                // gives each line item the Quote_ID it links to.
                currentQuoteHeader = dRow;
                txtQuoteNo.Text = currentQuoteHeader.Quote_ID.ToString();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving header record! Record not saved." + System.Environment.NewLine + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Saves the grid's data rows by handle, from 0 to DataRowCount-1. saveLineItem catches its
        /// own errors, so a failing line is reported and the loop moves on.
        /// </summary>
        private void saveDetails()
        {
            //Save line Items
            for (int i = 0; i < gridView1.DataRowCount; i++)
            {
                System.Data.DataRow row = gridView1.GetDataRow(i);

                saveLineItem(row);
            }
        }

        private void saveLineItem(System.Data.DataRow row)
        {
            try
            {
                tblQuoteDetails itemRow;
                // A row is treated as new when its ID cell is null, empty or "0"; a DBNull cell
                // also counts, because its ToString is empty.
                if ((ReferenceEquals(row["itemsItemID"], null)) || (row["itemsItemID"].ToString() == "") || (row["itemsItemID"].ToString() == "0"))
                {
                    itemRow = new tblQuoteDetails();
                }
                else
                {
                    int itemID = 0;
                    // An ID that does not parse becomes 0 before the lookup.
                    int.TryParse(row["itemsItemID"].ToString(), out itemID);

                    itemRow = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblQuoteDetails>(itemID);
                }

                // A null result means the stored ID has no matching record, so the line is
                // reported and not saved.
                if (itemRow != null)
                {
                    double userValue = 0;

                    // Every line is linked to currentQuoteHeader, so saveHeader must have
                    // succeeded before this runs.
                    itemRow.Quote_ID = currentQuoteHeader.Quote_ID;

                    int itemNo = 0;
                    int.TryParse(row["itemsItemNo"].ToString(), out itemNo);
                    itemRow.Line_No = itemNo;

                    itemRow.Product_Code = row["itemsProductCode"].ToString();
                    itemRow.Description = row["itemsDescription"].ToString();
                    itemRow.Section_Header = row["itemsSectionHeader"].ToString();

                    userValue = 0;
                    // Each numeric cell that is empty, DBNull or unparsable is saved as 0.
                    // Example: a Qty cell of "2.5" saves 2.5, and a blank cell saves 0.
                    double.TryParse(row["itemsQty"].ToString(), out userValue);
                    itemRow.Qty = userValue;

                    userValue = 0;
                    double.TryParse(row["itemsManQty"].ToString(), out userValue);
                    itemRow.Man_Qty = userValue;

                    itemRow.UOM = row["itemsUOM"].ToString();

                    userValue = 0;
                    double.TryParse(row["itemsBasePrice"].ToString(), out userValue);
                    itemRow.Base_Price = userValue;

                    userValue = 0;
                    double.TryParse(row["itemsUnitPrice"].ToString(), out userValue);
                    itemRow.Unit_Price = userValue;

                    userValue = 0;
                    double.TryParse(row["itemsNetValue"].ToString(), out userValue);
                    itemRow.Net_Price = userValue;

                    itemNo = 0;
                    // itemNo is reused here to hold the parsed VAT code.
                    int.TryParse(row["itemsVATCode"].ToString(), out itemNo);
                    itemRow.VAT_Code = itemNo;

                    userValue = 0;
                    double.TryParse(row["itemsVATAmount"].ToString(), out userValue);
                    itemRow.VAT_Amount = userValue;

                    userValue = 0;
                    double.TryParse(row["itemsGrossValue"].ToString(), out userValue);
                    itemRow.Gross_Value = userValue;

                    itemRow.Internal_Notes = row["itemsInternalNotes"].ToString();
                    itemRow.External_Notes = row["itemsExternalNotes"].ToString();
                    itemRow.QA_Notes = row["itemsQANotes"].ToString();

                    itemRow.Issue_Level = row["itemsIssueLevel"].ToString();
                    itemRow.External_Reference = row["itemsExternalReference"].ToString();

                    bool userBoolValue = false;

                    userBoolValue = false;
                    // Boolean.TryParse accepts only "True" or "False", in any letter case, so an
                    // empty or DBNull cell saves false.
                    Boolean.TryParse(row["itemsFreeIssueMaterial"].ToString(), out userBoolValue);
                    itemRow.Free_Issue_Material = userBoolValue;

                    userBoolValue = false;
                    Boolean.TryParse(row["itemsHide"].ToString(), out userBoolValue);
                    itemRow.Hide = userBoolValue;

                    itemRow.Nominal_ID = row["itemsNominalID"].ToString();

                    itemRow.Status = row["status"].ToString();

                    // userBoolValue is not reset before the flags from here on, but TryParse
                    // overwrites it with false on failure, so no earlier value carries through.
                    Boolean.TryParse(row["itemsCC"].ToString(), out userBoolValue);
                    itemRow.C_of_C = userBoolValue;

                    Boolean.TryParse(row["itemsCCMP"].ToString(), out userBoolValue);
                    itemRow.C_of_C_MP = userBoolValue;


                    Boolean.TryParse(row["itemsCCM"].ToString(), out userBoolValue);
                    itemRow.C_of_C_M = userBoolValue;


                    Boolean.TryParse(row["itemsCA"].ToString(), out userBoolValue);
                    itemRow.C_of_A = userBoolValue;

                    Boolean.TryParse(row["itemsT"].ToString(), out userBoolValue);
                    itemRow.Testing = userBoolValue;

                    Boolean.TryParse(row["itemsFAIR"].ToString(), out userBoolValue);
                    itemRow.FAIR = userBoolValue;

                    DevExpress.Xpo.Session.DefaultSession.Save(itemRow);

                    // Writing the saved Detail_ID back into the grid row makes a later save update
                    // this record instead of inserting a second one.
                    row["itemsItemID"] = itemRow.Detail_ID;
                }
                else
                {
                    MessageBox.Show("Line item " + row["itemsItemNo"].ToString() + " cannot be updated, it may no longer exist");
                }
            }
            catch (Exception ex)
            {
                // The message names the line by its item number; the remaining lines are still
                // saved.
                MessageBox.Show("Error saving line item with I/N: " + row["itemsItemNo"].ToString() + ". Sorry, this line has not been saved!" + System.Environment.NewLine + System.Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Saves the header, then the line items only if the header saved. The search list is
        /// refreshed; changesMade is cleared only when the header saved.
        /// </summary>
        private void saveRecord()
        {
            // Line items are saved only when saveHeader returned true, since each one needs the
            // header's Quote_ID.
            try
            {
                ///Call Header Save Procedure
                bool headerSaved = saveHeader();
                if (headerSaved == true)
                {
                    //Call Detail Save Procedure
                    saveDetails();
                }

                // The search form is created again if it was never made or has been closed, and it
                // is refreshed whether or not the header saved.
                if (searchQuotes is null || searchQuotes.IsDisposed)
                {
                    searchQuotes = new frmSearchRalvimexQuotes(false);
                }
                ///Ask search results to refresh
                searchQuotes.refreshRecords(true);
                if (headerSaved)
                    changesMade = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving header record! Record not saved." + System.Environment.NewLine + ex.Message);
            }
        }

        //**********
        private void loadRecord(string quoteID)
        {
            // DoEvents lets the loading label paint before the load runs on the UI thread.
            lblLoadingRecord.Visible = true;
            Application.DoEvents();
            try
            {
                ///Set the 'Printed Out' flags off for the current record
                if (quoteHeaders != null)
                {
                    // The usage mark for the quote held in quoteHeaders is cleared before another
                    // quote is loaded.
                    Common.setFormUsage(this.Name, quoteHeaders.Quote_ID, false);
                }
                ///Load the new records
                Common_Code.DrawingControl.SuspendDrawing(this);
                // Drawing is resumed in finally, so the form repaints even when loadRecordFields
                // throws.
                try
                {
                    loadRecordFields(quoteID);
                }
                finally
                {
                    Common_Code.DrawingControl.ResumeDrawing(this);
                }
                ////Test to see if the current record is open elsewhere.
                string UsersEditing = Common.getFormUsageString(this.Name, Convert.ToInt32(quoteID), false);
                // The usage string is read before this form marks the quote as in use. When it is
                // not empty it is shown as a warning, but the load has already happened and is not
                // undone.
                if (UsersEditing != "")
                {
                    MessageBox.Show(UsersEditing, "WARNING!");
                }
                //////Set the 'Printed Out' flag on.
                Common.setFormUsage(this.Name, Convert.ToInt32(quoteID), true);
            }
            finally
            {
                // The outer finally hides the label even when the load or the conversion of
                // quoteID throws; the exception itself is not caught here.
                lblLoadingRecord.Visible = false;
            }
        }
    }
}
