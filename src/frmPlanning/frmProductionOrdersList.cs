/*
 * Lists production orders from SQL Server in a DevExpress grid, narrowed by company,
 * hide-completed and hide-issued options and by a search bar that accepts either a plain term or
 * "field:term". A search goes from runSearch to loadListRecords, which asks BuildFilterClause for
 * a WHERE clause and parameters (through BuildSearchCondition and the vocabulary
 * BuildSearchableFields builds), fills dtRecords, then derives prices, durations and descriptions
 * row by row, sometimes writing values back. Unless "show all" was asked for, one row more than
 * SearchResultLimit is fetched to detect a capped result, and BeginCountRows then counts the true
 * total in the background, using countToken to discard stale counts. An auto-refresh watcher
 * reruns the last search when GetCurrentFingerprint's count and checksum change, and pauses while
 * isLoadingRecords is set. A search that finds nothing starts ProbeForCorrections, whose first
 * suggestion becomes a "Did you mean" link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.SqlClient;
using DevExpress.Xpo;
using NORNEREN.CommonCode;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraScheduler;
using DevExpress.XtraPrinting;
using NORNEREN.Components;
using System.Threading;
using Database_Objects;


namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrdersList : Form
    {
        // Searches show at most this many rows unless the user asks for all of them.
        private const int SearchResultLimit = 200;

        /// <summary>
        /// The grid's data source, cleared and refilled in place by every load. The three extra
        /// columns are added in the constructor, before the first fill, and the row loop writes
        /// into them.
        /// </summary>
        private DataTable dtRecords = new DataTable();
        /// <summary>
        /// Hosts the typed search. Its Search event feeds runSearch, and BuildSearchableFields
        /// gives it field selectors, aliases and a client-side key.
        /// </summary>
        private ReusableSearchBar<DataRow> searchBar;
        /// <summary>
        /// Maps every caption key and alias to its SearchableField, so one field is usually
        /// reachable under several keys. SplitPowerSearch only accepts a "field:" prefix that is a
        /// key here, and BuildFilterClause and BuildSearchCondition look fields up here.
        /// </summary>
        private Dictionary<string, SearchableField> searchableFields = new Dictionary<string, SearchableField>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Incremented each time a background count starts. A count's result is applied only while
        /// its own number is still the latest.
        /// </summary>
        private int countToken;
        /// <summary>
        /// The exact total for a capped search. It is null until the background count returns, and
        /// each load resets it.
        /// </summary>
        private int? totalRowCount;
        /// <summary>
        /// searchWasCapped and showingAllMatches describe the last completed load. isLoadingRecords
        /// blocks re-entry while a load runs.
        /// </summary>
        private bool isLoadingRecords, searchWasCapped, showingAllMatches, halfLayout;
        /// <summary>
        /// Passed as readOnly by loads started from the search bar and the auto refresh. When it is
        /// true, the row loop skips its UPDATE statements.
        /// </summary>
        public bool readOnlyMode;

        // The search last run from the bar, reused by "show all", the correction and the auto refresh.
        private string lastSearchTerm, lastSearchField;
        /// <summary>
        /// The probe for the search in flight. runSearch cancels it before anything else can
        /// replace it, so a late suggestion from an older search never shows.
        /// </summary>
        private CancellationTokenSource correctionProbe;

        // The grid columns that can be searched, by FieldName, and the SQL each searches.
        private static readonly IDictionary<string, SearchableField> SearchableColumns = new Dictionary<string, SearchableField>(StringComparer.OrdinalIgnoreCase)
        {
            { "PRO_ID", Numeric(AsText("tblProductionOrderHeaders.PRO_ID")) },
            { "sub_PRO_ID", Numeric(AsText("tblProductionOrderHeaders.sub_PRO_ID")) },
            { "SO_ID", Numeric(AsText("tblProductionOrderHeaders.SO_ID")) },
            { "Quote_ID", Numeric(AsText("tblQuoteDetails.Quote_ID")) },
            { "Product_Code", FreeText("tblProductionOrderHeaders.Product_Code") },
            { "Issue_Level", Scoped("tblProductionOrderHeaders.Issue_Level") },
            { "Full_Description", FreeText("tblProducts.Full_Description", "tblProductionOrderHeaders.Non_Productive_Description") },
            { "Company_Name", FreeText("tblCompanies.Company_Name") },
            { "PO_No", FreeText("tblSalesOrderHeaders.PO_No") },
            { "Start_Date", Date("tblProductionOrderHeaders.Start_Date") },
            { "Completed_On", Date("tblProductionOrderHeaders.Completed_On") },
            { "Complete", Scoped(AsYesNo("tblProductionOrderHeaders.Complete")) },
            { "On_Hold", Scoped(AsYesNo("tblProductionOrderHeaders.On_Hold")) },
            { "Cancelled", Scoped(AsYesNo("tblProductionOrderHeaders.Cancelled")) },
            { "Issued", Scoped(AsYesNo("tblProductionOrderHeaders.Issued")) },
            { "Stock_Build", Scoped(AsYesNo("tblProductionOrderHeaders.Stock_Build")) },
            { "TLA", Scoped(AsYesNo("tblProductionOrderHeaders.TLA")) }
        };

        // Other names a field can be searched by, by FieldName.
        private static readonly Dictionary<string, string[]> SearchFieldAliases = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "PRO_ID", new[] { "pro", "order" } },
            { "sub_PRO_ID", new[] { "parent" } },
            { "SO_ID", new[] { "so" } },
            { "Quote_ID", new[] { "quote" } },
            { "Product_Code", new[] { "part", "product" } },
            { "Full_Description", new[] { "desc" } },
            { "Company_Name", new[] { "customer" } },
            { "PO_No", new[] { "po" } },
            { "Start_Date", new[] { "start" } },
            { "Completed_On", new[] { "completed" } }
        };

        /// <param name="halfLayout">true (from "reset grid styles") restores only the default part of the saved grid layout.</param>
        public frmProductionOrdersList(bool halfLayout)
        {
            // Must run first: the field vocabulary and the bottom-strip layout both read the
            // designer's controls and grid columns.
            InitializeComponent();
            this.halfLayout = halfLayout;
            // The text of this combo becomes @ProToType whenever the company filter is on.
            comboBox1.SelectedIndex = 0;

            // Columns the loop in loadListRecords fills that the query itself does not return.
            dtRecords.Columns.Add("Recovery_Unit_Price", typeof(double));
            dtRecords.Columns.Add("Estimate_Durration", typeof(double));
            dtRecords.Columns.Add("Attachments", typeof(string));

            // The bar fills pnlSearch and is brought in front of any designer controls already in
            // that panel.
            searchBar = new ReusableSearchBar<DataRow>();
            searchBar.Control.Dock = DockStyle.Fill;
            pnlSearch.Controls.Add(searchBar.Control);
            searchBar.Control.BringToFront();
            // Each typed search is split into an optional field key and a term, then run with the
            // cap on.
            searchBar.Search += typed =>
            {
                string field, term;
                SplitPowerSearch(typed, out field, out term);
                runSearch(term, field, false);
            };
            // Runs after the bar exists, because it registers field selectors and aliases on it,
            // and after InitializeComponent, because it walks gridView1.Columns.
            BuildSearchableFields();

            // Both closures read lastSearchTerm and lastSearchField when they run, not when they
            // are created. A refresh therefore follows the latest search, and passing
            // showingAllMatches keeps a "show all" list uncapped.
            ListAutoRefresh.Watcher watcher = ListAutoRefresh.Watch(this,
                () => GetCurrentFingerprint(lastSearchTerm, lastSearchField),
                () => loadListRecords(false, lastSearchTerm, showingAllMatches, lastSearchField, readOnlyMode));
            // loadListRecords would return early anyway while a load runs. Pausing also stops a
            // fingerprint query while DoEvents is pumping messages mid-load.
            watcher.Pause = () => isLoadingRecords;
        }

        // Loads the list for a search and, when nothing matches, looks for a correction to offer.
        private void runSearch(string term, string field, bool bypassCap)
        {
            // Stored before loading, so "show all", the correction link and the auto refresh all
            // reuse exactly this search.
            lastSearchTerm = term;
            lastSearchField = field;
            // Hides a suggestion left over from a previous search.
            lnkDidYouMean.Visible = false;
            loadListRecords(false, term, bypassCap, field, readOnlyMode);

            // Cancels any earlier probe so its continuation sees cancellation and leaves the link
            // alone.
            if (correctionProbe != null)
            {
                correctionProbe.Cancel();
            }
            // A probe starts only for a non-blank term that returned no rows.
            // TaskScheduler.FromCurrentSynchronizationContext throws when there is no current
            // context, so the probe is skipped then.
            if (string.IsNullOrWhiteSpace(term) || dtRecords.Rows.Count > 0 || SynchronizationContext.Current == null)
            {
                return;
            }
            correctionProbe = new CancellationTokenSource();
            CancellationToken token = correctionProbe.Token;
            // The continuation runs on the UI thread, so it can set the link label directly.
            ProbeForCorrections(term, token).ContinueWith(found =>
            {
                // Checking IsFaulted before Result matters, because reading Result on a faulted
                // task throws. IsDisposed covers a form closed while the probe ran.
                if (token.IsCancellationRequested || found.IsFaulted || found.Result.Count == 0 || IsDisposed)
                {
                    return;
                }
                lnkDidYouMean.Text = "Did you mean: " + found.Result[0] + "?";
                // The Tag keeps the field prefix, so clicking reruns the search with the same
                // scope. For example, field "desc" and suggestion "bracket" give "desc:bracket".
                lnkDidYouMean.Tag = (field == null ? "" : field + ":") + found.Result[0];
                lnkDidYouMean.Visible = true;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void lnkDidYouMean_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Puts the suggestion into the bar and parses it like typed text. The prefix came from
            // the vocabulary, so SplitPowerSearch accepts it again.
            searchBar.Text = Convert.ToString(lnkDidYouMean.Tag);
            string field, term;
            SplitPowerSearch(searchBar.Text, out field, out term);
            runSearch(term, field, false);
        }

        // A capped search offers to show every match.
        private void lnkSearchInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Acts only while the last load was capped. The rerun bypasses the cap, so every match
            // loads and showingAllMatches becomes true.
            if (searchWasCapped)
            {
                runSearch(lastSearchTerm, lastSearchField, true);
            }
        }

        // The line beside the search bar: how many rows are shown and, for a capped search, of how many.
        private void UpdateSearchInfo()
        {
            int shown = dtRecords.Rows.Count;
            if (searchWasCapped)
            {
                // For example, 200 rows shown with a counted total of 5123 gives "Showing the
                // newest 200 of 5123 - show all". Before the count arrives, the " of …" part is
                // left out.
                lnkSearchInfo.Text = "Showing the newest " + shown + (totalRowCount.HasValue ? " of " + totalRowCount.Value : "") + " - show all";
                // The link covers only the last 8 characters, which are exactly "show all".
                lnkSearchInfo.LinkArea = new LinkArea(lnkSearchInfo.Text.Length - 8, 8);
            }
            else
            {
                lnkSearchInfo.Text = shown + " production order" + (shown == 1 ? "" : "s") + (showingAllMatches ? " (all matches)" : "");
                // An empty link area, so the plain count text is not clickable.
                lnkSearchInfo.LinkArea = new LinkArea(0, 0);
            }
        }

        /// <summary>
        /// Runs the write-backs made while loading, with typed parameters instead of values pasted
        /// into the SQL.
        /// </summary>
        private int RunParameterized(string sql, params SqlParameter[] parameters)
        {
            return Common.executeNonQuery(sql, parameters);
        }

        // A cell as the user reads it; dates as dd/mm/yyyy, a missing column as "".
        private static string CellText(DataRow row, string column)
        {
            // A missing table, a missing column and a NULL all read as "". Callers can therefore
            // name any searchable column without checking it exists.
            if (row == null || !row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
            {
                return "";
            }
            object value = row[column];
            // dd/MM/yyyy matches the style-103 text AsUkDate produces on the server, so dates read
            // the same in client-side and SQL searches.
            return value is DateTime ? ((DateTime)value).ToString("dd/MM/yyyy") : Convert.ToString(value);
        }

        // Kicks off the exact total on a background thread. Only ever called for capped searches.
        // Each count carries the token it was started for, so a superseded count is discarded
        // rather than overwriting the current search's count.
        private void BeginCountRows(string filterClause, SqlParameter[] parameters)
        {
            // Marshalling the result back below needs a context to schedule the continuation on.
            if (SynchronizationContext.Current == null)
            {
                return;
            }

            // Pre-incremented and captured by this count, so any later count makes this one stale.
            int token = ++countToken;

            // Uses the same joins as the list query so that columns from joined tables in the
            // filter clause resolve. There is no TOP, so every match is counted.
            string sql =
                "SELECT COUNT(*) FROM tblProductionOrderHeaders " +
                "LEFT JOIN tblProducts ON CONCAT(tblProductionOrderHeaders.Product_Code, '+', tblProductionOrderHeaders.Issue_Level) = tblProducts.Product_Key " +
                "LEFT JOIN tblCompanies ON tblProductionOrderHeaders.PROTo_ID = tblCompanies.Company_ID " +
                "LEFT JOIN tblPersonnel ON tblProductionOrderHeaders.Created_By = tblPersonnel.Personnel_ID " +
                "LEFT JOIN tblSalesOrderDetails ON tblProductionOrderHeaders.SO_Detail_ID = tblSalesOrderDetails.Detail_ID " +
                "LEFT JOIN tblSalesOrderHeaders ON tblSalesOrderDetails.SO_ID = tblSalesOrderHeaders.SO_ID " +
                "LEFT JOIN tblQuoteDetails ON tblSalesOrderDetails.Quote_Detail_ID = tblQuoteDetails.Detail_ID " +
                " WHERE " + filterClause;

            // Rebuilt rather than shared: a SqlParameter cannot belong to two commands at once.
            // The Size the source parameter carries is kept.
            SqlParameter[] copies = parameters.Select(p => new SqlParameter(p.ParameterName, p.SqlDbType, p.Size)
            {
                Value = p.Value
            }).ToArray();

            // Runs off the UI thread on its own connection. The form's controls are touched only
            // in the continuation.
            Task.Run<int?>(() =>
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection(XpoDefault.ConnectionString))
                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        // A count over many rows can take longer than the default command timeout,
                        // so up to 120 seconds are allowed.
                        cmd.CommandTimeout = 120;
                        cmd.Parameters.AddRange(copies);
                        conn.Open();
                        object scalar = cmd.ExecuteScalar();
                        // A NULL or missing scalar is reported as no count instead of zero.
                        return scalar == null || scalar == DBNull.Value ? null : Convert.ToInt32(scalar);
                    }
                }
                catch
                {
                    // The total is best effort, so a failed count leaves the status line alone.
                    return null;
                }
            }).ContinueWith(counted =>
            {
                // The lambda above catches everything, so reading Result here cannot throw. A
                // token mismatch means a newer capped search has started its own count since this
                // one began.
                if (token != countToken || !counted.Result.HasValue)
                {
                    return;
                }

                // Applied on the UI thread, where the status label can be updated.
                totalRowCount = counted.Result;
                UpdateSearchInfo();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        private void frmProductionOrdersList_Load(object sender, EventArgs e)
        {
            // The legend labels take the same shell colours that mark the grid's row kinds.
            lblTLPO.BackColor = frmShell.color4;
            lblStockBuild.BackColor = frmShell.color6;
            lblNormal.BackColor = frmShell.color3;
            lblProOnHold.BackColor = frmShell.color5;
            lblCancelled.BackColor = frmShell.color8;

            // Each loading view is created when the form loads and docked to fill its own tab
            // page.
            uc20WeekLoading loading = new uc20WeekLoading();
            tp20WeekLoading.Controls.Add(loading);
            loading.Dock = DockStyle.Fill;

            ucLoadingByWorkCentre loadingByWorkCentre = new ucLoadingByWorkCentre();
            tpLoadingByWC.Controls.Add(loadingByWorkCentre);
            loadingByWorkCentre.Dock = DockStyle.Fill;

            ucShopFloorLoading shopFloorLoading = new ucShopFloorLoading();
            tpShopFloorLoading.Controls.Add(shopFloorLoading);
            shopFloorLoading.Dock = DockStyle.Fill;

            ucLoadingByCategory loadingByCategory = new ucLoadingByCategory();
            tpLBC.Controls.Add(loadingByCategory);
            loadingByCategory.Dock = DockStyle.Fill;

            // The bottom strip is laid out in code and re-run on resize.
            LayOutBottomStrip();
            // Re-laid out whenever the bottom panel changes size.
            pnlBottom.SizeChanged += (s, args) => LayOutBottomStrip();
        }

        // ---------------------------------------------------------------------------
        // Bottom strip
        // ---------------------------------------------------------------------------

        // Lines the options up left of the Load button, centred vertically in the panel.
        // Spacing is recomputed on every resize but stays between 3px and 8px.
        private void LayOutBottomStrip()
        {
            // The controls are placed left to right in this order.
            Control[] items = { groupBox2, groupBox1, btnGotoPO, cbHideCompleted, cbHideIssued };
            int totalWidth = 0;
            int tallest = 0;
            foreach (Control item in items)
            {
                totalWidth += item.Width;
                tallest = Math.Max(tallest, item.Height);
            }

            // The room left of the Load button after a 6px margin. For example, with the button at
            // x=600 and 554px of controls, the spare room is 40.
            int spare = Math.Max(0, btnLoadOS.Left - 6 - totalWidth);
            // The spare room is shared among the five gaps and clamped to 3–8px: 40 gives 8, and
            // 10 gives max(3, 2) = 3.
            int gap = Math.Max(3, Math.Min(8, spare / items.Length));
            // Centres the tallest control vertically. A panel shorter than that control gives a
            // top of 0 instead of a negative value.
            int top = Math.Max(0, (pnlBottom.ClientSize.Height - tallest) / 2);
            int x = 6;
            foreach (Control item in items)
            {
                // Shorter controls are also centred within the tallest control's height.
                item.Location = new Point(x, top + (tallest - item.Height) / 2);
                x = item.Right + gap;
            }
        }

        // Searchable fields: each entry names the SQL expressions to search and which kind of
        // search it takes part in. Date columns also range-search.
        private static SearchableField Date(params string[] columns)
        {
            // Expressions is the dd/mm/yyyy text used for LIKE, and DateColumns is the raw columns
            // used for range matches. With InFreeText false, a date is searched only when its
            // field is named.
            return new SearchableField
            {
                Expressions = columns.Select(AsUkDate).ToArray(),
                DateColumns = columns,
                InFreeText = false
            };
        }

        /// <summary>
        /// These fields join every unscoped search, and their cells form the search bar's
        /// client-side key.
        /// </summary>
        private static SearchableField FreeText(params string[] expressions)
        {
            return new SearchableField { Expressions = expressions, InFreeText = true };
        }

        /// <summary>
        /// Added to an unscoped search only when LooksNumeric accepts the term, so words never run
        /// against ID text.
        /// </summary>
        private static SearchableField Numeric(params string[] expressions)
        {
            // These expressions only compare cleanly against a numeric term.
            return new SearchableField { Expressions = expressions, InNumericSearch = true };
        }

        /// <summary>
        /// These fields are searched only when the term names them, as in "field:term".
        /// </summary>
        private static SearchableField Scoped(params string[] expressions)
        {
            return new SearchableField { Expressions = expressions, InFreeText = false };
        }

        /// <summary>
        /// Uses the invariant culture with NumberStyles.Any: "1,200" and "12.5" count as numeric,
        /// "12a" does not, and blank never does.
        /// </summary>
        private static bool LooksNumeric(string term)
        {
            decimal ignored;
            return !string.IsNullOrWhiteSpace(term) &&
                   decimal.TryParse(term.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out ignored);
        }

        /// <summary>
        /// Style 103 renders dd/mm/yyyy in 10 characters, so "05/2024" can match part of a date.
        /// </summary>
        private static string AsUkDate(string column)
        {
            return "CONVERT(nvarchar(10), " + column + ", 103)";
        }

        /// <summary>
        /// NULL counts as 'No'. A scoped term such as "Yes" matches the flag's text instead of its
        /// bit value.
        /// </summary>
        private static string AsYesNo(string column)
        {
            return "CASE WHEN ISNULL(" + column + ", 0) = 1 THEN 'Yes' ELSE 'No' END";
        }

        /// <summary>
        /// Turns the ID into text so LIKE can match part of it: "12" matches 1203 and 4512.
        /// </summary>
        private static string AsText(string column)
        {
            return "CAST(" + column + " AS nvarchar(50))";
        }

        // Derives the searchable fields from the grid's columns, only those named in
        // SearchableColumns.
        private void BuildSearchableFields()
        {
            // Built locally and assigned last, so nothing ever sees a half-built vocabulary.
            Dictionary<string, SearchableField> vocabulary = new Dictionary<string, SearchableField>(StringComparer.OrdinalIgnoreCase);

            // Names the search bar's field selectors, one for each searchable grid column.
            List<ReusableSearchBar<DataRow>.FieldSource> sources = new List<ReusableSearchBar<DataRow>.FieldSource>();
            // Aliases are collected here and registered on the bar only after DeriveFieldSelectors
            // has been given the sources.
            List<KeyValuePair<string, string>> planAliases = new List<KeyValuePair<string, string>>(); // alias key -> canonical value key

            // Walks the grid's own columns, so a field becomes searchable only if the grid has a
            // column for it.
            foreach (GridColumn column in gridView1.Columns)
            {
                SearchableField field;
                if (string.IsNullOrEmpty(column.FieldName) || !SearchableColumns.TryGetValue(column.FieldName, out field))
                {
                    continue;
                }

                // The caption is the user-visible name from which the field's keys are derived.
                string caption = column.GetCaption();
                sources.Add(new ReusableSearchBar<DataRow>.FieldSource(caption, column.FieldName));

                // Every key the caption yields is registered unless already taken.
                foreach (string key in ReusableSearchBar<DataRow>.KeysForCaption(caption))
                {
                    // The first column to claim a key keeps it, so a later column with a colliding
                    // caption key loses that key.
                    if (!vocabulary.ContainsKey(key))
                    {
                        vocabulary[key] = field;
                    }
                }

                // The column's aliases resolve to the column's own caption.
                if (SearchFieldAliases.TryGetValue(column.FieldName, out string[] aliases))
                {
                    // The canonical key every alias of this column points to in the search bar.
                    string valueKey = ReusableSearchBar<DataRow>.ToFieldKey(caption);
                    foreach (string alias in aliases)
                    {
                        // An alias never overrides a key already taken, such as one derived from a
                        // caption.
                        if (!vocabulary.ContainsKey(alias))
                        {
                            vocabulary[alias] = field;
                        }

                        // Recorded even when the alias key was already taken, so the bar still
                        // learns the alias.
                        planAliases.Add(new KeyValuePair<string, string>(alias, valueKey));
                    }
                }
            }

            // The new vocabulary replaces the old one in a single assignment.
            searchableFields = vocabulary;
            searchBar.DeriveFieldSelectors(sources, CellText);

            foreach (KeyValuePair<string, string> alias in planAliases)
            {
                searchBar.AddFieldAlias(alias.Key, alias.Value);
            }

            // Free text searches the searchable columns being shown.
            string[] freeTextColumns = sources
                .Select(source => source.ValueName)
                .Where(column => SearchableColumns[column].InFreeText)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToArray();
            // Client-side key: the free-text cells of a row joined with spaces, with dates
            // formatted by CellText.
            searchBar.KeySelector = row => string.Join(" ", freeTextColumns.Select(column => CellText(row, column)));
        }

        // '[' is the only character that is special inside a bracketed class in LIKE.
        private static string EscapeLikeWildcards(string term)
        {
            // The order matters. Escaping '[' first keeps the brackets added for '%' and '_' from
            // being escaped again. For example, "50%_a[" becomes "50[%][_]a[[]"; escaping '[' last
            // would corrupt "[%]" into "[[]%]".
            return term.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }

        // The term is split at the first ':' as field:term only when the left side is a known
        // searchable field. Otherwise the term is left whole.
        private void SplitPowerSearch(string typed, out string fieldKey, out string term)
        {
            fieldKey = null;
            // A blank entry yields a null term, which loadListRecords treats as no search.
            term = string.IsNullOrWhiteSpace(typed) ? null : typed.Trim();
            if (term == null)
            {
                return;
            }

            int colon = term.IndexOf(':');
            // A colon at the start (":abc") or at the end ("po:") leaves the whole text as the
            // term.
            if (colon <= 0 || colon == term.Length - 1)
            {
                return;
            }

            string key = term.Substring(0, colon).Trim();
            // An unknown prefix keeps the colon inside the term, so "12:30" is searched as
            // written.
            if (!searchableFields.ContainsKey(key))
            {
                return;
            }

            // For example, "po: 123 " gives the key "po" and the term "123".
            fieldKey = key;
            term = term.Substring(colon + 1).Trim();
            if (term.Length == 0)
            {
                fieldKey = null;  // a named field with nothing to match
                term = null;      // does not narrow anything
            }
        }

        // A field-scoped term is matched against that field's own expressions. Unscoped, it is
        // matched against every free-text expression, plus the numeric ones for a numeric term.
        private string BuildSearchCondition(string fieldKey, string term)
        {
            IEnumerable<string> expressions;
            SearchableField scoped;
            // A named field is searched only through its own expressions, including scoped-only
            // and date fields.
            if (!string.IsNullOrEmpty(fieldKey) && searchableFields.TryGetValue(fieldKey, out scoped))
            {
                expressions = scoped.Expressions;
            }
            else
            {
                // Numeric-only expressions join an unscoped search only when the term parses as a
                // number.
                bool numeric = LooksNumeric(term);
                // Distinct is needed because several keys hold the same SearchableField, and each
                // of them would otherwise repeat its expressions in the OR.
                expressions = searchableFields.Values
                    .Where(field => field.InFreeText || numeric && field.InNumericSearch)
                    .SelectMany(field => field.Expressions)
                    .Distinct(StringComparer.OrdinalIgnoreCase);
            }

            // Every expression is compared with the same @Search pattern, which BuildFilterClause
            // supplies as %term%.
            return " AND ( " + string.Join(" OR ", expressions.Select(expression => expression + " LIKE @Search")) + " ) ";
        }

        // Correction probe against the product descriptions within the current scope.
        private Task<List<string>> ProbeForCorrections(string term, CancellationToken token)
        {
            // A probe cancelled before it starts returns no suggestions without querying.
            if (token.IsCancellationRequested)
            {
                return Task.FromResult(new List<string>());
            }

            SqlParameter[] ignoredParameters;
            // The scope filter without a term, so suggestions come from orders within the current
            // company and hide filters.
            string grindBase = BuildFilterClause(null, null, out ignoredParameters);

            // Passes the source tables, the description column, the scope clause and its
            // parameters, and the term that matched nothing.
            return SearchCorrectionQuery.Fetch(
                "tblProductionOrderHeaders LEFT JOIN tblProducts ON CONCAT(tblProductionOrderHeaders.Product_Code, '+', tblProductionOrderHeaders.Issue_Level) = tblProducts.Product_Key",
                "tblProducts.Full_Description", grindBase, ignoredParameters, term);
        }

        // The grid's scope/filter clause, plus the search condition when a term is given.
        // Returns the parameter array as out.
        private string BuildFilterClause(string searchTerm, string fieldKey, out SqlParameter[] parameters)
        {
            // Parameters are gathered here and returned as an array, so each clause and its values
            // stay together.
            List<SqlParameter> sqlParameters = new List<SqlParameter>();

            string sqlFilter;
            // With the company filter on, both the company type and the company id are sent as
            // typed parameters.
            if (cbFilterCompany.Checked)
            {
                sqlFilter = "PROTo_Type = @ProToType AND PROTo_ID = @ProToId ";
                // If no company is chosen, the id defaults to 0.
                int companyId = OrganisationFilter.ChosenId(txtCompany).GetValueOrDefault();
                string companyType = comboBox1.Text ?? string.Empty;

                sqlParameters.Add(new SqlParameter("@ProToType", SqlDbType.NVarChar, SearchResultLimit) { Value = companyType });
                sqlParameters.Add(new SqlParameter("@ProToId", SqlDbType.Int) { Value = companyId });
            }
            else
            {
                sqlFilter = "PROTo_Type <> 'katnip' ";
            }

            sqlFilter += " AND PRO_ID > 200 ";

            // Hiding completed orders also hides cancelled ones. NULL flags count as 0, so such
            // orders stay visible.
            if (cbHideCompleted.Checked)
            {
                sqlFilter += " AND ISNULL(tblProductionOrderHeaders.Complete,0) = 0 AND ISNULL(tblProductionOrderHeaders.Cancelled,0) = 0";
            }
            if (cbHideIssued.Checked)
            {
                sqlFilter += " AND ISNULL(tblProductionOrderHeaders.Issued,0) = 0";
            }

            // No search: the filters above govern the result set.
            if (string.IsNullOrWhiteSpace(searchTerm))
            {
                parameters = sqlParameters.ToArray();
                return sqlFilter;
            }

            // A date field searched with a date-range term is matched as a half-open range
            // over its date columns.
            DateTime rangeFrom;
            DateTime rangeTo;
            SearchableField searched;
            // The range path applies only when a date field is named and DateRangeTerm accepts the
            // term. Any other term on a date field falls back to LIKE on its dd/mm/yyyy text.
            if (!string.IsNullOrEmpty(fieldKey)
                && searchableFields.TryGetValue(fieldKey, out searched)
                && searched.DateColumns != null
                && DateRangeTerm.TryParse(searchTerm, out rangeFrom, out rangeTo))
            {
                // For a date field with one column, this gives "( (col >= @DateFrom AND col <
                // @DateTo) )". No @Search parameter is added on this path.
                sqlFilter += " AND ( "
                    + string.Join(" OR ", searched.DateColumns.Select(column => "(" + column + " >= @DateFrom AND " + column + " < @DateTo)"))
                    + " ) ";
                sqlParameters.Add(new SqlParameter("@DateFrom", SqlDbType.DateTime) { Value = rangeFrom });
                sqlParameters.Add(new SqlParameter("@DateTo", SqlDbType.DateTime) { Value = rangeTo });

                parameters = sqlParameters.ToArray();
                return sqlFilter;
            }

            // The term is trimmed, its LIKE specials are escaped, and it is wrapped in % for a
            // contains-match.
            sqlFilter += BuildSearchCondition(fieldKey, searchTerm);
            sqlParameters.Add(new SqlParameter("@Search", SqlDbType.NVarChar, SearchResultLimit)
                { Value = "%" + EscapeLikeWildcards(searchTerm.Trim()) + "%" });

            parameters = sqlParameters.ToArray();
            return sqlFilter;
        }

        // Count and checksum of the displayed set. Returns null on failure so a transient
        // fault neither blanks the grid nor masquerades as "no changes found".
        private Tuple<int, int> GetCurrentFingerprint(string searchTerm, string fieldKey)
        {
            // Any exception yields null, so the watcher gets no fingerprint for that check.
            try
            {
                SqlParameter[] effectiveParameters;
                // Uses the same filter builder as the load, so the fingerprint covers the same
                // rows the search selects.
                string effective = BuildFilterClause(searchTerm, fieldKey, out effectiveParameters);

                // Mirror the capped query's own TOP ORDER BY so the fingerprint measures
                // the same set the grid actually displays.
                bool searching = !string.IsNullOrWhiteSpace(searchTerm);
                string topClause = searching ? "TOP " + SearchResultLimit + " " : "";
                string orderClause = searching ? " ORDER BY tblProductionOrderHeaders.PRO_ID DESC " : "";

                // BINARY_CHECKSUM covers only the listed header columns. A change elsewhere, such
                // as a company name in a joined table, leaves the fingerprint the same.
                string scanSql =
                    "SELECT COUNT(*), ISNULL(CHECKSUM_AGG(BINARY_CHECKSUM(" +
                    "  PRO_ID, Product_Code, Issue_Level, Non_Productive_Description," +
                    "  Man_Qty, Qty_Complete, Complete, Cancelled, Issued, On_Hold," +
                    "  Start_Date, SB_Due_Date)), 0) FROM " +
                    "(   SELECT " + topClause +
                    "    tblProductionOrderHeaders.PRO_ID, tblProductionOrderHeaders.Product_Code," +
                    "    tblProductionOrderHeaders.Issue_Level, tblProductionOrderHeaders.Non_Productive_Description," +
                    "    tblProductionOrderHeaders.Man_Qty, tblProductionOrderHeaders.Qty_Complete," +
                    "    tblProductionOrderHeaders.Complete, tblProductionOrderHeaders.Cancelled," +
                    "    tblProductionOrderHeaders.Issued, tblProductionOrderHeaders.On_Hold," +
                    "    tblProductionOrderHeaders.Start_Date, tblProductionOrderHeaders.SB_Due_Date" +
                    "   FROM tblProductionOrderHeaders " +
                    "LEFT JOIN tblProducts ON CONCAT(tblProductionOrderHeaders.Product_Code, '+', tblProductionOrderHeaders.Issue_Level) = tblProducts.Product_Key " +
                    "LEFT JOIN tblCompanies ON tblProductionOrderHeaders.PROTo_ID = tblCompanies.Company_ID " +
                    "LEFT JOIN tblPersonnel ON tblProductionOrderHeaders.Created_By = tblPersonnel.Personnel_ID " +
                    "LEFT JOIN tblSalesOrderDetails ON tblProductionOrderHeaders.SO_Detail_ID = tblSalesOrderDetails.Detail_ID " +
                    "LEFT JOIN tblSalesOrderHeaders ON tblSalesOrderDetails.SO_ID = tblSalesOrderHeaders.SO_ID " +
                    "LEFT JOIN tblQuoteDetails ON tblSalesOrderDetails.Quote_Detail_ID = tblQuoteDetails.Detail_ID " +
                    "  WHERE " + effective + orderClause + " ) displayed";

                DataTable result = new DataTable();
                Common.fillDataTable(result, scanSql, effectiveParameters);

                // No row or a NULL count is treated as no fingerprint, not as an empty list.
                if (result.Rows.Count == 0 || result.Rows[0][0] == DBNull.Value)
                    return null;

                // The tuple is (row count, checksum), and a NULL aggregate reads as 0.
                return Tuple.Create(
                    Convert.ToInt32(result.Rows[0][0]),
                    result.Rows[0][1] == DBNull.Value ? 0 : Convert.ToInt32(result.Rows[0][1]));
            }
            catch
            {
                return null;
            }
        }

        private void loadListRecords(bool hideCompleteOveride = false, string searchTerm = null
            , bool bypassSearchCap = false, string searchField = null
            , bool readOnly = false)
        {
            // Guards against a second call starting while a load is still in progress.
            if (isLoadingRecords)
                return;

            // Set before DoEvents below, because pumped messages can re-enter this method through
            // event handlers.
            isLoadingRecords = true;

            // The label must be visible before the blocking query starts. DoEvents lets it paint,
            // and while it shows, the checkbox handlers skip reloading.
            label1.Visible = true;
            Application.DoEvents();

            int filledRecord = 0;
            try
            {
                // Cleared in place, so the grid's binding and the added columns are kept.
                dtRecords.Rows.Clear();

                Session sessProducts = new Session();
                sessProducts.ConnectionString = XpoDefault.ConnectionString;

                // Unticking fires CheckedChanged, but label1 is already visible, so no nested load
                // starts. This happens before BuildFilterClause, so the hide clause is left out of
                // this load.
                if (hideCompleteOveride)
                {
                    cbHideCompleted.Checked = false;
                }

                SqlParameter[] clusterParameters;
                // The parameters are reused both by this query and by the background count.
                string clusterFilter = BuildFilterClause(searchTerm, searchField, out clusterParameters);

                // Files counts product attachments. PDB starts false and PDB_Count tells whether
                // the product exists. estDurr sums program and set minutes plus run minutes times
                // Man_Qty over active routings, and any NULL sum makes the whole value NULL.
                string sql = "SELECT tblProductionOrderHeaders.*, " +
                    "(SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = (tblProductionOrderHeaders.Product_Code + '/' + ISNULL(tblProductionOrderHeaders.Issue_Level,'')) AND Attachment_Type = 'Product') as Files, " +
                    " CAST(0 AS bit) as PDB, " +
                    "(SELECT COUNT(*) FROM tblProducts WHERE Product_Key = (tblProductionOrderHeaders.Product_Code + '+' + tblProductionOrderHeaders.Issue_Level)) as PDB_Count, " +
                    "(SELECT TOP 1 Date_Required FROM tblSalesOrderRequiredDeliveries WHERE tblSalesOrderRequiredDeliveries.SOD_ID = tblProductionOrderHeaders.SO_Detail_ID) as Date_Required, " +
                    "tblProducts.Full_Description, tblCompanies.Company_Name, " +
                    "((SELECT SUM(Prog_Minutes) FROM tblProductionOrderRoutingRoutings WHERE  tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID AND (Alternative = 0 OR Alternative IS NULL) AND Use_Routing = 'True') + (SELECT SUM(Set_Minutes) FROM tblProductionOrderRoutingRoutings WHERE tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID AND (Alternative = 0 OR Alternative IS NULL) AND Use_Routing = 'True') + (((SELECT SUM(Run_Minutes) FROM tblProductionOrderRoutingRoutings WHERE tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID AND (Alternative = 0 OR Alternative IS NULL) AND Use_Routing = 'True') * tblProductionOrderHeaders.Man_Qty))) as estDurr, " +
                    "tblQuoteDetails.Quote_ID, tblSalesOrderDetails.External_Reference as Ext_Ref, tblSalesOrderDetails.Net_Price, tblSalesOrderHeaders.PO_No, (tblPersonnel.Title + '.' + tblPersonnel.Initials + '.' + tblPersonnel.Surname) as Created_By_Name " +
                    "FROM tblProductionOrderHeaders " +
                    "LEFT JOIN tblPersonnel ON tblProductionOrderHeaders.Created_By = tblPersonnel.Personnel_ID " +
                    "LEFT JOIN tblProducts ON CONCAT(tblProductionOrderHeaders.Product_Code, '+',tblProductionOrderHeaders.Issue_Level) = tblProducts.Product_Key " +
                    " LEFT JOIN tblCompanies ON tblProductionOrderHeaders.PROTo_ID = tblCompanies.Company_ID " +
                    "LEFT JOIN tblSalesOrderDetails ON tblProductionOrderHeaders.SO_Detail_ID = tblSalesOrderDetails.Detail_ID " +
                    "LEFT JOIN tblSalesOrderHeaders ON tblSalesOrderDetails.SO_ID = tblSalesOrderHeaders.SO_ID " +
                    "LEFT JOIN tblQuoteDetails ON tblSalesOrderDetails.Quote_Detail_ID = tblQuoteDetails.Detail_ID  WHERE " +
                    clusterFilter +
                    " ";

                // Requests one row more than SearchResultLimit whenever the cap applies, whether
                // or not a term was given.
                if (!bypassSearchCap)
                    sql = sql.Replace("SELECT tblProductionOrderHeaders.*", "SELECT TOP " + 201 + " tblProductionOrderHeaders.*");
                // Newest orders first, so the capped list holds the newest orders and the trimmed
                // extra row is the oldest one.
                sql += " ORDER BY PRO_ID DESC";

                Common.fillDataTable(dtRecords, sql, clusterParameters);

                // Reaching past the limit is what tells a capped search apart from one that
                // merely returns exactly SearchResultLimit rows; the extra row is never shown.
                searchWasCapped = !bypassSearchCap && dtRecords.Rows.Count > SearchResultLimit;
                if (searchWasCapped)
                {
                    // Removes the extra, oldest row, so a capped list shows exactly
                    // SearchResultLimit rows.
                    dtRecords.Rows.RemoveAt(dtRecords.Rows.Count - 1);
                }
                showingAllMatches = bypassSearchCap;

                // An uncapped load can be long, so it shows its progress.
                DataRow[] loadedRows = dtRecords.Rows.Cast<DataRow>().ToArray();
                bool showTicker = bypassSearchCap;

                foreach (DataRow row in loadedRows)
                {
                    filledRecord++;
                    // Progress is written every 250th row, and only on uncapped loads.
                    if (showTicker && filledRecord % 250 == 0)
                    {
                        label1.Text = "Loading Records, Please Wait... " + filledRecord.ToString("N0") + "/" + loadedRows.Length.ToString("N0");
                        Application.DoEvents();
                    }
                    // Marks rows whose product key exists in tblProducts.
                    if (Convert.ToInt32(row["PDB_Count"]) > 0)
                    {
                        row["PDB"] = true;
                    }

                    //check if SOD exists and if so check if the value needs updating
                    row["Recovery_Unit_Price"] = row["Recovery_Price"] != DBNull.Value ? Convert.ToDouble(row["Recovery_Price"]) / Convert.ToDouble(row["Man_Qty"]) : 0;
                    // For a primary order, the sales order line's net price replaces the recovery
                    // price. For example, a Net_Price of 500 with a Man_Qty of 4 gives a unit
                    // price of 125.
                    if (row["sub_PRO_ID"] == DBNull.Value || Convert.ToInt32(row["sub_PRO_ID"]) == 0) //only check for PRO_ID if primary order
                    {
                        if (row["Net_Price"] != DBNull.Value)
                        {
                            row["Recovery_Price"] = row["Net_Price"];
                            row["Recovery_Unit_Price"] = Convert.ToDouble(row["Net_Price"]) / Convert.ToDouble(row["Man_Qty"]);
                        }
                    }

                    try
                    {
                        // Stock builds and rows with an override show SB_Due_Date as the required
                        // date. The empty catch ignores rows where these values cannot be read.
                        if (row["Stock_Build"].ToString() == "True" || row["Override_DueDate_Lookup"].ToString() == "True")
                        {
                            row["Date_Required"] = row["SB_Due_Date"];
                        }
                    }
                    catch { }

                    // estDurr is in minutes. A NULL or any value that will not cast to double
                    // leaves 0, and 90 minutes becomes 1.5 hours.
                    double durr = 0.0;
                    try
                    {
                        durr = (double)row["estDurr"];

                    }
                    catch
                    { }
                    row["Estimate_Durration"] = durr / 60;

                    //bom?
                    if (row["sub_PRO_Detail_ID"] != DBNull.Value && (int)row["sub_PRO_Detail_ID"] != 0)
                    {
                        // For a row with a nonzero sub_PRO_Detail_ID, that id is looked up as a
                        // key of tblProductionOrderRoutingBOMs in the default XPO session.
                        tblProductionOrderRoutingBOMs routingBom = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingBOMs>((int)row["sub_PRO_Detail_ID"]);
                        if (routingBom != null)
                        {
                            // Writes the routing's required-product description to the order only
                            // when the row has no product description and the load is not
                            // read-only.
                            if (row["Full_Description"].ToString() == "" && !readOnly)
                            {
                                RunParameterized(
                                    "UPDATE tblProductionOrderHeaders SET Non_Productive_Description = @Description WHERE PRO_ID = @ProId",
                                    new SqlParameter("@Description", SqlDbType.NVarChar, 4000) { Value = (object)routingBom.Req_Product_Description ?? DBNull.Value },
                                    new SqlParameter("@ProId", SqlDbType.Int) { Value = Convert.ToInt32(row["PRO_ID"]) });
                            }
                            // The block after this one assigns Full_Description in both of its
                            // branches, so that block decides what the row finally shows.
                            row["Full_Description"] = routingBom.Req_Product_Description;

                            // For a row with no sales order line, the line is taken from the order
                            // the routing belongs to.
                            if (row["SO_Detail_ID"] == DBNull.Value || Convert.ToInt32(row["SO_Detail_ID"]) == 0)
                            {
                                //check if one exists
                                tblProductionOrderHeaders productionOrder = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(routingBom.PRO_ID);

                                if (productionOrder != null)
                                {
                                    row["SO_Detail_ID"] = productionOrder.SO_Detail_ID;
                                    if (!readOnly)
                                    {
                                        RunParameterized(
                                            "UPDATE tblProductionOrderHeaders SET SO_Detail_ID = @SoDetailId WHERE PRO_ID = @ProId",
                                            new SqlParameter("@SoDetailId", SqlDbType.Int) { Value = productionOrder.SO_Detail_ID },
                                            new SqlParameter("@ProId", SqlDbType.Int) { Value = Convert.ToInt32(row["PRO_ID"]) });
                                    }
                                }
                            }
                        }
                    }

                    if(row["Non_Productive_Description"] != DBNull.Value && row["Non_Productive_Description"].ToString() != "")
                    {
                        row["Full_Description"] = row["Non_Productive_Description"].ToString();
                    }
                    else
                    {
                        // With no non-productive description, the description comes from
                        // Common.getProductionOrderDescription for this order's id.
                        row["Full_Description"] = Common.getProductionOrderDescription((int)row["PRO_ID"]);
                    }


                }

                // Rebinding after the row pass makes the grid show the derived values.
                gridControl1.DataSource = dtRecords;
                Application.DoEvents();

                // A capped search's exact total is counted on a background thread.
                totalRowCount = null;
                UpdateSearchInfo();

                // Only a capped search needs a separate count. An uncapped list's row count is
                // already its total.
                if (searchWasCapped)
                {
                    BeginCountRows(clusterFilter, clusterParameters);
                }
            }
            catch (Exception e)
            {
                // The message includes how many rows had been processed when the error occurred.
                MessageBox.Show("Sorry, an error has occurred whilst loading the records! Please try again." + filledRecord.ToString() + " - " + e.Message);
            }
            finally
            {
                // Cleared in finally, so a failed load does not block later loads or keep the
                // watcher paused.
                isLoadingRecords = false;
            }

            label1.Visible = false;
        }
        private void saveRecord(DataGridViewRow row)
        {

        }
        private void dgvProductionOrders_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// Reloads the whole list with no search term, and does nothing while a load is showing
        /// label1.
        /// </summary>
        private void cbHideCompleted_CheckedChanged(object sender, EventArgs e)
        {
            if (!label1.Visible)
            {
                loadListRecords();
            }
        }

        /// <summary>
        /// Behaves the same as the handler above, for the other option that is wired to it.
        /// </summary>
        private void cbHideCompleted_CheckedChanged_1(object sender, EventArgs e)
        {
            if (!label1.Visible)
            {
                loadListRecords();
            }
        }

        private void reCalcStartDateForSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no focused row there is nothing to recalculate.
            DataRow focusedRow = gridView1.GetFocusedDataRow();
            if (focusedRow != null)
            {
                // Only the focused row's Start_Date is changed in the grid's table.
                recalcStartDate(focusedRow);
            }
        }

        private void reCalcStartDateForAllRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            // Each row gets a fresh "Doing i of n" message that is shown while that row is worked
            // on and closed afterwards. DoEvents lets the message paint and close.
            frmOnscreenMessage messageOnScreen = new frmOnscreenMessage("Please Wait...");
            int i = 1;
            foreach (DataRow row in dtRecords.Rows)
            {
                messageOnScreen = new frmOnscreenMessage("Doing " + i + " of " + dtRecords.Rows.Count);
                messageOnScreen.Show();
                Application.DoEvents();
                // Rows are recalculated one at a time, each through its own hidden routing form.
                recalcStartDate(row);
                messageOnScreen.Close();
                Application.DoEvents();
                i++;
            }
            messageOnScreen.Dispose();
        }
        private void recalcStartDate(DataRow row)
        {
            // Opens the routing form for this row's PRO_ID.
            frmProductionOrderRouting2 routing = new frmProductionOrderRouting2(Convert.ToInt32(row["PRO_ID"].ToString()));
            // Must be set before the load call below, which is the step that recalculates the
            // start date.
            routing.forceDateUpdate = true;
            // Loading the routing form with a forced date update recalculates its start date. Only
            // the date its picker ends up holding is copied back into the row (the picker's Text is
            // empty on Mono while the hidden form has no handle).
            routing.frmEstimate_Load(null, null);

            // Copies the picker's date value into the row, not its text.
            row["Start_Date"] = routing.txtStartDate.Value;
            // The routing form is closed and disposed once its date has been read.
            routing.Close();
            routing.Dispose();
        }
    }
}
