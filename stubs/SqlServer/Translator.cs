// Stand-in for Microsoft SQL Server: translates T-SQL (parsed by ScriptDom) into SQLite SQL and types every
// result column as SQL Server would (from the tables' declared SQL Server types).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    internal sealed class Source
    {
        public string Alias;
        public Table Table;
        public List<Column> Columns;
    }

    internal sealed class Scope
    {
        public Scope Parent;
        public List<Source> Sources = new List<Source>();
        public Dictionary<string, Query> Ctes;
        public List<string> Where = new List<string>();
        public List<Column> Output;
        public bool InOrderBy;
        public bool HasAggregate;

        public Query FindCte(string name)
        {
            for (Scope s = this; s != null; s = s.Parent)
            {
                Query q;
                if (s.Ctes != null && s.Ctes.TryGetValue(name, out q))
                {
                    return q;
                }
            }
            return null;
        }
    }

    internal sealed class Query
    {
        public string Sql;
        public List<Column> Columns;
        public List<string> Elements;
        public string Tail;
        public bool Limited;
        public bool TopOne;
        public bool Aggregate;
        public bool Assign;
    }

    internal sealed class Translator
    {
        private static readonly HashSet<string> Aggregates = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "COUNT", "COUNT_BIG", "SUM", "AVG", "MIN", "MAX", "STRING_AGG", "CHECKSUM_AGG"
        };

        private readonly Session _session;
        private readonly Dictionary<string, Param> _vars;

        public Dictionary<string, Param> Vars
        {
            get { return _vars; }
        }
        public readonly HashSet<string> Used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        // In a trigger's body: the tables deleted and inserted, each a one-row query on SQLite's OLD or NEW row.
        public Dictionary<string, Query> RowTables;

        public Translator(Session session, Dictionary<string, Param> vars)
        {
            _session = session;
            _vars = vars;
        }

        public static string Q(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        public static string Lit(string s)
        {
            return s == null ? "NULL" : "'" + s.Replace("'", "''") + "'";
        }

        // ---- queries ----

        public Query Select(QueryExpression q, Scope parent, WithCtesAndXmlNamespaces with, List<SqlType> coerce)
        {
            string prefix = "";
            if (with != null && with.CommonTableExpressions.Count > 0)
            {
                var withScope = new Scope { Parent = parent, Ctes = new Dictionary<string, Query>(StringComparer.OrdinalIgnoreCase) };
                var parts = new List<string>();
                foreach (CommonTableExpression cte in with.CommonTableExpressions)
                {
                    Query cq = Select(cte.QueryExpression, withScope, null, null);
                    Rename(cq, cte.Columns);
                    withScope.Ctes[cte.ExpressionName.Value] = cq;
                    parts.Add(Q(cte.ExpressionName.Value) + " AS (" + cq.Sql + ")");
                }
                prefix = "WITH " + string.Join(", ", parts) + " ";
                parent = withScope;
            }
            Query result = SelectBody(q, parent, coerce);
            result.Sql = prefix + result.Sql;
            return result;
        }

        private static void Rename(Query q, IList<Identifier> names)
        {
            if (names == null || names.Count == 0)
            {
                return;
            }
            var cols = new List<Column>();
            for (int i = 0; i < q.Columns.Count; i++)
            {
                cols.Add(new Column(i < names.Count ? names[i].Value : q.Columns[i].Name, q.Columns[i].Type));
            }
            q.Columns = cols;
            q.Sql = "SELECT * FROM (" + q.Sql + ")";
        }

        private Query SelectBody(QueryExpression q, Scope parent, List<SqlType> coerce)
        {
            var spec = q as QuerySpecification;
            if (spec != null)
            {
                return Specification(spec, parent, coerce);
            }
            var paren = q as QueryParenthesisExpression;
            if (paren != null)
            {
                Query inner = SelectBody(paren.QueryExpression, parent, coerce);
                if (paren.OrderByClause == null)
                {
                    return inner;
                }
                return Ordered(inner, paren.OrderByClause, parent);
            }
            var bin = q as BinaryQueryExpression;
            if (bin != null)
            {
                Query a = SelectBody(bin.FirstQueryExpression, parent, coerce);
                Query b = SelectBody(bin.SecondQueryExpression, parent, coerce);
                string op = bin.BinaryQueryExpressionType == BinaryQueryExpressionType.Union ? "UNION" : bin.BinaryQueryExpressionType == BinaryQueryExpressionType.Except ? "EXCEPT" : "INTERSECT";
                if (bin.All)
                {
                    op += " ALL";
                }
                var cols = new List<Column>();
                for (int i = 0; i < a.Columns.Count; i++)
                {
                    cols.Add(new Column(a.Columns[i].Name, i < b.Columns.Count ? SqlType.Higher(a.Columns[i].Type, b.Columns[i].Type) : a.Columns[i].Type));
                }
                var u = new Query { Sql = Wrap(a) + " " + op + " " + Wrap(b), Columns = cols };
                return bin.OrderByClause == null ? u : Ordered(u, bin.OrderByClause, parent);
            }
            throw Unsupported(q);
        }

        private static string Wrap(Query q)
        {
            return q.Limited ? "SELECT * FROM (" + q.Sql + ")" : q.Sql;
        }

        private Query Ordered(Query inner, OrderByClause order, Scope parent)
        {
            var sc = new Scope { Parent = parent, Output = inner.Columns, InOrderBy = true };
            return new Query { Sql = Wrap(inner) + " ORDER BY " + OrderBy(order, sc), Columns = inner.Columns, Limited = true };
        }

        private string OrderBy(OrderByClause order, Scope sc)
        {
            sc.InOrderBy = true;
            var parts = new List<string>();
            foreach (ExpressionWithSortOrder e in order.OrderByElements)
            {
                SqlType t;
                string sql = Expr(e.Expression, sc, out t);
                if (t != null && t.IsString)
                {
                    sql = "(" + sql + ") COLLATE MSSQL";
                }
                parts.Add(sql + (e.SortOrder == SortOrder.Descending ? " DESC" : ""));
            }
            sc.InOrderBy = false;
            return string.Join(", ", parts);
        }

        private Query Specification(QuerySpecification qs, Scope parent, List<SqlType> coerce)
        {
            var sc = new Scope { Parent = parent };
            string from = "";
            if (qs.FromClause != null)
            {
                from = " FROM " + string.Join(", ", qs.FromClause.TableReferences.Select(r => TableRef(r, sc)));
            }
            var cols = new List<Column>();
            var elements = new List<string>();
            var parts = new List<string>();
            bool assign = false;
            foreach (SelectElement el in qs.SelectElements)
            {
                var star = el as SelectStarExpression;
                if (star != null)
                {
                    IEnumerable<Source> sources = sc.Sources;
                    if (star.Qualifier != null)
                    {
                        string alias = star.Qualifier.Identifiers.Last().Value;
                        Source src = FindSource(sc, alias);
                        if (src == null)
                        {
                            throw new TSqlException(4104, "The multi-part identifier \"" + alias + "\" could not be bound.");
                        }
                        sources = new[] { src };
                    }
                    foreach (Source src in sources)
                    {
                        foreach (Column c in src.Columns)
                        {
                            string sql = c.Sql ?? Q(src.Alias) + "." + Q(c.Name);
                            elements.Add(sql);
                            parts.Add(sql + " AS " + Q(c.Name));
                            cols.Add(new Column(c.Name, c.Type));
                        }
                    }
                    continue;
                }
                var sv = el as SelectSetVariable;
                if (sv != null)
                {
                    SqlType vt;
                    string v = Variable(sv.Variable.Name, out vt);
                    SqlType et;
                    string ve = Expr(sv.Expression, sc, out et);
                    elements.Add(ve);
                    parts.Add(Cast(ve, et, vt, -2));
                    cols.Add(new Column(sv.Variable.Name.TrimStart('@'), vt));
                    assign = true;
                    continue;
                }
                var se = el as SelectScalarExpression;
                SqlType t;
                string e = Expr(se.Expression, sc, out t);
                string name = se.ColumnName != null ? se.ColumnName.Value : "";
                if (se.ColumnName == null && se.Expression is ColumnReferenceExpression)
                {
                    name = ColumnName((ColumnReferenceExpression)se.Expression, sc);
                }
                if (coerce != null && cols.Count < coerce.Count)
                {
                    e = Cast(e, t, coerce[cols.Count], -1);
                    t = coerce[cols.Count];
                }
                elements.Add(e);
                parts.Add(name.Length > 0 ? e + " AS " + Q(name) : e);
                cols.Add(new Column(name, t));
            }
            var where = new List<string>();
            if (qs.WhereClause != null)
            {
                where.Add(Bool(qs.WhereClause.SearchCondition, sc));
            }
            where.AddRange(sc.Where);
            string tail = from + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where.Select(w => "(" + w + ")")) : "");
            if (qs.GroupByClause != null)
            {
                var groups = new List<string>();
                foreach (GroupingSpecification g in qs.GroupByClause.GroupingSpecifications)
                {
                    var eg = g as ExpressionGroupingSpecification;
                    // Only plain expressions can be grouped. ROLLUP, CUBE, GROUPING SETS and the
                    // empty grouping (), all of which SQL Server accepts, raise the "does not
                    // support" error here.
                    if (eg == null)
                    {
                        throw Unsupported(g);
                    }
                    SqlType gt;
                    string gs = Expr(eg.Expression, sc, out gt);
                    groups.Add(gt != null && gt.IsString ? "(" + gs + ") COLLATE MSSQL" : gs);
                }
                tail += " GROUP BY " + string.Join(", ", groups);
            }
            if (qs.HavingClause != null)
            {
                tail += " HAVING " + Bool(qs.HavingClause.SearchCondition, sc);
            }
            sc.Output = cols;
            bool limited = false;
            if (qs.OrderByClause != null)
            {
                tail += " ORDER BY " + OrderBy(qs.OrderByClause, sc);
                limited = true;
            }
            bool topOne = false;
            string distinct = qs.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            if (qs.TopRowFilter != null)
            {
                SqlType tt;
                string n = Expr(qs.TopRowFilter.Expression, sc, out tt);
                topOne = n == "1";
                if (qs.TopRowFilter.Percent)
                {
                    string inner = "SELECT " + distinct + string.Join(", ", parts) + tail;
                    n = "(SELECT CAST((COUNT(*) * (" + n + ") + 99) / 100 AS INTEGER) FROM (" + inner + "))";
                }
                tail += " LIMIT " + n;
                limited = true;
            }
            if (qs.OffsetClause != null)
            {
                SqlType ot;
                if (qs.TopRowFilter == null)
                {
                    tail += " LIMIT " + (qs.OffsetClause.FetchExpression != null ? Expr(qs.OffsetClause.FetchExpression, sc, out ot) : "-1");
                }
                tail += " OFFSET " + Expr(qs.OffsetClause.OffsetExpression, sc, out ot);
                limited = true;
            }
            return new Query
            {
                Sql = "SELECT " + distinct + (parts.Count == 0 ? "NULL" : string.Join(", ", parts)) + tail,
                Columns = cols,
                Elements = elements,
                Tail = tail,
                Limited = limited,
                TopOne = topOne,
                Aggregate = sc.HasAggregate && qs.GroupByClause == null,
                Assign = assign
            };
        }

        private string ColumnName(ColumnReferenceExpression c, Scope sc)
        {
            if (c.MultiPartIdentifier == null)
            {
                return "";
            }
            string name = c.MultiPartIdentifier.Identifiers.Last().Value;
            Column col;
            Source src;
            return Resolve(c, sc, out col, out src) && col != null ? col.Name : name;
        }

        // ---- FROM ----

        public string TableRef(TableReference r, Scope sc)
        {
            var named = r as NamedTableReference;
            if (named != null)
            {
                string name = named.SchemaObject.BaseIdentifier.Value;
                string alias = named.Alias != null ? named.Alias.Value : name;
                if (named.SchemaObject.SchemaIdentifier == null)
                {
                    Query cte = sc.FindCte(name);
                    if (cte != null)
                    {
                        sc.Sources.Add(new Source { Alias = alias, Columns = cte.Columns });
                        return Q(name) + " AS " + Q(alias);
                    }
                }
                Query row;
                if (RowTables != null && named.SchemaObject.SchemaIdentifier == null && RowTables.TryGetValue(name, out row))
                {
                    sc.Sources.Add(new Source { Alias = alias, Columns = row.Columns });
                    return "(" + row.Sql + ") AS " + Q(alias);
                }
                Table t = _session.FindTable(named.SchemaObject);
                if (t == null)
                {
                    throw new TSqlException(208, "Invalid object name '" + ObjectText(named.SchemaObject) + "'.");
                }
                sc.Sources.Add(new Source { Alias = alias, Columns = t.Columns, Table = t });
                return Q(t.Name) + " AS " + Q(alias);
            }
            var join = r as QualifiedJoin;
            if (join != null)
            {
                string left = TableRef(join.FirstTableReference, sc);
                string right = TableRef(join.SecondTableReference, sc);
                string kind = join.QualifiedJoinType == QualifiedJoinType.Inner ? "JOIN" : join.QualifiedJoinType == QualifiedJoinType.LeftOuter ? "LEFT JOIN" : join.QualifiedJoinType == QualifiedJoinType.RightOuter ? "RIGHT JOIN" : "FULL JOIN";
                return left + " " + kind + " " + right + " ON " + Bool(join.SearchCondition, sc);
            }
            var unq = r as UnqualifiedJoin;
            if (unq != null)
            {
                string left = TableRef(unq.FirstTableReference, sc);
                if (unq.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin)
                {
                    return left + " CROSS JOIN " + TableRef(unq.SecondTableReference, sc);
                }
                Apply(unq.SecondTableReference as QueryDerivedTable, unq.UnqualifiedJoinType == UnqualifiedJoinType.CrossApply, sc);
                return left;
            }
            var derived = r as QueryDerivedTable;
            if (derived != null)
            {
                Query q = Select(derived.QueryExpression, sc.Parent, null, null);
                Rename(q, derived.Columns);
                sc.Sources.Add(new Source { Alias = derived.Alias.Value, Columns = q.Columns });
                return "(" + q.Sql + ") AS " + Q(derived.Alias.Value);
            }
            var paren = r as JoinParenthesisTableReference;
            if (paren != null)
            {
                return "(" + TableRef(paren.Join, sc) + ")";
            }
            throw Unsupported(r);
        }

        /// <summary>OUTER/CROSS APPLY of a one-row subquery (TOP 1, or aggregates without GROUP BY): each of its
        /// columns becomes a correlated scalar subquery (SQLite has no lateral joins).</summary>
        private void Apply(QueryDerivedTable d, bool cross, Scope sc)
        {
            var spec = d == null ? null : d.QueryExpression as QuerySpecification;
            if (spec == null)
            {
                throw new TSqlException(50000, "APPLY is supported only with a derived table (SELECT TOP 1 ...) AS alias.");
            }
            Query q = Specification(spec, sc, null);
            if (!q.TopOne && !q.Aggregate)
            {
                throw new TSqlException(50000, "APPLY is supported only for subqueries returning one row (TOP 1 or aggregates).");
            }
            var cols = new List<Column>();
            for (int i = 0; i < q.Columns.Count; i++)
            {
                cols.Add(new Column(q.Columns[i].Name, q.Columns[i].Type) { Sql = "(SELECT " + q.Elements[i] + q.Tail + ")" });
            }
            if (cross && q.TopOne)
            {
                sc.Where.Add("EXISTS (SELECT 1" + q.Tail + ")");
            }
            sc.Sources.Add(new Source { Alias = d.Alias.Value, Columns = cols });
        }

        public static string ObjectText(SchemaObjectName n)
        {
            return string.Join(".", n.Identifiers.Select(i => i.Value));
        }

        private static Source FindSource(Scope sc, string alias)
        {
            for (Scope s = sc; s != null; s = s.Parent)
            {
                Source src = s.Sources.LastOrDefault(x => string.Equals(x.Alias, alias, StringComparison.OrdinalIgnoreCase));
                if (src != null)
                {
                    return src;
                }
            }
            return null;
        }

        private bool Resolve(ColumnReferenceExpression c, Scope sc, out Column col, out Source src)
        {
            IList<Identifier> ids = c.MultiPartIdentifier.Identifiers;
            string name = ids[ids.Count - 1].Value;
            col = null;
            src = null;
            if (ids.Count >= 2)
            {
                src = FindSource(sc, ids[ids.Count - 2].Value);
                if (src == null)
                {
                    return false;
                }
                col = src.Columns.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                return true;
            }
            for (Scope s = sc; s != null; s = s.Parent)
            {
                foreach (Source candidate in s.Sources)
                {
                    Column found = candidate.Columns.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (found != null)
                    {
                        col = found;
                        src = candidate;
                        return true;
                    }
                }
            }
            return false;
        }

        private string ColumnRef(ColumnReferenceExpression c, Scope sc, out SqlType t)
        {
            t = null;
            // Only regular column references are accepted. Pseudo-columns such as $IDENTITY and
            // $ROWGUID, which SQL Server resolves, raise the "does not support" error here.
            if (c.ColumnType != ColumnType.Regular || c.MultiPartIdentifier == null)
            {
                throw Unsupported(c);
            }
            IList<Identifier> ids = c.MultiPartIdentifier.Identifiers;
            string name = ids[ids.Count - 1].Value;
            if (ids.Count == 1 && sc.InOrderBy && sc.Output != null)
            {
                Column o = sc.Output.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (o != null)
                {
                    t = o.Type;
                    return Q(o.Name);
                }
            }
            Column col;
            Source src;
            if (!Resolve(c, sc, out col, out src))
            {
                if (ids.Count >= 2)
                {
                    throw new TSqlException(4104, "The multi-part identifier \"" + string.Join(".", ids.Select(i => i.Value)) + "\" could not be bound.");
                }
                throw new TSqlException(207, "Invalid column name '" + name + "'.");
            }
            if (col == null)
            {
                throw new TSqlException(207, "Invalid column name '" + name + "'.");
            }
            t = col.Type;
            return col.Sql ?? Q(src.Alias) + "." + Q(col.Name);
        }

        // ---- expressions ----

        public string Expr(ScalarExpression e, Scope sc, out SqlType t)
        {
            t = null;
            if (e is ColumnReferenceExpression)
            {
                return ColumnRef((ColumnReferenceExpression)e, sc, out t);
            }
            if (e is IntegerLiteral)
            {
                string v = ((IntegerLiteral)e).Value;
                long n = long.Parse(v, CultureInfo.InvariantCulture);
                // An integer literal outside the int range is typed bigint here; SQL Server types
                // such a constant as decimal (numeric with scale 0). For example, 3000000000 gives
                // bigint here but numeric(10,0) there.
                t = SqlType.Of(n > int.MaxValue || n < int.MinValue ? "bigint" : "int");
                return n.ToString(CultureInfo.InvariantCulture);
            }
            if (e is NumericLiteral)
            {
                string v = ((NumericLiteral)e).Value;
                int dot = v.IndexOf('.');
                int scale = dot < 0 ? 0 : v.Length - dot - 1;
                t = new SqlType("decimal", 0, Math.Max(1, v.Replace(".", "").TrimStart('0').Length), scale);
                return v.StartsWith(".") ? "0" + v : v.EndsWith(".") ? v + "0" : v;
            }
            if (e is RealLiteral)
            {
                t = SqlType.Of("float");
                return ((RealLiteral)e).Value;
            }
            if (e is MoneyLiteral)
            {
                t = SqlType.Of("money");
                return ((MoneyLiteral)e).Value.TrimStart('$', '£', '€');
            }
            if (e is StringLiteral)
            {
                var s = (StringLiteral)e;
                t = new SqlType(s.IsNational ? "nvarchar" : "varchar", Math.Max(1, s.Value.Length), 0, 0);
                return Lit(s.Value);
            }
            if (e is NullLiteral)
            {
                return "NULL";
            }
            if (e is BinaryLiteral)
            {
                t = new SqlType("varbinary", -1, 0, 0);
                string hex = ((BinaryLiteral)e).Value.Substring(2);
                return "X'" + (hex.Length % 2 == 1 ? "0" + hex : hex) + "'";
            }
            if (e is VariableReference)
            {
                return Variable(((VariableReference)e).Name, out t);
            }
            if (e is GlobalVariableExpression)
            {
                return Global(((GlobalVariableExpression)e).Name, out t);
            }
            if (e is ParenthesisExpression)
            {
                return "(" + Expr(((ParenthesisExpression)e).Expression, sc, out t) + ")";
            }
            if (e is UnaryExpression)
            {
                var u = (UnaryExpression)e;
                string x = Expr(u.Expression, sc, out t);
                return u.UnaryExpressionType == UnaryExpressionType.Negative ? "(-" + x + ")" : u.UnaryExpressionType == UnaryExpressionType.BitwiseNot ? "(~" + x + ")" : x;
            }
            if (e is BinaryExpression)
            {
                return Binary((BinaryExpression)e, sc, out t);
            }
            if (e is ScalarSubquery)
            {
                Query q = Select(((ScalarSubquery)e).QueryExpression, sc, null, null);
                t = q.Columns.Count > 0 ? q.Columns[0].Type : null;
                return "(" + q.Sql + ")";
            }
            if (e is SearchedCaseExpression)
            {
                var c = (SearchedCaseExpression)e;
                var parts = new List<string>();
                var values = new List<KeyValuePair<string, SqlType>>();
                foreach (SearchedWhenClause w in c.WhenClauses)
                {
                    SqlType wt;
                    string then = Expr(w.ThenExpression, sc, out wt);
                    parts.Add(" WHEN " + Bool(w.WhenExpression, sc) + " THEN ");
                    values.Add(new KeyValuePair<string, SqlType>(then, wt));
                }
                return Case("CASE", parts, values, c.ElseExpression, sc, out t);
            }
            if (e is SimpleCaseExpression)
            {
                var c = (SimpleCaseExpression)e;
                SqlType it;
                string input = Expr(c.InputExpression, sc, out it);
                var parts = new List<string>();
                var values = new List<KeyValuePair<string, SqlType>>();
                foreach (SimpleWhenClause w in c.WhenClauses)
                {
                    SqlType wt, vt;
                    string when = Expr(w.WhenExpression, sc, out wt);
                    string then = Expr(w.ThenExpression, sc, out vt);
                    parts.Add(" WHEN " + Compare(input, it, "=", when, wt) + " THEN ");
                    values.Add(new KeyValuePair<string, SqlType>(then, vt));
                }
                return Case("CASE", parts, values, c.ElseExpression, sc, out t);
            }
            if (e is IIfCall)
            {
                var c = (IIfCall)e;
                SqlType a, b;
                string x = Expr(c.ThenExpression, sc, out a);
                string y = Expr(c.ElseExpression, sc, out b);
                t = SqlType.Higher(a, b);
                return "(CASE WHEN " + Bool(c.Predicate, sc) + " THEN " + Cast(x, a, t, -2) + " ELSE " + Cast(y, b, t, -2) + " END)";
            }
            if (e is CoalesceExpression)
            {
                var args = ((CoalesceExpression)e).Expressions.Select(x => { SqlType xt; string s = Expr(x, sc, out xt); return new KeyValuePair<string, SqlType>(s, xt); }).ToList();
                foreach (var a in args)
                {
                    t = SqlType.Higher(t, a.Value);
                }
                SqlType target = t;
                return "coalesce(" + string.Join(", ", args.Select(a => Cast(a.Key, a.Value, target, -2))) + (args.Count == 1 ? ", NULL" : "") + ")";
            }
            if (e is NullIfExpression)
            {
                var n = (NullIfExpression)e;
                SqlType b;
                string x = Expr(n.FirstExpression, sc, out t);
                string y = Expr(n.SecondExpression, sc, out b);
                return "nullif(" + x + ", " + Cast(y, b, t, -2) + ")";
            }
            if (e is CastCall)
            {
                var c = (CastCall)e;
                SqlType from;
                string x = Expr(c.Parameter, sc, out from);
                t = TypeOf(c.DataType, true);
                return Cast(x, from, t, -1);
            }
            if (e is ConvertCall || e is TryConvertCall || e is TryCastCall)
            {
                DataTypeReference dt = e is ConvertCall ? ((ConvertCall)e).DataType : e is TryConvertCall ? ((TryConvertCall)e).DataType : ((TryCastCall)e).DataType;
                ScalarExpression p = e is ConvertCall ? ((ConvertCall)e).Parameter : e is TryConvertCall ? ((TryConvertCall)e).Parameter : ((TryCastCall)e).Parameter;
                ScalarExpression styleExpr = e is ConvertCall ? ((ConvertCall)e).Style : e is TryConvertCall ? ((TryConvertCall)e).Style : null;
                SqlType from;
                string x = Expr(p, sc, out from);
                t = TypeOf(dt, true);
                int style = styleExpr is IntegerLiteral ? int.Parse(((IntegerLiteral)styleExpr).Value) : -1;
                string sql = Cast(x, from, t, style);
                return e is ConvertCall || sql == x ? sql : sql.Replace("tsql_cast(", "tsql_trycast(");
            }
            if (e is LeftFunctionCall || e is RightFunctionCall)
            {
                IList<ScalarExpression> ps = e is LeftFunctionCall ? ((LeftFunctionCall)e).Parameters : ((RightFunctionCall)e).Parameters;
                SqlType nt;
                string s = Str(ps[0], sc, out t);
                string n = Expr(ps[1], sc, out nt);
                // LEFT with a negative length gives an empty string here because of max(0, n). SQL
                // Server instead raises an invalid-length error for a negative length.
                return e is LeftFunctionCall ? "substr(" + s + ", 1, max(0, " + n + "))" : "tsql_right(" + s + ", " + n + ")";
            }
            if (e is ParameterlessCall)
            {
                var p = (ParameterlessCall)e;
                if (p.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp)
                {
                    t = SqlType.Of("datetime");
                    return "tsql_now()";
                }
                // Every parameterless call other than CURRENT_TIMESTAMP gives the fixed text
                // 'dbo', so USER, CURRENT_USER, SESSION_USER and SYSTEM_USER all answer 'dbo'. In
                // SQL Server, SYSTEM_USER returns the login name.
                t = SqlType.Of("nvarchar");
                return Lit("dbo");
            }
            if (e is FunctionCall)
            {
                return Function((FunctionCall)e, sc, out t);
            }
            throw Unsupported(e);
        }

        private string Case(string head, List<string> whens, List<KeyValuePair<string, SqlType>> values, ScalarExpression elseExpr, Scope sc, out SqlType t)
        {
            t = null;
            SqlType et = null;
            string el = elseExpr != null ? Expr(elseExpr, sc, out et) : null;
            foreach (var v in values)
            {
                t = SqlType.Higher(t, v.Value);
            }
            t = SqlType.Higher(t, et);
            var sb = new System.Text.StringBuilder("(" + head);
            for (int i = 0; i < whens.Count; i++)
            {
                sb.Append(whens[i]).Append(Cast(values[i].Key, values[i].Value, t, -2));
            }
            if (el != null)
            {
                sb.Append(" ELSE ").Append(Cast(el, et, t, -2));
            }
            return sb.Append(" END)").ToString();
        }

        private string Variable(string name, out SqlType t)
        {
            string key = name.TrimStart('@');
            Param p;
            if (!_vars.TryGetValue(key, out p))
            {
                throw new TSqlException(137, "Must declare the scalar variable \"" + name + "\".");
            }
            t = p.Type;
            Used.Add(key);
            return "@" + key.ToLowerInvariant();
        }

        private string Global(string name, out SqlType t)
        {
            switch (name.ToUpperInvariant())
            {
                case "@@IDENTITY":
                    // @@IDENTITY and SCOPE_IDENTITY() both map to tsql_identity(). In SQL Server
                    // they differ when a trigger inserts into another identity table: @@IDENTITY
                    // then reports the trigger's value, while SCOPE_IDENTITY reports the
                    // statement's own value.
                    t = new SqlType("decimal", 0, 38, 0);
                    return "tsql_identity()";
                case "@@ROWCOUNT":
                    t = SqlType.Of("int");
                    return "tsql_rowcount()";
                case "@@TRANCOUNT":
                    t = SqlType.Of("int");
                    return "tsql_trancount()";
                case "@@ERROR":
                    t = SqlType.Of("int");
                    // @@ERROR is always 0 here. SQL Server returns the error number of the
                    // previous statement, and 0 only when that statement succeeded.
                    return "0";
                case "@@SPID":
                    t = SqlType.Of("smallint");
                    return "tsql_spid()";
                case "@@VERSION":
                    t = new SqlType("nvarchar", 300, 0, 0);
                    return Lit("Microsoft SQL Server stand-in (SQLite " + _session.SqliteVersion + ")");
                case "@@SERVERNAME":
                    t = new SqlType("nvarchar", 128, 0, 0);
                    return Lit(Environment.MachineName);
            }
            // Global variables not listed above, such as @@FETCH_STATUS or @@DATEFIRST, raise
            // error 137 here, although SQL Server defines them.
            throw new TSqlException(137, "Must declare the scalar variable \"" + name + "\".");
        }

        private string Binary(BinaryExpression b, Scope sc, out SqlType t)
        {
            SqlType ta, tb;
            string a = Expr(b.FirstExpression, sc, out ta);
            string c = Expr(b.SecondExpression, sc, out tb);
            bool sa = ta != null && ta.IsString, sb = tb != null && tb.IsString;
            if (b.BinaryExpressionType == BinaryExpressionType.Add && (sa || sb) && !(ta != null && (ta.IsNumeric || ta.IsDate)) && !(tb != null && (tb.IsNumeric || tb.IsDate)))
            {
                int len = ta == null || tb == null || ta.Length < 0 || tb.Length < 0 ? -1 : ta.Length + tb.Length;
                // The concatenated length switches to max above 4000 for both varchar and
                // nvarchar. SQL Server allows non-max varchar up to 8000 and nvarchar only up to
                // 4000. For example, varchar(3000) + varchar(3000) gives varchar(max) here but
                // varchar(6000) there.
                t = new SqlType((ta != null && ta.IsUnicode) || (tb != null && tb.IsUnicode) ? "nvarchar" : "varchar", len > 4000 ? -1 : len, 0, 0);
                return "(" + a + " || " + c + ")";
            }
            if ((ta != null && ta.IsDate || tb != null && tb.IsDate) && (b.BinaryExpressionType == BinaryExpressionType.Add || b.BinaryExpressionType == BinaryExpressionType.Subtract))
            {
                bool first = ta != null && ta.IsDate;
                t = first ? ta : tb;
                if (first && tb != null && tb.IsDate)
                {
                    return "tsql_datesub(" + a + ", " + c + ")";
                }
                string days = first ? c : a;
                string date = first ? a : c;
                return "tsql_dateadd('day', " + (b.BinaryExpressionType == BinaryExpressionType.Subtract ? "-(" + days + ")" : days) + ", " + date + ")";
            }
            if (sa && tb != null && tb.IsNumeric)
            {
                a = Cast(a, ta, tb, -2);
                ta = tb;
            }
            else if (sb && ta != null && ta.IsNumeric)
            {
                c = Cast(c, tb, ta, -2);
                tb = ta;
            }
            t = Arithmetic(ta, tb, b.BinaryExpressionType);
            string op;
            switch (b.BinaryExpressionType)
            {
                case BinaryExpressionType.Add: op = "+"; break;
                case BinaryExpressionType.Subtract: op = "-"; break;
                case BinaryExpressionType.Multiply: op = "*"; break;
                case BinaryExpressionType.Divide: op = "/"; break;
                case BinaryExpressionType.Modulo: op = "%"; break;
                case BinaryExpressionType.BitwiseAnd: op = "&"; break;
                case BinaryExpressionType.BitwiseOr: op = "|"; break;
                // The bitwise exclusive-or operator ^, which SQL Server supports, falls to this
                // default and raises the "does not support" error.
                default: throw Unsupported(b);
            }
            if (op == "/")
            {
                bool integer = (ta == null || ta.IsInteger || ta.Name == "bit") && (tb == null || tb.IsInteger || tb.Name == "bit");
                return integer ? "tsql_idiv(" + a + ", " + c + ")" : "tsql_div(" + a + ", " + c + ")";
            }
            return "(" + a + " " + op + " " + c + ")";
        }

        private static SqlType Arithmetic(SqlType a, SqlType b, BinaryExpressionType op)
        {
            SqlType h = SqlType.Higher(a, b);
            if (h == null)
            {
                return null;
            }
            if (h.Name == "bit" || h.Name == "tinyint" || h.Name == "smallint")
            {
                return SqlType.Of("int");
            }
            if (h.Name == "decimal" && (op == BinaryExpressionType.Divide || op == BinaryExpressionType.Multiply))
            {
                // Decimal multiplication and division always give decimal(38, max(6, scale)) here.
                // SQL Server derives the result's precision and scale from both operands'
                // precision and scale. For example, decimal(5,2) * decimal(5,2) is decimal(38,6)
                // here but decimal(11,4) there.
                return new SqlType("decimal", 0, 38, Math.Max(6, h.Scale));
            }
            return h.IsString ? SqlType.Of("int") : h;
        }

        /// <summary>An expression as text, converted the way SQL Server converts the type to varchar.</summary>
        private string Str(ScalarExpression e, Scope sc, out SqlType t)
        {
            SqlType from;
            string s = Expr(e, sc, out from);
            t = from != null && from.IsString ? from : new SqlType("nvarchar", -1, 0, 0);
            return from == null || from.IsString ? s : Cast(s, from, new SqlType("nvarchar", -1, 0, 0), -1);
        }

        private static string AsText(string sql, SqlType from)
        {
            return from == null || from.IsString ? sql : Cast(sql, from, new SqlType("nvarchar", -1, 0, 0), -1);
        }

        private static SqlType TextType(SqlType from)
        {
            return from != null && from.IsString ? from : new SqlType("nvarchar", -1, 0, 0);
        }

        /// <summary>Converts a value from one SQL Server type to another; style -2 = implicit (only when the kinds differ).</summary>
        public static string Cast(string sql, SqlType from, SqlType to, int style)
        {
            if (to == null || sql == "NULL")
            {
                return sql;
            }
            if (from != null && style == -2)
            {
                bool same = from.IsString == to.IsString && from.IsDate == to.IsDate && from.IsNumeric == to.IsNumeric && (to.Name != "bit" || from.Name == "bit");
                if (same)
                {
                    return sql;
                }
            }
            if (from != null && from.Name == to.Name && !to.IsString && !to.IsExact && style < 0)
            {
                return sql;
            }
            if (from != null && from.IsInteger && to.IsInteger && style < 0)
            {
                return sql;
            }
            return "tsql_cast(" + sql + ", " + Lit(to.ToString()) + ", " + style + ", " + Lit(from == null ? "" : from.ToString()) + ")";
        }

        public static SqlType TypeOf(DataTypeReference d, bool cast)
        {
            var s = d as SqlDataTypeReference;
            string name = s != null ? s.SqlDataTypeOption.ToString().ToLowerInvariant() : d.Name.BaseIdentifier.Value.ToLowerInvariant();
            var args = s != null ? s.Parameters : new List<Literal>();
            int a0 = args.Count > 0 ? (args[0] is MaxLiteral ? -1 : int.Parse(args[0].Value)) : 0;
            int a1 = args.Count > 1 ? int.Parse(args[1].Value) : 0;
            switch (name)
            {
                case "decimal":
                case "numeric":
                    return new SqlType("decimal", 0, args.Count > 0 ? a0 : 18, a1);
                case "datetime2":
                case "time":
                case "datetimeoffset":
                    return new SqlType(name, 0, 0, args.Count > 0 ? a0 : 7);
                case "float":
                    return SqlType.Of(args.Count > 0 && a0 <= 24 ? "real" : "float");
                case "nvarchar":
                case "varchar":
                case "nchar":
                case "char":
                case "varbinary":
                case "binary":
                    return new SqlType(name, args.Count > 0 ? a0 : cast ? 30 : 1, 0, 0);
            }
            return SqlType.Of(name);
        }

        private string Function(FunctionCall f, Scope sc, out SqlType t)
        {
            string name = f.FunctionName.Value.ToUpperInvariant();
            IList<ScalarExpression> ps = f.Parameters;
            var args = new List<string>();
            var types = new List<SqlType>();
            t = null;
            bool datePart = name == "DATEADD" || name == "DATEDIFF" || name == "DATEPART" || name == "DATENAME" || name == "DATEDIFF_BIG";
            for (int i = 0; i < ps.Count; i++)
            {
                if (i == 0 && datePart)
                {
                    args.Add(Lit(ps[0] is ColumnReferenceExpression ? ((ColumnReferenceExpression)ps[0]).MultiPartIdentifier.Identifiers[0].Value : ps[0] is Literal ? ((Literal)ps[0]).Value : ps[0].ToString()));
                    types.Add(null);
                    continue;
                }
                if (ps[i] is ColumnReferenceExpression && ((ColumnReferenceExpression)ps[i]).ColumnType == ColumnType.Wildcard)
                {
                    args.Add("*");
                    types.Add(null);
                    continue;
                }
                SqlType pt;
                args.Add(Expr(ps[i], sc, out pt));
                types.Add(pt);
            }
            if (f.OverClause != null)
            {
                return Window(f, name, args, types, sc, out t);
            }
            string distinct = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            if (Aggregates.Contains(name))
            {
                sc.HasAggregate = true;
            }
            switch (name)
            {
                case "COUNT":
                    t = SqlType.Of("int");
                    return "count(" + distinct + args[0] + ")";
                case "COUNT_BIG":
                    t = SqlType.Of("bigint");
                    return "count(" + distinct + args[0] + ")";
                case "SUM":
                    // SUM over a bit column is accepted here and typed int. SQL Server rejects bit
                    // as an operand of SUM.
                    t = types[0] == null ? null : types[0].IsInteger || types[0].Name == "bit" ? SqlType.Of(types[0].Name == "bigint" ? "bigint" : "int") : types[0].Name == "decimal" ? new SqlType("decimal", 0, 38, types[0].Scale) : types[0];
                    return "sum(" + distinct + args[0] + ")";
                case "AVG":
                    // Every integer input, bigint included, gives an int average here. SQL Server
                    // returns bigint for AVG over bigint.
                    t = types[0] == null ? null : types[0].IsInteger ? SqlType.Of("int") : types[0].Name == "decimal" ? new SqlType("decimal", 0, 38, Math.Max(6, types[0].Scale)) : types[0];
                    return t != null && t.IsInteger ? "CAST(avg(" + distinct + args[0] + ") AS INTEGER)" : "avg(" + distinct + args[0] + ")";
                case "MIN":
                case "MAX":
                    t = types[0];
                    return name.ToLowerInvariant() + "(" + (t != null && t.IsString ? "(" + args[0] + ") COLLATE MSSQL" : args[0]) + ")";
                case "CHECKSUM_AGG":
                    t = SqlType.Of("int");
                    return "tsql_checksum_agg(" + distinct + args[0] + ")";
                case "CHECKSUM":
                case "BINARY_CHECKSUM":
                    t = SqlType.Of("int");
                    if (args.Count == 1 && args[0] == "*")
                    {
                        args = sc.Sources.SelectMany(src => src.Columns.Select(c => c.Sql ?? Q(src.Alias) + "." + Q(c.Name))).ToList();
                    }
                    return "tsql_" + name.ToLowerInvariant() + "(" + string.Join(", ", args) + ")";
                case "STRING_AGG":
                    t = new SqlType("nvarchar", -1, 0, 0);
                    // The result is always nvarchar(max) here, and a WITHIN GROUP (ORDER BY ...)
                    // clause is not read, so the concatenation order is whatever group_concat
                    // yields. SQL Server orders the values by that clause.
                    return "group_concat(" + args[0] + ", " + args[1] + ")";
                case "ISNULL":
                    t = types[0] ?? types[1];
                    return "ifnull(" + args[0] + ", " + Cast(args[1], types[1], t, -2) + ")";
                case "LEN":
                    t = SqlType.Of("int");
                    return "length(rtrim(" + AsText(args[0], types[0]) + "))";
                case "DATALENGTH":
                    t = SqlType.Of("int");
                    return types[0] != null && types[0].IsUnicode ? "(length(" + args[0] + ") * 2)" : types[0] != null && types[0].IsString ? "length(CAST(" + args[0] + " AS BLOB))" : "length(" + args[0] + ")";
                case "UPPER":
                case "LOWER":
                    t = TextType(types[0]);
                    return "tsql_" + name.ToLowerInvariant() + "(" + AsText(args[0], types[0]) + ")";
                case "LTRIM":
                case "RTRIM":
                case "TRIM":
                    t = TextType(types[0]);
                    return name.ToLowerInvariant() + "(" + AsText(args[0], types[0]) + (args.Count > 1 ? ", " + args[1] : "") + ")";
                case "REPLACE":
                    t = new SqlType(types[0] != null && types[0].IsUnicode ? "nvarchar" : "varchar", -1, 0, 0);
                    return "tsql_replace(" + AsText(args[0], types[0]) + ", " + args[1] + ", " + args[2] + ")";
                case "SUBSTRING":
                    t = types[0] != null && types[0].IsBinary ? types[0] : new SqlType(types[0] != null && types[0].IsUnicode ? "nvarchar" : "varchar", -1, 0, 0);
                    return "substr(" + args[0] + ", " + args[1] + ", " + args[2] + ")";
                case "CHARINDEX":
                    t = SqlType.Of("int");
                    return "tsql_charindex(" + string.Join(", ", args) + ")";
                case "PATINDEX":
                    t = SqlType.Of("int");
                    return "tsql_patindex(" + args[0] + ", " + args[1] + ")";
                case "CONCAT":
                    t = new SqlType("nvarchar", -1, 0, 0);
                    return "(" + string.Join(" || ", ps.Select(p => { SqlType x; return "ifnull(" + Str(p, sc, out x) + ", '')"; })) + ")";
                case "CHAR":
                case "NCHAR":
                    t = new SqlType(name == "CHAR" ? "char" : "nchar", 1, 0, 0);
                    return "tsql_" + name.ToLowerInvariant() + "(" + args[0] + ")";
                case "ASCII":
                case "UNICODE":
                    t = SqlType.Of("int");
                    return "tsql_" + name.ToLowerInvariant() + "(" + AsText(args[0], types[0]) + ")";
                case "REPLICATE":
                    t = new SqlType("nvarchar", -1, 0, 0);
                    return "tsql_replicate(" + args[0] + ", " + args[1] + ")";
                case "SPACE":
                    t = new SqlType("varchar", -1, 0, 0);
                    return "tsql_replicate(' ', " + args[0] + ")";
                case "REVERSE":
                    t = types[0];
                    return "tsql_reverse(" + args[0] + ")";
                case "STR":
                    // The result is always typed varchar(10). SQL Server's STR result length
                    // follows its second argument, with 10 only as the default.
                    t = new SqlType("varchar", 10, 0, 0);
                    return "tsql_str(" + string.Join(", ", args) + ")";
                case "GETDATE":
                case "SYSDATETIME":
                case "CURRENT_TIMESTAMP":
                    t = SqlType.Of(name == "SYSDATETIME" ? "datetime2" : "datetime");
                    return "tsql_now()";
                case "GETUTCDATE":
                case "SYSUTCDATETIME":
                    t = SqlType.Of(name == "SYSUTCDATETIME" ? "datetime2" : "datetime");
                    return "tsql_utcnow()";
                case "DATEADD":
                    t = types[2] != null && types[2].IsDate ? types[2] : SqlType.Of("datetime");
                    return "tsql_dateadd(" + string.Join(", ", args) + ")";
                case "DATEDIFF":
                case "DATEDIFF_BIG":
                    t = SqlType.Of(name == "DATEDIFF" ? "int" : "bigint");
                    return "tsql_datediff(" + string.Join(", ", args) + ")";
                case "DATEPART":
                    t = SqlType.Of("int");
                    return "tsql_datepart(" + string.Join(", ", args) + ")";
                case "DATENAME":
                    t = new SqlType("nvarchar", 30, 0, 0);
                    return "tsql_datename(" + string.Join(", ", args) + ")";
                case "YEAR":
                case "MONTH":
                case "DAY":
                    t = SqlType.Of("int");
                    return "tsql_datepart('" + name.ToLowerInvariant() + "', " + args[0] + ")";
                case "EOMONTH":
                    t = SqlType.Of("date");
                    return "tsql_eomonth(" + string.Join(", ", args) + ")";
                case "DATEFROMPARTS":
                    t = SqlType.Of("date");
                    return "tsql_datefromparts(" + string.Join(", ", args) + ")";
                case "ISDATE":
                case "ISNUMERIC":
                    t = SqlType.Of("int");
                    return "tsql_" + name.ToLowerInvariant() + "(" + args[0] + ")";
                case "ROUND":
                    t = types[0];
                    return "tsql_round(" + args[0] + ", " + args[1] + (args.Count > 2 ? ", " + args[2] : ", 0") + ")";
                case "ABS":
                case "SIGN":
                    t = types[0];
                    return name.ToLowerInvariant() + "(" + args[0] + ")";
                case "FLOOR":
                case "CEILING":
                    t = types[0];
                    return "tsql_" + name.ToLowerInvariant() + "(" + args[0] + ")";
                case "POWER":
                    // Any non-integer base gives float here. SQL Server keeps a decimal base as
                    // decimal(38, s) and a money base as money.
                    t = types[0] != null && types[0].IsInteger ? types[0] : SqlType.Of("float");
                    return "tsql_power(" + args[0] + ", " + args[1] + ")";
                case "SQRT":
                    t = SqlType.Of("float");
                    return "tsql_power(" + args[0] + ", 0.5)";
                case "NEWID":
                    t = SqlType.Of("uniqueidentifier");
                    return "tsql_newid()";
                case "SCOPE_IDENTITY":
                    t = new SqlType("decimal", 0, 38, 0);
                    return "tsql_identity()";
                case "IDENT_CURRENT":
                    t = new SqlType("decimal", 0, 38, 0);
                    return "(SELECT seq FROM sqlite_sequence WHERE name = tsql_objname(" + args[0] + ") COLLATE NOCASE)";
                case "OBJECT_ID":
                    t = SqlType.Of("int");
                    return "(SELECT object_id FROM _mssql_tables WHERE name = tsql_objname(" + args[0] + ")" + (args.Count > 1 ? " AND type = rtrim(" + args[1] + ")" : "") + ")";
                case "OBJECT_NAME":
                    t = new SqlType("nvarchar", 128, 0, 0);
                    return "(SELECT name FROM _mssql_tables WHERE object_id = " + args[0] + ")";
                case "COL_LENGTH":
                    t = SqlType.Of("smallint");
                    return "(SELECT max_length FROM _mssql_columns WHERE table_name = tsql_objname(" + args[0] + ") AND name = " + args[1] + ")";
                case "DB_NAME":
                    t = new SqlType("nvarchar", 128, 0, 0);
                    // DB_NAME ignores any argument and always names the session's database. SQL
                    // Server returns the name of the database whose id is passed.
                    return Lit(_session.Database);
                case "DB_ID":
                    t = SqlType.Of("int");
                    // DB_ID() with no argument is fixed at 1 here. In SQL Server, 1 is the id of
                    // master, and DB_ID() returns the id of the current database.
                    return args.Count == 0 ? "1" : "tsql_db_id(" + args[0] + ")";
                case "SCHEMA_NAME":
                case "USER_NAME":
                case "SUSER_SNAME":
                    t = new SqlType("nvarchar", 128, 0, 0);
                    // SCHEMA_NAME ignores its argument and always gives 'dbo', and USER_NAME and
                    // SUSER_SNAME always give 'sa'. SQL Server looks up the schema or principal by
                    // the id passed.
                    return Lit(name == "SCHEMA_NAME" ? "dbo" : "sa");
                case "HAS_PERMS_BY_NAME":
                    // The login owns everything, but BACKUP is refused (the databases are SQLite files); an unknown
                    // database or object answers NULL, as SQL Server does for a securable it cannot resolve.
                    t = SqlType.Of("int");
                    return "(CASE WHEN upper(" + args[1] + ") = 'DATABASE' AND tsql_db_id(" + args[0] + ") IS NULL THEN NULL "
                        + "WHEN upper(" + args[1] + ") = 'OBJECT' AND NOT EXISTS (SELECT 1 FROM _mssql_tables WHERE name = tsql_objname(" + args[0] + ")) THEN NULL "
                        + "WHEN upper(" + args[2] + ") LIKE 'BACKUP%' THEN 0 ELSE 1 END)";
                case "SERVERPROPERTY":
                    // The result is typed nvarchar(128) here. SQL Server's SERVERPROPERTY returns
                    // sql_variant.
                    t = new SqlType("nvarchar", 128, 0, 0);
                    return "tsql_serverproperty(" + args[0] + ")";
                case "FILEPROPERTY":
                    t = SqlType.Of("int");
                    return "(CASE WHEN " + args[0] + " = tsql_dbname() AND upper(" + args[1] + ") IN ('SPACEUSED') THEN (SELECT ((p.page_count - f.freelist_count) * s.page_size + 8191) / 8192 FROM pragma_page_count() p, pragma_freelist_count() f, pragma_page_size() s) END)";
            }
            throw new TSqlException(195, "'" + f.FunctionName.Value + "' is not a recognized built-in function name.");
        }

        private string Window(FunctionCall f, string name, List<string> args, List<SqlType> types, Scope sc, out SqlType t)
        {
            var over = new List<string>();
            if (f.OverClause.Partitions.Count > 0)
            {
                over.Add("PARTITION BY " + string.Join(", ", f.OverClause.Partitions.Select(p => { SqlType x; return Expr(p, sc, out x); })));
            }
            if (f.OverClause.OrderByClause != null)
            {
                over.Add("ORDER BY " + OrderBy(f.OverClause.OrderByClause, sc));
            }
            // The OVER clause's window frame (ROWS or RANGE BETWEEN ...) is never read, so
            // SQLite's default frame applies. Window functions other than the eight named below,
            // such as LAG, LEAD or NTILE, raise error 195 here, although SQL Server supports them.
            switch (name)
            {
                case "ROW_NUMBER":
                case "RANK":
                case "DENSE_RANK":
                    t = SqlType.Of("bigint");
                    break;
                case "COUNT":
                    t = SqlType.Of("int");
                    break;
                case "SUM":
                case "MIN":
                case "MAX":
                case "AVG":
                    t = types[0];
                    break;
                default:
                    throw new TSqlException(195, "'" + f.FunctionName.Value + "' is not a recognized windowed function.");
            }
            return name.ToLowerInvariant() + "(" + string.Join(", ", args) + ") OVER (" + string.Join(" ", over) + ")";
        }

        // ---- predicates ----

        public string Bool(BooleanExpression b, Scope sc)
        {
            if (b is BooleanBinaryExpression)
            {
                var x = (BooleanBinaryExpression)b;
                return "(" + Bool(x.FirstExpression, sc) + (x.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(x.SecondExpression, sc) + ")";
            }
            if (b is BooleanNotExpression)
            {
                return "(NOT " + Bool(((BooleanNotExpression)b).Expression, sc) + ")";
            }
            if (b is BooleanParenthesisExpression)
            {
                return "(" + Bool(((BooleanParenthesisExpression)b).Expression, sc) + ")";
            }
            if (b is BooleanComparisonExpression)
            {
                var c = (BooleanComparisonExpression)b;
                SqlType ta, tb;
                string a = Expr(c.FirstExpression, sc, out ta);
                string d = Expr(c.SecondExpression, sc, out tb);
                string op;
                switch (c.ComparisonType)
                {
                    case BooleanComparisonType.Equals: op = "="; break;
                    case BooleanComparisonType.GreaterThan: op = ">"; break;
                    case BooleanComparisonType.LessThan: op = "<"; break;
                    case BooleanComparisonType.GreaterThanOrEqualTo: op = ">="; break;
                    case BooleanComparisonType.LessThanOrEqualTo: op = "<="; break;
                    case BooleanComparisonType.NotLessThan: op = ">="; break;
                    case BooleanComparisonType.NotGreaterThan: op = "<="; break;
                    default: op = "<>"; break;
                }
                return Compare(a, ta, op, d, tb);
            }
            if (b is BooleanIsNullExpression)
            {
                var n = (BooleanIsNullExpression)b;
                SqlType t;
                return "(" + Expr(n.Expression, sc, out t) + (n.IsNot ? " IS NOT NULL)" : " IS NULL)");
            }
            if (b is InPredicate)
            {
                var p = (InPredicate)b;
                SqlType t;
                string x = Expr(p.Expression, sc, out t);
                string list;
                if (p.Subquery != null)
                {
                    Query q = Select(p.Subquery.QueryExpression, sc, null, null);
                    list = q.Sql;
                }
                else
                {
                    list = string.Join(", ", p.Values.Select(v => { SqlType vt; string s = Expr(v, sc, out vt); return Align(s, vt, t); }));
                }
                if (t != null && t.IsString)
                {
                    x = "(" + x + ") COLLATE MSSQL";
                }
                return "(" + x + (p.NotDefined ? " NOT IN (" : " IN (") + list + "))";
            }
            if (b is LikePredicate)
            {
                var l = (LikePredicate)b;
                SqlType ta, tb, tc;
                string a = Str(l.FirstExpression, sc, out ta);
                string p = Expr(l.SecondExpression, sc, out tb);
                string esc = l.EscapeExpression != null ? ", " + Expr(l.EscapeExpression, sc, out tc) : "";
                return (l.NotDefined ? "(NOT " : "(") + "tsql_like(" + a + ", " + p + esc + "))";
            }
            if (b is ExistsPredicate)
            {
                Query q = Select(((ExistsPredicate)b).Subquery.QueryExpression, sc, null, null);
                return "EXISTS (" + q.Sql + ")";
            }
            if (b is BooleanTernaryExpression)
            {
                var x = (BooleanTernaryExpression)b;
                SqlType t1, t2, t3;
                string a = Expr(x.FirstExpression, sc, out t1);
                string lo = Align(Expr(x.SecondExpression, sc, out t2), t2, t1);
                string hi = Align(Expr(x.ThirdExpression, sc, out t3), t3, t1);
                if (t1 != null && t1.IsString)
                {
                    a = "(" + a + ") COLLATE MSSQL";
                }
                return "(" + a + (x.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ") + lo + " AND " + hi + ")";
            }
            if (b is SubqueryComparisonPredicate)
            {
                var s = (SubqueryComparisonPredicate)b;
                // Only "= ANY" or "= SOME" against a subquery is accepted, translated as IN. Other
                // comparisons and ALL, which SQL Server supports, raise the "does not support"
                // error.
                if (s.ComparisonType != BooleanComparisonType.Equals || s.SubqueryComparisonPredicateType == SubqueryComparisonPredicateType.All)
                {
                    throw Unsupported(b);
                }
                SqlType t;
                string a = Expr(s.Expression, sc, out t);
                return "(" + a + " IN (" + Select(s.Subquery.QueryExpression, sc, null, null).Sql + "))";
            }
            throw Unsupported(b);
        }

        /// <summary>Converts a value for comparison with a value of another type (dates, bits, numbers in quotes).</summary>
        private static string Align(string sql, SqlType t, SqlType other)
        {
            if (t == null || other == null)
            {
                return sql;
            }
            if (other.IsDate && !t.IsDate || other.Name == "bit" && t.IsString || other.IsNumeric && t.IsString || other.Name == "uniqueidentifier" && t.IsString)
            {
                return Cast(sql, t, other, -1);
            }
            return sql;
        }

        public string Compare(string a, SqlType ta, string op, string b, SqlType tb)
        {
            string a2 = Align(a, ta, tb);
            string b2 = a2 == a ? Align(b, tb, ta) : b;
            bool text = (ta != null && (ta.IsString || ta.Name == "uniqueidentifier")) && (tb == null || tb.IsString || tb.Name == "uniqueidentifier")
                || (tb != null && (tb.IsString || tb.Name == "uniqueidentifier")) && ta == null;
            return "(" + (text ? "(" + a2 + ") COLLATE MSSQL" : a2) + " " + op + " " + b2 + ")";
        }

        public static TSqlException Unsupported(TSqlFragment f)
        {
            string text = f.ScriptTokenStream == null ? f.GetType().Name : string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1).Select(i => f.ScriptTokenStream[i].Text));
            if (text.Length > 200)
            {
                text = text.Substring(0, 200) + "...";
            }
            return new TSqlException(50000, "This SQL Server stand-in does not support " + f.GetType().Name + ": " + text);
        }
    }
}
