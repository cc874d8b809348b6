using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasySQLSearchControl
{
    /// <summary>
    /// Search bar for list screens: pick a column, type a value, press Enter (or Search). getString turns the
    /// choice into a condition, "column LIKE '%value%'", combined with the screen's own base condition. The same
    /// text serves as an XPO CriteriaString and as SQL after WHERE/AND.
    /// </summary>
    public partial class EasySQLSearchStringBuilder : UserControl
    {
        public delegate void UpdateRequested(object sender, EventArgs e);

        /// <summary>Raised when the user asks for the list to be searched again.</summary>
        public event UpdateRequested updateRequested;

        // Caption shown in cmbColumnList -> column (or XPO path) searched.
        private readonly Dictionary<string, string> columns = new Dictionary<string, string>();

        public EasySQLSearchStringBuilder()
        {
            InitializeComponent();
        }

        public void addSearchColumn(string caption, string column)
        {
            if (!columns.ContainsKey(caption))
            {
                cmbColumnList.Items.Add(caption);
            }
            columns[caption] = column;
            if (cmbColumnList.SelectedIndex < 0)
            {
                cmbColumnList.SelectedIndex = 0;
            }
        }

        public void removeAllSearchColumns()
        {
            columns.Clear();
            cmbColumnList.Items.Clear();
        }

        /// <summary>The search condition alone ("1 = 1" when nothing is searched).</summary>
        public string getString()
        {
            return getString("", true);
        }

        /// <summary>
        /// The base condition AND the search condition (only while cbFilterResults is ticked and a value is
        /// typed). criteriaOnly gives the bare condition, "1 = 1" when there is none; otherwise " WHERE …" or ""
        /// to follow a FROM clause.
        /// </summary>
        public string getString(string baseCriteria, bool criteriaOnly)
        {
            string column;
            columns.TryGetValue(Convert.ToString(cmbColumnList.SelectedItem) ?? "", out column);
            return Build(baseCriteria, column, cbFilterResults.Checked ? txtValue.Text : "", criteriaOnly);
        }

        /// <summary>The rule behind getString: '*' is a wildcard, quotes are doubled, a value without wildcards matches anywhere.</summary>
        public static string Build(string baseCriteria, string column, string value, bool criteriaOnly)
        {
            var parts = new List<string>();
            if (!string.IsNullOrWhiteSpace(baseCriteria))
            {
                parts.Add("(" + baseCriteria.Trim() + ")");
            }
            value = (value ?? "").Trim();
            if (!string.IsNullOrEmpty(column) && value != "")
            {
                string pattern = value.Replace("'", "''").Replace('*', '%');
                if (!pattern.Contains("%"))
                {
                    pattern = "%" + pattern + "%";
                }
                parts.Add(column + " LIKE '" + pattern + "'");
            }
            if (criteriaOnly)
            {
                return parts.Count == 0 ? "1 = 1" : string.Join(" AND ", parts);
            }
            return parts.Count == 0 ? "" : " WHERE " + string.Join(" AND ", parts) + " ";
        }

        private void RequestUpdate()
        {
            updateRequested?.Invoke(this, EventArgs.Empty);
        }

        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                cbFilterResults.Checked = true;
                RequestUpdate();
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            cbFilterResults.Checked = true;
            RequestUpdate();
        }

        private void cbFilterResults_Click(object sender, EventArgs e)
        {
            // Unticking clears the search at once; ticking searches with what is typed.
            RequestUpdate();
        }
    }
}
