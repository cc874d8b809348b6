// Stand-in for Crystal Reports' PDF export: writes the report's heading lines and its tables' rows
// as plain text pages of a PDF file.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace CrystalDecisions.CrystalReports.Engine
{
    internal static class ReportPdf
    {
        private const int LinesPerPage = 64;

        public static void Write(string path, List<string> heading, List<TableRows> tables)
        {
            List<string> lines = new List<string>(heading);
            foreach (TableRows table in tables)
            {
                lines.Add("");
                lines.Add(table.Name);
                if (table.Rows == null)
                {
                    lines.Add("  (could not be read: " + table.Error + ")");
                    continue;
                }
                List<string> names = new List<string>();
                foreach (DataColumn column in table.Rows.Columns)
                {
                    names.Add(column.ColumnName);
                }
                lines.Add("  " + string.Join(" | ", names));
                foreach (DataRow row in table.Rows.Rows)
                {
                    List<string> values = new List<string>();
                    foreach (object value in row.ItemArray)
                    {
                        values.Add(Convert.ToString(value, CultureInfo.CurrentCulture));
                    }
                    lines.Add("  " + string.Join(" | ", values));
                }
            }

            List<string> pages = new List<string>();
            for (int first = 0; first < lines.Count; first += LinesPerPage)
            {
                StringBuilder content = new StringBuilder("BT /F1 8 Tf 10 TL 36 806 Td\n");
                for (int i = first; i < Math.Min(lines.Count, first + LinesPerPage); i++)
                {
                    content.Append('(').Append(Escape(lines[i])).Append(") Tj T*\n");
                }
                content.Append("ET");
                pages.Add(content.ToString());
            }

            // Objects: 1 catalog, 2 page tree, 3 font, then a page and its content per page.
            List<string> objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++)
            {
                kids.Append(4 + i * 2).Append(" 0 R ");
            }
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + i * 2) + " 0 R >>");
                objects.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(pages[i]) + " >>\nstream\n" + pages[i] + "\nendstream");
            }

            Encoding latin = Encoding.GetEncoding(1252);
            using (MemoryStream pdf = new MemoryStream())
            {
                List<long> offsets = new List<long>();
                Append(pdf, latin, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(pdf.Length);
                    Append(pdf, latin, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                long xref = pdf.Length;
                StringBuilder table = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                {
                    table.Append(offset.ToString("D10")).Append(" 00000 n \n");
                }
                table.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                Append(pdf, latin, table.ToString());
                File.WriteAllBytes(path, pdf.ToArray());
            }
        }

        private static void Append(Stream stream, Encoding encoding, string text)
        {
            byte[] bytes = encoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Each line keeps only its first 110 characters, and characters below a space become
        /// spaces, so wide rows lose their ends in this stub's PDF. A Crystal Reports export
        /// instead lays out the report's fields where the report design places them.
        /// </summary>
        private static string Escape(string line)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in line.Length > 110 ? line.Substring(0, 110) : line)
            {
                if (c == '\\' || c == '(' || c == ')')
                {
                    escaped.Append('\\');
                }
                escaped.Append(c < ' ' ? ' ' : c);
            }
            return escaped.ToString();
        }
    }
}
