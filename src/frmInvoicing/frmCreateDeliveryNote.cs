/*
 * A Windows Forms screen that builds a driver's delivery and collection run sheet from recent
 * sales invoice lines and purchase order lines. When the form is built it loads vehicles and fills
 * two DataTables through one XPO session, limited by a cutoff date. The search box and search-by
 * combo then filter one of those tables into the options grid. Arrow buttons copy ticked option
 * rows into the PN delivery, PO delivery or collections grid, and cross buttons delete ticked
 * rows. Print and Word export both regroup those three grids by delivery address, and the CSV
 * button exports one chosen grid; moving the cutoff month reloads both tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Database_Objects;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DevExpress.Xpo;
using NORNEREN.Common_Code;

namespace NORNEREN.frmInvoicing
{
    /// <summary>
    /// The form's state is the two source tables, the cutoff date and the three target grids; every
    /// print or export output is rebuilt from the target grids' current rows, with nothing cached
    /// between runs.
    /// </summary>
    public class frmCreateDeliveryNote : Form
    {
        // note: track column widths for auto size when filtering, key = column name, value = width (px)
        private Dictionary<string, int> columnWidths = new Dictionary<string, int>()
        {
            { "PO", 45 },
            { "PN", 45 },
            { "QTY", 30 },
            { "Description", 300 },
            { "I/L", 30 },
            { "Product_Code", 150 },
            { "selectColumn", 30 },
            { "I/N", 30 },
            { "Date", 100 },
            { "Purchase_Order_Date", 100 },
        };
        DataTable dt = new DataTable();
        /// <summary>
        /// Holds one row per sales invoice detail line on or after the cutoff date; the options
        /// grid shows this table, or a filtered copy of it, while search-by index 0 is selected.
        /// </summary>
        DataTable salesDT = new DataTable();
        /// <summary>
        /// Holds one row per purchase order detail line on or after the cutoff date; the options
        /// grid shows it while search-by index 1 is selected.
        /// </summary>
        DataTable purchaseDT = new DataTable();
        // note: current po header
        private tblPurchaseOrderHeaders currentPurchaseOrderHeader;
        // note: xpo session
        Session session = new Session();
        // note: our default cutoff (6 months)
        DateTime cutoffDate = DateTime.Now.AddMonths(-6).Date;
        // note: our furthest back cutoff (2020-01-01)
        DateTime furthestBack = new DateTime(2020, 1, 1);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.ComboBox cmbSearchBy;
        private System.Windows.Forms.Label lblSearchBy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDriver;
        private System.Windows.Forms.ComboBox cmbVehicle;
        /// <summary>
        /// DriverName from this control appears in the printed header, the Word header and the Word
        /// file name.
        /// </summary>
        private DriverSelectorControl driverSelector;
        private System.Windows.Forms.Button btnDeliver;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnPrint;
        /// <summary>
        /// Source grid for every copy; the rows it shows are never edited in place, and only its
        /// selectColumn ticks are read.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvOptions;
        /// <summary>
        /// Collections can receive rows from either search mode, so this grid may end up with both
        /// PN and PO columns at once.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvCollections;
        private System.Windows.Forms.CheckBox chkTrailer;
        /// <summary>
        /// Receives sales invoice lines only, through btnDeliverPN, and is emptied of ticked rows
        /// by btnDeliveriesRemove.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvDeliveriesPN;
        private System.Windows.Forms.Label lblExportDeliveryPN;
        private System.Windows.Forms.Label lblExportCollections;
        private System.Windows.Forms.Button btnCollect;
        private System.Windows.Forms.Button btnDeliveriesRemove;
        private System.Windows.Forms.Button btnCollectionsRemove;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Receives purchase order lines only, through btnDeliver, and is emptied of ticked rows by
        /// btnDeliverRemove.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvDeliveriesPO;
        private System.Windows.Forms.Label lblExportDeliveriesPO;
        private System.Windows.Forms.TextBox txtCutoffDate;
        private System.Windows.Forms.Button btnBackMonth;
        private System.Windows.Forms.Button btnForwardMonth;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Button btnDeliverRemove;
        private System.Windows.Forms.ComboBox cmbExportGrid;
        private System.Windows.Forms.Label lblExportGrid;
        private NORNEREN.Common_Code.ucExportCsvButton ucExportDeliveryCsv;
        private System.Windows.Forms.Button btnDeliverPN;

        /// <summary>
        /// Only columns whose names are keys in columnWidths are resized; any other column keeps
        /// its current width, so cloned address columns are left as they are.
        /// </summary>
        private void adjustColumnSize(DataGridView targetGrid)
        {
            // note: apply our stored widths to any matching columns
            foreach (DataGridViewColumn col in targetGrid.Columns)
            {
                if (columnWidths.ContainsKey(col.Name))
                {
                    col.Width = columnWidths[col.Name];
                }
            }
        }

        /// <summary>
        /// Works per column, not per cell, so the style covers rows added later too; a column
        /// counts as excluded only on an exact, case-sensitive name match.
        /// </summary>
        private void MakeRowsReadOnly(DataGridView targetDGV, string[] excludeColumnNames = null)
        {
            // Lets callers omit the list, in which case every column becomes read-only and grey.
            if (excludeColumnNames == null)
            {
                excludeColumnNames = new string[0];
            }

            // note: excluded columns stay editable (white), everything else is read only (grey)
            foreach (DataGridViewColumn col in targetDGV.Columns)
            {
                if (excludeColumnNames.Contains(col.Name))
                {
                    col.ReadOnly = false;
                    col.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
                }
                else
                {
                    col.ReadOnly = true;
                    col.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
                }
            }
        }

        public frmCreateDeliveryNote()
        {
            InitializeComponent();
            // The collections edit handlers are wired here rather than in InitializeComponent;
            // together they block typing in every column except selectColumn and make QTY editable
            // only by double-click.
            dgvCollections.CellBeginEdit += dgvCollections_CellBeginEdit;
            dgvCollections.CellDoubleClick += dgvCollections_CellDoubleClick;
            dgvCollections.CellEndEdit += dgvCollections_CellEndEdit;
            dgvOptions.AutoGenerateColumns = true;
            
            // note: our default cutoff date (6 months)
            txtCutoffDate.Text = cutoffDate.ToString("yyyy-MM-dd");

            // Vehicles come first because they don't depend on the cutoff date or on either table.
            loadVehicles();
            // note: create datatable structures independent of any grid
            salesDT.Columns.Add("PN", typeof(string));
            salesDT.Columns.Add("Date", typeof(DateTime));
            salesDT.Columns.Add("Product_Code", typeof(string));
            salesDT.Columns.Add("I/L", typeof(string));
            salesDT.Columns.Add("QTY", typeof(string));
            salesDT.Columns.Add("Description", typeof(string));
            salesDT.Columns.Add("Company_Name", typeof(string));
            salesDT.Columns.Add("Address_1", typeof(string));
            salesDT.Columns.Add("Address_2", typeof(string));
            salesDT.Columns.Add("Address_3", typeof(string));
            salesDT.Columns.Add("County", typeof(string));
            salesDT.Columns.Add("Postcode", typeof(string));
            salesDT.Columns.Add("Contact_Name", typeof(string));
            salesDT.Columns.Add("PhoneNo", typeof(string));

            purchaseDT.Columns.Add("PO", typeof(string));
            purchaseDT.Columns.Add("I/N", typeof(string));
            purchaseDT.Columns.Add("Purchase_Order_Date", typeof(DateTime));
            purchaseDT.Columns.Add("QTY", typeof(string));
            purchaseDT.Columns.Add("Description", typeof(string));
            purchaseDT.Columns.Add("Contact_No", typeof(string));
            purchaseDT.Columns.Add("Company_Name", typeof(string));
            purchaseDT.Columns.Add("Address_1", typeof(string));
            purchaseDT.Columns.Add("Address_2", typeof(string));
            purchaseDT.Columns.Add("Address_3", typeof(string));
            purchaseDT.Columns.Add("County", typeof(string));
            purchaseDT.Columns.Add("Postcode", typeof(string));
            purchaseDT.Columns.Add("PhoneNo", typeof(string));
            purchaseDT.Columns.Add("Contact_Name", typeof(string));

            // note: load data
            cmbSearchBy.SelectedIndex = 0;
            // Both schemas must exist before this point, because setting SelectedIndex above
            // already ran dataFilter, which sorts the options grid by its Date column; that first
            // pass binds an empty table, and these two calls then fill the tables with rows.
            createPurchaseOrderDT(purchaseDT);
            createSalesInvoiceDT(salesDT);

            // Greys out every bound column before the checkbox column exists; dataFilter below
            // runs it again with selectColumn excluded.
            MakeRowsReadOnly(dgvOptions); 

            // The checkbox column is unbound and inserted at index 0, so ticks live only in the
            // grid and never in salesDT or purchaseDT.
            if (!dgvOptions.Columns.Contains("selectColumn"))
            {
                DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                chk.HeaderText = "S";
                chk.ToolTipText = "Select Item"; // 👈 tooltip text
                chk.Name = "selectColumn";
                // This width lasts only until adjustColumnSize runs, which sets selectColumn to 30
                // from columnWidths.
                chk.Width = 50;
                chk.FalseValue = false;
                chk.TrueValue = true;

                dgvOptions.Columns.Insert(0, chk);
                dgvOptions.Columns["selectColumn"].ReadOnly = false;
            }
            // Rebinds the now-filled table, sorts it newest first and applies the final read-only
            // styling and widths.
            dataFilter();

            // note: grid export
            cmbExportGrid.Items.AddRange(new string[] { "Deliveries PN", "Deliveries PO", "Collections" });
            // Index 0 makes the PN deliveries grid the default CSV choice.
            cmbExportGrid.SelectedIndex = 0;

            // The CSV button's click is wired here, so the grid choice is made on this form before
            // the shared Export helper runs.
            ucExportDeliveryCsv.Click += ucExportDeliveryCsv_Click;
            

        }

        /// <summary>
        /// Picks one grid to export: the grid named in cmbExportGrid if it has rows, otherwise the
        /// first grid with rows in the order PN, PO, Collections.
        /// </summary>
        private void ucExportDeliveryCsv_Click(object sender, EventArgs e)
        {
            bool hasPN = dgvDeliveriesPN.Rows.Count > 0;
            bool hasPO = dgvDeliveriesPO.Rows.Count > 0;
            bool hasCollections = dgvCollections.Rows.Count > 0;

            if (!hasPN && !hasPO && !hasCollections)
            {
                MessageBox.Show("No data to export.");
                return;
            }

            DataGridView gridToExport;
            string defaultFilename;

            // The null-conditional keeps the comparisons below working with no selection, which
            // then falls through to the fallback branches.
            string selectedGrid = cmbExportGrid.SelectedItem?.ToString();

            if (selectedGrid == "Deliveries PN" && hasPN)
            {
                gridToExport = dgvDeliveriesPN;
                defaultFilename = "DeliveryNotesPN.csv";
            }
            else if (selectedGrid == "Deliveries PO" && hasPO)
            {
                gridToExport = dgvDeliveriesPO;
                defaultFilename = "DeliveryNotesPO.csv";
            }
            else if (selectedGrid == "Collections" && hasCollections)
            {
                gridToExport = dgvCollections;
                defaultFilename = "Collections.csv";
            }
            // fallback: first non-empty grid if selection isn't usable
            else if (hasPN)
            {
                gridToExport = dgvDeliveriesPN;
                defaultFilename = "DeliveryNotesPN.csv";
            }
            else if (hasPO)
            {
                gridToExport = dgvDeliveriesPO;
                defaultFilename = "DeliveryNotesPO.csv";
            }
            else
            {
                gridToExport = dgvCollections;
                defaultFilename = "Collections.csv";
            }

            // For example, with "Collections" selected but no collection rows, and rows in both
            // delivery grids, the PN grid is exported as DeliveryNotesPN.csv.
            ucExportCsvButton.Export(gridToExport, defaultFilename);
        }

        /// <summary>
        /// Reapplies the stored widths once the form is loading, after the constructor has bound
        /// and styled the options grid.
        /// </summary>
        private void frmCreateDeliveryNote_Load(object sender, EventArgs e)
        {
            adjustColumnSize(dgvOptions);
        }

        /// <summary>
        /// Lists the descriptions of motor vehicle assets that are not sold, scrapped or recycled
        /// and that have a serial number.
        /// </summary>
        private void loadVehicles()
        {
            // note: get a list of our vehicles using xpo

            var allVehicles = session.Query<tblFixedAssets>()
                .Where(vh => vh.Asset_Type == "Motor Vehicles" && vh.Sold == false && vh.Scrapped == false && vh.Recycled == false && !string.IsNullOrEmpty(vh.Serial_No))
                .Select(vh => vh.Description)
                .Distinct()
                .ToList();

            cmbVehicle.Items.Clear();

            foreach (var vehicle in allVehicles)
            {
                // Distinct runs in the query before upper-casing, so two descriptions that differ
                // only in case both appear here as identical upper-case entries.
                cmbVehicle.Items.Add(vehicle.ToUpper());
            }
        }

        /// <summary>
        /// Writes the Word file without printing and without a stop order, so the file uses the
        /// plain grid-by-grid grouping.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            exportDeliveryNotice(false);
        }

        /// <summary>
        /// Collects one stop per distinct address, lets the reorder form confirm their order, then
        /// shows the print preview.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            var orderedStops = BuildDeliveryStops();
            // With no stops there is nothing to reorder, so the preview opens at once with just
            // the driver header.
            if (orderedStops.Count == 0)
            {
                printDeliveryNotice(orderedStops);
                return;
            }

            // Cancelling the reorder form prints nothing; on OK its ConfirmedStops list, not the
            // original list, is printed.
            using (var reorderForm = new frmDeliveryNoteOrder(orderedStops))
            {
                if (reorderForm.ShowDialog() == DialogResult.OK)
                {
                    printDeliveryNotice(reorderForm.ConfirmedStops);
                }
            }
        }

        /// <summary>
        /// The document and the preview dialog are both disposed when the modal preview closes.
        /// </summary>
        private void printDeliveryNotice(List<DeliveryStop> orderedStops)
        {
            var lines = BuildPrintLines(orderedStops);
            using (var doc = new DeliveryNotePrintDocument(lines))
            using (var preview = new PrintPreviewDialog())
            {
                preview.Document = doc;
                preview.WindowState = FormWindowState.Maximized;
                preview.ShowDialog(this);
            }
        }

        /// <summary>
        /// Produces the same layout as the Word export, but as a flat list of PrintLine records: a
        /// header, then one block per address for each stop, and separators between blocks.
        /// </summary>
        private List<PrintLine> BuildPrintLines(List<DeliveryStop> orderedStops)
        {
            var lines = new List<PrintLine>();

            // Drops the grid's new row and rows whose key column is blank, then writes one block
            // per address key: a section title, company and contact line, non-empty address lines,
            // and a column header plus data line for each row.
            void BuildPrintGroups(IEnumerable<DataGridViewRow> rows, string keyField, string sectionTitle)
            {
                foreach (var addressGroup in rows
                    .Where(r => !r.IsNewRow && !string.IsNullOrWhiteSpace(GetValue(r, keyField)))
                    .GroupBy(r => GetAddressKey(r)))
                {
                    // The address and contact lines come from the group's first row; every row in
                    // the group has the same values because those fields make up the key.
                    DataGridViewRow first = addressGroup.First();
                    lines.Add(new PrintLine { Text = sectionTitle, Bold = true });
                    lines.Add(new PrintLine { Text = $"{GetValue(first, "Company_Name")}    CONTACT: {GetValue(first, "Contact_Name")} - {GetValue(first, "PhoneNo")}" });

                    foreach (var addrCol in new[] { "Address_1", "Address_2", "Address_3", "County", "Postcode" })
                    {
                        string val = GetValue(first, addrCol);
                        if (!string.IsNullOrWhiteSpace(val) && val != " ")
                            lines.Add(new PrintLine { Text = val });
                    }

                    lines.Add(new PrintLine { Text = "" });

                    foreach (var row in addressGroup)
                    {
                        // keyField picks the layout: PN rows also carry product code and issue
                        // level, while PO rows carry only quantity and description.
                        if (keyField == "PN")
                        {
                            lines.Add(new PrintLine { Text = $"P/N No:  |  QTY  |  PRODUCT CODE  |  I/L  |  DESCRIPTION", Bold = true });
                            lines.Add(new PrintLine { Text = $"{GetValue(row, keyField)}  |  {GetValue(row, "QTY")}  |  {GetValue(row, "Product_Code")}  |  {GetValue(row, "I/L")}  |  {GetValue(row, "Description")}" });
                        }
                        else
                        {
                            lines.Add(new PrintLine { Text = $"P.O. No:  |  QTY  |  DESCRIPTION", Bold = true });
                            lines.Add(new PrintLine { Text = $"{GetValue(row, keyField)}  |  {GetValue(row, "QTY")}  |  {GetValue(row, "Description")}" });
                        }
                        lines.Add(new PrintLine { Text = "" });
                    }
                    // The separator closes each address block, so two blocks for the same address,
                    // say PN and PO deliveries, print as two separate sections.
                    lines.Add(new PrintLine { IsSeparator = true });
                }
            }

            // The header uses today's date, the selected vehicle text and the trailer flag;
            // nothing here requires a driver or vehicle to be chosen.
            string trailer = chkTrailer.Checked ? " + TRAILER" : "";
            string headerStr = $"DRIVER: {driverSelector.DriverName} - {DateTime.Now:dd-MM-yyyy} - {cmbVehicle.SelectedItem}{trailer}";

            lines.Add(new PrintLine { Text = headerStr, Bold = true });
            lines.Add(new PrintLine { IsSeparator = true });

            // An empty or null stop list falls back to grid order: all PN deliveries, then PO
            // deliveries, then collections.
            if (orderedStops != null && orderedStops.Count > 0)
            {
                // Stops are sorted by SortOrder here, so the list may arrive in any order as long
                // as the reorder form sets SortOrder.
                foreach (var stop in orderedStops.OrderBy(s => s.SortOrder))
                {
                    if (stop.HasDelivery)
                    {
                        // Rows are matched to a stop by the full address key, so a stop prints
                        // only rows whose eight address and contact fields match exactly after
                        // trimming.
                        var deliveryRowsPN = dgvDeliveriesPN.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && GetAddressKey(r) == stop.AddressKey);
                        if (deliveryRowsPN.Any()) BuildPrintGroups(deliveryRowsPN, "PN", "DELIVERY");

                        var deliveryRowsPO = dgvDeliveriesPO.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && GetAddressKey(r) == stop.AddressKey);
                        if (deliveryRowsPO.Any()) BuildPrintGroups(deliveryRowsPO, "PO", "DELIVERY");
                    }

                    if (stop.HasCollection)
                    {
                        // Collections print PN rows by PN number and PO rows by PO number, for each
                        // key column the grid has, since addColumns only adds columns and never
                        // removes them.
                        var collRows = dgvCollections.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && GetAddressKey(r) == stop.AddressKey);
                        if (collRows.Any() && dgvCollections.Columns.Contains("PN")) BuildPrintGroups(collRows, "PN", "COLLECTION");
                        if (collRows.Any() && dgvCollections.Columns.Contains("PO")) BuildPrintGroups(collRows, "PO", "COLLECTION");
                    }

                    // Notes are printed only when the stop has non-blank text, after that stop's
                    // delivery and collection blocks.
                    if (!string.IsNullOrWhiteSpace(stop.Notes))
                    {
                        lines.Add(new PrintLine { Text = "NOTES:", Bold = true });
                        lines.Add(new PrintLine { Text = stop.Notes });
                        lines.Add(new PrintLine { IsSeparator = true });
                    }
                }
            }
            else
            {
                // Each grid is grouped by address on its own, so one address with both PN and PO
                // deliveries produces two DELIVERY blocks.
                BuildPrintGroups(dgvDeliveriesPN.Rows.Cast<DataGridViewRow>(), "PN", "DELIVERY");
                BuildPrintGroups(dgvDeliveriesPO.Rows.Cast<DataGridViewRow>(), "PO", "DELIVERY");
                if (dgvCollections.Columns.Contains("PN")) BuildPrintGroups(dgvCollections.Rows.Cast<DataGridViewRow>(), "PN", "COLLECTION");
                if (dgvCollections.Columns.Contains("PO")) BuildPrintGroups(dgvCollections.Rows.Cast<DataGridViewRow>(), "PO", "COLLECTION");
            }

            return lines;
        }

        /// <summary>
        /// Merges the rows of all three grids into one stop per address key and records whether
        /// that address has deliveries, collections or both.
        /// </summary>
        private List<DeliveryStop> BuildDeliveryStops()
        {
            var stops = new Dictionary<string, DeliveryStop>();
            void ProcessRows(IEnumerable<DataGridViewRow> rows, bool isDelivery, bool isCollection)
            {
                foreach (DataGridViewRow row in rows)
                {
                    // Grids that have not received any rows yet have no Company_Name column, and
                    // GetValue would fail on them, so they are skipped.
                    if (row.IsNewRow || !row.DataGridView.Columns.Contains("Company_Name")) continue;
                    string key = GetAddressKey(row);
                    if (string.IsNullOrWhiteSpace(key)) continue;
                    if (!stops.ContainsKey(key))
                    {
                        // SortOrder follows first appearance; for example, PN rows for addresses A
                        // and B, a PO row for A and collections for C and A give A=1 (delivery and
                        // collection), B=2 (delivery) and C=3 (collection).
                        stops[key] = new DeliveryStop
                        {
                            SortOrder = stops.Count + 1,
                            AddressKey = key,
                            CustomerName = GetValue(row, "Company_Name"),
                            HasDelivery = false,
                            HasCollection = false,
                            Notes = ""
                        };
                    }
                    if (isDelivery) stops[key].HasDelivery = true;
                    if (isCollection) stops[key].HasCollection = true;
                }
            }
            // This call order fixes the default stop order: PN deliveries first, then PO
            // deliveries, then collections.
            ProcessRows(dgvDeliveriesPN.Rows.Cast<DataGridViewRow>(), true, false);
            ProcessRows(dgvDeliveriesPO.Rows.Cast<DataGridViewRow>(), true, false);
            ProcessRows(dgvCollections.Rows.Cast<DataGridViewRow>(), false, true);
            return stops.Values.ToList();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Refilters on every keystroke, rebuilding the options grid's data source each time.
            dataFilter();
        }

        private void searchBoxFocus(object sender, EventArgs e)
        {
            // Clears the search text; the resulting TextChanged event refilters the grid to show
            // all rows.
            txtSearch.Text = "";
        }

        /// <summary>
        /// Makes the typed text match literally inside a DataView LIKE pattern; for example "12*"
        /// becomes "12[*]" and "O'B" becomes "O''B".
        /// </summary>
        private static string escapeFilterValue(string value)
        {
            if (value == null) return "";

            // note: escape quotes and LIKE wildcards so the search text is matched literally
            var sb = new System.Text.StringBuilder();
            foreach (char ch in value)
            {
                // Wildcards and brackets are wrapped in brackets, which the DataView expression
                // syntax reads as a literal character.
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Binds the options grid to the selected table, filtered on the PN or PO column, sorts it
        /// newest first and restores the styling and widths that rebinding loses.
        /// </summary>
        private void dataFilter()
        {
            DataView view = new DataView();
            // With an index other than 0 or 1, view stays an empty unbound DataView and none of
            // the branches below rebinds the grid.
            if (cmbSearchBy.SelectedIndex == 0)
            {
                view = salesDT.DefaultView;
            }
            else if (cmbSearchBy.SelectedIndex == 1)
            {
                view = purchaseDT.DefaultView;
            }

            string filter = "";
            if (txtSearch.Text != null && cmbSearchBy.SelectedIndex == 0)
            {
                // The search is a contains match; an empty search gives "PN LIKE '%%'", which
                // matches every row with a PN value.
                filter = "PN LIKE '%" + escapeFilterValue(txtSearch.Text) + "%'";
                view.RowFilter = filter;
                // ToTable makes a new table, so the grid is bound to a filtered copy rather than
                // to salesDT itself.
                dgvOptions.DataSource = view.ToTable();
            }
            else if (txtSearch.Text != null && cmbSearchBy.SelectedIndex == 1)
            {
                filter = "PO LIKE '%" + escapeFilterValue(txtSearch.Text) + "%'";
                view.RowFilter = filter;
                dgvOptions.DataSource = view.ToTable();
            }
            else if ((txtSearch.Text == "" || txtSearch.Text == null) && cmbSearchBy.SelectedIndex == 0)
            {
                dgvOptions.DataSource = salesDT;
            }
            else if ((txtSearch.Text == "" || txtSearch.Text == null) && cmbSearchBy.SelectedIndex == 1)
            {
                dgvOptions.DataSource = purchaseDT;
            }

            // note: newest first
            if (cmbSearchBy.SelectedIndex == 0)
            {
                // Sorting needs the Date column to be present in the grid, which holds only while
                // the grid is bound to a sales table.
                dgvOptions.Sort(dgvOptions.Columns["Date"], ListSortDirection.Descending);
            }
            else if (cmbSearchBy.SelectedIndex == 1)
            {
                dgvOptions.Sort(dgvOptions.Columns["Purchase_Order_Date"], ListSortDirection.Descending);
            }

            // Styling is repeated after each rebind because bound columns may be generated again
            // with default styles.
            MakeRowsReadOnly(dgvOptions, new[] { "selectColumn" });
            adjustColumnSize(dgvOptions);
        }

        /// <summary>
        /// Rebinds the full table for the current mode with no filter; clearing DataSource first
        /// forces the grid to rebuild even when the same table is bound again.
        /// </summary>
        private void updateOptions()
        {
            if (cmbSearchBy.SelectedIndex == 0)
            {
                dgvOptions.DataSource = null;
                dgvOptions.DataSource = salesDT;
                return;
            }
            if (cmbSearchBy.SelectedIndex == 1)
            {
                dgvOptions.DataSource = null;
                dgvOptions.DataSource = purchaseDT;
                return;
            }
            dgvOptions.DataSource = null;
        }

        /// <summary>
        /// fontSize is in half-points, so the default "20" is 10 pt and the "22" used elsewhere is
        /// 11 pt.
        /// </summary>
        private DocumentFormat.OpenXml.Wordprocessing.Paragraph CreateParagraph(string text, bool bold = false, string fontSize = "20", bool keepNext = false, bool keepLinesTogether = false)
        {
            // A text of exactly one space is the placeholder GetValue returns for an empty cell,
            // so callers must cope with a null paragraph.
            if (text == " ") return null;

            var runProperties = new RunProperties(new FontSize { Val = fontSize });
            if (bold) runProperties.Append(new Bold());

            // Preserve keeps leading, trailing and repeated spaces, such as the four spaces before
            // CONTACT, which Word would otherwise collapse.
            var run = new Run(runProperties,
                              new Text(text) { Space = SpaceProcessingModeValues.Preserve });

            var paragraphProps = new ParagraphProperties();
            if (keepNext) paragraphProps.Append(new KeepNext());
            if (keepLinesTogether) paragraphProps.Append(new KeepLines());

            // The keep options sit in the ParagraphProperties placed before the run; the keepNext
            // lookup in AppendGroupedDelivery reads this first ParagraphProperties child.
            var paragraph = new Paragraph(
                                paragraphProps,
                                run
                             );

            return paragraph;
        }

        /// <summary>
        /// Draws a rule as an empty paragraph with a single bottom border; the border Size is in
        /// eighths of a point (12 gives 1.5 pt) and Space is the gap in points.
        /// </summary>
        private DocumentFormat.OpenXml.Wordprocessing.Paragraph CreateHorizontalLine()
        {
            var paragraph = new DocumentFormat.OpenXml.Wordprocessing.Paragraph(
                        new ParagraphProperties(
                            new ParagraphBorders(
                                new BottomBorder
                                {
                                    Val = BorderValues.Single,
                                    Color = "auto",
                                    Size = 12U,       
                                    Space = 1U         
                                })),
                            new Run(new Text("")));
            return paragraph;
        }

        /// <summary>
        /// Returns the trimmed cell text, or a single space when the cell value is null; a cell
        /// holding DBNull gives an empty string instead, and a column name not in the grid throws.
        /// </summary>
        private string GetValue(DataGridViewRow row, string columnName)
        {
            return row.Cells[columnName].Value?.ToString().Trim() ?? " ";
        }

        /// <summary>
        /// The key joins the eight contact and address fields with "|", so empty parts still hold
        /// their place; for example, a row with no Address_2 or Address_3 gives
        /// "...|A1|||County|PC".
        /// </summary>
        private string GetAddressKey(DataGridViewRow row)
        {
            return string.Join("|",
                GetValue(row, "Company_Name"),
                GetValue(row, "Contact_Name"),
                GetValue(row, "PhoneNo"),
                GetValue(row, "Address_1"),
                GetValue(row, "Address_2"),
                GetValue(row, "Address_3"),
                GetValue(row, "County"),
                GetValue(row, "Postcode")
            );
        }

        /// <summary>
        /// The grid's new row has a null key cell, which GetValue turns into " ", so the whitespace
        /// check also drops that row without an IsNewRow test.
        /// </summary>
        private IEnumerable<IGrouping<string, DataGridViewRow>> GroupRowsByAddress(IEnumerable<DataGridViewRow> rows, string keyField)
        {
            return rows
                .Where(r => !string.IsNullOrWhiteSpace(GetValue(r, keyField)))
             .GroupBy(r => GetAddressKey(r));
        }

        /// <summary>
        /// Skips blank text and passes no keep-lines flag.
        /// </summary>
        private void AppendIfNotEmpty(DocumentFormat.OpenXml.Wordprocessing.Body body, string text, string fontSize = "22", bool bold = false, bool keepNext = false)
        {
            if (!string.IsNullOrWhiteSpace(text))
                body.Append(CreateParagraph(text, bold, fontSize, keepNext));
        }

        /// <summary>
        /// Writes one Word block per address group: the section title, the company and contact
        /// line, the address lines, a header and data line per row, and then a rule.
        /// </summary>
        private void AppendGroupedDelivery(DocumentFormat.OpenXml.Wordprocessing.Body body, IEnumerable<IGrouping<string, DataGridViewRow>> groups, string keyField, string labelPrefix, string sectionTitle)
        {
            // note: for each group / address
            foreach (var addressGroup in groups)
            {
                // Address and contact fields come from the first row; the other rows in the group
                // share them because those fields form the grouping key.
                DataGridViewRow firstRow = addressGroup.First();

                // note: create a List<Paragraph> to hold all of our text for this specific delivery address + data
                var paragraphs = new List<DocumentFormat.OpenXml.Wordprocessing.Paragraph>();

                // Blank address parts are left out, so a short address doesn't leave empty lines
                // in the block.
                void AddAddressLine(string value) // ignore empty addresses in delivery notice
                {
                    if (!string.IsNullOrWhiteSpace(value))
                        paragraphs.Add(CreateParagraph(value, false, "22", true));
                }

                // note: build the paragraphs for all of our header info
                paragraphs.Add(CreateParagraph($"{sectionTitle}", true, "22", true));
                // Every paragraph in the block is created with keepNext, which makes Word keep the
                // whole block on one page where it fits.
                paragraphs.Add(CreateParagraph($"{GetValue(firstRow, "Company_Name")}    CONTACT: {GetValue(firstRow, "Contact_Name")} - {GetValue(firstRow, "PhoneNo")}", false, "22", true));
                AddAddressLine(GetValue(firstRow, "Address_1"));
                AddAddressLine(GetValue(firstRow, "Address_2"));
                AddAddressLine(GetValue(firstRow, "Address_3"));
                AddAddressLine(GetValue(firstRow, "County"));
                AddAddressLine(GetValue(firstRow, "Postcode"));
                // An empty string is not the one-space sentinel, so this spacer is always a real
                // paragraph.
                paragraphs.Add(CreateParagraph("", false, "22", true)); // empty line before P/N

                // The column header is repeated above each data line, so every row reads on its
                // own even when a block spans a page.
                foreach (var row in addressGroup) // for every row in our address/driver group
                {
                    if (keyField == "PN")
                    {
                        paragraphs.Add(CreateParagraph($"P/N No:  |  QTY  |  PRODUCT CODE  |  I/L  |  DESCRIPTION", true, "22", true));

                        string pnNo = GetValue(row, keyField);
                        string qty = GetValue(row, "QTY");
                        string issueLevel = GetValue(row, "I/L");
                        string productCode = GetValue(row, "Product_Code");
                        string description = GetValue(row, "Description");

                        paragraphs.Add(CreateParagraph($"{pnNo}  | {qty}  |  {productCode}  |  {issueLevel}  |  {description}", false, "22", true));
                    }
                    else
                    {
                        paragraphs.Add(CreateParagraph($"P.O. No:  |  QTY  |  DESCRIPTION", true, "22", true));

                        string pnNo = GetValue(row, keyField);
                        string qty = GetValue(row, "QTY");
                        string description = GetValue(row, "Description");

                        paragraphs.Add(CreateParagraph($"{pnNo}  |  {qty}  |  {description}", false, "22", true));
                    }
                    paragraphs.Add(CreateParagraph("", false, "22", true)); // empty line after data row (keepNext = true)

                }

                // note: drop keepNext from the last line, so the address batch doesn't pull the next one along
                var lastPara = paragraphs.LastOrDefault();
                // The last paragraph is always the empty spacer after the final row, so the
                // block's own lines stay linked while the next block can start on a new page.
                if (lastPara != null)
                {
                    var pPr = lastPara.GetFirstChild<ParagraphProperties>();
                    if (pPr != null)
                    {
                        var keepNext = pPr.GetFirstChild<KeepNext>();
                        if (keepNext != null)
                        {
                            keepNext.Remove();
                        }
                    }
                }

                // note: append all of our paragraphs to our docx
                foreach (var para in paragraphs)
                {
                    // Skips null paragraphs that CreateParagraph returns for one-space text.
                    if (para != null) body.Append(para);
                }

                // The rule follows the block's last paragraph, which has lost its keepNext, so the
                // rule may fall on the next page.
                body.Append(CreateHorizontalLine());
            }
        }

        /// <summary>
        /// Builds the whole document body in memory and attaches it to the document once, just
        /// before saving.
        /// </summary>
        private void exportDeliveryNotice(bool print, List<DeliveryStop> orderedStops = null)
        {
            // note: save the docx into the user's documents folder
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The file name combines the driver name with the current date and time, so each
            // export normally creates a new file in the user's Documents folder.
            string name = "DRIVER_NOTE_" + driverSelector.DriverName + " " + DateTime.Now.ToString("dd-MM-yyyy-mm-HH") + ".docx";
            string fullFile = Path.Combine(path, name);


            // The using block closes the package, which flushes the saved parts to disk before any
            // print step reads the file.
            using (WordprocessingDocument doc = WordprocessingDocument.Create(fullFile, WordprocessingDocumentType.Document))
            {
                MainDocumentPart mainPart = doc.AddMainDocumentPart();
                mainPart.Document = new Document();
                Body body = new Body();

                // note: add a date driver and vehicle to our doc first
                string trailer = chkTrailer.Checked ? " + TRAILER" : "";
                string headerStr = $"DRIVER: {driverSelector.DriverName} - {DateTime.Now.ToString("dd-MM-yyyy")} - {cmbVehicle.SelectedItem} {trailer}";
                // The header paragraph has no keepNext, so it may stand alone at the bottom of a
                // page.
                body.Append(CreateParagraph(headerStr, true, "22"));

                // note: if we have ordered stops, they are sorted, unless they havent been we can just use our method, otherwise we do it the long way
                if (orderedStops != null)
                {
                    // Each stop writes its PN deliveries, PO deliveries and collections matched by
                    // address key, then its notes, in ascending SortOrder.
                    foreach (var stop in orderedStops.OrderBy(s => s.SortOrder))
                    {
                        // note: if its a delivery, we find our groupings, otherwise we dont worry about
                        // this, really ugly bit of code but, it works
                        if (stop.HasDelivery)
                        {
                            var deliveryRowsPN = dgvDeliveriesPN.Rows.Cast<DataGridViewRow>()
                            .Where(r => !r.IsNewRow && GetAddressKey(r) == stop.AddressKey);

                            if (deliveryRowsPN.Any())
                            {
                                AppendGroupedDelivery(body, deliveryRowsPN.GroupBy(r => GetAddressKey(r)),
                                                      "PN", "P/N No:", "DELIVERY");
                            }

                            var deliveryRowsPO = dgvDeliveriesPO.Rows.Cast<DataGridViewRow>()
                            .Where(r => !r.IsNewRow && GetAddressKey(r) == stop.AddressKey);

                            if (deliveryRowsPO.Any())
                            {
                                AppendGroupedDelivery(body, deliveryRowsPO.GroupBy(r => GetAddressKey(r)),
                                                      "PO", "P.O. No:", "DELIVERY");
                            }
                        }

                        if (stop.HasCollection)
                        {
                            // In this branch the key column is PO whenever the collections grid
                            // has one, otherwise PN, and every row of the stop is written with
                            // that key.
                            string collKey = dgvCollections.Columns.Contains("PO") ? "PO" : "PN";
                            string collLabel = collKey == "PO" ? "P.O. No:" : "P/N No:";

                            var collRows = dgvCollections.Rows.Cast<DataGridViewRow>()
                                .Where(r => !r.IsNewRow && GetAddressKey(r) == stop.AddressKey);

                            if (collRows.Any())
                            {
                                AppendGroupedDelivery(body, collRows.GroupBy(r => GetAddressKey(r)),
                                                      collKey, collLabel, "COLLECTION");
                            }
                        }
                        // note: notes input
                        if (!string.IsNullOrWhiteSpace(stop.Notes))
                        {
                            // NOTES header
                            body.Append(CreateParagraph("NOTES:", true, "22", true));

                            // note content, preserve line breaks/length
                            body.Append(CreateParagraph(stop.Notes, false, "22"));
                            // A rule closes the notes block, matching the separator used in the
                            // print layout.
                            body.Append(CreateHorizontalLine());
                        }

                    }
                }
                else
                {
                    // note: group delivery rows by customer / address
                    var deliveryGroupsPN = GroupRowsByAddress(
                        dgvDeliveriesPN.Rows.Cast<DataGridViewRow>(), "PN");

                    // With no stop order, each grid is grouped by address on its own, in the order
                    // PN deliveries, PO deliveries, collections.
                    AppendGroupedDelivery(body, deliveryGroupsPN, "PN", "P/N No:", "DELIVERY");


                    // note: group BOP delivery rows by customer / address
                    var deliveryGroupsPO = GroupRowsByAddress(
                        dgvDeliveriesPO.Rows.Cast<DataGridViewRow>(), "PO");

                    AppendGroupedDelivery(body, deliveryGroupsPO, "PO", "P.O. No:", "DELIVERY");

                    // note: group collection rows by customer / address
                    if (dgvCollections.Columns.Contains("PN"))
                        AppendGroupedDelivery(body, GroupRowsByAddress(dgvCollections.Rows.Cast<DataGridViewRow>(), "PN"), "PN", "P/N No:", "COLLECTION");
                    if (dgvCollections.Columns.Contains("PO"))
                        AppendGroupedDelivery(body, GroupRowsByAddress(dgvCollections.Rows.Cast<DataGridViewRow>(), "PO"), "PO", "P.O. No:", "COLLECTION");
                }

                // Finalize and Save the document
                mainPart.Document.Append(body);
                // Save writes the document part; the file itself is complete only after the using
                // block disposes the package.
                mainPart.Document.Save();
            }

            // Printing works from the saved file, so it runs only after the package has been
            // closed.
            if (print)
            {
                PrintDocxWithDialog(fullFile);
            }
        }

        /// <summary>
        /// Prints the saved file through LibreOffice running without a window, sending it to the
        /// printer chosen in a standard print dialog.
        /// </summary>
        private void PrintDocxWithDialog(string filePath)
        {
            string libreOfficePath = @"C:\Program Files\LibreOffice\program\soffice.exe";
            // LibreOffice is looked for only at this fixed path; if it is missing the user sees a
            // warning and nothing is printed.
            if (!File.Exists(libreOfficePath))
            {
                MessageBox.Show("LibreOffice is not installed or could not be found at:\n" + libreOfficePath + "\n\nPlease install LibreOffice to use the print function.", "Print Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                string printerName = printDialog.PrinterSettings.PrinterName;
                // Use LibreOffice headless mode to print the file to the specified printer
                string arguments = $"--invisible --pt \"{printerName}\" \"{filePath}\"";

                // The printer name and the file path are each quoted in the arguments, so names
                // with spaces reach LibreOffice as single values.
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = libreOfficePath,
                    Arguments = arguments,
                    CreateNoWindow = true,
                    UseShellExecute = false
                };
                try
                {
                    using (Process p = Process.Start(psi))
                    {
                        // WaitForExit blocks the UI thread until LibreOffice finishes handing off
                        // the print job.
                        p.WaitForExit();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Failed to start LibreOffice for printing:\n" + ex.Message, "Print Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Makes the target grid able to hold the source rows: it adds the checkbox column, clones
        /// any source column the target lacks, then moves the key columns to the front.
        /// </summary>
        private void addColumns(DataGridView sourceGrid, DataGridView targetGrid)
        {
            // note: add our selection box first
            if (!targetGrid.Columns.Contains("selectColumn"))
            {
                DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                chk.HeaderText = "S";
                chk.ToolTipText = "Select Item"; // 👈 tooltip text
                chk.Name = "selectColumn";
                chk.Width = 50;
                chk.FalseValue = false;
                chk.TrueValue = true;

                targetGrid.Columns.Insert(0, chk);
                targetGrid.Columns["selectColumn"].ReadOnly = false;
            }

            // note: we are just making sure out destination has all the columns from our source
            foreach (DataGridViewColumn sourceCol in sourceGrid.Columns)
            {
                if (!targetGrid.Columns.Contains(sourceCol.Name))
                {
                    // Cloned columns copy the source column's settings but are not bound to any
                    // data, so the target grid holds its rows by itself.
                    targetGrid.Columns.Add((DataGridViewColumn)sourceCol.Clone());
                }
            }

            // note: Move the columns we want up to the front
            string[] cols = { "selectColumn", "Description", "QTY", "Product_Code", "I/L", "Contact_Name", "PhoneNo", "I/N" };

            // DisplayIndex changes only the on-screen order; for example, Description gets display
            // position 1 while its Index, used by the copy code, stays the same.
            for (int i = 0; i < cols.Length; i++)
            {
                string colName = cols[i];
                if (targetGrid.Columns.Contains(colName))
                {
                    targetGrid.Columns[colName].DisplayIndex = i; // note DisplayIndex sets UI order
                }
            }
        }

        /// <summary>
        /// Appends a copy of each ticked source row to the target unless the target already has a
        /// row with equal values in every non-checkbox column.
        /// </summary>
        private void copySelectedRows(DataGridView sourceGrid, DataGridView targetGrid)
        {
            addColumns(sourceGrid, targetGrid);

            // note: for every selected row in our source DataGridView
            foreach (DataGridViewRow row in sourceGrid.Rows)
            {
                if (row.IsNewRow) continue;

                bool selected = false;

                // An unticked checkbox cell may hold null, which is read as not selected; a
                // non-null value is cast straight to bool.
                if (row.Cells["selectColumn"].Value != null)
                {
                    selected = (bool)row.Cells["selectColumn"].Value;
                }

                // A ticked row stays ticked, so it can also be delivered and collected; one that the
                // target already holds, cell for cell, is not added to it again.
                if (selected && targetGrid.Rows.Cast<DataGridViewRow>().Any(t => !t.IsNewRow && row.Cells.Cast<DataGridViewCell>()
                    .All(c => c.OwningColumn.Name == "selectColumn" || Equals(t.Cells[c.OwningColumn.Name].Value, c.Value))))
                {
                    continue;
                }

                if (selected)
                {
                    // The new row is built from the target's columns and values are copied cell by
                    // cell into the target column of the same name.
                    DataGridViewRow newRow = new DataGridViewRow();
                    // addColumns ran first, so the target has a column named after every source
                    // cell and the lookups below cannot miss.
                    newRow.CreateCells(targetGrid);

                    //note: because we arent using a reference to our source dgv, we need to assign our values from here
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // Values are placed by column name, because the column indexes in the
                        // target may differ from those in the source.
                        newRow.Cells[targetGrid.Columns[cell.OwningColumn.Name].Index].Value = cell.Value;
                    }
                    // The copied row starts unticked, so it is not removed by a later cross-button
                    // click by accident.
                    newRow.Cells[targetGrid.Columns["selectColumn"].Index].Value = false;

                    // note: add new item to our target gridview
                    targetGrid.Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Acts only while the options grid shows purchase orders, so PO rows never reach the PN
        /// deliveries grid through this button.
        /// </summary>
        private void btnDeliver_Click(object sender, EventArgs e)
        {
            if (cmbSearchBy.SelectedIndex == 1)
            {
                copySelectedRows(dgvOptions, dgvDeliveriesPO);
                MakeRowsReadOnly(dgvDeliveriesPO, new[] { "selectColumn", "QTY" });
                adjustColumnSize(dgvDeliveriesPO);
            }
        }

        /// <summary>
        /// Works in either search mode, so collections can mix sales and purchase rows; QTY stays
        /// editable here but only through the double-click path.
        /// </summary>
        private void btnCollect_Click(object sender, EventArgs e)
        {
            copySelectedRows(dgvOptions, dgvCollections);
            MakeRowsReadOnly(dgvCollections, new[] { "selectColumn", "QTY" });
            adjustColumnSize(dgvCollections);
        }

        /// <summary>
        /// Reads invoice headers on or after the cutoff date, then loads only the companies, detail
        /// lines and main contacts those headers refer to, and adds one table row per detail line.
        /// </summary>
        private void createSalesInvoiceDT(DataTable dt)
        {
            // note: query matching deliveries - only those with a date in our specified range
            var headers = session.Query<tblSalesInvoiceHeaders>()
                .Where(po => po.SI_Date >= cutoffDate)
                .ToList();

            // Limits the company query to the invoice-to companies of the headers already loaded.
            var invoiceCompanyIds = headers.Select(h => h.InvoiceTo_ID).Distinct().ToList(); // note: only companies that are in our date range
            var companiesDict = session.Query<tblCompanies>()
                .Where(c => invoiceCompanyIds.Contains(c.Company_ID))
                .ToDictionary(c => c.Company_ID, c => c);

            // One query for all details of the loaded headers, grouped in memory by SI_ID,
            // replaces one query per invoice.
            var siIds = headers.Select(h => h.SI_ID).ToList(); // note: get si_ids from our query above so that we only need to get items for matching si_id in our date range
            var detailsDict = session.Query<tblSalesInvoiceDetails>() // note: avoids I/N showing blank from withheld items
                .Where(d => siIds.Contains(d.SI_ID))
                .ToList()
                .GroupBy(d => d.SI_ID)                   // note: group details by SI_ID, note: this gets rid of withheld items too.
                .ToDictionary(g => g.Key, g => g.ToList());


            // Main_Contact is cast to int so the IDs can be matched against Contact_ID in the
            // contact query.
            var contactIds = companiesDict.Values.Select(c => c.Main_Contact).Where(id => true).Cast<int>().Distinct().ToList(); // note: cast as Int
            var contactsDict = session.Query<tblContacts>()
                .Where(c => contactIds.Contains(c.Contact_ID))
                .ToDictionary(c => c.Contact_ID, c => c);


            // note: for every header in our sales invoice headers
            foreach (var header in headers)
            {
                // A header whose company was not found adds no rows.
                if (!companiesDict.TryGetValue(header.InvoiceTo_ID, out var team))
                    continue;

                // A header with no detail lines adds no rows; for example, an invoice with three
                // detail lines adds three rows that share PN, date and address.
                if (detailsDict.TryGetValue(header.SI_ID, out var details))
                {
                    string contactName = ""; // note: store items of contact name from query above, so we can create concatted name for our deliveries tab
                    if (contactsDict.TryGetValue(team.Main_Contact, out var contact))
                    {
                        contactName = $"{contact.Title} {contact.Fornames} {contact.Surname}";
                    }

                    // contactName stays empty when the company's main contact was not loaded.
                    foreach (var detail in detailsDict[header.SI_ID]) // note: since this is a dict, all items with key header.SI_ID (our detailsDict key) will be connected with their invoice
                    {
                        DataRow row = dt.NewRow();
                        row["PN"] = header.SI_ID;
                        row["Date"] = header.SI_Date;
                        row["Company_Name"] = team.Company_Name;
                        row["PhoneNo"] = team.Main_Telephone_No;
                        row["Address_1"] = team.Delivery_Address_1;
                        row["Address_2"] = team.Delivery_Address_2;
                        row["Address_3"] = team.Delivery_Address_3;
                        row["County"] = team.Delivery_County;
                        row["Postcode"] = team.Delivery_Postcode;
                        row["Contact_Name"] = contactName;
                        row["Product_Code"] = detail.Product_Code;
                        row["I/L"] = detail.Issue_Level;
                        row["Description"] = detail.Description;
                        row["QTY"] = detail.Qty;

                        dt.Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the sales loader, but for purchase order headers joined by Company_No,
        /// adding one row per purchase order detail line.
        /// </summary>
        private void createPurchaseOrderDT(DataTable dt)
        {
            // note: XPO query to select PO from DB where the PO date is GTE our cutoff date
            var headers = session.Query<tblPurchaseOrderHeaders>()
                .Where(po => po.Purchase_Order_Date >= cutoffDate)
                .ToList();

            var poCompanyIds = headers.Select(h => h.Company_No).Distinct().ToList(); // note: only companies that are in our date range
            var companiesDict = session.Query<tblCompanies>()
                .Where(c => poCompanyIds.Contains(c.Company_ID))
                .ToDictionary(c => c.Company_ID, c => c);

            var poIds = headers.Select(h => h.PO_ID).ToList(); // note: get po_ids from our query above so that we only need to get items for matching po_id in our date range
            var detailsDict = session.Query<tblPurchaseOrderDetails>() // note: avoids I/N showing blank from withheld items
                .Where(d => poIds.Contains(d.PO_ID))
                .ToList()
                .GroupBy(d => d.PO_ID)                   // note: group details by PO_ID, note: this gets rid of withheld items too.
                .ToDictionary(g => g.Key, g => g.ToList());


            var contactIds = companiesDict.Values.Select(c => c.Main_Contact).Where(id => true).Cast<int>().Distinct().ToList(); // note: cast as Int
            var contactsDict = session.Query<tblContacts>()
                .Where(c => contactIds.Contains(c.Contact_ID))
                .ToDictionary(c => c.Contact_ID, c => c);


            // note: for every deliveryItem in our purchaseOrderHeaders
            foreach (var header in headers)
            {

                // Headers without a matching company, or without detail lines, add no rows.
                if (!companiesDict.TryGetValue(header.Company_No, out var team))
                    continue;

                if (detailsDict.TryGetValue(header.PO_ID, out var details))
                {
                    string contactName = ""; // note: store items of contact name from query above, so we can create concatted name for our deliveries tab
                    if (contactsDict.TryGetValue(team.Main_Contact, out var contact))
                    {
                        contactName = $"{contact.Title} {contact.Fornames} {contact.Surname}";
                    }

                    foreach (var detail in detailsDict[header.PO_ID]) // note: since this is a dict, all items with key po.PO_ID (our detailsDict key) will be connected with their PO
                    {

                        DataRow row = dt.NewRow();
                        // Each detail line adds a row that keeps its own item number in I/N, while
                        // the PO number and the address are repeated.
                        row["PO"] = header.PO_ID;
                        row["I/N"] = detail.Item_No;
                        row["Contact_No"] = header.Contact_No;
                        row["Purchase_Order_Date"] = header.Purchase_Order_Date;
                        row["Company_Name"] = team.Company_Name;
                        row["PhoneNo"] = team.Main_Telephone_No;
                        row["Address_1"] = team.Delivery_Address_1;
                        row["Address_2"] = team.Delivery_Address_2;
                        row["Address_3"] = team.Delivery_Address_3;
                        row["County"] = team.Delivery_County;
                        row["Postcode"] = team.Delivery_Postcode;
                        row["Contact_Name"] = contactName;
                        row["Description"] = detail.Non_Stock_Part_Description;
                        row["QTY"] = detail.Order_Qty;

                        dt.Rows.Add(row);
                    }
                }


            }
        }

        private void cmbSearchBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching mode rebinds the options grid to the other table and applies the current
            // search text to it.
            dataFilter();

        }


        /// <summary>
        /// Removes every ticked row in two passes, because removing rows while the collection is
        /// being enumerated would break the enumeration.
        /// </summary>
        private void removeRows(DataGridView targetGrid)
        {
            // note: because we cant edit while we enumerate using foreach, we store them first, then remove after enumeration
            List<DataGridViewRow> rowsToRemove = new List<DataGridViewRow>();

            foreach (DataGridViewRow row in targetGrid.Rows)
            {
                bool selected = false;

                // The new row and unticked rows have a null or false checkbox value and are kept.
                if (row.Cells["selectColumn"].Value != null)
                {
                    selected = (bool)row.Cells["selectColumn"].Value;
                }

                if (selected)
                {
                    rowsToRemove.Add(row);
                }
            }

            foreach (DataGridViewRow row in rowsToRemove)
            {
                targetGrid.Rows.Remove(row);
            }
        }

        private void btnDeliveriesRemove_Click(object sender, EventArgs e)
        {
            // This button clears ticked rows from the PN deliveries grid only; the PO grid has its
            // own remove button.
            removeRows(dgvDeliveriesPN);
        }

        private void btnCollectionsRemove_Click(object sender, EventArgs e)
        {
            // Removing a collection row does not affect any delivery row copied from the same
            // option.
            removeRows(dgvCollections);
        }
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as backspace are accepted as typed input, since PN
            // and PO numbers are numeric.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) 
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Moves the cutoff one month later, up to today, then reloads both tables.
        /// </summary>
        private void btnForwardMonth_Click(object sender, EventArgs e)
        {
            // note: add a month
            DateTime tempMonth = cutoffDate.AddMonths(1).Date;

            // note: check its below todays date, otherwise we dont change and show a message
            if (tempMonth <= DateTime.Now)
            {
                // Both tables are cleared first because the loaders only append rows; for example,
                // starting six months back, six clicks reach today and a seventh is refused.
                cutoffDate = tempMonth;
                purchaseDT.Clear();
                salesDT.Clear();
                createPurchaseOrderDT(purchaseDT);
                createSalesInvoiceDT(salesDT);
                dataFilter();
            }
            else
            {
                MessageBox.Show("Date cannot go past today's date.");
            }

            // note: show our current cutoff date
            txtCutoffDate.Text = cutoffDate.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Moves the cutoff one month earlier, down to furthestBack, then reloads both tables and
        /// refilters.
        /// </summary>
        private void btnBackMonth_Click(object sender, EventArgs e)
        {
            // note: remove a month
            DateTime tempMonth = cutoffDate.AddMonths(-1).Date;

            // note: check its not before our furthest back date, otherwise we dont change and show a message
            if (tempMonth >= furthestBack)
            {
                // Each move back widens the date range, so the reload fetches more headers and
                // detail lines from the session.
                cutoffDate = tempMonth;
                purchaseDT.Clear();
                salesDT.Clear();
                createPurchaseOrderDT(purchaseDT);
                createSalesInvoiceDT(salesDT);
                dataFilter();
            }
            else
            {
                MessageBox.Show("Date cannot go further back than this.");
            }

            // note: show our current cutoff date
            txtCutoffDate.Text = cutoffDate.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Cancels the edit for every column except the checkbox, so ordinary typing into the
        /// collections grid is blocked.
        /// </summary>
        private void dgvCollections_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // note: block all edits to our collections besides the select column
            var cancelEdits = dgvCollections.Columns[e.ColumnIndex].Name != "selectColumn";
            if (cancelEdits)
            {
                e.Cancel = true; // block editing
            }
        }

        /// <summary>
        /// Double-clicking a QTY cell is the only way to edit quantity in collections; header and
        /// row-header clicks give negative indexes and are ignored.
        /// </summary>
        private void dgvCollections_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            var col = dgvCollections.Columns[e.ColumnIndex];

            if (col.Name == "QTY")
            {
                // note: trust this when i say it is the only way i could get away with making this qty editable on double click
                // note: to bypass beginedit for double click we need this
                dgvCollections.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                // The blocking handler is removed before BeginEdit is called, otherwise it would
                // cancel this edit too.
                dgvCollections.CellBeginEdit -= dgvCollections_CellBeginEdit;
                dgvCollections.BeginEdit(true);

                // note: re-subscribe after a short delay (so cell can edit normally next time)
                Task.Delay(100).ContinueWith(_ =>
                {
                    // Task.Delay continues on a pool thread, so re-adding the handler is
                    // marshalled back to the UI thread through Invoke.
                    Invoke(new Action(() => dgvCollections.CellBeginEdit += dgvCollections_CellBeginEdit));
                });
            }
        }

        private void dgvCollections_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After a QTY edit the cell goes back to read-only.
            if (dgvCollections.Columns[e.ColumnIndex].Name == "QTY")
            {
                dgvCollections.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
            }
        }

        private void btnDeliverPN_Click(object sender, EventArgs e)
        {
            // Acts only while the options grid shows sales invoice rows, so PN rows reach only the
            // PN deliveries grid.
            if (cmbSearchBy.SelectedIndex == 0)
            {
                copySelectedRows(dgvOptions, dgvDeliveriesPN);
                MakeRowsReadOnly(dgvDeliveriesPN, new[] { "selectColumn", "QTY" });
                adjustColumnSize(dgvDeliveriesPN);
            }
        }

        private void btnDeliverRemove_Click(object sender, EventArgs e)
        {
            // This button clears ticked rows from the PO deliveries grid.
            removeRows(dgvDeliveriesPO);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container; other controls are released with the form's
            // Controls collection.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires the search, combo and button events; the
        /// collections edit handlers and the CSV click are wired in the constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateDeliveryNote));
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.cmbSearchBy = new System.Windows.Forms.ComboBox();
            this.lblSearchBy = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDriver = new System.Windows.Forms.Label();
            this.cmbVehicle = new System.Windows.Forms.ComboBox();
            this.driverSelector = new DriverSelectorControl();
            this.btnDeliver = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.dgvOptions = new NORNEREN.Common_Code.BoundDataGridView();
            this.dgvCollections = new System.Windows.Forms.DataGridView();
            this.chkTrailer = new System.Windows.Forms.CheckBox();
            this.dgvDeliveriesPN = new System.Windows.Forms.DataGridView();
            this.lblExportDeliveryPN = new System.Windows.Forms.Label();
            this.lblExportCollections = new System.Windows.Forms.Label();
            this.btnCollect = new System.Windows.Forms.Button();
            this.btnDeliveriesRemove = new System.Windows.Forms.Button();
            this.btnCollectionsRemove = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.btnDeliverRemove = new System.Windows.Forms.Button();
            this.dgvDeliveriesPO = new System.Windows.Forms.DataGridView();
            this.lblExportDeliveriesPO = new System.Windows.Forms.Label();
            this.txtCutoffDate = new System.Windows.Forms.TextBox();
            this.btnBackMonth = new System.Windows.Forms.Button();
            this.btnForwardMonth = new System.Windows.Forms.Button();
            this.lblSearch = new System.Windows.Forms.Label();
            this.btnDeliverPN = new System.Windows.Forms.Button();
            this.cmbExportGrid = new System.Windows.Forms.ComboBox();
            this.lblExportGrid = new System.Windows.Forms.Label();
            this.ucExportDeliveryCsv = new NORNEREN.Common_Code.ucExportCsvButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCollections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveriesPN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveriesPO)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(12, 48);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(208, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // cmbSearchBy
            // 
            this.cmbSearchBy.FormattingEnabled = true;
            this.cmbSearchBy.Items.AddRange(new object[] {
            "PN No (Packing Note No)",
            "PO No (Purchase Order No)"});
            this.cmbSearchBy.Location = new System.Drawing.Point(226, 47);
            this.cmbSearchBy.Name = "cmbSearchBy";
            this.cmbSearchBy.Size = new System.Drawing.Size(196, 21);
            this.cmbSearchBy.TabIndex = 3;
            this.cmbSearchBy.SelectedIndexChanged += new System.EventHandler(this.cmbSearchBy_SelectedIndexChanged);
            // 
            // lblSearchBy
            // 
            this.lblSearchBy.AutoSize = true;
            this.lblSearchBy.Location = new System.Drawing.Point(223, 31);
            this.lblSearchBy.Name = "lblSearchBy";
            this.lblSearchBy.Size = new System.Drawing.Size(58, 13);
            this.lblSearchBy.TabIndex = 6;
            this.lblSearchBy.Text = "Search by:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1271, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Vehicle:";
            // 
            // lblDriver
            // 
            this.lblDriver.AutoSize = true;
            this.lblDriver.Location = new System.Drawing.Point(998, 15);
            this.lblDriver.Name = "lblDriver";
            this.lblDriver.Size = new System.Drawing.Size(38, 13);
            this.lblDriver.TabIndex = 8;
            this.lblDriver.Text = "Driver:";
            // 
            // cmbVehicle
            // 
            this.cmbVehicle.FormattingEnabled = true;
            this.cmbVehicle.Location = new System.Drawing.Point(1274, 31);
            this.cmbVehicle.Name = "cmbVehicle";
            this.cmbVehicle.Size = new System.Drawing.Size(208, 21);
            this.cmbVehicle.TabIndex = 9;
            // 
            // driverSelector
            // 
            this.driverSelector.Location = new System.Drawing.Point(1001, 31);
            this.driverSelector.Name = "driverSelector";
            this.driverSelector.Size = new System.Drawing.Size(267, 23);
            this.driverSelector.TabIndex = 10;
            // 
            // btnDeliver
            // 
            this.btnDeliver.Image = global::NORNEREN.Properties.Resources.arrow;
            this.btnDeliver.Location = new System.Drawing.Point(965, 461);
            this.btnDeliver.Name = "btnDeliver";
            this.btnDeliver.Size = new System.Drawing.Size(30, 30);
            this.btnDeliver.TabIndex = 11;
            this.btnDeliver.UseVisualStyleBackColor = true;
            this.btnDeliver.Click += new System.EventHandler(this.btnDeliver_Click);
            // 
            // btnExport
            // 
            this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
            this.btnExport.Location = new System.Drawing.Point(1811, 843);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(30, 30);
            this.btnExport.TabIndex = 12;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // cmbExportGrid
            // 
            this.cmbExportGrid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExportGrid.ForeColor = System.Drawing.Color.Black;
            this.cmbExportGrid.FormattingEnabled = true;
            this.cmbExportGrid.Location = new System.Drawing.Point(1560, 31);
            this.cmbExportGrid.Name = "cmbExportGrid";
            this.cmbExportGrid.Size = new System.Drawing.Size(130, 21);
            this.cmbExportGrid.TabIndex = 32;
            // 
            // lblExportGrid
            // 
            this.lblExportGrid.AutoSize = true;
            this.lblExportGrid.ForeColor = System.Drawing.Color.Black;
            this.lblExportGrid.Location = new System.Drawing.Point(1560, 15);
            this.lblExportGrid.Name = "lblExportGrid";
            this.lblExportGrid.TabIndex = 34;
            this.lblExportGrid.Text = "Grid to export:";
            // 
            // ucExportDeliveryCsv
            // 
            this.ucExportDeliveryCsv.Location = new System.Drawing.Point(1695, 25);
            this.ucExportDeliveryCsv.Name = "ucExportDeliveryCsv";
            this.ucExportDeliveryCsv.Size = new System.Drawing.Size(93, 34);
            this.ucExportDeliveryCsv.TabIndex = 33;
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::NORNEREN.Properties.Resources.Printer;
            this.btnPrint.Location = new System.Drawing.Point(1811, 806);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(30, 30);
            this.btnPrint.TabIndex = 13;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // dgvOptions
            // 
            this.dgvOptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOptions.Location = new System.Drawing.Point(12, 76);
            this.dgvOptions.Name = "dgvOptions";
            this.dgvOptions.Size = new System.Drawing.Size(947, 793);
            this.dgvOptions.TabIndex = 14;
            // 
            // dgvCollections
            // 
            this.dgvCollections.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCollections.Location = new System.Drawing.Point(1001, 623);
            this.dgvCollections.Name = "dgvCollections";
            this.dgvCollections.Size = new System.Drawing.Size(804, 250);
            this.dgvCollections.TabIndex = 15;
            // 
            // chkTrailer
            // 
            this.chkTrailer.AutoSize = true;
            this.chkTrailer.Location = new System.Drawing.Point(1495, 33);
            this.chkTrailer.Name = "chkTrailer";
            this.chkTrailer.Size = new System.Drawing.Size(55, 17);
            this.chkTrailer.TabIndex = 16;
            this.chkTrailer.Text = "Trailer";
            this.chkTrailer.UseVisualStyleBackColor = true;
            // 
            // dgvDeliveriesPN
            // 
            this.dgvDeliveriesPN.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeliveriesPN.Location = new System.Drawing.Point(1001, 82);
            this.dgvDeliveriesPN.Name = "dgvDeliveriesPN";
            this.dgvDeliveriesPN.Size = new System.Drawing.Size(804, 250);
            this.dgvDeliveriesPN.TabIndex = 18;
            // 
            // lblExportDeliveryPN
            // 
            this.lblExportDeliveryPN.AutoSize = true;
            this.lblExportDeliveryPN.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblExportDeliveryPN.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.lblExportDeliveryPN.Location = new System.Drawing.Point(1000, 66);
            this.lblExportDeliveryPN.Name = "lblExportDeliveryPN";
            this.lblExportDeliveryPN.Size = new System.Drawing.Size(74, 13);
            this.lblExportDeliveryPN.TabIndex = 19;
            this.lblExportDeliveryPN.Text = "Deliveries PN:";
            // 
            // lblExportCollections
            // 
            this.lblExportCollections.AutoSize = true;
            this.lblExportCollections.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.lblExportCollections.Location = new System.Drawing.Point(998, 604);
            this.lblExportCollections.Name = "lblExportCollections";
            this.lblExportCollections.Size = new System.Drawing.Size(58, 13);
            this.lblExportCollections.TabIndex = 20;
            this.lblExportCollections.Text = "Collections";
            // 
            // btnCollect
            // 
            this.btnCollect.Image = global::NORNEREN.Properties.Resources.arrow;
            this.btnCollect.Location = new System.Drawing.Point(965, 737);
            this.btnCollect.Name = "btnCollect";
            this.btnCollect.Size = new System.Drawing.Size(30, 30);
            this.btnCollect.TabIndex = 21;
            this.btnCollect.UseVisualStyleBackColor = true;
            this.btnCollect.Click += new System.EventHandler(this.btnCollect_Click);
            // 
            // btnDeliveriesRemove
            // 
            this.btnDeliveriesRemove.Image = global::NORNEREN.Properties.Resources.cross;
            this.btnDeliveriesRemove.Location = new System.Drawing.Point(1811, 82);
            this.btnDeliveriesRemove.Name = "btnDeliveriesRemove";
            this.btnDeliveriesRemove.Size = new System.Drawing.Size(30, 30);
            this.btnDeliveriesRemove.TabIndex = 23;
            this.toolTip1.SetToolTip(this.btnDeliveriesRemove, "Click to remove row from deliveries");
            this.btnDeliveriesRemove.UseVisualStyleBackColor = true;
            this.btnDeliveriesRemove.Click += new System.EventHandler(this.btnDeliveriesRemove_Click);
            // 
            // btnCollectionsRemove
            // 
            this.btnCollectionsRemove.Image = global::NORNEREN.Properties.Resources.cross;
            this.btnCollectionsRemove.Location = new System.Drawing.Point(1811, 623);
            this.btnCollectionsRemove.Name = "btnCollectionsRemove";
            this.btnCollectionsRemove.Size = new System.Drawing.Size(30, 30);
            this.btnCollectionsRemove.TabIndex = 24;
            this.toolTip1.SetToolTip(this.btnCollectionsRemove, "Click to remove row from collections");
            this.btnCollectionsRemove.UseVisualStyleBackColor = true;
            this.btnCollectionsRemove.Click += new System.EventHandler(this.btnCollectionsRemove_Click);
            // 
            // btnDeliverRemove
            // 
            this.btnDeliverRemove.Image = global::NORNEREN.Properties.Resources.cross;
            this.btnDeliverRemove.Location = new System.Drawing.Point(1811, 351);
            this.btnDeliverRemove.Name = "btnDeliverRemove";
            this.btnDeliverRemove.Size = new System.Drawing.Size(30, 30);
            this.btnDeliverRemove.TabIndex = 31;
            this.toolTip1.SetToolTip(this.btnDeliverRemove, "Click to remove row from deliveries");
            this.btnDeliverRemove.UseVisualStyleBackColor = true;
            this.btnDeliverRemove.Click += new System.EventHandler(this.btnDeliverRemove_Click);
            // 
            // dgvDeliveriesPO
            // 
            this.dgvDeliveriesPO.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeliveriesPO.Location = new System.Drawing.Point(1001, 351);
            this.dgvDeliveriesPO.Name = "dgvDeliveriesPO";
            this.dgvDeliveriesPO.Size = new System.Drawing.Size(804, 250);
            this.dgvDeliveriesPO.TabIndex = 25;
            // 
            // lblExportDeliveriesPO
            // 
            this.lblExportDeliveriesPO.AutoSize = true;
            this.lblExportDeliveriesPO.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.lblExportDeliveriesPO.Location = new System.Drawing.Point(998, 335);
            this.lblExportDeliveriesPO.Name = "lblExportDeliveriesPO";
            this.lblExportDeliveriesPO.Size = new System.Drawing.Size(74, 13);
            this.lblExportDeliveriesPO.TabIndex = 26;
            this.lblExportDeliveriesPO.Text = "Deliveries PO:";
            // 
            // txtCutoffDate
            // 
            this.txtCutoffDate.Location = new System.Drawing.Point(771, 50);
            this.txtCutoffDate.Name = "txtCutoffDate";
            this.txtCutoffDate.ReadOnly = true;
            this.txtCutoffDate.Size = new System.Drawing.Size(133, 20);
            this.txtCutoffDate.TabIndex = 27;
            // 
            // btnBackMonth
            // 
            this.btnBackMonth.Image = global::NORNEREN.Properties.Resources.arrow_180;
            this.btnBackMonth.Location = new System.Drawing.Point(745, 50);
            this.btnBackMonth.Name = "btnBackMonth";
            this.btnBackMonth.Size = new System.Drawing.Size(20, 20);
            this.btnBackMonth.TabIndex = 28;
            this.btnBackMonth.UseVisualStyleBackColor = true;
            this.btnBackMonth.Click += new System.EventHandler(this.btnBackMonth_Click);
            // 
            // btnForwardMonth
            // 
            this.btnForwardMonth.Image = global::NORNEREN.Properties.Resources.arrow;
            this.btnForwardMonth.Location = new System.Drawing.Point(910, 50);
            this.btnForwardMonth.Name = "btnForwardMonth";
            this.btnForwardMonth.Size = new System.Drawing.Size(20, 20);
            this.btnForwardMonth.TabIndex = 29;
            this.btnForwardMonth.UseVisualStyleBackColor = true;
            this.btnForwardMonth.Click += new System.EventHandler(this.btnForwardMonth_Click);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSearch.Location = new System.Drawing.Point(9, 34);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(44, 13);
            this.lblSearch.TabIndex = 30;
            this.lblSearch.Text = "Search:";
            // 
            // btnDeliverPN
            // 
            this.btnDeliverPN.Image = global::NORNEREN.Properties.Resources.arrow;
            this.btnDeliverPN.Location = new System.Drawing.Point(965, 192);
            this.btnDeliverPN.Name = "btnDeliverPN";
            this.btnDeliverPN.Size = new System.Drawing.Size(30, 30);
            this.btnDeliverPN.TabIndex = 32;
            this.btnDeliverPN.UseVisualStyleBackColor = true;
            this.btnDeliverPN.Click += new System.EventHandler(this.btnDeliverPN_Click);
            // 
            // frmCreateDeliveryNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1844, 881);
            this.Controls.Add(this.btnDeliverPN);
            this.Controls.Add(this.btnDeliverRemove);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.btnForwardMonth);
            this.Controls.Add(this.btnBackMonth);
            this.Controls.Add(this.txtCutoffDate);
            this.Controls.Add(this.lblExportDeliveriesPO);
            this.Controls.Add(this.dgvDeliveriesPO);
            this.Controls.Add(this.btnCollectionsRemove);
            this.Controls.Add(this.btnDeliveriesRemove);
            this.Controls.Add(this.btnCollect);
            this.Controls.Add(this.lblExportCollections);
            this.Controls.Add(this.lblExportDeliveryPN);
            this.Controls.Add(this.dgvDeliveriesPN);
            this.Controls.Add(this.chkTrailer);
            this.Controls.Add(this.dgvCollections);
            this.Controls.Add(this.dgvOptions);
            this.Controls.Add(this.ucExportDeliveryCsv);
            this.Controls.Add(this.cmbExportGrid);
            this.Controls.Add(this.lblExportGrid);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnDeliver);
            this.Controls.Add(this.driverSelector);
            this.Controls.Add(this.cmbVehicle);
            this.Controls.Add(this.lblDriver);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblSearchBy);
            this.Controls.Add(this.cmbSearchBy);
            this.Controls.Add(this.txtSearch);
            this.Name = "frmCreateDeliveryNote";
            this.Text = "Invoicing - Create Delivery/Collection Notice";
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCollections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveriesPN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveriesPO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
