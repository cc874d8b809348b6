// Stand-in for Microsoft SQL Server: SQL Server data types, values and the results a request produces.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SqlServerStandIn
{
    internal sealed class TSqlException : Exception
    {
        public int Number;
        public int Severity;
        /// <summary>
        /// The constructor never sets Line, so it stays 0 unless assigned, whereas SQL Server
        /// reports the batch line of each error.
        /// </summary>
        public int Line;

        public TSqlException(int number, string message, int severity = 16) : base(message)
        {
            Number = number;
            Severity = severity;
        }
    }

    internal sealed class Param
    {
        public string Name;
        public SqlType Type;
        public object Value;
    }

    internal sealed class Column
    {
        public string Name;
        public SqlType Type;
        public bool Identity;
        public bool Nullable = true;
        public string Default;
        public string Sql;

        public Column(string name, SqlType type)
        {
            Name = name;
            Type = type;
        }
    }

    internal enum ResultKind
    {
        Rows,
        Count,
        Info,
        Error,
        Database,
        TranBegin,
        TranCommit,
        TranRollback
    }

    internal sealed class Result
    {
        public ResultKind Kind;
        public List<Column> Columns;
        public List<object[]> Rows;
        public bool[] Plp;
        public int Count;
        public int Number;
        public string Message;
        public string OldMessage;
        public TSqlException Error;

        public static Result Fail(TSqlException e)
        {
            return new Result { Kind = ResultKind.Error, Error = e };
        }
    }

    internal sealed class SqlType
    {
        private static readonly string[] Order =
        {
            "datetimeoffset", "datetime2", "datetime", "smalldatetime", "date", "time", "float", "real", "decimal", "numeric",
            "money", "smallmoney", "bigint", "int", "smallint", "tinyint", "bit", "ntext", "text", "image", "uniqueidentifier",
            "nvarchar", "nchar", "varchar", "char", "varbinary", "binary"
        };

        public readonly string Name;
        public readonly int Length;
        public readonly int Precision;
        public readonly int Scale;

        public SqlType(string name, int length, int precision, int scale)
        {
            Name = name.ToLowerInvariant();
            if (Name == "sysname")
            {
                Name = "nvarchar";
                length = 128;
            }
            if (Name == "numeric")
            {
                Name = "decimal";
            }
            if (Name == "rowversion" || Name == "timestamp")
            {
                Name = "binary";
                length = 8;
            }
            Length = length;
            Precision = precision;
            Scale = scale;
        }

        public static SqlType Of(string name)
        {
            return name == null ? null : new SqlType(name, 0, name == "money" ? 19 : 0, name == "money" ? 4 : 0);
        }

        public static SqlType Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            int open = text.IndexOf('(');
            if (open < 0)
            {
                return Of(text.Trim());
            }
            string name = text.Substring(0, open).Trim();
            string[] args = text.Substring(open + 1, text.Length - open - 2).Split(',');
            if (name == "decimal" || name == "numeric")
            {
                return new SqlType(name, 0, int.Parse(args[0]), args.Length > 1 ? int.Parse(args[1]) : 0);
            }
            if (name == "datetime2" || name == "time" || name == "datetimeoffset")
            {
                return new SqlType(name, 0, 0, int.Parse(args[0]));
            }
            string a = args[0].Trim();
            return new SqlType(name, a.Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(a), 0, 0);
        }

        public override string ToString()
        {
            if (Name == "decimal")
            {
                return "decimal(" + Precision + "," + Scale + ")";
            }
            if (IsString && Name != "text" && Name != "ntext" || Name == "varbinary" || Name == "binary")
            {
                return Name + "(" + (Length < 0 ? "max" : Length == 0 ? "1" : Length.ToString()) + ")";
            }
            return Name;
        }

        public bool IsString
        {
            get { return Name == "nvarchar" || Name == "varchar" || Name == "nchar" || Name == "char" || Name == "ntext" || Name == "text" || Name == "xml"; }
        }

        public bool IsUnicode
        {
            get { return Name == "nvarchar" || Name == "nchar" || Name == "ntext" || Name == "xml"; }
        }

        public bool IsDate
        {
            get { return Name == "datetime" || Name == "datetime2" || Name == "smalldatetime" || Name == "date" || Name == "datetimeoffset" || Name == "time"; }
        }

        public bool IsInteger
        {
            get { return Name == "int" || Name == "bigint" || Name == "smallint" || Name == "tinyint"; }
        }

        public bool IsNumeric
        {
            get { return IsInteger || Name == "bit" || Name == "float" || Name == "real" || Name == "decimal" || Name == "money" || Name == "smallmoney"; }
        }

        public bool IsExact
        {
            get { return Name == "decimal" || Name == "money" || Name == "smallmoney"; }
        }

        public bool IsBinary
        {
            get { return Name == "varbinary" || Name == "binary" || Name == "image"; }
        }

        public int Rank
        {
            get
            {
                int i = Array.IndexOf(Order, Name);
                // Names missing from Order, such as xml, rank lowest here, while SQL Server ranks
                // xml above every type listed.
                return i < 0 ? Order.Length : i;
            }
        }

        /// <summary>The higher-precedence type of two (SQL Server data type precedence); null is unknown.</summary>
        public static SqlType Higher(SqlType a, SqlType b)
        {
            if (a == null)
            {
                return b;
            }
            if (b == null)
            {
                return a;
            }
            if (a.IsString && b.IsString)
            {
                bool unicode = a.IsUnicode || b.IsUnicode;
                int len = a.Length < 0 || b.Length < 0 ? -1 : Math.Max(a.Length, b.Length);
                return new SqlType(unicode ? "nvarchar" : "varchar", len, 0, 0);
            }
            if (a.Name == "decimal" && b.Name == "decimal")
            {
                int scale = Math.Max(a.Scale, b.Scale);
                return new SqlType("decimal", 0, Math.Min(38, Math.Max(a.Precision - a.Scale, b.Precision - b.Scale) + scale), scale);
            }
            return a.Rank <= b.Rank ? a : b;
        }

        /// <summary>SQLite column declaration for a table column of this type.</summary>
        public string Storage
        {
            get
            {
                if (IsInteger || Name == "bit")
                {
                    return "INT";
                }
                // decimal, money and smallmoney columns are stored as REAL, so values beyond about
                // 15 significant digits lose precision, unlike SQL Server's exact storage.
                if (IsNumeric)
                {
                    return "REAL";
                }
                if (IsBinary)
                {
                    return "BLOB";
                }
                if (IsDate)
                {
                    return "TEXT";
                }
                return "TEXT COLLATE MSSQL";
            }
        }

        /// <summary>The TDS type used to send values of this type (results are always sent in the nullable form).</summary>
        public byte Wire
        {
            get
            {
                if (IsInteger)
                {
                    return 0x26;
                }
                switch (Name)
                {
                    case "bit":
                        return 0x68;
                    case "float":
                    case "real":
                        return 0x6D;
                    case "money":
                    case "smallmoney":
                        return 0x6E;
                    case "decimal":
                        return 0x6A;
                    case "datetime":
                    case "smalldatetime":
                        return 0x6F;
                    case "date":
                        return 0x28;
                    case "datetime2":
                    case "datetimeoffset":
                    case "time":
                        return 0x2A;
                    case "uniqueidentifier":
                        return 0x24;
                }
                return IsBinary ? (byte)0xA5 : (byte)0xE7;
            }
        }

        public int WireLength
        {
            get
            {
                switch (Name)
                {
                    case "bigint":
                    case "float":
                    case "money":
                    case "smallmoney":
                    case "datetime":
                    case "smalldatetime":
                        return 8;
                    case "int":
                    case "real":
                        return 4;
                    case "smallint":
                        return 2;
                    case "tinyint":
                    case "bit":
                        return 1;
                    case "uniqueidentifier":
                        return 16;
                }
                return 0;
            }
        }

        /// <summary>SQL Server's system_type_id for sys.columns.</summary>
        public int SystemTypeId
        {
            get
            {
                switch (Name)
                {
                    case "image": return 34;
                    case "text": return 35;
                    case "uniqueidentifier": return 36;
                    case "date": return 40;
                    case "time": return 41;
                    case "datetime2": return 42;
                    case "datetimeoffset": return 43;
                    case "tinyint": return 48;
                    case "smallint": return 52;
                    case "int": return 56;
                    case "smalldatetime": return 58;
                    case "real": return 59;
                    case "money": return 60;
                    case "datetime": return 61;
                    case "float": return 62;
                    case "ntext": return 99;
                    case "bit": return 104;
                    case "decimal": return 106;
                    case "smallmoney": return 122;
                    case "bigint": return 127;
                    case "varbinary": return 165;
                    case "varchar": return 167;
                    case "binary": return 173;
                    case "char": return 175;
                    case "nvarchar": return 231;
                    case "nchar": return 239;
                }
                // xml and any other unlisted name give 0 here, unlike SQL Server's 241 for xml;
                // rowversion, which the constructor maps to binary, gives 173 rather than SQL
                // Server's 189.
                return 0;
            }
        }

        /// <summary>Bytes of storage as sys.columns.max_length reports it.</summary>
        public int MaxBytes
        {
            get
            {
                if (Length < 0)
                {
                    return -1;
                }
                // xml goes through this branch and gives 2, where SQL Server reports -1.
                if (IsString || IsBinary)
                {
                    return (IsUnicode ? 2 : 1) * Math.Max(1, Length);
                }
                if (Name == "decimal")
                {
                    return Precision <= 9 ? 5 : Precision <= 19 ? 9 : Precision <= 28 ? 13 : 17;
                }
                // date has no WireLength and reports 8 here, unlike SQL Server's 3; time and
                // datetimeoffset also get 8, where SQL Server gives 5 and 10 at their default
                // scale.
                return WireLength == 0 ? 8 : WireLength;
            }
        }
    }

    /// <summary>Conversions between SQL Server values, SQLite storage and .NET values.</summary>
    internal static class Values
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private static readonly CultureInfo British = CultureInfo.InvariantCulture;
        private static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm",
            "yyyy-MM-ddTHH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.FFF", "yyyyMMdd HH:mm",
            "d/M/yyyy", "d/M/yyyy H:mm", "d/M/yyyy H:mm:ss", "d/M/yyyy HH:mm:ss.FFF", "d-M-yyyy", "d.M.yyyy", "d/M/yy",
            "d MMM yyyy", "d MMMM yyyy", "MMM d yyyy", "MMM d yyyy h:mmtt", "MMM d yyyy  h:mmtt", "d MMM yyyy HH:mm:ss",
            "d/M/yyyy h:mm:ss tt", "d/M/yyyy h:mm tt", "HH:mm:ss", "HH:mm"
        };

        public static bool IsNull(object v)
        {
            return v == null || v is DBNull;
        }

        public static bool TryDate(object v, out DateTime d)
        {
            d = default(DateTime);
            if (IsNull(v))
            {
                return false;
            }
            if (v is DateTime)
            {
                d = (DateTime)v;
                return true;
            }
            if (v is long || v is double || v is int)
            {
                d = new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
                return true;
            }
            string s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
            if (DateTime.TryParseExact(s, DateFormats, British, DateTimeStyles.AllowWhiteSpaces, out d))
            {
                return true;
            }
            if (DateTime.TryParse(s, British, DateTimeStyles.AllowWhiteSpaces, out d))
            {
                return true;
            }
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        public static DateTime Date(object v)
        {
            DateTime d;
            if (!TryDate(v, out d))
            {
                throw new TSqlException(241, "Conversion failed when converting date and/or time from character string.");
            }
            return d;
        }

        /// <summary>A .NET value (parameter) to the form stored in SQLite.</summary>
        public static object ToStorage(object v, SqlType type)
        {
            if (IsNull(v))
            {
                return null;
            }
            if (v is DateTime)
            {
                // Dates are stored to the millisecond only, so datetime2 and time lose digits SQL
                // Server keeps to 100 ns, and datetime is not rounded to 1/300 s as SQL Server
                // does.
                return ((DateTime)v).ToString(DateFormat, CultureInfo.InvariantCulture);
            }
            if (v is bool)
            {
                return (bool)v ? 1L : 0L;
            }
            if (v is Guid)
            {
                return ((Guid)v).ToString().ToUpperInvariant();
            }
            if (v is decimal)
            {
                return (double)(decimal)v;
            }
            if (v is float)
            {
                return (double)(float)v;
            }
            if (v is int || v is short || v is byte)
            {
                return Convert.ToInt64(v);
            }
            if (v is string && type != null && type.IsDate)
            {
                return Date(v).ToString(DateFormat, CultureInfo.InvariantCulture);
            }
            return v;
        }

        /// <summary>A SQLite value to the .NET value of a result column of the given type.</summary>
        public static object FromStorage(object v, SqlType t)
        {
            if (IsNull(v))
            {
                return null;
            }
            try
            {
                switch (t.Name)
                {
                    case "int":
                        return v is string ? int.Parse((string)v, CultureInfo.InvariantCulture) : (int)Convert.ToDouble(v) == Convert.ToDouble(v) ? Convert.ToInt32(v) : (int)Math.Truncate(Convert.ToDouble(v));
                    case "bigint":
                        return v is double ? (long)Math.Truncate((double)v) : Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    case "smallint":
                        return Convert.ToInt16(v is double ? Math.Truncate((double)v) : v, CultureInfo.InvariantCulture);
                    case "tinyint":
                        return Convert.ToByte(v is double ? Math.Truncate((double)v) : v, CultureInfo.InvariantCulture);
                    case "bit":
                        return ToBit(v) != 0;
                    case "float":
                    case "real":
                        return Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    case "decimal":
                    case "money":
                    case "smallmoney":
                        // Math.Round with no mode rounds halves to even (2.5 gives 2), while SQL
                        // Server rounds halves away from zero (3); scale is also capped at 28, the
                        // .NET decimal limit, where SQL Server allows 38.
                        return Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture), t.Name == "decimal" ? Math.Min(t.Scale, 28) : 4);
                    case "date":
                        return Date(v).Date;
                    case "uniqueidentifier":
                        return v is byte[] ? new Guid((byte[])v) : Guid.Parse(Convert.ToString(v));
                }
                if (t.IsDate)
                {
                    return Date(v);
                }
                if (t.IsBinary)
                {
                    // Text becomes UTF-8 bytes here; SQL Server converts nvarchar to UTF-16 bytes,
                    // so N'A' gives 0x4100.
                    return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                }
                // Binary becomes Base64 and float becomes fixed-point text with up to 14 decimals,
                // whereas SQL Server reads the bytes as characters (0x41 gives 'A') and, by
                // default, writes float with at most 6 significant digits.
                return v is byte[] ? Convert.ToBase64String((byte[])v) : v is double ? FloatText((double)v) : Convert.ToString(v, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                throw new TSqlException(245, "Conversion failed when converting the value '" + v + "' to data type " + t.Name + ".");
            }
            catch (OverflowException)
            {
                throw new TSqlException(8115, "Arithmetic overflow error converting expression to data type " + t.Name + ".");
            }
        }

        public static long ToBit(object v)
        {
            if (v is string)
            {
                string s = ((string)v).Trim();
                if (s.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    return 1;
                }
                if (s.Equals("false", StringComparison.OrdinalIgnoreCase))
                {
                    return 0;
                }
                double d;
                if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    throw new TSqlException(245, "Conversion failed when converting the varchar value '" + s + "' to data type bit.");
                }
                return d != 0 ? 1 : 0;
            }
            return Convert.ToDouble(v) != 0 ? 1 : 0;
        }

        public static string FloatText(double d)
        {
            return d.ToString("0.##############", CultureInfo.InvariantCulture);
        }
    }
}
