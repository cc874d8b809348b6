using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// The list behind every search picker: rows from the picker's query, a filter box (words
    /// must all appear in a row; "column:value" looks in one column only), and the chosen row
    /// handed to Choose when the user double-clicks, presses Enter or clicks Select.
    /// </summary>
    public partial class frmSearchPicker : Form
    {
        protected DataTable records = new DataTable();

        /// <summary>False for a list that stays open after a row is chosen (e.g. to view it).</summary>
        protected bool closeOnChoose = true;

        public frmSearchPicker()
        {
            InitializeComponent();
        }

        /// <summary>Fills the list from the query (values as parameters) and applies the filter.</summary>
        protected void LoadRecords(string sql, params SqlParameter[] parameters)
        {
            records = new DataTable();
            Common.fillDataTable(records, sql, parameters);
            dgvRecords.DataSource = records.DefaultView;
            ApplyFilter();
        }

        /// <summary>Sets the filter text, e.g. "product_code:ABC".</summary>
        public void SetInitialSearchText(string text)
        {
            txtSearch.Text = text ?? "";
            ApplyFilter();
        }

        protected void ApplyFilter()
        {
            records.DefaultView.RowFilter = RowFilterFor(txtSearch.Text, records);
        }

        /// <summary>The DataView filter for what was typed: each word must appear in some text column.</summary>
        public static string RowFilterFor(string typed, DataTable table)
        {
            typed = (typed ?? "").Trim();
            // Nothing is filtered before the list is loaded (a search text set ahead of Load).
            if (typed == "" || table.Columns.Count == 0)
            {
                return "";
            }
            var columns = new List<string>();
            int colon = typed.IndexOf(':');
            if (colon > 0 && table.Columns.Contains(typed.Substring(0, colon).Trim()))
            {
                columns.Add(table.Columns[typed.Substring(0, colon).Trim()].ColumnName);
                typed = typed.Substring(colon + 1).Trim();
            }
            else
            {
                foreach (DataColumn column in table.Columns)
                {
                    columns.Add(column.ColumnName);
                }
            }
            var terms = new List<string>();
            foreach (string word in typed.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string like = word.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
                var any = new List<string>();
                foreach (string column in columns)
                {
                    any.Add("CONVERT([" + column.Replace("]", "\\]") + "], 'System.String') LIKE '%" + like + "%'");
                }
                terms.Add("(" + string.Join(" OR ", any) + ")");
            }
            return string.Join(" AND ", terms);
        }

        /// <summary>The row the list is on, or null.</summary>
        protected DataRowView CurrentRow
        {
            get { return dgvRecords.CurrentRow == null ? null : dgvRecords.CurrentRow.DataBoundItem as DataRowView; }
        }

        /// <summary>Moves the list to the row at position (clamped); false when the list is empty.</summary>
        protected bool MoveTo(int position)
        {
            if (dgvRecords.Rows.Count == 0)
            {
                return false;
            }
            position = Math.Max(0, Math.Min(dgvRecords.Rows.Count - 1, position));
            dgvRecords.CurrentCell = dgvRecords.Rows[position].Cells[FirstVisibleColumn()];
            return true;
        }

        protected int Position
        {
            get { return dgvRecords.CurrentRow == null ? -1 : dgvRecords.CurrentRow.Index; }
        }

        private int FirstVisibleColumn()
        {
            foreach (DataGridViewColumn column in dgvRecords.Columns)
            {
                if (column.Visible)
                {
                    return column.Index;
                }
            }
            return 0;
        }

        /// <summary>Adds a button beside Select, e.g. for a picker that can also create a record.</summary>
        protected Button AddButton(string text, EventHandler click)
        {
            var button = new Button() { Text = text, AutoSize = true, Height = 28 };
            button.Click += click;
            pnlButtons.Controls.Add(button);
            return button;
        }

        /// <summary>Takes the chosen row's key into the member the callers read.</summary>
        protected virtual void Choose(DataRowView row)
        {
        }

        private void ChooseCurrent()
        {
            DataRowView row = CurrentRow;
            if (row == null)
            {
                return;
            }
            Choose(row);
            if (closeOnChoose)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvRecords.Focus();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                ChooseCurrent();
            }
        }

        private void dgvRecords_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                ChooseCurrent();
            }
        }

        private void dgvRecords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                ChooseCurrent();
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            ChooseCurrent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
