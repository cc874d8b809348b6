// Stand-in for Microsoft SQL Server: CREATE/ALTER/DROP TABLE, CREATE/DROP INDEX, CREATE TRIGGER and TRUNCATE on SQLite,
// recording each column's SQL Server type, nullability, identity and default in _mssql_columns.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    internal static class Ddl
    {
        public static bool Run(TSqlStatement st, Session s, Translator tr)
        {
            if (st is CreateTableStatement)
            {
                CreateTable((CreateTableStatement)st, s, tr);
                return true;
            }
            if (st is AlterTableAddTableElementStatement)
            {
                var a = (AlterTableAddTableElementStatement)st;
                Table t = Existing(a.SchemaObjectName, s);
                foreach (ColumnDefinition cd in a.Definition.ColumnDefinitions)
                {
                    AddColumn(t, cd, s, tr);
                }
                foreach (ConstraintDefinition c in a.Definition.TableConstraints)
                {
                    Constraint(t, c, s, tr);
                }
                return true;
            }
            if (st is AlterTableAlterColumnStatement)
            {
                var a = (AlterTableAlterColumnStatement)st;
                Table t = Existing(a.SchemaObjectName, s);
                Column col = Col(t, a.ColumnIdentifier.Value);
                if (a.DataType != null)
                {
                    SqlType type = Translator.TypeOf(a.DataType, false);
                    // Only the recorded metadata changes, so stored values are not converted and
                    // the SQLite storage stays as it was, where SQL Server converts each row or
                    // fails.
                    s.Schema("UPDATE _mssql_columns SET type = " + Translator.Lit(type.Name) + ", type_text = " + Translator.Lit(type.ToString()) + ", length = " + type.Length + ", precision = " + type.Precision + ", scale = " + type.Scale + ", max_length = " + type.MaxBytes + ", system_type_id = " + type.SystemTypeId + " WHERE table_name = " + Translator.Lit(t.Name) + " AND name = " + Translator.Lit(col.Name));
                }
                if (a.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NoOptionDefined || a.AlterTableAlterColumnOption == AlterTableAlterColumnOption.Null || a.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NotNull)
                {
                    bool nullable = a.AlterTableAlterColumnOption != AlterTableAlterColumnOption.NotNull;
                    // NOT NULL is recorded without checking existing rows or adding a SQLite
                    // constraint, whereas SQL Server refuses it while any row holds NULL.
                    s.Schema("UPDATE _mssql_columns SET is_nullable = " + (nullable ? 1 : 0) + " WHERE table_name = " + Translator.Lit(t.Name) + " AND name = " + Translator.Lit(col.Name));
                }
                return true;
            }
            if (st is AlterTableDropTableElementStatement)
            {
                var a = (AlterTableDropTableElementStatement)st;
                Table t = Existing(a.SchemaObjectName, s);
                foreach (AlterTableDropTableElement e in a.AlterTableDropTableElements)
                {
                    // Dropped constraints are skipped silently, where SQL Server removes them or
                    // reports that they do not exist.
                    if (e.TableElementType == TableElementType.Column)
                    {
                        Column col = t.Find(e.Name.Value);
                        if (col == null)
                        {
                            if (e.IsIfExists)
                            {
                                continue;
                            }
                            throw new TSqlException(4924, "ALTER TABLE DROP COLUMN failed because column '" + e.Name.Value + "' does not exist in table '" + t.Name + "'.");
                        }
                        // Indexes that use the column are dropped along with it, where SQL Server
                        // refuses to drop a column that an index depends on.
                        foreach (object index in Indexes(s, t, col))
                        {
                            s.Schema("DROP INDEX " + Translator.Q((string)index));
                        }
                        s.Schema("ALTER TABLE " + Translator.Q(t.Name) + " DROP COLUMN " + Translator.Q(col.Name));
                        s.Schema("DELETE FROM _mssql_columns WHERE table_name = " + Translator.Lit(t.Name) + " AND name = " + Translator.Lit(col.Name));
                    }
                }
                return true;
            }
            // Constraint checking changes and table options are accepted and have no effect.
            if (st is AlterTableConstraintModificationStatement || st is AlterTableSetStatement)
            {
                return true;
            }
            if (st is DropTableStatement)
            {
                var d = (DropTableStatement)st;
                foreach (SchemaObjectName n in d.Objects)
                {
                    Table t = s.FindTable(n);
                    if (t == null || t.Name.Contains("."))
                    {
                        if (d.IsIfExists)
                        {
                            continue;
                        }
                        throw new TSqlException(3701, "Cannot drop the table '" + Translator.ObjectText(n) + "', because it does not exist or you do not have permission.");
                    }
                    s.Schema("DROP TABLE " + Translator.Q(t.Name));
                    s.Schema("DELETE FROM _mssql_columns WHERE table_name = " + Translator.Lit(t.Name));
                    s.Schema("DELETE FROM _mssql_tables WHERE name = " + Translator.Lit(t.Name));
                }
                return true;
            }
            if (st is CreateIndexStatement)
            {
                var c = (CreateIndexStatement)st;
                Table t = Existing(c.OnName, s);
                string name = t.Name + "." + c.Name.Value;
                if (s.Value("SELECT 1 FROM sqlite_master WHERE type = 'index' AND name = " + Translator.Lit(name) + " COLLATE NOCASE") != null)
                {
                    throw new TSqlException(1913, "The operation failed because an index or statistics with name '" + c.Name.Value + "' already exists on table '" + t.Name + "'.");
                }
                string cols = string.Join(", ", c.Columns.Select(x => Translator.Q(Col(t, x.Column.MultiPartIdentifier.Identifiers.Last().Value).Name) + (x.SortOrder == SortOrder.Descending ? " DESC" : "")));
                // Filter predicates and included columns are not carried over, so a filtered
                // unique index here enforces uniqueness over every row.
                s.Schema("CREATE " + (c.Unique ? "UNIQUE " : "") + "INDEX " + Translator.Q(name) + " ON " + Translator.Q(t.Name) + " (" + cols + ")");
                return true;
            }
            if (st is DropIndexStatement)
            {
                foreach (DropIndexClauseBase b in ((DropIndexStatement)st).DropIndexClauses)
                {
                    var c = b as DropIndexClause;
                    if (c != null)
                    {
                        Table t = Existing(c.Object, s);
                        // IF EXISTS is always used, so dropping an index that does not exist
                        // passes silently, where SQL Server raises an error.
                        s.Schema("DROP INDEX IF EXISTS " + Translator.Q(t.Name + "." + c.Index.Value));
                    }
                }
                return true;
            }
            if (st is TruncateTableStatement)
            {
                Table t = Existing(((TruncateTableStatement)st).TableName, s);
                // Unlike SQL Server's TRUNCATE, this DELETE fires the table's DELETE row triggers.
                s.Schema("DELETE FROM " + Translator.Q(t.Name));
                if (t.Identity != null)
                {
                    // Removing the sequence row restarts the identity at 1 whatever seed was
                    // declared, where SQL Server restarts at the seed.
                    s.Schema("DELETE FROM sqlite_sequence WHERE name = " + Translator.Lit(t.Name));
                }
                return true;
            }
            if (st is CreateTriggerStatement)
            {
                CreateTrigger((CreateTriggerStatement)st, s, tr);
                return true;
            }
            if (st is DbccStatement && ((DbccStatement)st).Command == DbccCommand.CheckIdent)
            {
                CheckIdent((DbccStatement)st, s);
                return true;
            }
            return false;
        }

        /// <summary>
        /// DBCC CHECKIDENT (table [, RESEED [, value]]): without RESEED the current identity value is raised to the
        /// column's largest value when it is lower; RESEED sets it to the value given, or to that largest value.
        /// </summary>
        private static void CheckIdent(DbccStatement d, Session s)
        {
            Func<TSqlFragment, string> text = f => string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1)
                .Select(i => f.ScriptTokenStream[i].Text)).Trim().Trim('\'', '"', '[', ']');
            Table t = s.FindTable(text(d.Literals[0].Value));
            if (t == null || t.Identity == null)
            {
                throw new TSqlException(7997, "'" + text(d.Literals[0].Value) + "' does not contain an identity column.");
            }
            string max = "(SELECT IFNULL(MAX(" + Translator.Q(t.Identity.Name) + "), 0) FROM " + Translator.Q(t.Name) + ")";
            string name = Translator.Lit(t.Name);
            bool reseed = d.Literals.Count > 1 && text(d.Literals[1].Value).Equals("RESEED", StringComparison.OrdinalIgnoreCase)
                || d.Literals.Count > 1 && d.Literals[1].Name != null && d.Literals[1].Name.Equals("RESEED", StringComparison.OrdinalIgnoreCase);
            // NORESEED also takes this path and can raise the value, where SQL Server only reports
            // the current value.
            if (!reseed)
            {
                s.Schema("UPDATE sqlite_sequence SET seq = " + max + " WHERE name = " + name + " AND seq < " + max);
                return;
            }
            // RESEED without a value sets the current value to the largest even when that lowers
            // it, where SQL Server only raises it.
            string value = d.Literals.Count > 2 ? long.Parse(text(d.Literals[2].Value)).ToString() : max;
            s.Schema("DELETE FROM sqlite_sequence WHERE name = " + name);
            s.Schema("INSERT INTO sqlite_sequence (name, seq) VALUES (" + name + ", " + value + ")");
        }

        /// <summary>
        /// CREATE TRIGGER name ON table AFTER (or FOR) INSERT, UPDATE, DELETE AS INSERT ...: one SQLite
        /// trigger for each action, run for each row, in which the tables deleted and inserted hold that row's old and
        /// new values (so a body that reads them row by row, as INSERT ... SELECT FROM deleted does, acts as on SQL Server).
        /// </summary>
        private static void CreateTrigger(CreateTriggerStatement ct, Session s, Translator tr)
        {
            if (ct.TriggerType == TriggerType.InsteadOf || ct.TriggerObject.TriggerScope != TriggerScope.Normal)
            {
                throw Translator.Unsupported(ct);
            }
            Table t = Existing(ct.TriggerObject.Name, s);
            foreach (TriggerAction a in ct.TriggerActions)
            {
                string action = a.TriggerActionType.ToString().ToUpperInvariant();
                tr.RowTables = new Dictionary<string, Query>(StringComparer.OrdinalIgnoreCase);
                if (a.TriggerActionType != TriggerActionType.Insert)
                {
                    tr.RowTables["deleted"] = RowOf("OLD", t);
                }
                if (a.TriggerActionType != TriggerActionType.Delete)
                {
                    tr.RowTables["inserted"] = RowOf("NEW", t);
                }
                string body = string.Concat(ct.StatementList.Statements.Select(b => s.Body(b, tr) + "; "));
                // A statement that touches no rows fires nothing here, and a body that counts or
                // sums over inserted or deleted sees one row at a time, where SQL Server fires
                // once per statement.
                s.Schema("CREATE TRIGGER " + Translator.Q(t.Name + "." + ct.Name.BaseIdentifier.Value + "." + action) + " AFTER " + action + " ON " + Translator.Q(t.Name) + " FOR EACH ROW BEGIN " + body + "END");
            }
        }

        private static Query RowOf(string row, Table t)
        {
            return new Query { Sql = "SELECT " + string.Join(", ", t.Columns.Select(c => row + "." + Translator.Q(c.Name) + " AS " + Translator.Q(c.Name))), Columns = t.Columns };
        }

        private static List<object> Indexes(Session s, Table t, Column col)
        {
            var list = new List<object>();
            object found = s.Value("SELECT group_concat(name, '|') FROM sqlite_master WHERE type = 'index' AND tbl_name = " + Translator.Lit(t.Name) + " COLLATE NOCASE AND sql LIKE " + Translator.Lit("%\"" + col.Name + "\"%"));
            if (found is string)
            {
                list.AddRange(((string)found).Split('|'));
            }
            return list;
        }

        private static Table Existing(SchemaObjectName n, Session s)
        {
            Table t = s.FindTable(n);
            if (t == null || t.Name.Contains("."))
            {
                throw new TSqlException(4902, "Cannot find the object \"" + Translator.ObjectText(n) + "\" because it does not exist or you do not have permissions.");
            }
            return t;
        }

        private static Column Col(Table t, string name)
        {
            Column c = t.Find(name);
            if (c == null)
            {
                throw new TSqlException(207, "Invalid column name '" + name + "'.");
            }
            return c;
        }

        private static void CreateTable(CreateTableStatement ct, Session s, Translator tr)
        {
            string name = ct.SchemaObjectName.BaseIdentifier.Value;
            if (name.StartsWith("#", StringComparison.Ordinal))
            {
                throw new TSqlException(50000, "Temporary tables are not supported by this SQL Server stand-in.");
            }
            if (s.FindTable(name) != null)
            {
                throw new TSqlException(2714, "There is already an object named '" + name + "' in the database.");
            }
            var pk = new List<string>();
            var uniques = new List<List<string>>();
            // Foreign key and CHECK constraints, here and on columns, are skipped, so this table
            // accepts rows SQL Server would reject.
            foreach (ConstraintDefinition c in ct.Definition.TableConstraints)
            {
                var u = c as UniqueConstraintDefinition;
                if (u != null)
                {
                    List<string> cols = u.Columns.Select(x => x.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                    if (u.IsPrimaryKey)
                    {
                        pk.AddRange(cols);
                    }
                    else
                    {
                        uniques.Add(cols);
                    }
                }
            }
            foreach (ColumnDefinition cd in ct.Definition.ColumnDefinitions)
            {
                foreach (ConstraintDefinition c in cd.Constraints)
                {
                    var u = c as UniqueConstraintDefinition;
                    if (u != null && u.IsPrimaryKey)
                    {
                        pk.Add(cd.ColumnIdentifier.Value);
                    }
                    else if (u != null)
                    {
                        uniques.Add(new List<string> { cd.ColumnIdentifier.Value });
                    }
                }
            }
            ColumnDefinition identity = ct.Definition.ColumnDefinitions.FirstOrDefault(c => c.IdentityOptions != null);
            var defs = new List<string>();
            var meta = new List<Column>();
            foreach (ColumnDefinition cd in ct.Definition.ColumnDefinitions)
            {
                Column col = Define(cd, s, tr, pk.Contains(cd.ColumnIdentifier.Value, StringComparer.OrdinalIgnoreCase));
                meta.Add(col);
                string def = Translator.Q(col.Name) + " " + (col.Identity ? "INTEGER PRIMARY KEY AUTOINCREMENT" : col.Type.Storage);
                if (!col.Identity && !col.Nullable)
                {
                    def += " NOT NULL";
                }
                defs.Add(def);
            }
            if (pk.Count > 0)
            {
                bool identityIsKey = identity != null && pk.Count == 1 && string.Equals(pk[0], identity.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase);
                if (!identityIsKey)
                {
                    defs.Add((identity == null ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", pk.Select(Translator.Q)) + ")");
                }
            }
            foreach (List<string> u in uniques)
            {
                // SQLite's UNIQUE lets many rows hold NULL, where SQL Server allows only one NULL
                // per unique key.
                defs.Add("UNIQUE (" + string.Join(", ", u.Select(Translator.Q)) + ")");
            }
            s.Schema("CREATE TABLE " + Translator.Q(name) + " (" + string.Join(", ", defs) + ")");
            s.Schema("INSERT INTO _mssql_tables (name, type, create_date) VALUES (" + Translator.Lit(name) + ", 'U', tsql_now())");
            for (int i = 0; i < meta.Count; i++)
            {
                Record(s, name, i + 1, meta[i]);
            }
            if (identity != null && identity.IdentityOptions.IdentitySeed is IntegerLiteral)
            {
                // Only the seed is used: the identity always steps by 1, whatever increment is
                // declared.
                long seed = long.Parse(((IntegerLiteral)identity.IdentityOptions.IdentitySeed).Value);
                if (seed != 1)
                {
                    s.Schema("INSERT INTO sqlite_sequence (name, seq) VALUES (" + Translator.Lit(name) + ", " + (seed - 1) + ")");
                }
            }
            foreach (ConstraintDefinition c in ct.Definition.TableConstraints)
            {
                if (c is DefaultConstraintDefinition)
                {
                    Constraint(s.FindTable(name), c, s, tr);
                }
            }
            foreach (IndexDefinition ix in ct.Definition.Indexes)
            {
                s.Schema("CREATE " + (ix.Unique ? "UNIQUE " : "") + "INDEX " + Translator.Q(name + "." + ix.Name.Value) + " ON " + Translator.Q(name) + " (" + string.Join(", ", ix.Columns.Select(x => Translator.Q(x.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
            }
        }

        private static Column Define(ColumnDefinition cd, Session s, Translator tr, bool key)
        {
            if (cd.ComputedColumnExpression != null || cd.DataType == null)
            {
                throw new TSqlException(50000, "Computed columns are not supported by this SQL Server stand-in.");
            }
            var col = new Column(cd.ColumnIdentifier.Value, Translator.TypeOf(cd.DataType, false));
            col.Identity = cd.IdentityOptions != null;
            col.Nullable = !key && !col.Identity && !cd.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable);
            DefaultConstraintDefinition d = cd.DefaultConstraint ?? cd.Constraints.OfType<DefaultConstraintDefinition>().FirstOrDefault();
            if (d != null)
            {
                col.Default = DefaultSql(d.Expression, col.Type, tr);
            }
            return col;
        }

        private static string DefaultSql(ScalarExpression e, SqlType type, Translator tr)
        {
            SqlType t;
            string sql = tr.Expr(e, new Scope(), out t);
            if (tr.Used.Count > 0)
            {
                throw new TSqlException(50000, "Variables are not allowed in a DEFAULT.");
            }
            return Translator.Cast(sql, t, type, -2);
        }

        private static void Record(Session s, string table, int id, Column c)
        {
            SqlType t = c.Type;
            s.Schema("INSERT INTO _mssql_columns (table_name, column_id, name, type, type_text, length, precision, scale, max_length, system_type_id, is_nullable, is_identity, default_sql) VALUES ("
                + Translator.Lit(table) + ", " + id + ", " + Translator.Lit(c.Name) + ", " + Translator.Lit(t.Name) + ", " + Translator.Lit(t.ToString()) + ", " + t.Length + ", " + t.Precision + ", " + t.Scale + ", "
                + t.MaxBytes + ", " + t.SystemTypeId + ", " + (c.Nullable ? 1 : 0) + ", " + (c.Identity ? 1 : 0) + ", " + Translator.Lit(c.Default) + ")");
        }

        private static void AddColumn(Table t, ColumnDefinition cd, Session s, Translator tr)
        {
            if (t.Find(cd.ColumnIdentifier.Value) != null)
            {
                throw new TSqlException(2705, "Column names in each table must be unique. Column name '" + cd.ColumnIdentifier.Value + "' in table '" + t.Name + "' is specified more than once.");
            }
            if (cd.IdentityOptions != null)
            {
                throw new TSqlException(50000, "Adding an IDENTITY column to an existing table is not supported by this SQL Server stand-in.");
            }
            Column col = Define(cd, s, tr, false);
            // The column is added without NOT NULL, so a NOT NULL column with no default leaves
            // existing rows NULL, where SQL Server refuses the ALTER.
            s.Schema("ALTER TABLE " + Translator.Q(t.Name) + " ADD COLUMN " + Translator.Q(col.Name) + " " + col.Type.Storage);
            int id = Convert.ToInt32(s.Value("SELECT ifnull(max(column_id), 0) + 1 FROM _mssql_columns WHERE table_name = " + Translator.Lit(t.Name)));
            Record(s, t.Name, id, col);
            if (col.Default != null && (!col.Nullable || cd.Constraints.OfType<DefaultConstraintDefinition>().Any(d => d.WithValues) || (cd.DefaultConstraint != null && cd.DefaultConstraint.WithValues)))
            {
                s.Schema("UPDATE " + Translator.Q(t.Name) + " SET " + Translator.Q(col.Name) + " = " + col.Default);
            }
        }

        private static void Constraint(Table t, ConstraintDefinition c, Session s, Translator tr)
        {
            var d = c as DefaultConstraintDefinition;
            if (d != null && d.Column != null)
            {
                Column col = Col(t, d.Column.Value);
                s.Schema("UPDATE _mssql_columns SET default_sql = " + Translator.Lit(DefaultSql(d.Expression, col.Type, tr)) + " WHERE table_name = " + Translator.Lit(t.Name) + " AND name = " + Translator.Lit(col.Name));
                return;
            }
            var u = c as UniqueConstraintDefinition;
            if (u != null)
            {
                // A PRIMARY KEY added this way becomes only a unique index and its columns keep
                // accepting NULL, where SQL Server refuses the key on nullable columns.
                string name = t.Name + "." + (c.ConstraintIdentifier != null ? c.ConstraintIdentifier.Value : "UQ_" + Guid.NewGuid().ToString("N"));
                s.Schema("CREATE UNIQUE INDEX " + Translator.Q(name) + " ON " + Translator.Q(t.Name) + " (" + string.Join(", ", u.Columns.Select(x => Translator.Q(Col(t, x.Column.MultiPartIdentifier.Identifiers.Last().Value).Name))) + ")");
            }
        }
    }
}
