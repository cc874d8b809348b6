using System;
using System.Collections.Generic;

namespace NORNEREN.Common_Code.SchemaUpdates
{
    /// <summary>
    /// Reads a published model, and compares one against another. Deliberately free of the
    /// database and the user interface, so it can be exercised by a test.
    /// </summary>
    public static class SchemaModel
    {
        /// <summary>True when the text carries at least one kept definition.</summary>
        public static bool IsPublished(string modelText)
        {
            string capturedFrom;
            return Parse(modelText, out capturedFrom).Count > 0;
        }

        /// <summary>
        /// The table a key names, however the key names it: a column and everything under a
        /// table belong to it. Null for anything the query does not classify.
        /// </summary>
        private static string TableOf(string key)
        {
            if (key == null)
            {
                return null;
            }

            // The kind is the text before the first space; a key with no space names no table.
            int space = key.IndexOf(' ');
            if (space < 0)
            {
                return null;
            }

            string kind = key.Substring(0, space);
            if (kind != "TABLE" && kind != "COLUMN" && kind != "PK"
                && kind != "INDEX" && kind != "FK" && kind != "CHECK" && kind != "TRIGGER")
            {
                return null;
            }

            string rest = key.Substring(space + 1);
            int dot = rest.IndexOf('.');
            // For example, "COLUMN tblPersonnel.Name" gives "tblPersonnel", and "TABLE
            // tblPersonnel" gives "tblPersonnel".
            return dot < 0 ? rest : rest.Substring(0, dot);
        }

        /// <summary>Every table the model names a record of.</summary>
        private static HashSet<string> TableNamesIn(Dictionary<string, string> records)
        {
            HashSet<string> tables = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
            foreach (string key in records.Keys)
            {
                if (key.StartsWith("TABLE ", System.StringComparison.Ordinal))
                {
                    tables.Add(key.Substring("TABLE ".Length));
                }
            }
            return tables;
        }

        /// <summary>
        /// Compares this database's shape against the published model.
        ///
        /// Comparison is by text, ignoring case: a record is missing, different, extra, or
        /// belongs to a table this database does not have and the build does not require.
        /// </summary>
        public static SchemaComparison Compare(string modelText, string hereText)
        {
            SchemaComparison result = new SchemaComparison();

            Dictionary<string, string> model;
            try
            {
                string captured;
                model = Parse(modelText, out captured);
                result.BaselineCapturedFrom = captured;
            }
            catch (Exception ex)
            {
                result.Error = "The published schema model could not be read: " + ex.Message;
                return result;
            }

            // An empty model is reported as not published rather than as a match with no
            // differences.
            if (model.Count == 0)
            {
                result.BaselinePublished = false;
                return result;
            }
            result.BaselinePublished = true;

            Dictionary<string, string> here;
            try
            {
                string unused;
                here = Parse(hereText, out unused);
            }
            catch (Exception ex)
            {
                result.Error = "This database's schema could not be read: " + ex.Message;
                return result;
            }

            // Tables this database has, taken only from its TABLE records; a column whose table
            // line is absent does not count its table as present.
            HashSet<string> tablesHere = TableNamesIn(here);

            foreach (KeyValuePair<string, string> record in model)
            {
                string value;
                if (!here.TryGetValue(record.Key, out value))
                {
                    string table = TableOf(record.Key);
                    // A record under a table this database does not have at all, and that
                    // the build does not require, belongs to a module not in use here.
                    // Anything else that is absent is reported as missing.
                    bool tableNotInUse = table != null
                        && !tablesHere.Contains(table) && !RequiredTables.Contains(table);
                    result.Differences.Add(new SchemaDifference
                    {
                        Kind = tableNotInUse ? SchemaDifferenceKind.NotInUse : SchemaDifferenceKind.Missing,
                        Object = record.Key,
                        Model = record.Value
                    });
                }
                else if (!string.Equals(value, record.Value, StringComparison.OrdinalIgnoreCase))
                {
                    result.Differences.Add(new SchemaDifference
                    {
                        Kind = SchemaDifferenceKind.Different,
                        Object = record.Key,
                        Model = record.Value,
                        Here = value
                    });
                }
            }

            // A second pass finds records only this database has; these are Extra and leave
            // SchemaMatches unaffected.
            foreach (KeyValuePair<string, string> record in here)
            {
                if (!model.ContainsKey(record.Key))
                {
                    result.Differences.Add(new SchemaDifference
                    {
                        Kind = SchemaDifferenceKind.Extra,
                        Object = record.Key,
                        Here = record.Value
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Parses a capture. Each line is one record, tab-separated: a name, one or two
        /// more parts identifying what the record is about, and optionally the definition.
        /// A line starting with # records where the capture was taken from.
        /// </summary>
        public static Dictionary<string, string> Parse(string text, out string capturedFrom)
        {
            // Keys ignore case, so keys differing only in case collapse into one record.
            Dictionary<string, string> records = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            capturedFrom = null;

            // Split on line feed alone; the carriage return of a CRLF line is trimmed just below.
            string[] lines = text.Split('\n');
            foreach (string raw in lines)
            {
                // A byte-order mark is stripped so the first record's name does not carry it and
                // fail to match.
                string line = raw.TrimEnd('\r', ' ', '\t').TrimStart('\uFEFF');
                if (line.Length == 0)
                {
                    continue;
                }
                if (line.StartsWith("#"))
                {
                    // Only the first # line is kept; later ones are skipped.
                    if (capturedFrom == null)
                    {
                        capturedFrom = line.TrimStart('#', ' ');
                    }
                    continue;
                }

                string[] parts = line.Split('\t');
                // A line with no tab names nothing and is dropped.
                if (parts.Length < 2)
                {
                    continue;
                }

                string name = parts[0].Trim();
                string key;
                string value;
                if (parts.Length == 2)
                {
                    // For example, "TABLE<tab>tblRegions" gives the key "TABLE tblRegions" with an
                    // empty value.
                    key = name + " " + parts[1].Trim();
                    value = "";
                }
                else if (parts.Length == 3)
                {
                    key = name + " " + parts[1].Trim() + "." + parts[2].Trim();
                    value = "";
                }
                else
                {
                    key = name + " " + parts[1].Trim() + "." + parts[2].Trim();
                    // Parts beyond the third are joined with spaces into the definition.
                    value = string.Join(" ", parts, 3, parts.Length - 3).Trim();
                }
                // A later line with the same key replaces the earlier one, so duplicates never
                // throw.
                records[key] = value;
            }
            return records;
        }
    }
}
