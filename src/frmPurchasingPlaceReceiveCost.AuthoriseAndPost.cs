/*
 * Authorises, unauthorises and posts costs for the purchase order loaded in the form, reading its
 * lines from dtLineItems and its header from currentPurchaseOrderHeader. Authorising saves pending
 * edits, runs blocking and warning checks on every line and on the hold flag, then runs the
 * customer document check, writes an authorisation transaction and saves the header. Setting the
 * required date rewrites or creates required delivery records line by line and passes them to the
 * stock transaction routines. Posting builds net, VAT and gross rows from the selected lines,
 * shows them in a costing popup and, once that reports posted, writes nominal transactions per
 * delivery, splits part-invoiced delivery notes and merges the gross into any earlier gross with
 * the same reference. Each action ends with loadRecord so the form shows what was stored.
 */
namespace NORNEREN
{
    public partial class frmPurchasingPlaceReceiveCost : System.Windows.Forms.Form
    {
        /// <summary>
        /// Looks at every line whose Required Deliveries feed a production order for a customer that
        /// needs certificates or a test report, and asks whether any that same line is missing.
        /// This catches it when the order is being raised - before anything goes out to the supplier.
        /// </summary>
        /// <returns>True if authorisation should stop here.</returns>
        private bool CustomerDocumentsAreMissing()
        {
            // Filled with one row per offending line, holding Item_No, the customer name and three
            // 0/1 flags saying which documents that line lacks.
            System.Data.DataTable missing = new System.Data.DataTable();
            try
            {
                // The CTE follows each required delivery that has a works order through production
                // order, sales order line and sales order header to the customer, and turns the
                // customer's ticks into three need flags. A Certificate of Conformity is needed if
                // either the material or the machining/process flag is set. The outer query keeps
                // only this order's lines where a needed document is not ticked, with null counted
                // as unticked. Example: customer C_of_C_Reqd_Mat = 1 and line C_Of_C_Required null
                // gives NoCofC = 1. A line feeding works for two customers can come back as two
                // rows.
                NORNEREN.CommonCode.Common.fillDataTable(missing, @"WITH traced AS
                ( SELECT DISTINCT d.POD_ID, c.Company_Name,
                         CASE WHEN ISNULL(c.C_of_C_Reqd_Mat,0)=1 OR ISNULL(c.C_of_C_Reqd_Mach_Proc,0)=1
                              THEN 1 ELSE 0 END AS NeedCofC,
                         ISNULL(c.C_of_A_Reqd_Mat,0) AS NeedCofA,
                         ISNULL(c.Testing_Required,0) AS NeedTest
                  FROM tblPurchaseOrderRequiredDeliveries d
                  JOIN tblProductionOrderHeaders h ON h.PRO_ID = d.Works_Order_No
                  JOIN tblSalesOrderDetails sd ON sd.Detail_ID = h.SO_Detail_ID
                  JOIN tblSalesOrderHeaders sh ON sh.SO_ID = sd.SO_ID
                  JOIN tblCompanies c ON c.Company_ID = sh.SO_Company
                  WHERE ISNULL(d.Works_Order_No,0) <> 0 )
                SELECT p.Item_No, t.Company_Name,
                       CASE WHEN t.NeedCofC=1 AND ISNULL(p.C_Of_C_Required,0)=0 THEN 1 ELSE 0 END AS NoCofC,
                       CASE WHEN t.NeedCofA=1 AND ISNULL(p.C_of_A_Required,0)=0 THEN 1 ELSE 0 END AS NoCofA,
                       CASE WHEN t.NeedTest=1 AND ISNULL(p.Testing_Required,0)=0 THEN 1 ELSE 0 END AS NoTest
                FROM traced t
                JOIN tblPurchaseOrderDetails p ON p.Detail_ID = t.POD_ID
                WHERE p.PO_ID = @PO_ID
                  AND ((t.NeedCofC=1 AND ISNULL(p.C_Of_C_Required,0)=0)
                    OR (t.NeedCofA=1 AND ISNULL(p.C_of_A_Required,0)=0)
                    OR (t.NeedTest=1 AND ISNULL(p.Testing_Required,0)=0))
                ORDER BY p.Item_No", new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@PO_ID", System.Data.SqlDbType.Int) { Value = this.currentPurchaseOrderHeader.PO_ID } });
            }
            catch (System.Exception caughtException)
            {
                // Fail open. The check is an early warning, not a gate - if it cannot run, let the order
                // be authorised, but say so rather than going silent.
                System.Windows.Forms.MessageBox.Show(
                    "The customer document check could not run." + System.Environment.NewLine + System.Environment.NewLine + caughtException.Message
                    + System.Environment.NewLine + System.Environment.NewLine + "Check the certificate ticks on each line by hand before authorising.",
                    "Documents required");
                // Returning false lets the caller carry on and authorise.
                return false;
            }

            // No rows means every traced line already asks for what its customer needs, or no line
            // of this order feeds a works order at all.
            if (missing.Rows.Count == 0)
                return false;

            System.Text.StringBuilder message = new System.Text.StringBuilder();
            // The heading names only the customer on the first row, which is the lowest Item_No
            // because of the ORDER BY.
            string customer = System.Convert.ToString(missing.Rows[0]["Company_Name"]);

