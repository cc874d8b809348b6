/*
 * Loads the worksheet named Sheet1 of an Excel workbook into a DataTable through OLE DB, picking
 * the ACE provider for .xlsx and the Jet provider for .xls. GetDataTableFromXLS reports a failure
 * as the returned message instead of throwing, and GetDataTableFromFile turns any non-empty
 * message back into an InvalidOperationException.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace NORNEREN.frmImport
{
    class XLSFileImporter : IFileImportToDataTable
    {
        public string[] supportedFileExtensions
        {
            get
            {
                return new string[] { "xls", "xlsx" , "XLS", "XLSX" };
            }
        }

        public DataTable GetDataTableFromFile(string filename)
        {
            DataTable dt = new DataTable();
            string error = GetDataTableFromXLS(filename, "Sheet1", ref dt);
            if (!string.IsNullOrEmpty(error))
                throw new InvalidOperationException(error);
            return dt;
        }

        public string GetDataTableFromXLS(string filename, string sheetname, ref DataTable dt)
        {
            try
            {
                string ConnString = "";
                // The extension test trims and lower-cases the name; any other ending leaves
                // ConnString empty, and Open then fails into the catch below.
                if (filename.Trim().ToLower().EndsWith(".xlsx"))
                {

                    // HDR=YES takes column names from the first sheet row, and IMEX=1 has the
                    // driver read mixed-type columns as text.
                    ConnString = string.Format(
                        "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\";",
                        filename); //for above excel 2007

                }
                else if (filename.Trim().ToLower().EndsWith(".xls"))
                {
                    ConnString = string.Format(
                       "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\";",
                       filename);//for below excel 2007
                }

                using (OleDbConnection conn = new OleDbConnection(ConnString))
                {
                    conn.Open();
                    using (OleDbDataAdapter sda = new OleDbDataAdapter())
                    {
                        // The $ suffix addresses the whole worksheet as a table, e.g. Sheet1
                        // becomes [Sheet1$].
                        OleDbCommand cmd = new OleDbCommand("SELECT * FROM [" + sheetname + "$]")
                        {
                            Connection = conn
                        };
                        sda.SelectCommand = cmd;
                        sda.Fill(dt);
                    }                    
                }

                // An empty string is the success signal that GetDataTableFromFile checks.
                return "";
            }
            catch (Exception ex)
            {
                // The caller sees only the message text, not the exception itself.
                return ex.Message;
            }

        }
    }
}
