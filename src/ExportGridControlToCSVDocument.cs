/*
 * Builds the whole CSV in memory from the columns and rows that
 * ExportGridControlToXLSXDocument.ReadGrid reads from the grid, then writes it in one call.
 * Headings and cells both pass through Quote, and cells first pass through Format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using DevExpress.XtraGrid.Columns;

namespace NORNEREN
{
    /// <summary>
    /// Writes the rows and visible columns of a grid to a comma separated file (UTF-8, headings
    /// first, values quoted where they hold a comma, quote or line break).
    /// </summary>
    public class ExportGridControlToCSVDocument : IExportGridControl
    {
        public string Export(object source, string filepath)
        {
            List<GridColumn> columns;
            // columns gives the heading row, and each row is an object array of cell values.
            List<object[]> rows = ExportGridControlToXLSXDocument.ReadGrid(source, out columns);

            var text = new StringBuilder();
            var headings = new List<string>();
            foreach (GridColumn column in columns)
            {
                headings.Add(Quote(ExportGridControlToXLSXDocument.HeadingOf(column)));
            }
            text.AppendLine(string.Join(",", headings));
            foreach (object[] row in rows)
            {
                var cells = new List<string>();
                foreach (object value in row)
                {
                    cells.Add(Quote(Format(value)));
                }
                text.AppendLine(string.Join(",", cells));
            }

            string directory = Path.GetDirectoryName(filepath);
            // Creates a missing folder. A bare file name has no directory part and is written
            // relative to the working directory.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            // UTF8Encoding(true) writes a byte order mark before the text.
            File.WriteAllText(filepath, text.ToString(), new UTF8Encoding(true));
            return filepath;
        }

        private static string Format(object value)
        {
            if (value == null)
            {
                return "";
            }
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                // A value at midnight gives the date alone; any other time adds hours and minutes
                // in 24-hour form.
                return date.TimeOfDay == TimeSpan.Zero ? date.ToString("dd/MM/yyyy") : date.ToString("dd/MM/yyyy HH:mm");
            }
            // Other values use the current culture, so number separators follow the machine's
            // settings.
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        internal static string Quote(string value)
        {
            // Values with no comma, quote or line break are written unchanged.
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }
            // Inner quotes are doubled, so say "hi" becomes "say ""hi""".
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