            message.AppendLine("This order feeds work for " + customer + ", who needs documents that these lines are not asking for:");
            message.AppendLine();
            foreach (System.Data.DataRow row in missing.Rows)
            {
                System.Collections.Generic.List<string> wanted = new System.Collections.Generic.List<string>();
                if (System.Convert.ToInt32(row["NoCofC"]) == 1) wanted.Add("Certificate of Conformity");
                if (System.Convert.ToInt32(row["NoCofA"]) == 1) wanted.Add("Certificate of Analysis");
                if (System.Convert.ToInt32(row["NoTest"]) == 1) wanted.Add("test certificate");

                message.AppendLine("    Line " + System.Convert.ToString(row["Item_No"]) + " - " + string.Join(", ", wanted.ToArray()));
            }
            message.AppendLine();
            message.AppendLine("Tick them now, so the supplier is asked for them?");

            // Cancel stops authorisation, Yes ticks the missing boxes and carries on, No carries
            // on with the lines unchanged.
            System.Windows.Forms.DialogResult answer = System.Windows.Forms.MessageBox.Show(message.ToString(), "Documents required",
                System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Exclamation);

            if (answer == System.Windows.Forms.DialogResult.Cancel)
                return true;

            // The ticks are written and saved before authorisation goes ahead, so the authorised
            // order already asks for the documents.
            if (answer == System.Windows.Forms.DialogResult.Yes)
                TickWhatIsMissing(missing);

