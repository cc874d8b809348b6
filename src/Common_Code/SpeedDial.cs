using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// A user's own Speed Dial list - numbers they have starred for quick access -
    /// kept apart from the form that paints it.
    ///
    /// Favourites are read live rather than cached, so a number starred on one screen
    /// shows in the list straight away. Each operation here is a single
    /// SELECT/INSERT/UPDATE/DELETE.
    /// </summary>
    public static class SpeedDial
    {
        /// <summary>The communication types worth starring at all. This is a call list, so an
        /// address or a website has no business being on it.</summary>
        public static bool CanBeFavourited(string commType)
        {
            // Compared ignoring case, and null gives false.
            return string.Equals(commType, "Telephone", StringComparison.OrdinalIgnoreCase)
                || string.Equals(commType, "Mobile", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The logged-in user's personnel id, or 0 when there is nobody to key a list by</summary>
        public static int CurrentUserId()
        {
            int personnelId;
            // The shell's user id is read through text so an unset or non-numeric value gives 0,
            // which every method here treats as no user.
            if (!int.TryParse(Convert.ToString(frmShell.User_ID), out personnelId))
            {
                return 0;
            }
            return personnelId;
        }

        /// <summary>Which of this user's routes already have a favourite row - read once per
        /// display rather than once per button painted, so a long list is one query not one per
        /// row. Empty when there is no user or the list could not be read.</summary>
        public static HashSet<int> StarredMethodIds(int personnelId)
        {
            HashSet<int> ids = new HashSet<int>();

            if (personnelId <= 0)
            {
                return ids;
            }

            DataTable rows = new DataTable();
            if (!Common.tryFillDataTable(rows,
                "SELECT Method_ID FROM tblSpeedDialFavourites WHERE Personnel_ID = @Person",
                new SqlParameter[] { new SqlParameter("@Person", SqlDbType.Int) { Value = personnelId } }))
            {
                return ids;
            }

            foreach (DataRow row in rows.Rows)
            {
                // A HashSet merges any duplicate favourite rows, so painting a star is a single
                // lookup per row.
                ids.Add(Convert.ToInt32(row["Method_ID"]));
            }
            return ids;
        }

        /// <summary>True when this user already has the route in their list</summary>
        public static bool IsStarred(int personnelId, int methodId)
        {
            if (personnelId <= 0 || methodId <= 0)
            {
                return false;
            }

            object count = Common.executeScalar(
                "SELECT COUNT(*) FROM tblSpeedDialFavourites WHERE Personnel_ID = @Person AND Method_ID = @Method",
                new SqlParameter[] { new SqlParameter("@Person", SqlDbType.Int) { Value = personnelId },
                                     new SqlParameter("@Method", SqlDbType.Int) { Value = methodId } });
            // Guards against a null or DBNull scalar, which both count as not starred.
            return count != null && count != DBNull.Value && Convert.ToInt32(count) > 0;
        }

        /// <summary>Stars the route, or unstars it when it already is.
        /// A newly starred route goes to the end of the list rather than the top, because
        /// nobody should find a favourite has moved while they were not looking.</summary>
        public static bool Toggle(int personnelId, int methodId)
        {
            if (personnelId <= 0 || methodId <= 0)
            {
                return false;
            }

            // Checked and then changed in two separate statements, so two quick toggles can both
            // insert; Move renumbering copes with duplicate positions.
            if (IsStarred(personnelId, methodId))
            {
                Unstar(personnelId, methodId);
                return false;
            }

            object last = Common.executeScalar(
                "SELECT ISNULL(MAX(Sort_Order), 0) FROM tblSpeedDialFavourites WHERE Personnel_ID = @Person",
                new SqlParameter[] { new SqlParameter("@Person", SqlDbType.Int) { Value = personnelId } });

            // ISNULL makes an empty list give 0, so the first favourite gets Sort_Order 1; after
            // positions 1 to 4 the next gets 5.
            int sortOrder = (last == null || last == DBNull.Value) ? 1 : Convert.ToInt32(last) + 1;

            Common.executeNonQuery(
                "INSERT INTO tblSpeedDialFavourites (Personnel_ID, Method_ID, Sort_Order, Created_On) VALUES (@Person, @Method, @Sort, GETDATE())",
                new SqlParameter[] { new SqlParameter("@Person", SqlDbType.Int) { Value = personnelId },
                                     new SqlParameter("@Method", SqlDbType.Int) { Value = methodId },
                                     new SqlParameter("@Sort", SqlDbType.Int) { Value = sortOrder } });
            return true;
        }

        /// <summary>removes the route from this user's list - deleting the favourite row,
        /// because nothing of the number itself belongs to them.</summary>
        public static void Unstar(int personnelId, int methodId)
        {
            if (personnelId <= 0 || methodId <= 0)
            {
                return;
            }

            Common.executeNonQuery(
                "DELETE FROM tblSpeedDialFavourites WHERE Personnel_ID = @Person AND Method_ID = @Method",
                new SqlParameter[] { new SqlParameter("@Person", SqlDbType.Int) { Value = personnelId },
                                     new SqlParameter("@Method", SqlDbType.Int) { Value = methodId } });
        }

        /// <summary>Removes a route from every list - the case where the number itself has
        /// gone, and a favourite pointing at it would otherwise be left behind forever.</summary>
        public static void UnstarForEverybody(int methodId)
        {
            // Zero or negative ids are ignored, so no DELETE runs for a route that was never
            // saved.
            if (methodId <= 0)
            {
                return;
            }

            try
            {
                Common.executeNonQuery(
                    "DELETE FROM tblSpeedDialFavourites WHERE Method_ID = @Method",
                    new SqlParameter[] { new SqlParameter("@Method", SqlDbType.Int) { Value = methodId } });
            }
            catch (Exception)
            {
                // The number is already gone, and failing now would be reporting an error
                // about a change that has, correctly, happened
            }
        }

        /// <summary>The user's list in the order they want to see it.
        ///
        /// The joins are INNER, so a favourite whose number or company no longer exists is
        /// not shown. Empty when there is no user or the list could not be read.</summary>
        public static List<Entry> For(int personnelId)
        {
            List<Entry> entries = new List<Entry>();

            if (personnelId <= 0)
            {
                return entries;
            }

            DataTable rows = new DataTable();
            if (!Common.tryFillDataTable(rows,
                "SELECT f.Sort_Order, m.Method_ID, m.Company_ID, m.Comm_Type, "
                + "      m.Contact_Department, m.Comm_Value, m.Extension, c.Company_Name "
                + "FROM   tblSpeedDialFavourites f "
                + "       INNER JOIN tblCompanyCommunicationMethods m ON m.Method_ID = f.Method_ID "
                + "       INNER JOIN tblCompanies c ON c.Company_ID = m.Company_ID "
                + "WHERE  f.Personnel_ID = @Person "
                + "ORDER  BY f.Sort_Order, c.Company_Name",
                new SqlParameter[] { new SqlParameter("@Person", SqlDbType.Int) { Value = personnelId } }))
            {
                return entries;
            }

            foreach (DataRow row in rows.Rows)
            {
                entries.Add(new Entry
                {
                    MethodId = Convert.ToInt32(row["Method_ID"]),
                    CompanyId = Convert.ToInt32(row["Company_ID"]),
                    CompanyName = Convert.ToString(row["Company_Name"]),
                    Department = Convert.ToString(row["Contact_Department"]),
                    Type = Convert.ToString(row["Comm_Type"]),
                    Value = Convert.ToString(row["Comm_Value"]),
                    Extension = Convert.ToString(row["Extension"]),
                    SortOrder = row["Sort_Order"] == DBNull.Value ? 0 : Convert.ToInt32(row["Sort_Order"])
                });
            }

            return entries;
        }

        /// <summary>moving a favourite is two rows trading places</summary>
        public static void Move(int personnelId, int methodId, bool up)
        {
            // Works on the list as shown, so routes hidden by the INNER joins are neither moved
            // nor renumbered.
            List<Entry> entries = For(personnelId);

            int index = -1;
            for (int n = 0; n < entries.Count; n++)
            {
                if (entries[n].MethodId == methodId)
                {
                    index = n;
                    break;
                }
            }

            if (index < 0)
            {
                return;
            }

            // Moving the first entry up or the last one down does nothing.
            int other = up ? index - 1 : index + 1;
            if (other < 0 || other >= entries.Count)
            {
                return;
            }

            Entry moved = entries[index];
            entries[index] = entries[other];
            entries[other] = moved;

            // rewrite every position rather than only the two that moved, so that two
            // favourites that ended up with the same number cannot leave one stuck above the other
            for (int n = 0; n < entries.Count; n++)
            {
                // Positions become 1..n in the new order; three favourites at 1, 1, 2 become 1, 2,
                // 3. Each update is its own statement, not a transaction.
                SetSortOrder(personnelId, entries[n].MethodId, n + 1);
            }
        }

        private static void SetSortOrder(int personnelId, int methodId, int sortOrder)
        {
            Common.executeNonQuery(
                "UPDATE tblSpeedDialFavourites SET Sort_Order = @Sort WHERE Personnel_ID = @Person AND Method_ID = @Method",
                new SqlParameter[] { new SqlParameter("@Sort", SqlDbType.Int) { Value = sortOrder },
                                     new SqlParameter("@Person", SqlDbType.Int) { Value = personnelId },
                                     new SqlParameter("@Method", SqlDbType.Int) { Value = methodId } });
        }

        /// <summary>One starred number, with enough of it to paint a row without going back
        /// for it - Value is the raw number</summary>
        public sealed class Entry
        {
            public int MethodId;
            public int CompanyId;
            public int SortOrder;

            /// <summary>"Company", or "Company - Department" where the number has one</summary>
            public string Describes()
            {
                // A department that is only whitespace is treated as none; the company name is
                // returned untrimmed.
                if (string.IsNullOrWhiteSpace(Department))
                {
                    return CompanyName;
                }
                return CompanyName + " - " + Department.Trim();
            }
            public string CompanyName = string.Empty;
            public string Department = string.Empty;
            public string Type = string.Empty;
            public string Value = string.Empty;
            public string Extension = string.Empty;
        }
    }
}
