// Grids of the program's screens (BoundDataGridView) under Mono, driven from the shell's
// menus on a company database as the user drives them: the Delete key on a pro forma line, a personnel permission
// chosen in its combo, and Insert in the empty line grid of a pro forma.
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
    /// <summary>
    /// Drives the program's screens under Mono as a user would, using real menu clicks, key presses
    /// and combo picks on a fresh company database, then checks both the grid and the stored rows.
    /// The constructor seeds the database: a logged-in person, VAT code 1 and a customer company
    /// whose default VAT code is 1. Each test then builds its own records and opens one screen
    /// through Open, which creates the shell and keeps it in a field so that Dispose can tear down
    /// the shell and its MDI children. Dispose also restores the XPO connection string taken before
    /// setup.
    /// </summary>
    [Collection("Database")]
    public class MonoGridDataLossTests : IDisposable
    {
        /// <summary>
        /// This field initializer runs before the constructor body, so it captures the connection
        /// string as it was before NewCompany ran. Dispose puts it back.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// This is the id of the customer company. Each pro forma points at it for its company, its
        /// invoice-to and its deliver-to, and its default VAT code of 1 is what a new line is
        /// expected to take.
        /// </summary>
        private readonly int company;
        /// <summary>
        /// This stays null until Open runs, which is why Dispose checks it before tearing anything
        /// down.
        /// </summary>
        private frmShell shell;

        public MonoGridDataLossTests(SqlServerFixture server)
        {
            NewCompany(server, 1);
            // The shell reads the current user from this static field, which holds the person's id
            // as text. The permission test later reads it back as a number.
            frmShell.User_ID = Person("Sally", "Sales", true).ToString();
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Account_Active, Default_Vat_Code) VALUES ('Beta plc', '2 Low Rd', 1, 1)");
        }

        public void Dispose()
        {
            if (shell != null)
            {
                // The MDI children are disposed one by one before the shell itself.
                foreach (Form child in shell.MdiChildren)
                {
                    child.Dispose();
                }
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        private int ProForma()
        {
            // The company id is the single parameter and fills all three company columns. The pro
            // forma is left unauthorised.
            return Id("INSERT INTO tblProFormaHeaders (PO_No, PF_Date, PF_Company, PFTo_Type, PFTo_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, PF_Authorised) "
                + "VALUES ('PF-1', '2024-05-02', @p0, 'Company', @p0, 'Company', @p0, 'GBP', 1, 0)", company);
        }

        private Form Open(string menu, string item, Func<Form, bool> ready)
        {
            shell = new frmShell();
            shell.Show();
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick();
            // This first waits for an MDI child to appear whose caller-given condition holds, such
            // as the record number box showing the expected id.
            Pump(() => shell.MdiChildren.Length > 0 && ready(shell.MdiChildren[0]));
            // The condition is never true, so this call only lets the screen settle for 300 ms.
            Pump(() => false, 300);
            // Single makes the test fail if the menu click opened more than one child window.
            return shell.MdiChildren.Single();
        }

        // The user presses a key in the grid: Mono hands it to the grid's OnKeyDown (KeyDown, then the grid's own keys)
        // and OnKeyUp (KeyUp).
        private static void Press(DataGridView grid, Keys key)
        {
            foreach (string step in new[] { "OnKeyDown", "OnKeyUp" })
            {
                // GetMethod on Control finds the protected virtual method, and Invoke dispatches
                // it virtually, so the grid's own override runs.
                typeof(Control).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(key) });
            }
            // Messages that the key handlers posted are processed before the caller makes its
            // asserts.
            Application.DoEvents();
        }

        // A line picked by its row header and deleted with the Delete key goes from the database too.
        [Fact]
        public void DeleteKeyOnAProFormaLineDeletesItsStoredLine()
        {
            int pf = ProForma();
            // Two lines are stored, so row 1 of the grid is the PLATE-2 line, numbered 2.
            Sql("INSERT INTO tblProFormaDetails (PF_ID, Line_No, Product_Code, Description, Qty, Base_Price, Unit_Price, Discount, Net_Price, VAT_Code, VAT_Amount, Gross_Value) "
                + "VALUES (@p0, 1, 'BRKT-1', 'Bracket', 3, 5, 5, 0, 15, 1, 3, 18), (@p0, 2, 'PLATE-2', 'Plate', 4, 20, 20, 0, 80, 1, 16, 96)", pf);
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = Open("sellingToolStripMenuItem", "proFormasToolStripMenuItem", f => Field<TextBox>(f, "txtProFormaNo").Text == pf.ToString());
                DataGridView lines = Field<DataGridView>(screen, "dgvLineItems");
                lines.Focus();
                lines.CurrentCell = lines.Rows[1].Cells["itemsProductCode"];
                // Setting CurrentCell can leave a cell selected. Clearing the selection first
                // means only row 1 is selected when Delete is pressed.
                lines.ClearSelection();
                lines.Rows[1].Selected = true;
                Press(lines, Keys.Delete);

                Assert.Equal(new[] { "BRKT-1" }, lines.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["itemsProductCode"].Value)));
                // No dialog was shown and closed while the key was handled.
                Assert.Empty(watch.Closed);
            }
            Assert.Equal("BRKT-1", Sql("SELECT Product_Code FROM tblProFormaDetails WHERE PF_ID = @p0", pf));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProFormaDetails")));
        }

        // Enabled chosen in a permission's Setting combo is stored as E and shown as Enabled.
        [Fact]
        public void APermissionChosenInItsComboIsStoredAsItsCode()
        {
            int sally = Convert.ToInt32(frmShell.User_ID);
            // This adds the permission for the personnel screen's permission grid. The row below
            // grants it to the user with the value E.
            int editing = Id("INSERT INTO tblPermissions (Object_Name, Object_Map, Global_Value) VALUES ('dgvPermissions', 'frmDirectoryPersonnel', 'D')");
            Sql("INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) VALUES (@p0, @p1, 'E')", editing, sally);
            using (new DialogWatch(f => f.Text == "Search Personnel" ? "Select" : null))
            {
                Form screen = Open("directoryToolStripMenuItem", "personnelToolStripMenuItem", f => Field<TextBox>(f, "txtPersonnelNo").Text != "");
                DataGridView grid = Field<DataGridView>(screen, "dgvPermissions");
                Control page = grid.Parent;
                // The walk goes up from the grid to the TabPage that holds it, so that page can be
                // brought to the front before the grid is edited.
                while (!(page is TabPage))
                {
                    page = page.Parent;
                }
                ((TabControl)page.Parent).SelectedTab = (TabPage)page;
                // The row is found by the Object_Name it shows, not by its position in the grid.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["Object_Name"].Value) == "tpBank");
                int permission = Convert.ToInt32(row.Cells["Permission_ID"].Value);

                grid.CurrentCell = row.Cells["Setting"];
                grid.BeginEdit(true);
                ComboBox list = (ComboBox)grid.EditingControl;
                list.SelectedIndex = list.FindStringExact("Enabled");
                // EndEdit commits the combo's pick, and the asserts expect the stored code to be
                // written straight away.
                grid.EndEdit();

                Assert.Equal("E", Sql("SELECT Permission_Value FROM tblPersonnelPermissions WHERE Personnel_ID = @p0 AND Permission_ID = @p1", sally, permission));
                Assert.Equal("Enabled", row.Cells["Setting"].FormattedValue);
            }
        }

        // Insert in the empty line grid of a pro forma gives the new line its number, the company's VAT code and a
        // quantity of 1, and the line is saved with them.
        [Fact]
        public void InsertInTheEmptyLineGridOfAProFormaAddsANumberedLine()
        {
            int pf = ProForma();
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = Open("sellingToolStripMenuItem", "proFormasToolStripMenuItem", f => Field<TextBox>(f, "txtProFormaNo").Text == pf.ToString());
                DataGridView lines = Field<DataGridView>(screen, "dgvLineItems");
                lines.Focus();
                Press(lines, Keys.Insert);

                Assert.Empty(watch.Closed);
                DataGridViewRow line = lines.Rows.Cast<DataGridViewRow>().Single();
                // The expected line is number 1, with VAT code 1 taken from the company's default
                // and a quantity of 1.
                Assert.Equal("1|1|1", string.Join("|", new[] { "itemsItemNo", "itemsVATCode", "itemsQty" }.Select(c => Convert.ToString(line.Cells[c].Value))));
                CallOn(screen, "saveRecord");
            }
            Assert.Equal("1|1|1", Sql("SELECT CAST(Line_No AS nvarchar) + '|' + CAST(VAT_Code AS nvarchar) + '|' + CAST(Qty AS nvarchar) FROM tblProFormaDetails WHERE PF_ID = @p0", pf));
        }

        // A group typed into the new row of Manage Groups and left with Up, then another left with
        // Enter, are both stored.
        [Fact]
        public void GroupsTypedIntoManageGroupsAreStored()
        {
            Sql("INSERT INTO tblPersonnelGroups (Group_Name, Group_Description) VALUES ('Office', '')");
            Exception failed = null;
            // The Personnel Groups dialog is driven from inside the watch's callback. Its
            // exception is kept in failed and checked after the dialog has been answered with
            // Close.
            using (new DialogWatch(f =>
            {
                if (f.Text == "Search Personnel") return "Select";
                if (f.Text != "Personnel Groups") return null;
                try
                {
                    DataGridView grid = Field<DataGridView>(f, "dgvGroups");
                    grid.Focus();
                    foreach (var typed in new[] { Tuple.Create("Welders", Keys.Up), Tuple.Create("Fitters", Keys.Enter) })
                    {
                        // Each group name is typed into the grid's new row, which sits below the
                        // existing Office row.
                        grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["Group_Name"];
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = typed.Item1;
                        Press(grid, typed.Item2);
                    }
                }
                catch (Exception e)
                {
                    failed = e;
                }
                return "Close";
            }))
            {
                Form screen = Open("directoryToolStripMenuItem", "personnelToolStripMenuItem", f => Field<TextBox>(f, "txtPersonnelNo").Text != "");
                Field<Button>(screen, "btnManageGroups").PerformClick();
            }
            Assert.Null(failed);
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPersonnelGroups WHERE Group_Name IN ('Welders', 'Fitters')")));
        }
    }
}
