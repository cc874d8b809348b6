/*
 * Takes what the company form shows, writes it to a company record through the form's session, and
 * keeps a grid of the company's contact methods in step with a table of its own. Saving goes in a
 * fixed order: the text boxes fill the record, the seven single telephone, email, fax and website
 * fields are then overwritten from the contact method entries, the company is saved, and only then
 * are the entries saved against the company ID it now has. The contact methods live in a DataTable
 * bound to the grid, and every add, delete, move and edit goes through that table. Deleted IDs
 * wait in removedMethodIds until the next save. The changesMade flag is set by edits, cleared by a
 * save, and checked by each navigation method so it can save before it moves to another company.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using DevExpress.Xpo;
using NORNEREN.Common_Code;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using static System.Net.Mime.MediaTypeNames;

namespace NORNEREN
{
    public partial class frmDirectoryCompanies : Form
    {
        #region field functions
        //_________________________________________________________________________________________
        private void saveCompanyRecord()
        {
            // A fresh record is made in the form's session; for a company that is already open it
            // is replaced below by the loaded object, so the save updates that record rather than
            // adding one.
            Database_Objects.tblCompanies companyDO = new Database_Objects.tblCompanies(companySession);

            // "NEW" or an empty ID box means the company has never been saved, and only then are
            // the creation stamps set.
            if (txtCompanyID.Text == "NEW" || txtCompanyID.Text == "")
            {
                // frmShell.User_ID is converted to a number, so a user ID that is not numeric
                // makes this throw before anything is saved.
                companyDO.Created_By = Convert.ToInt32(frmShell.User_ID);
                companyDO.Created_On = DateTime.Now;
            }
            else
            {
                // Editing the loaded object keeps its ID and creation stamps as they were.
                companyDO = company;
            }

            companyDO.Company_Name = txtCompanyName.Text;

            //Delivery Address Information
            companyDO.Main_Telephone_No = txtDeliveryTelephoneNo.Text;
            companyDO.Main_Fax_No = txtDeliveryFaxNo.Text;
            // The main numbers and email come from the delivery boxes and the alternative ones
            // from the invoice boxes; both sets are overwritten later by the contact method
            // write-through whenever those entries have been loaded.
            companyDO.Alt_Telephone_No = txtInvoiceTelephoneNo.Text;
            companyDO.Alt_Fax_No = txtInvoiceFaxNo.Text;
            companyDO.Main_Email_Address = txtDeliveryEmail.Text;
            companyDO.Alt_Email_Address = txtInvoiceEmail.Text;
            companyDO.Website = txtWebsiteAddress.Text;

            //Invoice Address Information
            companyDO.Full_Name = txtInvoiceAddressName.Text;
            companyDO.Department = txtInvoiceAddressDepartment.Text;
            companyDO.Address_1 = txtInvoiceAddressLine1.Text;
            companyDO.Address_2 = txtInvoiceAddressLine2.Text;
            companyDO.Address_3 = txtInvoiceAddressLine3.Text;
            companyDO.Town = txtInvoiceAddressTownCity.Text;
            companyDO.County = txtInvoiceAddressCounty.Text;
            companyDO.Postcode = txtInvoiceAddressPostCode.Text;
            companyDO.Country = txtInvoiceAddressCountry.Text;

            //Delivery Address Information
            companyDO.Delivery_Full_Name = txtDeliveryAddressName.Text;
            companyDO.Delivery_Department = txtDeliveryAddressDepartment.Text;
            companyDO.Delivery_Address_1 = txtDeliveryAddressLine1.Text;
            companyDO.Delivery_Address_2 = txtDeliveryAddressLine2.Text;
            companyDO.Delivery_Address_3 = txtDeliveryAddressLine3.Text;
            companyDO.Delivery_Town = txtDeliveryAddressTownCity.Text;
            companyDO.Delivery_County = txtDeliveryAddressCounty.Text;
            companyDO.Delivery_Postcode = txtDeliveryAddressPostcode.Text;
            companyDO.Delivery_Country = txtDeliveryAddressCountry.Text;

            // The checker and the check date are kept only while the box is ticked; clearing it
            // resets them to 0 and "".
            companyDO.QA_Requirements_Checked = cbQAChecked.Checked;
            if (cbQAChecked.Checked)
            {
                // The checked-by box carries the person's ID in its Tag; a null Tag gives 0.
                companyDO.QA_Requirements_Checked_By = Convert.ToInt32(txtCheckedBy.Tag);
                companyDO.QA_Requirements_Checked_On = txtDateChecked.Text;
            }
            else
            {
                companyDO.QA_Requirements_Checked_By = 0;
                companyDO.QA_Requirements_Checked_On = "";
            }

            //Admin Details
            companyDO.Accounts_ID = txtAccountNo.Text;
            companyDO.Abbreviation = txtAbbreviation.Text;

            double credit;
            // If the amount cannot be read, credit stays 0, so "abc" is stored as a credit amount
            // of 0.
            double.TryParse(txtCreditAmount.Text, out credit);
            companyDO.Credit_Amount = credit;
            companyDO.No_Of_Employees = cmbEmployeeCount.Text;
            companyDO.Industry = cmbIndustry.Text;
            companyDO.Region = cmbRegion.Text;
            companyDO.Supplier_Type = cmbType.Text;
            companyDO.Customer_Contact_Method = cmbContactMethod.Text;
            companyDO.Supplier_Risk_Rating = cmbSupplerRiskRating.Text;

            companyDO.Approved = cbApproved.Checked;
            // The approver's ID comes from the Tag; a missing Tag or one that is not a number
            // stores 0.
            int approvedBy = 0;
            if (txtApprovedBy.Tag != null)
            {
                int.TryParse(txtApprovedBy.Tag.ToString(), out approvedBy);

            }
            companyDO.Approved_By = approvedBy;
            // A date that cannot be read leaves the stored date as it was.
            DateTime enteredDate;
            // A box holding only the separators counts as empty and stores the earliest DateTime
            // value as the no-date marker; any other text must parse to change the date.
            if (txtDateApproved.Text != "  /  /")
            {
                if (DateTime.TryParse(txtDateApproved.Text, out enteredDate))
                    companyDO.Date_Approved = enteredDate;
            }
            else
            {
                companyDO.Date_Approved = Convert.ToDateTime("01/01/0001");
            }

            companyDO.Account_Active = cbAccountActive.Checked;
            // Same rule as the approval date: empty separators store the no-date marker, readable
            // text replaces the date, and unreadable text leaves it alone.
            if (txtDateActive.Text != "  /  /")
            {
                if (DateTime.TryParse(txtDateActive.Text, out enteredDate))
                    companyDO.Date_Account_Active = enteredDate;
            }
            else
            {
                companyDO.Date_Account_Active = Convert.ToDateTime("01/01/0001");
            }

            companyDO.Ceased_Trading = cbAccountCeased.Checked;
            // Same rule again, this time for the date the company ceased trading.
            if (txtDateCeased.Text != "  /  /")
            {
                if (DateTime.TryParse(txtDateCeased.Text, out enteredDate))
                    companyDO.Date_Ceased_Trading = enteredDate;
            }
            else
            {
                companyDO.Date_Ceased_Trading = Convert.ToDateTime("01/01/0001");
            }

            companyDO.Is_Customer = cbIsCustomer.Checked;
            companyDO.Is_Supplier = cbIsSupplier.Checked;

            companyDO.Notes = txtNotes.Text;
            companyDO.External_Quotation_Notes = txtExternalQuoteNotes.Text;

            // The logo is stored as bytes; with no picture on screen the stored logo is cleared.
            if (pbCompanyLogo.Image != null)
            {
                companyDO.Company_Logo = imageToByteArray(pbCompanyLogo.Image);
            }
            else
            {
                companyDO.Company_Logo = null;
            }
            // With no VAT code selected the stored default is left as it was rather than cleared.
            if (cmbDefaultVATCode.SelectedValue != null)
            {
                companyDO.Default_Vat_Code = Convert.ToInt32(cmbDefaultVATCode.SelectedValue);
            }
            // The modified stamps are set on every save, new or existing.
            companyDO.Last_Modified_By = Convert.ToInt32(frmShell.User_ID);
            companyDO.Last_Modified_On = DateTime.Now;

            companyDO.Web_Username = txtWebUsername.Text;
            companyDO.Web_Password = txtWebPassword.Text;
            companyDO.Prefered_Quotes_Trans_Method = cmbQuotesTransMethod.Text;
            companyDO.Prefered_SO_Trans_Method = cmbSOTransMethod.Text;
            companyDO.Prefered_SI_Trans_Method = cmbSITransMethod.Text;
            companyDO.Use_External_Ref = cbUseExternalRef.Checked;
            companyDO.Special_Requirements = txtSpecialRequirements.Text;
            companyDO.Route_Card_Notes = txtRouteCardNotes.Text;
            companyDO.Currency = cmbCurrency.Text;
            companyDO.Default_Nominal_Sales_ID = txtCustomerNominalCode.Text;
            companyDO.Default_Nominal_Purchase_ID = txtDefaultSupplierNominalID.Text;
            companyDO.Prefered_Statement_Trans_Method = cmbPreferedMethodStatements.Text;
            companyDO.Prefered_Remittance_Trans_Method = cmbPreferedMethodRemittances.Text;
            // One scratch variable is reused for each whole number below and reset to 0 before
            // each use; a failed TryParse also leaves it at 0, so a blank or unreadable entry
            // stores 0.
            int terms = 0;
            int.TryParse(txtCustomerTermsLength.Text,out terms);
            companyDO.Customer_Terms_Length = terms;
            companyDO.Customer_Terms_Type = cmbCustomerTermsType.Text;
            companyDO.Customer_Terms_Start = cmbCustomerTermsStart.Text;
            terms = 0;
            int.TryParse(txtSupplierTermsLength.Text, out terms);
            companyDO.Supplier_Terms_Length = terms;
            companyDO.Supplier_Terms_Type = cmbSupplierTermsType.Text;
            companyDO.Supplier_Terms_Start = cmbSupplierTermsStart.Text;

            terms = 0;
            // The contact boxes hold the person's ID in their Tag; a null Tag becomes a null
            // string, TryParse rejects it, and 0 is stored.
            int.TryParse(txtSupplierAccountsContact.Tag?.ToString(), out terms);
            companyDO.Our_Usual_Sales_AC_Contact_ID = terms;
            terms = 0;
            int.TryParse(txtCustomerAccountsContact.Tag?.ToString(), out terms);
            companyDO.Our_Usual_Purchase_AC_Contact_ID = terms;
            terms = 0;
            int.TryParse(txtDefaultEstimator.Tag?.ToString(), out terms);
            companyDO.Our_Usual_Estimator_ID = terms;
            terms = 0;
            int.TryParse(txtDefaultSalesRep.Tag?.ToString(), out terms);
            companyDO.Our_Usual_Sales_Rep_ID = terms;
            terms = 0;
            // Standard delivery days come from typed text, so "5" stores 5 and an empty box stores
            // 0.
            int.TryParse(txtDeliveryDays.Text,out terms);
            companyDO.Standard_Delivery_Days = terms;
            companyDO.Consolidate_Customer_POs = cbConsoldatePOs.Checked;
            companyDO.Supplier_BACS_Reference = txtBACSReference.Text;
            companyDO.Payment_Account_Reference = txtSupplierBankRef.Text;
            companyDO.Payment_Bank_Account_Name = txtSupplierBankAccountName.Text;
            companyDO.Payment_Bank_Account_No = txtSupplierBankAccountNo.Text;
            companyDO.Payment_Bank_Sort_Code = txtSupplierBankSortCode.Text;
            companyDO.EU_VAT_No = txtVATRegNo.Text;
            companyDO.Supplier_On_Trial = cbOnTrial.Checked;
            companyDO.Preferred_Supplier = cbSupplierISOPreferred.Checked;
            companyDO.ISO_Approval = cbSupplierISOApproved.Checked;
            companyDO.ISO_Certificate_Stored = cbSupplierISOCertStored.Checked;
            // The date pickers always hold a value, so these two dates are always written, with
            // the time of day removed.
            companyDO.Date_ISO_Approved = dtpSupplierISOApproved.Value.Date;
            companyDO.Date_Preferred = dtpSupplierISOPreferred.Value.Date;
            companyDO.Approval_Confirmed_By = cmbApprovalConfirmedBy.Text;

            companyDO.External_Ref_Required = cbExternalRefRequired.Checked;
            companyDO.C_of_C_Required = cbCofCRequired.Checked;
            companyDO.C_of_C_Reqd_Mach_Proc = cbCoCRequiredOMAP.Checked;
            companyDO.C_of_C_Reqd_Mat = cbCoCRequiredOM.Checked;
            companyDO.C_of_A_Reqd_Mat = cbCofARequired.Checked;
            companyDO.Testing_Required = cbTestingReq.Checked;
            companyDO.FAIR_Reqd = cbFairRequired.Checked;
            companyDO.Other_Requirements = txtOtherRequirements.Text;
            companyDO.Special_Requirements = txtSpecialRequirements.Text;

            //This makes sure contact method entries and the legacy single values match before they are written to the database
            ApplyContactMethodWriteThrough(companyDO);

            // By this point the write-through has replaced the seven single contact fields with
            // values worked out from the grid entries, if those entries had been loaded.
            try
            {
                // Nothing is saved unless both the company name and the invoice name are filled
                // in; in that case the user is told and changesMade stays as it was.
                if (companyDO.Full_Name != "" && companyDO.Company_Name != "")
                {
                    // Saving gives a new company its Company_ID, which the steps below rely on.
                    companySession.Save(companyDO);
                    // Clearing the flag stops the navigation methods from saving the same record
                    // again.
                    changesMade = false;
                    // The saved object becomes the open company, so the next save takes the update
                    // branch.
                    company = companyDO;
                    // Showing the new ID also makes the next save skip the "NEW" branch and its
                    // creation stamps.
                    txtCompanyID.Text = companyDO.Company_ID.ToString();
                    txtLastModifiedOn.Text = companyDO.Last_Modified_On.ToShortDateString();

                    //The contact methods are saved to their own table here, once the company exists to hang them off
                    //and every time after that. Saving them any earlier would give them no company to belong to.
                    SaveContactMethods(companyDO.Company_ID);
                    // Supplier quality details are saved after the contact methods, against the
                    // same company ID.
                    SaveSupplierQuality(companyDO.Company_ID);
                }
                else MessageBox.Show("Record Not Updated!!! " + Environment.NewLine + "The company name and the invoice name must both be filled in.", "Error");
            }
            catch (Exception ex)
            {
                // Any failure in the save or the steps after it ends up here.
                MessageBox.Show("Record Not Updated!!! " + Environment.NewLine + ex.Message, "Error");
                // The flag is cleared even though the save failed, so moving to another company
                // will not try to save this one again.
                changesMade = false;
            }
        }
        #endregion
        #region Contact methods
        //A company carries as many phone numbers, email addresses and so forth as it likes, in a table
        //of its own. These routines build the table the grid is bound to, fill it from the database,
        //work out the action button for each row, and save it back again.
        //_________________________________________________________________________________________

        /// <summary>
        /// Builds the columns of the contact methods table and the list of types once, the first time they are needed.
        /// </summary>
        private void SetUpContactMethodsGrid()
        {
            // Existing columns mean setup has already run, which makes repeat calls from loading
            // and adding cost nothing.
            if (dtContactMethods.Columns.Count > 0) return;

            // Method_ID holds the stored ID of an entry, and 0 for one that has not been saved
            // yet; the save and the star column both depend on that.
            dtContactMethods.Columns.Add("Method_ID", typeof(int));
            dtContactMethods.Columns.Add("Comm_Type", typeof(string));
            dtContactMethods.Columns.Add("Contact_Department", typeof(string));
            dtContactMethods.Columns.Add("Comm_Value", typeof(string));
            dtContactMethods.Columns.Add("Extension", typeof(string));
            dtContactMethods.Columns.Add("Sort_Order", typeof(int));

            cmType.Items.Clear();
            // The type column's combo list is filled from the shared list of types, so a row can
            // only take one of those types.
            cmType.Items.AddRange(CommunicationMethods.Types);

            // Binding the grid to this table makes the table the one place the entries are kept;
            // the grid only displays it.
            dgvContactMethods.DataSource = dtContactMethods;
        }

        /// <summary>Loads the contact methods of the company currently open.</summary>
        private void LoadContactMethods(int companyId)
        {
            // Setup comes first so the fill and the rows added below have columns to go into.
            SetUpContactMethodsGrid();
            dtContactMethods.Rows.Clear();
            // IDs waiting to be deleted belong to the company that was open before and must not
            // carry over.
            removedMethodIds.Clear();
            // The flag stays false while loading, and it stays false for good if there is no
            // company ID yet, which blocks adding entries, the write-through and the save of
            // entries.
            contactMethodsLoaded = false;

            // An unsaved company (ID 0 or less) gets an empty grid and no loaded flag.
            if (companyId <= 0) return;

            // The ORDER BY on Sort_Order and then Method_ID fixes the order the grid shows, which
            // the save later turns back into Sort_Order.
            CommonCode.Common.tryFillDataTable(dtContactMethods,
                "SELECT Method_ID, Comm_Type, Contact_Department, Comm_Value, Extension, Sort_Order " +
                "FROM tblCompanyCommunicationMethods WHERE Company_ID = " + companyId +
                " ORDER BY Sort_Order, Method_ID");

            // A company with no entries yet starts from the single values it already holds, so the
            // write-through on save keeps them instead of blanking them.
            if (dtContactMethods.Rows.Count == 0 && company != null)
            {
                // The two arrays line up by index, so each type is paired with the single value in
                // the same position; blank values are skipped, and a company holding only a main
                // phone and a website gets two rows, sort orders 1 and 2, each with Method_ID 0 so
                // they are inserted on the next save.
                string[] types = { CommunicationMethods.Telephone, CommunicationMethods.Telephone, CommunicationMethods.Email, CommunicationMethods.Email, CommunicationMethods.Fax, CommunicationMethods.Fax, CommunicationMethods.Website };
                string[] values = { company.Main_Telephone_No, company.Alt_Telephone_No, company.Main_Email_Address, company.Alt_Email_Address, company.Main_Fax_No, company.Alt_Fax_No, company.Website };
                for (int i = 0; i < types.Length; i++)
                    if (!string.IsNullOrWhiteSpace(values[i])) dtContactMethods.Rows.Add(0, types[i], "", values[i], "", dtContactMethods.Rows.Count + 1);
            }

            // Set only after the table is filled, so nothing treats a half-filled table as
            // complete.
            contactMethodsLoaded = true;
            ShowActionButtons();
        }

        /// <summary>Takes the contact methods out of the grid as plain objects, so code that knows nothing
        /// about the grid can work with them.</summary>
        private List<CommunicationMethods.Method> CurrentContactMethods()
        {
            // Each Method is a snapshot of a row; changing it does not touch the table.
            var methods = new List<CommunicationMethods.Method>();
            foreach (DataRow row in dtContactMethods.Rows)
            {
                // Rows marked deleted are skipped so their values cannot be read, and the save
                // loop skips them the same way so the list stays aligned with the table.
                if (row.RowState == DataRowState.Deleted) continue;

                // An empty ID or sort order becomes 0, which marks the entry as unsaved.
                methods.Add(new CommunicationMethods.Method
                {
                    Id = row["Method_ID"] == DBNull.Value ? 0 : Convert.ToInt32(row["Method_ID"]),
                    Type = Convert.ToString(row["Comm_Type"]),
                    Department = Convert.ToString(row["Contact_Department"]),
                    Value = Convert.ToString(row["Comm_Value"]),
                    Extension = Convert.ToString(row["Extension"]),
                    SortOrder = row["Sort_Order"] == DBNull.Value ? 0 : Convert.ToInt32(row["Sort_Order"])
                });
            }
            return methods;
        }

        /// <summary>
        /// Sets the legacy single value fields, and the boxes that show them, from the contact methods entries,
        /// so nothing that still reads the company table gets an old number out.
        /// </summary>
        private void ApplyContactMethodWriteThrough(Database_Objects.tblCompanies target)
        {
            // Without loaded entries the single fields keep what the text boxes gave, so a company
            // whose entries never loaded is not blanked out.
            if (!contactMethodsLoaded || target == null) return;

          //Work out what the legacy fields say from the entries
            var values = CommunicationMethods.WriteThrough(CurrentContactMethods());

            // These seven assignments replace the values that saveCompanyRecord copied from the
            // text boxes just before.
            target.Main_Telephone_No = values["Main_Telephone_No"];
            target.Alt_Telephone_No = values["Alt_Telephone_No"];
            target.Main_Email_Address = values["Main_Email_Address"];
            target.Alt_Email_Address = values["Alt_Email_Address"];
            target.Main_Fax_No = values["Main_Fax_No"];
            target.Alt_Fax_No = values["Alt_Fax_No"];
            target.Website = values["Website"];

          //Show the same on the screen, or it would say one thing until the company is reopened
            txtDeliveryTelephoneNo.Text = values["Main_Telephone_No"];
            // Only the record and the boxes change here; nothing is saved until saveCompanyRecord
            // saves the company.
            txtInvoiceTelephoneNo.Text = values["Alt_Telephone_No"];
            txtDeliveryEmail.Text = values["Main_Email_Address"];
            txtInvoiceEmail.Text = values["Alt_Email_Address"];
            txtDeliveryFaxNo.Text = values["Main_Fax_No"];
            txtInvoiceFaxNo.Text = values["Alt_Fax_No"];
            txtWebsiteAddress.Text = values["Website"];
        }

        /// <summary>
        /// Saves the contact methods against the company, removing any that were deleted, inserting any that
        /// are new and updating the rest. Does nothing until the company has an ID to save them against.
        /// </summary>
        private void SaveContactMethods(int companyId)
        {
            // Nothing is saved until the entries have been loaded and the company has an ID, which
            // is why saveCompanyRecord calls this only after the company itself has been saved.
            if (!contactMethodsLoaded || companyId <= 0) return;

            try
            {
                // Deletions go first, and each one also takes that ID off the speed dial of every
                // user.
                foreach (int removedId in removedMethodIds)
                {
                    Database_Objects.tblCompanyCommunicationMethods removed =
                        companySession.GetObjectByKey<Database_Objects.tblCompanyCommunicationMethods>(removedId);
                    // An ID with no stored record is skipped for the delete, but it is still taken
                    // off speed dials.
                    if (removed != null) companySession.Delete(removed);

                    //A removed method is taken off everybody's speed dial
                    Common_Code.SpeedDial.UnstarForEverybody(removedId);
                }
                // Cleared once the deletions are through, so the next save does not repeat them.
                removedMethodIds.Clear();

                // The list is built with the same deleted-row skip as the loop below, so the n-th
                // kept row of the table pairs with rows[n].
                List<CommunicationMethods.Method> rows = CurrentContactMethods();
                // Sort orders are worked out on the list before any record is written, and each
                // record takes its SortOrder from there.
                CommunicationMethods.Renumber(rows);

                // The index moves only for kept rows, which keeps the table rows and the list
                // entries paired.
                int i = 0;
                foreach (DataRow row in dtContactMethods.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    // The index moves before the blank check below, so a skipped blank entry does
                    // not shift the rows after it out of line.
                    CommunicationMethods.Method method = rows[i++];

                    // An entry with a blank value is not written, and it keeps whatever ID it had.
                    if (string.IsNullOrWhiteSpace(method.Value)) continue;

                    // Only an entry with a stored ID is looked up; 0 means new.
                    Database_Objects.tblCompanyCommunicationMethods record =
                        method.Id > 0
                            ? companySession.GetObjectByKey<Database_Objects.tblCompanyCommunicationMethods>(method.Id)
                            : null;

                    // A record missing from the store, or a new entry, is inserted against this
                    // company with creation stamps.
                    if (record == null)
                    {
                        record = new Database_Objects.tblCompanyCommunicationMethods(companySession);
                        record.Company_ID = companyId;
                        record.Created_On = DateTime.Now;
                        record.Created_By = Convert.ToInt32(frmShell.User_ID);
                    }

                    record.Comm_Type = method.Type;
                    record.Contact_Department = method.Department;
                    // The value is trimmed before it is stored, so "  01234 " is stored as
                    // "01234"; the cell itself is left as typed.
                    record.Comm_Value = (method.Value ?? "").Trim();
                    record.Extension = method.Extension;
                    record.Sort_Order = method.SortOrder;
                    record.Modified_On = DateTime.Now;
                    record.Modified_By = Convert.ToInt32(frmShell.User_ID);
                    // Each record is saved on its own, so if one fails, the ones already written
                    // stay written and the rest are skipped.
                    record.Save();

                    //Keep the grid in step with what was saved, so a further save knows what already exists
                    row["Method_ID"] = record.Method_ID;
                    // The grid takes the saved sort order so it matches what the store now holds.
                    row["Sort_Order"] = method.SortOrder;
                }

                // Rows that were new now have IDs, so their stars can be shown.
                ShowActionButtons();
            }
            catch (Exception ex)
            {
                // A failure is reported as a warning and does not undo the company save that came
                // before it.
                MessageBox.Show("The contact methods could not be saved." + Environment.NewLine + Environment.NewLine +
                    ex.Message, "Contact Methods", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>Shows the right action button on every row, per the rule in CommunicationMethods.ActionFor.</summary>
        private void ShowActionButtons()
        {
          //The current user's starred numbers are fetched once, not per row
            HashSet<int> starred = Common_Code.SpeedDial.StarredMethodIds(Common_Code.SpeedDial.CurrentUserId());

            // Every grid row is refreshed, not just the one that changed, so an add, a move or a
            // delete never leaves a stale button or star.
            foreach (DataGridViewRow row in dgvContactMethods.Rows)
            {
                // The grid's blank new-row placeholder has no entry behind it.
                if (row.IsNewRow) continue;
                string type = Convert.ToString(row.Cells[cmType.Name].Value);
                // The button text is the action for the row's type, which the click handler
                // compares again before acting.
                row.Cells[cmAction.Name].Value = CommunicationMethods.ActionFor(type);
                ShowStar(row, type, starred);
            }
        }

        /// <summary>
        /// Sets the star for one row. Types that cannot be favourited get nothing; a new entry gets nothing,
        /// because it has no id to star until the company has been saved.
        /// </summary>
        private void ShowStar(DataGridViewRow row, string type, HashSet<int> starred)
        {
            // The column is looked up by its name, so renaming the column object still finds the
            // right cell.
            DataGridViewCell cell = row.Cells[cmFavourite.Name];

            // Types that cannot go on speed dial get no star and no tooltip.
            if (!Common_Code.SpeedDial.CanBeFavourited(type))
            {
                cell.Value = "";
                cell.ToolTipText = "";
                return;
            }

            // A star needs a stored ID, since speed dial entries are kept by method ID.
            int methodId = MethodIdOf(row);
            if (methodId <= 0)
            {
                cell.Value = "";
                cell.ToolTipText = "Save the company, then this number can go on your speed dial.";
                return;
            }

            bool isStarred = starred.Contains(methodId);
            // A filled star shows the number is on this user's speed dial and a hollow one shows
            // it is not.
            cell.Value = isStarred ? "★" : "☆";
            cell.ToolTipText = isStarred ? "On your speed dial - click to take it off"
                                         : "Put this number on your speed dial";
        }

        /// <summary>The store id of the number a grid row holds; 0 for one that has not been saved yet.</summary>
        private int MethodIdOf(DataGridViewRow row)
        {
            // An empty cell or a database null both count as unsaved.
            object value = row.Cells[cmMethod_ID.Name].Value;
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        /// <summary>Puts a number on the user's speed dial, or takes it off, and repaints the star.</summary>
        private void ToggleFavourite(int rowIndex)
        {
            DataGridViewRow row = dgvContactMethods.Rows[rowIndex];
            // Clicking the star cell on a type that cannot be starred does nothing.
            if (!Common_Code.SpeedDial.CanBeFavourited(Convert.ToString(row.Cells[cmType.Name].Value))) return;

            int methodId = MethodIdOf(row);
            // An unsaved entry has no ID to star, so the user is told to save first.
            if (methodId <= 0)
            {
                MessageBox.Show("Save the company first, then star the number to put it on your speed dial.",
                    "Speed Dial", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int personId = Common_Code.SpeedDial.CurrentUserId();
            // Without a current user ID there is no speed dial to change, and nothing is shown.
            if (personId <= 0) return;

            try
            {
                // Toggle is handed the user and the method and does the switching between on and
                // off itself.
                Common_Code.SpeedDial.Toggle(personId, methodId);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Your speed dial could not be changed." + Environment.NewLine + Environment.NewLine +
                    ex.Message, "Speed Dial", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Repainted whether the toggle worked or failed, so the star shows what is actually
            // stored.
            ShowActionButtons();
        }

        /// <summary>Adds a blank entry, defaulting the type to Telephone.</summary>
        private void btnAddMethod_Click(object sender, EventArgs e)
        {
            // Setup first, so the table has columns even if no company has been loaded yet.
            SetUpContactMethodsGrid();

      //A company has to be saved before its methods can hang off it
            if (!contactMethodsLoaded)
            {
                MessageBox.Show("Save the company first, then add its contact methods.", "Contact Methods",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DataRow row = dtContactMethods.NewRow();
            // ID 0 marks the row for insertion on the next save.
            row["Method_ID"] = 0;
            row["Comm_Type"] = "Telephone";
            row["Contact_Department"] = "";
            row["Comm_Value"] = "";
            row["Extension"] = "";
            // Sort order is the count before adding plus one, so with three rows already the new
            // one gets 4.
            row["Sort_Order"] = dtContactMethods.Rows.Count + 1;
            dtContactMethods.Rows.Add(row);

            ShowActionButtons();
            // Adding a row is a change, so navigation saves the company first.
            changesMade = true;

      //Straight into editing the value, since that is the whole point of having added one
            if (dgvContactMethods.Rows.Count > 0)
                dgvContactMethods.CurrentCell = dgvContactMethods.Rows[dgvContactMethods.Rows.Count - 1].Cells[cmValue.Name];
        }

        /// <summary>Removes the selected entry, which takes effect when the company is saved.</summary>
        private void btnDeleteMethod_Click(object sender, EventArgs e)
        {
            // The grid's row index is used to find the table row, so the grid must show the rows
            // in table order.
            int rowIndex = dgvContactMethods.CurrentRow == null ? -1 : dgvContactMethods.CurrentRow.Index;
            // With no selection, or the placeholder row picked, the user is asked to pick an
            // entry.
            if (rowIndex < 0 || rowIndex >= dtContactMethods.Rows.Count)
            {
                MessageBox.Show("Pick the entry you want to remove first.", "Contact Methods",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DataRow row = dtContactMethods.Rows[rowIndex];
            // The Method is built only to word the confirmation message.
            CommunicationMethods.Method method = new CommunicationMethods.Method
            {
                Type = Convert.ToString(row["Comm_Type"]),
                Department = Convert.ToString(row["Contact_Department"]),
                Value = Convert.ToString(row["Comm_Value"])
            };

            // Anything other than OK leaves the entry untouched.
            if (MessageBox.Show(CommunicationMethods.ConfirmDelete(method), "Contact Methods",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return;

            // Only stored entries are queued for deletion; an unsaved row just disappears from the
            // grid.
            int methodId = row["Method_ID"] == DBNull.Value ? 0 : Convert.ToInt32(row["Method_ID"]);
            if (methodId > 0) removedMethodIds.Add(methodId);

            // The row leaves the table now, but its stored record is deleted only on the next
            // save.
            dtContactMethods.Rows.RemoveAt(rowIndex);
            ShowActionButtons();
            changesMade = true;
        }

        /// <summary>Moves the selected entry up the list. Order is simply the order the grid shows them.</summary>
        private void btnMethodUp_Click(object sender, EventArgs e)
        {
            // Both buttons share the move logic; the flag gives the direction.
            MoveSelectedMethod(true);
        }

        /// <summary>Moves the selected entry down the list.</summary>
        private void btnMethodDown_Click(object sender, EventArgs e)
        {
            MoveSelectedMethod(false);
        }

        private void MoveSelectedMethod(bool up)
        {
            // With no row selected there is nothing to move.
            int rowIndex = dgvContactMethods.CurrentRow == null ? -1 : dgvContactMethods.CurrentRow.Index;
            if (rowIndex < 0) return;

            List<CommunicationMethods.Method> rows = CurrentContactMethods();
            // Move returns false when the entry cannot go that way, and then nothing changes.
            if (!CommunicationMethods.Move(rows, rowIndex, up)) return;

      //Rebuild the table rather than swapping rows in place, which keeps the grid as the only
      //place sort order lives
            dtContactMethods.Rows.Clear();
            foreach (CommunicationMethods.Method method in rows)
            {
                DataRow row = dtContactMethods.NewRow();
                row["Method_ID"] = method.Id;
                row["Comm_Type"] = method.Type;
                // Nulls from the list are stored as empty strings so the cells never hold a null.
                row["Contact_Department"] = method.Department ?? "";
                row["Comm_Value"] = method.Value ?? "";
                row["Extension"] = method.Extension ?? "";
                row["Sort_Order"] = method.SortOrder;
                dtContactMethods.Rows.Add(row);
            }

            ShowActionButtons();
            // The selection follows the entry, so moving row 2 up puts the cursor on row 1 and
            // moving it down puts it on row 3.
            int newRowIndex = up ? rowIndex - 1 : rowIndex + 1;
            if (newRowIndex >= 0 && newRowIndex < dgvContactMethods.Rows.Count)
                dgvContactMethods.CurrentCell = dgvContactMethods.Rows[newRowIndex].Cells[cmValue.Name];

            // Order is saved as sort order, so a move is a change to save.
            changesMade = true;
        }

        /// <summary>Follows or launches a method from its grid button, by the action its type has.</summary>
        private void dgvContactMethods_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have a row index below zero.
            if (e.RowIndex < 0) return;

      //The star column is handled before the value is looked at
            if (e.ColumnIndex == dgvContactMethods.Columns[cmFavourite.Name].Index)
            {
                // The star column is handled first and returns, so a star click never dials or
                // opens anything.
                ToggleFavourite(e.RowIndex);
                return;
            }

            // Clicks on any column other than the star and the action button are ignored.
            if (e.ColumnIndex != dgvContactMethods.Columns[cmAction.Name].Index) return;

            DataGridViewRow row = dgvContactMethods.Rows[e.RowIndex];
            string type = Convert.ToString(row.Cells[cmType.Name].Value);
            string value = Convert.ToString(row.Cells[cmValue.Name].Value);
            // With no value there is nothing to call, email or open.
            if (string.IsNullOrWhiteSpace(value)) return;

            // The action is worked out again from the type rather than read from the button text,
            // so the two always agree.
            string action = CommunicationMethods.ActionFor(type);
            try
            {
              //Dials the number
                if (action == "Call")
                    CommonCode.Communications.dialNumber(value);

      //Opens a new email to the address
                else if (action == "Email")
                {
                    frmSendEmail emailForm = new frmSendEmail();
                    emailForm.messageTo = value.Trim();
                    // The email form is shown without waiting, so the company form stays usable.
                    emailForm.Show();
                }

      //A website opens in the default browser, given http:// if it has no scheme
                else if (action == "Open")
                {
                    string url = value.Trim();
                    if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) &&
                        !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                        url = "http://" + url;
                    // Passing a URL to Process.Start hands it to the default browser.
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch (Exception ex)
            {
                // A failure to dial, email or open is shown as a warning and does not affect the
                // grid.
                MessageBox.Show("That could not be opened." + Environment.NewLine + Environment.NewLine + ex.Message,
                    "Contact Methods", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>Refreshes the buttons and advises, without changing it, when an edited value does not look valid for its type.</summary>
        private void dgvContactMethods_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Checked against the table, not the grid, because the row is read from the table
            // below.
            if (e.RowIndex < 0 || e.RowIndex >= dtContactMethods.Rows.Count) return;

            // Any cell edit refreshes the buttons, since a type change alters the action and the
            // star.
            ShowActionButtons();
            changesMade = true;

            DataRow row = dtContactMethods.Rows[e.RowIndex];
            // An empty value gets no advice.
            if (string.IsNullOrWhiteSpace(Convert.ToString(row["Comm_Value"]))) return;

            CommunicationMethods.Method method = new CommunicationMethods.Method
            {
                Type = Convert.ToString(row["Comm_Type"]),
                Value = Convert.ToString(row["Comm_Value"])
            };

      //Advice only - what is typed is kept, since a mistyped number is still a number somebody needs
            string advice = CommunicationMethods.WhyNotValid(method);
            // Advice is shown only for edits to the value column, so changing the type alone never
            // raises a message.
            if (advice.Length > 0 && e.ColumnIndex == dgvContactMethods.Columns[cmValue.Name].Index)
                MessageBox.Show(advice, "Contact Methods", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Commits a combo box choice on the first change, so switching type updates the row straight away.</summary>
        private void dgvContactMethods_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Only combo cells are committed early; text cells still commit when the user leaves
            // them.
            if (dgvContactMethods.IsCurrentCellDirty && dgvContactMethods.CurrentCell is DataGridViewComboBoxCell)
                dgvContactMethods.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>A bad value does not raise an exception dialog.</summary>
        private void dgvContactMethods_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A value the grid cannot take is dropped quietly rather than shown in the default
            // error box.
            e.ThrowException = false;
        }

        private void setChangesMadeAsTrue(object sender, EventArgs e)
        {
            // A shared handler for edit events, setting the flag that makes navigation save first.
            changesMade = true;
        }
        //_________________________________________________________________________________________
        #endregion
        #region record navigation
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Unsaved edits are saved before the search, so they are not lost when another company
            // loads.
            if (changesMade) saveCompanyRecord();

            // The search form is kept between uses and rebuilt only when it is missing or has been
            // closed and disposed.
            if (searchCompanies == null) { searchCompanies = new frmSearchCompanies(searchType, true); }
            else if (searchCompanies.IsDisposed) { searchCompanies = new frmSearchCompanies(searchType, true); }


            searchCompanies.ShowDialog();
            // Only a different, non-empty ID reloads, so closing the search without picking, or
            // picking the open company, keeps the form as it is.
            if (searchCompanies.company_ID != txtCompanyID.Text && searchCompanies.company_ID != "" && searchCompanies.company_ID != null)
            {
                loadCompanyRecord(searchCompanies.company_ID);
            }
        }
        //-------------------------------------------
        public void moveNext()
        {
            // Each move method saves pending edits first, in the same way as the search button.
            if (changesMade) saveCompanyRecord();

            // These forms are built with false where the search button uses true, and they are
            // kept in the same field, so whichever runs first decides which kind of form is
            // reused.
            if (searchCompanies == null) { searchCompanies = new frmSearchCompanies(searchType, false); }
            else if (searchCompanies.IsDisposed) { searchCompanies = new frmSearchCompanies(searchType, false); }

            // The search form works out the next ID from its own list and leaves it in company_ID.
            searchCompanies.getNextCompany_ID();
            // When the search form gives back the ID already shown, nothing is reloaded, so a
            // further move does not blank the form.
            if (searchCompanies.company_ID != txtCompanyID.Text && searchCompanies.company_ID != "" && searchCompanies.company_ID != null)
            {
                loadCompanyRecord(searchCompanies.company_ID);
            }
        }
        //-------------------------------------------
        public void movePrevious()
        {
            if (changesMade) saveCompanyRecord();

            if (searchCompanies == null) { searchCompanies = new frmSearchCompanies(searchType, false); }
            else if (searchCompanies.IsDisposed) { searchCompanies = new frmSearchCompanies(searchType, false); }

            // Same pattern as moveNext, asking for the previous ID instead.
            searchCompanies.getPreviousCompany_ID();
            if (searchCompanies.company_ID != txtCompanyID.Text && searchCompanies.company_ID != "" && searchCompanies.company_ID != null)
            {
                loadCompanyRecord(searchCompanies.company_ID);
            }
        }
        //-------------------------------------------
        public void moveFirst()
        {
            if (changesMade) saveCompanyRecord();

            if (searchCompanies == null) { searchCompanies = new frmSearchCompanies(searchType, false); }
            else if (searchCompanies.IsDisposed) { searchCompanies = new frmSearchCompanies(searchType, false); }

            // Same pattern, asking for the first ID.
            searchCompanies.getFirstCompany_ID();
            if (searchCompanies.company_ID != txtCompanyID.Text && searchCompanies.company_ID != "" && searchCompanies.company_ID != null)
            {
                loadCompanyRecord(searchCompanies.company_ID);
            }
        }
        //-------------------------------------------
        public void moveLast()
        {
            if (changesMade) saveCompanyRecord();

            if (searchCompanies == null) { searchCompanies = new frmSearchCompanies(searchType, false); }
            else if (searchCompanies.IsDisposed) { searchCompanies = new frmSearchCompanies(searchType, false); }

            // Same pattern, asking for the last ID.
            searchCompanies.getLastCompany_ID();
            if (searchCompanies.company_ID != txtCompanyID.Text && searchCompanies.company_ID != "" && searchCompanies.company_ID != null)
            {
                loadCompanyRecord(searchCompanies.company_ID);
            }
        }
        //_________________________________________________________________________________________
        #endregion
    }
}
