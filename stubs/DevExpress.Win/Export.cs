// Stand-in for DevExpress WinForms controls: grid export (xlsx through DocumentFormat.OpenXml, csv, html) and layout files.
using System;
using System.Collections.Generic;
using Color = System.Drawing.Color;
using ColorTranslator = System.Drawing.ColorTranslator;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Font = DocumentFormat.OpenXml.Spreadsheet.Font;
using Tuple = System.Tuple;
using SheetColumns = DocumentFormat.OpenXml.Spreadsheet.Columns;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    /// <summary>Writes the shown rows and columns of a view: shown values, shown order, painted colours.</summary>
    internal static class GridExporter
    {
        public static void ToCsv(GridView view, string path)
        {
            List<GridColumn> columns = view.VisibleColumnList();
            StringBuilder text = new StringBuilder();
            text.AppendLine(string.Join(",", columns.Select(c => Quote(c.GetCaption()))));
            for (int i = 0; i < view.DataRowCount; i++)
                text.AppendLine(string.Join(",", columns.Select(c => Quote(view.GetRowCellDisplayText(i, c)))));
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(true));
        }

        private static string Quote(string value)
        {
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        public static void ToHtml(GridView view, string path)
        {
            List<GridColumn> columns = view.VisibleColumnList();
            StringBuilder html = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>");
            html.Append(WebUtility.HtmlEncode(view.ViewCaption ?? view.Name)).Append("</title></head><body>\n<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">\n<tr>");
            foreach (GridColumn column in columns) html.Append("<th>").Append(WebUtility.HtmlEncode(column.GetCaption())).Append("</th>");
            html.Append("</tr>\n");
            for (int i = 0; i < view.DataRowCount; i++)
            {
                html.Append("<tr>");
                foreach (GridColumn column in columns)
                {
                    AppearanceObject appearance = view.CellAppearance(i, column, false);
                    string style = "";
                    if (appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty) style += "background-color:" + ColorTranslator.ToHtml(appearance.BackColor) + ";";
                    if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty) style += "color:" + ColorTranslator.ToHtml(appearance.ForeColor) + ";";
                    html.Append(style.Length > 0 ? "<td style=\"" + style + "\">" : "<td>").Append(WebUtility.HtmlEncode(view.GetRowCellDisplayText(i, column))).Append("</td>");
                }
                html.Append("</tr>\n");
            }
            html.Append("</table>\n</body></html>\n");
            File.WriteAllText(path, html.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// One sheet: captions, then the shown rows with typed values, the column's number format,
        /// and the fill, font colour and weight the styling events gave each cell.
        /// </summary>
        public static void ToXlsx(GridView view, string path, XlsxExportOptions options)
        {
            List<GridColumn> columns = view.VisibleColumnList();
            XlsxStyles styles = new XlsxStyles();
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                WorksheetPart sheetPart = workbookPart.AddNewPart<WorksheetPart>();
                SheetData data = new SheetData();

                Row header = new Row { RowIndex = 1U };
                AppearanceObject headerAppearance = view.Appearance.HeaderPanel;
                uint headerStyle = styles.Get(null, headerAppearance.Options.UseBackColor ? headerAppearance.BackColor : Color.Empty,
                    headerAppearance.Options.UseForeColor ? headerAppearance.ForeColor : Color.Empty, true);
                for (int c = 0; c < columns.Count; c++)
                    header.Append(new Cell { CellReference = Reference(c, 1), DataType = CellValues.InlineString, StyleIndex = headerStyle, InlineString = new InlineString(new Text(columns[c].GetCaption())) });
                data.Append(header);

                // Only data rows are written here, one sheet row each. DevExpress's export also
                // writes the group rows and summary footers of a grouped or summarised view.
                for (int i = 0; i < view.DataRowCount; i++)
                {
                    uint rowNumber = (uint)i + 2;
                    Row row = new Row { RowIndex = rowNumber };
                    for (int c = 0; c < columns.Count; c++)
                    {
                        GridColumn column = columns[c];
                        object value = view.GetRowCellValue(i, column);
                        AppearanceObject appearance = view.CellAppearance(i, column, false);
                        Color back = appearance.Options.UseBackColor ? appearance.BackColor : Color.Empty;
                        Color fore = appearance.Options.UseForeColor ? appearance.ForeColor : Color.Empty;
                        bool bold = appearance.Options.UseFont && appearance.Font.Bold;
                        Cell cell = new Cell { CellReference = Reference(c, rowNumber) };
                        string numberFormat = null;
                        bool lookup = column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase;
                        if (value == null || value is DBNull)
                        {
                        }
                        else if (!lookup && XtraGrid.Views.Base.ColumnView.IsNumber(value))
                        {
                            cell.DataType = CellValues.Number;
                            cell.CellValue = new CellValue(Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture));
                            numberFormat = NumberFormat(column.DisplayFormat, false);
                        }
                        else if (!lookup && value is DateTime)
                        {
                            cell.CellValue = new CellValue(((DateTime)value).ToOADate().ToString(CultureInfo.InvariantCulture));
                            numberFormat = NumberFormat(column.DisplayFormat, true) ?? "dd/mm/yyyy";
                        }
                        else if (!lookup && value is bool)
                        {
                            cell.DataType = CellValues.Boolean;
                            cell.CellValue = new CellValue((bool)value ? "1" : "0");
                        }
                        else
                        {
                            cell.DataType = CellValues.InlineString;
                            cell.InlineString = new InlineString(new Text(view.GetRowCellDisplayText(i, column)) { Space = SpaceProcessingModeValues.Preserve });
                        }
                        uint style = styles.Get(numberFormat, back, fore, bold);
                        if (style != 0) cell.StyleIndex = style;
                        row.Append(cell);
                    }
                    data.Append(row);
                }

                Worksheet worksheet = new Worksheet();
                // This stub reads only ShowGridLines and SheetName from the options. DevExpress
                // also applies the other export settings, such as TextExportMode.
                if (options != null && !options.ShowGridLines)
                    worksheet.Append(new SheetViews(new SheetView { WorkbookViewId = 0U, ShowGridLines = false }));
                if (columns.Count > 0)
                {
                    SheetColumns widths = new SheetColumns();
                    for (int c = 0; c < columns.Count; c++)
                        widths.Append(new Column { Min = (uint)c + 1, Max = (uint)c + 1, Width = Math.Max(4, columns[c].Width / 7.0), CustomWidth = true });
                    worksheet.Append(widths);
                }
                worksheet.Append(data);
                sheetPart.Worksheet = worksheet;

                WorkbookStylesPart stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
                stylesPart.Stylesheet = styles.Build();
                string sheetName = options != null && !string.IsNullOrEmpty(options.SheetName) ? options.SheetName : "Sheet";
                workbookPart.Workbook.Append(new Sheets(new Sheet { Id = workbookPart.GetIdOfPart(sheetPart), SheetId = 1U, Name = sheetName.Length > 31 ? sheetName.Substring(0, 31) : sheetName }));
                workbookPart.Workbook.Save();
            }
        }

        private static string Reference(int column, uint row)
        {
            string letters = "";
            for (int n = column + 1; n > 0; n = (n - 1) / 26) letters = (char)('A' + (n - 1) % 26) + letters;
            return letters + row.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The Excel number format for a column's .NET format string ("N2", "P2", "d", "dd/MM/yyyy").</summary>
        internal static string NumberFormat(FormatInfo format, bool date)
        {
            string text = format.FormatString ?? "";
            if (text.StartsWith("{0:") && text.EndsWith("}")) text = text.Substring(3, text.Length - 4);
            if (text.Length == 0 || format.FormatType == FormatType.None) return null;
            char kind = char.ToUpperInvariant(text[0]);
            int digits;
            bool standard = text.Length == 1 || int.TryParse(text.Substring(1), out digits);
            if (!date && standard)
            {
                int places = text.Length > 1 ? int.Parse(text.Substring(1), CultureInfo.InvariantCulture) : 2;
                string decimals = places > 0 ? "." + new string('0', places) : "";
                switch (kind)
                {
                    case 'N': return "#,##0" + decimals;
                    case 'F': return "0" + decimals;
                    case 'P': return "0" + decimals + "%";
                    case 'C': return NumberFormatInfo.CurrentInfo.CurrencySymbol + "#,##0" + decimals;
                    case 'D': return text.Length > 1 ? new string('0', places) : "0";
                }
                return null;
            }
            if (date)
            {
                if (text == "d") return "dd/mm/yyyy";
                if (text == "g" || text == "G") return "dd/mm/yyyy hh:mm";
                if (text.Length == 1) return null;
                return text.Replace("MM", "mm").Replace("tt", "AM/PM");
            }
            return text;
        }

        // ---- layouts ---------------------------------------------------------------------------

        public static void SaveLayout(GridView view, Stream stream)
        {
            // Only each column's name, field, visibility, position, width and sort order are kept
            // here, plus the filter string. A DevExpress layout also stores grouping, summaries
            // and view options in its own serialized format.
            XElement root = new XElement("GridLayout", new XAttribute("View", view.Name ?? ""));
            foreach (GridColumn column in view.Columns)
            {
                root.Add(new XElement("Column",
                    new XAttribute("Name", column.Name ?? ""),
                    new XAttribute("FieldName", column.FieldName),
                    new XAttribute("Visible", column.Visible),
                    new XAttribute("VisibleIndex", column.VisibleIndex),
                    new XAttribute("Width", column.Width),
                    new XAttribute("SortOrder", column.SortOrder)));
            }
            root.Add(new XElement("Filter", view.ActiveFilterString));
            new XDocument(root).Save(stream);
        }

        /// <summary>Reads a layout this stand-in wrote; other layouts (no GridLayout root) leave the view as it is.</summary>
        public static void RestoreLayout(GridView view, Stream stream)
        {
            XDocument document = XDocument.Load(stream);
            if (document.Root == null || document.Root.Name != "GridLayout") return;
            view.ClearSorting();
            foreach (XElement entry in document.Root.Elements("Column"))
            {
                string name = (string)entry.Attribute("Name") ?? "";
                string field = (string)entry.Attribute("FieldName") ?? "";
                GridColumn column = (name.Length > 0 ? view.Columns.ColumnByName(name) : null) ?? view.Columns.ColumnByFieldName(field);
                if (column == null) continue;
                column.Width = (int?)entry.Attribute("Width") ?? column.Width;
                bool visible = (bool?)entry.Attribute("Visible") ?? column.Visible;
                column.VisibleIndex = visible ? (int?)entry.Attribute("VisibleIndex") ?? 0 : -1;
                ColumnSortOrder order;
                if (Enum.TryParse((string)entry.Attribute("SortOrder") ?? "", out order) && order != ColumnSortOrder.None) column.SortOrder = order;
            }
            string filter = (string)document.Root.Element("Filter");
            if (filter != null) view.ActiveFilterString = filter;
        }
    }

    /// <summary>The workbook's cell formats, one per distinct (number format, fill, font colour, bold).</summary>
    internal class XlsxStyles
    {
        private readonly List<Tuple<string, Color, Color, bool>> formats = new List<Tuple<string, Color, Color, bool>> { Tuple.Create((string)null, Color.Empty, Color.Empty, false) };

        public uint Get(string numberFormat, Color back, Color fore, bool bold)
        {
            Tuple<string, Color, Color, bool> key = Tuple.Create(numberFormat, back.IsEmpty ? Color.Empty : Color.FromArgb(back.ToArgb()), fore.IsEmpty ? Color.Empty : Color.FromArgb(fore.ToArgb()), bold);
            int index = formats.IndexOf(key);
            if (index < 0)
            {
                formats.Add(key);
                index = formats.Count - 1;
            }
            return (uint)index;
        }

        private static string Argb(Color color)
        {
            return "FF" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }

        public Stylesheet Build()
        {
            NumberingFormats numberingFormats = new NumberingFormats();
            Fonts fonts = new Fonts();
            Fills fills = new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }), new Fill(new PatternFill { PatternType = PatternValues.Gray125 }));
            CellFormats cellFormats = new CellFormats();
            List<string> numberKeys = new List<string>();
            List<Tuple<Color, bool>> fontKeys = new List<Tuple<Color, bool>>();
            List<Color> fillKeys = new List<Color>();
            foreach (Tuple<string, Color, Color, bool> format in formats)
            {
                uint numberId = 0;
                if (format.Item1 != null)
                {
                    if (!numberKeys.Contains(format.Item1))
                    {
                        numberKeys.Add(format.Item1);
                        numberingFormats.Append(new NumberingFormat { NumberFormatId = (uint)(163 + numberKeys.Count), FormatCode = format.Item1 });
                    }
                    numberId = (uint)(164 + numberKeys.IndexOf(format.Item1));
                }
                Tuple<Color, bool> fontKey = Tuple.Create(format.Item3, format.Item4);
                if (!fontKeys.Contains(fontKey))
                {
                    fontKeys.Add(fontKey);
                    Font font = new Font();
                    if (format.Item4) font.Append(new Bold());
                    // Every font in this stub is Calibri 11, with only its colour and boldness
                    // taken from the grid. DevExpress's export also carries the appearance's font
                    // face and size.
                    font.Append(new FontSize { Val = 11 });
                    if (!format.Item3.IsEmpty) font.Append(new DocumentFormat.OpenXml.Spreadsheet.Color { Rgb = Argb(format.Item3) });
                    font.Append(new FontName { Val = "Calibri" });
                    fonts.Append(font);
                }
                uint fillId = 0;
                if (!format.Item2.IsEmpty)
                {
                    if (!fillKeys.Contains(format.Item2))
                    {
                        fillKeys.Add(format.Item2);
                        fills.Append(new Fill(new PatternFill(new ForegroundColor { Rgb = Argb(format.Item2) }, new BackgroundColor { Indexed = 64U }) { PatternType = PatternValues.Solid }));
                    }
                    fillId = (uint)(2 + fillKeys.IndexOf(format.Item2));
                }
                cellFormats.Append(new CellFormat
                {
                    NumberFormatId = numberId,
                    FontId = (uint)fontKeys.IndexOf(fontKey),
                    FillId = fillId,
                    BorderId = 0U,
                    ApplyNumberFormat = numberId != 0,
                    ApplyFill = fillId != 0,
                    ApplyFont = true,
                });
            }
            Stylesheet sheet = new Stylesheet();
            if (numberKeys.Count > 0) sheet.Append(numberingFormats);
            sheet.Append(fonts);
            sheet.Append(fills);
            sheet.Append(new Borders(new Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder())));
            sheet.Append(new CellStyleFormats(new CellFormat { NumberFormatId = 0U, FontId = 0U, FillId = 0U, BorderId = 0U }));
            sheet.Append(cellFormats);
            return sheet;
        }
    }
}
