/*
 * Exports a DevExpress grid to an .xlsx file, then drives Excel over COM to tidy that file and,
 * where possible, turn it into a macro-enabled twin. Export writes the file with columns fitted,
 * opens it in a hidden Excel instance, and runs Polish for widths, a frozen header and a filter.
 * EmbedMacro then reads every non-default cell colour into a very hidden map sheet and adds VBA
 * that reapplies those colours and replaces Checked/Unchecked text on open. It saves as .xlsm and
 * removes the .xlsx. If the sheet is too large or VBA access is refused, the polished .xlsx is
 * saved instead, and the returned Result says which file exists.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace NORNEREN.Common_Code
{
    public static class GridWorkbookMacroExporter
    {
        /// <summary>
        /// Upper limit on rows × columns of the used range for embedding; 100 rows by 80 columns
        /// (8000) still qualifies, one cell more does not.
        /// </summary>
        private const int MaxCellsForMacro = 8000;
        private const string ColorMapSheetName = "_ColorMap";
        /// <summary>
        /// Cap, in Excel column-width units, applied after AutoFit so long text cannot produce very
        /// wide columns.
        /// </summary>
        private const double MaximumColumnWidth = 60;

        /// <summary>
        /// Outcome of Export: Path is the file left on disk (.xlsx or .xlsm), and Message explains
        /// a skipped macro and stays null on success.
        /// </summary>
        public class Result
        {
            public string Path;
            public bool MacroEmbedded;
            public string Message;
        }

        /// <summary>
        /// Exports the grid to a colour-exact, pre-fit workbook, then re-opens it and embeds
        /// a macro that re-applies the colours if anyone opens it and changes their mind.
        /// </summary>
        public static Result Export(GridControl grid, string filepath)
        {
            if (grid == null) throw new ArgumentNullException(nameof(grid));

            // The fit only lasts for the export call; disposing it at the end of the using block
            // undoes it once the file is written.
            using (GridColumnFit.Fit(grid))
            {
                grid.ExportToXlsx(filepath, new XlsxExportOptions
                {
                    SheetName = XlsxSheet.SheetNameFrom(Path.GetFileNameWithoutExtension(filepath)),
                    ShowGridLines = false,
                    ExportHyperlinks = true,
                });
            }

            // A private, invisible Excel instance with alerts off, so SaveAs and Close never stop
            // for a prompt.
            var excel = new Microsoft.Office.Interop.Excel.Application();
            try
            {
                excel.Visible = false;
                excel.DisplayAlerts = false;

                var book = excel.Workbooks.Open(filepath);
                try
                {
                    // Sheets is 1-based, and the exported grid is the only sheet at this point.
                    Microsoft.Office.Interop.Excel.Worksheet sheet = book.Sheets[1];
                    Polish(excel, sheet);

                    Result result = EmbedMacro(book, sheet, filepath);
                    // On success EmbedMacro has already written the .xlsm through SaveAs, so a
                    // plain Save is needed only to keep Polish's changes in the .xlsx.
                    if (!result.MacroEmbedded)
                        book.Save();

                    return result;
                }
                finally
                {
                    // Everything worth keeping is saved by now, so closing without saving discards
                    // nothing and avoids a save prompt.
                    book.Close(false);
                }
            }
            finally
            {
                // Quit and release run even when opening or saving throws, so no hidden Excel
                // process is left running.
                excel.Quit();
                if (Marshal.IsComObject(excel))
                    Marshal.ReleaseComObject(excel);
            }
        }

        /// <summary>
        /// Resizes columns, freezes the header row and adds a filter, swallowing any COM error so
        /// the exported file survives.
        /// </summary>
        static void Polish(Microsoft.Office.Interop.Excel.Application excel, Microsoft.Office.Interop.Excel.Worksheet sheet)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Range used = sheet.UsedRange;
                used.Columns.AutoFit();

                foreach (Microsoft.Office.Interop.Excel.Range column in used.Columns)
                {
                    if (Convert.ToDouble(column.ColumnWidth) > MaximumColumnWidth)
                        column.ColumnWidth = MaximumColumnWidth;
                }

                // A single row is just a header with no data, so freezing and filtering are
                // skipped.
                if (used.Rows.Count > 1)
                {
                    // ActiveWindow shows the active sheet, so the sheet must be activated before
                    // the split and freeze act on it.
                    sheet.Activate();
                    excel.ActiveWindow.SplitRow = 1;
                    excel.ActiveWindow.FreezePanes = true;

                    if (!used.Worksheet.AutoFilterMode)
                        used.AutoFilter(1);
                }
            }
            catch (Exception)
            {
                // Cosmetic only - a failure here should never cost the user the file itself.
            }
        }

        // ------------------------------------------------------------------ macro

        /// <summary>
        /// Copies the workbook into a macro-enabled copy, reads the fill/font colours of every
        /// used cell into a hidden <see cref="ColorMapSheetName"/> sheet, and embeds a module
        /// that reads that map back onto the grid sheet when the file is opened.
        ///
        /// Colours are re-applied on open rather than being recorded inline in the macro text,
        /// which keeps the module a fixed, readable size and lets the colour list be inspected
        /// or edited without ever opening the VBA editor.
        /// </summary>
        static Result EmbedMacro(Microsoft.Office.Interop.Excel.Workbook book,
            Microsoft.Office.Interop.Excel.Worksheet sheet, string filepath)
        {
            Range used = sheet.UsedRange;
            int rows = used.Rows.Count;
            int cols = used.Columns.Count;

            // The long cast keeps the product from overflowing on huge used ranges.
            if ((long)rows * cols > MaxCellsForMacro)
            {
                return new Result
                {
                    Path = filepath,
                    MacroEmbedded = false,
                    Message = "The export is too large to also embed a colouring macro, so the " +
                              "file was left as DevExpress wrote it - already coloured, just " +
                              "without the macro.",
                };
            }

            dynamic project;
            try
            {
                // Reading VBProject late-bound throws a COMException when Excel's trust setting
                // for the VBA object model is off.
                project = ((dynamic)book).VBProject;
            }
            catch (COMException)
            {
                // Excel refuses programmatic access to the VBA project unless this one box is ticked.
                return new Result
                {
                    Path = filepath,
                    MacroEmbedded = false,
                    Message = "Excel is not set up to trust programmatic access to the VBA project " +
                              "(File -> Options -> Trust Center -> Trust Center Settings -> Macro Settings " +
                              "-> \"Trust access to the VBA project object model\"), so the file was left " +
                              "as DevExpress wrote it - already coloured, just without the macro.",
                };
            }

            // Colours are read before the map sheet is added, so the map never records its own
            // cells.
            List<ColoredCell> cells = ReadColoredCells(used, rows, cols);
            WriteColorMapSheet(book, cells);
            EmbedVbaProject(project);

            // Write the macro-enabled twin before this workbook object is closed and reclaimed, the
            // same way the .xlsx grid sheet is handled - SaveAs pulls the live ThisWorkbook module
            // code straight out of this in-memory object, so there is nothing to re-open afterwards.
            string macroPath = Path.ChangeExtension(filepath, ".xlsm");
            // Adding the map sheet activates it, so the grid sheet is reactivated to make it the
            // sheet shown when the saved file opens.
            sheet.Activate();
            book.SaveAs(macroPath, XlFileFormat.xlOpenXMLWorkbookMacroEnabled);

            // For "report.xlsx" the twin is "report.xlsm" and the original is deleted; if the
            // caller already passed an .xlsm path, both are the same file and nothing is deleted.
            if (!string.Equals(macroPath, filepath, StringComparison.OrdinalIgnoreCase) && File.Exists(filepath))
                File.Delete(filepath);

            return new Result { Path = macroPath, MacroEmbedded = true };
        }

        /// <summary>
        /// One coloured cell in absolute sheet coordinates; a null hex means that colour is the
        /// default and should be left alone.
        /// </summary>
        class ColoredCell
        {
            public int Row, Column;
            public string BackHex, ForeHex;
        }

        static List<ColoredCell> ReadColoredCells(Microsoft.Office.Interop.Excel.Range used, int rows, int cols)
        {
            var cells = new List<ColoredCell>();
            // UsedRange need not start at A1, so its first row and column turn loop indices into
            // sheet positions: with a range starting at B2, r = 3, c = 1 becomes row 4, column 2.
            int firstRow = used.Row;
            int firstCol = used.Column;

            for (int r = 1; r <= rows; r++)
            {
                for (int c = 1; c <= cols; c++)
                {
                    // Cells on a Range is indexed relative to that range, 1-based.
                    var cell = (Microsoft.Office.Interop.Excel.Range)used.Cells[r, c];

                    int back = ToOleColor(cell.Interior.Color);
                    int fore = ToOleColor(cell.Font.Color);

                    // 16777215 (white) is Excel's default interior, 0 (black) its default font colour -
                    // only deviate from those when DevExpress actually said otherwise.
                    bool backIsDefault = back == 0xFFFFFF;
                    bool foreIsDefault = fore == 0x000000;
                    // Cells with both defaults are left out, so a plain grid gives an empty map.
                    if (backIsDefault && foreIsDefault)
                        continue;

                    cells.Add(new ColoredCell
                    {
                        Row = firstRow + r - 1,
                        Column = firstCol + c - 1,
                        BackHex = backIsDefault ? null : OleToHex(back),
                        ForeHex = foreIsDefault ? null : OleToHex(fore),
                    });
                }
            }
            return cells;
        }

        /// <summary>
        /// Interior.Color and Font.Color normally come back as a double over COM, so that case is
        /// cast directly and anything else goes through Convert.
        /// </summary>
        static int ToOleColor(object value)
        {
            // Excel hands back whatever the cell reports: an OLE colour int most of the time.
            return value is double ? (int)(double)value : Convert.ToInt32(value);
        }

        /// <summary>
        /// An OLE colour stores red in the low byte and blue in the high byte: 0x0000FF gives r =
        /// FF, g = 00, b = 00, so "FF0000", which the VBA HexToRGB turns back into RGB(255, 0, 0).
        /// </summary>
        static string OleToHex(int ole)
        {
            int r = ole & 0xFF, g = (ole >> 8) & 0xFF, b = (ole >> 16) & 0xFF;
            return $"{r:X2}{g:X2}{b:X2}";
        }

        static void WriteColorMapSheet(Microsoft.Office.Interop.Excel.Workbook book, List<ColoredCell> cells)
        {
            // The map is added after the last sheet so the grid stays Sheets(1), which both VBA
            // procedures read as the data sheet.
            var sheet = (Microsoft.Office.Interop.Excel.Worksheet)book.Sheets.Add(
                After: book.Sheets[book.Sheets.Count]);
            sheet.Name = ColorMapSheetName;

            if (cells.Count > 0)
            {
                // One row per coloured cell: row, column, back hex, fore hex, written in a single
                // Value2 call instead of one COM call per cell.
                var data = new object[cells.Count, 4];
                for (int i = 0; i < cells.Count; i++)
                {
                    data[i, 0] = cells[i].Row;
                    data[i, 1] = cells[i].Column;
                    // Empty strings stand for default colours; the VBA applies a colour only when
                    // its text is six characters long.
                    data[i, 2] = cells[i].BackHex ?? "";
                    data[i, 3] = cells[i].ForeHex ?? "";
                }

                sheet.Range[sheet.Cells[1, 1], sheet.Cells[cells.Count, 4]].Value2 = data;
            }

            // Hidden, not just xlSheetHidden - an ordinary user would never need to see this.
            sheet.Visible = XlSheetVisibility.xlSheetVeryHidden;
        }

        /// <summary>
        /// Fills ThisWorkbook's open handler and adds a standard module holding the procedures that
        /// handler calls.
        /// </summary>
        static void EmbedVbaProject(dynamic project)
        {
            dynamic thisWorkbook = project.VBComponents.Item("ThisWorkbook");
            thisWorkbook.CodeModule.AddFromString(ThisWorkbookCode());

            // Value of the VBIDE component type for a standard module, passed as a number because
            // the VBIDE types are used late-bound.
            const int vbextStdModule = 1;
            dynamic module = project.VBComponents.Add(vbextStdModule);
            // AddFromString takes no Attribute lines, so the module is named here.
            module.Name = "GridColours";
            module.CodeModule.AddFromString(GridColoursModuleCode());
        }

        static string ThisWorkbookCode()
        {
            // Running macros only fires Workbook_Open if the user enables content.
            var sb = new StringBuilder();
            // The two procedures are called unqualified, so they must stay Public in the
            // GridColours module.
            sb.AppendLine("Private Sub Workbook_Open()");
            sb.AppendLine("    ApplyGridColours");
            sb.AppendLine("    ApplyCheckboxGlyphs");
            sb.AppendLine("End Sub");
            return sb.ToString();
        }

        static string GridColoursModuleCode()
        {
            var sb = new StringBuilder();
            sb.AppendLine("' Re-applies the colours DevExpress rendered when this was exported.");
            sb.AppendLine("'");
            sb.AppendLine("' Runs automatically on open. To re-run over an edited copy: Developer ->");
            sb.AppendLine("' Macros -> ApplyGridColours -> Run. The colour list is on the hidden sheet");
            sb.AppendLine("' _ColorMap.");
            sb.AppendLine("Option Explicit");
            sb.AppendLine();
            sb.AppendLine("Public Sub ApplyGridColours()");
            sb.AppendLine("    Dim mapSheet As Worksheet, dataSheet As Worksheet");
            sb.AppendLine("    Dim lastRow As Long, i As Long");
            sb.AppendLine("    Dim r As Long, c As Long, backHex As String, foreHex As String");
            sb.AppendLine();
            sb.AppendLine("    On Error Resume Next");
            // A missing map sheet makes the lookup fail; errors are suppressed just for it, and
            // the procedure exits quietly when the sheet is absent.
            sb.AppendLine("    Set mapSheet = ThisWorkbook.Sheets(\"" + ColorMapSheetName + "\")");
            sb.AppendLine("    On Error GoTo 0");
            sb.AppendLine("    If mapSheet Is Nothing Then Exit Sub");
            sb.AppendLine();
            sb.AppendLine("    Set dataSheet = ThisWorkbook.Sheets(1)");
            // The last map row is found by scanning up from the bottom of column 1; an empty A1
            // means no coloured cells were recorded.
            sb.AppendLine("    lastRow = mapSheet.Cells(mapSheet.Rows.Count, 1).End(xlUp).Row");
            sb.AppendLine("    If lastRow < 1 Or mapSheet.Cells(1, 1).Value = \"\" Then Exit Sub");
            sb.AppendLine();
            // Screen updates are off while cells are recoloured one at a time and turned back on
            // at the end.
            sb.AppendLine("    Application.ScreenUpdating = False");
            sb.AppendLine();
            sb.AppendLine("    For i = 1 To lastRow");
            sb.AppendLine("        r = mapSheet.Cells(i, 1).Value");
            sb.AppendLine("        c = mapSheet.Cells(i, 2).Value");
            sb.AppendLine("        backHex = mapSheet.Cells(i, 3).Value");
            sb.AppendLine("        foreHex = mapSheet.Cells(i, 4).Value");
            sb.AppendLine();
            sb.AppendLine("        If Len(backHex) = 6 Then");
            sb.AppendLine("            dataSheet.Cells(r, c).Interior.Color = HexToRGB(backHex)");
            sb.AppendLine("        End If");
            sb.AppendLine("        If Len(foreHex) = 6 Then");
            sb.AppendLine("            dataSheet.Cells(r, c).Font.Color = HexToRGB(foreHex)");
            sb.AppendLine("        End If");
            sb.AppendLine("    Next i");
            sb.AppendLine();
            sb.AppendLine("    Application.ScreenUpdating = True");
            sb.AppendLine("End Sub");
            sb.AppendLine();
            sb.AppendLine("Private Function HexToRGB(hex As String) As Long");
            // Each pair of hex digits is read as a byte in red, green, blue order, matching the
            // order OleToHex writes.
            sb.AppendLine("    HexToRGB = RGB(CLng(\"&H\" & Mid(hex, 1, 2)), CLng(\"&H\" & Mid(hex, 3, 2)), CLng(\"&H\" & Mid(hex, 5, 2)))");
            sb.AppendLine("End Function");
            sb.AppendLine();
            sb.AppendLine("' DevExpress writes check columns out as the words \"Checked\"/\"Unchecked\" - this");
            sb.AppendLine("' turns them back into the tickbox the grid actually shows.");
            sb.AppendLine("Public Sub ApplyCheckboxGlyphs()");
            sb.AppendLine("    Dim ws As Worksheet, lastRow As Long, lastCol As Long, r As Long, c As Long");
            sb.AppendLine("    Set ws = ThisWorkbook.Sheets(1)");
            // The data extent is taken from column 1 for rows and from the header row for columns;
            // a blank first column or header cell shortens the scan.
            sb.AppendLine("    lastRow = ws.Cells(ws.Rows.Count, 1).End(xlUp).Row");
            sb.AppendLine("    lastCol = ws.Cells(1, ws.Columns.Count).End(xlToLeft).Column");
            sb.AppendLine("    If lastRow < 2 Then Exit Sub");
            sb.AppendLine();
            sb.AppendLine("    Application.ScreenUpdating = False");
            sb.AppendLine();
            // Row 1 is the header, so the scan starts at row 2 and exits when there are no data
            // rows.
            sb.AppendLine("    For r = 2 To lastRow");
            sb.AppendLine("        For c = 1 To lastCol");
            // Only cells whose whole value is exactly one of the two words are replaced and
            // centred; every other value is left as it is.
            sb.AppendLine("            Select Case ws.Cells(r, c).Value");
            sb.AppendLine("                Case \"Checked\"");
            sb.AppendLine("                    ws.Cells(r, c).Value = ChrW(&H2611)");
            sb.AppendLine("                    ws.Cells(r, c).HorizontalAlignment = xlCenter");
            sb.AppendLine("                Case \"Unchecked\"");
            sb.AppendLine("                    ws.Cells(r, c).Value = ChrW(&H2610)");
            sb.AppendLine("                    ws.Cells(r, c).HorizontalAlignment = xlCenter");
            sb.AppendLine("            End Select");
            sb.AppendLine("        Next c");
            sb.AppendLine("    Next r");
            sb.AppendLine();
            sb.AppendLine("    Application.ScreenUpdating = True");
            sb.AppendLine("End Sub");
            return sb.ToString();
        }
    }
}
