using System;
using System.IO;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Hands a file straight to Microsoft Excel's own print preview.
    ///
    /// Automating Excel is done through late binding (the <c>Excel.Application</c> COM object
    /// looked up by its programme ID and driven through <c>dynamic</c>) rather than through a
    /// reference to the Excel interop assembly, so the build carries no Excel dependency and a
    /// machine without Excel simply gets a message back.
    /// </summary>
    public static class ExcelPrint
    {
        /// <summary>
        /// Opens the workbook in Excel and goes straight into the print preview.
        /// </summary>
        /// <returns>The reason printing could not be started, or <c>null</c> if Excel is now open
        /// on the print preview.</returns>
        public static string OpenAndShowPrint(string workbookPath)
        {
            // An empty path is refused here so Excel is never started for a file that is not
            // there.
            if (string.IsNullOrEmpty(workbookPath) || !File.Exists(workbookPath))
            {
                return "The spreadsheet could not be found after it was written.";
            }

            // Null means no Excel is registered on this machine; this is checked before anything
            // is created so no COM call is attempted.
            Type excelType = Type.GetTypeFromProgID("Excel.Application");
            if (excelType == null)
            {
                return "Excel is not installed on this machine, so the print view cannot be opened.";
            }

            try
            {
                dynamic excel = Activator.CreateInstance(excelType);

                // Made visible before opening so the user sees the workbook even if the preview
                // step below fails.
                excel.Visible = true;
                excel.Workbooks.Open(workbookPath);

                // The print preview ribbon command, driven by its control name rather than by its
                // caption or position. If this Excel does not have it, the workbook stays open and
                // the user is told to print it by hand.
                try
                {
                    excel.CommandBars.ExecuteMso("PrintPreviewAndPrint");
                }
                catch
                {
                    // Returning from inside the outer try leaves Excel open with the workbook
                    // loaded; only the preview step has failed.
                    return "The spreadsheet is open in Excel. Press Ctrl+P to print it - the print view could not be opened automatically on this version of Excel.";
                }

                return null;
            }
            catch (Exception ex)
            {
                // Excel's own message is appended so the cause of a start or open failure reaches
                // the user.
                return "Excel could not be started, so the print view was not opened."
                     + Environment.NewLine + Environment.NewLine + ex.Message;
            }
        }
    }
}
