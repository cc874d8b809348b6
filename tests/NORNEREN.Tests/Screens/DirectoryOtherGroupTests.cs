// Directory › Personnel (DIR-20..26) opened from the shell's menu on a company database, and the DateKeeper screens
// of the "other" area: improvement input and the maintenance list (OTHER-14..18), the spell-checking details box,
// entry details' group recipients (OTHER-28).
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Xpo;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    [Collection("Database")]
    public class DirectoryOtherGroupTests : IDisposable
    {
        private readonly string saved = XpoDefault.ConnectionString;
        private readonly List<Form> opened = new List<Form>();
        private frmShell shell;

        public DirectoryOtherGroupTests(SqlServerFixture server)
        {
            NewCompany(server, 1);
        }

        public void Dispose()
        {
            foreach (Form form in opened.Where(f => !f.IsDisposed))
            {
                form.Dispose();
            }
            if (shell != null)
            {
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        private static void Pump(Func<bool> done, int milliseconds = 8000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        private static T Field<T>(object screen, string name)
        {
            return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(screen);
        }

        // Directory › Personnel as the shell opens it; answer handles the search and any other window it raises.
        private Form OpenPersonnel(DialogWatch watch)
        {
            shell = new frmShell();
            shell.Show();
            ToolStripMenuItem directory = (ToolStripMenuItem)shell.MainMenuStrip.Items["directoryToolStripMenuItem"];
            ((ToolStripMenuItem)directory.DropDownItems["personnelToolStripMenuItem"]).PerformClick();
            Pump(() => shell.MdiChildren.Length > 0 && Field<TextBox>(shell.MdiChildren[0], "txtPersonnelNo").Text != "");
            Pump(() => false, 300);
            return shell.MdiChildren.SingleOrDefault();
        }

        private static DialogWatch Choosing(string button)
        {
            return new DialogWatch(f => f.Text == "Search Personnel" ? button : null);
        }

        [Fact]
        public void PersonnelOpensTheChosenPersonSavesEditsOnCloseAndRefusesABlankSurname()
        {
            int ann = Person("Ann", "Executive", true);
            Person("Bob", "Manager");
            Sql("UPDATE tblPersonnel SET NI_No = 'AB123456C', Tax_Code = '1257L' WHERE Personnel_ID = @p0", ann);
            using (DialogWatch watch = Choosing("Select"))
            {
                Form screen = OpenPersonnel(watch);
                Assert.Equal(ann.ToString(), Field<TextBox>(screen, "txtPersonnelNo").Text);
                Assert.Equal("AB123456C", Field<TextBoxBase>(screen, "txtNINo").Text.Replace(" ", ""));
                Assert.Equal("1257L", Field<TextBox>(screen, "txtTaxCode").Text);

                Field<TextBox>(screen, "txtSurname").Text = "";
                Assert.Equal(0, CallOn(screen, "savePersonnelRecord"));
                Pump(() => watch.Closed.Any(w => w.Words.Contains("Forenames and Surname are required")), 3000);
                Assert.Contains(watch.Closed, w => w.Words.Contains("Forenames and Surname are required"));
                Assert.Equal("Tester", Sql("SELECT Surname FROM tblPersonnel WHERE Personnel_ID = @p0", ann));

                Field<TextBox>(screen, "txtSurname").Text = "Tester";
                Field<TextBox>(screen, "txtForenames").Text = "Anne";
                screen.Close();
                Pump(() => screen.IsDisposed, 2000);
            }
            Assert.Equal("Anne", Sql("SELECT Forenames FROM tblPersonnel WHERE Personnel_ID = @p0", ann));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT Modified_By FROM tblPersonnel WHERE Personnel_ID = @p0", ann)));
        }

        [Fact]
        public void ShopFloorIsRefusedThePersonnelScreen()
        {
            Person("Sid", "Shop Floor");
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenPersonnel(watch);
                Pump(() => watch.Closed.Count > 0, 2000);
                Assert.Null(screen);
                Assert.Contains(watch.Closed, w => w.Words.Contains("You do not have permission to see personnel records"));
            }
        }

        [Fact]
        public void AddNewFromTheSearchCreatesThePersonAndShowsIt()
        {
            Person("Ann", "Executive", true);
            using (new DialogWatch(f =>
            {
                if (f.Text == "Search Personnel") return "Add New";
                if (f.Text != "New Personnel") return null;
                TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "Cara";
                boxes[1].Text = "Newton";
                return "OK";
            }))
            {
                Form screen = OpenPersonnel(null);
                int id = Convert.ToInt32(Sql("SELECT Personnel_ID FROM tblPersonnel WHERE Forenames = 'Cara' AND Surname = 'Newton'"));
                Assert.Equal(id.ToString(), Field<TextBox>(screen, "txtPersonnelNo").Text);
                Assert.Equal(1, Convert.ToInt32(Sql("SELECT Created_By FROM tblPersonnel WHERE Personnel_ID = @p0", id)));
            }
        }

        [Fact]
        public void APermissionSetOnThePersonIsStoredShownInForceAndClearedAgain()
        {
            int ann = Person("Ann", "Executive", true);
            using (DialogWatch watch = Choosing("Select"))
            {
                Form screen = OpenPersonnel(watch);
                DataGridView grid = Field<DataGridView>(screen, "dgvPermissions");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["Object_Name"].Value) == "tpBank");
                int permission = Convert.ToInt32(row.Cells["Permission_ID"].Value);

                row.Cells["Setting"].Value = "D";
                CallOn(screen, "dgvPermissions_CellEndEdit", grid, new DataGridViewCellEventArgs(row.Cells["Setting"].ColumnIndex, row.Index));
                Assert.Equal("D", Sql("SELECT Permission_Value FROM tblPersonnelPermissions WHERE Personnel_ID = @p0 AND Permission_ID = @p1", ann, permission));
                Assert.StartsWith("Disabled", Convert.ToString(row.Cells["InForce"].Value));

                row.Cells["Setting"].Value = "";
                CallOn(screen, "dgvPermissions_CellEndEdit", grid, new DataGridViewCellEventArgs(row.Cells["Setting"].ColumnIndex, row.Index));
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPersonnelPermissions WHERE Personnel_ID = @p0", ann)));
            }
        }

        [Fact]
        public void HolidayYearsChainTheirBalanceForwardAndANewYearKeepsTheChain()
        {
            int ann = Person("Ann", "Executive", true);
            Sql("INSERT INTO tblPersonnelHoliday (Personnel_ID, Year, Brought_Forward, Annual_Entitlement, Adjustment, Notes) VALUES (@p0, '2024', 5, 28, 1, '')", ann);
            Sql("INSERT INTO tblPersonnelHoliday (Personnel_ID, Year, Brought_Forward, Annual_Entitlement, Adjustment, Notes) VALUES (@p0, '2025', 0, 28, 0, '')", ann);
            Sql("INSERT INTO tblDateKeeperEvents (Owner_ID, [Date], Event_Type, Start_Time, End_Time, Hol_Abs_Sick_Record) VALUES (@p0, @p1, 'Holiday - Annual', @p2, @p3, 1)",
                ann, new DateTime(2024, 3, 4), new DateTime(2024, 3, 4, 9, 0, 0), new DateTime(2024, 3, 4, 16, 20, 0));
            Sql("INSERT INTO tblDateKeeperEvents (Owner_ID, [Date], Event_Type, Start_Time, End_Time, Hol_Abs_Sick_Record) VALUES (@p0, @p1, 'Sickness - Paid', @p2, @p3, 1)",
                ann, new DateTime(2024, 5, 6), new DateTime(2024, 5, 6, 9, 0, 0), new DateTime(2024, 5, 6, 17, 0, 0));
            using (DialogWatch watch = Choosing("Select"))
            {
                Form screen = OpenPersonnel(watch);
                DataTable years = Field<DataTable>(screen, "dtHoliday");
                Assert.Equal(7.33, Convert.ToDouble(years.Rows[0]["Taken_Booked"]), 2);
                Assert.Equal(26.67, Convert.ToDouble(years.Rows[0]["Carried_Forward"]), 2);
                Assert.Equal(26.67, Convert.ToDouble(years.Rows[1]["Brought_Forward"]), 2);

                CallOn(screen, "btnAddHolidayRow_Click", null, EventArgs.Empty);
                years = Field<DataTable>(screen, "dtHoliday");
                Assert.Equal(3, years.Rows.Count);
                Assert.True(Convert.ToInt32(years.Rows[2]["Year"]) >= 2026);
                Assert.Equal(26.67, Convert.ToDouble(Sql("SELECT Brought_Forward FROM tblPersonnelHoliday WHERE Personnel_ID = @p0 AND Year = '2025'", ann)), 2);
            }
        }

        [Fact]
        public void ANewPayHistoryRowStartsFromTheLastRowOfThePerson()
        {
            int ann = Person("Ann", "Executive", true);
            Sql("INSERT INTO tblPersonnelPayHistory (Personnel_ID, From_Date, Amount, Per, Contracted_Hrs, Department) VALUES (@p0, @p1, 12.5, '/Hour', 37.5, 'Machining')", ann, new DateTime(2024, 1, 1));
            using (DialogWatch watch = Choosing("Select"))
            {
                Form screen = OpenPersonnel(watch);
                Assert.Equal(1, Field<DataGridView>(screen, "dgvPayHistory").Rows.Count);
                CallOn(screen, "btnAddPayHistoryRow_Click", null, EventArgs.Empty);
                Assert.Equal(2, Field<DataGridView>(screen, "dgvPayHistory").Rows.Count);
            }
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPersonnelPayHistory WHERE Personnel_ID = @p0 AND Amount = 12.5 AND Department = 'Machining'", ann)));
        }

        [Fact]
        public void MaintenanceSavedFromImprovementInputIsNumberedListedAndHiddenOnceCompleted()
        {
            Person("Ann", "Executive", true);
            foreach (string subject in new[] { "Oil pump", "Guard rail" })
            {
                Form input = (Form)New("NORNEREN.frmImprovementInput", "NEW", "Maintenance", DateTime.Now);
                opened.Add(input);
                input.Show();
                Field<TextBox>(input, "txtSubject").Text = subject;
                using (new DialogWatch())
                {
                    CallOn(input, "btnSave_Click", null, EventArgs.Empty);
                }
            }
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT No FROM tblDateKeeperEvents WHERE Event_Subject = 'Guard rail' AND Event_Type = 'Maintenance'")));
            Sql("UPDATE tblDateKeeperEvents SET Completed = 1 WHERE Event_Subject = 'Oil pump'");

            Form host = new Form();
            opened.Add(host);
            UserControl list = (UserControl)New("NORNEREN.DateKeeper.ucMaintenaceList");
            host.Controls.Add(list);
            host.Show();
            Pump(() => false, 300);
            Assert.Equal("1", Field<Label>(list, "lblRecordCount").Text);
            Field<CheckBox>(list, "cbShowCompleted").Checked = true;
            Assert.Equal("2", Field<Label>(list, "lblRecordCount").Text);
        }

        [Fact]
        public void TheImprovementDetailsBoxFindsTheMisspeltWords()
        {
            Person("Ann", "Executive", true);
            Form input = (Form)New("NORNEREN.frmImprovementInput", "NEW", "Maintenance", DateTime.Now);
            opened.Add(input);
            SpellBox details = Field<SpellBox>(input, "txtDetails");
            details.Text = "Replace the leaking pmup seal, it's worn";
            Assert.Equal(new[] { "pmup" }, details.MisspeltWords);
        }

        [Fact]
        public void AGroupChosenOnEntryDetailsBecomesTheEventsRecipients()
        {
            Person("Ann", "Executive", true);
            int bob = Person("Bob", "Manager");
            int cy = Person("Cy", "Manager");
            int group = Convert.ToInt32(Sql("INSERT INTO tblPersonnelGroups (Group_Name, Group_Description) VALUES ('Fitters', 'Shop fitters'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Sql("INSERT INTO tblPersonnelGroups_Personnel (Personnel, Group_ID) VALUES (@p0, @p1), (@p2, @p1)", bob, group, cy);

            Form entry = (Form)New("NORNEREN.frmEntryDetails", "NEW", "Appointment", DateTime.Now);
            opened.Add(entry);
            entry.Show();
            using (new DialogWatch(f => f.Text == "Select Personnel Group" ? "Select" : null))
            {
                CallOn(entry, "btnAddGroupToRecipients_Click", null, EventArgs.Empty);
            }
            int eventId = Convert.ToInt32(Field<string>(entry, "eventID"));
            DataTable recipients = new DataTable();
            NORNEREN.CommonCode.Common.fillDataTable(recipients, "SELECT Recipient FROM tblDateKeeperEvents_Recipients WHERE Event = " + eventId + " ORDER BY Recipient");
            Assert.Equal(new[] { bob, cy }, recipients.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Recipient"])).ToArray());
        }
    }
}
