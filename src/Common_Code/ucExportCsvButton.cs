using System;
using System.IO;
using System.Windows.Forms;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// An "Export CSV" button; the form decides which grid on Click and hands it to Export, which
    /// asks where to save it (suggesting the given file name) and writes the visible columns.
    /// </summary>
    public class ucExportCsvButton : Button
    {
        public ucExportCsvButton()
        {
            Text = "Export CSV";
        }

        public static void Export(DataGridView grid, string name)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSV files (*.csv)|*.csv";
                dialog.FileName = name;
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                DataGridViewFunctions.exportGridToCSV(grid, Path.GetFullPath(dialog.FileName), true, false);
            }
        }
    }
}
