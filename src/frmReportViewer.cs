/*
 * Loads a report file from the directory held in the "Reports Path" global setting and shows it in
 * the embedded viewer. When the form loads, the handler sets the date and string parameters and
 * the record selection formula, narrows the invoice-line subreports, and points every table at the
 * current company database. Only then does it hand the document to the viewer. Callers set the
 * public date fields, flags and LinesToLeaveOff before the form loads, because they are read only
 * in that handler. exportReport writes the same loaded document to a PDF, so it needs the Load
 * handler to have run first.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORNEREN.Common_Code;
using Database_Objects;
using DevExpress.Xpo;
using System;
using System.Windows.Forms;


namespace NORNEREN
{
    public partial class frmReportViewer : Form
    {
        /// <summary>
        /// Holds the report file name as passed in; the Load handler replaces it with the full path
        /// by prefixing the reports directory.
        /// </summary>
        string report;
        /// <summary>
        /// Both dates default to the moment the form is created and reach the report only when one
        /// of the three flags below is set.
        /// </summary>
        public DateTime date1 = DateTime.Now;
        public DateTime date2 = DateTime.Now;
        string selectionFormula;
        string saveAsName;
        /// <summary>
        /// useDateRange sends both Date1 and Date2, while useDate1 and useDate2 each send one;
        /// setting overlapping flags sends the same value twice.
        /// </summary>
        public bool useDateRange;
        public bool useDate1;
        public bool useDate2;
        /// <summary>
        /// Each of these holds the sentinel "Not Used" unless the caller supplies a value, and the
        /// sentinel means the matching String parameter is never set.
        /// </summary>
        string string1;
        string string2;
        string string3;
        string string4;
        string string5;
        string string6;

        /// <summary>
        /// Read once, by ExcludeLinesFromSubreports during Load, so it must be assigned before the
        /// form is shown.
        /// </summary>
        public System.Collections.Generic.List<int> LinesToLeaveOff { get; set; }

        public frmReportViewer(string reportName, string selection, string reportID, string String1 = "Not Used", string String2 = "Not Used", string String3 = "Not Used", string String4 = "Not Used", string String5 = "Not Used", string String6 = "Not Used")
        {
            InitializeComponent();
            report = reportName;
            selectionFormula = selection;
            // The report ID becomes the export file name, for example "INV/12" gives "INV/12.pdf",
            // which exportReport later writes as "INV_12.pdf".
            saveAsName = reportID + ".pdf";
            string1 = String1;
            string2 = String2;
            string3 = String3;
            string4 = String4;
            string5 = String5;
            string6 = String6;
        }

        /// <summary>
        /// Assigned only when the reports path setting exists, and it is the document that
        /// exportReport writes.
        /// </summary>
        CrystalDecisions.CrystalReports.Engine.ReportDocument report1;
        public void ReportViewer_Load(object sender, EventArgs e)
        {
            try
            {
                // The setting's StringValue is joined to the file name with no separator, so it
                // must end in one: "C:\Reports\" plus "Invoice.rpt" gives
                // "C:\Reports\Invoice.rpt".
                tblGlobalSettings reportsPath = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Reports Path");
                if (reportsPath != null)
                {
                    report = reportsPath.StringValue + report;

                    report1 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                    report1.Load(report);

                    if (useDateRange)
                    {
                        report1.SetParameterValue("Date1", date1);
                        report1.SetParameterValue("Date2", date2);
                    }

                    if (useDate1)
                    {
                        report1.SetParameterValue("Date1", date1);
                    }

                    if (useDate2)
                    {
                        report1.SetParameterValue("Date2", date2);
                    }

                    // An empty formula leaves the one stored in the report file in force.
                    if (selectionFormula != "")
                    {
                        report1.DataDefinition.RecordSelectionFormula = selectionFormula;
                    }

                    // Only the subreports' own selection formulas change here; the main report's
                    // formula set above is left as is.
                    ExcludeLinesFromSubreports(report1);

                    // An empty value is sent as a single space, so a parameter the caller chose to
                    // use always receives a non-empty string.
                    if (string1 != "Not Used")
                    {
                        if (string1 == "")
                        {
                            string1 = " ";
                        }
                        report1.SetParameterValue("String1", string1);
                    }

                    if (string2 != "Not Used")
                    {
                        if (string2 == "")
                        {
                            string2 = " ";
                        }
                        report1.SetParameterValue("String2", string2);
                    }

                    if (string3 != "Not Used")
                    {
                        if (string3 == "")
                        {
                            string3 = " ";
                        }
                        report1.SetParameterValue("String3", string3);
                    }

                    if (string4 != "Not Used")
                    {
                        if (string4 == "")
                        {
                            string4 = " ";
                        }
                        report1.SetParameterValue("String4", string4);
                    }

                    if (string5 != "Not Used")
                    {
                        if (string5 == "")
                        {
                            string5 = " ";
                        }
                        report1.SetParameterValue("String5", string5);
                    }

                    if (string6 != "Not Used")
                    {
                        if (string6 == "")
                        {
                            string6 = " ";
                        }
                        report1.SetParameterValue("String6", string6);
                    }

                    // The logon details go on last, just before the document is given to the
                    // viewer, so the viewer reads its data from the company database.
                    SetTableLocation(report1);

                    crystalReportViewer1.ReportSource = report1;
                }
                else
                {
                    MessageBox.Show("Reports Path is not in systems settings, please set this path first! There is no need to restart the program upon setting this value.");
                }
            }
            catch (Exception em)
            {
                // Any failure while loading or setting parameters is shown to the user and leaves
                // the viewer with no report source.
                MessageBox.Show(em.Message);
            }
        }

        /// <summary>
        /// Picks credentials for the current company database. It uses the first row of
        /// frmShell.companyLists whose Company_DB_Name matches companyDBName, trimmed and compared
        /// case-insensitively, so "  Sales " matches "sales". The user name is trimmed but the
        /// password is not. With no matching row, the GlobalDb values from app settings are used
        /// instead. An empty or missing user name switches to integrated security with blank
        /// credentials.
        /// </summary>
        static void ApplyCompanyCredentials(ConnectionInfo connectionInfo)
        {
            string username = null;
            string password = null;
            bool matched = false;
            foreach (System.Data.DataRow row in frmShell.companyLists.Rows)
            {
                if (string.Equals(Convert.ToString(row["Company_DB_Name"]).Trim(), Convert.ToString(frmShell.companyDBName).Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    username = Convert.ToString(row["Company_DB_Username"]).Trim();
                    password = Convert.ToString(row["Company_DB_Password"]);
                    matched = true;
                    break;
                }
            }
            if (!matched)
            {
                username = System.Configuration.ConfigurationManager.AppSettings["GlobalDb.Username"];
                password = System.Configuration.ConfigurationManager.AppSettings["GlobalDb.Password"];
            }

            if (string.IsNullOrEmpty(username))
            {
                connectionInfo.IntegratedSecurity = true;
                connectionInfo.UserID = string.Empty;
                connectionInfo.Password = string.Empty;
                return;
            }

            connectionInfo.IntegratedSecurity = false;
            connectionInfo.UserID = username;
            connectionInfo.Password = password;
        }

        /// <summary>
        /// Builds a single ConnectionInfo and applies it to every table in three passes. The first
        /// pass covers subreports found by walking the section objects, the second the main
        /// report's tables, and the third the Subreports collection. A subreport's tables can
        /// therefore receive the same logon more than once.
        /// </summary>
        private void SetTableLocation(CrystalDecisions.CrystalReports.Engine.ReportDocument report)
        {
            ConnectionInfo connectionInfo = new ConnectionInfo();


            connectionInfo.ServerName = frmShell.SQL_Server_Address;
            connectionInfo.DatabaseName = frmShell.companyDBName;
            ApplyCompanyCredentials(connectionInfo);
            foreach (Section section in report.ReportDefinition.Sections)
                foreach (ReportObject reportObject in section.ReportObjects)
                    if (reportObject.Kind == ReportObjectKind.SubreportObject)
                    {
                        SubreportObject subReport = (SubreportObject)reportObject;

                        ReportDocument subRepDoc = subReport.OpenSubreport(subReport.SubreportName);
                        foreach (Table table in subRepDoc.Database.Tables)
                        {
                            // The table's logon info is copied, given the new connection, and only
                            // takes effect through ApplyLogOnInfo.
                            TableLogOnInfo logonInfo = table.LogOnInfo;
                            logonInfo.ConnectionInfo = connectionInfo;
                            table.ApplyLogOnInfo(logonInfo);
                        }

                    }
            foreach (Table table in report.Database.Tables)
            {
                TableLogOnInfo logonInfo = table.LogOnInfo;
                logonInfo.ConnectionInfo = connectionInfo;
                table.ApplyLogOnInfo(logonInfo);
            }
            foreach (ReportDocument doc in report.Subreports)
                foreach (Table table in doc.Database.Tables)
                {
                    TableLogOnInfo logonInfo = table.LogOnInfo;
                    logonInfo.ConnectionInfo = connectionInfo;
                    table.ApplyLogOnInfo(logonInfo);
                }

        }

        /// <summary>
        /// Returns at once when PaperworkLines yields no usable line IDs or judges there are too
        /// many to leave off. Otherwise, each subreport whose table names PaperworkLines recognises
        /// as reading invoice lines gets its existing selection formula rewritten by WithoutLines
        /// to exclude those IDs. Every other subreport stays untouched.
        /// </summary>
        private void ExcludeLinesFromSubreports(ReportDocument report)
        {
            System.Collections.Generic.IList<int> ids = PaperworkLines.Nameable(LinesToLeaveOff);
            if (ids.Count == 0 || PaperworkLines.TooManyToLeaveOff(ids)) return;

            foreach (ReportDocument sub in report.Subreports)
            {
                System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
                foreach (Table t in sub.Database.Tables) names.Add(t.Name);
                if (!PaperworkLines.ReadsInvoiceLines(names)) continue;
                sub.DataDefinition.RecordSelectionFormula = PaperworkLines.WithoutLines(sub.DataDefinition.RecordSelectionFormula, ids);
            }
        }

        /// <summary>
        /// Returns the full path of the written PDF, or an empty string after showing the error;
        /// the folder and separators are built with backslashes.
        /// </summary>
        public string exportReport()
        {
            // Mono keeps no per-user environment, so there the process's temporary folder is used.
            string temp = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\');
            try
            {
                // The datahub_temp folder is created on first use.
                if (!System.IO.Directory.Exists(temp + "\\datahub_temp\\"))
                {
                    System.IO.Directory.CreateDirectory(temp + "\\datahub_temp\\");
                }
                report1.ExportToDisk(ExportFormatType.PortableDocFormat, temp + "\\datahub_temp\\" + saveAsName.Replace("/", "_"));
                return temp + "\\datahub_temp\\" + saveAsName.Replace("/", "_");
            }
            catch (Exception em)
            {
                // The message carries the raw save name and the attempted path.
                MessageBox.Show(em.Message + Environment.NewLine + saveAsName + Environment.NewLine + temp + "\\datahub_temp\\" + saveAsName.Replace("/", "_"));
                return "";
            }
        }


        private void crystalReportViewer1_Load(object sender, EventArgs e)
        {

        }
    }
}
