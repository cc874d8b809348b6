using System;

namespace NORNEREN.Components
{
    /// <summary>
    /// One column a ReusableGridSearch can search: the SQL expression and how typed text is matched against
    /// it. FreeText columns take part in every plain word; Numeric ones only in plain words that are numbers
    /// (matched exactly); Scoped and Date columns only when the user names them ("status:ready", "so_date:&gt;01/01/2024").
    /// </summary>
    public sealed class SearchableColumn
    {
        public enum Kinds
        {
            FreeText,
            Numeric,
            Scoped,
            Date
        }

        public string Expression { get; private set; }
        public Kinds Kind { get; private set; }

        private SearchableColumn(string expression, Kinds kind)
        {
            Expression = expression;
            Kind = kind;
        }

        public static SearchableColumn FreeText(string expression)
        {
            return new SearchableColumn(expression, Kinds.FreeText);
        }

        public static SearchableColumn Numeric(string expression)
        {
            return new SearchableColumn(expression, Kinds.Numeric);
        }

        public static SearchableColumn Scoped(string expression)
        {
            return new SearchableColumn(expression, Kinds.Scoped);
        }

        public static SearchableColumn Date(string expression)
        {
            return new SearchableColumn(expression, Kinds.Date);
        }

        /// <summary>A number or other non-text column read as text, so LIKE and text comparison work on it.</summary>
        public static string AsText(string expression)
        {
            return "CONVERT(nvarchar(100), " + expression + ")";
        }

        /// <summary>A bit column read as 'Yes' / 'No' (NULL counts as No).</summary>
        public static string AsYesNo(string expression)
        {
            return "(CASE WHEN ISNULL(" + expression + ", 0) = 1 THEN 'Yes' ELSE 'No' END)";
        }
    }
}
