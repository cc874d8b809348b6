using DevExpress.XtraGrid.Columns;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Missing class written from its caller, XtraGridMenuAdjustments: the column and the pinning style a
    /// "Fixed None/Left/Right" menu item carries in its Tag to the shared click handler.
    /// </summary>
    class MenuInfo
    {
        public MenuInfo(GridColumn column, FixedStyle style)
        {
            Column = column;
            Style = style;
        }

        public GridColumn Column { get; }
        public FixedStyle Style { get; }
    }
}
