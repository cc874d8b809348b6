/*
 * Loads, saves and steps through pro forma records on this form, using the default XPO session for
 * the header, the line items and the authorisation and transmission logs. loadRecord fills the
 * header controls, the line-item grid and both history grids from one tblProFormaHeaders row. It
 * ends by storing that row in currentProFormaHeader and clearing changesMade. saveRecord writes
 * the header first and then each grid row, because every line item takes its PF_ID from
 * currentProFormaHeader. The navigation and search handlers save pending changes, ask the shared
 * searchProFormas form for an ID, and reload only when that ID differs from the one shown. Lookup
 * and clear buttons keep a display string in each text box's Text and the record key in its Tag,
 * which saveHeader later reads back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraEditors;
using System.Data.SqlTypes;
using Database_Objects;

namespace NORNEREN.RalvimexCustomForms {
    public partial class frmProFormas : Form {
        /// <summary>
        /// Builds a multi-line address for a contact in the given text box. The first line is
        /// "Title Fornames Surname", and each address field that is not an empty string gets its
        /// own line; Country comes last with no trailing newline. For example, Address_1 "1 High
        /// St", blank Address_2 and Address_3, Town "Leeds", blank County and Postcode and Country
        /// "UK" give four lines: the name, "1 High St", "Leeds" and "UK". A ContactID of 0, or one
        /// that finds no contact, leaves every control untouched.
        /// </summary>
        private void loadContactAddressIntoTextbox(int ContactID, TextBox txtAddressBox, TextBox txtTelephone, ComboBox cmbContact, TextBox txtEmail) {
            if (ContactID != 0) {
                contact = null;
                // The true argument makes XPO reload the contact from the database instead of
                // returning a copy already cached in the session.
                contact = Session.DefaultSession.GetObjectByKey<tblContacts>(ContactID, true);

                if (contact != null) {
                    txtAddressBox.Text = contact.Title + " " + contact.Fornames + " " + contact.Surname + Environment.NewLine;
                    if (contact.Address_1 != "") {
                        txtAddressBox.Text += contact.Address_1 + Environment.NewLine;
                    }
                    if (contact.Address_2 != "") {
                        txtAddressBox.Text += contact.Address_2 + Environment.NewLine;
                    }
                    if (contact.Address_3 != "") {
                        txtAddressBox.Text += contact.Address_3 + Environment.NewLine;
                    }
                    if (contact.Town != "") {
                        txtAddressBox.Text += contact.Town + Environment.NewLine;
                    }
                    if (contact.County != "") {
                        txtAddressBox.Text += contact.County + Environment.NewLine;
                    }
                    if (contact.Postcode != "") {
                        txtAddressBox.Text += contact.Postcode + Environment.NewLine;
                    }
                    if (contact.Country != "") {
                        txtAddressBox.Text += contact.Country;
                    }
                    // The Tag of each box keeps the value as loaded, alongside the Text the user
                    // may later edit.
                    txtTelephone.Text = contact.Tel_Number_Work;
                    txtTelephone.Tag = contact.Tel_Number_Work;
                    txtEmail.Text = contact.Email_Address_Work;
                    txtEmail.Tag = contact.Email_Address_Work;

                    // saveHeader reads this Tag back as PFTo_ID or DeliverTo_ID, so it must hold
                    // the contact key and not the display text.
                    txtAddressBox.Tag = contact.Contact_ID;

                    // A contact address has no separate contact to choose, so the matching combo
                    // is rebound to a one-row table with contactID 0 and "None", then disabled.
                    // cmbPFToContact uses dtContacts; any other combo passed in uses
                    // dtDeliveryContacts.
                    if (cmbContact == cmbPFToContact) {
                        dtContacts.Rows.Clear();
                        DataRow newRow = dtContacts.NewRow();
                        newRow["contactID"] = 0;
                        newRow["contactName"] = "None";
                        dtContacts.Rows.Add(newRow);
                        cmbContact.DataSource = dtContacts;
                        cmbContact.Update();
                        cmbContact.Enabled = false;
                    } else {
                        dtDeliveryContacts.Rows.Clear();
                        DataRow newRow = dtDeliveryContacts.NewRow();
                        newRow["contactID"] = 0;
                        newRow["contactName"] = "None";
                        dtDeliveryContacts.Rows.Add(newRow);
                        cmbContact.DataSource = dtDeliveryContacts;
                        cmbContact.Update();
                        cmbContact.Enabled = false;
                    }

                    // Only the pro forma-to address resets the VAT defaults. Code 1 becomes the
                    // default, and its rate is read from tblVATCodes, falling back to 1.00 when
                    // code 1 is not found. dgvLineItems_UserAddedRow applies defaultVATCode to new
                    // grid rows.
                    if (txtAddressBox == txtProFormaToAddress) {
                        defaultVATCode = 1;
                        tblVATCodes vc = Session.DefaultSession.GetObjectByKey<tblVATCodes>(defaultVATCode, true);
                        if (vc != null) {
                            defaultVATRate = vc.Rate;
                        } else {
                            defaultVATRate = 1.00;
                        }

                    }

                }

            }

        }
        /// <summary>
        /// Copies the header controls into a tblProFormaHeaders and saves it. When
        /// currentProFormaHeader is set, that object is updated in place. Otherwise a new header is
        /// created, and only then are Created_By and Created_On stamped, so these keep their first
        /// values across later saves.
        /// </summary>
        private void saveHeader() {
            tblProFormaHeaders ph;
            if (currentProFormaHeader != null) {
                ph = currentProFormaHeader;
            } else {
                ph = new tblProFormaHeaders();
                ph.Created_By = Convert.ToInt32(frmShell.User_ID);
                ph.Created_On = DateTime.Now;
            }

            ph.PF_Date = dtpDate.Value;
            ph.PO_No = txtPONo.Text;
            ph.Reference = txtReference.Text;

            // Each lookup key comes from a Tag. A cleared lookup leaves the Tag null, and
            // Convert.ToInt32 turns null into 0 before the key lookup.
            ph.PF_Company = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(txtOrganisation.Tag));
            ph.PF_Client = Session.DefaultSession.GetObjectByKey<tblContacts>(Convert.ToInt32(txtClient.Tag));
            ph.PF_Rep_Code = NORNEREN.Components.RepresentativeRows.Chosen(txtRepresentative);
            ph.Internal_Contact = Session.DefaultSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(txtInternalContact.Tag));
            // The pro forma-to fields are written only when a type is selected; with no selection
            // the header keeps whatever it held before.
            if (cmbProFormaTo.SelectedValue != null) {
                ph.PFTo_Type = cmbProFormaTo.SelectedValue.ToString();
                ph.PFTo_ID = Convert.ToInt32(txtProFormaToAddress.Tag);
                ph.PFToContact_ID = Convert.ToInt32(cmbPFToContact.SelectedValue);
            }
            if (cmbDeliverTo.SelectedValue != null) {
                ph.DeliverTo_Type = cmbDeliverTo.SelectedValue.ToString();
                // For a typed delivery address only Typed_Address is written. DeliverTo_ID and
                // DeliverToContact_ID keep their earlier values, and loadRecord ignores them for
                // this type.
                if (ph.DeliverTo_Type == "Use Typed Address") {
                    ph.Typed_Address = txtDeliverToAddress.Text;
                } else {
                    ph.DeliverTo_ID = Convert.ToInt32(txtDeliverToAddress.Tag);
                    ph.DeliverToContact_ID = Convert.ToInt32(cmbDeliveryContact.SelectedValue);
                }
            }
            ph.Internal_Notes = txtInternalNotes.Text;
            ph.External_Notes = txtExternalNotes.Text;
            ph.Currency = cmbCurrency.Text;

            // TryParse leaves 0 when the text does not parse in the current culture, so an empty
            // or non-numeric rate is saved as 0 rather than raising an error.
            double tempConRate = 0;
            double.TryParse(txtConversionRate.Text, out tempConRate);

            ph.Conversion_Rate = tempConRate;          
            ph.Modified_By = Convert.ToInt32(frmShell.User_ID);
            ph.Modified_On = DateTime.Now;

            // saveLineItem reads PF_ID from currentProFormaHeader, so the header must be saved and
            // stored there before any line item is written.
            Session.DefaultSession.Save(ph);

            currentProFormaHeader = ph;
        }
        /// <summary>
        /// Writes one grid row to tblProFormaDetails. It skips the grid's blank new-row placeholder
        /// and any row whose item number is empty. An empty itemsItemID means a new detail record;
        /// otherwise the existing record is loaded by that ID, and the row is skipped if no record
        /// is found. Each column is copied only when its text is not empty, so a blanked cell keeps
        /// the value already stored for that field.
        /// </summary>
        private void saveLineItem(DataGridViewRow row) {
            if (!(row.IsNewRow) && row.Cells["itemsItemNo"] != null && row.Cells["itemsItemNo"].Value.ToString() != "") {

                tblProFormaDetails line_item;
                if (row.Cells["itemsItemID"].Value == null || row.Cells["itemsItemID"].Value.ToString() == "") {
                    line_item = new tblProFormaDetails();
                } else {
                    line_item = Session.DefaultSession.GetObjectByKey<tblProFormaDetails>(Convert.ToInt32(row.Cells["itemsItemID"].Value));
                }
                if (line_item != null) {
                    // Each line item is tied to the header saved just before by saveHeader.
                    line_item.PF_ID = currentProFormaHeader.PF_ID;

                    if (row.Cells["itemsItemNo"].Value.ToString() != "")
                        line_item.Line_No = Convert.ToInt32(row.Cells["itemsItemNo"].Value);

                    if (row.Cells["itemsProductCode"].Value != null) {
                        line_item.Product_Code = row.Cells["itemsProductCode"].Value.ToString();
                    }

                    if (row.Cells["itemsDescription"].Value.ToString() != "")
                        line_item.Description = row.Cells["itemsDescription"].Value.ToString();

                    if (row.Cells["itemsIssueLevel"].Value.ToString() != null)
                        line_item.Issue_Level = row.Cells["itemsIssueLevel"].Value.ToString();

                    if (row.Cells["itemsQty"].Value.ToString() != "")
                        line_item.Qty = Convert.ToDouble(row.Cells["itemsQty"].Value);

                    if (row.Cells["itemsUOM"].Value.ToString() != "")
                        line_item.UOM = row.Cells["itemsUOM"].Value.ToString();

                    if (row.Cells["itemsBasePrice"].Value.ToString() != "")
                        line_item.Base_Price = Convert.ToDouble(row.Cells["itemsBasePrice"].Value);

                    if (row.Cells["itemsUnitPrice"].Value.ToString() != "")
                        line_item.Unit_Price = Convert.ToDouble(row.Cells["itemsUnitPrice"].Value);

                    if (row.Cells["itemsNetValue"].Value.ToString() != "")
                        line_item.Net_Price = Convert.ToDouble(row.Cells["itemsNetValue"].Value);

                    if (row.Cells["itemsVATCode"].Value.ToString() != "")
                        line_item.VAT_Code = Convert.ToInt32(row.Cells["itemsVATCode"].Value);

                    if (row.Cells["itemsVATAmount"].Value.ToString() != "")
                        line_item.VAT_Amount = Convert.ToDouble(row.Cells["itemsVATAmount"].Value);

                    if (row.Cells["itemsGrossValue"].Value.ToString() != "")
                        line_item.Gross_Value = Convert.ToDouble(row.Cells["itemsGrossValue"].Value);

                    if (row.Cells["itemsNotes"].Value.ToString() != "")
                        line_item.Notes = row.Cells["itemsNotes"].Value.ToString();

                    if (row.Cells["itemsSectionHeader"].Value.ToString() != "")
                        line_item.Section_Header = row.Cells["itemsSectionHeader"].Value.ToString();

                    // The discount is stored as the fraction the grid holds, so a displayed 0.25
                    // is stored as 0.25.
                    if (row.Cells["itemsDiscount"].Value.ToString() != "")
                        line_item.Discount = Convert.ToDouble(row.Cells["itemsDiscount"].Value);

                    Session.DefaultSession.Save(line_item);

                    // Writing the new Detail_ID back into the hidden ID cell makes the next save
                    // of this row update the same record instead of inserting another one.
                    row.Cells["itemsItemID"].Value = line_item.Detail_ID;
                }
            }

        }
        /// <summary>
        /// Saves the header, then every grid row in display order. It then refreshes the shared
        /// search form, creating it first if it was never opened or has been closed, so that its
        /// list includes this save. changesMade is cleared last, once the writes have finished.
        /// </summary>
        private void saveRecord() {
            saveHeader();

            foreach (DataGridViewRow row in this.dgvLineItems.Rows) {
                saveLineItem(row);
            }

            if (searchProFormas == null || searchProFormas.IsDisposed) {
                searchProFormas = new frmSearchRalvimexProFormas();
            }

            searchProFormas.refreshRecords();

            changesMade = false;
        }
        /// <summary>
        /// Replaces everything on the form with the pro forma whose PF_ID matches proFormaID.
        /// resetFormControls runs first, so if no header matches, the user gets "Record not found!"
        /// and the form stays in its reset state. Only the first matching header is used. Its line
        /// items, transmission history and authorisation history are then loaded into their grids.
        /// </summary>
        private void loadRecord(string proFormaID) {
            resetFormControls();

            XPCollection proFormaHeaders = new XPCollection(typeof(tblProFormaHeaders));
            proFormaHeaders.Criteria = CriteriaOperator.Parse("PF_ID = ?", Convert.ToInt32(proFormaID));

            using (proFormaHeaders) {
                proFormaHeaders.Load();

                if (proFormaHeaders.Count > 0) {
                    txtProFormaNo.Text = ((tblProFormaHeaders)proFormaHeaders[0]).PF_ID.ToString();
                    dtpDate.Value = ((tblProFormaHeaders)proFormaHeaders[0]).PF_Date;
                    txtPONo.Text = ((tblProFormaHeaders)proFormaHeaders[0]).PO_No;
                    txtReference.Text = ((tblProFormaHeaders)proFormaHeaders[0]).Reference;

                    // A Converted_SO_ID or Quote_ID of 0 means none. For example, a
                    // Converted_SO_ID of 57 shows "Converted: 57" with 57 in the Tag, while 0
                    // shows "Not Yet Converted". txtQuoteID is blanked first so a quote from an
                    // earlier record cannot linger.
                    txtQuoteID.Text = "";
                    if (((tblProFormaHeaders)proFormaHeaders[0]).Converted_SO_ID != 0) {
                        txtSOStatus.Text = "Converted: " + ((tblProFormaHeaders)proFormaHeaders[0]).Converted_SO_ID.ToString();
                        txtSOStatus.Tag = ((tblProFormaHeaders)proFormaHeaders[0]).Converted_SO_ID;
                    } else {
                        txtSOStatus.Text = "Not Yet Converted";
                    }

                    if (((tblProFormaHeaders)proFormaHeaders[0]).Quote_ID != 0) {
                        txtQuoteID.Text = ((tblProFormaHeaders)proFormaHeaders[0]).Quote_ID.ToString();
                        txtQuoteID.Tag = ((tblProFormaHeaders)proFormaHeaders[0]).Quote_ID;
                    }

                    // Each linked object fills both the display text and the Tag key that
                    // saveHeader reads back; a null link leaves the control as reset.
                    if (((tblProFormaHeaders)proFormaHeaders[0]).PF_Company != null) {
                        txtOrganisation.Text = ((tblProFormaHeaders)proFormaHeaders[0]).PF_Company.Company_Name;
                        txtOrganisation.Tag = ((tblProFormaHeaders)proFormaHeaders[0]).PF_Company.Company_ID;
                    }
                    if (((tblProFormaHeaders)proFormaHeaders[0]).PF_Client != null) {
                        txtClient.Text = ((tblProFormaHeaders)proFormaHeaders[0]).PF_Client.Title + " " + ((tblProFormaHeaders)proFormaHeaders[0]).PF_Client.Fornames + " " + ((tblProFormaHeaders)proFormaHeaders[0]).PF_Client.Surname;
                        txtClient.Tag = ((tblProFormaHeaders)proFormaHeaders[0]).PF_Client.Contact_ID;
                    }
                    if (((tblProFormaHeaders)proFormaHeaders[0]).PF_Rep_Code != null) {
                        txtRepresentative.Text = ((tblProFormaHeaders)proFormaHeaders[0]).PF_Rep_Code.Rep_Name;
                        txtRepresentative.Tag = ((tblProFormaHeaders)proFormaHeaders[0]).PF_Rep_Code.Rep_Code;
                    }
                    if (((tblProFormaHeaders)proFormaHeaders[0]).Internal_Contact != null) {
                        txtInternalContact.Text = NORNEREN.CommonCode.Common.getFormattedPersonnelName(((tblProFormaHeaders)proFormaHeaders[0]).Internal_Contact.Personnel_ID, false);
                        txtInternalContact.Tag = ((tblProFormaHeaders)proFormaHeaders[0]).Internal_Contact.Personnel_ID;
                    }

                    // PFTo_Type picks which loader fills the pro forma-to address. "Use Typed
                    // Address" loads nothing into that box.
                    cmbProFormaTo.SelectedValue = ((tblProFormaHeaders)proFormaHeaders[0]).PFTo_Type;
                    string selectedItem = ((tblProFormaHeaders)proFormaHeaders[0]).PFTo_Type;
                    switch (selectedItem) {
                        case "Company":
                            loadCompanyAddressIntoTextbox(((tblProFormaHeaders)proFormaHeaders[0]).PFTo_ID, txtProFormaToAddress, txtProFormaToTelephone, txtProFormaToEmail, cmbPFToContact, false);
                            break;
                        case "Contact":
                            loadContactAddressIntoTextbox(((tblProFormaHeaders)proFormaHeaders[0]).PFTo_ID, txtProFormaToAddress, txtProFormaToTelephone, cmbPFToContact, txtProFormaToEmail);
                            break;
                        case "Use Typed Address":
                            break;
                    }
                    // The contact selection is applied after the loader has run, because
                    // loadContactAddressIntoTextbox rebinds the combo's data source.
                    cmbPFToContact.SelectedValue = ((tblProFormaHeaders)proFormaHeaders[0]).PFToContact_ID;
                    // When a pro forma-to contact is stored, that contact's work telephone and
                    // email replace the ones the address loader wrote. They are fetched through a
                    // new Session on XpoDefault.ConnectionString.
                    if (((tblProFormaHeaders)proFormaHeaders[0]).PFToContact_ID != 0) {
                        Session session = new Session();
                        session.ConnectionString = XpoDefault.ConnectionString;
                        tblContacts con = session.GetObjectByKey<tblContacts>(((tblProFormaHeaders)proFormaHeaders[0]).PFToContact_ID);
                        if (con != null) {
                            txtProFormaToTelephone.Text = con.Tel_Number_Work;
                            txtProFormaToEmail.Text = con.Email_Address_Work;
                        }
                    }


                    // The delivery address is read-only unless the stored type is "Use Typed
                    // Address", which shows Typed_Address and unlocks the box for editing.
                    cmbDeliverTo.SelectedValue = ((tblProFormaHeaders)proFormaHeaders[0]).DeliverTo_Type;
                    txtDeliverToAddress.ReadOnly = true;
                    selectedItem = ((tblProFormaHeaders)proFormaHeaders[0]).DeliverTo_Type;
                    switch (selectedItem) {
                        case "Company":
                            loadCompanyAddressIntoTextbox(((tblProFormaHeaders)proFormaHeaders[0]).DeliverTo_ID, txtDeliverToAddress, txtDeliveryToTelephone, txtDeliveryToEmail, cmbDeliveryContact, true);
                            break;
                        case "Contact":
                            loadContactAddressIntoTextbox(((tblProFormaHeaders)proFormaHeaders[0]).DeliverTo_ID, txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact, txtDeliveryToEmail);
                            break;
                        case "Use Typed Address":
                            txtDeliverToAddress.Text = ((tblProFormaHeaders)proFormaHeaders[0]).Typed_Address;
                            txtDeliverToAddress.ReadOnly = false;
                            break;
                    }
                    // This follows the same pattern as the pro forma-to contact above: select the
                    // stored contact after the loader has run, then, if it is not 0, let its work
                    // telephone and email override the loaded ones.
                    cmbDeliveryContact.SelectedValue = ((tblProFormaHeaders)proFormaHeaders[0]).DeliverToContact_ID;
                    if (((tblProFormaHeaders)proFormaHeaders[0]).DeliverToContact_ID != 0) {
                        Session session = new Session();
                        session.ConnectionString = XpoDefault.ConnectionString;
                        tblContacts con = session.GetObjectByKey<tblContacts>(((tblProFormaHeaders)proFormaHeaders[0]).DeliverToContact_ID);
                        if (con != null) {
                            txtDeliveryToTelephone.Text = con.Tel_Number_Work;
                            txtDeliveryToEmail.Text = con.Email_Address_Work;
                        }
                    }


                    txtInternalNotes.Text = ((tblProFormaHeaders)proFormaHeaders[0]).Internal_Notes;
                    txtExternalNotes.Text = ((tblProFormaHeaders)proFormaHeaders[0]).External_Notes;
                    // A null currency clears the combo's selected text instead of assigning null
                    // to Text.
                    if (((tblProFormaHeaders)proFormaHeaders[0]).Currency != null) {
                        cmbCurrency.Text = ((tblProFormaHeaders)proFormaHeaders[0]).Currency;
                    } else {
                        cmbCurrency.SelectedText = "";
                    }

                    txtConversionRate.Text = ((tblProFormaHeaders)proFormaHeaders[0]).Conversion_Rate.ToString();

                    txtCreatedBy.Text = NORNEREN.CommonCode.Common.getFormattedPersonnelName(((tblProFormaHeaders)proFormaHeaders[0]).Created_By, false);
                    txtCreatedOn.Text = ((tblProFormaHeaders)proFormaHeaders[0]).Created_On.ToShortDateString();
                    txtModifiedBy.Text = NORNEREN.CommonCode.Common.getFormattedPersonnelName(((tblProFormaHeaders)proFormaHeaders[0]).Modified_By, false);
                    txtModifiedOn.Text = ((tblProFormaHeaders)proFormaHeaders[0]).Modified_On.ToShortDateString();

                    // Details are sorted by Line_No ascending so that the grid shows lines in the
                    // order they were numbered.
                    XPCollection lineItems = new XPCollection(typeof(tblProFormaDetails));
                    lineItems.Criteria = CriteriaOperator.Parse("PF_ID = " + ((tblProFormaHeaders)proFormaHeaders[0]).PF_ID.ToString());
                    lineItems.Sorting.Add(new SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
                    using (lineItems) {
                        lineItems.Load();

                        this.dt.Rows.Clear();

                        // This is the number of decimal places for base price, unit price and
                        // gross value, so 12.345678 shows as 12.3457. Net value and VAT amount are
                        // rounded to 2 places instead.
                        var PF_leave_Nulls_for_Current_Currency = 4;

                        foreach (tblProFormaDetails item in lineItems) {
                                DataRow newRow = dt.NewRow();
                                newRow["itemsItemID"] = item.Detail_ID;
                                if (item.Line_No != null) {
                                    newRow["itemsItemNo"] = item.Line_No;
                                }
                                if (item.Product_Code != null) {
                                    newRow["itemsProductCode"] = item.Product_Code.ToString();
                                }
                                if (item.Description != null) {
                                    newRow["itemsDescription"] = item.Description.ToString();
                                }
                                if (item.Issue_Level != null) {
                                    newRow["itemsIssueLevel"] = item.Issue_Level.ToString();
                                }
                                if (item.Qty != null) {
                                    newRow["itemsQty"] = Convert.ToDouble(item.Qty);
                                }
                                if (item.UOM != null)
                                    newRow["itemsUOM"] = item.UOM.ToString();

                                // itemsBaseOrigin holds the base price multiplied by the header's
                                // conversion rate. For example, a base of 10 at a rate of 1.2
                                // gives 12.
                                if (item.Base_Price != null)
                                    newRow["itemsBaseOrigin"] = item.Base_Price * ((tblProFormaHeaders)proFormaHeaders[0]).Conversion_Rate;

                                if (item.Base_Price != null)
                                    newRow["itemsBasePrice"] = Math.Round(item.Base_Price, PF_leave_Nulls_for_Current_Currency);

                                if (item.Unit_Price != null)
                                    newRow["itemsUnitPrice"] = Math.Round(item.Unit_Price, PF_leave_Nulls_for_Current_Currency);

                                if (item.Unit_Price != null)
                                if (item.Base_Price != null)
                                {
                                    // Discount is shown as a fraction of the base price, not a
                                    // percentage. For example, base 80 and unit 100 give (100 -
                                    // 80) / 80 = 0.25. When both prices are 0 the division gives
                                    // NaN, and a zero base with a non-zero unit price gives
                                    // infinity; the cell is set to 0 instead.
                                    var PF_discount = (item.Unit_Price - item.Base_Price) / item.Base_Price;
                                    if (double.IsNaN(PF_discount) || double.IsInfinity(PF_discount))

                                        newRow["itemsDiscount"] = 0;
                                    else
                                        newRow["itemsDiscount"] = PF_discount;
                                }

                                if (item.Net_Price != null)
                                    newRow["itemsNetValue"] = Math.Round(item.Net_Price, 2);

                                if (item.VAT_Amount != null)
                                    newRow["itemsVATAmount"] = Math.Round(item.VAT_Amount, 2);
                                if (item.VAT_Code != null)
                                    newRow["itemsVATCode"] = Convert.ToInt32(item.VAT_Code);

                                if (item.Gross_Value != null)
                                    newRow["itemsGrossValue"] = Math.Round(item.Gross_Value, PF_leave_Nulls_for_Current_Currency);

                                if (item.Notes != null)
                                    newRow["itemsNotes"] = item.Notes.ToString();

                                if (item.External_Reference != null)
                                    newRow["itemsExternal_Reference"] = item.External_Reference.ToString();

                                if (item.Section_Header != null)
                                    newRow["itemsSectionHeader"] = item.Section_Header.ToString();


                            // Wherever the stored Discount is not null, it replaces the discount
                            // just computed from the two prices.
                            if (item.Discount != null)
                                newRow["itemsDiscount"] = item.Discount;
                            
                            this.dt.Rows.Add(newRow);
                        }
                        // The grid is bound before the totals are worked out, so the totals
                        // reflect the rows just loaded.
                        this.dgvLineItems.DataSource = dt;
                        this.dgvLineItems.Update();

                        calculatedNetTotal();
                        calculateVATTotal();
                        calculatedGrossTotal();
                    }

                    loadTransmissionHistory(((tblProFormaHeaders)proFormaHeaders[0]).PF_ID);

                    // Only authorisation rows for object type "ProForma" with this PF_ID are
                    // listed, newest first by Authorisation_ID.
                    XPCollection auths = new XPCollection(typeof(tblAuthorisationTransactions));
                    auths.Criteria = CriteriaOperator.Parse("Authorised_Object = 'ProForma' AND Authorised_Object_ID = " + ((tblProFormaHeaders)proFormaHeaders[0]).PF_ID.ToString());
                    auths.Sorting.Add(new SortProperty("Authorisation_ID", DevExpress.Xpo.DB.SortingDirection.Descending));

                    using (auths) {
                        auths.Load();

                        this.dtAuths.Rows.Clear();

                        foreach (tblAuthorisationTransactions item in auths) {
                            DataRow newRow = dtAuths.NewRow();
                            newRow["authUser"] = item.Transaction_By;
                            newRow["authDate"] = item.Transaction_Date.ToShortDateString();
                            newRow["authAction"] = item.Transaction_Type;
                            newRow["authNotes"] = item.Transaction_Notes;
                            dtAuths.Rows.Add(newRow);
                        }
                        this.dgvAuthorisations.DataSource = dtAuths;
                        this.dgvAuthorisations.Update();
                    }

                    // An authorised pro forma locks the line-item grid against edits and deletions
                    // and enables conversion to a sales order. The button text set here is what
                    // btnAuthorise_Click checks to decide which way to toggle.
                    if (((tblProFormaHeaders)proFormaHeaders[0]).PF_Authorised) {
                        btnAuthorise.Text = "Unauthorise";
                        btnAuthorise.Image = global::NORNEREN.Properties.Resources.cross_shield;
                        btnConvertToSalesOrder.Enabled = true;
                        dgvLineItems.ReadOnly = true;
                        dgvLineItems.AllowUserToDeleteRows = false;
                    } else {
                        btnAuthorise.Text = "Authorise";
                        btnAuthorise.Image = global::NORNEREN.Properties.Resources.tick_shield;
                        btnConvertToSalesOrder.Enabled = false;
                        dgvLineItems.ReadOnly = false;
                        dgvLineItems.AllowUserToDeleteRows = true;
                    }

                    // Keeping the loaded header makes the next saveHeader update this record
                    // instead of creating a new one.
                    currentProFormaHeader = ((tblProFormaHeaders)proFormaHeaders[0]);

                    this.resizeControls();

                    // changesMade is cleared last, after every control has been filled, so that
                    // change events raised during the load do not leave the record marked as
                    // unsaved.
                    changesMade = false;
                } else {
                    MessageBox.Show("Record not found!");
                }
            }
        }
        /// <summary>
        /// Fills the transmissions grid with every transmission logged for the "ProForma" object
        /// with this ID, newest first by transaction date. Dates are shown in the short date
        /// format. The table is cleared first so that rows from a previously loaded record are not
        /// kept.
        /// </summary>
        private void loadTransmissionHistory(int IDin) {
            XPCollection transactions = new XPCollection(typeof(tblTransmissionTransactions));
            transactions.Criteria = CriteriaOperator.Parse("Transmission_Object = 'ProForma' AND Transmission_Object_ID = " + IDin.ToString());
            transactions.Sorting.Add(new SortProperty("Transaction_Date", DevExpress.Xpo.DB.SortingDirection.Descending));

            using (transactions) {
                transactions.Load();

                this.dtTrans.Rows.Clear();

                foreach (tblTransmissionTransactions item in transactions) {
                    DataRow newRow = dtTrans.NewRow();
                    newRow["transUser"] = item.Transaction_By;
                    newRow["transDate"] = item.Transaction_Date.ToShortDateString();
                    newRow["transType"] = item.Transaction_Type;
                    newRow["transNotes"] = item.Transaction_Notes;
                    dtTrans.Rows.Add(newRow);
                }
                this.dgvTransmissions.DataSource = dtTrans;
                this.dgvTransmissions.Update();
            }
        }
        /// <summary>
        /// Toggles the authorisation state of the current pro forma. It saves first when there are
        /// unsaved changes or no header exists yet, so that currentProFormaHeader is set and has a
        /// PF_ID for the log entry. The button text set by loadRecord chooses the direction. Each
        /// path logs the transaction, flips PF_Authorised, saves the header and reloads the record,
        /// which refreshes the grid lock, the convert button and the authorisation history.
        /// </summary>
        private void btnAuthorise_Click(object sender, EventArgs e) {
            if (changesMade || currentProFormaHeader == null) {
                this.saveRecord();
            }

            if (btnAuthorise.Text == "Authorise") {
                insertAuthorisationRecord("Authorised");
                currentProFormaHeader.PF_Authorised = true;
                Session.DefaultSession.Save(currentProFormaHeader);
                loadRecord(currentProFormaHeader.PF_ID.ToString());
            } else {
                insertAuthorisationRecord("Unauthorised");
                currentProFormaHeader.PF_Authorised = false;
                Session.DefaultSession.Save(currentProFormaHeader);
                loadRecord(currentProFormaHeader.PF_ID.ToString());
            }
        }
        /// <summary>
        /// Logs one authorisation transaction against the current pro forma. It needs
        /// currentProFormaHeader to be set, which btnAuthorise_Click ensures by saving first. The
        /// entry records frmShell.Login_ID, whereas the header's Created_By and Modified_By take
        /// frmShell.User_ID.
        /// </summary>
        private void insertAuthorisationRecord(string TransactionType) {
            tblAuthorisationTransactions auth = new tblAuthorisationTransactions();
            auth.Authorised_Object = "ProForma";
            auth.Authorised_Object_ID = currentProFormaHeader.PF_ID;
            auth.Transaction_Type = TransactionType;
            auth.Transaction_Date = DateTime.Now;
            auth.Transaction_By = frmShell.Login_ID;
            Session.DefaultSession.Save(auth);
        }
        /// <summary>
        /// Each clear button blanks a lookup's text and sets its Tag to null; saveHeader then reads
        /// the key as 0.
        /// </summary>
        private void tbnClearOrg_Click(object sender, EventArgs e) {
            txtOrganisation.Text = "";
            txtOrganisation.Tag = null;
        }
        private void btnClearOT_Click(object sender, EventArgs e) {
            txtOccupationalTherapist.Text = "";
            txtOccupationalTherapist.Tag = null;
        }
        private void tbnClearClient_Click(object sender, EventArgs e) {
            txtClient.Text = "";
            txtClient.Tag = null;
        }
        private void btnClearRep_Click(object sender, EventArgs e) {
            txtRepresentative.Text = "";
            txtRepresentative.Tag = null;
        }
        private void btnClearInternal_Click(object sender, EventArgs e) {
            txtInternalContact.Text = "";
            txtInternalContact.Tag = null;
        }
        /// <summary>
        /// Opens the company search modally. An empty or null company_ID means nothing was chosen,
        /// and the current organisation is kept. If either address combo is set to "Use Company",
        /// its selection handler is run again so that the address reflects the organisation now
        /// chosen.
        /// </summary>
        private void btnLookupOrganisation_Click(object sender, EventArgs e) {
            frmSearchCompanies searchCompanies = new frmSearchCompanies("Customers", true);
            searchCompanies.ShowDialog();

            if (searchCompanies.company_ID != "" && searchCompanies.company_ID != null) {

                tblCompanies org = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(searchCompanies.company_ID));

                txtOrganisation.Text = org.Company_Name;
                txtOrganisation.Tag = org.Company_ID;
            }
            searchCompanies.Dispose();

            if (cmbProFormaTo.Text == "Use Company") {
                cmbProFormaTo_SelectedIndexChanged(null, null);
            }
            if (cmbDeliverTo.Text == "Use Company") {
                cmbDeliverTo_SelectedIndexChanged(null, null);
            }
        }
        /// <summary>
        /// The picked contact is applied only when the directory dialog reports useSelected;
        /// otherwise the field is left as it was.
        /// </summary>
        private void btnLookupOT_Click(object sender, EventArgs e) {
            frmDirectoryContacts lookupContacts = new frmDirectoryContacts(null, true, 0);
            lookupContacts.ShowDialog();
            if (lookupContacts.useSelected) {
                tblContacts tempCon = lookupContacts.contact;
                txtOccupationalTherapist.Text = tempCon.Title + " " + tempCon.Fornames + " " + tempCon.Surname;
                txtOccupationalTherapist.Tag = tempCon.Contact_ID;
            }
            lookupContacts.Dispose();

        }
        private void btnLookupClient_Click(object sender, EventArgs e) {
            frmDirectoryContacts lookupContacts = new frmDirectoryContacts(null, true, 0);
            lookupContacts.ShowDialog();
            if (lookupContacts.useSelected) {
                tblContacts tempCon = lookupContacts.contact;
                txtClient.Text = tempCon.Title + " " + tempCon.Fornames + " " + tempCon.Surname;
                txtClient.Tag = tempCon.Contact_ID;
            }
            lookupContacts.Dispose();
        }
        /// <summary>
        /// A repCode of 0 from the dialog means no representative was chosen.
        /// </summary>
        private void btnLookupRep_Click(object sender, EventArgs e) {
            var f2 = new frmRalvimexRepCodes();
            f2.ShowDialog();

            if (f2.repCode != 0) {
                txtRepresentative.Text = f2.repName;
                txtRepresentative.Tag = f2.repCode;
            }
            f2.Dispose();
        }
        /// <summary>
        /// An empty or null personnel_ID means the search was closed without choosing anyone. The
        /// chosen name is built as "Title Forenames Surname".
        /// </summary>
        private void btnLookupInternal_Click(object sender, EventArgs e) {
            frmSearchPersonnel searchPersonnel = new frmSearchPersonnel(true, false);
            searchPersonnel.ShowDialog();

            if (searchPersonnel.personnel_ID != "" && searchPersonnel.personnel_ID != null) {
                tblPersonnel person = Session.DefaultSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(searchPersonnel.personnel_ID));
                txtInternalContact.Text = person.Title + " " + person.Forenames + " " + person.Surname;
                txtInternalContact.Tag = person.Personnel_ID;

            }

            searchPersonnel.Dispose();
        }
        /// <summary>
        /// Reuses the single search form, recreating it only when it is null or disposed. A record
        /// is loaded only when the chosen ID is non-empty and differs from the one already shown,
        /// so picking the open record leaves any unsaved edits in place.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e) {
            if (searchProFormas == null || searchProFormas.IsDisposed) {
                searchProFormas = new frmSearchRalvimexProFormas();
            }
            searchProFormas.ShowDialog();

            if (searchProFormas.proForma_ID != txtProFormaNo.Text) {
                if (searchProFormas.proForma_ID != "" && searchProFormas.proForma_ID != null) {
                    loadRecord(searchProFormas.proForma_ID);
                }
            }
        }

        /// <summary>
        /// Saves any pending changes before moving, because loadRecord overwrites every control.
        /// The shared search form supplies the next ID. If that ID matches the current record, for
        /// example when no later record exists, nothing is reloaded.
        /// </summary>
        public void moveNext() {
            if (changesMade) {
                saveRecord();
            }

            if (searchProFormas == null || searchProFormas.IsDisposed) {
                searchProFormas = new frmSearchRalvimexProFormas();
            }
            searchProFormas.getNextID();
            if (searchProFormas.proForma_ID != txtProFormaNo.Text) {
                if (searchProFormas.proForma_ID != "" && searchProFormas.proForma_ID != null) {
                    loadRecord(searchProFormas.proForma_ID);
                }
            }
        }
        /// <summary>
        /// Works the same way as moveNext, but takes the previous ID from the search form.
        /// </summary>
        public void movePrevious() {
            if (changesMade) {
                saveRecord();
            }

            if (searchProFormas == null || searchProFormas.IsDisposed) {
                searchProFormas = new frmSearchRalvimexProFormas();
            }
            searchProFormas.getPreviousID();
            if (searchProFormas.proForma_ID != txtProFormaNo.Text) {
                if (searchProFormas.proForma_ID != "" && searchProFormas.proForma_ID != null) {
                    loadRecord(searchProFormas.proForma_ID);
                }
            }
        }
        /// <summary>
        /// Works the same way as moveNext, but jumps to the first ID the search form reports.
        /// </summary>
        public void moveFirst() {
            if (changesMade) {
                saveRecord();
            }

            if (searchProFormas == null || searchProFormas.IsDisposed) {
                searchProFormas = new frmSearchRalvimexProFormas();
            }
            searchProFormas.getFirstID();
            if (searchProFormas.proForma_ID != txtProFormaNo.Text) {
                if (searchProFormas.proForma_ID != "" && searchProFormas.proForma_ID != null) {
                    loadRecord(searchProFormas.proForma_ID);
                }
            }
        }
        /// <summary>
        /// Works the same way as moveNext, but jumps to the last ID the search form reports.
        /// </summary>
        public void moveLast() {
            if (changesMade) {
                saveRecord();
            }

            if (searchProFormas == null || searchProFormas.IsDisposed) {
                searchProFormas = new frmSearchRalvimexProFormas();
            }
            searchProFormas.getLastID();
            if (searchProFormas.proForma_ID != txtProFormaNo.Text) {
                if (searchProFormas.proForma_ID != "" && searchProFormas.proForma_ID != null) {
                    loadRecord(searchProFormas.proForma_ID);
                }
            }
        }
        /// <summary>
        /// Any cell edit marks the record as changed. An edit in the discount column also sets
        /// discountChanged, so that other code can tell a discount edit apart from other cell
        /// edits.
        /// </summary>
        private void dgvLineItems_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == dgvLineItems.Columns["itemsDiscount"].Index) discountChanged = true;
            setChangesMade(null, null);
        }
        /// <summary>
        /// Initialises a row the user has just added. It assigns its line number, sets its VAT code
        /// to defaultVATCode (or 1 when no default has been set, meaning 0), and sets its quantity
        /// to 1.
        /// </summary>
        private void dgvLineItems_UserAddedRow(object sender, DataGridViewRowEventArgs e) {
            computeLineNumber(this.dgvLineItems.CurrentRow.Index);

            if (defaultVATCode == 0) {
                dgvLineItems.Rows[dgvLineItems.CurrentRow.Index].Cells["itemsVATCode"].Value = 1;
            } else {
                dgvLineItems.Rows[dgvLineItems.CurrentRow.Index].Cells["itemsVATCode"].Value = defaultVATCode;
            }

            dgvLineItems.Rows[dgvLineItems.CurrentRow.Index].Cells["itemsQty"].Value = 1;

        }
        /// <summary>
        /// Removing rows marks the record as changed, so the navigation methods will save before
        /// moving on.
        /// </summary>
        private void dgvLineItems_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
            setChangesMade(null, null);
        }
    }
}
