// Stand-in for DevExpress XPO: translation of criteria and sorting into parameterised T-SQL SELECTs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    internal class SqlSelect
    {
        private readonly XPClassInfo root;
        private readonly StringBuilder joins = new StringBuilder();
        private readonly Dictionary<string, string> joinAliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private int nextAlias = 1;

        public SqlSelect(XPClassInfo root)
        {
            this.root = root;
            Parameters = new List<SqlParameter>();
        }

        public List<SqlParameter> Parameters { get; private set; }

        // SELECT [TOP n] N0.[col], ... FROM [table] N0 [LEFT JOIN ...] [WHERE ...] [ORDER BY ...]
        public string Build(CriteriaOperator criteria, IEnumerable<SortProperty> sorting, int top)
        {
            string where = ReferenceEquals(criteria, null) ? null : Condition(criteria);
            List<string> order = new List<string>();
            if (sorting != null)
            {
                foreach (SortProperty sort in sorting)
                {
                    order.Add(Column(sort.PropertyName).Sql + (sort.Direction == SortingDirection.Descending ? " DESC" : " ASC"));
                }
            }
            StringBuilder sb = new StringBuilder("SELECT ");
            if (top > 0)
            {
                sb.Append("TOP ").Append(top).Append(' ');
            }
            sb.Append(string.Join(", ", root.Members.Select(m => "N0." + Quote(m.MappingField))));
            sb.Append(" FROM ").Append(Quote(root.TableName)).Append(" N0").Append(joins);
            if (where != null)
            {
                sb.Append(" WHERE ").Append(where);
            }
            if (order.Count > 0)
            {
                sb.Append(" ORDER BY ").Append(string.Join(", ", order));
            }
            return sb.ToString();
        }

        public static string Quote(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        private sealed class Operand
        {
            public string Sql;
            public Type Type;
            public OperandValue Value;
        }

        // Resolves a property path (A.B.C) from the root class: references are joined; a path that
        // ends in the referenced class's key uses the reference column itself.
        private Operand Column(string path)
        {
            string[] parts = path.Split('.');
            XPClassInfo cls = root;
            string alias = "N0";
            string joined = "";
            for (int i = 0; i < parts.Length; i++)
            {
                XPMemberInfo m = cls.GetMember(parts[i]);
                if (m == null)
                {
                    throw new InvalidOperationException("'" + path + "': " + cls.ClassType.Name + " has no persistent member '" + parts[i] + "'.");
                }
                XPClassInfo reference = m.ReferenceType;
                if (i == parts.Length - 1)
                {
                    return new Operand { Sql = alias + "." + Quote(m.MappingField), Type = m.ColumnType };
                }
                if (reference == null)
                {
                    throw new InvalidOperationException("'" + path + "': " + parts[i] + " is not a reference.");
                }
                if (i == parts.Length - 2 && reference.KeyMembers.Count == 1
                    && string.Equals(reference.KeyMembers[0].Name, parts[i + 1], StringComparison.OrdinalIgnoreCase))
                {
                    return new Operand { Sql = alias + "." + Quote(m.MappingField), Type = m.ColumnType };
                }
                joined += "." + m.Name;
                string next;
                if (!joinAliases.TryGetValue(joined, out next))
                {
                    next = "N" + nextAlias++;
                    joinAliases[joined] = next;
                    joins.Append(" LEFT JOIN ").Append(Quote(reference.TableName)).Append(' ').Append(next)
                        .Append(" ON ").Append(next).Append('.').Append(Quote(reference.SingleKey.MappingField))
                        .Append(" = ").Append(alias).Append('.').Append(Quote(m.MappingField));
                }
                alias = next;
                cls = reference;
            }
            throw new InvalidOperationException("Empty property path.");
        }

        private string Condition(CriteriaOperator op)
        {
            GroupOperator group = op as GroupOperator;
            if (group != null)
            {
                if (group.Operands.Count == 0)
                {
                    return "1 = 1";
                }
                string glue = group.OperatorType == GroupOperatorType.And ? " AND " : " OR ";
                return "(" + string.Join(glue, group.Operands.Select(Condition)) + ")";
            }
            UnaryOperator unary = op as UnaryOperator;
            if (unary != null)
            {
                if (unary.OperatorType == UnaryOperatorType.Not)
                {
                    return "NOT (" + Condition(unary.Operand) + ")";
                }
                // Every unary operator other than Not becomes an IS NULL test in this stub, while
                // XPO writes Minus, Plus and BitwiseNot as arithmetic on the operand.
                return Expression(unary.Operand).Sql + " IS NULL";
            }
            BinaryOperator binary = op as BinaryOperator;
            if (binary != null)
            {
                Operand left = Expression(binary.LeftOperand);
                Operand right = Expression(binary.RightOperand);
                if (binary.OperatorType == BinaryOperatorType.Like)
                {
                    return left.Sql + " LIKE " + Bind(right, typeof(string));
                }
                // A null value compares as IS [NOT] NULL, as XPO does.
                if (binary.OperatorType == BinaryOperatorType.Equal || binary.OperatorType == BinaryOperatorType.NotEqual)
                {
                    Operand column = right.Value != null ? left : right;
                    Operand value = right.Value != null ? right : left;
                    if (value.Value != null && column.Value == null && IsNull(value.Value.Value))
                    {
                        return column.Sql + (binary.OperatorType == BinaryOperatorType.Equal ? " IS NULL" : " IS NOT NULL");
                    }
                }
                string l = Bind(left, right.Type);
                string r = Bind(right, left.Type);
                return l + " " + BinaryOperator.Symbol(binary.OperatorType) + " " + r;
            }
            // A lone property or value used as a condition: true when it is true / non-zero.
            Operand single = Expression(op);
            return Bind(single, typeof(bool)) + " = 1";
        }

        private static bool IsNull(object value)
        {
            return value == null || value is DBNull;
        }

        private Operand Expression(CriteriaOperator op)
        {
            OperandProperty property = op as OperandProperty;
            if (property != null)
            {
                return Column(property.PropertyName);
            }
            OperandValue value = op as OperandValue;
            if (!ReferenceEquals(value, null))
            {
                return new Operand { Value = value };
            }
            IsNullFunction isNull = op as IsNullFunction;
            if (isNull != null)
            {
                Operand inner = Expression(isNull.Operand);
                Operand fallback = Expression(isNull.Fallback);
                return new Operand { Sql = "ISNULL(" + Bind(inner, fallback.Type) + ", " + Bind(fallback, inner.Type) + ")", Type = inner.Type ?? fallback.Type };
            }
            return new Operand { Sql = "(CASE WHEN " + Condition(op) + " THEN 1 ELSE 0 END)", Type = typeof(bool) };
        }

        // SQL for an operand; a value becomes a parameter converted to the type of what it is
        // compared with (dates and numbers written as text, 0/1 for booleans, objects for keys).
        private string Bind(Operand operand, Type compareType)
        {
            if (operand.Value == null)
            {
                return operand.Sql;
            }
            object value = operand.Value.Value;
            XPBaseObject obj = value as XPBaseObject;
            if (obj != null)
            {
                value = obj.ClassInfo.SingleKey.GetValue(obj);
            }
            if (compareType != null && !IsNull(value))
            {
                value = ConvertLoose(value, compareType);
            }
            return AddParameter(value);
        }

        private static object ConvertLoose(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            string text = value as string;
            if (text != null && target != typeof(string) && target != typeof(bool) && target != typeof(DateTime))
            {
                string t = text.Trim();
                if (string.Equals(t, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(t, "false", StringComparison.OrdinalIgnoreCase))
                {
                    value = string.Equals(t, "true", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
                }
            }
            try
            {
                return XPMemberInfo.ConvertTo(value, target);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                // Not representable in the member's type (e.g. an out-of-range number): compare as given.
                return value;
            }
        }

        public string AddParameter(object value)
        {
            string name = "@p" + Parameters.Count;
            Parameters.Add(MakeParameter(name, value, value == null ? null : value.GetType()));
            return name;
        }

        internal static SqlParameter MakeParameter(string name, object value, Type type)
        {
            SqlParameter p = new SqlParameter(name, value ?? DBNull.Value);
            Type t = type == null ? null : Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(DateTime))
            {
                p.SqlDbType = SqlDbType.DateTime;
            }
            else if (t == typeof(byte[]))
            {
                p.SqlDbType = SqlDbType.VarBinary;
                p.Size = -1;
            }
            else if (t == typeof(string) || t == typeof(char))
            {
                p.SqlDbType = SqlDbType.NVarChar;
                p.Size = -1;
            }
            else if (t == typeof(bool))
            {
                p.SqlDbType = SqlDbType.Bit;
            }
            else if (t == typeof(int))
            {
                p.SqlDbType = SqlDbType.Int;
            }
            else if (t == typeof(double))
            {
                p.SqlDbType = SqlDbType.Float;
            }
            return p;
        }
    }
}
