/*
 * Decides what the signed-in account may do. It uses the role text and Administrator flag, read
 * from tblPersonnel on each call through the XPO default session, keyed on frmShell.User_ID. Most
 * checks come in pairs: a Can... method that tests a role string, and a CurrentUser... wrapper
 * that looks the role up and often also accepts the administrator flag. Companies whose names
 * match the block list cannot be given Executive or Administrator, and lose running SQL,
 * delegation and cross-company delegation. When no account is an administrator, the signed-in user
 * can take temporary rights for the session, and then keep them for a day through a
 * tblGlobalSettings row that is read once per run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.Common_Code
{
    public static class PersonnelRoles
    {
        public const string Executive = "Executive";
        public const string Administrator = "Administrator";
        public const string Admin = "Admin";
        public const string SeniorManager = "Senior Manager";
        public const string Manager = "Manager";
        public const string Services = "Services";
        public const string Quality = "Quality";
        public const string ShopFloor = "Shop Floor";

        // Ordered from highest rank to lowest.
        public static readonly string[] All =
        {
            Executive,
            Administrator,
            Admin,
            SeniorManager,
            Manager,
            Services,
            Quality,
            ShopFloor
        };

        /// <summary>
        /// Entries are normalised the same way as company names and matched as substrings, so
        /// suffixes and punctuation in the real company name do not stop a match.
        /// </summary>
        private static readonly string[] CompaniesBlockedFromElevatedRoles =
        {
            "Northgate Mills"
        };

        // Compares letters and digits only, ignoring case, spaces and punctuation.
        private static bool IsCompanyBlockedFromElevatedRoles(string companyName)
        {
            if (string.IsNullOrWhiteSpace(companyName))
                return false;

            string normalisedCompanyName = LettersAndDigits(companyName);

            // A name made only of punctuation or spaces normalises to empty and is treated as not
            // blocked.
            if (normalisedCompanyName.Length == 0)
                return false;

            foreach (string blocked in CompaniesBlockedFromElevatedRoles)
            {
                string blockedKey = LettersAndDigits(blocked);
                // The length test matters because IndexOf with an empty key returns 0, which would
                // block every company. An entry "X Y" becomes "xy" and matches "The X-Y Group",
                // which becomes "thexygroup".
                if (blockedKey.Length > 0 && normalisedCompanyName.IndexOf(blockedKey, StringComparison.Ordinal) >= 0)
                    return true;
            }

            return false;
        }

        private static string LettersAndDigits(string text)
        {
            // Keeps letters and digits only, lower-cased with the invariant culture, so "A.B Ltd"
            // becomes "abltd".
            StringBuilder builder = new StringBuilder(text.Length);
            foreach (char character in text)
            {
                if (char.IsLetterOrDigit(character))
                    builder.Append(char.ToLowerInvariant(character));
            }
            return builder.ToString();
        }

        public static bool RoleAssignableIn(string companyName, string role)
        {
            // Only Executive and Administrator are restricted. Every other role, including unknown
            // or empty ones, can be assigned in any company.
            bool elevated = string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase);
            return !elevated || !IsCompanyBlockedFromElevatedRoles(companyName);
        }

        public static bool ElevatedCapabilitiesBlockedIn(string companyName)
        {
            return IsCompanyBlockedFromElevatedRoles(companyName);
        }

        public static bool ElevatedCapabilitiesBlockedHere() {
            // A null company name converts to an empty string, which is never blocked.
            return ElevatedCapabilitiesBlockedIn(Convert.ToString(frmShell.companyName));
        }

        /// <summary>
        /// Keeps the order of All, highest rank first. In a blocked company, the result is the six
        /// roles from Admin down.
        /// </summary>
        public static string[] AssignableRoles(string companyName)
        {
            List<string> assignable = new List<string>();

            foreach (string role in All)
            {
                if (RoleAssignableIn(companyName, role))
                    assignable.Add(role);
            }

            return assignable.ToArray();
        }

        /// <summary>
        /// A role's rank is its index in All, ignoring case, so a lower number means a higher rank:
        /// Executive is 0 and Shop Floor is 7.
        /// </summary>
        private static int Rank(string role)
        {
            for (int index = 0; index < All.Length; index++)
            {
                if (string.Equals(role, All[index], StringComparison.OrdinalIgnoreCase))
                    return index;
            }

            // Unknown roles sit below everything, so they can never act above anyone.
            return int.MaxValue;
        }

        public static bool IsSeniorManagementOrAbove(string role)
        {
            int rank = Rank(role);
            // Passes for ranks 0 to 3, that is Executive, Administrator, Admin and Senior Manager.
            // Null, empty and unknown roles rank int.MaxValue and fail.
            return rank != int.MaxValue && rank <= Rank(SeniorManager);
        }

        // Senior Managers may set only Quality and Shop Floor; others with role-setting rights
        // may set any role below their own. Everyone else can set nobody.
        public static string[] RolesSettableBy(string role)
        {
            // This check must come before the general rule. Otherwise Senior Manager, who passes
            // CanSetRolePermissions, would also get Manager and Services.
            if (string.Equals(role, SeniorManager, StringComparison.OrdinalIgnoreCase))
                return new string[] { Quality, ShopFloor };

            // Manager, Services, Quality, Shop Floor and unknown roles get an empty array.
            if (!CanSetRolePermissions(role))
                return new string[0];

            int rank = Rank(role);
            List<string> settable = new List<string>();

            foreach (string candidate in All)
            {
                // Keeps only roles strictly below the caller. Admin (rank 2) gets the five roles
                // from Senior Manager down, and Executive gets the other seven.
                if (Rank(candidate) > rank)
                    settable.Add(candidate);
            }

            return settable.ToArray();
        }

        // Hidden from the shop floor; anyone else sees it.
        public static bool CanSeePersonnel(string role)
        {
            // Any role other than Shop Floor passes, including an empty role from a failed lookup.
            return !string.Equals(role, ShopFloor, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CurrentUserCanSeePersonnel()
        {
            return CanSeePersonnel(CurrentUserRole());
        }

        public static bool CanSeeAttendance(string role)
        {
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Admin, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, SeniorManager, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CurrentUserCanSeeAttendance()
        {
            // The Administrator flag admits an account whose role is not one of the four.
            return CanSeeAttendance(CurrentUserRole()) || CurrentUserHasAdministratorFlag();
        }

        public static bool CanSeeMissingEmployeeData(string role)
        {
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Admin, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, SeniorManager, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CurrentUserCanSeeMissingEmployeeData()
        {
            return CanSeeMissingEmployeeData(CurrentUserRole()) || CurrentUserHasAdministratorFlag();
        }

        // Executive and Administrator only.
        public static bool CanSeePayrollDetails(string role)
        {
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CurrentUserCanSeePayrollDetails()
        {
            // Unlike the attendance check, the administrator flag is not consulted here, so only
            // the role decides.
            return CanSeePayrollDetails(CurrentUserRole());
        }

        // Shop Floor personnel are out.
        public static bool CanRaiseProductionOrderError(string role)
        {
            // Shop Floor, empty and unknown roles fail this list.
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Admin, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, SeniorManager, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Manager, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Services, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Quality, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CurrentUserCanRaiseProductionOrderError()
        {
            return CanRaiseProductionOrderError(CurrentUserRole()) || CurrentUserHasAdministratorFlag();
        }

        public static bool CanSetRolePermissions(string role)
        {
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Admin, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, SeniorManager, StringComparison.OrdinalIgnoreCase);
        }

        public static string[] RolesCurrentUserMaySet()
        {
            // Applies RolesSettableBy to the role read from the database, so an empty role from a
            // failed lookup yields no roles.
            return RolesSettableBy(CurrentUserRole());
        }

        // Reading a stored password back out: Executive, Administrator and Senior Manager only.
        public static bool CanRevealPasswords(string role)
        {
            // Also decides former-employee sensitive data and subject access packs, because both
            // of those checks call this one.
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, SeniorManager, StringComparison.OrdinalIgnoreCase);
        }

        // Administrator and Executive only.
        public static bool CanRunSQL(string role)
        {
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CurrentUserCanRunSQL()
        {
            // The block is tested first, so in a blocked company neither the role nor the
            // Administrator flag can enable SQL.
            if (ElevatedCapabilitiesBlockedHere())
                return false;

            return CanRunSQL(CurrentUserRole()) || CurrentUserHasAdministratorFlag();
        }

        public static bool CanEmailEmployeeHours(string role)
        {
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CurrentUserCanEmailEmployeeHours()
        {
            return CanEmailEmployeeHours(CurrentUserRole()) || CurrentUserHasAdministratorFlag();
        }

        public static bool CanSendStuckEmails(string role)
        {
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Admin, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, SeniorManager, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CurrentUserCanSendStuckEmails()
        {
            return CanSendStuckEmails(CurrentUserRole()) || CurrentUserHasAdministratorFlag();
        }

        public static bool CanAuthoriseNonProductiveBooking(string role)
        {
            // Manager and Senior Manager can authorise bookings but are not in
            // CanBookAnyNonProductiveCode.
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Admin, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, SeniorManager, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Manager, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CanBookAnyNonProductiveCode(string role)
        {
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Admin, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CanBookNonProductiveWithoutOverride(string operatorRole, bool adminMode, string signedInRole)
        {
            // The operator's own role is enough. Outside admin mode, the signed-in role is
            // ignored.
            if (CanBookAnyNonProductiveCode(operatorRole))
                return true;

            // In admin mode the signed-in account's role counts as well.
            return adminMode && CanBookAnyNonProductiveCode(signedInRole);
        }

        public static bool CanDelegateTasks(string role)
        {
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CurrentUserCanDelegateTasks()
        {
            // As with SQL, a blocked company refuses delegation before role or flag are looked at.
            if (ElevatedCapabilitiesBlockedHere())
                return false;

            return CanDelegateTasks(CurrentUserRole()) || CurrentUserHasAdministratorFlag();
        }

        public static bool CurrentUserHasCrossCompanyDelegationFlag()
        {
            if (ElevatedCapabilitiesBlockedHere())
                return false;
            try
            {
                int loginUserId;
                if (!int.TryParse(Convert.ToString(frmShell.User_ID), out loginUserId))
                    return false;
                // ISNULL turns a null flag into 0. No matching row gives a null result, which
                // reads as false, and so does any exception, caught below.
                object value = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(
                    "SELECT TOP 1 ISNULL(Cross_Company_Delegation, 0) FROM tblPersonnel WHERE Personnel_ID = "
                    + loginUserId.ToString());
                return value != null && value != DBNull.Value && Convert.ToBoolean(value);
            }
            catch
            {
                return false;
            }
        }

        public static bool CanSeeFormerEmployeeSensitiveData(string role)
        {
            return CanRevealPasswords(role);
        }

        public static bool CurrentUserCanSeeFormerEmployeeSensitiveData()
        {
            return CanSeeFormerEmployeeSensitiveData(CurrentUserRole()) || CurrentUserHasAdministratorFlag();
        }

        // Former employees are visible to Executive and Administrator only.
        public static bool CanSeeNonCurrentPersonnel(string role)
        {
            // Shop Floor is turned away before the role list is checked.
            if (string.Equals(role, ShopFloor, StringComparison.OrdinalIgnoreCase))
                return false;

            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CurrentUserCanSeeNonCurrentPersonnel()
        {
            return CanSeeNonCurrentPersonnel(CurrentUserRole());
        }

        public static bool CanProduceSubjectAccessPack(string role)
        {
            return CanRevealPasswords(role);
        }

        public static bool CurrentUserCanProduceSubjectAccessPack()
        {
            return CanProduceSubjectAccessPack(CurrentUserRole()) || CurrentUserHasAdministratorFlag();
        }

        public static bool CanAssignRoles(string role)
        {
            return string.Equals(role, Executive, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Administrator, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, Admin, StringComparison.OrdinalIgnoreCase)
                || string.Equals(role, SeniorManager, StringComparison.OrdinalIgnoreCase);
        }

        public static bool CurrentUserCanAssignRoles()
        {
            // Of the CurrentUser checks, only role assignment also accepts temporary administrator
            // rights.
            return CanAssignRoles(CurrentUserRole()) || CurrentUserHasAdministratorFlag() || CurrentUserIsTemporaryAdministrator();
        }

        public static bool CurrentUserHasAdministratorFlag()
        {
            try
            {
                int loginUserId;
                // A User_ID that is not a whole number gives false without querying.
                if (!int.TryParse(Convert.ToString(frmShell.User_ID), out loginUserId))
                    return false;
                object value = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(
                    "SELECT TOP 1 Administrator FROM tblPersonnel WHERE Personnel_ID = " + loginUserId.ToString());
                // The column value is converted with Convert.ToBoolean. A missing row or a null
                // gives false.
                return value != null && value != DBNull.Value && Convert.ToBoolean(value);
            }
            catch
            {
                return false;
            }
        }

        // The role the account holds on this database, exactly as the database stores it. Empty when
        // the person has no row of their own or the query fails.
        public static string CurrentUserRole()
        {
            try
            {
                int loginUserId;
                if (!int.TryParse(Convert.ToString(frmShell.User_ID), out loginUserId))
                    return string.Empty;
                object value = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(
                    "SELECT TOP 1 Personnel_Role FROM tblPersonnel WHERE Personnel_ID = " + loginUserId.ToString());
                // The role is returned untrimmed, exactly as stored. Every comparison in this
                // class is a whole-string match, so stored text with stray spaces matches no role.
                return value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value);
            }
            catch
            {
                return string.Empty;
            }
        }

        // No personnel record at all counts the same as one with no administrator.
        public static bool DatabaseHasNoAdministrator()
        {
            try
            {
                // A null Administrator column counts as 0, so only rows with the flag set to 1 are
                // counted.
                object flagged = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(
                    "SELECT COUNT(*) FROM tblPersonnel WHERE ISNULL(Administrator, 0) = 1");

                // A null count or any flagged row means there is an administrator. Every failure
                // in this method returns false, so doubt never opens a temporary grant.
                if (flagged == null || flagged == DBNull.Value || Convert.ToInt32(flagged) > 0)
                    return false;

                // The role column is only checked where the database has it.
                if (PersonnelRoleColumnExists())
                {
                    // Rows holding the Administrator role also count as administrators, even when
                    // their flag is unset.
                    object roled = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(
                        "SELECT COUNT(*) FROM tblPersonnel WHERE Personnel_Role = 'Administrator'");

                    if (roled == null || roled == DBNull.Value || Convert.ToInt32(roled) > 0)
                        return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        private static bool PersonnelRoleColumnExists()
        {
            try
            {
                object count = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(
                    "SELECT COUNT(*) FROM sys.columns WHERE object_id = OBJECT_ID('tblPersonnel') AND name = 'Personnel_Role'");
                // Queries the SQL Server catalogue. Any error reads as the column being absent,
                // which leaves only the flag count deciding.
                return count != null && count != DBNull.Value && Convert.ToInt32(count) > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The user who took temporary rights in this run. It stays 0 until
        /// GrantTemporaryAdministrator succeeds, and user ID 0 is rejected by every caller, so the
        /// default never matches.
        /// </summary>
        static int temporaryAdministratorFor;
        public static bool CurrentUserIsTemporaryAdministrator()
        {
            int loginUserId;
            if (!int.TryParse(Convert.ToString(frmShell.User_ID), out loginUserId) || loginUserId == 0)
                return false;

            // Either the session grant or an unexpired day grant is enough.
            return temporaryAdministratorFor == loginUserId || HoldsDayGrant(loginUserId);
        }

        // The stored day grant is read once per run.
        private static bool HoldsDayGrant(int userId)
        {
            // The flag is set before the read, so a failed or missing read is not retried.
            // dayGrantFor then stays 0 and dayGrantUntil stays DateTime.MinValue, and neither ever
            // matches.
            if (!dayGrantRead)
            {
                dayGrantRead = true;

                try
                {
                    // The row is keyed by the setting name in DayGrantSetting.
                    tblGlobalSettings setting = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>(DayGrantSetting);
                    if (setting != null)
                    {
                        dayGrantFor = setting.IntValue;
                        dayGrantUntil = setting.DateTimeValue;
                    }
                }
                catch
                {
                }
            }

            // The expiry is compared with the current local time, so a grant lapses during the run
            // without a re-read.
            return dayGrantFor == userId && dayGrantUntil > DateTime.Now;
        }

        public static DateTime DayGrantUntil
        {
            get
            {
                int loginUserId;
                if (!int.TryParse(Convert.ToString(frmShell.User_ID), out loginUserId) || loginUserId == 0)
                    return DateTime.MinValue;

                // Gives DateTime.MinValue when this user holds no live day grant, even if the
                // stored grant belongs to someone else.
                if (!HoldsDayGrant(loginUserId))
                    return DateTime.MinValue;

                return dayGrantUntil;
            }
        }

        public static DateTime TemporaryAdministratorSince { get { return temporaryAdministratorSince; } }
        /// <summary>
        /// Set by GrantTemporaryAdministrator and never cleared; before any grant it is
        /// DateTime.MinValue.
        /// </summary>
        static DateTime temporaryAdministratorSince;

        public static bool GrantTemporaryAdministrator()
        {
            int loginUserId;
            if (!int.TryParse(Convert.ToString(frmShell.User_ID), out loginUserId) || loginUserId == 0)
            {
                return false;
            }

            // Only when no account on this database is an administrator.
            if (!DatabaseHasNoAdministrator())
            {
                return false;
            }

            // The grant lives only in these static fields, so it ends when the process ends.
            temporaryAdministratorFor = loginUserId;
            temporaryAdministratorSince = DateTime.Now;

            try
            {
                // The log row is written only when tblErrorLogs exists as a user table. Errors
                // while logging are swallowed and do not undo the grant.
                object hasErrorLogsTable = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(
                    "SELECT COUNT(*) FROM sys.objects WHERE object_id = OBJECT_ID('tblErrorLogs') AND type = 'U'");
                if (Convert.ToInt32(hasErrorLogsTable) > 0)
                {
                    const string insertSql = "INSERT INTO tblErrorLogs ([Error]) VALUES (@Note)";
                    Common.executeNonQuery(insertSql, new SqlParameter[]
                    {
                        new SqlParameter("@Note", SqlDbType.NVarChar) { Value =
                            "Temporary administrator rights taken for this session by Personnel_ID " + loginUserId.ToString()
                            + " (" + Convert.ToString(frmShell.Login_ID) + ") at "
                            + temporaryAdministratorSince.ToString("yyyy-MM-dd HH:mm:ss")
                            + ", because no account on this database was an administrator." }
                    });
                }
            }
            catch
            {
            }

            return true;
        }

        // Keeps the temporary rights for a day, stored in the global settings rather than on the personnel record.
        public static bool KeepAdministratorForADay()
        {
            int loginUserId;
            if (!int.TryParse(Convert.ToString(frmShell.User_ID), out loginUserId) || loginUserId == 0)
            {
                return false;
            }

            // An unexpired day grant also passes, so calling this again moves the expiry to
            // DayGrantHours from now.
            if (!CurrentUserIsTemporaryAdministrator())
            {
                return false;
            }

            // The expiry is DayGrantHours (24) from the local time now.
            DateTime until = DateTime.Now.AddHours(DayGrantHours);

            try
            {
                // There is a single row under one key, so saving a new grant replaces any earlier
                // holder.
                tblGlobalSettings setting = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>(DayGrantSetting);
                if (setting == null)
                {
                    setting = new tblGlobalSettings(DevExpress.Xpo.Session.DefaultSession);
                    setting.Setting = DayGrantSetting;
                }

                setting.IntValue = loginUserId;
                setting.DateTimeValue = until;
                setting.StringValue = Convert.ToString(frmShell.Login_ID);
                setting.Save();
            }
            catch
            {
                // If the save fails, false is returned before the cached fields change, so the
                // run's view of the grant stays as it was.
                return false;
            }

            // Updates the cache that HoldsDayGrant reads, so the new grant is seen without another
            // database read.
            dayGrantRead = true;
            dayGrantFor = loginUserId;
            dayGrantUntil = until;

            try
            {
                // Logging is best-effort here as well; the grant is already saved whatever happens
                // below.
                object hasErrorLogsTable = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(
                    "SELECT COUNT(*) FROM sys.objects WHERE object_id = OBJECT_ID('tblErrorLogs') AND type = 'U'");
                if (Convert.ToInt32(hasErrorLogsTable) > 0)
                {
                    const string insertSql = "INSERT INTO tblErrorLogs ([Error]) VALUES (@Note)";
                    Common.executeNonQuery(insertSql, new SqlParameter[]
                    {
                        new SqlParameter("@Note", SqlDbType.NVarChar) { Value =
                            "Temporary administrator rights kept for a day by Personnel_ID " + loginUserId.ToString()
                            + " (" + Convert.ToString(frmShell.Login_ID) + ") at "
                            + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                            + ", until " + until.ToString("yyyy-MM-dd HH:mm:ss")
                            + ". Nothing was written to tblPersonnel." }
                    });
                }
            }
            catch
            {
            }

            return true;
        }

        const string DayGrantSetting = "Temporary Administrator";

        static bool dayGrantRead;
        static int dayGrantFor;
        static DateTime dayGrantUntil;

        /// <summary>
        /// Hours a kept grant lasts, counted from the moment it is saved.
        /// </summary>
        public const int DayGrantHours = 24;
    }
}
