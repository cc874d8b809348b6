// Reports, accounting, quoting and mail area: the screens brought into the build and the classes written for them.
// Common documents (frmComDocuments), the common-document record and day ordinal, the period selector
// that frmWIPAudit and ucTrialBalance host, the attachment sorter and type picker, the WIP drill-downs and the
// issue service client's refusal when it is not set up.
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, so these tests never change the static
    /// connection string or user ID while another test of that collection is running.
    /// </summary>
    [Collection("Database")]
    public class ReportsAccountingAreaTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this holds the connection string
        /// from before NewCompany; Dispose puts it back for the next test.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// Several tests set the static user ID to a person of their own; Dispose restores the
        /// value read here.
        /// </summary>
        private readonly string savedUser = frmShell.User_ID;
        /// <summary>
        /// The form a test opens is kept here so Dispose can close it even when an assertion fails
        /// first.
        /// </summary>
        private Form screen;

        /// <summary>
        /// xUnit builds a new instance for each test, so NewCompany runs once per test, after the
        /// two saved values above have been read.
        /// </summary>
        public ReportsAccountingAreaTests(SqlServerFixture server)
        {
            NewCompany(server, 0);
        }

        /// <summary>
        /// The screen is disposed before the connection string is restored, so anything it does
        /// while closing still sees the test's database.
        /// </summary>
        public void Dispose()
        {
            if (screen != null)
            {
                screen.Dispose();
            }
            XpoDefault.ConnectionString = saved;
            frmShell.User_ID = savedUser;
        }

        /// <summary>
        /// Runs the message loop for about 200 ms, in roughly ten passes 20 ms apart, so a shown
        /// form's load and shown handlers and any posted messages finish before the test asserts.
        /// </summary>
        private static void Pump()
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 200)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Reads an instance field by name, public or private, from the runtime type. GetField
        /// finds no private field declared on a base class, and a wrong name makes GetField return
        /// null, so the call fails with NullReferenceException.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Makes a permission row for the menu object and gives the person a row of their own for
        /// it; the permission's new ID comes back from SCOPE_IDENTITY in the same batch.
        /// </summary>
        private static void Grant(int person, string name, string map)
        {
            int id = Convert.ToInt32(Sql("INSERT INTO tblPermissions (Object_Map, Object_Name, Global_Value) VALUES (@p0, @p1, 'D'); SELECT CAST(SCOPE_IDENTITY() AS int)", map, name));
            Sql("INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) VALUES (@p0, @p1, 'E')", id, person);
        }

        /// <summary>
        /// Skips the placeholder new row of an editable grid so it is not counted. Convert.ToString
        /// turns a null or DBNull cell into "".
        /// </summary>
        private static string[] Shown(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        // The menu's admin mode (0, None) lists the categories alphabetically for a user with the permission.
        [Fact]
        public void CommonDocumentsListCategoriesForAPermittedUser()
        {
            // The person is made the current user and granted the menu item's permission before
            // the screen is built.
            int me = Person("Ann", "Office");
            frmShell.User_ID = me.ToString();
            Grant(me, "comDocumentsToolStripMenuItem", "subMenuItemMap");
            Sql("INSERT INTO tblComDocumentCategories (Category) VALUES ('Letters'), ('Contracts')");

            screen = new frmComDocuments(0, CCPTypes.None);
            screen.Show();
            Pump();

            Assert.False(screen.IsDisposed);
            // The categories were inserted Letters first, so seeing Contracts first shows the grid
            // sorts them rather than keeping insert order.
            Assert.Equal(new[] { "Contracts", "Letters" }, Shown(Field<DataGridView>(screen, "dgvCategories"), "Category"));
        }

        // Without the permission the screen says so and closes.
        [Fact]
        public void CommonDocumentsRefuseAUserWithoutThePermission()
        {
            // No Grant call here, so the current user lacks the menu permission.
            frmShell.User_ID = Person("Bob", "Office").ToString();
            using (DialogWatch watch = new DialogWatch())
            {
                screen = new frmComDocuments(0, CCPTypes.None);
                screen.Show();
                Pump();
                // The screen disposed itself during Show and the pump, without the test closing
                // it.
                Assert.True(screen.IsDisposed);
                Assert.Contains(watch.Closed, s => s.Words.Contains("Form not allowed."));
            }
        }

        // Clicking a category lists its templates; New adds an empty template to it.
        [Fact]
        public void CommonDocumentsListAndAddTemplatesOfTheChosenCategory()
        {
            int me = Person("Cy", "Office");
            frmShell.User_ID = me.ToString();
            Grant(me, "comDocumentsToolStripMenuItem", "subMenuItemMap");
            // Each insert is its own batch so SCOPE_IDENTITY returns that category's ID.
            int letters = Convert.ToInt32(Sql("INSERT INTO tblComDocumentCategories (Category) VALUES ('Letters'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int other = Convert.ToInt32(Sql("INSERT INTO tblComDocumentCategories (Category) VALUES ('Other'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // B is inserted before A, and X belongs to the other category; the list of A then B
            // shows the templates are sorted by identifier and filtered to the clicked category.
            Sql("INSERT INTO tblComDocumentTemplates (Category_ID, Template_Type, Identifier) VALUES (@p0, 'Welcome', 'B'), (@p0, 'Welcome', 'A'), (@p1, 'Else', 'X')", letters, other);

            screen = new frmComDocuments(0, CCPTypes.None);
            screen.Show();
            Pump();
            DataGridView categories = Field<DataGridView>(screen, "dgvCategories");
            // The click handler is called directly for row 0, so the current cell is first put on
            // the same row, as a real click would.
            categories.CurrentCell = categories.Rows[0].Cells["Category"];
            CallOn(screen, "dgvCategories_CellClick", categories, new DataGridViewCellEventArgs(0, 0));
            DataGridView types = Field<DataGridView>(screen, "dgvTypes");
            Assert.Equal(new[] { "A", "B" }, Shown(types, "Identifier"));

            CallOn(screen, "btnNewTemplateDirectory_Click", null, EventArgs.Empty);
            // Two templates plus the new one give 3, both in the grid and in the table, so the new
            // template is saved when it is added.
            Assert.Equal(3, Shown(types, "Identifier").Length);
            Assert.Equal(3, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblComDocumentTemplates WHERE Category_ID = @p0", letters)));
            // F2 turns on editing, and the templates' cells can then be typed in.
            using (new DialogWatch())
                CallOn(screen, "dgvTypes_KeyDown", types, new KeyEventArgs(Keys.F2));
            // After F2 both the template cell and the category cell are writable.
            Assert.False(types.Rows[0].Cells["Identifier"].ReadOnly);
            Assert.False(categories.Rows[0].Cells["Category"].ReadOnly);
        }

        // A header click on the empty category list, or on the empty template list of a category without
        // templates, picks nothing and fails nothing.
        [Fact]
        public void CommonDocumentsHeaderClicksOnEmptyListsDoNothing()
        {
            int me = Person("Di", "Office");
            frmShell.User_ID = me.ToString();
            Grant(me, "comDocumentsToolStripMenuItem", "subMenuItemMap");

            screen = new frmComDocuments(0, CCPTypes.None);
            screen.Show();
            Pump();
            DataGridView categories = Field<DataGridView>(screen, "dgvCategories");
            // Row index -1 is the header row; with no categories loaded this must not throw.
            CallOn(screen, "dgvCategories_CellClick", categories, new DataGridViewCellEventArgs(0, -1));

            Sql("INSERT INTO tblComDocumentCategories (Category) VALUES ('Empty')");
            // The category is inserted after the screen loaded, so the list is reloaded by hand
            // before it is clicked.
            CallOn(screen, "loadCategories");
            categories.CurrentCell = categories.Rows[0].Cells["Category"];
            CallOn(screen, "dgvCategories_CellClick", categories, new DataGridViewCellEventArgs(0, 0));
            DataGridView types = Field<DataGridView>(screen, "dgvTypes");
            Assert.Empty(Shown(types, "Identifier"));
            // A header click on the empty template list must select nothing and so leave the
            // documents grid empty.
            CallOn(screen, "dgvTypes_CellClick", types, new DataGridViewCellEventArgs(0, -1));

            Assert.Empty(Shown(Field<DataGridView>(screen, "dgvDocuments"), "Filename"));
        }

        // The rendered document's record: a rendered personnel document is stored for the user, now, with the person as Personnel_ID.
        [Fact]
        public void RenderedDocumentIsRecordedForItsRecipientAndCreator()
        {
            // The user ID "7" is what must come back as Created_By.
            frmShell.User_ID = "7";
            int template = Convert.ToInt32(Sql("INSERT INTO tblComDocumentTemplates (Category_ID, Template_Type, Description) VALUES (1, 'Welcome', 'Welcome letter'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            object renderer = New("NORNEREN.frmMail.CommonDocumentsForPersonnel");
            // The template is fetched through the renderer's own session so the XPO object belongs
            // to the session the record is written with.
            tblComDocumentTemplates t = Field<Session>(renderer, "_session").GetObjectByKey<tblComDocumentTemplates>(template);

            // Arguments are the recipient ID 42, the CCP "Personnel", the file name, the reference
            // and the template.
            CallOn(renderer, "createComDocumentRecord", 42, "Personnel", "f.docx", "REF-001", t);

            DataTable row = new DataTable();
            NORNEREN.CommonCode.Common.fillDataTable(row, "SELECT * FROM tblComDocuments");
            Assert.Single(row.Rows);
            // 42 appears twice because a "Personnel" record stores the same ID as CCP_ID and
            // Personnel_ID; Created_By 7 comes from the user ID, and the description is copied
            // from the template.
            Assert.Equal(new object[] { template, "Personnel", 42, 42, 7, "f.docx", "REF-001", "Welcome letter", false },
                new[] { "Template_ID", "CCP", "CCP_ID", "Personnel_ID", "Created_By", "Filename", "Reference", "Description", "Private" }.Select(c => row.Rows[0][c]).ToArray());
            // The date is compared with local time, with five minutes allowed for a slow run.
            Assert.True((DateTime.Now - (DateTime)row.Rows[0]["Date_Created"]).TotalMinutes < 5);
        }

        // The date in letters is "<day ordinal> <month> <year>": teens take "th".
        [Theory]
        [InlineData(1, "1st"), InlineData(2, "2nd"), InlineData(3, "3rd"), InlineData(4, "4th"), InlineData(11, "11th"),
         InlineData(12, "12th"), InlineData(13, "13th"), InlineData(21, "21st"), InlineData(22, "22nd"), InlineData(23, "23rd"), InlineData(30, "30th")]
        public void DayOrdinals(int day, string expected)
        {
            // 11, 12 and 13 end in 1, 2 and 3 yet take "th", while 21, 22 and 23 take "st", "nd"
            // and "rd".
            Assert.Equal(expected, CallOn(New("NORNEREN.frmMail.CommonDocumentsForCompany"), "Ordinal", day));
        }

        // The period selector of the WIP audit and trial balance: opens on the year and period holding today, steps
        // across years, gives the whole year, and asks its host to load only when Update is pressed.
        [Fact]
        public void PeriodSelectorFollowsTheAccountingCalendar()
        {
            // First day of the current month; every period below is placed relative to it.
            DateTime start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            for (int i = 0; i < 3; i++)
            {
                // Y1's periods 1 to 3 start three, two and one months before that day, and each
                // ends the day before the next starts.
                Sql("INSERT INTO tblAccountingPeriods (Accounting_Year, Period, Period_Start, Period_End) VALUES ('Y1', @p0, @p1, @p2)", i + 1, start.AddMonths(i - 3), start.AddMonths(i - 2).AddDays(-1));
                // Y2's periods 1 to 3 start on that day and one and two months after it, so today
                // falls in Y2 period 1.
                Sql("INSERT INTO tblAccountingPeriods (Accounting_Year, Period, Period_Start, Period_End) VALUES ('Y2', @p0, @p1, @p2)", i + 1, start.AddMonths(i), start.AddMonths(i + 1).AddDays(-1));
            }
            Sql("INSERT INTO tblAccountingYears (Accounting_Year) VALUES ('Y1'), ('Y2')");
            NORNEREN.Common_Code.ucPeriodSelector ps = new NORNEREN.Common_Code.ucPeriodSelector();
            int asked = 0;
            // Counts each load request so the test can check the selector asks only on Update.
            ps.updateRequested += (s, e) => asked++;
            screen = new Form();
            screen.Controls.Add(ps);
            screen.Show();
            Pump();

            // Today is in Y2 period 1, whose start is the first of this month.
            Assert.Equal("Y2", ps.cmbAccountingYear.Text);
            Assert.Equal(start, ps.dtpFrom.Value.Date);
            Assert.Equal(0, asked);

            // Stepping back from Y2 period 1 crosses into Y1 period 3: from one month before start
            // to the day before start.
            ps.btnPrevPeriod.PerformClick();
            Assert.Equal("Y1", ps.cmbAccountingYear.Text);
            Assert.Equal(start.AddMonths(-1), ps.dtpFrom.Value.Date);
            Assert.Equal(start.AddDays(-1), ps.dtpTo.Value.Date);

            ps.btnNextPeriod.PerformClick();
            Assert.Equal("Y2", ps.cmbAccountingYear.Text);
            Assert.Equal(start, ps.dtpFrom.Value.Date);

            // Y2 period 3 ends the day before start plus three months, so the to-date becomes the
            // end of the year and the from-date is locked.
            ps.rbYearToDate.Checked = true;
            Assert.Equal(start.AddMonths(3).AddDays(-1), ps.dtpTo.Value.Date);
            Assert.False(ps.dtpFrom.Enabled);
            ps.rbDateRange.Checked = true;
            Assert.True(ps.dtpFrom.Enabled);

            // Only Update raises the request, so the count goes from 0 to 1.
            ps.btnUpdate.PerformClick();
            Assert.Equal(1, asked);
        }

        // The drill-downs behind the WIP audit's sold and produced figures.
        [Fact]
        public void WipDrilldownsListTheLinesBehindAFigure()
        {
            // PRO 5 has labour rows LAB1 10 and LAB2 4 and material rows 7 and -2; PRO 6 has
            // material 9.
            Sql("INSERT INTO tblJournalCreationLogArchive (PRO_ID, Work_Centre, Value) VALUES (5, 'LAB1', 10), (5, 'LAB2', 4), (5, 'BOM', 7), (5, 'BOM', -2), (6, 'BOM', 9)");

            // For PRO 5 and "BOM" only the 7 is listed: the -2 row and PRO 6's 9 are not.
            DataTable sold = Field<DataTable>(New("NORNEREN.frmReporting.frmWIPAuditDrilldown", 5, "BOM"), "dtRecords");
            // "LAB" matches both LAB1 and LAB2, giving 10 and 4.
            DataTable labour = Field<DataTable>(New("NORNEREN.frmReporting.frmWIPAuditDrilldown", 5, "LAB"), "dtRecords");
            DataTable produced = Field<DataTable>(New("NORNEREN.frmReporting.frmWIPDetailRelatedTransactions", 5, "LAB"), "dtRecords");

            Assert.Equal(new[] { 7.0 }, sold.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["Value"])));
            Assert.Equal(new[] { 10.0, 4.0 }, labour.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["Value"])));
            Assert.Equal(2, produced.Rows.Count);
        }

        // frmAttachments' column sort: by the clicked column's text, either way.
        [Fact]
        public void AttachmentListSortsByTheClickedColumn()
        {
            // First column text b, a, c; second column 2, 3, 1.
            ListViewItem[] items = { new ListViewItem(new[] { "b", "2" }), new ListViewItem(new[] { "a", "3" }), new ListViewItem(new[] { "c", "1" }) };
            // Descending on the second column orders 3, 2, 1, which is a, b, c by first column.
            ListViewTextColumnSorter sorter = new ListViewTextColumnSorter { SortColumn = 1, Order = SortOrder.Descending };
            Array.Sort(items, sorter);
            Assert.Equal(new[] { "a", "b", "c" }, items.Select(i => i.Text));
            // Descending on the first column gives c, b, a; ascending again then gives a, b, c.
            sorter.SortColumn = 0;
            sorter.Order = SortOrder.Descending;
            Array.Sort(items, sorter);
            Assert.Equal(new[] { "c", "b", "a" }, items.Select(i => i.Text));
            sorter.Order = SortOrder.Ascending;
            Array.Sort(items, sorter);
            Assert.Equal(new[] { "a", "b", "c" }, items.Select(i => i.Text));
        }

        // The attachment type picker: a drawing by default; "Other" needs its text.
        [Fact]
        public void AttachmentTypePickerGivesTheChosenType()
        {
            // The watch stays open for the whole test so a dialog shown for a missing "Other" text
            // is closed and recorded.
            using (DialogWatch watch = new DialogWatch())
            {
                frmProductAttachmentDefinitions picker = new frmProductAttachmentDefinitions();
                // No option is changed, so OK gives the default type.
                CallOn(picker, "btnOK_Click", null, EventArgs.Empty);
                Assert.True(picker.oked);
                Assert.Equal("Drawing", picker.docType);

                picker = new frmProductAttachmentDefinitions();
                // Choosing "Other" with its text box still empty must not complete the picker.
                picker.rbO.Checked = true;
                CallOn(picker, "btnOK_Click", null, EventArgs.Empty);
                Pump();
                // oked stays false because no text was given for "Other".
                Assert.False(picker.oked);
                picker.txtOther.Text = "Inspection Report";
                CallOn(picker, "btnOK_Click", null, EventArgs.Empty);
                // With the text filled in, the typed text becomes the type.
                Assert.Equal("Inspection Report", picker.docType);
            }
        }

        // frmRaiseIssue: with no issue service set up, sending fails with a reason (the dialog then keeps what was typed).
        [Fact]
        public void IssueServiceNotSetUpRefusesToRaise()
        {
            // No issue service address is configured in the test run, so the call must throw
            // rather than send.
            Exception refused = Assert.Throws<InvalidOperationException>(() =>
                NORNEREN.Common_Code.IssuesClient.Raise("t", "d", "frmX", false, "Fault", "Low"));
            // The message names the setting that is missing.
            Assert.Contains("Issues.ApiUrl", refused.Message);
        }
    }
}
