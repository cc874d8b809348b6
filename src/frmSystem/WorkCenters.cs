using System;
using System.Collections.Generic;
using System.Data;
using Database_Objects;
using NORNEREN.CommonCode;

namespace NORNEREN.frmSystem
{
    /// <summary>
    /// Work centre lists for the planning and loading screens.
    /// </summary>
    public static class WorkCenters
    {
        /// <summary>
        /// Every work centre (tblWorkCentres) matching the SQL condition the caller passes, in code
        /// order; "" for all of them.
        /// </summary>
        public static DataTable GetWorkCentersAsDatatable(string where)
        {
            DataTable dt = new DataTable();
            Common.fillDataTable(dt, "SELECT * FROM tblWorkCentres" +
                (string.IsNullOrWhiteSpace(where) ? "" : " WHERE " + where) + " ORDER BY WC_Code");
            return dt;
        }

        /// <summary>
        /// The distinct, non-blank work-centre categories, in name order; only those of centres
        /// currently available when availableOnly is true.
        /// </summary>
        public static ICollection<tblCMBWorkCentreCategories> GetWorkCenterCategories(bool availableOnly)
        {
            DataTable dt = new DataTable();
            Common.fillDataTable(dt, "SELECT DISTINCT Category FROM tblWorkCentres WHERE ISNULL(Category,'') <> ''" +
                (availableOnly ? " AND ISNULL(Currently_Available,0) = 1" : "") + " ORDER BY Category");
            var categories = new List<tblCMBWorkCentreCategories>();
            foreach (DataRow row in dt.Rows)
            {
                categories.Add(new tblCMBWorkCentreCategories() { Category = row["Category"].ToString() });
            }
            return categories;
        }
    }

    /// <summary>
    /// The SQL condition that limits a column holding a work-centre code to the chosen centres or
    /// categories; callers join it straight into their statement, so it ends in a space.
    /// </summary>
    public static class GetWorkCentersInSQLString
    {
        public static string Get(string column, string[] filter, WorkCenterGroupByOptions option)
        {
            var values = new List<string>();
            foreach (string value in filter ?? new string[0])
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    values.Add("'" + value.Replace("'", "''") + "'");
                }
            }
            if (values.Count == 0)
            {
                return "1=1 ";
            }
            string list = "(" + string.Join(",", values) + ")";
            if (option == WorkCenterGroupByOptions.Category)
            {
                return column + " IN (SELECT WC_Code FROM tblWorkCentres WHERE Category IN " + list + ") ";
            }
            return column + " IN " + list + " ";
        }
    }
}
