using System;
using System.Data;
using System.Data.SqlClient;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN.frmDirectory
{
    /// <summary>
    /// A company's custom fields: the table the Custom Fields tab shows and one named value.
    /// </summary>
    public static class CompanyCustomFields
    {
        /// <summary>The empty table behind the Custom Fields grid (same columns as personnel's).</summary>
        public static DataTable CreateDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Field_ID", typeof(int));
            dt.Columns.Add("Field_Name", typeof(string));
            dt.Columns.Add("StringValue", typeof(string));
            dt.Columns.Add("DateValue", typeof(DateTime));
            dt.Columns.Add("IntValue", typeof(int));
            dt.Columns.Add("DoubleValue", typeof(double));
            dt.Columns.Add("BoolValue", typeof(bool));
            return dt;
        }

        /// <summary>
        /// The value of the field called fieldName for one company; a new, unsaved value with
        /// Field_ID 0 and an empty StringValue when the company has none.
        /// </summary>
        public static tblCustomFields_Company_Values GetCustomField(int companyId, string fieldName)
        {
            object oid = null;
            try
            {
                oid = Common.executeScalar(
                    "SELECT TOP 1 v.OID FROM tblCustomFields_Company_Values v " +
                    "INNER JOIN tblCustomFields_Company f ON f.Field_ID = v.Field_ID " +
                    "WHERE v.Company_ID = @Company_ID AND f.Field_Name = @Field_Name",
                    new SqlParameter("@Company_ID", companyId),
                    new SqlParameter("@Field_Name", fieldName));
            }
            catch (Exception)
            {
                // No field definitions in this database: the company has no value.
            }

            tblCustomFields_Company_Values value = null;
            if (oid != null && oid != DBNull.Value)
            {
                value = Session.DefaultSession.GetObjectByKey<tblCustomFields_Company_Values>(Convert.ToInt32(oid));
            }
            return value ?? new tblCustomFields_Company_Values() { Field_ID = 0, StringValue = "" };
        }
    }
}
