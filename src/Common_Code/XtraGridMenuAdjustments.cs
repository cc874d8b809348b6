/*
 * Adds three check items to a grid column's header popup menu that pin the column to no side, the
 * left or the right. Each item stores its column and target style in its Tag, and the shared click
 * handler reads that Tag back to set the column's Fixed value.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;

namespace NORNEREN.Common_Code
{
    class XtraGridMenuAdjustments 
    {
        public void createFixedMenuItems(PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Column)
            {
                DevExpress.XtraGrid.Menu.GridViewColumnMenu menu = e.Menu as DevExpress.XtraGrid.Menu.GridViewColumnMenu;
                if (menu.Column != null)
                {
                    menu.Items.Add(CreateCheckItem("Fixed None", menu.Column, FixedStyle.None));
                    menu.Items.Add(CreateCheckItem("Fixed Left", menu.Column, FixedStyle.Left));
                    menu.Items.Add(CreateCheckItem("Fixed Right", menu.Column, FixedStyle.Right));
                }
            }
        }

        private DXMenuCheckItem CreateCheckItem(string caption, GridColumn column, FixedStyle style)
        {
            // The item appears checked only when its style equals the column's current Fixed
            // value, so exactly one of the three is checked.
            return new DXMenuCheckItem(caption, column.Fixed == style, null, new EventHandler(OnFixedClick)) { Tag = new MenuInfo(column, style) };
        }
        private void OnFixedClick(object sender, EventArgs e)
        {
            MenuInfo info = (sender as DXMenuItem).Tag as MenuInfo;
            // An item whose Tag is not a MenuInfo leaves the column unchanged.
            if (info == null) return;
            info.Column.Fixed = info.Style;
        }
    }
}
