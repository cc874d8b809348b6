// Screens of the Accounting menu, opened from the shell's menus on a company database: cost centres,
// VAT codes, analysis codes (also the picker other screens open with a category filter).
using System;
using System.ComponentModel;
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
    /// <summary>
    /// Runs one at a time with the other database tests and receives the shared SqlServerFixture.
    /// </summary>
    [Collection("Database")]
    public class AccountingScreenTests : IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so this keeps the XPO connection
        /// string from before NewCompany; Dispose puts it back.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// Set by Open, and null for tests that build a picker themselves, which is why Dispose
        /// checks it.
        /// </summary>
        private frmShell shell;

        /// <summary>
        /// Each test starts on a new company database seeded with three cost centres, three VAT
        /// codes and four analysis codes. One cost centre and one analysis code have a NULL
        /// description, and the analysis codes are inserted out of code order.
        /// </summary>
        public AccountingScreenTests(SqlServerFixture server)
        {
            NewCompany(server, 1);
            Sql("INSERT INTO tblCostCentres (CC_Code, Description) VALUES ('PRD', 'Production'), ('ADM', 'Administration'), ('NUL', NULL)");
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard'), (2, 5, 'Reduced'), (3, 0, 'Zero')");
            Sql("INSERT INTO tblAnalysisCodes (Analysis_Code, Description, Category) VALUES ('PP02', 'Tooling', 'PP'), ('FA01', 'Vehicles', 'FA'), "
                + "('PP01', 'Raw material', 'PP'), ('CS01', NULL, 'COS')");
        }

        /// <summary>
        /// xUnit calls this after each test, so the shell does not outlive the test and the next
        /// test starts from the earlier connection string.
        /// </summary>
        public void Dispose()
        {
            if (shell != null)
            {
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        // Opens the screen the way the shell's menu item does and lets it load.
        private T Open<T>(string item) where T : Form
        {
            shell = new frmShell();
            shell.Show();
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items["accountingToolStripMenuItem"]).DropDownItems[item]).PerformClick();
            // The click only starts the screen, so Pump gives it time to load before the MDI child
            // is taken.
            Pump();
            // Single fails unless the menu item opened exactly one MDI child.
            return (T)shell.MdiChildren.Single();
        }

        /// <summary>
        /// Keeps handling window messages for about 200 milliseconds, with 20 ms sleeps, so work
        /// queued by the click and by the screen's load runs before the test looks.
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
        /// Single fails unless the screen has exactly one DataGridView among its direct controls;
        /// grids nested in panels are not searched.
        /// </summary>
        private static DataGridView Grid(Form screen)
        {
            return screen.Controls.OfType<DataGridView>().Single();
        }

        /// <summary>
        /// Gives one string per data row, skipping the new-row line, with the named cells joined by
        /// "/". A null value becomes "", so the NULL cost centre reads "NUL/".
        /// </summary>
        private static string[] Shown(DataGridView grid, params string[] columns)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join("/", columns.Select(c => Convert.ToString(r.Cells[c].Value)))).ToArray();
        }

        /// <summary>
        /// Finds the non-public instance method that takes exactly the argument's runtime type and
        /// calls it, which lets the tests raise the grid's protected handlers directly.
        /// </summary>
        private static void Protected(DataGridView grid, string method, object args)
        {
            typeof(DataGridView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(grid, new[] { args });
        }

        private static void DoubleClick(DataGridView grid, int row)
        {
            // Uses column 0 of the given row, standing for a double-click anywhere in that row.
            Protected(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, row));
        }

        // Mono's grid does not raise CellDoubleClick for its header row, so the screen's handler is called as Windows calls it.
        private static void HeaderDoubleClick(Form screen)
        {
            // Row index -1 is the header row; both the cost centre screen and the analysis code
            // screen have a handler by this name.
            screen.GetType().GetMethod("dgvNominalAccounts_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(screen, new object[] { Grid(screen), new DataGridViewCellEventArgs(0, -1) });
        }

        // The user presses a key in the grid: Mono's OnKeyDown raises KeyDown and then lets the grid handle the key (Enter
        // moves down a row, but not from the last), then KeyUp reaches the screen.
        private static void Press(DataGridView grid, Keys key)
        {
            // OnKeyDown and then OnKeyUp, in the order a real key press reaches them.
            Protected(grid, "OnKeyDown", new KeyEventArgs(key));
            Protected(grid, "OnKeyUp", new KeyEventArgs(key));
        }

        private static string[] VatRows()
        {
            // Reads straight from the database, ordered by No, with the invariant culture so a
            // rate prints as 7.5 whatever the machine's culture.
            return Session.DefaultSession.ExecuteQuery("SELECT No, Rate, Description FROM tblVATCodes ORDER BY No").ResultSet[0].Rows
                .Select(r => string.Join("/", r.Values.Select(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)))).ToArray();
        }

        // ------------------------------------------------------------------ cost centres

        [Fact]
        public void CostCentresListsEveryCostCentre()
        {
            frmCostCentres screen = Open<frmCostCentres>("costCentresToolStripMenuItem");

            // Rows appear in insert order, and the NULL description shows as an empty cell.
            Assert.Equal(new[] { "PRD/Production", "ADM/Administration", "NUL/" }, Shown(Grid(screen), "CC_Code", "CC_Description"));
        }

        [Fact]
        public void CostCentresPicksTheDoubleClickedRowAndCloses()
        {
            frmCostCentres screen = Open<frmCostCentres>("costCentresToolStripMenuItem");

            // Row 1 is ADM.
            DoubleClick(Grid(screen), 1);

            Assert.Equal("ADM", screen.ccCode);
            Assert.Equal("Administration", screen.description);
            // A pick closes the screen, which leaves it disposed.
            Assert.True(screen.IsDisposed);
        }

        [Fact]
        public void CostCentresTypeAheadFindsARowAndEnterPicksIt()
        {
            frmCostCentres screen = Open<frmCostCentres>("costCentresToolStripMenuItem");
            DataGridView grid = Grid(screen);

            // A moves to ADM at row 1; Back drops that letter, so P alone then finds PRD at row 0.
            Press(grid, Keys.A);
            Assert.Equal(1, grid.CurrentCell.RowIndex);
            Press(grid, Keys.Back);
            Press(grid, Keys.P);
            Assert.Equal(0, grid.CurrentCell.RowIndex);
            // Enter moves the grid down to row 1 before KeyUp reaches the screen, yet the row
            // where Enter was pressed, PRD, is the one expected.
            Press(grid, Keys.Return);

            Assert.Equal("PRD", screen.ccCode);
            Assert.Equal("Production", screen.description);
            Assert.True(screen.IsDisposed);
        }

        // Enter on the last row, where the grid does not move down, picks that row and not the one above.
        [Fact]
        public void CostCentresEnterOnTheLastRowPicksIt()
        {
            frmCostCentres screen = Open<frmCostCentres>("costCentresToolStripMenuItem");
            DataGridView grid = Grid(screen);
            // Row 2, NUL, is the last cost centre.
            grid.CurrentCell = grid.Rows[2].Cells["CC_Code"];

            Press(grid, Keys.Return);

            Assert.Equal("NUL", screen.ccCode);
            Assert.True(screen.IsDisposed);
        }

        [Fact]
        public void CostCentresPickWithoutDescriptionKeepsItEmptyAndAHeaderDoubleClickPicksNothing()
        {
            frmCostCentres screen = Open<frmCostCentres>("costCentresToolStripMenuItem");

            // A header double-click must leave the screen open with no code picked.
            HeaderDoubleClick(screen);
            Assert.False(screen.IsDisposed);
            Assert.Equal("", screen.ccCode);

            DoubleClick(Grid(screen), 2);
            Assert.Equal("NUL", screen.ccCode);
            // The NULL description comes back as "" rather than null.
            Assert.Equal("", screen.description);
        }

        // ------------------------------------------------------------------ VAT codes

        [Fact]
        public void VatCodesAreEditedAddedAndDeletedInTheGridAndSavedOnClose()
        {
            frmVATCodes screen = Open<frmVATCodes>("vatCodesToolStripMenuItem");
            DataGridView grid = Grid(screen);
            // Before any change the grid shows the three codes in number order.
            Assert.Equal(new[] { "1/20/Standard", "2/5/Reduced", "3/0/Zero" }, Shown(grid, "No", "Rate", "Description"));

            // The rate of code 2 is typed into the editing control and committed by EndEdit.
            grid.CurrentCell = grid.Rows[1].Cells["Rate"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "7.5";
            grid.EndEdit();
            // Code 1 is selected and deleted through the grid's own Delete key handling.
            grid.CurrentCell = grid.Rows[0].Cells["No"];
            grid.Rows[0].Selected = true;
            Protected(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Delete));
            IBindingList codes = (IBindingList)grid.DataSource;
            // AddNew and then EndNew on the bound list commit a new item as the grid's new-row
            // line would, without any typing.
            Database_Objects.tblVATCodes added = (Database_Objects.tblVATCodes)codes.AddNew();
            added.No = 4;
            added.Rate = 17.5;
            added.Description = "Special";
            ((ICancelAddNew)codes).EndNew(codes.IndexOf(added));
            // The rate typed in the grid is stored as its edit ends, as XPO's objects save themselves; the row added
            // in code waits for the save on close.
            Assert.Equal(new[] { "2/7.5/Reduced", "3/0/Zero" }, VatRows());

            screen.Close();

            // Closing saves the row added in code, so all three remaining codes are now stored.
            Assert.Equal(new[] { "2/7.5/Reduced", "3/0/Zero", "4/17.5/Special" }, VatRows());
        }

        // A row typed into the grid's new-row line, Tab from cell to cell, is saved as typed on close.
        [Fact]
        public void VatCodeTypedIntoTheNewRowLineIsSavedAsTyped()
        {
            frmVATCodes screen = Open<frmVATCodes>("vatCodesToolStripMenuItem");
            DataGridView grid = Grid(screen);
            // NewRowIndex is the grid's empty line for a new row; typing there starts a new item.
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["No"];
            // Each value goes into the current cell, and Tab commits it and moves right: No 4,
            // Rate 17.5, Description Special.
            foreach (string typed in new[] { "4", "17.5", "Special" })
            {
                grid.BeginEdit(true);
                grid.EditingControl.Text = typed;
                Protected(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Tab));
            }
            // Enter ends the row so that the close can save it.
            Press(grid, Keys.Return);

            screen.Close();

            Assert.Equal(new[] { "1/20/Standard", "2/5/Reduced", "3/0/Zero", "4/17.5/Special" }, VatRows());
        }

        // Escape in the new-row line, whose value was typed but not committed, drops the collection's new item, so
        // no blank code is left in the grid or saved on close.
        [Fact]
        public void VatCodeTypedIntoTheNewRowLineAndEscapedIsDropped()
        {
            frmVATCodes screen = Open<frmVATCodes>("vatCodesToolStripMenuItem");
            DataGridView grid = Grid(screen);
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["No"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "4";
            // Escape is sent through the grid's dialog key handling, the way an Escape the editor
            // does not handle reaches it.
            CallOn(grid, "ProcessDialogKey", Keys.Escape);

            Assert.Equal(new[] { "1/20/Standard", "2/5/Reduced", "3/0/Zero" }, Shown(grid, "No", "Rate", "Description"));
            // The current cell stays on the new-row line after the cancel.
            Assert.Equal(grid.NewRowIndex, grid.CurrentCell.RowIndex);
            screen.Close();
            Assert.Equal(new[] { "1/20/Standard", "2/5/Reduced", "3/0/Zero" }, VatRows());
        }

        [Fact]
        public void VatCodesThatCannotBeSavedAreReportedAndTheScreenStillCloses()
        {
            frmVATCodes screen = Open<frmVATCodes>("vatCodesToolStripMenuItem");
            IBindingList codes = (IBindingList)Grid(screen).DataSource;
            Database_Objects.tblVATCodes added = (Database_Objects.tblVATCodes)codes.AddNew();
            // Code 2 already exists and no rate is set, so the save on close cannot succeed.
            added.No = 2;
            added.Description = "Duplicate";
            ((ICancelAddNew)codes).EndNew(codes.IndexOf(added));

            using (DialogWatch watch = new DialogWatch())
            {
                // The error dialog shown during Close is recorded by the watch, and Single expects
                // exactly one dialog.
                screen.Close();
                Assert.StartsWith("Unable to save changes!", watch.Closed.Single().Words);
            }

            Assert.True(screen.IsDisposed);
            // Nothing from the failed save reaches the database, and the three seeded codes are
            // unchanged.
            Assert.Equal(new[] { "1/20/Standard", "2/5/Reduced", "3/0/Zero" }, VatRows());
        }

        // ------------------------------------------------------------------ analysis codes

        [Fact]
        public void AnalysisCodesListsEveryCodeSortedByCode()
        {
            frmAnalysisCodes screen = Open<frmAnalysisCodes>("analysisCodesToolStripMenuItem");

            // The rows are sorted by code although they were inserted as PP02, FA01, PP01, CS01;
            // CS01's NULL description reads as empty.
            Assert.Equal(new[] { "CS01/", "FA01/Vehicles", "PP01/Raw material", "PP02/Tooling" }, Shown(Grid(screen), "Analysis_Code", "acDescription"));
        }

        [Fact]
        public void AnalysisCodesPicksTheDoubleClickedRowAndCloses()
        {
            frmAnalysisCodes screen = Open<frmAnalysisCodes>("analysisCodesToolStripMenuItem");

            // Row 2 in code order is PP01.
            DoubleClick(Grid(screen), 2);

            // On this screen the picked code is stored in nominalID.
            Assert.Equal("PP01", screen.nominalID);
            Assert.Equal("Raw material", screen.description);
            Assert.True(screen.IsDisposed);
        }

        [Theory]
        [InlineData("Category='PP'", "PP01/Raw material,PP02/Tooling")]
        [InlineData("Category = 'COS'", "CS01/")]
        [InlineData("Category='FA'", "FA01/Vehicles")]
        public void AnalysisCodesPickerShowsOnlyTheCallersCategory(string filter, string expected)
        {
            // The picker is built directly, with an empty type and no shell, and xpoFilterString
            // is set before Show. The COS case shows that spaces around = are accepted.
            using (frmAnalysisCodes picker = new frmAnalysisCodes(""))
            {
                picker.xpoFilterString = filter;
                picker.Show();

                Assert.Equal(expected.Split(','), Shown(Grid(picker), "Analysis_Code", "acDescription"));
            }
        }

        [Fact]
        public void AnalysisCodesPickerShowsOnlyTheTypeItIsOpenedWith()
        {
            // Opened with the type "PP" and no filter string, the picker shows only the PP codes.
            using (frmAnalysisCodes picker = new frmAnalysisCodes("PP"))
            {
                picker.Show();

                Assert.Equal(new[] { "PP01/Raw material", "PP02/Tooling" }, Shown(Grid(picker), "Analysis_Code", "acDescription"));
            }
        }

        [Fact]
        public void AnalysisCodesEnterPicksTheRowAndAHeaderDoubleClickPicksNothing()
        {
            frmAnalysisCodes screen = Open<frmAnalysisCodes>("analysisCodesToolStripMenuItem");
            DataGridView grid = Grid(screen);

            // A header double-click must leave the screen open with nothing picked.
            HeaderDoubleClick(screen);
            Assert.False(screen.IsDisposed);
            Assert.Equal("", screen.nominalID);

            // Row 0 is CS01, whose NULL description is expected as "".
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Press(grid, Keys.Return);
            Assert.Equal("CS01", screen.nominalID);
            Assert.Equal("", screen.description);
            Assert.True(screen.IsDisposed);
        }

        // Enter on the last row, where the grid does not move down, picks that row and not the one above.
        [Fact]
        public void AnalysisCodesEnterOnTheLastRowPicksIt()
        {
            frmAnalysisCodes screen = Open<frmAnalysisCodes>("analysisCodesToolStripMenuItem");
            DataGridView grid = Grid(screen);
            // Row 3, PP02, is the last analysis code.
            grid.CurrentCell = grid.Rows[3].Cells[0];

            Press(grid, Keys.Return);

            Assert.Equal("PP02", screen.nominalID);
            Assert.Equal("Tooling", screen.description);
        }
    }
}
