/*
 * Applies a fixed, ordered list of SQL scripts embedded in the assembly to the database named by
 * XpoDefault.ConnectionString, after screening each script's text and refusing any that looks able
 * to remove data or overwrite existing values. Run reads each script, checks it with
 * FindDestructiveStatement, then FindUnsafeUpdate, then FindUnsafeAlterColumn, and only a script
 * that passes all three reaches ApplyOne. ApplyOne splits the script on GO lines and runs every
 * batch in one transaction, which is committed, or rolled back in a dry run. CanBackup and Backup
 * are separate calls: the first checks backup permission and finds the server's default backup
 * folder, and the second writes a copy-only backup there and verifies it. Run calls neither of
 * them, so any backup before an update is up to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Xpo;

namespace NORNEREN.Common_Code.SchemaUpdates
{
    /// <summary>
    /// The shared state is all static and read-only: the manifest and the compiled regular
    /// expressions declared at the bottom of the class.
    /// </summary>
    public static class SchemaUpdateRunner
    {
        /// <summary>
        /// Reports whether the script inserts or updates rows. Run only records this on the result
        /// as ChangesData; it does not decide whether the script runs.
        /// </summary>
        public static bool WritesRows(string sql)
        {
            // Block comments are removed before line comments, so a "--" inside a block comment
            // goes along with that comment.
            string code = LineComment.Replace(BlockComment.Replace(sql, " "), " ");
            return WritesRowsPattern.IsMatch(code);
        }

        /// <summary>
        /// Collects the names of columns added by ALTER TABLE ... ADD statements. The set ignores
        /// case, so a script that adds "Flag" may later refer to it as "FLAG".
        /// </summary>
        private static HashSet<string> ColumnsAddedBy(string code)
        {
            HashSet<string> columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match statement in AddedColumns.Matches(code))
            {
                // A column list such as "A int, B bit NULL" splits into "A int" and " B bit NULL",
                // and the first word of each piece is taken as the column name.
                foreach (string column in statement.Groups["cols"].Value.Split(','))
                {
                    Match identifier = LeadingIdentifier.Match(column);
                    if (identifier.Success)
                    {
                        columns.Add(identifier.Groups["name"].Value);
                    }
                }
            }
            return columns;
        }

        /// <summary>
        /// Returns the first column named in an ALTER TABLE ... ALTER COLUMN that the same script
        /// did not add, or null if there is no such column. Comments are stripped first, so an
        /// ALTER COLUMN that is commented out is ignored.
        /// </summary>
        public static string FindUnsafeAlterColumn(string sql)
        {
            string code = LineComment.Replace(BlockComment.Replace(sql, " "), " ");
            HashSet<string> added = ColumnsAddedBy(code);
            // Only the first column not found in the added set is reported. Later ones are not
            // examined once one is found.
            foreach (Match target in AlterColumnTargets.Matches(code))
            {
                string name = target.Groups["name"].Value;
                if (!added.Contains(name))
                {
                    return name;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first column that an UPDATE assigns without the same script having added it,
        /// or null. Example: "ALTER TABLE t ADD Flag bit; UPDATE t SET Flag = 0" returns null,
        /// while "UPDATE t SET Rate = 1" on its own returns "Rate".
        /// </summary>
        public static string FindUnsafeUpdate(string sql)
        {
            string code = LineComment.Replace(BlockComment.Replace(sql, " "), " ");
            // This cheap check skips the heavier UpdateTargets scan for scripts that contain no
            // UPDATE at all.
            if (!new Regex("\\bUPDATE\\b", RegexOptions.IgnoreCase).IsMatch(code))
            {
                return null;
            }
            HashSet<string> added = ColumnsAddedBy(code);
            foreach (Match update in UpdateTargets.Matches(code))
            {
                // Each comma-separated assignment in the SET list is checked on its own, so "SET
                // Flag = 0, Rate = 1" returns "Rate" even though Flag was added.
                foreach (string assignment in update.Groups["sets"].Value.Split(','))
                {
                    // Only an assignment that begins with a name followed by "=" counts. Its
                    // optional alias prefix is dropped, so "t.[Rate] = 1" yields "Rate".
                    Match target = SetTarget.Match(assignment);
                    if (target.Success)
                    {
                        string name = target.Groups["name"].Value;
                        if (!added.Contains(name))
                        {
                            return name;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the label of the first entry in Destructive that matches the comment-stripped
        /// script, or null when none match.
        /// </summary>
        public static string FindDestructiveStatement(string sql)
        {
            string code = LineComment.Replace(BlockComment.Replace(sql, " "), " ");
            // Entries are tested in array order, so a script that contains both DELETE and DROP
            // TABLE is reported as "DROP TABLE".
            foreach (KeyValuePair<string, Regex> check in Destructive)
            {
                if (check.Value.IsMatch(code))
                {
                    return check.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Exposes the manifest in run order so callers can list the updates without running them.
        /// </summary>
        public static IEnumerable<SchemaUpdate> All
        {
            get { return Manifest; }
        }

        /// <summary>
        /// Produces exactly one result per manifest entry, in manifest order. A refused or failed
        /// script does not stop the scripts after it. With dryRun set, the scripts still run
        /// against the database, but each one's transaction is rolled back.
        /// </summary>
        public static List<SchemaUpdateResult> Run(bool dryRun)
        {
            List<SchemaUpdateResult> results = new List<SchemaUpdateResult>();
            foreach (SchemaUpdate update in Manifest)
            {
                SchemaUpdateResult result = new SchemaUpdateResult { Id = update.Id, Description = update.Description };
                try
                {
                    string sql = ReadResource(update.ResourceName);
                    // The destructive check comes first, so a script that is both destructive and
                    // an unsafe update is reported as destructive.
                    string destructive = FindDestructiveStatement(sql);
                    if (destructive != null)
                    {
                        result.Succeeded = false;
                        result.Error = "REFUSED - this script contains a statement that could destroy data: " + destructive + ". Nothing was sent to the database. Schema updates may only add things. Anything that removes data has to be done by hand, deliberately, by somebody who has checked the backup.";
                    }
                    else
                    {
                        string unsafeUpdate = FindUnsafeUpdate(sql);
                        // The ALTER COLUMN check only runs when the UPDATE check passed, so at
                        // most one refusal reason is reported.
                        string unsafeAlter = unsafeUpdate == null ? FindUnsafeAlterColumn(sql) : null;
                        if (unsafeUpdate != null)
                        {
                            result.Succeeded = false;
                            result.Error = "REFUSED - this script updates '" + unsafeUpdate + "', which it did not add itself, so it would be writing over values that are already there. Nothing was sent to the database. A schema update may populate a column it has just created and nothing else; changing existing values is a decision for somebody looking at the data, not for an update button.";
                        }
                        else if (unsafeAlter != null)
                        {
                            result.Succeeded = false;
                            result.Error = "REFUSED - this script alters column '" + unsafeAlter + "', which it did not add itself. Changing the type of a column that already holds values can lose them without any error - narrowing a decimal rounds every row and reports success. Nothing was sent to the database. A script may alter a column it has just created, which held nothing.";
                        }
                        else
                        {
                            result.ChangesData = WritesRows(sql);
                            // Only a script that passed every check reaches the database here.
                            // ApplyOne records its own success or failure on the result and does
                            // not throw.
                            ApplyOne(sql, result, dryRun);
                        }
                    }
                }
                catch (Exception ex)
                {
                    result.Succeeded = false;
                    result.Error = "Could not read the script from the application: " + ex.Message;
                }
                results.Add(result);
            }
            return results;
        }

        /// <summary>
        /// Returns true only when the current login holds the BACKUP DATABASE permission and the
        /// server reports a default backup folder, and sets backupFolder for Backup. Otherwise it
        /// returns false with the reason in reason, including any connection or query error
        /// message.
        /// </summary>
        public static bool CanBackup(out string backupFolder, out string reason)
        {
            backupFolder = null;
            reason = null;
            try
            {
                using (SqlConnection connection = new SqlConnection(XpoDefault.ConnectionString))
                {
                    connection.Open();
                    using (SqlCommand command = new SqlCommand(
                        "SELECT HAS_PERMS_BY_NAME(DB_NAME(), 'DATABASE', 'BACKUP DATABASE'), " +
                        "       CAST(SERVERPROPERTY('InstanceDefaultBackupPath') AS nvarchar(400))", connection))
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            reason = "The server did not answer the permission check.";
                            return false;
                        }
                        // HAS_PERMS_BY_NAME returns 1 only when the permission is held. A 0 or
                        // NULL both count as not allowed.
                        bool allowed = !reader.IsDBNull(0) && reader.GetInt32(0) == 1;
                        string folder = reader.IsDBNull(1) ? null : reader.GetString(1);
                        if (!allowed)
                        {
                            reason = "This login is not allowed to back this database up. It needs db_backupoperator on " + Connection.Database(XpoDefault.ConnectionString) + ".";
                            return false;
                        }
                        if (string.IsNullOrWhiteSpace(folder))
                        {
                            reason = "The server has no default backup folder configured, so there is nowhere agreed to write one.";
                            return false;
                        }
                        // A trailing backslash is trimmed because Backup adds its own, so
                        // "D:\Backups\" and "D:\Backups" give the same file path.
                        backupFolder = folder.TrimEnd('\\');
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                reason = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Writes a full backup to a file in backupFolder and reads it back with RESTORE
        /// VERIFYONLY. It returns true only when both commands succeed, and path is set even when
        /// they fail.
        /// </summary>
        public static bool Backup(string backupFolder, out string path, out string error)
        {
            path = null;
            error = null;
            try
            {
                string database = Connection.Database(XpoDefault.ConnectionString);
                // The file name follows the pattern
                // <database>_BeforeSchemaUpdate_<yyyyMMdd_HHmmss>.bak. SafeName replaces
                // characters that are not allowed in file names. The server process writes the
                // file, so the path refers to the server's disk.
                path = backupFolder + "\\" + SafeName(database) + "_BeforeSchemaUpdate_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".bak";
                using (SqlConnection connection = new SqlConnection(XpoDefault.ConnectionString))
                {
                    connection.Open();
                    // A database name cannot be passed as a parameter, so it is bracket-quoted
                    // into the text, while the file path does go in as a parameter. COPY_ONLY
                    // keeps this backup out of the normal backup sequence, NOINIT adds to an
                    // existing file of the same name instead of overwriting it, and CHECKSUM
                    // writes page checksums that the verify step checks.
                    using (SqlCommand backup = new SqlCommand("BACKUP DATABASE " + QuoteName(database) + " TO DISK = @Path WITH COPY_ONLY, NOINIT, CHECKSUM, NAME = N'Before DataHub schema update'", connection))
                    {
                        backup.Parameters.AddWithValue("@Path", path);
                        // 3600 seconds gives a large backup up to an hour.
                        backup.CommandTimeout = 3600;
                        backup.ExecuteNonQuery();
                    }
                    // The verify step reads the file back through the same connection and checks
                    // the checksums written during the backup.
                    using (SqlCommand verify = new SqlCommand("RESTORE VERIFYONLY FROM DISK = @Path WITH CHECKSUM", connection))
                    {
                        verify.Parameters.AddWithValue("@Path", path);
                        verify.CommandTimeout = 3600;
                        verify.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns the space used in the data files, in whole megabytes, or -1 when the query
        /// returns nothing or fails in any way.
        /// </summary>
        public static long DatabaseSizeMb()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(XpoDefault.ConnectionString))
                {
                    connection.Open();
                    // FILEPROPERTY SpaceUsed counts 8 KB pages, so 128000 pages × 8 / 1024 = 1000
                    // MB. The division is on integers, so part-megabytes are dropped. Only ROWS
                    // files are counted, which leaves out the log.
                    using (SqlCommand command = new SqlCommand("SELECT CAST(SUM(CAST(FILEPROPERTY(name, 'SpaceUsed') AS bigint)) * 8 / 1024 AS bigint) FROM sys.database_files WHERE type_desc = 'ROWS'", connection))
                    {
                        object size = command.ExecuteScalar();
                        return size == null || size is DBNull ? -1L : Convert.ToInt64(size);
                    }
                }
            }
            catch
            {
                return -1L;
            }
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket, so "my]db" becomes "[my]]db]".
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Replaces each character that is not allowed in file names with an underscore, so the
        /// name can be used as part of a file name.
        /// </summary>
        private static string SafeName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }

        /// <summary>
        /// Runs one script, collects anything it prints, and records the outcome on result. Every
        /// batch shares one connection and one transaction, so either every batch is kept or none
        /// is.
        /// </summary>
        private static void ApplyOne(string sql, SchemaUpdateResult result, bool dryRun)
        {
            StringBuilder printed = new StringBuilder();
            try
            {
                using (SqlConnection connection = new SqlConnection(XpoDefault.ConnectionString))
                {
                    // PRINT and other informational messages come in through this event, so the
                    // handler is attached before Open. The messages are then returned as the
                    // script's output.
                    connection.InfoMessage += (s, e) => printed.AppendLine(e.Message);
                    connection.Open();
                    // If a batch throws, the transaction is disposed without a Commit, which rolls
                    // back the batches already run.
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        foreach (string batch in SplitIntoBatches(sql))
                        {
                            using (SqlCommand command = new SqlCommand(batch, connection, transaction))
                            {
                                command.CommandTimeout = 300;
                                command.ExecuteNonQuery();
                            }
                        }
                        // A dry run executes every batch and then rolls back, so the script's
                        // errors show up without any change being kept.
                        if (dryRun)
                        {
                            transaction.Rollback();
                        }
                        else
                        {
                            transaction.Commit();
                        }
                    }
                }
                result.Succeeded = true;
                result.Output = printed.ToString().Trim();
                // A script that printed nothing still gets a message that says whether it was
                // applied or only tried.
                if (string.IsNullOrEmpty(result.Output))
                {
                    result.Output = dryRun ? "Ran to completion. The script reported nothing." : "Applied. The script reported nothing.";
                }
            }
            catch (Exception ex)
            {
                // Output printed before the failure is kept, so the caller can see how far the
                // script got.
                result.Succeeded = false;
                result.Error = ex.Message;
                result.Output = printed.ToString().Trim();
            }
        }

        /// <summary>
        /// Splits a script into batches at lines that hold only GO. A GO inside a block comment or
        /// inside a string literal that spans several lines does not split. The method is an
        /// iterator, so nothing is split until the result is enumerated.
        /// </summary>
        public static IEnumerable<string> SplitIntoBatches(string sql)
        {
            List<string> batches = new List<string>();
            StringBuilder current = new StringBuilder();
            int blockDepth = 0;
            bool inString = false;
            // The text is split on '\n', so each line keeps its '\r'. IsBatchSeparator trims that
            // before matching, and the appended lines put it back unchanged.
            foreach (string line in sql.Split('\n'))
            {
                // A separator line is dropped, not added to either batch. The comment and string
                // state is only updated by lines that are kept, which separators never are.
                if (blockDepth == 0 && !inString && IsBatchSeparator(line))
                {
                    batches.Add(current.ToString());
                    current.Length = 0;
                }
                else
                {
                    current.Append(line).Append('\n');
                    TrackState(line, ref blockDepth, ref inString);
                }
            }
            // The text after the last GO forms the final batch, even when the script has no GO at
            // all.
            batches.Add(current.ToString());
            foreach (string batch in batches)
            {
                // Blank batches are skipped, for example those produced by a leading GO or by two
                // GO lines in a row.
                if (!string.IsNullOrWhiteSpace(batch))
                {
                    yield return batch;
                }
            }
        }

        private static bool IsBatchSeparator(string line)
        {
            // Accepts "GO", "go 2" and "GO -- note" on a line by themselves. A count after GO only
            // makes the line a separator; the batch before it is still run once.
            return BatchSeparator.IsMatch(line.TrimEnd('\r'));
        }

        /// <summary>
        /// Scans one line and updates, through the ref parameters, how deeply nested in block
        /// comments the scan is and whether it is inside a single-quoted literal, so that both
        /// carry over to the next line.
        /// </summary>
        private static void TrackState(string line, ref int blockDepth, ref bool inString)
        {
            for (int i = 0; i < line.Length; i++)
            {
                char current = line[i];
                char next = i + 1 < line.Length ? line[i + 1] : '\0';
                if (blockDepth > 0)
                {
                    if (current == '/' && next == '*')
                    {
                        blockDepth++;
                        i++;
                    }
                    else if (current == '*' && next == '/')
                    {
                        blockDepth--;
                        i++;
                    }
                }
                else if (inString)
                {
                    // An escaped quote ('') ends the literal and immediately starts it again, so
                    // "'it''s'" ends outside the literal.
                    if (current == '\'')
                    {
                        inString = false;
                    }
                }
                else
                {
                    // The rest of the line is a line comment, so nothing after "--" can open a
                    // literal or a block comment.
                    if (current == '-' && next == '-')
                    {
                        return;
                    }
                    if (current == '/' && next == '*')
                    {
                        blockDepth++;
                        i++;
                    }
                    else if (current == '\'')
                    {
                        inString = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads an embedded script as text. When the name is not embedded, the exception lists the
        /// names that are, which Run then shows as the error.
        /// </summary>
        private static string ReadResource(string resourceName)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("'" + resourceName + "' is not embedded in this build. Embedded scripts are: " + string.Join(", ", assembly.GetManifestResourceNames()));
                }
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// The order of this array is the order Run applies the updates and All lists them. Each
        /// entry's ResourceName must match an embedded resource name exactly.
        /// </summary>
        private static readonly SchemaUpdate[] Manifest = new SchemaUpdate[]
        {
            new SchemaUpdate { Id = "001", Description = "Personnel_Role column", ResourceName = "NORNEREN.SchemaUpdates.001_add_Personnel_Role.sql" },
            new SchemaUpdate { Id = "003", Description = "tblRolePermissions", ResourceName = "NORNEREN.SchemaUpdates.003_add_tblRolePermissions.sql" },
            new SchemaUpdate { Id = "006", Description = "Non_Personnel_Account column", ResourceName = "NORNEREN.SchemaUpdates.006_add_Non_Personnel_Account.sql" },
            new SchemaUpdate { Id = "010", Description = "First-off inspection columns", ResourceName = "NORNEREN.SchemaUpdates.010_add_first_off_inspection_columns.sql" },
            new SchemaUpdate { Id = "011", Description = "tblPersonnelAnonymizationLog", ResourceName = "NORNEREN.SchemaUpdates.011_add_tblPersonnelAnonymizationLog.sql" },
            new SchemaUpdate { Id = "012", Description = "SFDC material/scrap/rework columns", ResourceName = "NORNEREN.SchemaUpdates.012_add_sfdc_material_scrap_rework_columns.sql" },
            new SchemaUpdate { Id = "013", Description = "Production order error log columns", ResourceName = "NORNEREN.SchemaUpdates.013_add_production_order_error_log_columns.sql" },
            new SchemaUpdate { Id = "017", Description = "Notification tables", ResourceName = "NORNEREN.SchemaUpdates.017_add_tblNotifications.sql" },
            new SchemaUpdate { Id = "018", Description = "Product routing/BOM lookup indexes", ResourceName = "NORNEREN.SchemaUpdates.018_index_product_routing_lookups.sql" },
            new SchemaUpdate { Id = "024", Description = "Fixed asset to Datekeeper event link", ResourceName = "NORNEREN.SchemaUpdates.024_add_tblEvents_Assets.sql" },
            new SchemaUpdate { Id = "025", Description = "tblDelegatedTasks", ResourceName = "NORNEREN.SchemaUpdates.025_add_tblDelegatedTasks.sql" },
            new SchemaUpdate { Id = "027", Description = "Cross_Company_Delegation column", ResourceName = "NORNEREN.SchemaUpdates.027_add_Cross_Company_Delegation.sql" },
            new SchemaUpdate { Id = "028", Description = "QA Documents - FAIR Pack description", ResourceName = "NORNEREN.SchemaUpdates.028_add_QA_Documents_FAIR_Pack.sql" },
            new SchemaUpdate { Id = "029", Description = "tblTimesheetFortnightPrintData", ResourceName = "NORNEREN.SchemaUpdates.029_add_tblTimesheetFortnightPrintData.sql" },
            new SchemaUpdate { Id = "030", Description = "tblPersonnelDataDisclosureLog", ResourceName = "NORNEREN.SchemaUpdates.030_add_tblPersonnelDataDisclosureLog.sql" },
            new SchemaUpdate { Id = "031", Description = "Reason_For_Leaving column", ResourceName = "NORNEREN.SchemaUpdates.031_add_Reason_For_Leaving.sql" },
            new SchemaUpdate { Id = "033", Description = "Timesheet decline columns", ResourceName = "NORNEREN.SchemaUpdates.033_add_timesheet_decline.sql" },
            new SchemaUpdate { Id = "034", Description = "tblCompanyCommunicationMethods", ResourceName = "NORNEREN.SchemaUpdates.034_add_tblCompanyCommunicationMethods.sql" },
            new SchemaUpdate { Id = "035", Description = "Payroll basis columns", ResourceName = "NORNEREN.SchemaUpdates.035_add_payroll_basis_columns.sql" },
            new SchemaUpdate { Id = "036", Description = "tblSupplierQualityRequirements", ResourceName = "NORNEREN.SchemaUpdates.036_add_tblSupplierQualityRequirements.sql" },
            new SchemaUpdate { Id = "037", Description = "Pension and holiday pay columns", ResourceName = "NORNEREN.SchemaUpdates.037_add_pension_and_holiday_pay_columns.sql" },
            new SchemaUpdate { Id = "038", Description = "Flexible hours columns", ResourceName = "NORNEREN.SchemaUpdates.038_add_flexible_hours_columns.sql" },
            new SchemaUpdate { Id = "039", Description = "tblSpeedDialFavourites", ResourceName = "NORNEREN.SchemaUpdates.039_add_tblSpeedDialFavourites.sql" },
            new SchemaUpdate { Id = "040", Description = "Supplier MTC requirement", ResourceName = "NORNEREN.SchemaUpdates.040_add_MTC_to_supplier_quality.sql" }
        };

        /// <summary>
        /// Matched against the line with its trailing '\r' removed, and ignoring case.
        /// </summary>
        private static readonly Regex BatchSeparator = new Regex("^\\s*GO(\\s+\\d+)?\\s*(?:--.*)?$", RegexOptions.IgnoreCase);

        private static readonly KeyValuePair<string, Regex>[] Destructive = new KeyValuePair<string, Regex>[]
        {
            new KeyValuePair<string, Regex>("DROP TABLE", new Regex("\\bDROP\\s+TABLE\\b(?!\\s+(?:#|\\[?tempdb\\]?\\s*\\.))", RegexOptions.IgnoreCase)),
            new KeyValuePair<string, Regex>("DROP DATABASE", new Regex("\\bDROP\\s+DATABASE\\b", RegexOptions.IgnoreCase)),
            new KeyValuePair<string, Regex>("DROP COLUMN", new Regex("\\bDROP\\s+COLUMN\\b", RegexOptions.IgnoreCase)),
            new KeyValuePair<string, Regex>("DELETE", new Regex("\\bDELETE\\b", RegexOptions.IgnoreCase)),
            new KeyValuePair<string, Regex>("TRUNCATE", new Regex("\\bTRUNCATE\\b", RegexOptions.IgnoreCase)),
            new KeyValuePair<string, Regex>("MERGE", new Regex("\\bMERGE\\b", RegexOptions.IgnoreCase)),
            new KeyValuePair<string, Regex>("EXEC / dynamic SQL", new Regex("\\bEXEC(UTE)?\\s*\\(|\\bsp_executesql\\b|\\bEXEC(UTE)?\\s+@", RegexOptions.IgnoreCase)),
            new KeyValuePair<string, Regex>("extended stored procedure", new Regex("\\bxp_\\w+", RegexOptions.IgnoreCase)),
            new KeyValuePair<string, Regex>("sp_rename", new Regex("\\bsp_rename\\b", RegexOptions.IgnoreCase))
        };

        private static readonly Regex BlockComment = new Regex("/\\*.*?\\*/", RegexOptions.Singleline);
        private static readonly Regex LineComment = new Regex("--[^\\r\\n]*");
        /// <summary>
        /// Any UPDATE counts, including one that is only a keyword inside a string literal.
        /// </summary>
        private static readonly Regex WritesRowsPattern = new Regex("\\b(INSERT\\s+INTO|UPDATE)\\b", RegexOptions.IgnoreCase);
        /// <summary>
        /// Captures everything after ADD up to the next semicolon, the next statement keyword or
        /// the end of text, so the column list does not run into following statements.
        /// </summary>
        private static readonly Regex AddedColumns = new Regex("\\bALTER\\s+TABLE\\s+[\\w\\.\\[\\]]+\\s+ADD\\s+(?<cols>[^;]+?)(?=;|\\b(?:ALTER|BEGIN|COMMIT|CREATE|DECLARE|DELETE|DROP|ELSE|END|EXEC|EXECUTE|GO|IF|INSERT|PRINT|RAISERROR|ROLLBACK|SELECT|THROW|UPDATE|WHILE)\\b|$)", RegexOptions.IgnoreCase);
        /// <summary>
        /// Accepts a table name made of word characters, dots and brackets, and captures the column
        /// name with or without brackets.
        /// </summary>
        private static readonly Regex AlterColumnTargets = new Regex("\\bALTER\\s+TABLE\\s+[\\w\\.\\[\\]]+\\s+ALTER\\s+COLUMN\\s+\\[?(?<name>\\w+)\\]?", RegexOptions.IgnoreCase);
        /// <summary>
        /// The lazy, bounded gap between UPDATE and SET keeps one match from stretching across
        /// distant statements; the SET list ends at FROM, WHERE, a semicolon or the end of text
        /// found outside parentheses and string literals. A literal left open (a "--" inside one is
        /// stripped as a comment) runs on, so the statement is still checked.
        /// </summary>
        private static readonly Regex UpdateTargets = new Regex("\\bUPDATE\\b[\\s\\S]{0,4000}?\\bSET\\b(?<sets>(?:'[^']*'?|[^'()]|(?<open>\\()|(?<-open>\\)))*?)(?(open)(?!))(?=\\bFROM\\b|\\bWHERE\\b|;|$)", RegexOptions.IgnoreCase);
        /// <summary>
        /// Takes the first word of one piece of an ADD list, which is the column name in a
        /// definition such as "[Flag] bit".
        /// </summary>
        private static readonly Regex LeadingIdentifier = new Regex("^\\s*\\[?(?<name>\\w+)\\]?", RegexOptions.IgnoreCase);
        /// <summary>
        /// The optional first part allows an alias or table prefix before the dot, so "t.Rate ="
        /// and "[Rate]=" both capture "Rate".
        /// </summary>
        private static readonly Regex SetTarget = new Regex("^\\s*(?:\\[?\\w+\\]?\\s*\\.\\s*)?\\[?(?<name>\\w+)\\]?\\s*=", RegexOptions.IgnoreCase);

        /// <summary>
        /// Reads the database name from the connection string for file names and messages. When the
        /// string cannot be parsed, it falls back to the text "this database".
        /// </summary>
        private static class Connection
        {
            public static string Database(string connectionString)
            {
                try
                {
                    return new SqlConnectionStringBuilder(connectionString).InitialCatalog;
                }
                catch
                {
                    return "this database";
                }
            }
        }
    }
}
