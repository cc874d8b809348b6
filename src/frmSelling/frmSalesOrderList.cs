/*
 * Lists sales order lines in a read-only grid, one row per order detail joined to its header, its
 * invoice-to company, its nominal account and its newest top-level production order. Loading is
 * driven by a ReusableGridSearch bar, which is given BuildBaseFilter and LoadForSearch as
 * callbacks. BuildBaseFilter turns the bottom-panel radio buttons and the customer and contact
 * pickers into a WHERE fragment with SqlParameters. LoadForSearch runs the SELECT into the shared
 * DataTable dt and then fills the computed columns row by row. The first load happens when the
 * form is shown, after the saved grid layout is restored, and Refresh loads again; double-clicks
 * and context menu entries open related forms for the focused line.
 */
using NORNEREN.Common_Code;
using NORNEREN.CommonCode;
using NORNEREN.Components;
using NORNEREN.frmInvoicing;
using NORNEREN;
using NORNEREN.frmPlanning;
using NORNEREN.frmPurchasing;
using NORNEREN.frmQuoting;
using NORNEREN.RalvimexCustomForms;
using Database_Objects;
using DevExpress.Xpo;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace NORNEREN.frmSelling
{
    public partial class frmSalesOrderList : Form
    {
        /// <summary>
        /// Set once in the constructor from the current user's permission. When it is false,
        /// BuildBaseFilter adds a clause that drops orders whose header Private flag is set.
        /// </summary>
        bool allowPrivate = false;

        public frmSalesOrderList()
        {
            InitializeComponent();
            // These columns must exist in dt before it becomes the grid's DataSource, so that the
            // Files, Base (*), M/U (%) and PRO ID grid columns have something to bind to. Fill
            // later adds the query's own columns next to them, and LoadForSearch writes the
            // computed values into them for each row.
            dt.Columns.Add("itemsFiles", typeof(string));
            dt.Columns.Add("itemsBaseOrigin", typeof(double));
            dt.Columns.Add("itemsNominalDescription", typeof(string));
            dt.Columns.Add("itemsDiscount", typeof(double));
            dt.Columns.Add("PRO_ID", typeof(int));
            gridControl1.DataSource = dt;
            // Replaces the session made by the field initializer with one on the default XPO
            // connection string. getDeliveryDates reads through this session.
            salesSession = new Session();
            salesSession.ConnectionString = XpoDefault.ConnectionString;

            // This must come after dt is bound to gridControl1, because the search bar is built
            // around the grid, the view and the same DataTable.
            InitSearchBar();

            // Creates the permission entry if it is not there yet, then reads the current user's
            // value for it. Only that value is kept, so a change to the permission takes effect
            // when a new form is opened.
            CommonCode.Common.checkPermissionsExists("frmSalesOrdersAllowUserPrivateAccess", "frmSalesOrdersAllowUserPrivateAccess", "E", "Allow user to see Private marked Sales Orders.");
            allowPrivate = CommonCode.Common.getUserPermissionValue("frmSalesOrdersAllowUserPrivateAccess", "frmSalesOrdersAllowUserPrivateAccess");
        }

        private void frmPurchaseOrderList_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The single table behind the grid. Each load clears its rows and fills them again, so the
        /// grid always shows the result of the latest query.
        /// </summary>
        DataTable dt = new DataTable();
        Session salesSession = new Session();

        #region Search Bar

        /// <summary>
        /// Created in InitSearchBar. loadRecords and the Shown handler check it for null before
        /// using it.
        /// </summary>
        ReusableGridSearch searchList;

        /// <summary>
        /// Maps grid field names, matched without regard to case, to the table-qualified SQL
        /// expressions the search bar may filter on, with the kind of match for each (free text,
        /// numeric, date or scoped). The table names here must match the FROM clause in
        /// LoadForSearch and CountFrom, or a search on that field produces SQL that refers to a
        /// table not in the query. PRO refers to the OUTER APPLY alias, not to a real table.
        /// </summary>
        private static readonly Dictionary<string, SearchableColumn> SearchableColumns = new Dictionary<string, SearchableColumn>(StringComparer.OrdinalIgnoreCase)
        {
            // Order Header
            { "SO_ID",                  SearchableColumn.FreeText(SearchableColumn.AsText("tblSalesOrderDetails.SO_ID")) },
            { "Detail_ID",              SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderDetails.Detail_ID")) },
            { "PRO_ID",                 SearchableColumn.FreeText(SearchableColumn.AsText("PRO.PRO_ID")) },
            { "Line_No",                SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderDetails.Line_No")) },
            { "PO_No",                  SearchableColumn.FreeText("tblSalesOrderHeaders.PO_No") },
            { "PO_Item_No",             SearchableColumn.FreeText("tblSalesOrderDetails.PO_Item_No") },
            { "Reference",              SearchableColumn.FreeText("tblSalesOrderHeaders.Reference") },
            { "External_Reference",     SearchableColumn.FreeText("tblSalesOrderDetails.External_Reference") },
            { "Company_Name",           SearchableColumn.FreeText("tblCompanies.Company_Name") },
            // Line
            { "Product_Code",           SearchableColumn.FreeText("tblSalesOrderDetails.Product_Code") },
            { "Issue_Level",            SearchableColumn.FreeText("tblSalesOrderDetails.Issue_Level") },
            { "Description",            SearchableColumn.FreeText("tblSalesOrderDetails.Description") },
            { "Section_Header",         SearchableColumn.FreeText("tblSalesOrderDetails.Section_Header") },
            { "Internal_Notes",         SearchableColumn.FreeText("tblSalesOrderDetails.Internal_Notes") },
            { "External_Notes",         SearchableColumn.FreeText("tblSalesOrderDetails.External_Notes") },
            { "QA_Notes",               SearchableColumn.FreeText("tblSalesOrderDetails.QA_Notes") },
            { "Nominal_Description",    SearchableColumn.FreeText("tblNominalAccounts.Description") },
            // Numeric
            { "Qty",                    SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderDetails.Qty")) },
            { "Base_Price",             SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderDetails.Base_Price")) },
            { "Unit_Price",             SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderDetails.Unit_Price")) },
            { "Net_Price",              SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderDetails.Net_Price")) },
            { "VAT_Amount",             SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderDetails.VAT_Amount")) },
            { "Gross_Value",            SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderDetails.Gross_Value")) },
            { "Conversion_Rate",        SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderHeaders.Conversion_Rate")) },
            { "InvoiceTo_ID",           SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderHeaders.InvoiceTo_ID")) },
            { "Nominal_ID",             SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderDetails.Nominal_ID")) },
            { "VAT_Code",               SearchableColumn.Numeric(SearchableColumn.AsText("tblSalesOrderDetails.VAT_Code")) },
            // Date
            { "SO_Date",                SearchableColumn.Date("tblSalesOrderHeaders.SO_Date") },
            // Scoped
            { "InvoiceTo_Type",         SearchableColumn.Scoped("tblSalesOrderHeaders.InvoiceTo_Type") },
            { "Currency",               SearchableColumn.Scoped("tblSalesOrderHeaders.Currency") },
            { "UOM",                    SearchableColumn.Scoped("tblSalesOrderDetails.UOM") },
            { "Status",                 SearchableColumn.Scoped("tblSalesOrderDetails.Status") },
            { "Cancelled",              SearchableColumn.Scoped(SearchableColumn.AsYesNo("tblSalesOrderDetails.Cancelled")) },
            { "TBA",                    SearchableColumn.Scoped(SearchableColumn.AsYesNo("tblSalesOrderDetails.TBA")) },
            { "Free_Issue_Material",    SearchableColumn.Scoped(SearchableColumn.AsYesNo("tblSalesOrderDetails.Free_Issue_Material")) },
            { "Hide",                   SearchableColumn.Scoped(SearchableColumn.AsYesNo("tblSalesOrderDetails.Hide")) },
        };

        /// <summary>
        /// Extra names for some keys of SearchableColumns, also matched without regard to case,
        /// passed to the search bar as its Aliases.
        /// </summary>
        private static readonly Dictionary<string, string[]> SearchFieldAliases = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "Company_Name",       new[] { "customer", "customer_name"   } },
            { "InvoiceTo_Type",     new[] { "customer_type"               } },
            { "Issue_Level",        new[] { "issue_level"                 } },
            { "Line_No",            new[] { "line_no", "item_no"          } },
            { "External_Reference", new[] { "external_reference"          } },
            { "Cancelled",          new[] { "cancelled"                   } },
            { "Free_Issue_Material",new[] { "free_issue"                  } },
            { "Hide",               new[] { "hidden"                      } },
        };

        private void InitSearchBar()
        {
            // The panel is 29 pixels high and docked to the top. SendToBack puts it first in
            // docking order, so it takes the top strip and the filled grid takes the space below
            // it.
            var searchBar = new Panel { Dock = DockStyle.Top, Height = 29 };
            this.Controls.Add(searchBar);
            searchBar.SendToBack();

            // CountFrom repeats the FROM and joins of LoadForSearch, so that a column name the
            // search bar uses in its WHERE clause resolves the same way in the count query.
            searchList = new ReusableGridSearch(gridView1, gridControl1, dt)
            {
                ListName = "sales orders",
                Columns = SearchableColumns,
                Aliases = SearchFieldAliases,
                BaseFilter = BuildBaseFilter,
                LoadRecords = LoadForSearch,
                // Row count uses the same joins as the search query.
                CountFrom = "tblSalesOrderDetails "
                          + "OUTER APPLY (SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE SO_Detail_ID = tblSalesOrderDetails.Detail_ID "
                          + "AND (sub_PRO_ID IS NULL OR sub_PRO_ID = 0) ORDER BY PRO_ID DESC) AS PRO "
                          + "INNER JOIN tblSalesOrderHeaders ON tblSalesOrderDetails.SO_ID = tblSalesOrderHeaders.SO_ID "
                          + "LEFT JOIN tblCompanies ON tblSalesOrderHeaders.InvoiceTo_ID = tblCompanies.Company_ID "
                          + "LEFT JOIN tblNominalAccounts ON tblSalesOrderDetails.Nominal_ID = tblNominalAccounts.Nominal_ID ",
                PollIntervalMs = 0,
            };
            // Attach puts the search controls into the new panel. AddExportMenu adds its entries
            // to the same context menu the grid uses for line actions.
            searchList.Attach(searchBar);
            searchList.AddExportMenu(contextMenuStrip1);
        }

        // Filter from the bottom panel selections, applied on every query on top of the user's search text.
        private string BuildBaseFilter(List<SqlParameter> args)
        {
            // Each checked option adds one condition ending in "AND ", and the last "AND " is cut
            // off at the end. For example, with Authorised and Not Cancelled checked and
            // allowPrivate true, the result is "SO_Authorised = 1 AND
            // ISNULL(tblSalesOrderDetails.Cancelled,0) = 0". The "All (Clear Filter)" buttons add
            // nothing.
            string filter = "";
            // An order counts as transmitted when at least one tblTransmissionTransactions row
            // with object type SalesOrder refers to its SO_ID, and as not transmitted when there
            // is none. These two buttons share groupBox2, so at most one of the two clauses is
            // added.
            filter += rbTransmitted.Checked ? "(SELECT COUNT(*) FROM tblTransmissionTransactions WHERE Transmission_Object = 'SalesOrder' AND Transmission_Object_ID = tblSalesOrderHeaders.SO_ID) > 0 AND " : "";
            filter += rbNotTransmitted.Checked ? "(SELECT COUNT(*) FROM tblTransmissionTransactions WHERE Transmission_Object = 'SalesOrder' AND Transmission_Object_ID = tblSalesOrderHeaders.SO_ID) = 0 AND " : "";
            filter += rbAuthorised.Checked ? "SO_Authorised = 1 AND " : "";
            filter += rbNotAuthorised.Checked ? "SO_Authorised = 0 AND " : "";

            // The Tag holds the id chosen in btnSelectCustomer_Click. When it is set, rows must
            // match both the type and the id exactly. The type comes from the current cmbCCP text
            // at query time, not the text it had when the customer was picked. A Tag that does not
            // parse gives id 0.
            if (txtCustomer.Tag != null)
            {
                filter += "InvoiceTo_Type = @InvoiceToType AND InvoiceTo_ID = @InvoiceToId AND ";
                args.Add(new SqlParameter("@InvoiceToType", SqlDbType.NVarChar, 50) { Value = cmbCCP.Text });
                int.TryParse(Convert.ToString(txtCustomer.Tag), out int custId);
                args.Add(new SqlParameter("@InvoiceToId", SqlDbType.Int) { Value = custId });
            }
            else if (txtCustomer.Text.Trim() != "")
            {
                // Without a picked id, any text does a contains match on the company name, so
                // "acme" becomes the parameter "%acme%". The value goes in as a parameter, not
                // into the SQL text.
                filter += "Company_Name LIKE @CustomerName AND ";
                args.Add(new SqlParameter("@CustomerName", SqlDbType.NVarChar, 200) { Value = "%" + txtCustomer.Text.Trim() + "%" });
            }

            // Only the Tag set by btnSelectEstimator_Click drives this filter. Typing into
            // txtEstimator alone does not change the query.
            if (txtEstimator.Tag != null)
            {
                filter += "Internal_Contact = @InternalContact AND ";
                int.TryParse(Convert.ToString(txtEstimator.Tag), out int estId);
                args.Add(new SqlParameter("@InternalContact", SqlDbType.Int) { Value = estId });
            }

            // The status buttons all sit in gbFilterByStatus, so at most one of them is checked.
            // Each one maps to an exact status code or a prefix pattern; Not Started matches an
            // empty status. The colours of these buttons match the row colours set in
            // gridView1_RowStyle.
            filter += rbNotStarted.Checked ? "Status = '' AND " : "";
            filter += rbRoutingStarted.Checked ? "Status = 'RA' AND " : "";
            filter += rbMasterRouting.Checked ? "Status = 'MR' AND " : "";
            filter += rbRoutingComplete.Checked ? "Status = 'C' AND " : "";
            filter += rbPending.Checked ? "Status = 'pending' AND " : "";
            filter += rbInproduction.Checked ? "Status = 'in-production' AND " : "";
            filter += rbReadyToDespatch.Checked ? "Status Like 'ready %' AND " : "";
            filter += rbDespatched.Checked ? "(Status LIKE 'Des%' OR Status LIKE 'Del%')  AND " : "";
            filter += rbPartDesp.Checked ? "Status Like 'P/%' AND " : "";
            filter += rbNowDesp.Checked ? "Status Like 'Now %' AND " : "";
            // These buttons live in groupBox3. ISNULL treats a NULL Cancelled flag as not
            // cancelled, so such lines appear under Not Cancelled.
            filter += rbCancelled.Checked ? "ISNULL(tblSalesOrderDetails.Cancelled, 0) = 1 AND " : "";
            filter += rbNotCancelled.Checked ? "ISNULL(tblSalesOrderDetails.Cancelled,0) = 0 AND " : "";
            // Hide Despatched is also in gbFilterByStatus and is checked by default. It drops
            // every status that starts with Des or Del, which are the same prefixes the Despatched
            // button selects.
            filter += rbHideDespatched.Checked ? "(Status NOT LIKE 'Des%' AND Status NOT LIKE 'Del%')  AND " : "";
            // A NULL Private flag counts as not private, so those orders stay visible without the
            // permission.
            filter += !allowPrivate ? "ISNULL(tblSalesOrderHeaders.Private,0) = 0 AND " : "";

            if (filter.EndsWith("AND "))
            {
                // Removes the final four characters, which are the trailing "AND " of the last
                // condition added.
                filter = filter.Substring(0, filter.Length - 4);
            }
            return filter;
        }

        private void loadRecords()
        {
            // This is reached from the Shown handler and from Refresh. Reload hands the work to
            // the search bar, which was wired to BuildBaseFilter and LoadForSearch in
            // InitSearchBar.
            if (searchList == null) return;
            searchList.Reload();
        }

        // Search provider - runs the sales order list SELECT with the supplied WHERE and an optional TOP limit,
        // then fills the computed columns (contact names, base in currency, mark-up, file counts).
        private void LoadForSearch(string whereClause, SqlParameter[] parameters, int topLimit)
        {
            // The query runs on the UI thread, so DoEvents lets the loading label paint before the
            // form blocks.
            label1.Visible = true;
            Application.DoEvents();

            // With Hide Despatched, a derived table sums Qty per line over the required-delivery
            // rows whose SI_ID is 0 and whose Qty is positive. Qty_Outstanding falls back to the
            // full line Qty when no such row exists. For example, a line of 10 with two qualifying
            // delivery rows of 3 and 2 shows 5, and a line with no rows shows 10.
            string calc = rbHideDespatched.Checked ? ", ISNULL(PendingDeliveries.Pending_Qty_Sum, tblSalesOrderDetails.Qty) as Qty_Outstanding" : "";
            string pendJoin = rbHideDespatched.Checked
                ? " LEFT JOIN (SELECT SOD_ID, SUM(Qty) AS Pending_Qty_Sum FROM tblSalesOrderRequiredDeliveries WHERE SI_ID = 0 AND Qty > 0 GROUP BY SOD_ID) AS PendingDeliveries ON PendingDeliveries.SOD_ID = tblSalesOrderDetails.Detail_ID"
                : "";
            // With Part Despatched, the single Date_Required subquery is replaced by an inner join
            // on every required-delivery row. A line with three delivery rows then appears three
            // times, each with its own date and RD_Qty, and is sorted by date within the line.
            // Lines that have no delivery rows drop out of the result.
            string reqDatesSub = rbPartDesp.Checked
                ? ""
                : ", (SELECT TOP 1 Date_Required FROM tblSalesOrderRequiredDeliveries WHERE SOD_ID = tblSalesOrderDetails.Detail_ID) as Date_Required";
            string partDespSel = rbPartDesp.Checked ? ", RD.Date_Required, RD.Qty as RD_Qty" : "";
            string partDespJoin = rbPartDesp.Checked
                ? " INNER JOIN tblSalesOrderRequiredDeliveries RD ON RD.SOD_ID = tblSalesOrderDetails.Detail_ID"
                : "";
            string partDespOrderExtra = rbPartDesp.Checked ? ", RD.Date_Required ASC" : "";

            // A topLimit of 0 means the load has no row limit.
            string topClause = topLimit > 0 ? "TOP " + topLimit + " " : "";

            // The Files count matches attachments whose reference is Product_Code + '/' +
            // Issue_Level with type Product. The Files double-click passes that same key to
            // frmAttachments. SOAs is always the constant 0, which is the value
            // gridView1_RowCellStyle tests. The OUTER APPLY keeps the highest PRO_ID among the
            // line's production orders whose sub_PRO_ID is NULL or 0, and gives NULL when there is
            // none.
            string query = "SELECT " + topClause + "tblSalesOrderDetails.*,tblSalesOrderHeaders.*, PRO.PRO_ID, tblCompanies.Company_Name, tblNominalAccounts.Description as Nominal_Description" + reqDatesSub + partDespSel + ", (SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = tblSalesOrderDetails.Product_Code + '/' + tblSalesOrderDetails.Issue_Level AND Attachment_Type = 'Product') as Files, 0 as SOAs" + calc
                         + " FROM tblSalesOrderDetails"
                         + " OUTER APPLY (SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE SO_Detail_ID = tblSalesOrderDetails.Detail_ID AND (sub_PRO_ID IS NULL OR sub_PRO_ID = 0) ORDER BY PRO_ID DESC) AS PRO "
                         + " INNER JOIN tblSalesOrderHeaders ON tblSalesOrderDetails.SO_ID = tblSalesOrderHeaders.SO_ID"
                         + " LEFT JOIN tblCompanies ON tblSalesOrderHeaders.InvoiceTo_ID = tblCompanies.Company_ID"
                         + " LEFT JOIN tblNominalAccounts ON tblSalesOrderDetails.Nominal_ID = tblNominalAccounts.Nominal_ID"
                         + pendJoin
                         + partDespJoin
                         + " WHERE " + whereClause
                         + " ORDER BY tblSalesOrderDetails.SO_ID DESC, tblSalesOrderDetails.Line_No ASC" + partDespOrderExtra;

            using (SqlConnection cnn = new SqlConnection(XpoDefault.ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(query, cnn))
                {
                    // Allows up to 300 seconds for the query before the command times out.
                    cmd.CommandTimeout = 300;
                    // Each parameter is copied into a new SqlParameter, because an SqlParameter
                    // can belong to only one parameter collection. Adding the caller's instances
                    // directly would tie them to this command.
                    foreach (var p in parameters)
                        cmd.Parameters.Add(new SqlParameter(p.ParameterName, p.SqlDbType, p.Size) { Value = p.Value });
                    cnn.Open();
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                        // Clear removes rows but keeps the columns, including the computed ones
                        // added in the constructor. Fill then adds the new rows.
                        dt.Clear();
                        da.Fill(dt);
                    }
                }
            }

            // Refreshes the contact data that getContactNames reads from through
            // getFormattedContactNameFromDatatable. It has to run before the row loop.
            CommonCode.Communications.refrshContactsInDatatable("");

            int rowCounter = 0;
            // Copies the rows into an array so the total is known for the progress text.
            var dtRow = dt.Rows.Cast<DataRow>().ToArray();
            foreach (DataRow row in dtRow)
            {
                getContactNames(row);
                // Base in the order currency is Base_Price × Conversion_Rate, for example 10.00 ×
                // 1.17 = 11.70. If either column is NULL, the value is left empty.
                row["itemsBaseOrigin"] = row["Base_Price"] == DBNull.Value || row["Conversion_Rate"] == DBNull.Value ? DBNull.Value : (double)row["Base_Price"] * (double)row["Conversion_Rate"];
                // Mark-up is the fraction by which the unit price exceeds the base price. For
                // example, unit 12.00 and base 10.00 give (12 − 10) / 10 = 0.2, which the P2
                // format shows as 20.00%. When either price is NULL the value is NaN and 0 is
                // stored instead.
                double Discount = row["Unit_Price"] == DBNull.Value || row["Base_Price"] == DBNull.Value ? double.NaN : ((double)row["Unit_Price"] - (double)row["Base_Price"]) / (double)row["Base_Price"];
                if (double.IsNaN(Discount))
                {
                    row["itemsDiscount"] = 0;
                }
                else
                {
                    row["itemsDiscount"] = Discount;
                }
                // Copies the attachment count into the string column that the Files grid column
                // binds to.
                row["itemsFiles"] = row["Files"].ToString();
                // Shows the outstanding quantity in place of the ordered quantity. The Hide
                // Despatched and Part Despatched buttons share a group, so at most one of these
                // two replacements runs for a load.
                if (rbHideDespatched.Checked == true)
                {
                    row["Qty"] = row["Qty_Outstanding"];
                }
                if (rbPartDesp.Checked == true)
                {
                    // Each row is a single delivery row here, so Qty shows that delivery's
                    // quantity rather than the line total.
                    row["Qty"] = row["RD_Qty"];
                }
                rowCounter++;

                // Progress only on an unlimited load.
                if (topLimit == 0 && rowCounter % 250 == 0)
                {
                    // For example, after 500 of 1234 rows the label reads "Loading Records, Please
                    // Wait... 500/1,234". DoEvents lets that text paint while the loop continues.
                    label1.Text = "Loading Records, Please Wait... " + rowCounter.ToString("N0") + "/" + dtRow.Length.ToString("N0");
                    Application.DoEvents();
                }
            }

            // Hidden again once every row has been processed.
            label1.Visible = false;
        }

        private void getContactNames(DataRow row)
        {
            // The query joins tblCompanies on InvoiceTo_ID whatever InvoiceTo_Type is, so for
            // Contact rows the joined name is overwritten with the formatted contact name. Company
            // rows keep the joined name.
            if (row["InvoiceTo_Type"].ToString() == "Contact")
            {
                row["Company_Name"] = CommonCode.Communications.getFormattedContactNameFromDatatable((int)row["InvoiceTo_ID"], false, null);
            }
        }

        private void calcLineTotals(DataRow row)
        {
            double UnitPrice = 0;
            double BasePrice = 0;
            double OrderQty = 0;
            double discountTotal = 0;
            double discountPercent = 0;
            int VATcode = 0;

            if (row["Base_Price"] != DBNull.Value) { double.TryParse(row["Base_Price"].ToString(), out BasePrice); }
            if (row["Unit_Price"] != DBNull.Value) { double.TryParse(row["Unit_Price"].ToString(), out UnitPrice); }
            if (row["Order_Qty"] != DBNull.Value) { double.TryParse(row["Order_Qty"].ToString(), out OrderQty); }
            if (row["Discount_Percent"] != DBNull.Value) { double.TryParse(row["Discount_Percent"].ToString(), out discountPercent); }
            if (row["VAT_Code"] != DBNull.Value) { int.TryParse(row["VAT_Code"].ToString(), out VATcode); }
            double subtotal = Math.Round(UnitPrice * OrderQty, 4, MidpointRounding.AwayFromZero);
            double discountTotal_notrounded = (UnitPrice - BasePrice) * OrderQty;
            row["Discount_Value"] = Math.Round(discountTotal_notrounded, 2, MidpointRounding.AwayFromZero).ToString();


            row["Line_Total"] = Math.Round(subtotal, 4, MidpointRounding.AwayFromZero).ToString();

            double VATtotal = purchasingCode.calculateVAT(VATcode, Math.Round(subtotal, 4, MidpointRounding.AwayFromZero));

            row["VAT_Total"] = Math.Round(VATtotal, 4, MidpointRounding.AwayFromZero);

            row["Gross_Total"] = Math.Round(subtotal + VATtotal, 4, MidpointRounding.AwayFromZero);

        }


        /// <summary>
        /// Summarises a line's required delivery dates for its grid cell. It returns the first date
        /// when there is one row, that date followed by "&gt;&gt;" when there are several, and
        /// "Set..." when there are none. The criteria string is built from an int, so it contains
        /// only digits.
        /// </summary>
        private string getDeliveryDates(int detailID)
        {
            XPCollection<tblSalesOrderRequiredDeliveries> PORD = new XPCollection<tblSalesOrderRequiredDeliveries>(salesSession);
            PORD.CriteriaString = "SOD_ID = " + detailID.ToString();
            using (PORD)
            {
                PORD.Load();

                if (PORD.Count == 1)
                {
                    return PORD[0].Date_Required.Date.ToShortDateString();
                }
                else if (PORD.Count > 1)
                {

                    return PORD[0].Date_Required.Date.ToShortDateString() + ">>";
                }
                else
                {
                    return "Set...";
                }
            }
        }
        #endregion

        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // The query always returns 0 for SOAs, so every loaded row gets a blue underlined PO
            // No cell. That marks it as a link to the sales order attachments opened on
            // double-click.
            if (e.Column == PO_No && gridView1.GetRowCellValue(e.RowHandle, SOAs)!= null && gridView1.GetRowCellValue(e.RowHandle, SOAs).ToString()=="0")
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Underline);
                e.Appearance.ForeColor = Color.Blue;
            }
        }



        private void frmPurchaseOrderList_Shown(object sender, EventArgs e)
        {
            // Restores the saved layout of gridView1, keyed by the grid and form names, before the
            // first load runs.
            Common_Code.DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1);

            loadRecords();
            // Puts the cursor in the search box so the user can type a search straight away.
            if (searchList != null) searchList.FocusSearchBox();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // The action depends on the focused column, and the column checks are separate ifs.
            // The focused column is a single column, so at most one branch runs per double-click.
            // The long text columns open in a read-only multi-line popup.
            if (gridView1.FocusedColumn == itemsSectionHeader  ||
                gridView1.FocusedColumn == itemsQANotes ||
                gridView1.FocusedColumn == itemsDescription  ||  
                gridView1.FocusedColumn == itemsInternalNotes  ||
                gridView1.FocusedColumn == itemsExternalNotes)
            
            {

                frmMultiLineTextPopup popup = new frmMultiLineTextPopup(false);
                popup.textBox1.Text = gridView1.FocusedValue.ToString();
                popup.ShowDialog();
                popup.Dispose();
            }

            if(gridView1.FocusedColumn == PRO_ID)
            {
                // An empty PRO_ID cell turns into "" through ToString and parses to 0, so the
                // routing form opens with ID 0 in that case.
                int ID = 0;
                Int32.TryParse(gridView1.GetFocusedRowCellValue(PRO_ID).ToString(), out ID);
                frmProductionOrderRouting2 PRO = new frmProductionOrderRouting2(ID);
                PRO.ShowDialog();

            }

            if (gridView1.FocusedColumn == itemsFiles)
            {
               
                // Uses the same Product_Code/Issue_Level key as the Files count, and shows the
                // form modelessly.
                frmAttachments popup = new frmAttachments(gridView1.GetFocusedRowCellValue(itemsProductCode).ToString() + "/" + gridView1.GetFocusedRowCellValue(itemsIssueLevel).ToString(),false,"Product","Product Attachment",false);
                popup.Show();
              
            }

            if (gridView1.FocusedColumn == PO_No)
            {
                // Opens the attachments matching "(SO-" followed by the order id and "-%", shown
                // as a dialog.
                frmAttachments popup = new frmAttachments("(SO-" + gridView1.GetFocusedRowCellValue(SO_ID).ToString() + "-%",true,"SalesOrder","Sales Order Attachment",false);
                popup.ShowDialog();
                popup.Dispose();
            }

            if (gridView1.FocusedColumn == itemsQty)
            {
               


                // Opens batch quantity details for the line's Detail_ID, widened to this form's
                // width.
                frmQuoteBatchQtyDetails popup = new frmQuoteBatchQtyDetails(System.Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID).ToString()), gridView1.GetFocusedRowCellValue(itemsProductCode).ToString());
                {
                    popup.Width = this.Width;
                    popup.ShowDialog();
                    popup.Dispose();
                }
 

            }
            
            if (gridView1.FocusedColumn == itemsRequiredDeliveries)
            {

                // After the dialog closes, the cell is overwritten with the summary from
                // getDeliveryDates. This shows the edited dates without reloading the whole list.
                frmSalesOrdersRequiredDeliveryDates popup = new frmSalesOrdersRequiredDeliveryDates(System.Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)));
                popup.ShowDialog();
                gridView1.SetFocusedRowCellValue(itemsRequiredDeliveries, getDeliveryDates((int)gridView1.GetFocusedRowCellValue(itemsItemID)));
 
            }

            if (gridView1.FocusedColumn == SO_ID)
            {
                // Opens the full sales order as an MDI sibling of this list, at the same size.
                RalvimexCustomForms.frmSalesOrders salesOrders = new RalvimexCustomForms.frmSalesOrders();
                salesOrders.recordToLoad = System.Convert.ToInt32(gridView1.GetFocusedRowCellValue(SO_ID));
                salesOrders.MdiParent = this.MdiParent;
               
                salesOrders.Width = this.Width;
                salesOrders.Height = this.Height;
                salesOrders.Show();
            }

            // The CCP Name column is bound to Company_Name. Company rows open the company record,
            // and any other non-empty type opens the contact record.
            if (gridView1.FocusedColumn == InvoiceTo_Name && gridView1.GetFocusedRowCellValue(InvoiceTo_Type).ToString() != "")
            {
                if (gridView1.GetFocusedRowCellValue(InvoiceTo_Type).ToString() == "Company")
                {
                    frmDirectoryCompanies CompanyRecord = new frmDirectoryCompanies("nosearch");
                    CompanyRecord.loadCompanyRecord(gridView1.GetFocusedRowCellValue(InvoiceTo_ID).ToString());
                    CompanyRecord.MdiParent = this.MdiParent;                   
                    CompanyRecord.Show();
                }
                else //contact
                {
                    frmDirectoryContacts ContactRecord = new frmDirectoryContacts(null);
                    ContactRecord.loadContactRecord(gridView1.GetFocusedRowCellValue(InvoiceTo_ID).ToString());
                    ContactRecord.MdiParent = this.MdiParent;
                    ContactRecord.Show();




                }


            }

        }

        private void btnSelectCustomer_Click(object sender, EventArgs e)
        {
            // Only Company and Contact have a picker here. Both set the box text to a name and the
            // Tag to the id that BuildBaseFilter uses.
            if (cmbCCP.Text == "Company")
            {
                frmSearchCompanies popup = new frmSearchCompanies("Customers", true); //Customers only
                {
                    popup.ShowDialog();
                    if (popup.company_ID != "" && popup.company_ID != null)
                    {
                        tblCompanies comp = Session.DefaultSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(popup.company_ID));
                        {
                            txtCustomer.Text = comp.Company_Name;
                            txtCustomer.Tag = comp.Company_ID;
                        }
                    }
                    popup.Dispose();
                }
            }
            else if (cmbCCP.Text == "Contact")
            {
                frmDirectoryContacts popup = new frmDirectoryContacts(null, true);
                {
                    popup.ShowDialog();
                    if (popup.useSelected == true)
                    {
                        txtCustomer.Text = CommonCode.Common.getFormattedContactName(popup.contact.Contact_ID,false,null,"");
                        txtCustomer.Tag = popup.contact.Contact_ID;
                    }
                    popup.Dispose();
                }
            }
        }

        private void btnSelectEstimator_Click(object sender, EventArgs e)
        {
            // The chosen person's name is shown as Title Forenames Surname. The Personnel_ID goes
            // into the Tag, which is what BuildBaseFilter reads.
            frmSearchPersonnel popup = new frmSearchPersonnel(true,false);
            {
                popup.ShowDialog();
                if (popup.personnel_ID != "" && popup.personnel_ID != null)
                {
                    tblPersonnel estimator = Session.DefaultSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(popup.personnel_ID));
                    {
                        txtEstimator.Text = estimator.Title + " " + estimator.Forenames + " " + estimator.Surname;
                        txtEstimator.Tag = estimator.Personnel_ID;
                    }
                }
                popup.Dispose();
            }
        }

        private void btnClearCustomer_Click(object sender, EventArgs e)
        {
            txtCustomer.Text = "";
            // Setting the Tag to null removes the exact-id customer filter; the box text is also
            // empty, so no name match is added either.
            txtCustomer.Tag = null;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            txtEstimator.Text = "";
            // Clears the contact filter, which BuildBaseFilter keys on the Tag.
            txtEstimator.Tag = null;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Runs a new query with the current filter settings.
            loadRecords();
        }

        private void frmPurchaseOrderList_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Negative row handles are not data rows, so styling applies only to real data rows.
            if (e.RowHandle >= 0)
            {
                // Matches the lowercased status against known codes and phrases. The colours are
                // the same as the status radio buttons, so those buttons double as a legend.
                switch (gridView1.GetRowCellValue(e.RowHandle,Status).ToString().ToLower())
                {
                    case "c":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.MediumSlateBlue;
                            break;
                        }
                    case "routing complete":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.MediumSlateBlue;
                            break;
                        }
                    case "ra":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.DarkTurquoise;
                            break;
                        }
                    case "sc":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.HotPink;
                            break;
                        }
                    case "oh":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.LightGoldenrodYellow;
                            break;
                        }
                    case "mr":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.MediumOrchid;
                            break;
                        }
                    case "in-production":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Gainsboro;
                            break;
                        }
                    case "in production":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Gainsboro;
                            break;
                        }
                    case "pending":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Pink;
                            break;
                        }
                    case "ready to despatch":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.LightGreen;
                            break;
                        }
                    case "ready for despatch":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.LightGreen;
                            break;
                        }
                    case "despatched":
                        {
                            e.Appearance.BackColor = System.Drawing.Color.HotPink;
                            break;
                        }
                    default:
                        {
                            // The fallback tests prefixes on the status in its original case.
                            // Despatch and Deliver become HotPink, and P/ becomes LightSkyBlue.
                            // The In test is a separate if, so any status starting with "In" ends
                            // up Gainsboro.
                            string StatusText = gridView1.GetRowCellValue(e.RowHandle, Status).ToString();
                            if (StatusText.StartsWith("Despatch") || StatusText.StartsWith("Deliver"))
                            {
                                e.Appearance.BackColor = System.Drawing.Color.HotPink;
                            }
                            else if (StatusText.StartsWith("P/"))
                            {
                                e.Appearance.BackColor = System.Drawing.Color.LightSkyBlue;
                            }
                            if (StatusText.StartsWith("In"))
                            {
                                e.Appearance.BackColor = System.Drawing.Color.Gainsboro;
                            }
                            break;
                        }
                }
                // Cancelled lines are struck through on top of their status colour, and selected
                // rows are drawn in bold.
                if (gridView1.GetRowCellValue(e.RowHandle, itemsCancelled) != DBNull.Value && gridView1.GetRowCellValue(e.RowHandle, itemsCancelled).ToString() == "True")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
                }

                if (gridView1.IsRowSelected(e.RowHandle))
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }


            }
        }

        private void changeProductCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Loads the focused line's detail object by its Detail_ID through the default session,
            // then hands it to the change dialog.
            tblSalesOrderDetails x = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)));
            frmChangeProductCodeIssueLevel PCIL = new frmChangeProductCodeIssueLevel(x);
            PCIL.ShowDialog();
                  
        }

        private void changeIssueLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void changeOrderQtyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both quantity and price changes use frmChangePriceQty on the line's Detail_ID. This
            // entry passes true and the price entry passes false.
            frmChangePriceQty x = new frmChangePriceQty(Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)), true);
            x.ShowDialog();
        }

        private void cancelOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void changePriceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmChangePriceQty x = new frmChangePriceQty(Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)), false);
            x.ShowDialog();

        }

        private void reinstateOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void orderOnHoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void orderOffHoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void requiresCOfCToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void viewChangeHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void goToRouteCardToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void rbOnHold_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void gridView1_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            XtraGridMenuAdjustments x = new XtraGridMenuAdjustments();
            x.createFixedMenuItems(e);
        }

        private void copyProductDetailsToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies only when exactly one row is selected. The text is raw cell values joined
            // with spaces, for example "5 off ABC-1 B Bracket REF PO123 2".
            if (gridView1.SelectedRowsCount == 1)
            {
                int rh = gridView1.FocusedRowHandle;
                Clipboard.SetText(gridView1.GetRowCellValue(rh, itemsQty) + " off " + gridView1.GetRowCellValue(rh, itemsProductCode) + " " + gridView1.GetRowCellValue(rh, itemsIssueLevel) + " " + gridView1.GetRowCellValue(rh, itemsDescription) + " " + gridView1.GetRowCellValue(rh, itemsExternalReference) + " " + gridView1.GetRowCellValue(rh, PO_No) + " " + gridView1.GetRowCellValue(rh, itemsPOItemNo));
            }
        }

        private void invoiceCOfCDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Finds the first invoice that contains this line, then the first certificate id for
            // that invoice. A missing or zero certificate id, or a line with no invoice, shows a
            // message instead of a form.
            object oSale = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 SI_ID FROM tblSalesInvoiceDetails WHERE SOD_ID =" + Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)));
            if (oSale != null)
            {
                object oCCId = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 CC_ID FROM tblSalesInvoiceCCDetails WHERE SI_ID =" + Convert.ToInt32(oSale));
                if (oCCId != null && Convert.ToInt32(oCCId) != 0)
                {
                    frmSalesInvoiceCCDetails ListInvoice = new frmSalesInvoiceCCDetails(Convert.ToInt32(oCCId));
                    ListInvoice.MdiParent = this.MdiParent;
                    ListInvoice.Show();
                }
                else
                {
                    MessageBox.Show("No Invoice C of C Exists.");
                }
            }
            else
            {
              MessageBox.Show("Item has no invoice.");
            }
        }

        private void repositoryItemButtonEdit1_Click(object sender, EventArgs e)
        {
            // Lists every invoice detail row created from this line as invoice id, item number and
            // quantity. The heading is shown even when there are no rows.
            if (gridView1.FocusedColumn == ShowInvoices)
            {
                XPCollection<tblSalesInvoiceDetails> SalesInvoiceDetails = new XPCollection<tblSalesInvoiceDetails>();
                SalesInvoiceDetails.CriteriaString = "SOD_ID = " + gridView1.GetFocusedRowCellValue(itemsItemID).ToString();
                using (SalesInvoiceDetails)
                {
                    SalesInvoiceDetails.Load();
                    string ConvertedTexted;
                    ConvertedTexted = "This line has been converted to Sales Invoice(s):" + Environment.NewLine;
                    foreach (tblSalesInvoiceDetails r in SalesInvoiceDetails)
                    {
                        ConvertedTexted += Environment.NewLine + r.SI_ID +" - Item "+r.Line_No+" - Qty: "+r.Qty;
                    }
                    MessageBox.Show(ConvertedTexted, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void gridView1_Click(object sender, EventArgs e)
        {

        }

        private void repositoryItemButtonEdit2_Click(object sender, EventArgs e)
        {
            // Does the same as the delivery dates double-click, but from the button shown in the
            // cell.
            if (gridView1.FocusedColumn == itemsRequiredDeliveries)
            {

                frmSalesOrdersRequiredDeliveryDates popup = new frmSalesOrdersRequiredDeliveryDates(System.Convert.ToInt32(gridView1.GetFocusedRowCellValue(itemsItemID)));
                popup.ShowDialog();
                gridView1.SetFocusedRowCellValue(itemsRequiredDeliveries, getDeliveryDates((int)gridView1.GetFocusedRowCellValue(itemsItemID)));

            }
        }

        private void repositoryItemTextEdit1_Click(object sender, EventArgs e)
        {

        }

        private void repositoryItemTextEdit1_DoubleClick(object sender, EventArgs e)
        {
            // The grid opens editors on mouse down, so double-clicks on these cells reach the
            // in-cell text editor; this hands them on to the grid's double-click handler.
            gridView1_DoubleClick(sender, e);
        }
    }
}
