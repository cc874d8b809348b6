using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORNEREN.Common_Code;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace NORNEREN.Components
{
    /// <summary>
    /// Removes the surplus dropdown arrows from the edit boxes and grid columns
    /// of open windows.
    /// </summary>
    public static class DropdownArrows
    {
        /// <summary>
        /// Holds each window that has already been walked, so Watch does not walk it again on every
        /// idle pass; an entry leaves only when that window raises FormClosed.
        /// </summary>
        private static readonly HashSet<Form> done = new HashSet<Form>();
        private static bool watching;

        /// <summary>
        /// Standing guard, started once. Whenever the application goes idle it
        /// fixes every open window that has not been fixed yet.
        /// </summary>
        public static void Watch()
        {
            // Guards against a second Idle handler, which would walk every window twice per idle
            // pass.
            if (watching)
            {
                return;
            }
            watching = true;
            // Idle fires on the UI thread after the message queue empties, so windows opened later
            // are picked up without any call from them.
            System.Windows.Forms.Application.Idle += delegate
            {
                try
                {
                    foreach (Form window in System.Windows.Forms.Application.OpenForms)
                    {
                        // Apply returns at once for windows already in done, so after the first
                        // pass this loop costs one set lookup per window.
                        Apply(window);
                    }
                }
                catch
                {
                    // Never break the application message loop over this.
                }
            };
        }

        /// <summary>
        /// Removes the arrows from one open window, once. The window is
        /// forgotten again when it closes.
        /// </summary>
        public static void Apply(Form window)
        {
            // A disposed window would never raise FormClosed again, so adding it to done would
            // leave it in the set for good.
            if (window == null || window.IsDisposed || done.Contains(window))
            {
                return;
            }
            // A window whose walk throws is not recorded, so the next idle pass tries it again.
            try { Fix(window); }
            catch { return; }
            done.Add(window);
            // Removing on close stops done from keeping closed forms alive and from growing
            // without bound.
            window.FormClosed += delegate { done.Remove(window); };
        }

        /// <summary>
        /// Walks a container's controls: the edit boxes themselves, and the grids,
        /// which carry their buttons in repository items.
        /// </summary>
        public static int Fix(Control parent)
        {
            int removed = 0;
            foreach (Control child in parent.Controls)
            {
                BaseEdit edit = child as BaseEdit;
                if (edit != null)
                {
                    // An edit box can also contain child controls, so the walk still recurses into
                    // it below.
                    removed += Fix(edit.Properties);
                }
                GridControl grid = child as GridControl;
                if (grid != null)
                {
                    removed += FixGrid(grid);
                }
                // Recurses into every child, grids and edit boxes included, so nested panels and
                // tab pages are reached too.
                removed += Fix(child);
            }
            return removed;
        }

        private static int FixGrid(GridControl grid)
        {
            int removed = 0;
            RepositoryItemCollection items = grid.RepositoryItems;
            foreach (RepositoryItem item in items)
            {
                // A shared repository item can also be some column's ColumnEdit, and is then
                // passed to Fix again below; the returned count can therefore include the same
                // item more than once.
                removed += Fix(item);
            }
            foreach (object viewObject in grid.ViewCollection)
            {
                // Views that are not ColumnView have no Columns, so they are skipped.
                ColumnView view = viewObject as ColumnView;
                if (view == null)
                {
                    continue;
                }
                foreach (DevExpress.XtraGrid.Columns.GridColumn column in view.Columns)
                {
                    if (column.ColumnEdit != null)
                    {
                        removed += Fix(column.ColumnEdit);
                    }
                }
            }
            return removed;
        }

        public static int Fix(RepositoryItem item)
        {
            RepositoryItemButtonEdit button = item as RepositoryItemButtonEdit;
            if (button == null)
            {
                return 0;
            }
            List<string> buttons = new List<string>();
            foreach (EditorButton candidate in button.Buttons)
            {
                buttons.Add(candidate.Kind.ToString());
            }
            List<int> surplus = ExtraArrows.In(buttons);
            // Removing from the highest index down keeps the earlier indexes in surplus pointing
            // at the same buttons; removing in rising order would shift them.
            for (int index = surplus.Count - 1; index >= 0; index--)
            {
                button.Buttons.RemoveAt(surplus[index]);
            }
            // This is the count of surplus positions reported by ExtraArrows.In, so it is only the
            // number of buttons removed if those indexes are distinct and in rising order.
            return surplus.Count;
        }
    }
}
