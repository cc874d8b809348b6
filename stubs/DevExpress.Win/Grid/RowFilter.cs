// Stand-in for DevExpress WinForms controls: the filter expressions a grid view's ActiveFilterString holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Parses "[Field] = 'x' AND ([Qty] > 2 OR [Name] LIKE 'A%')", with =, &lt;&gt;, !=, &lt;, &gt;, &lt;=, &gt;=,
    /// [NOT] LIKE, IS [NOT] NULL, [NOT] IN (...), NOT, AND, OR, Contains/StartsWith/EndsWith(field, 'x').
    /// </summary>
    internal class RowFilter
    {
        private readonly List<string> tokens = new List<string>();
        private int position;

        private RowFilter(string text)
        {
            // The tokens cover only the grammar in the class summary. There are no arithmetic
            // operators such as + or *, and a minus is read only as the sign of a number. A filter
            // that uses them therefore fails the length check below with a FormatException,
            // whereas the DevExpress criteria language accepts arithmetic.
            foreach (Match match in Regex.Matches(text, @"\s*(\[[^\]]*\]|'(?:[^']|'')*'|#[^#]*#|<>|!=|<=|>=|==|[=<>(),]|[A-Za-z_][A-Za-z0-9_.]*|-?\d+(?:\.\d+)?[mM]?)"))
                tokens.Add(match.Groups[1].Value);
            string joined = string.Concat(tokens).Replace(" ", "");
            if (joined.Length != text.Replace(" ", "").Replace("\t", "").Replace("\r", "").Replace("\n", "").Length)
                throw new FormatException("Cannot read the filter: " + text);
        }

        public static Func<ColumnView, object, bool> Parse(string text)
        {
            RowFilter parser = new RowFilter(text);
            Func<ColumnView, object, object> expression = parser.Or();
            if (parser.position < parser.tokens.Count) throw new FormatException("Cannot read the filter: " + text);
            return (view, item) => Equals(expression(view, item), true);
        }

        private string Peek { get { return position < tokens.Count ? tokens[position] : ""; } }

        private bool Accept(string token)
        {
            if (!string.Equals(Peek, token, StringComparison.OrdinalIgnoreCase)) return false;
            position++;
            return true;
        }

        private void Expect(string token)
        {
            if (!Accept(token)) throw new FormatException("Expected " + token + " in the filter");
        }

        private Func<ColumnView, object, object> Or()
        {
            Func<ColumnView, object, object> left = And();
            while (Accept("OR"))
            {
                Func<ColumnView, object, object> a = left, b = And();
                left = (v, i) => Equals(a(v, i), true) || Equals(b(v, i), true);
            }
            return left;
        }

        private Func<ColumnView, object, object> And()
        {
            Func<ColumnView, object, object> left = Not();
            while (Accept("AND"))
            {
                Func<ColumnView, object, object> a = left, b = Not();
                left = (v, i) => Equals(a(v, i), true) && Equals(b(v, i), true);
            }
            return left;
        }

        private Func<ColumnView, object, object> Not()
        {
            if (Accept("NOT"))
            {
                Func<ColumnView, object, object> inner = Not();
                return (v, i) => !Equals(inner(v, i), true);
            }
            return Comparison();
        }

        private Func<ColumnView, object, object> Comparison()
        {
            Func<ColumnView, object, object> left = Operand();
            if (Accept("IS"))
            {
                bool negate = Accept("NOT");
                Expect("NULL");
                return (v, i) => IsNull(left(v, i)) != negate;
            }
            bool not = Accept("NOT");
            if (Accept("LIKE"))
            {
                Func<ColumnView, object, object> pattern = Operand();
                return (v, i) => Like(left(v, i), pattern(v, i)) != not;
            }
            if (Accept("IN"))
            {
                Expect("(");
                List<Func<ColumnView, object, object>> values = new List<Func<ColumnView, object, object>> { Operand() };
                while (Accept(",")) values.Add(Operand());
                Expect(")");
                return (v, i) => values.Exists(value => ColumnView.CompareValues(Coerce(left(v, i), value(v, i)), value(v, i)) == 0) != not;
            }
            string op = Peek;
            if (op == "=" || op == "==" || op == "<>" || op == "!=" || op == "<" || op == ">" || op == "<=" || op == ">=")
            {
                position++;
                Func<ColumnView, object, object> right = Operand();
                return (v, i) =>
                {
                    object a = left(v, i), b = right(v, i);
                    if (IsNull(a) || IsNull(b)) return (op == "<>" || op == "!=") ? IsNull(a) != IsNull(b) : false;
                    int result = ColumnView.CompareValues(Coerce(a, b), Coerce(b, a));
                    switch (op)
                    {
                        case "<>": case "!=": return result != 0;
                        case "<": return result < 0;
                        case ">": return result > 0;
                        case "<=": return result <= 0;
                        case ">=": return result >= 0;
                        default: return result == 0;
                    }
                };
            }
            return left;
        }

        private Func<ColumnView, object, object> Operand()
        {
            string token = Peek;
            if (token.Length == 0) throw new FormatException("The filter ends too early");
            position++;
            if (token == "(")
            {
                Func<ColumnView, object, object> inner = Or();
                Expect(")");
                return inner;
            }
            if (token.StartsWith("["))
            {
                string field = token.Substring(1, token.Length - 2);
                return (v, i) => v.ReadValue(i, field);
            }
            if (token.StartsWith("'"))
            {
                string text = token.Substring(1, token.Length - 2).Replace("''", "'");
                return (v, i) => text;
            }
            if (token.StartsWith("#"))
            {
                DateTime date = DateTime.Parse(token.Trim('#'), CultureInfo.InvariantCulture);
                return (v, i) => date;
            }
            if (char.IsDigit(token[0]) || token[0] == '-')
            {
                decimal number = decimal.Parse(token.TrimEnd('m', 'M'), CultureInfo.InvariantCulture);
                return (v, i) => number;
            }
            if (string.Equals(token, "True", StringComparison.OrdinalIgnoreCase)) return (v, i) => true;
            if (string.Equals(token, "False", StringComparison.OrdinalIgnoreCase)) return (v, i) => false;
            if (string.Equals(token, "NULL", StringComparison.OrdinalIgnoreCase)) return (v, i) => null;
            if (Accept("("))
            {
                Func<ColumnView, object, object> first = Or();
                Expect(",");
                Func<ColumnView, object, object> second = Or();
                Expect(")");
                // Only two-argument functions are read. A name other than Contains, StartsWith or
                // EndsWith parses but throws a FormatException when a row is tested. The
                // DevExpress criteria language has many more functions, such as IsNullOrEmpty.
                string function = token.ToLowerInvariant();
                return (v, i) =>
                {
                    string a = Convert.ToString(first(v, i)), b = Convert.ToString(second(v, i));
                    if (function == "contains") return a.IndexOf(b, StringComparison.CurrentCultureIgnoreCase) >= 0;
                    if (function == "startswith") return a.StartsWith(b, StringComparison.CurrentCultureIgnoreCase);
                    if (function == "endswith") return a.EndsWith(b, StringComparison.CurrentCultureIgnoreCase);
                    throw new FormatException("Unknown filter function " + token);
                };
            }
            throw new FormatException("Cannot read '" + token + "' in the filter");
        }

        private static bool IsNull(object value)
        {
            return value == null || value is DBNull;
        }

        /// <summary>Reads a text literal as the other side's type (date, number, bool) so they compare.</summary>
        private static object Coerce(object value, object other)
        {
            string text = value as string;
            if (text == null || other == null || other is string) return value;
            try
            {
                if (other is DateTime) return DateTime.Parse(text, CultureInfo.CurrentCulture);
                if (ColumnView.IsNumber(other)) return decimal.Parse(text, NumberStyles.Any, CultureInfo.CurrentCulture);
                if (other is bool) return bool.Parse(text);
            }
            catch (FormatException)
            {
            }
            return value;
        }

        private static bool Like(object value, object pattern)
        {
            if (IsNull(value) || IsNull(pattern)) return false;
            StringBuilder regex = new StringBuilder("^");
            foreach (char c in Convert.ToString(pattern))
            {
                if (c == '%') regex.Append(".*");
                else if (c == '_') regex.Append('.');
                else regex.Append(Regex.Escape(c.ToString()));
            }
            regex.Append('$');
            return Regex.IsMatch(Convert.ToString(value), regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
