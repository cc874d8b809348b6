/*
 * Reads a delimited text file into a DataTable through the Jet OLE DB text driver.
 * GetDataTableFromFile always treats the first row as column names and passes the work to
 * GetDataTableFromCsv, which opens the file's folder as the data source and selects from the file
 * name as if it were a table.
 */
using System.Data;


namespace NORNEREN.frmImport
{
    class CSVFileImporter : IFileImportToDataTable
    {
        public string[] supportedFileExtensions
        {
            get
            {
                return new string[] { "csv", "CSV", "txt" };
            }
        }      

        public DataTable GetDataTableFromFile(string filename)
        {
            DataTable dt = new DataTable();
            GetDataTableFromCsv(filename, true, ref dt);
            return dt;
        }

        public void GetDataTableFromCsv(string path, bool isFirstRowHeader, ref DataTable dt)
        {
            string header = isFirstRowHeader ? "Yes" : "No";
            string pathOnly = System.IO.Path.GetDirectoryName(path);
            string filename = System.IO.Path.GetFileName(path);
            // The text driver treats the directory as the database and each file in it as a table,
            // so only the bare file name goes into the query.
            string sql = @"SELECT * FROM [" + filename + "]";

            using (System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(
                    @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathOnly +
                    ";Extended Properties=\"Text;HDR=" + header + "\""))
            using (System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(sql, connection))
            using (System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(command))
            {
                adapter.Fill(dt);
            }
        }
    }
}
