/*
 * Builds a single-sheet .xlsx workbook from a list of column descriptions and rows of plain
 * objects, using the Open XML SDK. Write drives everything: it builds the stylesheet, works out
 * column widths from the heading and the first rows, puts together the worksheet's view, widths,
 * data, filter and ignored-error parts, then appends the heading row and one row per input row.
 * Each cell's style index comes from its column's Kind and points into the cell formats made by
 * BuildStylesheet, so the style constants and that list must stay in step. Rendered and CellFor
 * share TryNumber, so width measurement and cell writing agree on what counts as a number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Writes one flat table to a single-sheet <c>.xlsx</c> workbook: a frozen, filterable heading row,
    /// then the rows in the order the caller gave, each column formatted by its <c>Kind</c>.
    /// </summary>
    public static class XlsxSheet
    {
        /// <summary>
        /// The format a column asks for; it decides the cell style, and whether a non-date value is
        /// tried as a number at all.
        /// </summary>
        public enum Kind
        {
            Words,
            Date,
            DateAndTime,
            Money,
            Number,
            Whole,
            Percent,
            /// <summary>
            /// An alias: Kind.DateTime and Kind.DateAndTime are the same value, so they behave
            /// identically everywhere below.
            /// </summary>
            DateTime = DateAndTime
        }

        /// <summary>
        /// Describes one output column; its position in the list is its position in every row
        /// array.
        /// </summary>
        public sealed class Column
        {
            /// <summary>What a person sees in the heading.</summary>
            public string Heading = string.Empty;

            /// <summary>How the cell is to be formatted. A date is still written as a number - a date is only ever a serial number.</summary>
            public Kind Kind;

            /// <summary>An explicit width wins over every other way of working it out.</summary>
            public double? Width;
        }

        // Indexes into the cell formats built by BuildStylesheet.
        const uint StyleHeading = 1;
        /// <summary>
        /// Index 0 is the default format and index 1 the heading, so data styles start at 2, in the
        /// order of BuildStylesheet's cellFormats list.
        /// </summary>
        const uint StyleWords = 2;
        const uint StyleDate = 3;
        const uint StyleDateAndTime = 4;
        const uint StyleMoney = 5;
        const uint StyleNumber = 6;
        const uint StyleWhole = 7;
        const uint StylePercent = 8;

        /// <summary>
        /// Widths are in the sheet's character-width units; only auto-measured widths are clamped
        /// to this range.
        /// </summary>
        const double MinimumWidth = 9.0;
        const double MaximumWidth = 60.0;
        /// <summary>
        /// Caps how many rows are scanned for width, so a very large export does not render every
        /// value twice.
        /// </summary>
        const int RowsMeasured = 5000;

        /// <summary>
        /// Returns the same path it was given, after writing the file there.
        /// </summary>
        public static string Write(string path, string sheetName,
                                   IList<Column> columns, IList<object[]> rows)
        {
            // An empty path is rejected with the same exception as a null one.
            if (string.IsNullOrEmpty(path)) throw new ArgumentNullException("path");
            if (columns == null || columns.Count == 0) throw new ArgumentException("An export needs at least one column.", "columns");
            // Null rows are treated as none, giving a file with only the heading row.
            if (rows == null) rows = new List<object[]>();

            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory)) Directory.CreateDirectory(directory);

            using (SpreadsheetDocument document = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();

                WorkbookStylesPart stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
                stylesPart.Stylesheet = BuildStylesheet();
                stylesPart.Stylesheet.Save();

                Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());
                WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();

                SheetData sheetData = new SheetData();
                string lastColumn = ColumnName(columns.Count);
                // The children are passed in the order the worksheet schema requires: views,
                // column widths, data, filter, ignored errors. The filter covers the heading plus
                // every data row, e.g. 3 columns and 10 rows give "A1:C11".
                worksheetPart.Worksheet = new Worksheet(
                    FrozenHeading(),
                    ColumnWidths(Widths(columns, rows)),
                    sheetData,
                    new AutoFilter { Reference = "A1:" + lastColumn + (rows.Count + 1) },
                    TextColumnsAreMeantToBeText(columns));

                // SheetId 1 is used since the workbook only ever holds this one sheet.
                sheets.Append(new Sheet
                {
                    Id = workbookPart.GetIdOfPart(worksheetPart),
                    SheetId = 1,
                    Name = SheetNameFrom(sheetName)
                });

                // Row 1 is the heading, so data starts at row 2, matching the frozen pane's
                // top-left cell A2 and the filter range.
                uint rowIndex = 1;
                AppendHeadings(sheetData, ref rowIndex, columns);
                // Rows are written in the caller's order; a null row becomes a row of blank cells.
                foreach (object[] row in rows) Append(sheetData, ref rowIndex, row, columns);

                worksheetPart.Worksheet.Save();
                workbookPart.Workbook.Save();
            }

            return path;
        }

        /// <summary>
        /// A worksheet's name cannot be longer than 31 characters nor carry any of these: : \ / ? * [ ]. Cut it
        /// down and strip the rest rather than refusing to write the file for the sake of a tab's name.
        /// </summary>
        public static string SheetNameFrom(string name)
        {
            // Null, empty or blank names fall back to "Export".
            if (string.IsNullOrWhiteSpace(name)) return "Export";

            string safe = name;
            // Each invalid file-name character of the running platform becomes a space; square
            // brackets are replaced separately on the next line.
            foreach (char c in Path.GetInvalidFileNameChars()) safe = safe.Replace(c, ' ');
            safe = safe.Replace('[', ' ').Replace(']', ' ').Trim();
            // A name made only of stripped characters and spaces also falls back to "Export".
            if (safe.Length == 0) return "Export";
            // Longer names keep their first 31 characters.
            return safe.Length <= 31 ? safe : safe.Substring(0, 31);
        }

        // Each column is as wide as its heading or its widest rendered value among the first rows, plus a
        // margin, kept between the minimum and maximum width.
        static double[] Widths(IList<Column> columns, IList<object[]> rows)
        {
            double[] widths = new double[columns.Count];
            for (int c = 0; c < columns.Count; c++)
            {
                // An explicit width is used as given, without the minimum/maximum clamp.
                if (columns[c].Width.HasValue) { widths[c] = columns[c].Width.Value; continue; }

                // The heading is estimated at 1.15 units per character plus 3, e.g. "Amount" gives
                // 6 × 1.15 + 3 = 9.9.
                double widest = (columns[c].Heading ?? String.Empty).Length * 1.15 + 3;
                int measured = Math.Min(rows.Count, RowsMeasured);
                for (int r = 0; r < measured; r++)
                {
                    object[] row = rows[r];
                    // Null rows and rows too short for this column add nothing to its width.
                    if (row == null || c >= row.Length) continue;

                    // Measured as displayed, not as the value's ToString(): a date is shown as dd/MM/yyyy.
                    double width = Rendered(row[c], columns[c].Kind).Length;
                    if (width > widest) widest = width;
                }

                // Continuing the example, a widest value "1,234.50" (8) loses to 9.9, so the width
                // is 9.9 + 2 = 11.9, within 9 to 60.
                widths[c] = Math.Min(Math.Max(widest + 2, MinimumWidth), MaximumWidth);
            }
            return widths;
        }

        /// <summary>The text a value will be, the way a person is going to see it, in the workbook.</summary>
        static string Rendered(object value, Kind kind)
        {
            if (value == null) return String.Empty;

            // Whatever the kind: a date is always written as a date, so it is measured as one.
            if (value is DateTime)
            {
                // Only DateAndTime adds the time here; every other kind is measured as a date
                // alone.
                return kind == Kind.DateAndTime
                        ? ((DateTime)value).ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture)
                        : ((DateTime)value).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }

            double number;
            // Words columns never go through number formatting, so a numeric string there is
            // measured as typed.
            if (kind != Kind.Words && TryNumber(value, out number))
            {
                switch (kind)
                {
                    // Money is measured with the current culture's currency format; the other
                    // numeric kinds use fixed invariant patterns.
                    case Kind.Money: return number.ToString("C2", CultureInfo.CurrentCulture);
                    case Kind.Whole: return number.ToString("#,##0", CultureInfo.InvariantCulture);
                    case Kind.Percent: return number.ToString("0.0%", CultureInfo.InvariantCulture);
                    case Kind.Number: return number.ToString("#,##0.00", CultureInfo.InvariantCulture);
                }
            }

            // Numbers in Date or DateAndTime columns, and anything not numeric, reach here and are
            // measured by their plain text.
            string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? String.Empty;

            // A text with line breaks is as wide as its longest line.
            if (text.IndexOf('\n') >= 0)
            {
                string widest = String.Empty;
                // Only '\n' splits lines, so a "\r\n" break leaves a trailing '\r' counted in the
                // line's length.
                foreach (string line in text.Split('\n'))
                    if (line.Length > widest.Length) widest = line;
                return widest;
            }

            return text;
        }

        static bool TryNumber(object value, out double number)
        {
            number = 0;
            // Booleans are refused so they stay text rather than becoming 1 or 0.
            if (value == null || value is DateTime || value is bool) return false;

            if (value is string)
            {
                // Strings are parsed in the current culture with any number style, so "1,234.5"
                // under a comma-grouping culture reads as 1234.5.
                return Double.TryParse((string)value, NumberStyles.Any, CultureInfo.CurrentCulture, out number);
            }

            if (!(value is IConvertible)) return false;
            // A conversion that throws, such as for a non-numeric IConvertible, is taken as "not a
            // number" rather than failing the export.
            try { number = Convert.ToDouble(value, CultureInfo.CurrentCulture); return true; }
            catch (Exception) { return false; }
        }

        static void AppendHeadings(SheetData sheetData, ref uint rowIndex, IList<Column> columns)
        {
            // The post-increment leaves rowIndex at the next free row for the data rows.
            Row row = new Row { RowIndex = rowIndex++ };
            foreach (Column column in columns)
            {
                row.Append(new Cell
                {
                    StyleIndex = StyleHeading,
                    DataType = CellValues.String,
                    CellValue = new CellValue(column.Heading ?? String.Empty)
                });
            }
            sheetData.Append(row);
        }

        static void Append(SheetData sheetData, ref uint rowIndex, object[] values, IList<Column> columns)
        {
            Row row = new Row { RowIndex = rowIndex++ };
            for (int c = 0; c < columns.Count; c++)
            {
                // Missing trailing values become null and so blank cells; values past the last
                // column are ignored.
                object value = values != null && c < values.Length ? values[c] : null;
                row.Append(CellFor(value, columns[c].Kind));
            }
            sheetData.Append(row);
        }

        static Cell CellFor(object value, Kind kind)
        {
            // A blank cell still carries the column's style, so anything typed into it later takes
            // the column's format.
            if (value == null || value == DBNull.Value) return new Cell { StyleIndex = StyleFor(kind) };

            if (value is DateTime)
            {
                DateTime date = (DateTime)value;

                // A date is written as a date serial whatever the kind; the time is shown when asked for,
                // or when a column not meant for dates only gets a value that carries one.
                bool hasTime = kind == Kind.DateAndTime || (kind != Kind.Date && date.TimeOfDay != TimeSpan.Zero);
                // ToOADate gives the spreadsheet date serial: whole days plus the time as a
                // fraction of a day.
                return Numeric(date.ToOADate(), hasTime ? StyleDateAndTime : StyleDate);
            }

            double number;
            // A numeric value or numeric string becomes a real number with the column's style;
            // anything that fails falls through to text with the Words style, even in a Money or
            // Number column.
            if (kind != Kind.Words && TryNumber(value, out number)) return Numeric(number, StyleFor(kind));

            return new Cell
            {
                StyleIndex = StyleWords,
                DataType = CellValues.String,
                CellValue = new CellValue(Convert.ToString(value, CultureInfo.CurrentCulture) ?? String.Empty)
            };
        }

        /// <summary>
        /// No DataType is set, so the cell is read as a number.
        /// </summary>
        static Cell Numeric(double value, uint style)
        {
            // "R" round-trips the double exactly.
            return new Cell { StyleIndex = style, CellValue = new CellValue(value.ToString("R", CultureInfo.InvariantCulture)) };
        }

        // The style is decided by what the column was asked to be, not by what the value happens to be.
        static uint StyleFor(Kind kind)
        {
            switch (kind)
            {
                case Kind.Date: return StyleDate;
                case Kind.DateAndTime: return StyleDateAndTime;
                case Kind.Money: return StyleMoney;
                case Kind.Number: return StyleNumber;
                case Kind.Whole: return StyleWhole;
                case Kind.Percent: return StylePercent;
                default: return StyleWords;
            }
        }

        static SheetViews FrozenHeading()
        {
            // Freezes the one row above the split, with A2 as the first cell of the scrolling
            // pane.
            return new SheetViews(
                new SheetView
                {
                    WorkbookViewId = 0,
                    ZoomScaleNormal = 100,
                    Pane = new Pane
                    {
                        VerticalSplit = 1,
                        TopLeftCell = "A2",
                        ActivePane = PaneValues.BottomLeft,
                        State = PaneStateValues.Frozen
                    }
                });
        }

        static Columns ColumnWidths(double[] widths)
        {
            Columns columns = new Columns();
            for (int i = 0; i < widths.Length; i++)
            {
                // Each entry covers exactly one column, numbered from 1.
                columns.Append(new DocumentFormat.OpenXml.Spreadsheet.Column
                {
                    Min = (uint)(i + 1),
                    Max = (uint)(i + 1),
                    Width = widths[i],
                    CustomWidth = true
                });
            }
            return columns;
        }

        // Text columns are told not to flag numbers stored as text.
        static IgnoredErrors TextColumnsAreMeantToBeText(IList<Column> columns)
        {
            List<string> sequences = new List<string>();
            for (int c = 0; c < columns.Count; c++)
            {
                // Only Words columns are listed, as whole-column ranges such as "C:C".
                if (columns[c].Kind != Kind.Words) continue;
                string reference = ColumnName(c + 1);
                sequences.Add(reference + ":" + reference);
            }
            // With no Words column at all, column A is listed instead, so the list is never empty.
            if (sequences.Count == 0) sequences.Add("A:A");

            return new IgnoredErrors(new IgnoredError
            {
                NumberStoredAsText = true,
                SequenceOfReferences = new ListValue<StringValue> { InnerText = String.Join(" ", sequences.ToArray()) }
            });
        }

        // A, B, ... Z, AA, AB, ... for a 1-based column number.
        static string ColumnName(int columns)
        {
            string name = String.Empty;
            while (columns > 0)
            {
                // Works in bijective base 26: e.g. 28 gives (27 % 26) = 1 → "B", then 27 / 26 = 1
                // gives 0 → "A", so "AB".
                name = ((char)('A' + ((columns - 1) % 26))) + name;
                columns = (columns - 1) / 26;
            }
            return name;
        }

        static Stylesheet BuildStylesheet()
        {
            // Custom formats start at 164, above the ids used by the built-in formats; the ids
            // here are referenced by Formatted below.
            NumberingFormats formats = new NumberingFormats(
                new NumberingFormat { NumberFormatId = 164, FormatCode = "dd/mm/yyyy" },
                new NumberingFormat { NumberFormatId = 165, FormatCode = "dd/mm/yyyy hh:mm" },
                new NumberingFormat { NumberFormatId = 166, FormatCode = "£#,##0.00" },
                new NumberingFormat { NumberFormatId = 167, FormatCode = "#,##0.00" },
                new NumberingFormat { NumberFormatId = 168, FormatCode = "#,##0" },
                new NumberingFormat { NumberFormatId = 169, FormatCode = "0.0%" })
            { Count = 6 };

            // Font 0 is the regular body font; font 1 is bold white, used only by the heading.
            Fonts fonts = new Fonts(
                new Font(new FontSize { Val = 10 }, new FontName { Val = "Calibri" }),
                new Font(
                    new Bold(),
                    new FontSize { Val = 10 },
                    new FontName { Val = "Calibri" },
                    new Color { Rgb = "FFFFFFFF" }))
            { Count = 2 };

            // Fills 0 and 1 are the pair spreadsheet applications reserve; fill 2, dark grey, is
            // the heading background.
            Fills fills = new Fills(
                new Fill(new PatternFill { PatternType = PatternValues.None }),
                new Fill(new PatternFill { PatternType = PatternValues.Gray125 }),
                new Fill(new PatternFill(new ForegroundColor { Rgb = "FF404040" }) { PatternType = PatternValues.Solid }))
            { Count = 3 };

            Borders borders = new Borders(new Border()) { Count = 1 };

            // Positions here are the style indexes used throughout: 0 default, 1 heading, 2 words,
            // 3 to 8 the formats 164 to 169 matching StyleDate through StylePercent. Each Count
            // matches the number of children passed.
            CellFormats cellFormats = new CellFormats(
                new CellFormat(),
                HeadingFormat(),
                new CellFormat { FontId = 0, ApplyFont = true },
                Formatted(164), Formatted(165), Formatted(166), Formatted(167), Formatted(168), Formatted(169))
            { Count = 9 };

            return new Stylesheet(formats, fonts, fills, borders,
                new CellStyleFormats(new CellFormat()) { Count = 1 }, cellFormats);
        }

        static CellFormat HeadingFormat()
        {
            return new CellFormat(new Alignment { Vertical = VerticalAlignmentValues.Center })
            {
                // Font 1 and fill 2 give white bold text on dark grey.
                FontId = 1,
                FillId = 2,
                ApplyFont = true,
                ApplyFill = true,
                ApplyAlignment = true
            };
        }

        static CellFormat Formatted(uint numberFormatId)
        {
            // Keeps the regular font and applies only the given number format.
            return new CellFormat
            {
                NumberFormatId = numberFormatId,
                ApplyNumberFormat = true,
                FontId = 0,
                ApplyFont = true
            };
        }
    }
}
