// Stand-in for Microsoft SQL Server: one client session (current database, transaction, identity, variables)
// running T-SQL statements on the database's SQLite file; tables keep their SQL Server types in _mssql_columns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>
    /// Server holds the data folder, a schema version for each database and the session id counter,
    /// all behind one lock. Each Session opens its database's SQLite file and recreates the _mssql_
    /// tables and system views there. It parses each batch with ScriptDom and runs the statements
    /// in order, translating them to SQLite through Translator and Ddl. A schema change or rollback
    /// bumps the database's version, so every session reloads its cached Table list on its next
    /// lookup.
    /// </summary>
    internal sealed class Server
    {
        public readonly string DataDir;
        private readonly Dictionary<string, int> _versions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private int _spid = 50;

        public Server(string dataDir)
        {
            DataDir = dataDir;
        }

        /// <summary>
        /// Names are lower-cased and invalid file-name characters become '_', so names that differ
        /// only in those characters share one file, whereas SQL Server keeps them as separate
        /// databases.
        /// </summary>
        public string PathOf(string database)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                database = database.Replace(c, '_');
            }
            return Path.Combine(DataDir, database.ToLowerInvariant() + ".sqlite");
        }

        public int Version(string database)
        {
            lock (_versions)
            {
                int v;
                return _versions.TryGetValue(database, out v) ? v : 0;
            }
        }

        public void Bump(string database)
        {
            lock (_versions)
            {
                _versions[database] = Version(database) + 1;
            }
        }

        public int NextSpid()
        {
            lock (_versions)
            {
                return ++_spid;
            }
        }
    }

    internal sealed class Table
    {
        public string Name;
        public List<Column> Columns = new List<Column>();

        public Column Identity
        {
            get { return Columns.FirstOrDefault(c => c.Identity); }
        }

        public Column Find(string name)
        {
            return Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    internal sealed class Session : IDisposable
    {
        private sealed class ReturnSignal : Exception
        {
        }

        /// <summary>
        /// These views differ from SQL Server's: sys.schemas lists only dbo, sys.objects gives
        /// USER_TABLE as type_desc for every row, sys.database_files has no log file row, and keys
        /// are always named PK_table or UQ_table_n, even when the script named them, rather than
        /// SQL Server's given or generated names.
        /// </summary>
        private static readonly string[][] SystemViews =
        {
            new[] { "sys.tables", "SELECT object_id, name, 1 AS schema_id, 'U' AS type, 'USER_TABLE' AS type_desc, create_date, create_date AS modify_date FROM _mssql_tables WHERE type = 'U'", "object_id int,name nvarchar(128),schema_id int,type char(2),type_desc nvarchar(60),create_date datetime,modify_date datetime" },
            new[] { "sys.objects", "SELECT object_id, name, 1 AS schema_id, type, 'USER_TABLE' AS type_desc, create_date, create_date AS modify_date FROM _mssql_tables", "object_id int,name nvarchar(128),schema_id int,type char(2),type_desc nvarchar(60),create_date datetime,modify_date datetime" },
            new[] { "sys.columns", "SELECT t.object_id, c.name, c.column_id, c.system_type_id, c.system_type_id AS user_type_id, c.max_length, c.precision, c.scale, c.is_nullable, c.is_identity FROM _mssql_columns c JOIN _mssql_tables t ON t.name = c.table_name", "object_id int,name nvarchar(128),column_id int,system_type_id tinyint,user_type_id int,max_length smallint,precision tinyint,scale tinyint,is_nullable bit,is_identity bit" },
            new[] { "sys.schemas", "SELECT 1 AS schema_id, 'dbo' AS name", "schema_id int,name nvarchar(128)" },
            new[] { "sys.database_files", "SELECT 1 AS file_id, 0 AS type, 'ROWS' AS type_desc, tsql_dbname() AS name, tsql_dbpath() AS physical_name, 0 AS state, 'ONLINE' AS state_desc, (SELECT (p.page_count * s.page_size + 8191) / 8192 FROM pragma_page_count() p, pragma_page_size() s) AS size", "file_id int,type tinyint,type_desc nvarchar(60),name nvarchar(128),physical_name nvarchar(260),state tinyint,state_desc nvarchar(60),size int" },
            // Indexes from SQLite's own index lists: an IDENTITY key (SQLite's rowid) or a declared key is the clustered
            // primary key (index_id 1), a table without either is a heap (index_id 0), other indexes follow by name.
            new[] { "sys.indexes", "SELECT t.object_id, CASE WHEN il.origin = 'pk' THEN 'PK_' || t.name WHEN il.origin = 'u' THEN 'UQ_' || t.name || '_' || il.seq ELSE substr(il.name, length(t.name) + 2) END AS name, "
                + "CASE WHEN il.origin = 'pk' THEN 1 ELSE 2 + (SELECT count(*) FROM pragma_index_list(t.name) x WHERE x.origin <> 'pk' AND x.name < il.name) END AS index_id, CASE WHEN il.origin = 'pk' THEN 1 ELSE 2 END AS type, "
                + "CASE WHEN il.origin = 'pk' THEN 'CLUSTERED' ELSE 'NONCLUSTERED' END AS type_desc, il.\"unique\" AS is_unique, il.origin = 'pk' AS is_primary_key, il.origin = 'u' AS is_unique_constraint "
                + "FROM _mssql_tables t JOIN pragma_index_list(t.name) il WHERE t.type = 'U' "
                + "UNION ALL SELECT t.object_id, CASE WHEN k.name IS NULL THEN NULL ELSE 'PK_' || t.name END, CASE WHEN k.name IS NULL THEN 0 ELSE 1 END, CASE WHEN k.name IS NULL THEN 0 ELSE 1 END, CASE WHEN k.name IS NULL THEN 'HEAP' ELSE 'CLUSTERED' END, k.name IS NOT NULL, k.name IS NOT NULL, 0 "
                + "FROM _mssql_tables t LEFT JOIN _mssql_columns k ON k.table_name = t.name AND k.is_identity = 1 WHERE t.type = 'U' AND NOT EXISTS (SELECT 1 FROM pragma_index_list(t.name) p WHERE p.origin = 'pk')",
                "object_id int,name nvarchar(128),index_id int,type tinyint,type_desc nvarchar(60),is_unique bit,is_primary_key bit,is_unique_constraint bit" },
            new[] { "sys.index_columns", "SELECT i.object_id, i.index_id, ii.seqno + 1 AS index_column_id, c.column_id, ii.seqno + 1 AS key_ordinal, ix.\"desc\" AS is_descending_key, 0 AS is_included_column "
                + "FROM \"sys.indexes\" i JOIN _mssql_tables t ON t.object_id = i.object_id JOIN pragma_index_list(t.name) il ON i.name = CASE WHEN il.origin = 'pk' THEN 'PK_' || t.name WHEN il.origin = 'u' THEN 'UQ_' || t.name || '_' || il.seq ELSE substr(il.name, length(t.name) + 2) END "
                + "JOIN pragma_index_info(il.name) ii JOIN pragma_index_xinfo(il.name) ix ON ix.seqno = ii.seqno JOIN _mssql_columns c ON c.table_name = t.name AND c.name = ii.name "
                + "UNION ALL SELECT i.object_id, 1, 1, c.column_id, 1, 0, 0 FROM \"sys.indexes\" i JOIN _mssql_tables t ON t.object_id = i.object_id JOIN _mssql_columns c ON c.table_name = t.name AND c.is_identity = 1 "
                + "WHERE i.index_id = 1 AND NOT EXISTS (SELECT 1 FROM pragma_index_list(t.name) p WHERE p.origin = 'pk')",
                "object_id int,index_id int,index_column_id int,column_id int,key_ordinal tinyint,is_descending_key bit,is_included_column bit" },
            new[] { "INFORMATION_SCHEMA.TABLES", "SELECT tsql_dbname() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE FROM _mssql_tables WHERE type = 'U'", "TABLE_CATALOG nvarchar(128),TABLE_SCHEMA nvarchar(128),TABLE_NAME nvarchar(128),TABLE_TYPE varchar(10)" },
            new[] { "INFORMATION_SCHEMA.COLUMNS", "SELECT tsql_dbname() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, table_name AS TABLE_NAME, name AS COLUMN_NAME, column_id AS ORDINAL_POSITION, default_sql AS COLUMN_DEFAULT, CASE WHEN is_nullable = 1 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, type AS DATA_TYPE, CASE WHEN length <> 0 THEN length END AS CHARACTER_MAXIMUM_LENGTH, precision AS NUMERIC_PRECISION, scale AS NUMERIC_SCALE FROM _mssql_columns", "TABLE_CATALOG nvarchar(128),TABLE_SCHEMA nvarchar(128),TABLE_NAME nvarchar(128),COLUMN_NAME nvarchar(128),ORDINAL_POSITION int,COLUMN_DEFAULT nvarchar(4000),IS_NULLABLE varchar(3),DATA_TYPE nvarchar(128),CHARACTER_MAXIMUM_LENGTH int,NUMERIC_PRECISION tinyint,NUMERIC_SCALE int" },
        };

        private readonly Server _server;
        private readonly string _loginDatabase;
        private SqliteConnection _conn;
        private Dictionary<string, Table> _tables;
        private int _version = -1;
        private bool _noCount;
        public readonly int Spid;
        public string Database;
        public int TranCount;
        public object Identity;
        public int RowCount;
        public TSqlException PendingError;

        public Session(Server server, string database)
        {
            _server = server;
            Spid = server.NextSpid();
            Open(database);
            _loginDatabase = Database;
        }

        public string SqliteVersion
        {
            get { return _conn.ServerVersion; }
        }

        public string DatabasePath
        {
            get { return _server.PathOf(Database); }
        }

        private void Open(string database)
        {
            var conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = _server.PathOf(database), DefaultTimeout = 30, Pooling = false }.ToString());
            conn.Open();
            if (_conn != null)
            {
                _conn.Dispose();
            }
            _conn = conn;
            Database = database;
            _version = -1;
            Functions.Register(conn, this);
            Exec("PRAGMA journal_mode=WAL");
            Exec("CREATE TABLE IF NOT EXISTS _mssql_tables (object_id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT COLLATE NOCASE UNIQUE, type TEXT, create_date TEXT)");
            Exec("CREATE TABLE IF NOT EXISTS _mssql_columns (table_name TEXT COLLATE NOCASE, column_id INT, name TEXT COLLATE NOCASE, type TEXT, type_text TEXT, length INT, precision INT, scale INT, max_length INT, system_type_id INT, is_nullable INT, is_identity INT, default_sql TEXT, PRIMARY KEY (table_name, name))");
            // A data file made by an earlier build keeps its views; those whose text has changed are made anew.
            var views = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (object[] r in Rows("SELECT name, sql FROM sqlite_master WHERE type = 'view'", null))
            {
                views[(string)r[0]] = (string)r[1];
            }
            foreach (string[] v in SystemViews)
            {
                string create = "CREATE VIEW " + Translator.Q(v[0]) + " AS " + v[1];
                string have;
                if (views.TryGetValue(v[0], out have) && have == create)
                {
                    continue;
                }
                if (have != null)
                {
                    Exec("DROP VIEW IF EXISTS " + Translator.Q(v[0]));
                }
                Exec(create.Replace("CREATE VIEW ", "CREATE VIEW IF NOT EXISTS "));
            }
        }

        public void Dispose()
        {
            if (_conn != null)
            {
                if (TranCount > 0)
                {
                    TryExec("ROLLBACK");
                    _server.Bump(Database);
                }
                _conn.Dispose();
                _conn = null;
            }
        }

        public void Reset(bool rollback)
        {
            if (rollback && TranCount > 0)
            {
                TryExec("ROLLBACK");
                TranCount = 0;
                _server.Bump(Database);
            }
            Identity = null;
            RowCount = 0;
            _noCount = false;
            if (!string.Equals(Database, _loginDatabase, StringComparison.OrdinalIgnoreCase))
            {
                Open(_loginDatabase);
            }
        }

        // ---- schema cache ----

        public Table FindTable(SchemaObjectName n)
        {
            string schema = n.SchemaIdentifier != null ? n.SchemaIdentifier.Value : null;
            string name = n.BaseIdentifier.Value;
            // SQL Server resolves three-part names in other databases; here any database part
            // other than the current one gives error 50000.
            if (n.DatabaseIdentifier != null && !string.Equals(n.DatabaseIdentifier.Value, Database, StringComparison.OrdinalIgnoreCase))
            {
                throw new TSqlException(50000, "Cross-database references ('" + Translator.ObjectText(n) + "') are not supported by this SQL Server stand-in.");
            }
            // Any other schema name is dropped, so dbo.T, x.T and T all find the same table; SQL
            // Server keeps tables apart by schema.
            if (schema != null && (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)))
            {
                name = schema + "." + name;
            }
            return FindTable(name);
        }

        public Table FindTable(string name)
        {
            int version = _server.Version(Database);
            if (_tables == null || version != _version)
            {
                _tables = LoadTables();
                _version = version;
            }
            Table t;
            return _tables.TryGetValue(name, out t) ? t : null;
        }

        private Dictionary<string, Table> LoadTables()
        {
            var tables = new Dictionary<string, Table>(StringComparer.OrdinalIgnoreCase);
            foreach (string[] v in SystemViews)
            {
                var t = new Table { Name = v[0] };
                foreach (string c in v[2].Split(','))
                {
                    int space = c.IndexOf(' ');
                    t.Columns.Add(new Column(c.Substring(0, space), SqlType.Parse(c.Substring(space + 1))));
                }
                tables[t.Name] = t;
            }
            foreach (object[] r in Rows("SELECT t.name, c.name, c.type_text, c.is_nullable, c.is_identity, c.default_sql FROM _mssql_tables t JOIN _mssql_columns c ON c.table_name = t.name ORDER BY t.object_id, c.column_id", null))
            {
                string tn = (string)r[0];
                Table t;
                if (!tables.TryGetValue(tn, out t))
                {
                    t = new Table { Name = tn };
                    tables[tn] = t;
                }
                t.Columns.Add(new Column((string)r[1], SqlType.Parse((string)r[2])) { Nullable = (long)r[3] != 0, Identity = (long)r[4] != 0, Default = r[5] as string });
            }
            return tables;
        }

        // ---- SQLite access ----

        private void Exec(string sql)
        {
            using (var cmd = _conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        private void TryExec(string sql)
        {
            try
            {
                Exec(sql);
            }
            catch (SqliteException)
            {
            }
        }

        private SqliteCommand Command(string sql, Translator tr)
        {
            var cmd = _conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandTimeout = 60;
            if (tr != null)
            {
                foreach (string name in tr.Used)
                {
                    Param p = tr.Vars[name];
                    cmd.Parameters.AddWithValue("@" + name.ToLowerInvariant(), Values.ToStorage(p.Value, p.Type) ?? DBNull.Value);
                }
            }
            return cmd;
        }

        private List<object[]> Rows(string sql, Translator tr)
        {
            var rows = new List<object[]>();
            using (SqliteCommand cmd = Command(sql, tr))
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    var row = new object[r.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        private object Scalar(string sql, Translator tr)
        {
            List<object[]> rows = Rows(sql, tr);
            return rows.Count == 0 ? null : rows[0][0];
        }

        private int NonQuery(string sql, Translator tr)
        {
            if (_body != null)
            {
                _body.Add(sql);
                return 0;
            }
            using (SqliteCommand cmd = Command(sql, tr))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        // ---- batches ----

        public List<Result> Execute(string sql, Dictionary<string, Param> parameters)
        {
            var results = new List<Result>();
            var vars = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    vars[p.Key] = p.Value;
                }
            }
            IList<ParseError> errors;
            var script = new TSql160Parser(true).Parse(new StringReader(sql), out errors) as TSqlScript;
            if (errors.Count > 0 || script == null)
            {
                // Every syntax error is given number 102 with only the first parser message; SQL
                // Server uses other numbers for some of them, such as 156 near a keyword.
                results.Add(Result.Fail(new TSqlException(102, errors.Count > 0 ? errors[0].Message : "Incorrect syntax.", 15) { Line = errors.Count > 0 ? errors[0].Line : 1 }));
                return results;
            }
            try
            {
                foreach (TSqlBatch batch in script.Batches)
                {
                    foreach (TSqlStatement st in batch.Statements)
                    {
                        Run(st, vars, results);
                    }
                }
            }
            catch (ReturnSignal)
            {
            }
            catch (TSqlException e)
            {
                // Any error ends the rest of the batch here, while SQL Server goes on to the next
                // statement after statement-level errors such as a duplicate key or a NULL in a
                // NOT NULL column, unless XACT_ABORT is on.
                results.Add(Result.Fail(e));
            }
            return results;
        }

        private void Run(TSqlStatement st, Dictionary<string, Param> vars, List<Result> results)
        {
            try
            {
                PendingError = null;
                RunStatement(st, vars, results);
            }
            catch (SqliteException e)
            {
                TSqlException t = PendingError ?? Map(e);
                PendingError = null;
                t.Line = st.StartLine;
                throw t;
            }
            catch (TSqlException e)
            {
                if (e.Line == 0)
                {
                    e.Line = st.StartLine;
                }
                throw;
            }
        }

        private TSqlException Map(SqliteException e)
        {
            string m = e.Message;
            int colon = m.IndexOf("': ", StringComparison.Ordinal);
            string detail = m.StartsWith("SQLite Error", StringComparison.Ordinal) && m.IndexOf('\'') > 0 ? m.Substring(m.IndexOf('\'') + 1).TrimEnd('.').TrimEnd('\'') : m;
            if (detail.Contains("no such table: "))
            {
                return new TSqlException(208, "Invalid object name '" + After(detail, "no such table: ") + "'.");
            }
            if (detail.Contains("no such column: "))
            {
                return new TSqlException(207, "Invalid column name '" + After(detail, "no such column: ") + "'.");
            }
            if (detail.Contains("UNIQUE constraint failed: "))
            {
                string table = After(detail, "UNIQUE constraint failed: ").Split('.')[0];
                // SQL Server's message names the constraint and shows the duplicate key value, and
                // a unique index that is not a constraint gives 2601; here one message covers both
                // cases.
                return new TSqlException(2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key in object 'dbo." + table + "'.", 14);
            }
            if (detail.Contains("NOT NULL constraint failed: "))
            {
                string[] tc = After(detail, "NOT NULL constraint failed: ").Split('.');
                return new TSqlException(515, "Cannot insert the value NULL into column '" + tc[tc.Length - 1] + "', table '" + Database + ".dbo." + tc[0] + "'; column does not allow nulls. INSERT fails.");
            }
            // SQLite busy or locked errors become 1222; SQL Server by default waits for a lock
            // without limit and gives 1222 only after SET LOCK_TIMEOUT.
            if (e.SqliteErrorCode == 5 || e.SqliteErrorCode == 6)
            {
                return new TSqlException(1222, "Lock request time out period exceeded.");
            }
            return new TSqlException(50000, detail);
        }

        private static string After(string s, string marker)
        {
            return s.Substring(s.IndexOf(marker, StringComparison.Ordinal) + marker.Length).Trim().Trim('\'', '.');
        }

        private void Add(List<Result> results, int count)
        {
            RowCount = count;
            results.Add(new Result { Kind = ResultKind.Count, Count = _noCount ? -1 : count });
        }

        private static void Done(List<Result> results)
        {
            results.Add(new Result { Kind = ResultKind.Count, Count = -1 });
        }

        private void RunStatement(TSqlStatement st, Dictionary<string, Param> vars, List<Result> results)
        {
            var tr = new Translator(this, vars);
            if (st is SelectStatement)
            {
                var s = (SelectStatement)st;
                if (s.Into != null)
                {
                    // SELECT ... INTO a new table, which SQL Server supports, is rejected here.
                    throw Translator.Unsupported(s.Into);
                }
                Query q = tr.Select(s.QueryExpression, null, s.WithCtesAndXmlNamespaces, null);
                List<object[]> raw = Rows(q.Sql, tr);
                if (q.Assign)
                {
                    if (raw.Count > 0)
                    {
                        for (int i = 0; i < q.Columns.Count; i++)
                        {
                            vars[q.Columns[i].Name].Value = Values.FromStorage(raw[raw.Count - 1][i], q.Columns[i].Type ?? SqlType.Of("nvarchar"));
                        }
                    }
                    RowCount = raw.Count;
                    Done(results);
                    return;
                }
                results.Add(RowsResult(q.Columns, raw));
                RowCount = raw.Count;
                return;
            }
            if (st is InsertStatement)
            {
                Insert((InsertStatement)st, tr, results);
                return;
            }
            if (st is UpdateStatement)
            {
                Update(((UpdateStatement)st).UpdateSpecification, tr, results);
                return;
            }
            if (st is DeleteStatement)
            {
                Delete(((DeleteStatement)st).DeleteSpecification, tr, results);
                return;
            }
            if (st is IfStatement)
            {
                var s = (IfStatement)st;
                if (Test(s.Predicate, tr))
                {
                    Run(s.ThenStatement, vars, results);
                }
                else if (s.ElseStatement != null)
                {
                    Run(s.ElseStatement, vars, results);
                }
                return;
            }
            if (st is WhileStatement)
            {
                var s = (WhileStatement)st;
                for (int guard = 0; Test(s.Predicate, new Translator(this, vars)); guard++)
                {
                    // SQL Server sets no limit on WHILE iterations.
                    if (guard > 1000000)
                    {
                        throw new TSqlException(50000, "WHILE loop ran more than 1,000,000 times.");
                    }
                    Run(s.Statement, vars, results);
                }
                return;
            }
            if (st is BeginEndBlockStatement)
            {
                foreach (TSqlStatement inner in ((BeginEndBlockStatement)st).StatementList.Statements)
                {
                    Run(inner, vars, results);
                }
                return;
            }
            if (st is DeclareVariableStatement)
            {
                foreach (DeclareVariableElement d in ((DeclareVariableStatement)st).Declarations)
                {
                    SqlType t = Translator.TypeOf(d.DataType, false);
                    string key = d.VariableName.Value.TrimStart('@');
                    // A second DECLARE of the same name replaces the variable here; SQL Server
                    // refuses it with error 134.
                    vars[key] = new Param { Name = key, Type = t, Value = d.Value == null ? null : Eval(d.Value, t, vars) };
                }
                return;
            }
            if (st is SetVariableStatement)
            {
                var s = (SetVariableStatement)st;
                string key = s.Variable.Name.TrimStart('@');
                Param p;
                if (!vars.TryGetValue(key, out p))
                {
                    throw new TSqlException(137, "Must declare the scalar variable \"" + s.Variable.Name + "\".");
                }
                // Compound assignments such as SET @x += 1, which SQL Server accepts, are rejected
                // here.
                if (s.AssignmentKind != AssignmentKind.Equals)
                {
                    throw Translator.Unsupported(s);
                }
                p.Value = Eval(s.Expression, p.Type, vars);
                return;
            }
            if (st is PrintStatement)
            {
                object v = Eval(((PrintStatement)st).Expression, new SqlType("nvarchar", 4000, 0, 0), vars);
                results.Add(new Result { Kind = ResultKind.Info, Number = 0, Message = v as string ?? "" });
                return;
            }
            if (st is RaiseErrorStatement)
            {
                var s = (RaiseErrorStatement)st;
                string msg = Convert.ToString(Eval(s.FirstParameter, new SqlType("nvarchar", 2047, 0, 0), vars));
                foreach (ScalarExpression a in s.OptionalParameters)
                {
                    // Each '%' takes the next argument and drops the one character after it, so
                    // SQL Server's width, precision and flags (as in %5d) and its %% escape are
                    // not handled; the state argument is never read.
                    int at = msg.IndexOf('%');
                    if (at >= 0 && at + 1 < msg.Length)
                    {
                        msg = msg.Substring(0, at) + Convert.ToString(Eval(a, new SqlType("nvarchar", 2047, 0, 0), vars)) + msg.Substring(at + 2);
                    }
                }
                int severity = Convert.ToInt32(Eval(s.SecondParameter, SqlType.Of("int"), vars));
                if (severity <= 10)
                {
                    results.Add(new Result { Kind = ResultKind.Info, Number = 50000, Message = msg });
                    return;
                }
                throw new TSqlException(50000, msg, severity);
            }
            if (st is ThrowStatement)
            {
                var s = (ThrowStatement)st;
                if (s.ErrorNumber == null)
                {
                    throw Translator.Unsupported(s);
                }
                throw new TSqlException(Convert.ToInt32(Eval(s.ErrorNumber, SqlType.Of("int"), vars)), Convert.ToString(Eval(s.Message, new SqlType("nvarchar", 2048, 0, 0), vars)));
            }
            if (st is ReturnStatement)
            {
                throw new ReturnSignal();
            }
            if (st is BeginTransactionStatement)
            {
                BeginTransaction(results);
                return;
            }
            if (st is CommitTransactionStatement)
            {
                CommitTransaction(results);
                return;
            }
            if (st is RollbackTransactionStatement)
            {
                RollbackTransaction(results);
                return;
            }
            if (st is PredicateSetStatement)
            {
                var s = (PredicateSetStatement)st;
                // Only NOCOUNT is kept; other ON/OFF options such as XACT_ABORT or ANSI_NULLS
                // change nothing here.
                if ((s.Options & SetOptions.NoCount) != 0)
                {
                    _noCount = s.IsOn;
                }
                return;
            }
            // These are accepted and ignored, so isolation levels and savepoints do nothing, and
            // explicit values go into IDENTITY columns even while IDENTITY_INSERT is OFF, where
            // SQL Server gives error 544.
            if (st is SetTransactionIsolationLevelStatement || st is SetIdentityInsertStatement || st is SetCommandStatement || st is SaveTransactionStatement)
            {
                return;
            }
            if (st is UseStatement)
            {
                string db = ((UseStatement)st).DatabaseName.Value;
                if (!File.Exists(_server.PathOf(db)))
                {
                    throw new TSqlException(911, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
                }
                if (TranCount > 0)
                {
                    throw new TSqlException(50000, "USE is not allowed inside a transaction by this stand-in.");
                }
                string old = Database;
                Open(db);
                results.Add(new Result { Kind = ResultKind.Database, Message = db, OldMessage = old });
                return;
            }
            if (st is CreateDatabaseStatement)
            {
                string db = ((CreateDatabaseStatement)st).DatabaseName.Value;
                string path = _server.PathOf(db);
                if (File.Exists(path))
                {
                    throw new TSqlException(1801, "Database '" + db + "' already exists. Choose a different database name.");
                }
                new Session(_server, db).Dispose();
                return;
            }
            if (st is BackupDatabaseStatement || st is RestoreStatement)
            {
                // SQL Server supports BACKUP and RESTORE; here they always fail.
                throw new TSqlException(262, "BACKUP and RESTORE permission denied: this SQL Server stand-in keeps its databases as SQLite files.", 14);
            }
            if (st is ExecuteStatement)
            {
                // Every EXECUTE fails here, including system procedures such as sp_executesql.
                throw new TSqlException(2812, "This SQL Server stand-in has no stored procedures (EXECUTE is not supported).");
            }
            if (Ddl.Run(st, this, tr))
            {
                Done(results);
                return;
            }
            throw Translator.Unsupported(st);
        }

        private bool Test(BooleanExpression b, Translator tr)
        {
            string sql = "SELECT CASE WHEN " + tr.Bool(b, new Scope()) + " THEN 1 ELSE 0 END";
            return Convert.ToInt64(Scalar(sql, tr)) == 1;
        }

        private object Eval(ScalarExpression e, SqlType target, Dictionary<string, Param> vars)
        {
            var tr = new Translator(this, vars);
            SqlType t;
            string sql = tr.Expr(e, new Scope(), out t);
            if (target != null)
            {
                sql = Translator.Cast(sql, t, target, -2);
            }
            object raw = Scalar("SELECT " + sql, tr);
            SqlType rt = target ?? t;
            return rt == null ? raw : Values.FromStorage(raw, rt);
        }

        public Result RowsResult(List<Column> columns, List<object[]> raw)
        {
            var cols = new List<Column>();
            var plp = new bool[columns.Count];
            for (int i = 0; i < columns.Count; i++)
            {
                SqlType t = columns[i].Type ?? Infer(raw, i);
                cols.Add(new Column(columns[i].Name, t));
            }
            var rows = new List<object[]>(raw.Count);
            foreach (object[] r in raw)
            {
                var row = new object[cols.Count];
                for (int i = 0; i < cols.Count; i++)
                {
                    object v = Values.FromStorage(r[i], cols[i].Type);
                    row[i] = v;
                    if (v is string && ((string)v).Length > 4000 || v is byte[] && ((byte[])v).Length > 8000)
                    {
                        plp[i] = true;
                    }
                }
                rows.Add(row);
            }
            return new Result { Kind = ResultKind.Rows, Columns = cols, Rows = rows, Plp = plp };
        }

        /// <summary>
        /// Types come from the data rather than the expression: the first string, double or byte[]
        /// value picks nvarchar(4000), float or varbinary(max), and a column of only NULLs or
        /// integers gives int, or bigint once a value is outside int range; SQL Server types a
        /// column from its expression alone.
        /// </summary>
        private static SqlType Infer(List<object[]> raw, int i)
        {
            bool big = false;
            foreach (object[] r in raw)
            {
                object v = r[i];
                if (v is string)
                {
                    return new SqlType("nvarchar", 4000, 0, 0);
                }
                if (v is double)
                {
                    return SqlType.Of("float");
                }
                if (v is byte[])
                {
                    return new SqlType("varbinary", -1, 0, 0);
                }
                if (v is long && ((long)v > int.MaxValue || (long)v < int.MinValue))
                {
                    big = true;
                }
            }
            return SqlType.Of(big ? "bigint" : "int");
        }

        // ---- DML ----

        private Table Target(TableReference r)
        {
            var named = r as NamedTableReference;
            if (named == null)
            {
                throw Translator.Unsupported(r);
            }
            Table t = FindTable(named.SchemaObject);
            if (t == null || t.Name.Contains("."))
            {
                throw new TSqlException(208, "Invalid object name '" + Translator.ObjectText(named.SchemaObject) + "'.");
            }
            return t;
        }

        private static Column ColumnOf(Table t, ColumnReferenceExpression c)
        {
            string name = c.MultiPartIdentifier.Identifiers.Last().Value;
            Column col = t.Find(name);
            if (col == null)
            {
                throw new TSqlException(207, "Invalid column name '" + name + "'.");
            }
            return col;
        }

        private void Insert(InsertStatement ins, Translator tr, List<Result> results)
        {
            InsertSpecification spec = ins.InsertSpecification;
            Table t = Target(spec.Target);
            List<Column> cols = spec.Columns.Count > 0 ? spec.Columns.Select(c => ColumnOf(t, c)).ToList() : t.Columns.Where(c => !c.Identity).ToList();
            List<Column> defaults = t.Columns.Where(c => c.Default != null && !cols.Contains(c)).ToList();
            string head = "INSERT INTO " + Translator.Q(t.Name) + " (" + string.Join(", ", cols.Concat(defaults).Select(c => Translator.Q(c.Name))) + ") ";
            string sql;
            var values = spec.InsertSource as ValuesInsertSource;
            var select = spec.InsertSource as SelectInsertSource;
            if (values != null && values.IsDefaultValues)
            {
                defaults = t.Columns.Where(c => c.Default != null).ToList();
                sql = defaults.Count == 0 ? "INSERT INTO " + Translator.Q(t.Name) + " DEFAULT VALUES" : "INSERT INTO " + Translator.Q(t.Name) + " (" + string.Join(", ", defaults.Select(c => Translator.Q(c.Name))) + ") VALUES (" + string.Join(", ", defaults.Select(c => c.Default)) + ")";
            }
            else if (values != null)
            {
                var rows = new List<string>();
                foreach (RowValue row in values.RowValues)
                {
                    if (row.ColumnValues.Count != cols.Count)
                    {
                        throw new TSqlException(110, "There are fewer or more columns in the INSERT statement than values specified in the VALUES clause.");
                    }
                    var items = new List<string>();
                    for (int i = 0; i < cols.Count; i++)
                    {
                        if (row.ColumnValues[i] is DefaultLiteral)
                        {
                            items.Add(cols[i].Default ?? "NULL");
                            continue;
                        }
                        SqlType vt;
                        string v = tr.Expr(row.ColumnValues[i], new Scope(), out vt);
                        items.Add(Translator.Cast(v, vt, cols[i].Type, -2));
                    }
                    items.AddRange(defaults.Select(c => c.Default));
                    rows.Add("(" + string.Join(", ", items) + ")");
                }
                sql = head + "VALUES " + string.Join(", ", rows);
            }
            else if (select != null)
            {
                Query q = tr.Select(select.Select, null, ins.WithCtesAndXmlNamespaces, cols.Select(c => c.Type).ToList());
                if (q.Columns.Count != cols.Count)
                {
                    throw new TSqlException(121, "The select list for the INSERT statement contains a different number of items than the insert list.");
                }
                sql = defaults.Count == 0 ? head + q.Sql : head + "SELECT *, " + string.Join(", ", defaults.Select(c => c.Default)) + " FROM (" + q.Sql + ")";
            }
            else
            {
                throw Translator.Unsupported(spec.InsertSource);
            }
            int n = NonQuery(sql, tr);
            if (t.Identity != null && n > 0)
            {
                Identity = Scalar("SELECT last_insert_rowid()", null);
            }
            Add(results, n);
        }

        private string SetList(IList<SetClause> clauses, Table t, Translator tr, Scope sc, Func<string, string> wrap)
        {
            var sets = new List<string>();
            foreach (SetClause c in clauses)
            {
                var a = c as AssignmentSetClause;
                if (a == null || a.Column == null)
                {
                    throw Translator.Unsupported(c);
                }
                Column col = ColumnOf(t, a.Column);
                SqlType vt;
                string v = tr.Expr(a.NewValue, sc, out vt);
                if (a.AssignmentKind != AssignmentKind.Equals)
                {
                    string op = a.AssignmentKind == AssignmentKind.AddEquals ? (col.Type.IsString ? "||" : "+") : a.AssignmentKind == AssignmentKind.SubtractEquals ? "-" : a.AssignmentKind == AssignmentKind.MultiplyEquals ? "*" : "/";
                    v = "(" + Translator.Q(col.Name) + " " + op + " " + v + ")";
                }
                sets.Add(Translator.Q(col.Name) + " = " + wrap(Translator.Cast(v, vt, col.Type, -2)));
            }
            return string.Join(", ", sets);
        }

        /// <summary>The T-SQL FROM form of UPDATE/DELETE: finds the target among the FROM sources.</summary>
        private Source FromTarget(TableReference target, FromClause from, Translator tr, Scope sc, out string fromSql, out string whereSql, WhereClause where)
        {
            fromSql = " FROM " + string.Join(", ", from.TableReferences.Select(r => tr.TableRef(r, sc)));
            var named = target as NamedTableReference;
            if (named == null)
            {
                throw Translator.Unsupported(target);
            }
            string name = named.SchemaObject.BaseIdentifier.Value;
            Source src = sc.Sources.FirstOrDefault(s => string.Equals(s.Alias, name, StringComparison.OrdinalIgnoreCase))
                ?? sc.Sources.FirstOrDefault(s => s.Table != null && string.Equals(s.Table.Name, name, StringComparison.OrdinalIgnoreCase));
            if (src == null || src.Table == null)
            {
                throw new TSqlException(208, "Invalid object name '" + name + "'.");
            }
            var conditions = new List<string>();
            if (where != null)
            {
                conditions.Add(tr.Bool(where.SearchCondition, sc));
            }
            conditions.AddRange(sc.Where);
            whereSql = conditions.Count == 0 ? "1" : string.Join(" AND ", conditions.Select(c => "(" + c + ")"));
            return src;
        }

        private void Update(UpdateSpecification spec, Translator tr, List<Result> results)
        {
            // UPDATE with TOP or OUTPUT, both supported by SQL Server, is rejected here.
            if (spec.TopRowFilter != null || spec.OutputClause != null)
            {
                throw Translator.Unsupported(spec);
            }
            var sc = new Scope();
            string sql;
            if (spec.FromClause != null)
            {
                string from, where;
                Source src = FromTarget(spec.Target, spec.FromClause, tr, sc, out from, out where, spec.WhereClause);
                string key = Translator.Q(src.Alias) + ".rowid";
                string sets = SetList(spec.SetClauses, src.Table, tr, sc, v => "(SELECT " + v + from + " WHERE (" + where + ") AND " + key + " = __t.rowid LIMIT 1)");
                sql = "UPDATE " + Translator.Q(src.Table.Name) + " AS __t SET " + sets + " WHERE __t.rowid IN (SELECT " + key + from + " WHERE " + where + ")";
            }
            else
            {
                Table t = Target(spec.Target);
                sc.Sources.Add(new Source { Alias = ((NamedTableReference)spec.Target).SchemaObject.BaseIdentifier.Value, Columns = t.Columns, Table = t });
                string sets = SetList(spec.SetClauses, t, tr, sc, v => v);
                sql = "UPDATE " + Translator.Q(t.Name) + " SET " + sets + (spec.WhereClause != null ? " WHERE " + tr.Bool(spec.WhereClause.SearchCondition, sc) : "");
            }
            Add(results, NonQuery(sql, tr));
        }

        private void Delete(DeleteSpecification spec, Translator tr, List<Result> results)
        {
            // DELETE with TOP or OUTPUT, both supported by SQL Server, is rejected here.
            if (spec.TopRowFilter != null || spec.OutputClause != null)
            {
                throw Translator.Unsupported(spec);
            }
            var sc = new Scope();
            string sql;
            if (spec.FromClause != null)
            {
                string from, where;
                Source src = FromTarget(spec.Target, spec.FromClause, tr, sc, out from, out where, spec.WhereClause);
                sql = "DELETE FROM " + Translator.Q(src.Table.Name) + " WHERE rowid IN (SELECT " + Translator.Q(src.Alias) + ".rowid" + from + " WHERE " + where + ")";
            }
            else
            {
                Table t = Target(spec.Target);
                sc.Sources.Add(new Source { Alias = ((NamedTableReference)spec.Target).SchemaObject.BaseIdentifier.Value, Columns = t.Columns, Table = t });
                sql = "DELETE FROM " + Translator.Q(t.Name) + (spec.WhereClause != null ? " WHERE " + tr.Bool(spec.WhereClause.SearchCondition, sc) : "");
            }
            Add(results, NonQuery(sql, tr));
        }

        // ---- DDL support for Ddl ----

        private List<string> _body;

        /// <summary>The SQLite text of an INSERT in a trigger's body (Ddl): translated, not run.</summary>
        public string Body(TSqlStatement st, Translator tr)
        {
            _body = new List<string>();
            try
            {
                if (st is InsertStatement)
                {
                    Insert((InsertStatement)st, tr, new List<Result>());
                }
                if (_body.Count != 1 || tr.Used.Count > 0)
                {
                    throw Translator.Unsupported(st);
                }
                return _body[0];
            }
            finally
            {
                _body = null;
            }
        }

        public void Schema(string sql, Translator tr = null)
        {
            NonQuery(sql, tr);
            _server.Bump(Database);
        }

        public object Value(string sql)
        {
            return Scalar(sql, null);
        }

        // ---- transactions ----

        public void BeginTransaction(List<Result> results)
        {
            if (TranCount == 0)
            {
                // BEGIN IMMEDIATE takes SQLite's write lock on the whole database file until the
                // end, so other sessions' writes to any table wait, whereas SQL Server locks rows,
                // pages or tables as needed.
                Exec("BEGIN IMMEDIATE");
                results.Add(new Result { Kind = ResultKind.TranBegin });
            }
            TranCount++;
        }

        public void CommitTransaction(List<Result> results)
        {
            if (TranCount == 0)
            {
                throw new TSqlException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            }
            TranCount--;
            if (TranCount == 0)
            {
                Exec("COMMIT");
                results.Add(new Result { Kind = ResultKind.TranCommit });
            }
        }

        public void RollbackTransaction(List<Result> results)
        {
            if (TranCount == 0)
            {
                throw new TSqlException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            }
            // Any ROLLBACK undoes everything and sets the count to 0 without reading a name, while
            // SQL Server's ROLLBACK TRANSACTION with a savepoint name undoes only the work after
            // that savepoint.
            TranCount = 0;
            TryExec("ROLLBACK");
            _server.Bump(Database);
            results.Add(new Result { Kind = ResultKind.TranRollback });
        }
    }
}
