// Tests of the DevExpress WinForms stand-in (stubs/DevExpress.Win): the grid over a DataTable without a screen.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Xunit;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Tests in the "WinForms" collection run one at a time rather than in parallel, as xUnit does
    /// for any tests that share a collection name.
    /// </summary>
    [Collection("WinForms")]
    public class GridViewTests
    {
        /// <summary>
        /// Four orders, added in ID order 1 to 4; the last Qty is DBNull, so sorting and filtering
        /// also meet a missing value.
        /// </summary>
        internal static DataTable Orders()
        {
            DataTable table = new DataTable("Orders");
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Customer", typeof(string));
            table.Columns.Add("Qty", typeof(decimal));
            table.Rows.Add(1, "Acme", 5m);
            table.Rows.Add(2, "Brill", 12.5m);
            table.Rows.Add(3, "Atlas", 1m);
            table.Rows.Add(4, "Crane", DBNull.Value);
            return table;
        }

        /// <summary>
        /// Setting DataSource is what creates the view's columns; the cast expects the grid's main
        /// view to be a GridView.
        /// </summary>
        internal static GridView Bind(GridControl grid, DataTable table)
        {
            grid.DataSource = table;
            return (GridView)grid.MainView;
        }

        [Fact]
        public void SortedRowsGiveHandlesInShownOrderAndWritesLandInTheDataRow()
        {
            DataTable table = Orders();
            GridView view = Bind(new GridControl(), table);
            // There is one column per table column, in the table's order.
            Assert.Equal(new[] { "ID", "Customer", "Qty" }, view.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.FieldName));

            view.Columns["Qty"].SortOrder = ColumnSortOrder.Descending;
            // Row handles 0 to DataRowCount - 1 follow the shown order, not the table's order:
            // 12.5, 5 and 1 descending, with the DBNull row last.
            Assert.Equal(new object[] { 12.5m, 5m, 1m, DBNull.Value }, Enumerable.Range(0, view.DataRowCount).Select(h => view.GetRowCellValue(h, "Qty")));

            int changes = 0;
            view.CellValueChanged += (s, e) => changes++;
            // In that order handle 1 is Acme (5), which is the table's first row.
            view.FocusedRowHandle = 1;
            Assert.Same(table.Rows[0], view.GetFocusedDataRow());
            view.SetFocusedRowCellValue(view.Columns["Customer"], "Acme Ltd");
            // Handle 2 is Atlas (1). The string "7" is stored as the decimal 7 of the Qty column,
            // and each of the two writes raises CellValueChanged once.
            view.SetRowCellValue(2, view.Columns["Qty"], "7");
            Assert.Equal("Acme Ltd", table.Rows[0]["Customer"]);
            Assert.Equal(7m, table.Rows[2]["Qty"]);
            Assert.Equal(2, changes);
            // Atlas now has 7, more than Acme's 5: it moves up and the focus stays on Acme.
            Assert.Equal("Atlas", view.GetRowCellValue(1, "Customer"));
            Assert.Equal("Acme Ltd", view.GetFocusedRowCellValue("Customer"));
        }

        [Fact]
        public void ActiveFilterStringHidesRowsAndRaisesColumnFilterChanged()
        {
            GridView view = Bind(new GridControl(), Orders());
            bool raised = false;
            view.ColumnFilterChanged += delegate { raised = true; };

            // Traced: Acme matches A% with 5 > 2, and Atlas matches A% through ID 3 though its Qty
            // is 1. Brill and Crane fail the LIKE, and with no sort the two matches stay in table
            // order.
            view.ActiveFilterString = "[Customer] LIKE 'A%' AND ([Qty] > 2 OR [ID] = 3)";
            Assert.True(raised);
            Assert.Equal(new object[] { "Acme", "Atlas" }, Enumerable.Range(0, view.DataRowCount).Select(h => view.GetRowCellValue(h, "Customer")));

            // This leaves Brill and Atlas: Acme is excluded by name and Crane by its null Qty.
            view.ActiveFilterString = "[Customer] <> 'Acme' AND [Qty] IS NOT NULL";
            Assert.Equal(2, view.DataRowCount);
            // An empty string clears the filter, so all four rows are back.
            view.ActiveFilterString = "";
            Assert.Equal(4, view.DataRowCount);
            // ThrowsAny accepts FormatException or any subclass for the incomplete expression.
            Assert.ThrowsAny<FormatException>(() => view.ActiveFilterString = "[Qty] >");
        }

        [Fact]
        public void AddNewRowRaisesInitNewRowAndUpdateCurrentRowAddsTheRow()
        {
            DataTable table = Orders();
            GridView view = Bind(new GridControl(), table);
            // The handler puts ID 99 into the new row as soon as it is created, through the same
            // handle the test then writes to.
            view.InitNewRow += (s, e) => view.SetRowCellValue(e.RowHandle, view.Columns["ID"], 99);

            view.AddNewRow();
            Assert.Equal(GridControl.NewItemRowHandle, view.FocusedRowHandle);
            view.SetRowCellValue(GridControl.NewItemRowHandle, view.Columns["Customer"], "Delta");
            // Values on the new-item row stay out of the table until UpdateCurrentRow commits
            // them.
            Assert.Equal(4, table.Rows.Count);
            Assert.True(view.UpdateCurrentRow());

            Assert.Equal(5, table.Rows.Count);
            Assert.Equal(99, table.Rows[4]["ID"]);
            // After the commit the focus is on the added row, now the table's fifth.
            Assert.Equal("Delta", view.GetFocusedRowCellValue("Customer"));
        }

        [Fact]
        public void RowCellStyleAppearanceIsWhatTheViewInfoReports()
        {
            GridView view = Bind(new GridControl(), Orders());
            // White is the background every cell has unless RowCellStyle changes it.
            view.Appearance.Row.BackColor = Color.White;
            view.RowCellStyle += (s, e) =>
            {
                object qty = view.GetRowCellValue(e.RowHandle, "Qty");
                // Only the Qty cell of a row whose Qty is a decimal above 10 turns red; the DBNull
                // row fails the type test before the cast.
                if (e.Column.FieldName == "Qty" && qty is decimal && (decimal)qty > 10m) e.Appearance.BackColor = Color.Red;
            };
            GridViewInfo info = (GridViewInfo)view.GetViewInfo();

            // With no sort, handle 1 is Brill (12.5): its Qty cell is red and its Customer cell
            // stays white. Acme's Qty of 5 at handle 0 also stays white.
            Assert.Equal(Color.Red, info.GetGridCellInfo(1, view.Columns["Qty"]).Appearance.BackColor);
            Assert.Equal(Color.White, info.GetGridCellInfo(1, view.Columns["Customer"]).Appearance.BackColor);
            Assert.Equal(Color.White, info.GetGridCellInfo(0, view.Columns["Qty"]).Appearance.BackColor);
        }

        [Fact]
        public void LayoutRoundTripRestoresVisibilityOrderAndWidth()
        {
            GridView view = Bind(new GridControl(), Orders());
            view.Columns["ID"].Visible = false;
            view.Columns["Qty"].VisibleIndex = 0;
            view.Columns["Customer"].Width = 140;
            MemoryStream saved = new MemoryStream();
            // The saved layout has ID hidden, Qty first and Customer 140 wide; the next steps
            // change all three, so the restore must undo them.
            view.SaveLayoutToStream(saved, OptionsLayoutBase.FullLayout);

            view.Columns["ID"].Visible = true;
            view.Columns["Customer"].Width = 60;
            view.Columns["Customer"].VisibleIndex = 0;
            // The stream must be rewound, since saving left its position at the end.
            saved.Position = 0;
            view.RestoreLayoutFromStream(saved, OptionsLayoutBase.FullLayout);

            // ID is hidden again and Qty is back in front of Customer.
            Assert.Equal(new[] { "Qty", "Customer" }, view.VisibleColumns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.FieldName));
            Assert.Equal(140, view.Columns["Customer"].Width);
        }
    }
}
