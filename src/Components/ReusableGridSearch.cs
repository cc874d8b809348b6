using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NORNEREN.Common_Code;
using NORNEREN.CommonCode;

namespace NORNEREN.Components
{
    /// <summary>
    /// A search box over a grid whose rows come from the database. What is typed becomes a parameterised
    /// WHERE clause (never text joined into SQL): every word must match; a plain word matches any free-text
    /// column (or a numeric column exactly when the word is a number); "name:value" searches one column (by
    /// its key or an alias), where a date column takes a date, a "from-to" range or "&lt;"/"&gt;" a date. The
    /// screen's BaseFilter is ANDed in. The screen's LoadRecords runs the SELECT; with nothing typed it is asked
    /// for the first InitialLimit rows only, and CountFrom gives the total shown beside the box.
    /// </summary>
    public class ReusableGridSearch
    {
        private readonly GridView view;
        private readonly GridControl grid;
        private readonly DataTable table;
        private TextBox txtSearch;
        private Label lblCount;
        private Timer pollTimer;

        public string ListName { get; set; } = "records";
        public Dictionary<string, SearchableColumn> Columns { get; set; } = new Dictionary<string, SearchableColumn>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string[]> Aliases { get; set; } = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The screen's own condition (may add parameters); "" for none.</summary>
        public Func<List<SqlParameter>, string> BaseFilter { get; set; }
        /// <summary>Runs the SELECT: WHERE clause, its parameters, and a TOP limit (0 = all rows).</summary>
        public Action<string, SqlParameter[], int> LoadRecords { get; set; }
        /// <summary>FROM part (tables and joins) for counting every row the search could show.</summary>
        public string CountFrom { get; set; }
        /// <summary>0 searches as the user types; more waits that many milliseconds after the last key.</summary>
        public int PollIntervalMs { get; set; } = 0;
        public bool AllowExport { get; set; } = true;
        public int InitialLimit { get; set; } = 500;

        public ReusableGridSearch(GridView view, GridControl grid, DataTable table)
        {
            this.view = view;
            this.grid = grid;
            this.table = table;
        }

        /// <summary>Puts the search box (and the row count) into the panel.</summary>
        public void Attach(Panel host)
        {
            txtSearch = new TextBox() { Dock = DockStyle.Fill };
            lblCount = new Label() { Dock = DockStyle.Right, Width = 220, TextAlign = System.Drawing.ContentAlignment.MiddleRight };
            var caption = new Label() { Dock = DockStyle.Left, Width = 55, Text = "Search:", TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            host.Controls.Add(txtSearch);
            host.Controls.Add(lblCount);
            host.Controls.Add(caption);
            txtSearch.TextChanged += delegate
            {
                if (PollIntervalMs <= 0)
                {
                    Reload();
                    return;
                }
                if (pollTimer == null)
                {
                    pollTimer = new Timer();
                    pollTimer.Tick += delegate
                    {
                        pollTimer.Stop();
                        Reload();
                    };
                }
                pollTimer.Stop();
                pollTimer.Interval = PollIntervalMs;
                pollTimer.Start();
            };
            txtSearch.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    Reload();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    txtSearch.Text = "";
                }
            };
        }

        /// <summary>Adds "Export to Excel / CSV" of the list to the grid's right-click menu (when export is allowed).</summary>
        public void AddExportMenu(ContextMenuStrip menu)
        {
            if (!AllowExport || menu == null)
            {
                return;
            }
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("Export to Excel", null, delegate { GridExport.ToExcel(grid, ListName); });
            menu.Items.Add("Export to CSV", null, delegate { GridExport.ToCsv(grid, ListName); });
        }

        public void FocusSearchBox()
        {
            if (txtSearch != null)
            {
                txtSearch.Focus();
            }
        }

        /// <summary>Runs the search again with what is typed and the screen's current filter.</summary>
        public void Reload()
        {
            if (LoadRecords == null)
            {
                return;
            }
            string typed = txtSearch == null ? "" : txtSearch.Text;
            var args = new List<SqlParameter>();
            string where = BuildWhere(typed, args);
            int limit = typed.Trim() == "" ? InitialLimit : 0;
            LoadRecords(where, args.ToArray(), limit);
            ShowCount(where, args, limit);
        }

