// Stand-in for Crystal Reports' CrystalDecisions.Shared: the logon details a report's tables are
// read with, and the export and report-object kinds the program names.
using System.Data.SqlClient;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat
    }

    public enum ReportObjectKind
    {
        SubreportObject
    }

    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public bool IntegratedSecurity { get; set; }

        /// <summary>The SqlClient connection string these details describe.</summary>
        internal string ConnectionString()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = ServerName ?? "";
            builder.InitialCatalog = DatabaseName ?? "";
            if (IntegratedSecurity)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = UserID ?? "";
                builder.Password = Password ?? "";
            }
            return builder.ConnectionString;
        }
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; }
    }
}
