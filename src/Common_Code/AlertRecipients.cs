using System;
using System.Collections.Generic;
using System.Data;
using NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Works out who a Production alert is for, from the people on file rather than from a list a user
    /// has to keep in step with them. The roles are judged by
    /// <see cref="PersonnelRoles.IsSeniorManagementOrAbove"/>.
    /// </summary>
    public static class AlertRecipients
    {
        /// <summary>
        /// Every leaver is excluded, because a leaver's addresses no longer have anyone watching them.
        /// </summary>
        public static string SeniorManagementAndAbove()
        {
            List<string> addresses = new List<string>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                DataTable people = new DataTable();
                Common.fillDataTable(people,
                    "SELECT Personnel_Role, Email_Work, Email_Private " +
                    "FROM   tblPersonnel " +
                    "WHERE  ISNULL(Leaver, 0) = 0 " +
                    "  AND  NULLIF(LTRIM(RTRIM(ISNULL(Personnel_Role, ''))), '') IS NOT NULL");

                foreach (DataRow row in people.Rows)
                {
                    if (!PersonnelRoles.IsSeniorManagementOrAbove(Convert.ToString(row["Personnel_Role"])))
                    {
                        continue;
                    }

                    string address = FirstUsable(row["Email_Work"], row["Email_Private"]);
                    if (address.Length > 0 && seen.Add(address))
                    {
                        addresses.Add(address);
                    }
                }
            }
            catch
            {
                // An alert that cannot find its addressees gets the empty string.
                return string.Empty;
            }

            // One delimited string, the same as every other producer of recipients.
            return string.Join(";", addresses.ToArray());
        }

        /// <summary>
        /// Work address before personal, then treated as a miss unless it holds an "@".
        /// </summary>
        static string FirstUsable(object work, object personal)
        {
            string work_address = Clean(work);
            return work_address.Length > 0 ? work_address : Clean(personal);
        }

        static string Clean(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }

            string address = Convert.ToString(value).Trim();
            return address.Contains("@") ? address : string.Empty;
        }
    }
}
