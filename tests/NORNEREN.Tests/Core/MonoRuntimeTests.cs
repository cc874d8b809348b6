// Jobs that ended wrongly under Mono because of the runtime around the program: settings saved by a login
// keep SQL_Mode for the next start; dates written into SQL text in the run's culture (en-GB, tests/run.sh as start.sh)
// are read day first by the SQL Server; an OleDb import tells the user and leaves the program up (App.config).
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Xpo;
using NORNEREN.Properties;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    [Collection("Database")]
    public class MonoRuntimeTests : IDisposable
    {
        private readonly SqlServerFixture server;
        private readonly string saved = XpoDefault.ConnectionString;
        private frmShell shell;

        public MonoRuntimeTests(SqlServerFixture server)
        {
            this.server = server;
            NewCompany(server, 1);
            frmShell.SQL_Server_Address = "127.0.0.1," + server.Port;
        }

        public void Dispose()
        {
            if (shell != null)
            {
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        // Opens the screen the way the shell's menu item does and lets it load.
        private Form Open(string menu, string item)
        {
            shell = new frmShell();
            shell.Show();
            using (new DialogWatch())
            {
                ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick();
                Pump(500);
            }
            return shell.MdiChildren.Single();
        }

        private static object Scalar(string connectionString, string sql)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        // Item 1: the login saves the settings (frmLogin's Settings.Default.Save); the next start reads them from the
        // saved user.config and must find SQL_Mode "MSSQL" there, not the empty value Mono wrote for an unset one.
        [Fact]
        public void ALoginKeepsSqlModeForTheNextStart()
        {
            string global = server.ConnectionString(ConfigurationManager.AppSettings["GlobalDb.Database"]);
            if (Scalar(global, "SELECT OBJECT_ID('tblCompanyDatabases')") is DBNull)
            {
                SchemaLoader.Run(global, SchemaLoader.GlobalScript);
            }
            Scalar(global, "DELETE FROM tblCompanyDatabases; INSERT INTO tblCompanyDatabases (Company_Name, Company_DB_Name, Company_DB_Username, Company_DB_Password, SQL_Server_Address, SQL_Mode) "
                + "VALUES ('Mono Settings', '" + new SqlConnectionStringBuilder(XpoDefault.ConnectionString).InitialCatalog + "', 'sa', 'x', '', '')");
            Sql("INSERT INTO tblPersonnel (Logon_ID, Logon_Password, Logon_Name) VALUES ('jsmith', 'Secret1', 'John Smith')");
            frmLogin.loadCompanyList();
            using (frmLogin login = new frmLogin())
            {
                Assert.Equal("This computer's licence could not be confirmed, so NORNEREN cannot open.",
                    Task.Run(() => login.logInAs(frmShell.companyLists.Rows[0], "jsmith", "Secret1")).Result);
            }
            Assert.Equal("MSSQL", new Settings().SQL_Mode);
        }

        // Item 2: Planning › Production Orders › Re-Calc Start Date For Selected plans order 201's two one-day stages
        // back from its due date, Wednesday 13 January 2027, and stores them as 11 and 12 January.
        [Fact]
        public void ReCalcStartDateStoresTheStagesOnTheirDays()
        {
            Sql("INSERT INTO tblWorkCentres (WC_Code, Sort_Code, Description, Hourly_Rate, Currently_Available) VALUES ('MILL', '01', 'Milling', 40, 1)");
            Sql("SET IDENTITY_INSERT tblProductionOrderHeaders ON; INSERT INTO tblProductionOrderHeaders (PRO_ID, Product_Code, Issue_Level, Man_Qty, Qty_Complete, Start_Date, SB_Due_Date, PROTo_Type, PROTo_ID, SO_ID, SO_Detail_ID, sub_PRO_ID, sub_PRO_Detail_ID, Complete, Cancelled, On_Hold, Issued, Stock_Build, TLA, Non_Productive_Description) "
                + "VALUES (201, 'P2', 'A', 1, 0, @p0, @p1, 'Company', 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, ''); SET IDENTITY_INSERT tblProductionOrderHeaders OFF", new DateTime(2026, 12, 1), new DateTime(2027, 1, 13));
            // 8.5 hours each: one working day.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete, Include_In_Start_Date_Calculation) "
                + "VALUES (201, 1, 'MILL', 'Mill flats', 0, 510, 0, 40, 1, 0, 0, 1), (201, 2, 'MILL', 'Drill', 0, 510, 0, 40, 1, 0, 0, 1)");
            Form list = Open("planningToolStripMenuItem", "productionOrdersToolStripMenuItem");
            using (new DialogWatch())
            {
                ((ToolStripMenuItem)Field<ContextMenuStrip>(list, "contextMenuStrip1").Items["reCalcStartDateForSelectedToolStripMenuItem"]).PerformClick();
                Pump(300);
            }
            Assert.Equal(new[] { new DateTime(2027, 1, 11), new DateTime(2027, 1, 12) },
                new[] { 1, 2 }.Select(stage => Convert.ToDateTime(Sql("SELECT Last_Calc_Start_Date FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 201 AND Stage = @p0", stage))).ToArray());
            Assert.Equal(new DateTime(2027, 1, 11), Convert.ToDateTime(Sql("SELECT Start_Date FROM tblProductionOrderHeaders WHERE PRO_ID = 201")));
        }

        // Item 3: Directory › Import Contacts From CSV on a contacts file of two records reaches Mono's OleDbConnection,
        // which says "OleDb is not implemented" (the message the program's exception handler shows) and throws the same
        // from its finalizer. The program's config file must keep that from ending the program; a process takes it only
        // as its entry program's config, so the import runs in a second test process whose runner carries that file.
        [Fact]
        public void ContactImportSaysOleDbIsNotImplementedAndTheProgramStaysUp()
        {
            if (Environment.GetEnvironmentVariable("NORNEREN_PROGRAM_CONFIG") == null)
            {
                string runner = Environment.GetCommandLineArgs()[0];
                string copy = Path.Combine(Path.GetTempPath(), "norneren-runner-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(copy);
                foreach (string file in Directory.GetFiles(Path.GetDirectoryName(runner)))
                {
                    File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
                }
                File.Copy(typeof(frmShell).Assembly.Location + ".config", Path.Combine(copy, Path.GetFileName(runner) + ".config"), true);
                ProcessStartInfo start = new ProcessStartInfo("mono", "--debug \"" + Path.Combine(copy, Path.GetFileName(runner)) + "\" \"" + typeof(MonoRuntimeTests).Assembly.Location
                    + "\" -noshadow -method NORNEREN.Tests.MonoRuntimeTests." + nameof(ContactImportSaysOleDbIsNotImplementedAndTheProgramStaysUp)) { UseShellExecute = false, RedirectStandardOutput = true };
                start.EnvironmentVariables["NORNEREN_PROGRAM_CONFIG"] = "1";
                using (Process child = Process.Start(start))
                {
                    string output = child.StandardOutput.ReadToEnd();
                    child.WaitForExit();
                    Directory.Delete(copy, true);
                    Assert.True(child.ExitCode == 0, output);
                    Assert.Contains("Total: 1, Errors: 0, Failed: 0", output);
                }
                return;
            }
            string contacts = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "shopContacts.csv");
            File.WriteAllText(contacts, "Type,Reference,Address1,Address2,Address3,Town/City,County,Post Code,Title,Initials,Forenames,Surname,Date,Category 1,Category 2,Email,Notes,Export To Outlook\n"
                + "C,ANN01,1 High St,,,Leeds,,LS1 1AA,Mrs,A,Ann,Archer,01/02/2027,,,ann@example.com,,False\n"
                + "B,BOLT01,2 Mill Rd,,,York,,YO1 1BB,,,,,,,,,,False\n");
            Form screen = Open("directoryToolStripMenuItem", "importContactsFromCSVToolStripMenuItem");
            Field<TextBox>(screen, "txtFilename").Text = contacts;
            Assert.Equal("OleDb is not implemented.", Assert.Throws<NotImplementedException>(() => Field<Button>(screen, "btnImport").PerformClick()).Message);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            File.Delete(contacts);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblContacts")));
            Assert.False(screen.IsDisposed);
        }
    }
}
