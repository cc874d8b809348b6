// Stand-in for DevExpress XPO: criteria operators and the criteria-language parser (DevExpress.Data.Filtering).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// This stub's BinaryOperatorType has only comparisons and Like, whereas XPO's
    /// BinaryOperatorType also has arithmetic and bitwise operators.
    /// </summary>
    public enum BinaryOperatorType
    {
        Equal,
        NotEqual,
        Greater,
        Less,
        LessOrEqual,
        GreaterOrEqual,
        Like
    }

    public enum GroupOperatorType
    {
        And,
        Or
    }

    /// <summary>
    /// Internal here and limited to Not and IsNull, unlike XPO, where UnaryOperatorType is public
    /// and also has Plus, Minus and BitwiseNot.
    /// </summary>
    internal enum UnaryOperatorType
    {
        Not,
        IsNull
    }

    public abstract class CriteriaOperator
    {
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(criteria))
            {
                return null;
            }
            return new CriteriaParser(criteria, parameters ?? new object[0]).ParseAll();
        }

        internal abstract void Write(StringBuilder sb);

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }
    }

    // A value: literal, ? parameter or constructor argument.
    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        internal override void Write(StringBuilder sb)
        {
            object v = Value;
            if (v == null || v is DBNull)
            {
                sb.Append("null");
            }
            else if (v is string || v is char || v is Guid)
            {
                sb.Append('\'').Append(v.ToString().Replace("'", "''")).Append('\'');
            }
            else if (v is DateTime)
            {
                sb.Append('#').Append(((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)).Append('#');
            }
            else if (v is bool)
            {
                sb.Append((bool)v ? "True" : "False");
            }
            else if (v is IFormattable)
            {
                sb.Append(((IFormattable)v).ToString(null, CultureInfo.InvariantCulture));
            }
            else
            {
                // A persistent object or other value: kept as a parameter-like literal text.
                sb.Append('\'').Append(v.ToString().Replace("'", "''")).Append('\'');
            }
        }
    }

    /// <summary>
    /// Internal in this stub, while XPO's OperandProperty is a public class.
    /// </summary>
    internal class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('[').Append(PropertyName).Append(']');
        }
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(string propertyName, object value)
            : this(propertyName, value, BinaryOperatorType.Equal)
        {
        }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : this(new OperandProperty(propertyName), value as CriteriaOperator ?? new OperandValue(value), type)
        {
        }

        internal BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type)
        {
            LeftOperand = left;
            RightOperand = right;
            OperatorType = type;
        }

        internal CriteriaOperator LeftOperand { get; private set; }

        internal CriteriaOperator RightOperand { get; private set; }

        public BinaryOperatorType OperatorType { get; private set; }

        internal static string Symbol(BinaryOperatorType type)
        {
            switch (type)
            {
                case BinaryOperatorType.Equal: return "=";
                case BinaryOperatorType.NotEqual: return "<>";
                case BinaryOperatorType.Greater: return ">";
                case BinaryOperatorType.Less: return "<";
                case BinaryOperatorType.LessOrEqual: return "<=";
                case BinaryOperatorType.GreaterOrEqual: return ">=";
                default: return "LIKE";
            }
        }

        internal override void Write(StringBuilder sb)
        {
            LeftOperand.Write(sb);
            sb.Append(' ').Append(Symbol(OperatorType)).Append(' ');
            RightOperand.Write(sb);
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            Operands = (operands ?? new CriteriaOperator[0]).Where(o => !ReferenceEquals(o, null)).ToList();
        }

        public GroupOperatorType OperatorType { get; private set; }

        internal List<CriteriaOperator> Operands { get; private set; }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('(');
            for (int i = 0; i < Operands.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(OperatorType == GroupOperatorType.And ? " And " : " Or ");
                }
                Operands[i].Write(sb);
            }
            sb.Append(')');
        }
    }

    /// <summary>
    /// Internal in this stub, while XPO's UnaryOperator is a public class.
    /// </summary>
    internal class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand)
        {
            OperatorType = type;
            Operand = operand;
        }

        public UnaryOperatorType OperatorType { get; private set; }

        public CriteriaOperator Operand { get; private set; }

        internal override void Write(StringBuilder sb)
        {
            if (OperatorType == UnaryOperatorType.Not)
            {
                sb.Append("Not (");
                Operand.Write(sb);
                sb.Append(')');
            }
            else
            {
                Operand.Write(sb);
                sb.Append(" Is Null");
            }
        }
    }

    // ISNULL(x, y): x, or y where x is null.
    internal class IsNullFunction : CriteriaOperator
    {
        /// <summary>
        /// Real XPO represents ISNULL(x, y) as a FunctionOperator of type IsNull, while this stub
        /// uses a class of its own for it.
        /// </summary>
        public IsNullFunction(CriteriaOperator operand, CriteriaOperator fallback)
        {
            Operand = operand;
            Fallback = fallback;
        }

        public CriteriaOperator Operand { get; private set; }

        public CriteriaOperator Fallback { get; private set; }

        internal override void Write(StringBuilder sb)
        {
            sb.Append("IsNull(");
            Operand.Write(sb);
            sb.Append(", ");
            Fallback.Write(sb);
            sb.Append(')');
        }
    }

    // Parses the criteria language: property names (A.B paths, [bracketed]), literals ('text' with ''
    // escapes, numbers, #dates#, True/False, null), ? parameters, = == <> != < > <= >=, LIKE,
    // IS [NOT] NULL, ISNULL(x) / ISNULL(x, y), NOT, AND, OR and parentheses; keywords in any case.
    internal class CriteriaParser
    {
        private readonly string text;
        private readonly object[] parameters;
        private int pos;
        private int nextParameter;

        public CriteriaParser(string text, object[] parameters)
        {
            this.text = text;
            this.parameters = parameters;
        }

        public CriteriaOperator ParseAll()
        {
            CriteriaOperator result = ParseOr();
            SkipSpace();
            if (pos < text.Length)
            {
                throw Error("unexpected '" + text.Substring(pos) + "'");
            }
            return result;
        }

        private Exception Error(string message)
        {
            // Parse errors come out as FormatException in this stub, whereas the real XPO parser
            // throws its own CriteriaParserException.
            return new FormatException("Criteria '" + text + "': " + message + " at position " + pos + ".");
        }

        private void SkipSpace()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }

        // Takes a keyword (whole word, any case) if it comes next.
        private bool Keyword(string word)
        {
            SkipSpace();
            if (pos + word.Length > text.Length || string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }
            int end = pos + word.Length;
            if (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
            {
                return false;
            }
            pos = end;
            return true;
        }

        private bool Symbol(string symbol)
        {
            SkipSpace();
            if (string.CompareOrdinal(text, pos, symbol, 0, symbol.Length) == 0)
            {
                pos += symbol.Length;
                return true;
            }
            return false;
        }

        private CriteriaOperator ParseOr()
        {
            List<CriteriaOperator> items = new List<CriteriaOperator> { ParseAnd() };
            while (Keyword("OR") || Symbol("||"))
            {
                items.Add(ParseAnd());
            }
            return items.Count == 1 ? items[0] : new GroupOperator(GroupOperatorType.Or, items.ToArray());
        }

        private CriteriaOperator ParseAnd()
        {
            List<CriteriaOperator> items = new List<CriteriaOperator> { ParseNot() };
            while (Keyword("AND") || Symbol("&&"))
            {
                items.Add(ParseNot());
            }
            return items.Count == 1 ? items[0] : new GroupOperator(GroupOperatorType.And, items.ToArray());
        }

        private CriteriaOperator ParseNot()
        {
            if (Keyword("NOT"))
            {
                return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            }
            return ParseComparison();
        }

        private CriteriaOperator ParseComparison()
        {
            CriteriaOperator left = ParsePrimary();
            if (Keyword("IS"))
            {
                bool not = Keyword("NOT");
                if (!Keyword("NULL"))
                {
                    throw Error("NULL expected after IS");
                }
                CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
            }
            int save = pos;
            if (Keyword("NOT"))
            {
                if (Keyword("LIKE"))
                {
                    return new UnaryOperator(UnaryOperatorType.Not, new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.Like));
                }
                pos = save;
                return left;
            }
            if (Keyword("LIKE"))
            {
                return new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.Like);
            }
            BinaryOperatorType type;
            if (Symbol("<>") || Symbol("!="))
            {
                type = BinaryOperatorType.NotEqual;
            }
            else if (Symbol("<="))
            {
                type = BinaryOperatorType.LessOrEqual;
            }
            else if (Symbol(">="))
            {
                type = BinaryOperatorType.GreaterOrEqual;
            }
            else if (Symbol("==") || Symbol("="))
            {
                type = BinaryOperatorType.Equal;
            }
            else if (Symbol("<"))
            {
                type = BinaryOperatorType.Less;
            }
            else if (Symbol(">"))
            {
                type = BinaryOperatorType.Greater;
            }
            else
            {
                return left;
            }
            return new BinaryOperator(left, ParsePrimary(), type);
        }

        private CriteriaOperator ParsePrimary()
        {
            SkipSpace();
            if (pos >= text.Length)
            {
                throw Error("operand expected");
            }
            char c = text[pos];
            if (c == '(')
            {
                pos++;
                CriteriaOperator inner = ParseOr();
                if (!Symbol(")"))
                {
                    throw Error("')' expected");
                }
                return inner;
            }
            if (c == '?')
            {
                pos++;
                if (nextParameter >= parameters.Length)
                {
                    throw Error("more ? than parameters");
                }
                return new OperandValue(parameters[nextParameter++]);
            }
            if (c == '\'')
            {
                return new OperandValue(ReadQuoted('\''));
            }
            if (c == '#')
            {
                pos++;
                int end = text.IndexOf('#', pos);
                if (end < 0)
                {
                    throw Error("unterminated date");
                }
                string date = text.Substring(pos, end - pos);
                pos = end + 1;
                return new OperandValue(DevExpress.Xpo.Metadata.XPMemberInfo.ParseDate(date));
            }
            if (char.IsDigit(c) || ((c == '-' || c == '+' || c == '.') && pos + 1 < text.Length && (char.IsDigit(text[pos + 1]) || text[pos + 1] == '.')))
            {
                return new OperandValue(ReadNumber());
            }
            if (c == '[')
            {
                pos++;
                int end = text.IndexOf(']', pos);
                if (end < 0)
                {
                    throw Error("unterminated [name]");
                }
                string name = text.Substring(pos, end - pos);
                pos = end + 1;
                return new OperandProperty(name.Trim());
            }
            if (char.IsLetter(c) || c == '_' || c == '^')
            {
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.' || text[pos] == '^'))
                {
                    pos++;
                }
                string word = text.Substring(start, pos - start);
                if (string.Equals(word, "true", StringComparison.OrdinalIgnoreCase))
                {
                    return new OperandValue(true);
                }
                if (string.Equals(word, "false", StringComparison.OrdinalIgnoreCase))
                {
                    return new OperandValue(false);
                }
                if (string.Equals(word, "null", StringComparison.OrdinalIgnoreCase))
                {
                    return new OperandValue(null);
                }
                if (Symbol("("))
                {
                    return ParseFunction(word);
                }
                return new OperandProperty(word);
            }
            throw Error("unexpected '" + c + "'");
        }

        private CriteriaOperator ParseFunction(string name)
        {
            List<CriteriaOperator> args = new List<CriteriaOperator>();
            if (!Symbol(")"))
            {
                do
                {
                    args.Add(ParseOr());
                }
                while (Symbol(","));
                if (!Symbol(")"))
                {
                    throw Error("')' expected");
                }
            }
            // Only IsNull with one or two arguments is accepted here, and any other name throws.
            // The real XPO criteria language also knows functions such as Len, Upper or Contains,
            // as well as In and Between, none of which this parser reads.
            if (string.Equals(name, "IsNull", StringComparison.OrdinalIgnoreCase))
            {
                if (args.Count == 1)
                {
                    return new UnaryOperator(UnaryOperatorType.IsNull, args[0]);
                }
                if (args.Count == 2)
                {
                    return new IsNullFunction(args[0], args[1]);
                }
            }
            throw Error("unknown function " + name + " with " + args.Count + " arguments");
        }

        private string ReadQuoted(char quote)
        {
            StringBuilder sb = new StringBuilder();
            pos++;
            while (true)
            {
                if (pos >= text.Length)
                {
                    throw Error("unterminated string");
                }
                char c = text[pos++];
                if (c == quote)
                {
                    if (pos < text.Length && text[pos] == quote)
                    {
                        sb.Append(quote);
                        pos++;
                        continue;
                    }
                    return sb.ToString();
                }
                sb.Append(c);
            }
        }

        private object ReadNumber()
        {
            int start = pos;
            if (text[pos] == '-' || text[pos] == '+')
            {
                pos++;
            }
            while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
            {
                pos++;
            }
            string number = text.Substring(start, pos - start);
            // XPO type suffixes: m (decimal), f, d, l.
            if (pos < text.Length && "mMfFdDlL".IndexOf(text[pos]) >= 0 && (pos + 1 == text.Length || !char.IsLetterOrDigit(text[pos + 1])))
            {
                pos++;
            }
            // The suffix skipped above does not choose the type. The digits are tried as int, then
            // long, decimal and double, so "5m" comes back as the int 5 here, while XPO gives a
            // decimal for an m suffix.
            int i;
            if (int.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i))
            {
                return i;
            }
            long l;
            if (long.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out l))
            {
                return l;
            }
            decimal m;
            if (decimal.TryParse(number, NumberStyles.Number, CultureInfo.InvariantCulture, out m))
            {
                return m;
            }
            return double.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
