// Grids bound to an XPCollection, driven from the shell behind the login as the user types into them: what is typed into a bound row is stored, and Mono's DataGridView adds rows typed into its
// new-row line.
using System;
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
    public class XpoBoundGridTests : IDisposable
    {
        private readonly string saved = XpoDefault.ConnectionString;
        private readonly frmShell shell;
        private readonly int admin;

        public XpoBoundGridTests(SqlServerFixture server)
        {
            NewCompany(server);
            admin = Person("Ann", "Executive", true);
            shell = ShellBehindLogin(admin);
        }

        public void Dispose()
        {
            using (new DialogWatch())
            {
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        // Types text into a cell of the grid and ends it with the key, as the user does.
        private static void Type(DataGridView grid, int row, string column, string text, Keys key)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(key) });
        }

        private static string Rows(string sql)
        {
            return string.Join(" ; ", Session.DefaultSession.ExecuteQuery(sql).ResultSet[0].Rows.Select(r => string.Join(",", r.Values.Select(v => v is DateTime ? ((DateTime)v).ToString("HH:mm") : Convert.ToString(v)))));
        }

        private Form OpenPersonnel()
        {
            using (new DialogWatch(f => f.Text == "Search Personnel" ? "Select" : null))
            {
                ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items["directoryToolStripMenuItem"]).DropDownItems["personnelToolStripMenuItem"]).PerformClick();
                Pump(() => shell.MdiChildren.Length > 0 && Field<TextBox>(shell.MdiChildren[0], "txtPersonnelNo").Text != "");
            }
            return shell.MdiChildren.Single();
        }

        // Opens the Clocking Patterns dialog from the personnel screen (with the user's own value for it), clicks its first
        // pattern, types into its details grid and leaves with the button; returns the personnel screen.
        private Form OnClockingPatterns(Action<DataGridView> typeDays, string button)
        {
            Sql("INSERT INTO tblPermissions (Object_Name, Object_Map, Global_Value) VALUES ('frmDirectoryEditClockingPattern', 'frmDirectoryEditClockingPattern', 'E'); " +
                "INSERT INTO tblPersonnelPermissions (Personnel_ID, Permission_ID, Permission_Value) VALUES (@p0, SCOPE_IDENTITY(), 'E')", admin);
            Form screen = OpenPersonnel();
            Exception failure = null;
            using (new DialogWatch(f =>
            {
                if (f.Text != "Clocking Patterns") return null;
                try
                {
                    Raise(Field<DataGridView>(f, "dgvClockingPatterns"), "OnCellClick", new DataGridViewCellEventArgs(0, 0));
                    typeDays(Field<DataGridView>(f, "dgvClockingPatternDetails"));
                }
                catch (Exception e)
                {
                    failure = e;
                }
                return button;
            }))
            {
                CallOn(screen, "btnSelectCreateNewCP_Click", null, EventArgs.Empty);
            }
            Assert.Null(failure);
            return screen;
        }

        // Item 7: Directory › Personnel › clocking pattern DAYS: notes typed on a day and a new day's times and notes
        // are stored (the new row takes the pattern's code, description and limits).
        [Fact]
        public void ClockingPatternDaysTypedInTheGridAreStored()
        {
            Sql("INSERT INTO tblClockingPatterns (CP_Code, Description, Day, Clock_In_Time, Clock_Out_Time, Hrs, OT1_Hours_Limit, OT2_Hours_Limit) VALUES ('DAYS', 'Day shift', 2, @p0, @p1, 8, 39, 50)",
                new DateTime(2000, 1, 1, 8, 0, 0), new DateTime(2000, 1, 1, 16, 0, 0));
            OnClockingPatterns(days =>
            {
                Type(days, 0, "Notes", "Early start", Keys.Return);
                Type(days, days.NewRowIndex, "Clock_In_Time", "07:30", Keys.Tab);
                Type(days, days.CurrentCell.RowIndex, "Clock_Out_Time", "15:30", Keys.Tab);
                Type(days, days.CurrentCell.RowIndex, "Notes", "Late finish", Keys.Return);
            }, "Cancel");

            Assert.Equal("DAYS,Day shift,39,08:00,16:00,Early start ; DAYS,Day shift,39,07:30,15:30,Late finish",
                Rows("SELECT CP_Code, Description, OT1_Hours_Limit, Clock_In_Time, Clock_Out_Time, Notes FROM tblClockingPatterns ORDER BY CP_ID"));
        }

        // A day's Start Of Day ticked in the details grid is stored as a flag, and each day is stored with its
        // hours (clock-out less clock-in, over midnight too, less its breaks), which the personnel Day Totals add up.
        [Fact]
        public void ClockingPatternDayFlagsAndHoursAreStoredAndTotalled()
        {
            Sql("INSERT INTO tblClockingPatterns (CP_Code, Description, Day, OT1_Hours_Limit, OT2_Hours_Limit) VALUES ('DAYS', '', 2, 39, 50)");
            Form screen = OnClockingPatterns(days =>
            {
                Type(days, 0, "Clock_In_Time", "08:00", Keys.Tab);
                Type(days, 0, "Clock_Out_Time", "16:00", Keys.Tab);
                Type(days, 0, "Total_Break_Minutes", "30", Keys.Tab);
                days.CurrentCell = days.Rows[0].Cells["Start_Of_Day"];
                Raise(days, "OnCellContentClick", new DataGridViewCellEventArgs(days.CurrentCell.ColumnIndex, 0));
                Type(days, days.NewRowIndex, "Clock_In_Time", "22:00", Keys.Tab);
                Type(days, days.CurrentCell.RowIndex, "Clock_Out_Time", "06:00", Keys.Return);
            }, "Select");

            Assert.Equal("DAYS,2,True,,7.5 ; DAYS,0,False,False,8",
                Rows("SELECT CP_Code, Day, Start_Of_Day, Assume_Clock_Out_Time, Hrs FROM tblClockingPatterns ORDER BY CP_ID"));
            Assert.Equal("7.50/15.50", Field<TextBox>(screen, "txtMondayTotal").Text + "/" + Field<TextBox>(screen, "txtDaysTotal").Text);
        }

        // Item 8: Mail › Common Documents, F2: two categories typed into the new row, each ended with Enter, are stored
        // once each; moving up and clicking one of them keeps the screen working.
        [Fact]
        public void CommonDocumentCategoriesTypedIntoTheNewRowAreStored()
        {
            int permission = Convert.ToInt32(Sql("INSERT INTO tblPermissions (Object_Map, Object_Name, Global_Value) VALUES ('subMenuItemMap', 'comDocumentsToolStripMenuItem', 'D'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Sql("INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) VALUES (@p0, @p1, 'E')", permission, admin);
            Sql("INSERT INTO tblComDocumentCategories (Category) VALUES ('Letters')");
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items["mailToolStripMenuItem"]).DropDownItems["comDocumentsToolStripMenuItem"]).PerformClick();
            Pump(() => shell.MdiChildren.Length > 0);
            Form screen = shell.MdiChildren.Single();
            DataGridView categories = Field<DataGridView>(screen, "dgvCategories");
            using (new DialogWatch())
            {
                Raise(categories, "OnKeyDown", new KeyEventArgs(Keys.F2));
            }

            Type(categories, categories.NewRowIndex, "Category", "Contracts", Keys.Return);
            Type(categories, categories.CurrentCell.RowIndex, "Category", "Forms", Keys.Return);
            typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(categories, new object[] { new KeyEventArgs(Keys.Up) });
            categories.CurrentCell = categories.Rows[1].Cells["Category"];
            Raise(categories, "OnCellClick", new DataGridViewCellEventArgs(0, 1));

            Assert.False(screen.IsDisposed);
            Assert.Equal("Letters ; Contracts ; Forms", Rows("SELECT Category FROM tblComDocumentCategories ORDER BY Category_ID"));
        }
    }
}
