// Stand-in for Microsoft SQL Server: the T-SQL built-in functions, conversions, LIKE and the case- and
// trailing-space-insensitive collation, registered on each SQLite connection.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    internal static class Functions
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly ConcurrentDictionary<string, Regex> LikeCache = new ConcurrentDictionary<string, Regex>();

        public static void Register(SqliteConnection c, Session s)
        {
            // This collation compares ordinally after trimming trailing spaces and ignoring case.
            // SQL Server's case-insensitive collations sort by linguistic rules, so the order of
            // accented letters and punctuation can differ from SQL Server's, even though equality
            // for plain ASCII text agrees.
            c.CreateCollation("MSSQL", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
            Fn(c, s, "tsql_cast", a => Cast(a[0], (string)a[1], Convert.ToInt32(a[2]), (string)a[3]));
            Fn(c, s, "tsql_trycast", a =>
            {
                try
                {
                    return Cast(a[0], (string)a[1], Convert.ToInt32(a[2]), (string)a[3]);
                }
                catch (TSqlException)
                {
                    return null;
                }
            });
            Fn(c, s, "tsql_like", a => Null(a[0]) || Null(a[1]) ? null : (object)(Like(Text(a[1]), a.Length > 2 ? Text(a[2]) : null).IsMatch(Text(a[0])) ? 1L : 0L));
            Fn(c, s, "tsql_replace", a => Null(a[0]) || Null(a[1]) || Null(a[2]) ? null : Text(a[1]).Length == 0 ? Text(a[0]) : Text(a[0]).Replace(Text(a[1]), Text(a[2]), StringComparison.OrdinalIgnoreCase));
            Fn(c, s, "tsql_charindex", a =>
            {
                if (Null(a[0]) || Null(a[1]))
                {
                    return null;
                }
                string hay = Text(a[1]);
                int start = a.Length > 2 && !Null(a[2]) ? Math.Max(0, Convert.ToInt32(a[2]) - 1) : 0;
                return start > hay.Length ? 0L : (long)(hay.IndexOf(Text(a[0]), start, StringComparison.OrdinalIgnoreCase) + 1);
            });
            Fn(c, s, "tsql_patindex", a =>
            {
                if (Null(a[0]) || Null(a[1]))
                {
                    return null;
                }
                string p = Text(a[0]);
                // This stub strips every leading and trailing % and then searches anywhere in the
                // text. SQL Server's PATINDEX anchors a pattern that has no leading or trailing %,
                // so PATINDEX('abc', 'xabc') gives 0 in SQL Server but 2 here.
                string body = Like(p.Trim('%'), null).ToString();
                Match m = new Regex(body.Substring(1, body.Length - 2), RegexOptions.IgnoreCase | RegexOptions.Singleline).Match(Text(a[1]));
                return m.Success ? (long)(m.Index + 1) : 0L;
            });
            Fn(c, s, "tsql_right", a =>
            {
                if (Null(a[0]) || Null(a[1]))
                {
                    return null;
                }
                string x = Text(a[0]);
                // A negative length gives an empty string here because of Math.Max. SQL Server's
                // RIGHT raises an invalid-length error instead.
                int n = Math.Max(0, Convert.ToInt32(a[1]));
                return n >= x.Length ? x : x.Substring(x.Length - n);
            });
            // CHAR and ASCII use the server's default code page (1252); NCHAR and UNICODE use UTF-16 code units.
            Fn(c, s, "tsql_char", a => Null(a[0]) || Convert.ToInt64(a[0]) < 0 || Convert.ToInt64(a[0]) > 255 ? null : Encoding.GetEncoding(1252).GetString(new[] { (byte)Convert.ToInt64(a[0]) }));
            Fn(c, s, "tsql_nchar", a => Null(a[0]) || Convert.ToInt64(a[0]) < 0 || Convert.ToInt64(a[0]) > 65535 ? null : ((char)Convert.ToInt64(a[0])).ToString());
            Fn(c, s, "tsql_ascii", a => Null(a[0]) || Text(a[0]).Length == 0 ? null : (object)(long)Encoding.GetEncoding(1252).GetBytes(Text(a[0]).Substring(0, 1))[0]);
            Fn(c, s, "tsql_unicode", a => Null(a[0]) || Text(a[0]).Length == 0 ? null : (object)(long)Text(a[0])[0]);
            // CHECKSUM / BINARY_CHECKSUM hash a row of values into an int (CHECKSUM ignores case and trailing spaces, as
            // the collation compares); CHECKSUM_AGG combines a column of them independently of row order.
            Fn(c, s, "tsql_binary_checksum", a => (long)Checksum(a, false));
            // The hash is an FNV-style fold over each value's text, so the numbers differ from
            // those SQL Server's CHECKSUM and BINARY_CHECKSUM return for the same inputs.
            Fn(c, s, "tsql_checksum", a => (long)Checksum(a, true));
            c.CreateAggregate("tsql_checksum_agg", (long?)null, (long? acc, object v) => v == null || v is DBNull ? acc : (acc ?? 0) ^ (long)(int)Convert.ToInt64(v), acc => acc.HasValue ? (object)acc.Value : DBNull.Value, true);
            Fn(c, s, "tsql_upper", a => Null(a[0]) ? null : Text(a[0]).ToUpperInvariant());
            Fn(c, s, "tsql_lower", a => Null(a[0]) ? null : Text(a[0]).ToLowerInvariant());
            // A negative count gives an empty string here. SQL Server's REPLICATE returns NULL for
            // a negative count.
            Fn(c, s, "tsql_replicate", a => Null(a[0]) || Null(a[1]) ? null : new StringBuilder().Insert(0, Text(a[0]), Math.Max(0, Convert.ToInt32(a[1]))).ToString());
            Fn(c, s, "tsql_reverse", a =>
            {
                if (Null(a[0]))
                {
                    return null;
                }
                char[] x = Text(a[0]).ToCharArray();
                Array.Reverse(x);
                return new string(x);
            });
            Fn(c, s, "tsql_str", a =>
            {
                if (Null(a[0]))
                {
                    return null;
                }
                int len = a.Length > 1 ? Convert.ToInt32(a[1]) : 10;
                int dec = a.Length > 2 ? Convert.ToInt32(a[2]) : 0;
                string x = Math.Round(Convert.ToDouble(a[0], Inv), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Inv);
                return x.Length > len ? new string('*', len) : x.PadLeft(len);
            });
            Fn(c, s, "tsql_now", a => DateTime.Now.ToString(Values.DateFormat, Inv));
            Fn(c, s, "tsql_utcnow", a => DateTime.UtcNow.ToString(Values.DateFormat, Inv));
            Fn(c, s, "tsql_dateadd", a => Null(a[1]) || Null(a[2]) ? null : DateAdd(Part((string)a[0]), Convert.ToDouble(a[1], Inv), Values.Date(a[2])).ToString(Values.DateFormat, Inv));
            Fn(c, s, "tsql_datesub", a => Null(a[0]) || Null(a[1]) ? null : new DateTime(1900, 1, 1).Add(Values.Date(a[0]) - Values.Date(a[1])).ToString(Values.DateFormat, Inv));
            Fn(c, s, "tsql_datediff", a => Null(a[1]) || Null(a[2]) ? null : (object)DateDiff(Part((string)a[0]), Values.Date(a[1]), Values.Date(a[2])));
            Fn(c, s, "tsql_datepart", a => Null(a[1]) ? null : (object)DatePart(Part((string)a[0]), Values.Date(a[1])));
            Fn(c, s, "tsql_datename", a =>
            {
                if (Null(a[1]))
                {
                    return null;
                }
                string p = Part((string)a[0]);
                DateTime d = Values.Date(a[1]);
                return p == "month" ? d.ToString("MMMM", Inv) : p == "weekday" ? d.ToString("dddd", Inv) : DatePart(p, d).ToString(Inv);
            });
            Fn(c, s, "tsql_eomonth", a =>
            {
                if (Null(a[0]))
                {
                    return null;
                }
                DateTime d = Values.Date(a[0]).AddMonths(a.Length > 1 ? Convert.ToInt32(a[1]) : 0);
                return new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month)).ToString(Values.DateFormat, Inv);
            });
            Fn(c, s, "tsql_datefromparts", a => Null(a[0]) || Null(a[1]) || Null(a[2]) ? null : new DateTime(Convert.ToInt32(a[0]), Convert.ToInt32(a[1]), Convert.ToInt32(a[2])).ToString(Values.DateFormat, Inv));
            Fn(c, s, "tsql_isdate", a =>
            {
                DateTime d;
                return a[0] is string && Values.TryDate(a[0], out d) ? 1L : 0L;
            });
            Fn(c, s, "tsql_isnumeric", a =>
            {
                double d;
                return a[0] is long || a[0] is double || a[0] is string && double.TryParse(((string)a[0]).Trim(), NumberStyles.Any, Inv, out d) ? 1L : 0L;
            });
            Fn(c, s, "tsql_round", a =>
            {
                if (Null(a[0]) || Null(a[1]))
                {
                    return null;
                }
                int n = Convert.ToInt32(a[1]);
                bool truncate = a.Length > 2 && !Null(a[2]) && Convert.ToInt32(a[2]) != 0;
                double x = Convert.ToDouble(a[0], Inv);
                double f = Math.Pow(10, n);
                double r = truncate ? Math.Truncate(x * f) / f : Math.Round(x * f, MidpointRounding.AwayFromZero) / f;
                return a[0] is long ? (object)(long)r : r;
            });
            Fn(c, s, "tsql_floor", a => Null(a[0]) ? null : a[0] is long ? a[0] : Math.Floor(Convert.ToDouble(a[0], Inv)));
            Fn(c, s, "tsql_ceiling", a => Null(a[0]) ? null : a[0] is long ? a[0] : Math.Ceiling(Convert.ToDouble(a[0], Inv)));
            Fn(c, s, "tsql_power", a =>
            {
                if (Null(a[0]) || Null(a[1]))
                {
                    return null;
                }
                double r = Math.Pow(Convert.ToDouble(a[0], Inv), Convert.ToDouble(a[1], Inv));
                return a[0] is long ? (object)(long)r : r;
            });
            Fn(c, s, "tsql_idiv", a =>
            {
                if (Null(a[0]) || Null(a[1]))
                {
                    return null;
                }
                if (Convert.ToDouble(a[1], Inv) == 0)
                {
                    throw new TSqlException(8134, "Divide by zero error encountered.");
                }
                if (a[0] is long && a[1] is long)
                {
                    return (long)a[0] / (long)a[1];
                }
                return (long)Math.Truncate(Convert.ToDouble(a[0], Inv) / Convert.ToDouble(a[1], Inv));
            });
            Fn(c, s, "tsql_div", a =>
            {
                if (Null(a[0]) || Null(a[1]))
                {
                    return null;
                }
                if (Convert.ToDouble(a[1], Inv) == 0)
                {
                    throw new TSqlException(8134, "Divide by zero error encountered.");
                }
                return Convert.ToDouble(a[0], Inv) / Convert.ToDouble(a[1], Inv);
            });
            Fn(c, s, "tsql_newid", a => Guid.NewGuid().ToString().ToUpperInvariant());
            Fn(c, s, "tsql_identity", a => s.Identity);
            Fn(c, s, "tsql_rowcount", a => (long)s.RowCount);
            Fn(c, s, "tsql_trancount", a => (long)s.TranCount);
            Fn(c, s, "tsql_spid", a => (long)s.Spid);
            Fn(c, s, "tsql_objname", a =>
            {
                if (Null(a[0]))
                {
                    return null;
                }
                string[] parts = Text(a[0]).Split('.');
                return parts[parts.Length - 1].Trim().Trim('[', ']', '"');
            });
            // The id is derived from string.GetHashCode, which .NET randomizes per process, so the
            // same name can map to a different id in each run. SQL Server returns the database's
            // fixed database_id.
            Fn(c, s, "tsql_db_id", a => Null(a[0]) ? null : File.Exists(Path.Combine(Path.GetDirectoryName(s.DatabasePath), Text(a[0]).ToLowerInvariant() + ".sqlite")) ? (object)(long)(Math.Abs(Text(a[0]).ToLowerInvariant().GetHashCode()) % 30000 + 5) : null);
            Fn(c, s, "tsql_serverproperty", a =>
            {
                switch (Null(a[0]) ? "" : Text(a[0]).ToUpperInvariant())
                {
                    case "SERVERNAME":
                    case "MACHINENAME":
                        return Environment.MachineName;
                    case "INSTANCEDEFAULTDATAPATH":
                    case "INSTANCEDEFAULTLOGPATH":
                        return Path.GetDirectoryName(s.DatabasePath) + Path.DirectorySeparatorChar;
                    case "ISINTEGRATEDSECURITYONLY":
                        return "0";
                }
                // InstanceDefaultBackupPath and the rest: no such setting here (BACKUP is refused).
                return null;
            });
            Fn(c, s, "tsql_dbname", a => s.Database);
            Fn(c, s, "tsql_dbpath", a => s.DatabasePath);
        }

        private static void Fn(SqliteConnection c, Session s, string name, Func<object[], object> f)
        {
            c.CreateFunction(name, (object[] args) =>
            {
                try
                {
                    object r = f(args);
                    return r ?? DBNull.Value;
                }
                catch (TSqlException e)
                {
                    s.PendingError = e;
                    throw;
                }
                catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException || e is ArgumentException)
                {
                    s.PendingError = new TSqlException(245, "Conversion failed: " + e.Message);
                    throw;
                }
            }, false);
        }

        private static int Checksum(object[] values, bool collate)
        {
            unchecked
            {
                int h = 0;
                foreach (object v in values)
                {
                    int x = 0;
                    if (!Null(v))
                    {
                        string text = v is byte[] ? Convert.ToBase64String((byte[])v) : Text(v);
                        if (collate)
                        {
                            text = text.TrimEnd(' ').ToUpperInvariant();
                        }
                        x = (int)2166136261;
                        foreach (char ch in text)
                        {
                            x = (x ^ ch) * 16777619;
                        }
                    }
                    h = ((h << 4) | (int)((uint)h >> 28)) ^ x;
                }
                return h;
            }
        }

        private static bool Null(object v)
        {
            return v == null || v is DBNull;
        }

        private static string Text(object v)
        {
            return v is string ? (string)v : v is double ? Values.FloatText((double)v) : v is byte[] ? Encoding.UTF8.GetString((byte[])v) : Convert.ToString(v, Inv);
        }

        /// <summary>T-SQL LIKE pattern (%, _, [set], [^set], ESCAPE) as a case-insensitive regular expression.</summary>
        public static Regex Like(string pattern, string escape)
        {
            return LikeCache.GetOrAdd(pattern + "\u0001" + escape, k =>
            {
                var sb = new StringBuilder("^");
                char? esc = string.IsNullOrEmpty(escape) ? (char?)null : escape[0];
                for (int i = 0; i < pattern.Length; i++)
                {
                    char ch = pattern[i];
                    if (esc.HasValue && ch == esc.Value && i + 1 < pattern.Length)
                    {
                        sb.Append(Regex.Escape(pattern[++i].ToString()));
                    }
                    else if (ch == '%')
                    {
                        sb.Append(".*");
                    }
                    else if (ch == '_')
                    {
                        sb.Append('.');
                    }
                    else if (ch == '[' && pattern.IndexOf(']', i + 2) > 0)
                    {
                        int end = pattern.IndexOf(']', i + 2);
                        string set = pattern.Substring(i + 1, end - i - 1);
                        bool negate = set.StartsWith("^", StringComparison.Ordinal);
                        if (negate)
                        {
                            set = set.Substring(1);
                        }
                        sb.Append('[').Append(negate ? "^" : "");
                        foreach (char x in set)
                        {
                            sb.Append(x == '-' ? "-" : Regex.Escape(x.ToString()).Replace("]", "\\]"));
                        }
                        sb.Append(']');
                        i = end;
                    }
                    else
                    {
                        sb.Append(Regex.Escape(ch.ToString()));
                    }
                }
                return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            });
        }

        // ---- dates ----

        private static string Part(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "dayofyear": case "dy": case "y": return "dayofyear";
                case "day": case "dd": case "d": return "day";
                case "week": case "wk": case "ww": return "week";
                case "weekday": case "dw": case "w": return "weekday";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
                case "microsecond": case "mcs": return "microsecond";
                case "nanosecond": case "ns": return "nanosecond";
            }
            throw new TSqlException(155, "'" + p + "' is not a recognized datepart option.");
        }

        private static DateTime DateAdd(string part, double n, DateTime d)
        {
            int i = (int)Math.Truncate(n);
            switch (part)
            {
                case "year": return d.AddYears(i);
                case "quarter": return d.AddMonths(3 * i);
                case "month": return d.AddMonths(i);
                case "week": return d.AddDays(7 * i);
                case "hour": return d.AddHours(i);
                case "minute": return d.AddMinutes(i);
                case "second": return d.AddSeconds(i);
                case "millisecond": return d.AddMilliseconds(i);
                case "microsecond": return d.AddTicks(10L * i);
                case "nanosecond": return d.AddTicks(i / 100);
            }
            return d.AddDays(i);
        }

        /// <summary>DATEDIFF counts boundaries crossed between the two dates.</summary>
        private static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (part)
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year * 4 + (b.Month - 1) / 3) - (a.Year * 4 + (a.Month - 1) / 3);
                case "month": return (b.Year * 12 + b.Month) - (a.Year * 12 + a.Month);
                case "week": return Floor(b.Date.AddDays(-(int)b.DayOfWeek).Ticks, TimeSpan.TicksPerDay * 7) - Floor(a.Date.AddDays(-(int)a.DayOfWeek).Ticks, TimeSpan.TicksPerDay * 7);
                case "hour": return Floor(b.Ticks, TimeSpan.TicksPerHour) - Floor(a.Ticks, TimeSpan.TicksPerHour);
                case "minute": return Floor(b.Ticks, TimeSpan.TicksPerMinute) - Floor(a.Ticks, TimeSpan.TicksPerMinute);
                case "second": return Floor(b.Ticks, TimeSpan.TicksPerSecond) - Floor(a.Ticks, TimeSpan.TicksPerSecond);
                case "millisecond": return Floor(b.Ticks, TimeSpan.TicksPerMillisecond) - Floor(a.Ticks, TimeSpan.TicksPerMillisecond);
                case "microsecond": return (b.Ticks - a.Ticks) / 10;
                case "nanosecond": return (b.Ticks - a.Ticks) * 100;
            }
            return (long)(b.Date - a.Date).TotalDays;
        }

        private static long Floor(long ticks, long unit)
        {
            return ticks / unit;
        }

        private static long DatePart(string part, DateTime d)
        {
            switch (part)
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                // Weeks here always start on Sunday. SQL Server's week and weekday parts follow
                // SET DATEFIRST, which this code ignores, so results match SQL Server only under
                // its us_english default of DATEFIRST 7.
                case "week": return (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1;
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                case "millisecond": return d.Millisecond;
                case "microsecond": return d.Ticks % TimeSpan.TicksPerSecond / 10;
                case "nanosecond": return d.Ticks % TimeSpan.TicksPerSecond * 100;
            }
            return d.Day;
        }

        // ---- CAST / CONVERT ----

        /// <summary>Converts a stored value to the storage form of a SQL Server type (CAST/CONVERT and implicit conversions).</summary>
        public static object Cast(object v, string toText, int style, string fromText)
        {
            if (Null(v))
            {
                return null;
            }
            SqlType to = SqlType.Parse(toText);
            SqlType from = SqlType.Parse(fromText);
            if (v is string && ((string)v).Trim().Length == 0 && (to.IsInteger || to.Name == "float" || to.Name == "real" || to.IsDate))
            {
                // SQL Server reads an empty or blank string as 0 for int and float, and as 1900-01-01 for a date.
                return to.IsDate ? new DateTime(1900, 1, 1).ToString(Values.DateFormat, Inv) : to.IsInteger ? (object)0L : 0.0;
            }
            try
            {
                if (to.IsInteger)
                {
                    long n;
                    if (v is long)
                    {
                        n = (long)v;
                    }
                    else if (v is double)
                    {
                        n = (long)Math.Truncate((double)v);
                    }
                    else if (from != null && from.IsDate)
                    {
                        n = (long)Math.Round((Values.Date(v) - new DateTime(1900, 1, 1)).TotalDays);
                    }
                    else if (!long.TryParse(Text(v).Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, Inv, out n))
                    {
                        if (from != null && from.IsNumeric)
                        {
                            n = (long)Math.Truncate(double.Parse(Text(v), Inv));
                        }
                        else
                        {
                            throw new TSqlException(245, "Conversion failed when converting the " + (from != null ? from.Name : "varchar") + " value '" + Text(v) + "' to data type " + to.Name + ".");
                        }
                    }
                    long max = to.Name == "int" ? int.MaxValue : to.Name == "smallint" ? short.MaxValue : to.Name == "tinyint" ? 255 : long.MaxValue;
                    long min = to.Name == "int" ? int.MinValue : to.Name == "smallint" ? short.MinValue : to.Name == "tinyint" ? 0 : long.MinValue;
                    if (n > max || n < min)
                    {
                        throw new TSqlException(8115, "Arithmetic overflow error converting expression to data type " + to.Name + ".");
                    }
                    return n;
                }
                if (to.Name == "bit")
                {
                    return Values.ToBit(v);
                }
                if (to.IsNumeric)
                {
                    double d;
                    if (v is long || v is double)
                    {
                        d = Convert.ToDouble(v, Inv);
                    }
                    else if (!double.TryParse(Text(v).Trim().TrimStart('$', '£'), NumberStyles.Float | NumberStyles.AllowThousands, Inv, out d))
                    {
                        throw new TSqlException(8114, "Error converting data type " + (from != null ? from.Name : "varchar") + " to " + to.Name + ".");
                    }
                    if (to.IsExact)
                    {
                        // The result is a double rounded to the scale. SQL Server's decimal keeps
                        // up to 38 exact digits, so values beyond a double's precision of about 15
                        // to 17 digits lose digits here.
                        d = Math.Round(d, to.Name == "decimal" ? to.Scale : 4, MidpointRounding.AwayFromZero);
                    }
                    return d;
                }
                if (to.IsDate)
                {
                    DateTime d;
                    if (style == 101 && v is string)
                    {
                        d = DateTime.ParseExact(((string)v).Trim(), new[] { "M/d/yyyy", "M/d/yyyy H:mm", "M/d/yyyy H:mm:ss", "M/d/yy" }, Inv, DateTimeStyles.AllowWhiteSpaces);
                    }
                    else
                    {
                        d = Values.Date(v);
                    }
                    if (to.Name == "date")
                    {
                        d = d.Date;
                    }
                    else if (to.Name == "smalldatetime")
                    {
                        d = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0).AddMinutes(d.Second >= 30 ? 1 : 0);
                    }
                    return d.ToString(Values.DateFormat, Inv);
                }
                if (to.Name == "uniqueidentifier")
                {
                    return Guid.Parse(Text(v)).ToString().ToUpperInvariant();
                }
                if (to.IsBinary)
                {
                    return v is byte[] ? v : from != null && from.IsUnicode ? Encoding.Unicode.GetBytes(Text(v)) : Encoding.GetEncoding(1252).GetBytes(Text(v));
                }
                string s = ToText(v, from, style);
                return to.Length > 0 && s.Length > to.Length ? s.Substring(0, to.Length) : s;
            }
            catch (FormatException)
            {
                throw new TSqlException(245, "Conversion failed when converting the value '" + Text(v) + "' to data type " + to.Name + ".");
            }
        }

        private static string ToText(object v, SqlType from, int style)
        {
            if (from != null && from.IsDate)
            {
                DateTime d = Values.Date(v);
                switch (style)
                {
                    case 1: return d.ToString("MM/dd/yy", Inv);
                    case 101: return d.ToString("MM/dd/yyyy", Inv);
                    case 2: return d.ToString("yy.MM.dd", Inv);
                    case 102: return d.ToString("yyyy.MM.dd", Inv);
                    case 3: return d.ToString("dd/MM/yy", Inv);
                    case 103: return d.ToString("dd/MM/yyyy", Inv);
                    case 4: return d.ToString("dd.MM.yy", Inv);
                    case 104: return d.ToString("dd.MM.yyyy", Inv);
                    case 5: return d.ToString("dd-MM-yy", Inv);
                    case 105: return d.ToString("dd-MM-yyyy", Inv);
                    case 6: return d.ToString("dd MMM yy", Inv);
                    case 106: return d.ToString("dd MMM yyyy", Inv);
                    case 7: return d.ToString("MMM dd, yy", Inv);
                    case 107: return d.ToString("MMM dd, yyyy", Inv);
                    case 8:
                    case 108:
                    case 24: return d.ToString("HH:mm:ss", Inv);
                    case 10: return d.ToString("MM-dd-yy", Inv);
                    case 110: return d.ToString("MM-dd-yyyy", Inv);
                    case 11: return d.ToString("yy/MM/dd", Inv);
                    case 111: return d.ToString("yyyy/MM/dd", Inv);
                    case 12: return d.ToString("yyMMdd", Inv);
                    case 112: return d.ToString("yyyyMMdd", Inv);
                    case 13:
                    case 113: return d.ToString("dd MMM yyyy HH:mm:ss:fff", Inv);
                    case 14:
                    case 114: return d.ToString("HH:mm:ss:fff", Inv);
                    case 20:
                    case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                    case 21:
                    case 25:
                    case 121: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                    case 23: return d.ToString("yyyy-MM-dd", Inv);
                    case 126:
                    case 127: return d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv);
                }
                if (from.Name == "date")
                {
                    return d.ToString("yyyy-MM-dd", Inv);
                }
                if (from.Name == "datetime2")
                {
                    return d.ToString("yyyy-MM-dd HH:mm:ss.fffffff", Inv);
                }
                int h = d.Hour % 12 == 0 ? 12 : d.Hour % 12;
                return d.ToString("MMM", Inv) + " " + d.Day.ToString(Inv).PadLeft(2) + " " + d.Year + " " + h.ToString(Inv).PadLeft(2) + ":" + d.ToString("mm", Inv) + (d.Hour < 12 ? "AM" : "PM");
            }
            if (from != null && from.Name == "decimal" && !(v is string))
            {
                return Convert.ToDecimal(v, Inv).ToString("F" + from.Scale, Inv);
            }
            if (from != null && (from.Name == "money" || from.Name == "smallmoney") && !(v is string))
            {
                return Convert.ToDecimal(v, Inv).ToString(style == 1 ? "#,0.00" : style == 2 ? "F4" : "F2", Inv);
            }
            if (from != null && (from.Name == "float" || from.Name == "real") && !(v is string))
            {
                double d = Convert.ToDouble(v, Inv);
                string g = d.ToString(style == 1 ? "E7" : style == 2 ? "E15" : "G6", Inv);
                return g.Contains("E") ? Regex.Replace(g.Replace("E", "e"), "e([+-])(\\d+)", m => "e" + m.Groups[1].Value + m.Groups[2].Value.PadLeft(3, '0')) : g;
            }
            if (v is byte[])
            {
                byte[] b = (byte[])v;
                return style == 1 ? "0x" + Convert.ToHexString(b) : style == 2 ? Convert.ToHexString(b) : Encoding.GetEncoding(1252).GetString(b);
            }
            return Text(v);
        }
    }
}
