// Stand-in for DevExpress XPO: Session, UnitOfWork and XpoDefault over System.Data.SqlClient.
using System;
using System.Collections;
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
    public static class XpoDefault
    {
        public static string ConnectionString { get; set; }

        public static Session Session
        {
            get { return Session.DefaultSession; }
        }
    }

    public class Session : IDisposable
    {
        private static readonly object defaultLock = new object();
        private static Session defaultSession;

        [ThreadStatic]
        private static bool materializing;

        private string connectionString;
        private readonly object sync = new object();
        private readonly Dictionary<Type, Dictionary<string, XPBaseObject>> identityMap = new Dictionary<Type, Dictionary<string, XPBaseObject>>();
        private SqlConnection openConnection;
        private SqlTransaction openTransaction;

        public Session()
        {
        }

        // The session of objects made without one; it follows XpoDefault.ConnectionString and is
        // replaced (with an empty cache) when that changes.
        public static Session DefaultSession
        {
            get
            {
                lock (defaultLock)
                {
                    if (defaultSession == null || defaultSession.ConnectionString != XpoDefault.ConnectionString)
                    {
                        defaultSession = new Session { ConnectionString = XpoDefault.ConnectionString };
                    }
                    return defaultSession;
                }
            }
        }

        // Until set, the session uses XpoDefault.ConnectionString.
        public string ConnectionString
        {
            get { return connectionString ?? XpoDefault.ConnectionString; }
            set
            {
                if (value != ConnectionString)
                {
                    identityMap.Clear();
                }
                connectionString = value;
            }
        }

        internal virtual void RegisterNew(XPBaseObject obj)
        {
        }

        // ---- raw SQL ----

        private T Run<T>(string sql, IEnumerable<SqlParameter> parameters, Func<SqlCommand, T> action)
        {
            if (openConnection != null)
            {
                using (SqlCommand cmd = new SqlCommand(sql, openConnection, openTransaction))
                {
                    AddAll(cmd, parameters);
                    return action(cmd);
                }
            }
            if (string.IsNullOrEmpty(ConnectionString))
            {
                throw new InvalidOperationException("No connection string: set XpoDefault.ConnectionString or Session.ConnectionString.");
            }
            using (SqlConnection cn = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                cn.Open();
                IsConnected = true;
                AddAll(cmd, parameters);
                return action(cmd);
            }
        }

        private static void AddAll(SqlCommand cmd, IEnumerable<SqlParameter> parameters)
        {
            cmd.CommandTimeout = 300;
            if (parameters != null)
            {
                foreach (SqlParameter p in parameters)
                {
                    cmd.Parameters.Add(p);
                }
            }
        }

        private static IEnumerable<SqlParameter> Named(string[] names, object[] values)
        {
            if ((names == null ? 0 : names.Length) != (values == null ? 0 : values.Length))
            {
                throw new ArgumentException("Parameter names and values differ in number.");
            }
            for (int i = 0; names != null && i < names.Length; i++)
            {
                string name = names[i].StartsWith("@") ? names[i] : "@" + names[i];
                yield return SqlSelect.MakeParameter(name, values[i], values[i] == null ? null : values[i].GetType());
            }
        }

        private static IEnumerable<SqlParameter> Positional(QueryParameterCollection parameters)
        {
            for (int i = 0; parameters != null && i < parameters.Count; i++)
            {
                object v = ReferenceEquals(parameters[i], null) ? null : parameters[i].Value;
                yield return SqlSelect.MakeParameter("@p" + i, v, v == null ? null : v.GetType());
            }
        }

        // A NULL value comes back as null, as XPO reads every database value.
        private static object Scalar(SqlCommand cmd)
        {
            object value = cmd.ExecuteScalar();
            return value is DBNull ? null : value;
        }

        public object ExecuteScalar(string sql)
        {
            return Run(sql, null, cmd => Scalar(cmd));
        }

        public object ExecuteScalar(string sql, string[] parameterNames, object[] parameterValues)
        {
            return Run(sql, Named(parameterNames, parameterValues), cmd => Scalar(cmd));
        }

        public object ExecuteScalar(string sql, QueryParameterCollection parameters)
        {
            return Run(sql, Positional(parameters), cmd => Scalar(cmd));
        }

        public int ExecuteNonQuery(string sql)
        {
            return Run(sql, null, cmd => cmd.ExecuteNonQuery());
        }

        public int ExecuteNonQuery(string sql, string[] parameterNames, object[] parameterValues)
        {
            return Run(sql, Named(parameterNames, parameterValues), cmd => cmd.ExecuteNonQuery());
        }

        public int ExecuteNonQuery(string sql, QueryParameterCollection parameters)
        {
            return Run(sql, Positional(parameters), cmd => cmd.ExecuteNonQuery());
        }

        public SelectedData ExecuteQuery(string sql)
        {
            return Run(sql, null, cmd =>
            {
                List<SelectStatementResult> results = new List<SelectStatementResult>();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0)
                        {
                            continue;
                        }
                        List<SelectStatementResultRow> rows = new List<SelectStatementResultRow>();
                        while (reader.Read())
                        {
                            object[] values = new object[reader.FieldCount];
                            reader.GetValues(values);
                            rows.Add(new SelectStatementResultRow(values.Select(v => v is DBNull ? null : v).ToArray()));
                        }
                        results.Add(new SelectStatementResult(rows.ToArray()));
                    }
                    while (reader.NextResult());
                }
                return new SelectedData(results.ToArray());
            });
        }

        // ---- loading objects ----

        private Dictionary<string, XPBaseObject> MapOf(Type type)
        {
            Dictionary<string, XPBaseObject> map;
            if (!identityMap.TryGetValue(type, out map))
            {
                map = new Dictionary<string, XPBaseObject>();
                identityMap[type] = map;
            }
            return map;
        }

        private XPBaseObject CreateObject(Type type)
        {
            bool was = materializing;
            materializing = true;
            try
            {
                return (XPBaseObject)Activator.CreateInstance(type, this);
            }
            finally
            {
                materializing = was;
            }
        }

        internal static bool Materializing
        {
            get { return materializing; }
        }

        // Runs a SELECT of the class's columns and turns the rows into objects of this session:
        // rows already loaded give the cached object, refreshed unless it has unsaved changes (or
        // always when refresh is set); references are then loaded by key, one query per class.
        internal List<XPBaseObject> LoadObjects(XPClassInfo ci, string sql, IEnumerable<SqlParameter> parameters, bool refresh)
        {
            lock (sync)
            {
                return LoadObjectsLocked(ci, sql, parameters, refresh);
            }
        }

        private List<XPBaseObject> LoadObjectsLocked(XPClassInfo ci, string sql, IEnumerable<SqlParameter> parameters, bool refresh)
        {
            List<object[]> rows = Run(sql, parameters, cmd =>
            {
                List<object[]> list = new List<object[]>();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] values = new object[ci.Members.Count];
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                        list.Add(values);
                    }
                }
                return list;
            });
            List<XPBaseObject> result = new List<XPBaseObject>();
            List<KeyValuePair<XPBaseObject, object[]>> fresh = new List<KeyValuePair<XPBaseObject, object[]>>();
            Dictionary<string, XPBaseObject> map = MapOf(ci.ClassType);
            foreach (object[] row in rows)
            {
                object[] columns = new object[row.Length];
                for (int i = 0; i < row.Length; i++)
                {
                    columns[i] = XPMemberInfo.ConvertTo(row[i], ci.Members[i].ColumnType);
                    if (row[i] == null)
                    {
                        columns[i] = null;
                    }
                }
                string key = ci.KeyMembers.Count == 0 ? null : XPClassInfo.KeyText(ci.KeyMembers.Select(k => columns[ci.Members.IndexOf(k)]).ToArray());
                XPBaseObject obj;
                if (key != null && map.TryGetValue(key, out obj))
                {
                    if (refresh || !IsModified(obj))
                    {
                        fresh.Add(new KeyValuePair<XPBaseObject, object[]>(obj, columns));
                    }
                }
                else
                {
                    obj = CreateObject(ci.ClassType);
                    if (key != null)
                    {
                        map[key] = obj;
                    }
                    fresh.Add(new KeyValuePair<XPBaseObject, object[]>(obj, columns));
                }
                result.Add(obj);
            }
            Apply(ci, fresh);
            return result;
        }

        private void Apply(XPClassInfo ci, List<KeyValuePair<XPBaseObject, object[]>> rows)
        {
            // Load the referenced objects that are not cached yet, one query per reference member.
            for (int i = 0; i < ci.Members.Count; i++)
            {
                XPClassInfo reference = ci.Members[i].ReferenceType;
                if (reference == null)
                {
                    continue;
                }
                Dictionary<string, XPBaseObject> refMap = MapOf(reference.ClassType);
                List<object> missing = rows.Select(r => r.Value[i]).Where(v => v != null)
                    .Distinct().Where(v => !refMap.ContainsKey(XPClassInfo.KeyText(new[] { v }))).ToList();
                for (int start = 0; start < missing.Count; start += 500)
                {
                    List<object> chunk = missing.Skip(start).Take(500).ToList();
                    SqlSelect select = new SqlSelect(reference);
                    CriteriaOperator[] equals = chunk.Select(v => (CriteriaOperator)new BinaryOperator(reference.SingleKey.Name, v)).ToArray();
                    string sql = select.Build(new GroupOperator(GroupOperatorType.Or, equals), null, 0);
                    LoadObjects(reference, sql, select.Parameters, false);
                }
            }
            foreach (KeyValuePair<XPBaseObject, object[]> row in rows)
            {
                for (int i = 0; i < ci.Members.Count; i++)
                {
                    XPMemberInfo m = ci.Members[i];
                    object value = row.Value[i];
                    if (m.ReferenceType != null)
                    {
                        XPBaseObject target = null;
                        if (value != null)
                        {
                            MapOf(m.ReferenceType.ClassType).TryGetValue(XPClassInfo.KeyText(new[] { value }), out target);
                        }
                        m.SetValue(row.Key, target);
                    }
                    else
                    {
                        m.SetValue(row.Key, value);
                    }
                }
                row.Key.LoadedValues = ColumnValues(row.Key);
            }
        }

        private static object[] ColumnValues(XPBaseObject obj)
        {
            return obj.ClassInfo.Members.Select(m => m.GetColumnValue(obj)).ToArray();
        }

        internal static bool IsModified(XPBaseObject obj)
        {
            if (obj.LoadedValues == null)
            {
                return true;
            }
            object[] now = ColumnValues(obj);
            for (int i = 0; i < now.Length; i++)
            {
                if (!SameValue(now[i], obj.LoadedValues[i]))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool SameValue(object a, object b)
        {
            if (a is byte[] && b is byte[])
            {
                return ((byte[])a).SequenceEqual((byte[])b);
            }
            return Equals(a, b);
        }

        public T GetObjectByKey<T>(object id)
        {
            return (T)GetObjectByKey(typeof(T), id, false);
        }

        public T GetObjectByKey<T>(object id, bool pessimisticLock)
        {
            return (T)GetObjectByKey(typeof(T), id, pessimisticLock);
        }

        public object GetObjectByKey(Type classType, object id)
        {
            return GetObjectByKey(classType, id, false);
        }

        // alwaysGetFromDb (XPO's pessimisticLock position): re-read the row even when cached.
        public object GetObjectByKey(Type classType, object id, bool pessimisticLock)
        {
            if (id == null || id is DBNull)
            {
                return null;
            }
            XPClassInfo ci = XPClassInfo.Get(classType);
            object[] parts = ci.KeyParts(id);
            XPBaseObject cached;
            lock (sync)
            {
                if (!pessimisticLock && MapOf(classType).TryGetValue(XPClassInfo.KeyText(parts), out cached))
                {
                    return cached;
                }
            }
            SqlSelect select = new SqlSelect(ci);
            CriteriaOperator[] equals = ci.KeyMembers.Select((k, i) => (CriteriaOperator)new BinaryOperator(k.Name, parts[i])).ToArray();
            string sql = select.Build(new GroupOperator(GroupOperatorType.And, equals), null, 0);
            return LoadObjects(ci, sql, select.Parameters, true).FirstOrDefault();
        }

        public T GetLoadedObjectByKey<T>(object id)
        {
            XPClassInfo ci = XPClassInfo.Get(typeof(T));
            XPBaseObject cached;
            lock (sync)
            {
                MapOf(typeof(T)).TryGetValue(XPClassInfo.KeyText(ci.KeyParts(id)), out cached);
            }
            return (T)(object)cached;
        }

        public T FindObject<T>(CriteriaOperator criteria)
        {
            XPClassInfo ci = XPClassInfo.Get(typeof(T));
            SqlSelect select = new SqlSelect(ci);
            string sql = select.Build(criteria, null, 1);
            return (T)(object)LoadObjects(ci, sql, select.Parameters, false).FirstOrDefault();
        }

        internal List<XPBaseObject> Select(XPClassInfo ci, CriteriaOperator criteria, IEnumerable<SortProperty> sorting, int top)
        {
            SqlSelect select = new SqlSelect(ci);
            string sql = select.Build(criteria, sorting, top);
            return LoadObjects(ci, sql, select.Parameters, false);
        }

        // Objects from a raw SELECT: columns go to members of the same name (any case); rows of a
        // mapped class with its key among the columns join the session's cache.
        public ICollection<T> GetObjectsFromQuery<T>(string sql)
        {
            XPClassInfo ci = XPClassInfo.Get(typeof(T));
            List<Dictionary<string, object>> rows = Run(sql, null, cmd =>
            {
                List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                        list.Add(row);
                    }
                }
                return list;
            });
            lock (sync)
            {
                return Materialize<T>(ci, rows);
            }
        }

        private List<T> Materialize<T>(XPClassInfo ci, List<Dictionary<string, object>> rows)
        {
            List<T> result = new List<T>();
            bool keyed = ci.KeyMembers.Count > 0 && rows.Count > 0 && ci.KeyMembers.All(k => rows[0].ContainsKey(k.MappingField));
            Dictionary<string, XPBaseObject> map = MapOf(typeof(T));
            List<KeyValuePair<XPBaseObject, object[]>> fresh = new List<KeyValuePair<XPBaseObject, object[]>>();
            foreach (Dictionary<string, object> row in rows)
            {
                object[] columns = ci.Members.Select(m =>
                {
                    object v;
                    return row.TryGetValue(m.MappingField, out v) && v != null ? XPMemberInfo.ConvertTo(v, m.ColumnType) : null;
                }).ToArray();
                XPBaseObject obj = null;
                string key = keyed ? XPClassInfo.KeyText(ci.KeyMembers.Select(k => columns[ci.Members.IndexOf(k)]).ToArray()) : null;
                if (key != null && map.TryGetValue(key, out obj))
                {
                    if (!IsModified(obj))
                    {
                        fresh.Add(new KeyValuePair<XPBaseObject, object[]>(obj, columns));
                    }
                }
                else
                {
                    obj = CreateObject(typeof(T));
                    if (key != null)
                    {
                        map[key] = obj;
                    }
                    fresh.Add(new KeyValuePair<XPBaseObject, object[]>(obj, columns));
                }
                result.Add((T)(object)obj);
            }
            Apply(ci, fresh);
            if (!keyed)
            {
                // Not tied to rows of their table: saving them inserts.
                foreach (KeyValuePair<XPBaseObject, object[]> row in fresh)
                {
                    row.Key.LoadedValues = null;
                }
            }
            return result;
        }

        public IQueryable<T> Query<T>()
        {
            return new XPQuery<T>(this);
        }

        // ---- saving and deleting ----

        public virtual void Save(object obj)
        {
            ICollection many = obj as ICollection;
            if (many != null)
            {
                foreach (object item in many.Cast<object>().ToList())
                {
                    Save(item);
                }
                return;
            }
            XPBaseObject xp = obj as XPBaseObject;
            if (xp == null)
            {
                throw new ArgumentException("Not a persistent object: " + obj);
            }
            SaveNow(xp);
        }

        /// <summary>
        /// A collection passed here is not expanded and fails as not persistent, whereas XPO's
        /// Session also offers a Delete overload that takes a collection of objects.
        /// </summary>
        public virtual void Delete(object obj)
        {
            XPBaseObject xp = obj as XPBaseObject;
            if (xp == null)
            {
                throw new ArgumentException("Not a persistent object: " + obj);
            }
            DeleteNow(xp);
        }

        internal void SaveNow(XPBaseObject obj)
        {
            lock (sync)
            {
                SaveLocked(obj);
            }
        }

        private void SaveLocked(XPBaseObject obj)
        {
            if (obj.IsDeletedFromDb)
            {
                return;
            }
            XPClassInfo ci = obj.ClassInfo;
            // New objects referenced by this one are saved first so their keys exist.
            foreach (XPMemberInfo m in ci.Members.Where(m => m.ReferenceType != null))
            {
                XPBaseObject target = m.GetValue(obj) as XPBaseObject;
                if (target != null && target.IsNew && !ReferenceEquals(target, obj))
                {
                    SaveNow(target);
                }
            }
            object[] now = ColumnValues(obj);
            if (obj.IsNew)
            {
                Insert(obj, ci, now);
            }
            else
            {
                Update(obj, ci, now);
            }
        }

        private void Insert(XPBaseObject obj, XPClassInfo ci, object[] now)
        {
            List<string> columns = new List<string>();
            List<string> names = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            XPMemberInfo identity = null;
            for (int i = 0; i < ci.Members.Count; i++)
            {
                XPMemberInfo m = ci.Members[i];
                if (m.IsAutoGenerate)
                {
                    identity = m;
                    continue;
                }
                string name = "@p" + parameters.Count;
                columns.Add(SqlSelect.Quote(m.MappingField));
                names.Add(name);
                parameters.Add(SqlSelect.MakeParameter(name, ToDb(now[i]), m.ColumnType));
            }
            StringBuilder sql = new StringBuilder("INSERT INTO ").Append(SqlSelect.Quote(ci.TableName));
            if (columns.Count == 0)
            {
                sql.Append(" DEFAULT VALUES");
            }
            else
            {
                sql.Append(" (").Append(string.Join(", ", columns)).Append(") VALUES (").Append(string.Join(", ", names)).Append(')');
            }
            if (identity != null)
            {
                sql.Append("; SELECT SCOPE_IDENTITY()");
                object id = Run(sql.ToString(), parameters, cmd => cmd.ExecuteScalar());
                identity.SetValue(obj, id);
            }
            else
            {
                Run(sql.ToString(), parameters, cmd => cmd.ExecuteNonQuery());
            }
            obj.LoadedValues = ColumnValues(obj);
            if (ci.KeyMembers.Count > 0)
            {
                MapOf(ci.ClassType)[XPClassInfo.KeyText(ci.KeyOf(obj))] = obj;
            }
        }

        private void Update(XPBaseObject obj, XPClassInfo ci, object[] now)
        {
            if (ci.KeyMembers.Count == 0)
            {
                throw new InvalidOperationException(ci.ClassType.Name + " has no key member and cannot be updated.");
            }
            List<string> sets = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            for (int i = 0; i < ci.Members.Count; i++)
            {
                XPMemberInfo m = ci.Members[i];
                if (m.IsAutoGenerate || SameValue(now[i], obj.LoadedValues[i]))
                {
                    continue;
                }
                string name = "@p" + parameters.Count;
                sets.Add(SqlSelect.Quote(m.MappingField) + " = " + name);
                parameters.Add(SqlSelect.MakeParameter(name, ToDb(now[i]), m.ColumnType));
            }
            if (sets.Count == 0)
            {
                return;
            }
            string where = KeyWhere(obj, ci, parameters);
            Run("UPDATE " + SqlSelect.Quote(ci.TableName) + " SET " + string.Join(", ", sets) + " WHERE " + where, parameters, cmd => cmd.ExecuteNonQuery());
            Dictionary<string, XPBaseObject> map = MapOf(ci.ClassType);
            map.Remove(XPClassInfo.KeyText(LoadedKey(obj, ci)));
            obj.LoadedValues = now;
            map[XPClassInfo.KeyText(ci.KeyOf(obj))] = obj;
        }

        private static object[] LoadedKey(XPBaseObject obj, XPClassInfo ci)
        {
            return ci.KeyMembers.Select(k => obj.LoadedValues[ci.Members.IndexOf(k)]).ToArray();
        }

        // The row's key as it was loaded (the key members may have been changed since).
        private static string KeyWhere(XPBaseObject obj, XPClassInfo ci, List<SqlParameter> parameters)
        {
            object[] key = LoadedKey(obj, ci);
            List<string> parts = new List<string>();
            for (int i = 0; i < key.Length; i++)
            {
                string name = "@p" + parameters.Count;
                parts.Add(SqlSelect.Quote(ci.KeyMembers[i].MappingField) + " = " + name);
                parameters.Add(SqlSelect.MakeParameter(name, key[i], ci.KeyMembers[i].ColumnType));
            }
            return string.Join(" AND ", parts);
        }

        // DateTime.MinValue (a never-set date) is stored as NULL, which reads back as MinValue.
        private static object ToDb(object value)
        {
            if (value is DateTime && (DateTime)value == DateTime.MinValue)
            {
                return null;
            }
            return value;
        }

        internal void DeleteNow(XPBaseObject obj)
        {
            lock (sync)
            {
                DeleteLocked(obj);
            }
        }

        private void DeleteLocked(XPBaseObject obj)
        {
            XPClassInfo ci = obj.ClassInfo;
            if (!obj.IsNew && !obj.IsDeletedFromDb)
            {
                if (ci.KeyMembers.Count == 0)
                {
                    throw new InvalidOperationException(ci.ClassType.Name + " has no key member and cannot be deleted.");
                }
                List<SqlParameter> parameters = new List<SqlParameter>();
                string where = KeyWhere(obj, ci, parameters);
                Run("DELETE FROM " + SqlSelect.Quote(ci.TableName) + " WHERE " + where, parameters, cmd => cmd.ExecuteNonQuery());
                MapOf(ci.ClassType).Remove(XPClassInfo.KeyText(LoadedKey(obj, ci)));
            }
            obj.IsDeletedFromDb = true;
        }

        // Runs the given work on one connection inside one transaction.
        internal void InTransaction(Action work)
        {
            using (SqlConnection cn = new SqlConnection(ConnectionString))
            {
                cn.Open();
                using (SqlTransaction tx = cn.BeginTransaction())
                {
                    openConnection = cn;
                    openTransaction = tx;
                    try
                    {
                        work();
                        tx.Commit();
                    }
                    finally
                    {
                        openConnection = null;
                        openTransaction = null;
                    }
                }
            }
        }

        // True once the session has reached its database, until Disconnect or Dispose.
        public bool IsConnected { get; private set; }

        /// <summary>
        /// In this stub, this only clears IsConnected, since each command outside a transaction
        /// opens and closes its own connection, whereas XPO's Disconnect closes the session's
        /// connection to its data store.
        /// </summary>
        public void Disconnect()
        {
            IsConnected = false;
        }

        public virtual void Dispose()
        {
            IsConnected = false;
            identityMap.Clear();
        }
    }

    // Saves and deletes are kept until CommitChanges, which also writes the objects made in this
    // unit of work and the changes to objects loaded through it; all in one transaction.
    public class UnitOfWork : Session
    {
        private readonly List<XPBaseObject> created = new List<XPBaseObject>();
        private readonly List<XPBaseObject> toSave = new List<XPBaseObject>();
        private readonly List<XPBaseObject> toDelete = new List<XPBaseObject>();
        private readonly List<XPBaseObject> loaded = new List<XPBaseObject>();

        public UnitOfWork()
        {
        }

        internal override void RegisterNew(XPBaseObject obj)
        {
            if (Materializing)
            {
                loaded.Add(obj);
            }
            else
            {
                created.Add(obj);
            }
        }

        public override void Save(object obj)
        {
            ICollection many = obj as ICollection;
            if (many != null)
            {
                foreach (object item in many)
                {
                    Save(item);
                }
                return;
            }
            XPBaseObject xp = obj as XPBaseObject;
            if (xp == null)
            {
                throw new ArgumentException("Not a persistent object: " + obj);
            }
            if (!toSave.Contains(xp))
            {
                toSave.Add(xp);
            }
        }

        public override void Delete(object obj)
        {
            XPBaseObject xp = obj as XPBaseObject;
            if (xp == null)
            {
                throw new ArgumentException("Not a persistent object: " + obj);
            }
            toSave.Remove(xp);
            created.Remove(xp);
            if (!toDelete.Contains(xp))
            {
                toDelete.Add(xp);
            }
        }

        public void CommitChanges()
        {
            List<XPBaseObject> saves = toSave.Concat(created).Concat(loaded.Where(o => !o.IsNew && IsModified(o)))
                .Where(o => !toDelete.Contains(o)).Distinct().ToList();
            List<XPBaseObject> deletes = toDelete.ToList();
            if (saves.Count == 0 && deletes.Count == 0)
            {
                return;
            }
            InTransaction(() =>
            {
                foreach (XPBaseObject obj in saves)
                {
                    SaveNow(obj);
                }
                foreach (XPBaseObject obj in deletes)
                {
                    DeleteNow(obj);
                }
            });
            toSave.Clear();
            created.Clear();
            toDelete.Clear();
        }

        public override void Dispose()
        {
            toSave.Clear();
            created.Clear();
            toDelete.Clear();
            loaded.Clear();
            base.Dispose();
        }
    }
}
