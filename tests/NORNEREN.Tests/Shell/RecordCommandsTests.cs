// The shell's record commands (the quote screen's and the other record screens' verbs): the window in front says by its Tag
// which commands it takes, and the shell's buttons run them on it.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Classes in the "Database" collection share one SqlServerFixture, and xUnit runs them one
    /// after another rather than in parallel.
    /// </summary>
    [Collection("Database")]
    public class RecordCommandsTests : IDisposable
    {
        /// <summary>
        /// This captures the connection string when the test object is built, so Dispose can put it
        /// back after any setup changes it.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;

        public RecordCommandsTests(SqlServerFixture server)
        {
            NewCompany(server, 1);
            // IDENTITY_INSERT must be on to write an explicit Personnel_ID. The person gets ID 1
            // and the Administrator flag set.
            Sql("SET IDENTITY_INSERT tblPersonnel ON; INSERT INTO tblPersonnel (Personnel_ID, Forenames, Surname, Administrator) VALUES (1, 'Ann', 'Estimator', 1); SET IDENTITY_INSERT tblPersonnel OFF");
        }

        public void Dispose()
        {
            XpoDefault.ConnectionString = saved;
        }

        private static int Quote(string reference)
        {
            int company = Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES (@p0, 1, 1); SELECT CAST(SCOPE_IDENTITY() AS int)", reference + " Ltd"));
            return Convert.ToInt32(Sql("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, DeliverTo_Type, DeliverTo_ID, Reference, Quote_Date, Return_By_Date, Currency, Quote_Authorised) "
                + "VALUES (@p2, 'Company', @p2, 'Company', @p2, @p0, @p1, @p1, 'GBP', 0); SELECT CAST(SCOPE_IDENTITY() AS int)", reference, DateTime.Today, company));
        }

        [Fact]
        public void TheQuoteInFrontStepsThroughTheRecordsWithTheShellsCommands()
        {
            // The two quotes are made in this order, so First is expected to show the first one
            // and Next the second.
            int first = Quote("R-1");
            int second = Quote("R-2");
            using (frmShell shell = new frmShell())
            using (new DialogWatch())
            {
                shell.Show();
                ToolStrip commands = (ToolStrip)shell.Controls["recordToolStrip"];
                // With no record screen open, the record toolbar is hidden.
                Assert.False(commands.Visible);

                ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items["quotingToolStripMenuItem"]).DropDownItems["quotesToolStripMenuItem"]).PerformClick();
                // DoEvents lets the new child window open and activate before ActiveMdiChild is
                // read.
                Application.DoEvents();
                Form screen = shell.ActiveMdiChild;
                Assert.True(commands.Visible);
                // Only Available items are compared, so buttons for commands the quote screen does
                // not take drop out. The expected list follows the toolbar's item order.
                Assert.Equal(new[] { "New", "First", "Previous", "Next", "Last", "Print", "E-mail" }, commands.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));
                // Reflection reads the screen's txtQuoteNo field whether it is public or not,
                // because the screen exposes no property for it.
                TextBox number = (TextBox)screen.GetType().GetField("txtQuoteNo", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(screen);

                commands.Items["recordFirstButton"].PerformClick();
                Assert.Equal(first.ToString(), number.Text);
                commands.Items["recordNextButton"].PerformClick();
                Assert.Equal(second.ToString(), number.Text);
                commands.Items["recordPreviousButton"].PerformClick();
                Assert.Equal(first.ToString(), number.Text);
                // New leaves the screen on a record that is not the first quote, so the number
                // shown changes.
                commands.Items["recordNewButton"].PerformClick();
                Assert.NotEqual(first.ToString(), number.Text);
            }
        }
    }
}
