// Stand-in for Microsoft.Office.Interop.Excel: reading and saving a workbook's values, sheet names,
// sheet visibility and column widths as .xlsx/.xlsm through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
    internal static class XlsxFile
    {
        public static void Write(string path, Workbook book, bool macroEnabled)
        {
            // Only values, sheet names, visibility and column widths are written, where Excel's
            // own save also keeps formulas, number formats (so dates here become plain serial
            // numbers) and any VBA project.
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(path,
                macroEnabled ? SpreadsheetDocumentType.MacroEnabledWorkbook : SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();
                DocumentFormat.OpenXml.Spreadsheet.Sheets sheets = workbookPart.Workbook.AppendChild(new DocumentFormat.OpenXml.Spreadsheet.Sheets());
                uint id = 1;
                foreach (Worksheet sheet in book.Sheets)
                {
                    WorksheetPart part = workbookPart.AddNewPart<WorksheetPart>();
                    part.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet();
                    Columns widths = Widths(sheet);
                    if (widths.HasChildren) part.Worksheet.AppendChild(widths);
                    part.Worksheet.AppendChild(Data(sheet));
                    Sheet entry = new Sheet { Id = workbookPart.GetIdOfPart(part), SheetId = id++, Name = sheet.Name };
                    if (sheet.Visible == XlSheetVisibility.xlSheetHidden) entry.State = SheetStateValues.Hidden;
                    if (sheet.Visible == XlSheetVisibility.xlSheetVeryHidden) entry.State = SheetStateValues.VeryHidden;
                    sheets.AppendChild(entry);
                }
                workbookPart.Workbook.Save();
            }
        }

        private static Columns Widths(Worksheet sheet)
        {
            Columns columns = new Columns();
            if (sheet.Values.Count == 0) return columns;
            Range used = sheet.UsedRange;
            for (int c = 1; c <= used.Column + used.Columns.Count - 1; c++)
            {
                object width = new Range(sheet, 1, c, 1, c, RangeKind.Columns).ColumnWidth;
                double value = Convert.ToDouble(width, CultureInfo.InvariantCulture);
                if (Math.Abs(value - 8.43) > 0.001)
                {
                    columns.AppendChild(new Column { Min = (uint)c, Max = (uint)c, Width = value, CustomWidth = true });
                }
            }
            return columns;
        }

        private static SheetData Data(Worksheet sheet)
        {
            SheetData data = new SheetData();
            Row row = null;
            foreach (KeyValuePair<long, object> cell in sheet.Values.OrderBy(v => v.Key))
            {
                uint rowNumber = (uint)(cell.Key >> 20);
                int column = (int)(cell.Key & 0xFFFFF);
                if (row == null || row.RowIndex.Value != rowNumber)
                {
                    row = data.AppendChild(new Row { RowIndex = rowNumber });
                }
                row.AppendChild(ToCell(Letters(column) + rowNumber, cell.Value));
            }
            return data;
        }

        private static Cell ToCell(string reference, object value)
        {
            Cell cell = new Cell { CellReference = reference };
            if (value is bool)
            {
                cell.DataType = CellValues.Boolean;
                cell.CellValue = new CellValue((bool)value ? "1" : "0");
            }
            else if (value is DateTime)
            {
                cell.CellValue = new CellValue(((DateTime)value).ToOADate().ToString("R", CultureInfo.InvariantCulture));
            }
            else if (value is IConvertible && !(value is string) && !(value is char))
            {
                cell.CellValue = new CellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
            }
            else
            {
                cell.DataType = CellValues.InlineString;
                cell.InlineString = new InlineString(new Text(Convert.ToString(value, CultureInfo.CurrentCulture)) { Space = SpaceProcessingModeValues.Preserve });
            }
            return cell;
        }

        public static void Read(string path, Workbook book)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
            {
                WorkbookPart workbookPart = document.WorkbookPart;
                SharedStringTable strings = workbookPart.SharedStringTablePart == null ? null : workbookPart.SharedStringTablePart.SharedStringTable;
                foreach (Sheet entry in workbookPart.Workbook.Descendants<Sheet>())
                {
                    Worksheet sheet = book.Sheets.AddNamed(entry.Name);
                    if (entry.State != null && entry.State.Value == SheetStateValues.Hidden) sheet.Visible = XlSheetVisibility.xlSheetHidden;
                    if (entry.State != null && entry.State.Value == SheetStateValues.VeryHidden) sheet.Visible = XlSheetVisibility.xlSheetVeryHidden;
                    WorksheetPart part = (WorksheetPart)workbookPart.GetPartById(entry.Id);
                    foreach (Cell cell in part.Worksheet.Descendants<Cell>())
                    {
                        object value = ValueOf(cell, strings);
                        if (value == null || cell.CellReference == null) continue;
                        Match reference = Regex.Match(cell.CellReference.Value, @"^([A-Z]+)(\d+)$");
                        int column = 0;
                        foreach (char c in reference.Groups[1].Value) column = column * 26 + (c - 'A' + 1);
                        sheet.Values[Worksheet.Key(int.Parse(reference.Groups[2].Value, CultureInfo.InvariantCulture), column)] = value;
                    }
                }
            }
            // The first sheet is always activated, where Excel opens on the sheet that was active
            // when the workbook was saved.
            if (book.Sheets.Count > 0) ((Worksheet)(object)book.Sheets[1]).Activate();
        }

        private static object ValueOf(Cell cell, SharedStringTable strings)
        {
            if (cell.DataType != null && cell.DataType.Value == CellValues.InlineString)
            {
                return cell.InlineString == null ? null : cell.InlineString.InnerText;
            }
            if (cell.CellValue == null) return null;
            string text = cell.CellValue.Text;
            if (cell.DataType == null || cell.DataType.Value == CellValues.Number)
            {
                double number;
                return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : text;
            }
            if (cell.DataType.Value == CellValues.SharedString)
            {
                return strings.ElementAt(int.Parse(text, CultureInfo.InvariantCulture)).InnerText;
            }
            if (cell.DataType.Value == CellValues.Boolean)
            {
                return text == "1";
            }
            // Error cells come back as their text, where Excel returns an integer error code.
            return text;
        }

        private static string Letters(int column)
        {
            string letters = "";
            for (; column > 0; column = (column - 1) / 26)
            {
                letters = (char)('A' + (column - 1) % 26) + letters;
            }
            return letters;
        }
    }
}
