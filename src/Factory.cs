using DevExpress.Xpo;
using NORNEREN.frmImport;

namespace NORNEREN
{
    /// <summary>
    /// Makes the objects that several screens need a fresh one of: an XPO session, a zip entry
    /// reader and a grid exporter.
    /// </summary>
    public static class Factory
    {
        /// <summary>A new session on the company database the login chose.</summary>
        public static Session CreateNewSession()
        {
            return new Session() { ConnectionString = XpoDefault.ConnectionString };
        }

        public static IGetFileFromZipFileStream CreateGetFileFromZipFileStream()
        {
            return new GetFileFromZipFileStream();
        }

        public static IExportGridControl GetGridControlExporter(ExportFileTypes.FileTypes fileType)
        {
            if (fileType == ExportFileTypes.FileTypes.XLSX)
            {
                return new ExportGridControlToXLSXDocument();
            }
            return new ExportGridControlToCSVDocument();
        }
    }
}