            // Both Yes and No reach here, so only Cancel ever blocks.
            return false;
        }

        /// <summary>
        /// Ticks the CC, CA or T box on each line that was missing it, then saves.
        /// </summary>
        private void TickWhatIsMissing(System.Data.DataTable missing)
        {
            // Report rows are matched to grid rows by Item_No compared as strings, since the
            // query's type and the grid's type may differ.
            foreach (System.Data.DataRow report in missing.Rows)
            {
                string lineNumber = System.Convert.ToString(report["Item_No"]);
                // Every grid row with that Item_No is ticked, not just the first one.
                foreach (System.Data.DataRow line in this.dtLineItems.Rows)
                {
                    if (System.Convert.ToString(line["Item_No"]) != lineNumber)
                        continue;

                    // Boxes are only ever set to true here; a flag of 0 leaves whatever the line
                    // already has.
                    if (System.Convert.ToInt32(report["NoCofC"]) == 1)
                        line["CC"] = true;
                    if (System.Convert.ToInt32(report["NoCofA"]) == 1)
                        line["CA"] = true;
                    if (System.Convert.ToInt32(report["NoTest"]) == 1)
                        line["T"] = true;
                }
            }

            // Saving here stores the ticks before the caller writes the authorisation record and
            // reloads the form.
            this.saveRecord();
        }

        /// <summary>
        /// The button's caption decides the action: "Authorise" runs the checks and authorises, any
        /// other caption unauthorises with no checks.
        /// </summary>
        private void btnAuthorise_Click(object sender, System.EventArgs e)
        {
            // Pending edits and a brand new order are saved first, so the queries below find this
            // order's lines and PO_ID in the database.
            if ((this.changesMade) || (this.txtNo.Text == "NEW")) this.saveRecord();

            if (this.btnAuthorise.Text == "Authorise")
            {
                // Despite its name, this collects every blocking failure: quantity mismatch,
                // missing nominal, unlinked production-coded delivery or hold.
                bool incorrectQuantities = false;

                foreach (System.Data.DataRow row in this.dtLineItems.Rows)
                {
                    int detailID = System.Convert.ToInt32 (row["Detail_ID"]);

                    double orderQty = 0;
                    double requiredQty = 0;

                    // An Order_Qty that does not parse stays 0.
                    double.TryParse(row["Order_Qty"].ToString(), out orderQty);

                    // Totals the quantities across all required deliveries of this line.
                    object valueResult = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT SUM(Qty) FROM tblPurchaseOrderRequiredDeliveries WHERE POD_ID=" + detailID.ToString());
                    if (valueResult != null)
                    {
                        requiredQty = System.Convert.ToDouble(valueResult);
                    }

                    // The comparison is exact; order 10 with deliveries 4 and 6 passes, while 4
                    // and 5 blocks. Each mismatched line gets its own message.
                    if (requiredQty != orderQty)
                    {
                        incorrectQuantities = true;
                        System.Windows.Forms.MessageBox.Show("Please make sure all lines have the correct Qty set in the Required Deliveries. Line " + row["Item_No"].ToString());
                    }

                    // A missing nominal ends the loop, so lines after it get none of these checks
                    // or warnings.
                    if (row["Nominal_ID"].ToString() == "")
                    {
                        incorrectQuantities = true;
                        System.Windows.Forms.MessageBox.Show("Please make sure all lines have a Nominal ID.");
                        break;
                    }

                    // A zero price is only a warning and does not block authorisation.
                    if (System.Convert.ToDouble(row["Unit_Price"]) == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("WARNING: Line " + row["Item_No"].ToString() + " has a zero price!");
                    }

                    // A product code of more than one character counts as present; an itemsPDB
                    // value of null or false then gives a warning only.
                    if (row["Product_Code"].ToString().Length > 1)
                    {
                        if ((row["itemsPDB"] == System.DBNull.Value) || (!System.Convert.ToBoolean(row["itemsPDB"])))
                        {
                            System.Windows.Forms.MessageBox.Show("WARNING: Line " + row["Item_No"].ToString() + " has a product code that is not in the database!");
                        }
                    }

                    // Counts this line's required deliveries coded to any of the three listed
                    // nominal codes that lack either a works order or a routing stage; any such
                    // record blocks authorisation.
                    object countResult = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblPurchaseOrderRequiredDeliveries WHERE (ISNULL(Works_Order_No, 0) = 0 OR ISNULL(Routing_Stage, 0) = 0) AND (NL_ID='D121' OR NL_ID='D122' OR NL_ID='D123') AND POD_ID=" + detailID.ToString());
                    if (countResult != null)
                    {
                        int recordCount = System.Convert.ToInt32(countResult);
                        if (recordCount > 0)
                        {
                            System.Windows.Forms.MessageBox.Show("ATTENTION: This order cannot be Authorised - Line " + row["Item_No"].ToString() + " has a Required Delivery record coded to a production code but without a reference to the Production Order / Stage!");
                            incorrectQuantities = true;
                        }
                    }
                }

                // Checked after the loop, so its message follows any line messages; hold blocks
                // even when every line passes.
                if (this.cbOnHold.Checked)
                {
                    System.Windows.Forms.MessageBox.Show("This order cannot be Authorised until it has been taken off Hold.");
                    incorrectQuantities = true;
                }

                // The customer document check runs only when nothing has blocked, so the user is
                // not asked to tick boxes on an order that cannot be authorised anyway.
                if (!incorrectQuantities)
                {
                    // Before going out to suppliers: if this order is feeding work for a customer that
                    // needs documents, and one of its lines is not asking for them, say so now.
                    if (this.CustomerDocumentsAreMissing())
                        return;

                    // The audit record is written first; insertAuthorisationRecord also sets and
                    // saves the header's Authorised flag before PO_Authorised is set here.
                    this.insertAuthorisationRecord("Authorised");
                    this.currentPurchaseOrderHeader.PO_Authorised = true;

                    // PO_Authorised is stored through purchaseSession, separately from the save
                    // inside insertAuthorisationRecord.
                    this.purchaseSession.Save(this.currentPurchaseOrderHeader);

                    // Reloading refreshes the form from the stored header after the change.
                    this.loadRecord(this.currentPurchaseOrderHeader.PO_ID.ToString());
                }
            }
            else
            {
                // Unauthorising skips every check and records the change straight away.
                this.insertAuthorisationRecord("Unauthorised");
                this.currentPurchaseOrderHeader.PO_Authorised = false;

                this.purchaseSession.Save(this.currentPurchaseOrderHeader);

                this.loadRecord(this.currentPurchaseOrderHeader.PO_ID.ToString());
            }
        }

        /// <summary>
        /// Writes one audit row on the default session stating who changed the order's
        /// authorisation and when, then mirrors the result in the header. Any TransactionType other
        /// than "Authorised" clears the header's Authorised flag.
        /// </summary>
        private void insertAuthorisationRecord(string TransactionType)
        {
            Database_Objects.tblAuthorisationTransactions authorisationTransaction = new Database_Objects.tblAuthorisationTransactions();

            authorisationTransaction.Authorised_Object = "PurchaseOrder";
            authorisationTransaction.Authorised_Object_ID = this.currentPurchaseOrderHeader.PO_ID;
            authorisationTransaction.Transaction_Type = TransactionType;
            authorisationTransaction.Transaction_Date = System.DateTime.Now;
            // Login_ID from the shell identifies who made the change.
            authorisationTransaction.Transaction_By = NORNEREN.frmShell.Login_ID;
            DevExpress.Xpo.Session.DefaultSession.Save(authorisationTransaction);

            if (TransactionType == "Authorised")
            {
                this.currentPurchaseOrderHeader.Authorised = true;
            }
            else
            {
                this.currentPurchaseOrderHeader.Authorised = false;
            }
            // The header is saved through its own Save here, separately from the caller's
            // purchaseSession.Save.
            this.currentPurchaseOrderHeader.Save();
        }

        private void btnLookupOurContact_Click(object sender, System.EventArgs e)
        {
            NORNEREN.frmSearchPersonnel personnelSearch = new NORNEREN.frmSearchPersonnel(true, false);
            personnelSearch.ShowDialog();
            // Both null and empty mean the search closed without a choice, and the contact is left
            // as it was.
            if ((personnelSearch.personnel_ID != "") && (personnelSearch.personnel_ID != null))
            {
                this.txtOurContact.Text = NORNEREN.CommonCode.Common.getFormattedPersonnelName(System.Convert.ToInt32(personnelSearch.personnel_ID), false);
                // Text shows the formatted name while Tag keeps the personnel ID as a string.
                this.txtOurContact.Tag = personnelSearch.personnel_ID;
            }
            // The search form is disposed here since it was shown modally and is not used again.
            personnelSearch.Dispose();
        }

        private void btnSetDateReqd_Click(object sender, System.EventArgs e)
        {
            // Unsaved edits are stored first, so the loop below works from the stored line
            // details.
            if (this.changesMade)
            {
                this.saveRecord();
            }

            // Counts lines with a null or empty Nominal_ID; any one stops the whole action,
            // because new required delivery records copy the line's nominal.
            if (System.Linq.Enumerable.Count<System.Data.DataRow>(System.Linq.Enumerable.Cast<System.Data.DataRow>(this.dtLineItems.Rows), row => (row["Nominal_ID"] == System.DBNull.Value) || (row["Nominal_ID"].ToString() == "")) > 0)
            {
                System.Windows.Forms.MessageBox.Show("Please make sure all lines have a Nominal ID set first.");
                return;
            }

            // Yes rewrites the date on every existing delivery and creates one where none exists;
            // No leaves lines that already have deliveries alone and only creates the missing
            // ones.
            System.Windows.Forms.DialogResult answer = System.Windows.Forms.MessageBox.Show("Update ALL delivery dates with this new date?"
                + System.Environment.NewLine + System.Environment.NewLine + "Yes: All lines will have the Delivery Dates Updated"
                + System.Environment.NewLine + "No: Only lines without required delivery records will be updated"
                + System.Environment.NewLine + "Cancel: Do nothing", "",
                System.Windows.Forms.MessageBoxButtons.YesNoCancel);

            if (answer == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            foreach (System.Data.DataRow row in this.dtLineItems.Rows)
            {
                // Gathers the required delivery records changed or created for this line, which
                // are then handed to the stock transaction update.
                System.Collections.Generic.List<Database_Objects.tblPurchaseOrderRequiredDeliveries> required_delivery_records = new System.Collections.Generic.List<Database_Objects.tblPurchaseOrderRequiredDeliveries>();

                // Loads this line's required deliveries by POD_ID.
                using (DevExpress.Xpo.XPCollection<Database_Objects.tblPurchaseOrderRequiredDeliveries> requiredDeliveries = new DevExpress.Xpo.XPCollection<Database_Objects.tblPurchaseOrderRequiredDeliveries>())
                {
                    requiredDeliveries.CriteriaString = "POD_ID = " + row["Detail_ID"].ToString();
                    requiredDeliveries.Load();

                    if (requiredDeliveries.Count > 0)
                    {
                        // With No, a line that already has deliveries is skipped entirely,
                        // including its stock transaction update.
                        if (answer == System.Windows.Forms.DialogResult.No)
                        {
                            continue;
                        }

                        // Every existing delivery gets the date part of the picker, and each is
                        // saved as it goes.
                        foreach (Database_Objects.tblPurchaseOrderRequiredDeliveries requiredDelivery in requiredDeliveries)
                        {
                            requiredDelivery.Date_Required = this.dtpDateReqd.Value.Date;
                            requiredDelivery.Save();
                            required_delivery_records.Add(requiredDelivery);
                        }
                    }
                    else
                    {
                        // A line with no deliveries gets one covering its whole order quantity,
                        // dated from the picker, ordered for the current user and coded to the
                        // line's nominal, whichever of Yes or No was chosen.
                        Database_Objects.tblPurchaseOrderRequiredDeliveries new_delivery = new Database_Objects.tblPurchaseOrderRequiredDeliveries();
                        new_delivery.POD_ID = System.Convert.ToInt32(row["Detail_ID"]);
                        new_delivery.Date_Required = this.dtpDateReqd.Value.Date;
                        new_delivery.Ordered_For_Personnel_ID = System.Convert.ToInt32( NORNEREN.frmShell.User_ID);
                        new_delivery.Qty = System.Convert.ToDouble(row["Order_Qty"]);
                        new_delivery.NL_ID = row["Nominal_ID"].ToString();
                        new_delivery.Save();
                        required_delivery_records.Add(new_delivery);
                    }
                }

                // The detail is fetched from the default session; the (int) cast needs Detail_ID
                // to be held as an int in the row.
                Database_Objects.tblPurchaseOrderDetails purchaseOrderDetails = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblPurchaseOrderDetails>((int)row["Detail_ID"]);
                // Lines flagged for individual stock transactions use the IST routine; all others
                // use the normal one, each given the records touched above.
                if (purchaseOrderDetails.Individual_Stock_Transactions)
                {
                    NORNEREN.frmPurchasing.frmPurchaseOrdersRequiredDeliveryDates.applyISTStockTransactionChanges(purchaseOrderDetails, required_delivery_records.ToArray());
                }
                else
                {
                    NORNEREN.frmPurchasing.frmPurchaseOrdersRequiredDeliveryDates.applyNomralStockTransactionChanges(purchaseOrderDetails, required_delivery_records.ToArray());
                }
            }

            // Reloading shows the new dates and any created deliveries.
            this.loadRecord(this.currentPurchaseOrderHeader.PO_ID.ToString());
        }

        private void btnPost_Click(object sender, System.EventArgs e)
        {
            // Commits any edit still open in gridView3 before its values are read.
            this.gridView3.UpdateCurrentRow();
            NORNEREN.frmPurchasing.frmPurchasingCostingPopup popup = new NORNEREN.frmPurchasing.frmPurchasingCostingPopup(this.currentPurchaseOrderHeader.PO_ID);

            // A new session holds the nominal transactions and delivery note records created
            // below, while purchaseSession handles the detail quantity update and the existing
            // delivery notes.
            DevExpress.Xpo.Session XpoSession = Factory.CreateNewSession();

            // Set by either validation failure below; posting is then skipped even if the popup
            // reports posted.
            bool errors = false;

            //create the record-to-post datatable
            System.Data.DataTable recordsToPost = new System.Data.DataTable();
            recordsToPost.Columns.Add("POD_ID", typeof(int));
            recordsToPost.Columns.Add("Nominal_ID", typeof(string));
            recordsToPost.Columns.Add("NL_Description", typeof(string));
            recordsToPost.Columns.Add("Value", typeof(double));
            recordsToPost.Columns.Add("Net", typeof(double));
            recordsToPost.Columns.Add("VAT", typeof(double));
            recordsToPost.Columns.Add("VAT_Code", typeof(int));
            recordsToPost.Columns.Add("Gross", typeof(double));
            recordsToPost.Columns.Add("Description", typeof(string));
            recordsToPost.Columns.Add("PO_No", typeof(string));
            recordsToPost.Columns.Add("Line_No", typeof(int));
            recordsToPost.Columns.Add("Qty", typeof(double));
            recordsToPost.Columns.Add("Analysis_Code", typeof(string));
            recordsToPost.Columns.Add("Cost_Centre", typeof(string));
            // Row_Type is "N" for a net row, "V" for a VAT row and "G" for the single gross total
            // row.
            recordsToPost.Columns.Add("Row_Type", typeof(string));
            recordsToPost.Columns.Add("Select_Deliveries", typeof(string));
            recordsToPost.Columns.Add("Qty_OK", typeof(bool));
            recordsToPost.Columns.Add("Multiple_Qty", typeof(bool));

            double totalValue = 0;


            //get the VAT control account NL description
            Database_Objects.tblGlobalSettings vatControlAccountSetting = XpoSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("VAT Input Control Account");
            
            string vatControlAccountDescription;
            bool isControlAccount;
            // Looked up once, so every VAT row can carry the control account's description.
            vatControlAccountDescription = NORNEREN.CommonCode.Common.getNominalDescription(vatControlAccountSetting.StringValue, out isControlAccount);

            //create the line item records
            foreach (System.Data.DataRow row in this.dtLineItems.Rows)
            {
                // Only lines ticked as Selected are posted; the flag is read through its string
                // form, so it has to be "True" or "False".
                if ((row["Selected"] != System.DBNull.Value) && (System.Convert.ToBoolean(row["Selected"].ToString())))
                {
                    // The first line without a nominal ends the loop; rows already built stay in
                    // the table, but errors stops anything being posted.
                    if ((row["Nominal_ID"] == null) || (row["Nominal_ID"] == System.DBNull.Value) || (row["Nominal_ID"].ToString() == ""))
                    {
                        errors = true;
                        System.Windows.Forms.MessageBox.Show("Line " + row["Item_No"].ToString() + " is missing a Nominal ID!");
                        break; //don't bother checking other lines, since we're doing errors here
                    }

                    // A line coded to the default prepayment nominal needs at least one prepayment
                    // record.
                    if (row["Nominal_ID"].ToString() == this.defaultPrepaymentNLID)
                    {
                        // If the count query throws, the failure is ignored and the line goes
                        // through as though it passed.
                        try
                        {
                            object record_prepayment_count = this.purchaseSession.ExecuteScalar("SELECT COUNT(*) FROM tblPurchaseOrderPrePayments WHERE POD_ID = " + row["Detail_ID"].ToString());
                            if ((record_prepayment_count == null) || (System.Convert.ToInt32(record_prepayment_count) == 0))
                            {
                                errors = true;
                                System.Windows.Forms.MessageBox.Show("Line " + row["Item_No"].ToString() + " is missing a Prepayment details!");
                                break; //don't bother checking other lines, since we're doing errors here
                            }
                        }
                        catch
                        {
                        }
                    }

                    // After a break errors is already true, so this test only matters for lines
                    // reached before any failure.
                    if (!errors)
                    {
                        double row_VAT = 0;
                        double row_Net = 0;
                        double row_Gross = 0;
                        double row_Qty = 0;

                        // The Sel_ values come from calcCostColumns; any value that does not parse
                        // stays 0.
                        double.TryParse(row["Sel_Qty"].ToString(), out row_Qty);

                        if (row["Sel_Net"] != null)
                            double.TryParse(row["Sel_Net"].ToString(), out row_Net);

                        if (row["Sel_Vat"] != null)
                            double.TryParse(row["Sel_Vat"].ToString(), out row_VAT);

                        if (row["Sel_Gross"] != null)
                            double.TryParse(row["Sel_Gross"].ToString(), out row_Gross);


                        // Each selected line adds two rows, net then VAT; the net row's posting
                        // account comes later from each delivery's NL_ID.
                        System.Data.DataRow recordRow = recordsToPost.NewRow();
                        recordRow["POD_ID"] = row["Detail_ID"];
                        recordRow["Line_No"] = row["Item_No"];
                        recordRow["PO_No"] = this.currentPurchaseOrderHeader.PO_ID;
                        recordRow["Description"] = row["Description"];

                        //net line
                        recordRow["VAT_Code"] = row["VAT_Code"];
                        recordRow["NL_Description"] = row["Nominal_Description"];
                        recordRow["Qty"] = row_Qty;
                        recordRow["Value"] = 0;

                        recordRow["Analysis_Code"] = row["Analysis_Code"];
                        recordRow["Row_Type"] = "N";
                        recordRow["Net"] = row_Net;

                        // Value ends up holding the net amount, replacing the 0 set above.
                        recordRow["Value"] = row_Net;
                        recordRow["Select_Deliveries"] = ">>>>";

                        // Net rows start with Qty_OK false, while VAT and gross rows start true.
                        recordRow["Qty_OK"] = false;
                        recordRow["Multiple_Qty"] = false;
                        recordsToPost.Rows.Add(recordRow);

                        //vat line
                        recordRow = recordsToPost.NewRow();
                        recordRow["POD_ID"] = row["Detail_ID"];
                        recordRow["Line_No"] = row["Item_No"];
                        recordRow["PO_No"] = this.currentPurchaseOrderHeader.PO_ID;
                        recordRow["Description"] = row["Description"];

                        recordRow["Nominal_ID"] = vatControlAccountSetting.StringValue;
                        recordRow["NL_Description"] = vatControlAccountDescription;

                        recordRow["VAT_Code"] = row["VAT_Code"];
                        recordRow["Qty"] = row_Qty;
                        recordRow["Value"] = 0;

                        recordRow["Row_Type"] = "V";

                        recordRow["Analysis_Code"] = row["Analysis_Code"];
                        recordRow["Qty_OK"] = true;
                        recordRow["Multiple_Qty"] = false;
                        recordRow["VAT"] = row_VAT;
                        recordRow["Value"] = row_VAT;

                        recordsToPost.Rows.Add(recordRow);

                        // Running total for the gross row; for example net 100 with VAT 20 adds
                        // 120.
                        totalValue = totalValue + row_Net + row_VAT;
                    }
                }
            }

            // The gross total goes to the purchase ledger control account read from the global
            // settings.
            Database_Objects.tblGlobalSettings purchaseConrolAccountSetting = XpoSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("Purchase Ledger Control Account");

            //create the totals line - purchase ledger control account
            System.Data.DataRow totalsRow = recordsToPost.NewRow();
            totalsRow["POD_ID"] = 0;
            totalsRow["Line_No"] = 0;
            totalsRow["PO_No"] = this.currentPurchaseOrderHeader.PO_ID;
            totalsRow["Description"] = "";
            totalsRow["Nominal_ID"] = purchaseConrolAccountSetting.StringValue;
            totalsRow["NL_Description"] = NORNEREN.CommonCode.Common.getNominalDescription(purchaseConrolAccountSetting.StringValue, out isControlAccount);
            totalsRow["Row_Type"] = "G"; //gross
            totalsRow["Value"] = 0;
            totalsRow["Qty_OK"] = true;
            totalsRow["Multiple_Qty"] = false;

            // Stored negative so that all rows sum to zero; lines of 100 + 20 and 50 + 10 give
            // -180.
            totalsRow["Value"] = totalValue * -1;

            recordsToPost.Rows.Add(totalsRow);

            // The popup shows and works on this same table, so anything it changes in these rows
            // is what gets posted.
            popup.dtRecordsToPost = recordsToPost;
            popup.gridControl1.DataSource = recordsToPost;
            popup.roundValuesToTwoDecimalPlaces();
            popup.companyNo = this.currentPurchaseOrderHeader.Company_No;
            // Modal; afterwards posted, reference, date, dueDate, creditNote, the hold fields and
            // dtDeliverys are read from the popup.
            popup.ShowDialog();

            if (popup.posted && !errors)
            {
                //create Net and VAT posting records
                foreach (System.Data.DataRow row in recordsToPost.Rows)
                {
                    // get ordered qty
                    double line_qty = 0;
                    // Qty holds the line's Sel_Qty and is used to turn the net value into a unit
                    // value.
                    double.TryParse(row["Qty"].ToString(), out line_qty);


                    // A net row is posted once for each of its deliveries in the popup's delivery
                    // table, split by invoicing quantity.
                    if (row["Row_Type"].ToString() == "N")
                    {
                        if (row["Net"] != System.DBNull.Value)
                        {
                            foreach (System.Data.DataRow delivery in popup.dtDeliverys.Select("POD_ID = " + row["POD_ID"].ToString()))
                            {
                                // Deliveries with no quantity being invoiced get no transaction
                                // and keep their delivery note unchanged.
                                if (System.Convert.ToDouble(delivery["Invoicing_Qty"]) == 0)
                                {
                                    continue;
                                }

                                Database_Objects.tblNominalTransactions temp_record = new Database_Objects.tblNominalTransactions(XpoSession);
                                temp_record.Company_Contact_Personnel = "Company";
                                temp_record.Company_Contact_Personnel_ID = this.currentPurchaseOrderHeader.Company_No;
                                temp_record.Description = row["Description"].ToString();
                                temp_record.Reference = popup.reference;
                                temp_record.Purchase_Order_Detail_ID = System.Convert.ToInt32(row["POD_ID"].ToString());
                                temp_record.Purchase_Order_ID = this.currentPurchaseOrderHeader.PO_ID;
                                temp_record.Date = popup.date.Date;

                                // posting is for the unit value, so devide by the unit trand qty to get posting value
                                double unit_net_value = System.Convert.ToDouble(row["Value"]) / line_qty;
                                temp_record.Value = System.Convert.ToDouble(delivery["Invoicing_Qty"]) * unit_net_value;

                                temp_record.VAT_Code = System.Convert.ToInt32(row["VAT_Code"].ToString());
                                // The account comes from the delivery, so deliveries on the same
                                // line can post to different nominals.
                                temp_record.Account_ID = delivery["NL_ID"].ToString();

                                temp_record.Cost_Centre = delivery["Cost_Centre1"].ToString();

                                // PI marks an invoice and PC a credit note; the value's sign is
                                // not changed for a credit note.
                                if (!popup.creditNote)
                                {
                                    temp_record.Type = "PI";
                                }
                                else
                                {
                                    temp_record.Type = "PC";
                                }

                                temp_record.Date_Entered = System.DateTime.Now;
                                temp_record.Input_By = System.Convert.ToInt32(NORNEREN.frmShell.User_ID);
                                temp_record.Invoice_Qty = System.Convert.ToDouble(delivery["Invoicing_Qty"]);
                                temp_record.Due_Date = popup.dueDate;
                                temp_record.Analysis_Code = row["Analysis_Code"].ToString();
                                temp_record.Save();

                                // Adds the invoiced quantity to the detail's running Invoice_Qty
                                // straight away through purchaseSession, once per delivery.
                                this.purchaseSession.ExecuteNonQuery("UPDATE tblPurchaseOrderDetails SET Invoice_Qty = Invoice_Qty + " + System.Convert.ToDouble(delivery["Invoicing_Qty"]).ToString() + " WHERE Detail_ID = " + row["POD_ID"].ToString());

                                // The delivery's ID is cast to int to look up its delivery note
                                // record.
                                Database_Objects.tblPurchaseOrderDeliveryNoteDetails deliveryNote = this.purchaseSession.GetObjectByKey<Database_Objects.tblPurchaseOrderDeliveryNoteDetails>((int)delivery["ID"]);
                                if (deliveryNote != null)
                                {
                                    deliveryNote.Invoiced = true;
                                    deliveryNote.NT_ID = temp_record.ID;

                                    // A partly invoiced delivery note is split: received 10 with 4
                                    // invoiced leaves the original at 4, invoiced and linked to
                                    // this transaction, and a new record holding the other 6.
                                    if (System.Convert.ToDouble(delivery["Invoicing_Qty"]) != deliveryNote.Qty_Received)
                                    {
                                        Database_Objects.tblPurchaseOrderDeliveryNoteDetails newDeliveryNoteRecord = new Database_Objects.tblPurchaseOrderDeliveryNoteDetails(XpoSession);
                                        newDeliveryNoteRecord.C_Of_A_No = deliveryNote.C_Of_A_No;
                                        newDeliveryNoteRecord.C_Of_A_Stored = deliveryNote.C_Of_A_Stored;
                                        newDeliveryNoteRecord.C_of_C_No = deliveryNote.C_of_C_No;
                                        newDeliveryNoteRecord.C_of_C_Not_Available = deliveryNote.C_of_C_Not_Available;
                                        newDeliveryNoteRecord.C_Of_C_Stored = deliveryNote.C_Of_C_Stored;
                                        newDeliveryNoteRecord.Date_Received = deliveryNote.Date_Received;
                                        newDeliveryNoteRecord.Delivery_Note_No = deliveryNote.Delivery_Note_No;
                                        newDeliveryNoteRecord.Ordered_For = deliveryNote.Ordered_For;
                                        newDeliveryNoteRecord.Packing_Note_Stored = deliveryNote.Packing_Note_Stored;
                                        newDeliveryNoteRecord.POD_ID = deliveryNote.POD_ID;
                                        newDeliveryNoteRecord.PRO_ID = deliveryNote.PRO_ID;
                                        // The new record keeps the uninvoiced remainder; Invoiced
                                        // is not copied, so it starts with the record's default.
                                        newDeliveryNoteRecord.Qty_Received = deliveryNote.Qty_Received - System.Convert.ToDouble(delivery["Invoicing_Qty"]);
                                        newDeliveryNoteRecord.Stock_Transaction_Exists = deliveryNote.Stock_Transaction_Exists;
                                        newDeliveryNoteRecord.WPE_Self_Return_Done = deliveryNote.WPE_Self_Return_Done;
                                        newDeliveryNoteRecord.Save();

                                        // Copies each link between the original note and its
                                        // required deliveries to the new record, so the remainder
                                        // stays tied to the same deliveries.
                                        using (DevExpress.Xpo.XPCollection<Database_Objects.tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails> reqDeliveryConnection = new DevExpress.Xpo.XPCollection<Database_Objects.tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails>(XpoSession))
                                        {
                                            reqDeliveryConnection.CriteriaString = "DeliveryNote = " + deliveryNote.ID.ToString();
                                            reqDeliveryConnection.Load();

                                            foreach (Database_Objects.tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails connection in reqDeliveryConnection)
                                            {
                                                Database_Objects.tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails newConnection = new Database_Objects.tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails(XpoSession);
                                                newConnection.RequieredDelivery = connection.RequieredDelivery;
                                                newConnection.DeliveryNote = newDeliveryNoteRecord;
                                                newConnection.Save();
                                            }
                                        }

                                        // Cut down only after the remainder has been computed from
                                        // the old received quantity.
                                        deliveryNote.Qty_Received = System.Convert.ToDouble(delivery["Invoicing_Qty"]);
                                    }

                                    deliveryNote.Save();
                                }
                            }
                        }
                    }

                    // A VAT row posts as one transaction for its full value, with Invoice_Qty
                    // taken from the line quantity.
                    if (row["Row_Type"].ToString() == "V")
                    {
                        if (row["VAT"] != System.DBNull.Value)
                        {
                            Database_Objects.tblNominalTransactions temp_record = new Database_Objects.tblNominalTransactions(XpoSession);

                            // With no VAT control account setting, the VAT row is reported and
                            // skipped while the other rows still post.
                            if (vatControlAccountSetting != null)
                            {
                                temp_record.Company_Contact_Personnel = "Company";
                                temp_record.Company_Contact_Personnel_ID = this.currentPurchaseOrderHeader.Company_No;
                                temp_record.Description = row["Description"].ToString();
                                temp_record.Reference = popup.reference;
                                temp_record.Purchase_Order_Detail_ID = System.Convert.ToInt32(row["POD_ID"].ToString());
                                temp_record.Purchase_Order_ID = this.currentPurchaseOrderHeader.PO_ID;
                                temp_record.Date = popup.date.Date;
                                temp_record.Account_ID = vatControlAccountSetting.StringValue;
                                temp_record.Value = System.Convert.ToDouble(row["Value"].ToString());
                                temp_record.VAT_Code = System.Convert.ToInt32(row["VAT_Code"].ToString());

                                if (!popup.creditNote)
                                {
                                    temp_record.Type = "PI";
                                }
                                else
                                {
                                    temp_record.Type = "PC";
                                }

                                temp_record.Date_Entered = System.DateTime.Now;
                                temp_record.Input_By = System.Convert.ToInt32(NORNEREN.frmShell.User_ID);
                                temp_record.Invoice_Qty = line_qty;
                                temp_record.Analysis_Code = row["Analysis_Code"].ToString();
                                temp_record.Save();
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("VAT Input Control Account not set in 'Accounting - System Settings'! VAT record not posted!");
                            }
                        }
                    }
                }

                //create gross transaction
                {
                    Database_Objects.tblNominalTransactions temp_record = new Database_Objects.tblNominalTransactions(XpoSession);

                    // The last row is the gross row because it was added after all the line rows.
                    System.Data.DataRow postedHeader = recordsToPost.Rows[recordsToPost.Rows.Count - 1];
                    Database_Objects.tblNominalTransactions oldGross = null;

                    if (purchaseConrolAccountSetting != null)
                    {
                        // Looks for an earlier PI gross on the same control account, reference and
                        // supplier; if one is found its value is folded into the new record and
                        // the old one is deleted, leaving one gross per reference. Example: old
                        // -120 plus new -60 gives -180.
                        object oldGrossID = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 ID FROM tblNominalTransactions WHERE Type = 'PI' AND Account_ID = '" + (purchaseConrolAccountSetting.StringValue ?? "").Replace("'", "''") + "' AND Reference = '" + (popup.reference ?? "").Replace("'", "''") + "' AND Company_Contact_Personnel = 'Company' AND Company_Contact_Personnel_ID = " + this.currentPurchaseOrderHeader.Company_No.ToString());
                        if ((oldGrossID != null) && ((int)oldGrossID > 0))
                        {
                            oldGross = XpoSession.GetObjectByKey<Database_Objects.tblNominalTransactions>((int)oldGrossID);
                        }

                        temp_record.Company_Contact_Personnel = "Company";
                        temp_record.Company_Contact_Personnel_ID = this.currentPurchaseOrderHeader.Company_No;
                        temp_record.Reference = popup.reference;
                        temp_record.Purchase_Order_ID = this.currentPurchaseOrderHeader.PO_ID;
                        temp_record.Date = popup.date.Date;
                        temp_record.Account_ID = purchaseConrolAccountSetting.StringValue;
                        // Set to PI first and then chosen again below by the credit note flag.
                        temp_record.Type = "PI";

                        if (!popup.creditNote)
                        {
                            temp_record.Type = "PI";
                            // Both branches copy the gross row's value unchanged; only Type
                            // differs.
                            temp_record.Value = System.Convert.ToDouble(postedHeader["Value"]);
                        }
                        else
                        {
                            temp_record.Type = "PC";
                            temp_record.Value = System.Convert.ToDouble(postedHeader["Value"]);
                        }

                        if (oldGross != null)
                        {
                            temp_record.Value = temp_record.Value + oldGross.Value;
                        }

                        temp_record.Date_Entered = System.DateTime.Now;
                        temp_record.Input_By = System.Convert.ToInt32(NORNEREN.frmShell.User_ID);
                        temp_record.Invoice_On_Hold = popup.on_hold;
                        temp_record.Reason_On_Hold = popup.reason_on_hold;
                        temp_record.Payable_By_SO = popup.payableBySO;
                        // The gross due date is worked out from the supplier and the posting date,
                        // unlike the net records, which take the popup's dueDate.
                        temp_record.Due_Date = NORNEREN.CommonCode.Common.getPurchaseInvoiceDueDate(this.currentPurchaseOrderHeader.Company_No, popup.date.Date);
                        temp_record.Save();

                        // The old gross is deleted only after the merged record has been saved.
                        if (oldGross != null)
                        {
                            oldGross.Delete();
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Purchase Ledger Control Account not set in 'Accounting - System Settings'! Gross record not posted!");
                    }
                }

                NORNEREN.frmAccounting.frmPostComplete postCompleteDialog = new NORNEREN.frmAccounting.frmPostComplete();
                postCompleteDialog.ShowDialog();
                postCompleteDialog.Dispose();

                // Reloading shows the updated invoiced quantities and delivery notes.
                this.loadRecord(this.currentPurchaseOrderHeader.PO_ID.ToString());
            }
        }

        /// <summary>
        /// Works out a line's selected net, VAT and gross from Sel_Qty and the invoice unit value;
        /// btnPost_Click later reads these three columns when it builds the posting rows.
        /// </summary>
        private void calcCostColumns(System.Data.DataRow row)
        {
            double sel_qty = 0;
            double sel_net = 0;
            double order_qty = 0;
            double unit_price = 0;
            double invoice_unit_value = 0;
            int vat_code = 0;
            double sel_vat = 0;

            double.TryParse(row["Sel_Qty"].ToString(), out sel_qty);
            double.TryParse(row["Order_Qty"].ToString(), out order_qty);
            double.TryParse(row["Unit_Price"].ToString(), out unit_price);
            double.TryParse(row["Invoice_Unit_Value"].ToString(), out invoice_unit_value);

            // A missing or zero invoice unit value falls back to the order's unit price, and that
            // default is saved to the line right away.
            if (invoice_unit_value == 0)
            {
                row["Invoice_Unit_Value"] = unit_price;
                invoice_unit_value = unit_price;

                this.saveCostigLineItem(row);
            }

            // Rounded to four places with halves away from zero; for example 1.23456 × 1 gives
            // 1.2346, and 2.5 × 3 gives 7.5.
            sel_net = System.Math.Round(invoice_unit_value * sel_qty, 4, System.MidpointRounding.AwayFromZero);
            row["Sel_Net"] = sel_net;

            int.TryParse(row["VAT_Code"].ToString(), out vat_code);
            // VAT is worked out from the line's VAT code and the rounded net; a code that does not
            // parse is passed as 0.
            sel_vat = NORNEREN.frmPurchasing.purchasingCode.calculateVAT(vat_code, sel_net);
            row["Sel_Vat"] = sel_vat;
            // Gross is net plus VAT, rounded the same way as the net.
            row["Sel_Gross"] = System.Math.Round(sel_net + sel_vat, 4, System.MidpointRounding.AwayFromZero);
        }
    }
}