        private void ShowCount(string where, List<SqlParameter> args, int limit)
        {
            if (lblCount == null)
            {
                return;
            }
            int shown = table.Rows.Count;
            string text = shown + " " + ListName;
            if (limit > 0 && shown >= limit && !string.IsNullOrWhiteSpace(CountFrom))
            {
                var copies = new List<SqlParameter>();
                foreach (SqlParameter p in args)
                {
                    copies.Add(new SqlParameter(p.ParameterName, p.Value));
                }
                try
                {
                    object total = Common.executeScalar("SELECT COUNT(*) FROM " + CountFrom + " WHERE " + where, copies.ToArray());
                    text = "first " + shown + " of " + Convert.ToString(total) + " " + ListName;
                }
                catch (SqlException)
                {
                    text = "first " + shown + " " + ListName;
                }
            }
            lblCount.Text = text;
        }

        /// <summary>The WHERE clause (without "WHERE") for the typed text, adding its parameters to args.</summary>
        public string BuildWhere(string typed, List<SqlParameter> args)
        {
            var conditions = new List<string>();
            string baseFilter = BaseFilter == null ? "" : BaseFilter(args);
            if (!string.IsNullOrWhiteSpace(baseFilter))
            {
                conditions.Add("(" + baseFilter.Trim() + ")");
            }
            foreach (string term in Terms(typed))
            {
                string condition = TermCondition(term, args);
                if (condition != null)
                {
                    conditions.Add(condition);
                }
            }
            return conditions.Count == 0 ? "1 = 1" : string.Join(" AND ", conditions);
        }

        private string TermCondition(string term, List<SqlParameter> args)
        {
            int colon = term.IndexOf(':');
            if (colon > 0)
            {
                SearchableColumn named = Find(term.Substring(0, colon).Trim());
                string value = term.Substring(colon + 1).Trim();
                if (named != null)
                {
                    return value == "" ? null : NamedCondition(named, value, args);
                }
            }
            var any = new List<string>();
            bool isNumber = double.TryParse(term, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
            foreach (SearchableColumn column in Columns.Values)
            {
                if (column.Kind == SearchableColumn.Kinds.FreeText)
                {
                    any.Add(column.Expression + " LIKE " + Add(args, "%" + EscapeLike(term) + "%"));
                }
                else if (column.Kind == SearchableColumn.Kinds.Numeric && isNumber)
                {
                    any.Add(column.Expression + " = " + Add(args, term));
                }
            }
            // A word no column can take matches nothing rather than being ignored.
            return any.Count == 0 ? "1 = 0" : "(" + string.Join(" OR ", any) + ")";
        }

        private string NamedCondition(SearchableColumn column, string value, List<SqlParameter> args)
        {
            switch (column.Kind)
            {
                case SearchableColumn.Kinds.Date:
                    DateTime from, to;
                    if (DateRangeTerm.TryParse(value, out from, out to))
                    {
                        return "(" + column.Expression + " >= " + Add(args, from) + " AND " + column.Expression + " < " + Add(args, to) + ")";
                    }
                    DateTime day;
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("en-GB"), DateTimeStyles.None, out day))
                    {
                        return "(" + column.Expression + " >= " + Add(args, day.Date) + " AND " + column.Expression + " < " + Add(args, day.Date.AddDays(1)) + ")";
                    }
                    return "1 = 0";
                case SearchableColumn.Kinds.Numeric:
                    return column.Expression + " = " + Add(args, value);
                case SearchableColumn.Kinds.Scoped:
                    return column.Expression + " LIKE " + Add(args, EscapeLike(value) + "%");
                default:
                    return column.Expression + " LIKE " + Add(args, "%" + EscapeLike(value) + "%");
            }
        }

        private SearchableColumn Find(string name)
        {
            SearchableColumn column;
            if (Columns.TryGetValue(name, out column))
            {
                return column;
            }
            if (Aliases != null)
            {
                foreach (KeyValuePair<string, string[]> alias in Aliases)
                {
                    if (Array.Exists(alias.Value, a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase)) && Columns.TryGetValue(alias.Key, out column))
                    {
                        return column;
                    }
                }
            }
            return null;
        }

        private static string Add(List<SqlParameter> args, object value)
        {
            string name = "@search" + args.Count;
            args.Add(new SqlParameter(name, value));
            return name;
        }

        private static string EscapeLike(string value)
        {
            return value.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }

        /// <summary>Words of the search text; "double quotes" keep spaces inside one word.</summary>
        public static List<string> Terms(string typed)
        {
            var terms = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char c in typed ?? "")
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (current.Length > 0)
                    {
                        terms.Add(current.ToString());
                        current.Clear();
                    }
                }
                else
                {
                    current.Append(c);
                }
            }
            if (current.Length > 0)
            {
                terms.Add(current.ToString());
            }
            return terms;
        }
    }
}
