/*
 * Loads an imported chase list into a DataTable and enriches each line with sales order,
 * production order and delivery details from the database. For each imported row, the order
 * number, line number and quantity drive a SQL lookup, and the first matching delivery fills the
 * added columns. The two helpers format imported values before they are concatenated into that
 * query.
 */
using NORNEREN.CommonCode;
using NORNEREN.frmImport;
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace NORNEREN.frmSelling
{
    internal class ParseGenericChaseList
    {
        /// <summary>
        /// The ref parameter is overwritten with a freshly imported table, so whatever the caller
        /// passed in is discarded.
        /// </summary>
        public void DoParse(string filename, ref DataTable dtDestination)
        {
            ImportFileToDataTable _importFileToDataTable = new ImportFileToDataTable();
            dtDestination = _importFileToDataTable.ImportToDataTable(filename);
            ChaseListFunctions.AddColumnsToDataTable(ref dtDestination);

            foreach (DataRow row in dtDestination.Rows)
            {
                DataTable _dtSalesOrderData = new DataTable();
                // The item number is matched with and without a leading zero, so line "5" finds
                // "5" or "05". The quantity is compared numerically, and under standard SQL rules
                // a NULL quantity matches nothing.
                Common.fillDataTable(_dtSalesOrderData, "SELECT tblSalesOrderDetails.*, tblSalesOrderRequiredDeliveries.*, tblProductionOrderHeaders.PRO_ID " +
                    "FROM tblSalesOrderDetails " +
                    "INNER JOIN tblSalesOrderHeaders ON tblSalesOrderHeaders.SO_ID = tblSalesOrderDetails.SO_ID " +
                    "INNER JOIN tblSalesOrderRequiredDeliveries ON tblSalesOrderRequiredDeliveries.SOD_ID = tblSalesOrderDetails.Detail_ID " +
                    "LEFT JOIN tblProductionOrderHeaders ON tblSalesOrderDetails.Detail_ID = tblProductionOrderHeaders.SO_Detail_ID " +
                    "WHERE (tblSalesOrderRequiredDeliveries.PO_Item_No = '0" + EscapeSql(row["Line No"]) + "' OR tblSalesOrderRequiredDeliveries.PO_Item_No = '" + EscapeSql(row["Line No"]) + "') " +
                    "AND tblSalesOrderHeaders.PO_No='" + EscapeSql(row["Order No"]) + "' " +
                    "AND tblSalesOrderRequiredDeliveries.Qty = " + SqlNumber(row["Quantity"]) + "");

                // Only the first match is used; unmatched rows keep the added columns as
                // AddColumnsToDataTable created them.
                if (_dtSalesOrderData.Rows.Count > 0)
                {
                    row["SO_ID"] = _dtSalesOrderData.Rows[0]["SO_ID"];
                    row["PRO_ID"] = _dtSalesOrderData.Rows[0]["PRO_ID"];
                    row["Item_No"] = _dtSalesOrderData.Rows[0]["Line_No"];
                    row["Date_Required"] = _dtSalesOrderData.Rows[0]["Date_Required"];
                    row["PRO_Delivery_Date"] = _dtSalesOrderData.Rows[0]["Production_Delivery_Date"];
                    row["Status"] = _dtSalesOrderData.Rows[0]["Status"];
                }

                row["Delivery Date"] = row["Delivery date"];
            }
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its SQL string literal, e.g. AB'1
        /// becomes AB''1; null yields an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            string text = value == null ? string.Empty : value.ToString();
            return text.Replace("'", "''");
        }

        /// <summary>
        /// Parses in the current culture and writes invariant text, so "1.234,5" under a
        /// comma-decimal culture becomes 1234.5.
        /// </summary>
        private static string SqlNumber(object value)
        {
            string text = value == null ? string.Empty : value.ToString();
            decimal number;
            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // Unparsable or null input becomes the SQL keyword NULL rather than a quoted value.
            return "NULL";
        }
    }
}
