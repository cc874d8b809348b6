using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// The filter a paperwork document can be handed so that a line left off the Details
    /// screen does not appear on it - working out the filter, kept apart from the form,
    /// which owns the grid.
    ///
    /// The filter names the detail row's own key rather than the invoice id, so the rest of
    /// the invoice is unaffected.
    /// </summary>
    public static class PaperworkLines
    {
        /// <summary>
        /// The field a line is recognised by in a document's selection expression, qualified
        /// with its table.
        /// </summary>
        public const string LineKeyField = "{tblSalesInvoiceDetails.Detail_ID}";

        /// <summary>The most line ids one selection expression is given. Each left-off line is
        /// one, so this is a limit on the list and not on how many invoices have been left off.</summary>
        public const int MostCrystalWillTake = 900;

        /// <summary>
        /// Bare table name, compared against the final segment of each name a document reports.
        /// </summary>
        public const string LineTable = "tblSalesInvoiceDetails";

        /// <summary>The line ids a filter can actually name - positive, de-duplicated, in
        /// ascending order - so the count displayed and the clause built agree</summary>
        public static IList<int> Nameable(IEnumerable<int> detailIdsToLeaveOff)
        {
            if (detailIdsToLeaveOff == null)
            {
                return new List<int>();
            }
            // Zero and negative ids are dropped and duplicates merged, so {7, 3, 7, 0} gives [3,
            // 7]; the limit check and the clause both use this list.
            return detailIdsToLeaveOff.Where(id => id > 0).Distinct().OrderBy(id => id).ToList();
        }

        /// <summary>True when there would be too many lines to select on - so the
        /// screen can say so before anything is sent</summary>
        public static bool TooManyToLeaveOff(IEnumerable<int> detailIdsToLeaveOff)
        {
            return Nameable(detailIdsToLeaveOff).Count > MostCrystalWillTake;
        }

        /// <summary>
        /// The existing selection expression with the "leave these off" clause added to it.
        /// Given an empty or blank <paramref name="selectionFormula"/> it returns just the
        /// clause. Given no line ids it returns the original untouched.
        /// </summary>
        public static string WithoutLines(string selectionFormula, IEnumerable<int> detailIdsToLeaveOff)
        {
            IList<int> lines = Nameable(detailIdsToLeaveOff);
            if (lines.Count == 0)
            {
                // No lines to leave off means the formula comes back exactly as given, null
                // included.
                return selectionFormula;
            }

            if (lines.Count > MostCrystalWillTake)
            {
                // Thrown rather than returned, because checking first is the caller's job and
                // carrying on here would let the document print whole.
                throw new InvalidOperationException("Cannot leave " + lines.Count.ToString(CultureInfo.InvariantCulture)
                    + " lines off one document; Crystal will take at most " + MostCrystalWillTake.ToString(CultureInfo.InvariantCulture) + ".");
            }

            StringBuilder clause = new StringBuilder();
            clause.Append("not (").Append(LineKeyField).Append(" in [");
            for (int i = 0; i < lines.Count; i++)
            {
                if (i > 0)
                {
                    clause.Append(", ");
                }
                // Invariant culture keeps ids free of group separators, which would break the list
                // syntax.
                clause.Append(lines[i].ToString(CultureInfo.InvariantCulture));
            }
            clause.Append("])");

            if (string.IsNullOrWhiteSpace(selectionFormula))
            {
                return clause.ToString();
            }
            // The existing formula is bracketed so an "or" inside it cannot swallow the new
            // clause; "A or B" with ids 3 and 7 becomes "(A or B) and not
            // ({tblSalesInvoiceDetails.Detail_ID} in [3, 7])".
            return "(" + selectionFormula + ") and " + clause.ToString();
        }

        /// <summary>True when a document reads the table a filter would have to name - so the
        /// screen can say so instead of offering a control this document would ignore</summary>
        public static bool ReadsInvoiceLines(IEnumerable<string> tableNames)
        {
            if (tableNames == null)
            {
                return false;
            }
            foreach (string table in tableNames)
            {
                if (string.IsNullOrWhiteSpace(table))
                {
                    continue;
                }
                // Unqualified and qualified forms are both accepted, so the final segment is
                // taken before comparing.
                string trimmed = table.Trim().Trim('[', ']');
                // The last dot is used so "dbo.tblSalesInvoiceDetails" and
                // "[db].[dbo].[tblSalesInvoiceDetails]" both reduce to the bare table name.
                int dot = trimmed.LastIndexOf('.');
                if (dot >= 0)
                {
                    trimmed = trimmed.Substring(dot + 1).Trim('[', ']');
                }
                if (string.Equals(trimmed, LineTable, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
