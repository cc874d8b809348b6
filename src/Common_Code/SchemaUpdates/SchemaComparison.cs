using System.Collections.Generic;

namespace NORNEREN.Common_Code.SchemaUpdates
{
    /// <summary>One place this database's shape differs from the published model.</summary>
    public class SchemaDifference
    {
        public SchemaDifferenceKind Kind { get; set; }

        /// <summary>What the difference is about, as the model names it.</summary>
        public string Object { get; set; }

        public string Model { get; set; }
        public string Here { get; set; }
    }

    /// <summary>
    /// The outcome of comparing this database against the published model. Built by
    /// <see cref="SchemaModel.Compare"/> from two texts, so it can be exercised without a
    /// database.
    /// </summary>
    public class SchemaComparison
    {
        /// <summary>
        /// False when the build carries no schema reference to compare against, so there is
        /// nothing to say was checked.
        /// </summary>
        public bool BaselinePublished { get; set; }

        /// <summary>The version the model was dumped from, as the model records it.</summary>
        public string BaselineCapturedFrom { get; set; }

        public List<SchemaDifference> Differences { get; set; }

        /// <summary>Set when one of the two could not be read.</summary>
        public string Error { get; set; }

        public SchemaComparison()
        {
            Differences = new List<SchemaDifference>();
        }

        /// <summary>The number of missing differences.</summary>
        public int MissingCount
        {
            get
            {
                int count = 0;
                foreach (SchemaDifference difference in Differences)
                {
                    if (difference.Kind == SchemaDifferenceKind.Missing)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// True when all of this database's structure is there, as the current build was
        /// built against it. An extra table does not count against it: a database may
        /// carry tables this build does not use.
        /// </summary>
        public bool SchemaMatches
        {
            // Only structure records count here; missing or changed settings and permissions are
            // judged by RequiredDataMatches instead.
            get { return CountOf(false, SchemaDifferenceKind.Missing) == 0 && CountOf(false, SchemaDifferenceKind.Different) == 0; }
        }

        /// <summary>
        /// The names of tables the published model has and this database does not, taken as
        /// modules not in use. Empty when every such table is there. Kept apart from the
        /// missing count, because here it is expected. Sorted so the list does not shift
        /// between one run and the next.
        /// </summary>
        public List<string> ModulesNotInUse
        {
            get
            {
                List<string> names = new List<string>();
                foreach (SchemaDifference difference in Differences)
                {
                    // Only table-level records are listed; columns and indexes of a table not in
                    // use are counted under NotInUse but not named.
                    if (difference.Kind == SchemaDifferenceKind.NotInUse && difference.Object != null
                        && difference.Object.StartsWith("TABLE ", System.StringComparison.Ordinal))
                    {
                        // For example, "TABLE tblOrders" yields "tblOrders".
                        names.Add(difference.Object.Substring("TABLE ".Length));
                    }
                }
                // Ordinal, ignoring case, matching the case-insensitive keys the model is parsed
                // into.
                names.Sort(System.StringComparer.OrdinalIgnoreCase);
                return names;
            }
        }

        /// <summary>
        /// True when every setting and permission record the current build expects is there.
        /// </summary>
        public bool RequiredDataMatches
        {
            get { return CountOf(true, SchemaDifferenceKind.Missing) == 0; }
        }

        /// <summary>
        /// Splits counts into data records (settings, permissions) and structure records; a null
        /// key counts as structure.
        /// </summary>
        public int CountOf(bool dataRecords, SchemaDifferenceKind kind)
        {
            int count = 0;
            foreach (SchemaDifference difference in Differences)
            {
                if (difference.Kind == kind && IsDataRecord(difference.Object) == dataRecords)
                {
                    count++;
                }
            }
            return count;
        }

        public static bool IsDataRecord(string key)
        {
            // The trailing space keeps a prefix such as "SETTINGS" from matching "SETTING".
            return key != null && (key.StartsWith("SETTING ", System.StringComparison.Ordinal)
                || key.StartsWith("PERMISSION ", System.StringComparison.Ordinal));
        }
    }

    /// <summary>
    /// Every table the current build's own layers read. When one of these is absent from a
    /// database it is reported as missing, never as a module not in use.
    /// </summary>
    public static class RequiredTables
    {
        public static bool Contains(string tableName)
        {
            return tableName != null && Names.Contains(tableName);
        }

        /// <summary>
        /// Ignoring case, so a table named in another case still counts as required.
        /// </summary>
        private static readonly HashSet<string> Names = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase)
        {
            "tblAccountingYears", "tblIndustries", "tblRegions", "tblPersonnel",
            "tblPermissions", "tblPersonnelPermissions", "tblGlobalSettings",
        };
    }
}
