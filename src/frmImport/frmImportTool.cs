/*
 * The constructor picks the import target once, and the Load event then reads an empty result of
 * the lines table to learn its columns and their types. Choosing a file reads it into fileRows,
 * shows it in the preview grid, and works out through MatchedColumns which headings will be used.
 * Import is enabled only when at least one column matches and the file has a row. On import, the
 * same matching runs again and the next line number is read once. Each row is then converted by
 * ConvertValue and gets the record's key columns and a line number. It is written with its own
 * parameterised INSERT. target, fileRows and tableShape are shared between the handlers, so they
 * must run in the order Load, choose file, import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmImport
{
    /// <summary>
    /// Imports the rows of a file (CSV, text, XLS/XLSX, ODS, read by ImportFileToDataTable) as lines of the
    /// record the calling screen is on: purchase order lines, quote lines, an estimate's BOM lines (main or
    /// sub level) or a product's BOM lines. A file column is taken when its heading is the name of a column
    /// of the lines table; the record's own key columns always come from the record. Lines are numbered on
    /// from the record's last line where the table numbers them and the file does not.
    /// </summary>
    public partial class frmImportTool : Form
    {
        /// <summary>Where a screen's imported rows go: the lines table, the columns tying a line to the record, the numbering column.</summary>
        public sealed class ImportTarget
        {
            /// <summary>
            /// Spliced into the SELECT and INSERT text as it is, not passed as a parameter;
            /// TargetFor sets it only from fixed names.
            /// </summary>
            public string Table;
            public Dictionary<string, object> Owner = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            /// <summary>
            /// The line's own key, which MatchedColumns leaves out, so the import never writes it.
            /// </summary>
            public string KeyColumn;
            /// <summary>
            /// Null for the estimate and product targets, which turns numbering off.
            /// </summary>
            public string LineNumberColumn;
            public string Description;
        }

        /// <summary>
        /// Null when the calling screen has no lines table; Load then disables both buttons so the
        /// other handlers never run with it.
        /// </summary>
        private readonly ImportTarget target;
        /// <summary>
        /// Null until a file is read; a failed read keeps the previous file's rows.
        /// </summary>
        private DataTable fileRows;
        /// <summary>
        /// Holds no rows, only the lines table's columns. It is used both to match headings and to
        /// give ConvertValue each column's type.
        /// </summary>
        private DataTable tableShape;

        public frmImportTool(string formName, string recordKey, bool subLevel)
        {
            InitializeComponent();
            target = TargetFor(formName, recordKey, subLevel);
        }

        /// <summary>The lines table of the calling screen (by its Name) for the record, null when the screen has none or the key is not valid.</summary>
        public static ImportTarget TargetFor(string formName, string recordKey, bool subLevel)
        {
            int id;
            // id stays 0 when the key is not an integer. For example "12a", "0" or "-3" all give
            // false, and the numeric cases below then return null after filling a target that is
            // thrown away.
            bool numeric = int.TryParse(recordKey, out id) && id > 0;
            ImportTarget target = new ImportTarget();
            switch ((formName ?? "").Trim())
            {
                case "frmPurchasingPlaceReceiveCost":
                    target.Table = "tblPurchaseOrderDetails";
                    target.KeyColumn = "Detail_ID";
                    target.Owner["PO_ID"] = id;
                    target.LineNumberColumn = "Item_No";
                    target.Description = "Purchase Order " + id;
                    return numeric ? target : null;
                case "frmQuotes":
                    target.Table = "tblQuoteDetails";
                    target.KeyColumn = "Detail_ID";
                    target.Owner["Quote_ID"] = id;
                    target.LineNumberColumn = "Line_No";
                    target.Description = "Quote " + id;
                    return numeric ? target : null;
                case "frmEstimate":
                    target.Table = "tblQuoteEstimationBOMs";
                    target.KeyColumn = "BOM_ID";
                    target.Owner["Quote_Detail_ID"] = id;
                    // With Sub_Level as a key column, main and sub level BOM lines of the same
                    // quote line are kept apart.
                    target.Owner["Sub_Level"] = subLevel;
                    target.Description = "Estimate BOM of quote line " + id + (subLevel ? " (sub level)" : "");
                    return numeric ? target : null;
                case "frmProducts":
                    target.Table = "tblProductsBOMs";
                    target.KeyColumn = "BOM_ID";
                    // The product key is kept as the raw string, and any text that is not blank is
                    // accepted.
                    target.Owner["Product_ID"] = recordKey;
                    target.Description = "BOM of product " + recordKey;
                    return string.IsNullOrWhiteSpace(recordKey) ? null : target;
                default:
                    return null;
            }
        }

        /// <summary>The table columns the file fills: file headings that name a table column, less the record's key columns and the line's own key.</summary>
        public static List<string> MatchedColumns(IEnumerable<string> fileColumns, DataTable tableShape, ImportTarget target)
        {
            List<string> matched = new List<string>();
            foreach (string heading in fileColumns)
            {
                // Headings are trimmed, so " Qty " can match a column named Qty.
                string name = (heading ?? "").Trim();
                if (!tableShape.Columns.Contains(name) || target.Owner.ContainsKey(name) || string.Equals(name, target.KeyColumn, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // The name added is the table's own ColumnName, not the heading text, so the
                // INSERT uses the table's spelling.
                DataColumn column = tableShape.Columns[name];
                // Two headings that name the same column, such as "Qty" and " qty", give one
                // entry. The first of them supplies the value on import, because btnImport_Click
                // uses First to find it.
                if (matched.Contains(column.ColumnName, StringComparer.OrdinalIgnoreCase))
                {
                    continue;
                }
                matched.Add(column.ColumnName);
            }
            return matched;
        }

        /// <summary>A file value as the column's type: blank is NULL; yes/no/true/false/1/0 for bits; numbers in the invariant or the local culture.</summary>
        public static object ConvertValue(object value, Type columnType)
        {
            // Cells that are not strings, such as numbers read from a spreadsheet, are turned into
            // invariant text before parsing. DBNull, null and cells of spaces only all become
            // NULL.
            string text = value == null || value == DBNull.Value ? "" : Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            if (text == "")
            {
                return DBNull.Value;
            }
            if (columnType == typeof(bool))
            {
                switch (text.ToLowerInvariant())
                {
                    case "1": case "true": case "yes": case "y":
                        return true;
                    case "0": case "false": case "no": case "n":
                        return false;
                }
                // A FormatException here makes btnImport_Click skip the whole row.
                throw new FormatException("'" + text + "' is not yes or no.");
            }
            if (columnType == typeof(int) || columnType == typeof(long) || columnType == typeof(short) || columnType == typeof(double) || columnType == typeof(decimal) || columnType == typeof(float))
            {
                double number;
                // The invariant culture is tried first, so text that parses under both cultures
                // takes the invariant reading. For example "1,234.5" gives 1234.5.
                if (!double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number) && !double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                {
                    throw new FormatException("'" + text + "' is not a number.");
                }
                // The double is converted to the column's type. For an int column "3.7" is stored
                // as 4, and "2.5" as 2 because Convert rounds to even.
                return Convert.ChangeType(number, columnType, CultureInfo.InvariantCulture);
            }
            if (columnType == typeof(DateTime))
            {
                // Text that is not a date throws a FormatException, which skips the row like any
                // other bad value.
                return DateTime.Parse(text, CultureInfo.CurrentCulture);
            }
            // Columns of any other type, such as text, get the trimmed string.
            return text;
        }

        private void frmImportTool_Load(object sender, EventArgs e)
        {
            if (target == null)
            {
                lblTarget.Text = "This screen has nothing to import into.";
                btnChooseFile.Enabled = false;
                btnImport.Enabled = false;
                return;
            }
            lblTarget.Text = "Import into: " + target.Description;
            btnImport.Enabled = false;
            tableShape = new DataTable();
            // TOP 0 returns no rows but still fills in the columns and their types.
            Common.fillDataTable(tableShape, "SELECT TOP 0 * FROM " + target.Table);
        }

        private void btnChooseFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Import files (*.csv;*.txt;*.xls;*.xlsx;*.ods)|*.csv;*.txt;*.xls;*.xlsx;*.ods|All files (*.*)|*.*";
                // Cancelling leaves the previous file, preview and button state as they were.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    fileRows = new ImportFileToDataTable().ImportToDataTable(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("The file could not be read: " + ex.Message, "Import");
                    // Returning here leaves fileRows, the preview and txtFile still showing the
                    // previous file.
                    return;
                }
                txtFile.Text = dialog.FileName;
            }
            dgvPreview.DataSource = fileRows;
            List<string> fileColumns = fileRows.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            List<string> matched = MatchedColumns(fileColumns, tableShape, target);
            // Lists the headings that will not be used, such as the record's key columns or names
            // the table does not have.
            List<string> ignored = fileColumns.Where(c => !matched.Contains(c.Trim(), StringComparer.OrdinalIgnoreCase)).ToList();
            lblColumns.Text = "Columns imported: " + (matched.Count == 0 ? "none" : string.Join(", ", matched)) +
                (ignored.Count == 0 ? "" : "    Ignored: " + string.Join(", ", ignored));
            btnImport.Enabled = matched.Count > 0 && fileRows.Rows.Count > 0;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // The match is worked out again from the same fileRows and tableShape, so it gives the
            // list shown in lblColumns.
            List<string> fileColumns = fileRows.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            List<string> matched = MatchedColumns(fileColumns, tableShape, target);
            // Numbering happens only when the table has a numbering column and the file does not
            // fill it; if the file does, its own values are inserted.
            bool numberLines = target.LineNumberColumn != null && !matched.Contains(target.LineNumberColumn, StringComparer.OrdinalIgnoreCase);
            int lineNo = 0;
            if (numberLines)
            {
                List<SqlParameter> ownerParameters = target.Owner.Select(o => new SqlParameter("@" + o.Key, o.Value)).ToList();
                // Reads the highest number among this record's lines. If it has none, MAX gives
                // NULL and numbering starts at 1; if the highest is 7, the imported lines get 8, 9
                // and so on.
                object last = Common.executeScalar("SELECT MAX(" + target.LineNumberColumn + ") FROM " + target.Table + " WHERE " +
                    string.Join(" AND ", target.Owner.Keys.Select(k => k + " = @" + k)), ownerParameters.ToArray());
                lineNo = last == null || last == DBNull.Value ? 0 : Convert.ToInt32(last);
            }
            int imported = 0;
            for (int r = 0; r < fileRows.Rows.Count; r++)
            {
                DataRow row = fileRows.Rows[r];
                List<string> columns = new List<string>();
                List<SqlParameter> values = new List<SqlParameter>();
                try
                {
                    foreach (string column in matched)
                    {
                        // Finds the file column the matched name came from, comparing trimmed and
                        // ignoring case as MatchedColumns does.
                        string heading = fileColumns.First(c => string.Equals(c.Trim(), column, StringComparison.OrdinalIgnoreCase));
                        columns.Add(column);
                        // Parameters are named @p0, @p1 and so on, taking the next index from
                        // values.Count.
                        values.Add(new SqlParameter("@p" + values.Count, ConvertValue(row[heading], tableShape.Columns[column].DataType)));
                    }
                }
                catch (FormatException ex)
                {
                    // One message per bad row, numbered from 1. lineNo is not yet incremented, so
                    // a skipped row leaves no gap in the numbers.
                    MessageBox.Show("Row " + (r + 1) + " was not imported: " + ex.Message, "Import");
                    continue;
                }
                // Rows where every used cell is blank, such as trailing empty spreadsheet rows,
                // are skipped silently and use up no line number.
                if (values.All(v => v.Value == DBNull.Value))
                {
                    continue;
                }
                // The record's key columns are added after the file columns, and their parameter
                // names continue the @p numbering.
                foreach (KeyValuePair<string, object> owner in target.Owner)
                {
                    columns.Add(owner.Key);
                    values.Add(new SqlParameter("@p" + values.Count, owner.Value));
                }
                if (numberLines)
                {
                    lineNo++;
                    columns.Add(target.LineNumberColumn);
                    values.Add(new SqlParameter("@p" + values.Count, lineNo));
                }
                Common.executeNonQuery("INSERT INTO " + target.Table + " (" + string.Join(", ", columns) + ") VALUES (" +
                    string.Join(", ", values.Select(v => v.ParameterName)) + ")", values.ToArray());
                imported++;
            }
            // The count leaves out skipped rows, and the form closes even if some rows were
            // skipped.
            MessageBox.Show(imported + " line(s) imported into " + target.Description + ".", "Import");
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
