// Stand-in for DevExpress XPO: class and member metadata (DevExpress.Xpo.Metadata).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo.Metadata
{
    public sealed class XPClassInfo
    {
        private static readonly ConcurrentDictionary<Type, XPClassInfo> cache = new ConcurrentDictionary<Type, XPClassInfo>();
        private readonly Dictionary<string, XPMemberInfo> byName = new Dictionary<string, XPMemberInfo>(StringComparer.OrdinalIgnoreCase);

        private XPClassInfo(Type type)
        {
            ClassType = type;
            PersistentAttribute table = type.GetCustomAttribute<PersistentAttribute>(true);
            TableName = table != null && !string.IsNullOrEmpty(table.MapTo) ? table.MapTo : type.Name;

            // Base classes first, then each class's properties in declaration order.
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(XPBaseObject) && t != typeof(object); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            List<XPMemberInfo> members = new List<XPMemberInfo>();
            foreach (Type t in chain)
            {
                // Only public, readable and writable, non-indexed instance properties become
                // members in this stub, whereas XPO also persists fields and read-only properties
                // that carry the Persistent attribute.
                IEnumerable<PropertyInfo> props = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                        && p.GetCustomAttribute<NonPersistentAttribute>(true) == null)
                    .OrderBy(p => p.MetadataToken);
                foreach (PropertyInfo p in props)
                {
                    XPMemberInfo m = new XPMemberInfo(this, p);
                    members.Add(m);
                    byName[m.Name] = m;
                }
            }
            Members = members.AsReadOnly();
            KeyMembers = members.Where(m => m.IsKey).ToList().AsReadOnly();
            if (KeyMembers.Count == 0)
            {
                // XPO's default key name; otherwise the class cannot be looked up or updated.
                XPMemberInfo oid;
                if (byName.TryGetValue("Oid", out oid) || byName.TryGetValue("ID", out oid))
                {
                    oid.IsKey = true;
                    KeyMembers = new List<XPMemberInfo> { oid }.AsReadOnly();
                }
            }
        }

        public static XPClassInfo Get(Type type)
        {
            return cache.GetOrAdd(type, t => new XPClassInfo(t));
        }

        public Type ClassType { get; private set; }

        public string TableName { get; private set; }

        public IList<XPMemberInfo> Members { get; private set; }

        public IList<XPMemberInfo> KeyMembers { get; private set; }

        // Members declared by this class itself (not by a persistent base class).
        public IEnumerable<XPMemberInfo> OwnMembers
        {
            get { return Members.Where(m => m.Property.DeclaringType == ClassType); }
        }

        public XPMemberInfo GetMember(string name)
        {
            return GetMember(name, false);
        }

        internal XPMemberInfo GetMember(string name, bool throwIfMissing)
        {
            XPMemberInfo m;
            if (name != null && byName.TryGetValue(name.Trim(), out m))
            {
                return m;
            }
            if (throwIfMissing)
            {
                throw new ArgumentException("Member '" + name + "' is not a persistent member of " + ClassType.Name + ".");
            }
            return null;
        }

        internal XPMemberInfo SingleKey
        {
            get
            {
                if (KeyMembers.Count != 1)
                {
                    throw new InvalidOperationException(ClassType.Name + " has " + KeyMembers.Count + " key members.");
                }
                return KeyMembers[0];
            }
        }

        // Splits and converts a key as given by the caller into the values of the key members.
        internal object[] KeyParts(object key)
        {
            if (KeyMembers.Count == 0)
            {
                throw new InvalidOperationException(ClassType.Name + " has no key member.");
            }
            XPBaseObject obj = key as XPBaseObject;
            if (obj != null)
            {
                return KeyMembers.Select(m => m.GetValue(obj)).ToArray();
            }
            if (KeyMembers.Count == 1)
            {
                return new object[] { XPMemberInfo.ConvertTo(key, KeyMembers[0].MemberType) };
            }
            object[] given = key as object[];
            if (given == null)
            {
                given = Convert.ToString(key, CultureInfo.InvariantCulture).Split(',');
            }
            if (given.Length != KeyMembers.Count)
            {
                throw new ArgumentException("Key '" + key + "' does not have " + KeyMembers.Count + " parts for " + ClassType.Name + ".");
            }
            object[] parts = new object[given.Length];
            for (int i = 0; i < given.Length; i++)
            {
                object part = given[i] is string ? ((string)given[i]).Trim() : given[i];
                parts[i] = XPMemberInfo.ConvertTo(part, KeyMembers[i].MemberType);
            }
            return parts;
        }

        internal static string KeyText(object[] parts)
        {
            return string.Join("\u0001", parts.Select(p => Convert.ToString(p, CultureInfo.InvariantCulture)));
        }

        internal object[] KeyOf(XPBaseObject obj)
        {
            return KeyMembers.Select(m => m.GetValue(obj)).ToArray();
        }
    }

    public sealed class XPMemberInfo
    {
        internal XPMemberInfo(XPClassInfo owner, PropertyInfo property)
        {
            Owner = owner;
            Property = property;
            Name = property.Name;
            PersistentAttribute persistent = property.GetCustomAttribute<PersistentAttribute>(true);
            MappingField = persistent != null && !string.IsNullOrEmpty(persistent.MapTo) ? persistent.MapTo : property.Name;
            KeyAttribute key = property.GetCustomAttribute<KeyAttribute>(true);
            IsKey = key != null;
            IsAutoGenerate = key != null && key.AutoGenerate;
        }

        internal XPClassInfo Owner { get; private set; }

        internal PropertyInfo Property { get; private set; }

        public string Name { get; private set; }

        public string MappingField { get; private set; }

        public Type MemberType
        {
            get { return Property.PropertyType; }
        }

        public bool IsKey { get; internal set; }

        public bool IsAutoGenerate { get; private set; }

        // The class of a reference member, else null.
        public XPClassInfo ReferenceType
        {
            get { return typeof(XPBaseObject).IsAssignableFrom(MemberType) ? XPClassInfo.Get(MemberType) : null; }
        }

        public object GetValue(object obj)
        {
            return Property.GetValue(obj, null);
        }

        public void SetValue(object obj, object value)
        {
            Property.SetValue(obj, ConvertTo(value, MemberType), null);
        }

        // The column value of this member on obj: a reference gives the referenced object's key.
        internal object GetColumnValue(XPBaseObject obj)
        {
            object value = GetValue(obj);
            XPBaseObject reference = value as XPBaseObject;
            if (reference != null)
            {
                return reference.ClassInfo.SingleKey.GetValue(reference);
            }
            return value;
        }

        internal Type ColumnType
        {
            get
            {
                XPClassInfo reference = ReferenceType;
                return reference != null ? reference.SingleKey.MemberType : MemberType;
            }
        }

        // Converts a value as the database or a caller gives it into the given member type;
        // null and DBNull become default(T) (null for nullable and reference types).
        public static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            string text = value as string;
            if (text != null)
            {
                if (target == typeof(string))
                {
                    return text;
                }
                if (text.Trim().Length == 0 && target != typeof(string))
                {
                    return ConvertTo(null, type);
                }
                if (target == typeof(bool))
                {
                    string t = text.Trim();
                    if (t == "1" || t == "0")
                    {
                        return t == "1";
                    }
                    return bool.Parse(t);
                }
                if (target == typeof(DateTime))
                {
                    return ParseDate(text);
                }
                if (target == typeof(Guid))
                {
                    return Guid.Parse(text);
                }
                if (target.IsEnum)
                {
                    return Enum.Parse(target, text, true);
                }
                return Convert.ChangeType(text.Trim(), target, CultureInfo.InvariantCulture);
            }
            if (target.IsEnum)
            {
                return Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (target == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        // Dates written as text by the application: culture formats (ToShortDateString, ToString),
        // yyyyMMdd and ISO forms.
        internal static DateTime ParseDate(string text)
        {
            string t = text.Trim();
            DateTime d;
            if (DateTime.TryParseExact(t, new[] { "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
            {
                return d;
            }
            if (DateTime.TryParse(t, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
            {
                return d;
            }
            return DateTime.Parse(t, CultureInfo.InvariantCulture);
        }
    }
}
