/*
 * Loads a chase-list file into the caller's table, then matches each row to a sales order delivery
 * line and copies that order's details into it. It also copies date and reference fields into the
 * added columns and flags priority rows from their styles. The added columns must exist before the
 * loop fills them, and routing information is gathered only after every row is done.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Data;
using NORNEREN.CommonCode;
using NORNEREN.frmImport;

namespace NORNEREN.frmSelling {
    class ParseRallelixChaseList {
        public void DoParse(string filename, ref DataTable dtDestination) {
            ImportFileToDataTable importFile = new ImportFileToDataTable();
            dtDestination = importFile.ImportToDataTable(filename);
            // This runs before the loop, which writes to columns such as SO_ID, Priority and Order
            // No.
            ChaseListFunctions.AddColumnsToDataTable(ref dtDestination);
            
            foreach (DataRow row in dtDestination.Rows)
            {
                #region Get sales order and assign data accordingly

                decimal quantity;
                // A row with an empty part number or an unparsable quantity skips the lookup but
                // still gets the copied fields below. Quantity parses invariantly, so "1,250.5"
                // gives 1250.5.
                if (row["Part Number"].ToString() != "" &&
                    decimal.TryParse(row["Quantity"].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out quantity))
                {
                    DataTable dtSales = new DataTable();
                    // The match needs the product code, a PO number equal to the advice note and
                    // the delivery quantity. Single quotes are doubled inside the literals.
                    Common.fillDataTable(dtSales, "SELECT tblSalesOrderDetails.*, tblSalesOrderRequiredDeliveries.*, tblProductionOrderHeaders.PRO_ID FROM tblSalesOrderDetails " +
                    "INNER JOIN tblSalesOrderHeaders ON tblSalesOrderHeaders.SO_ID = tblSalesOrderDetails.SO_ID " +
                    "INNER JOIN tblSalesOrderRequiredDeliveries ON tblSalesOrderRequiredDeliveries.SOD_ID = tblSalesOrderDetails.Detail_ID " +
                    "LEFT JOIN tblProductionOrderHeaders ON tblSalesOrderDetails.Detail_ID = tblProductionOrderHeaders.SO_Detail_ID " +
                    "WHERE tblSalesOrderDetails.Product_Code = '" + row["Part Number"].ToString().Replace("'", "''") + "' AND tblSalesOrderHeaders.PO_No='" + row["Advice Note (our ref)"].ToString().Replace("'", "''") + "' AND tblSalesOrderRequiredDeliveries.Qty = " + quantity.ToString(CultureInfo.InvariantCulture) + "");
                    // Only the first match is used; with none, the order fields stay unset.
                    if (dtSales.Rows.Count > 0)
                    {
                        row["SO_ID"] = dtSales.Rows[0]["SO_ID"];
                        row["PRO_ID"] = dtSales.Rows[0]["PRO_ID"];
                        row["Item_No"] = dtSales.Rows[0]["Line_No"];
                        row["Date_Required"] = dtSales.Rows[0]["Date_Required"];
                        row["PRO_Delivery_Date"] = dtSales.Rows[0]["Production_Delivery_Date"];
                        row["Description"] = dtSales.Rows[0]["Description"];
                        row["Status"] = dtSales.Rows[0]["Status"];
                        row["Line No"] = dtSales.Rows[0]["PO_Item_No"];
                    }
                }
                row["Delivery date"] = row["Delivery Date"];
                row["Ordered date"] = row["Date Raised"];
                row["Order No"] = row["Advice Note (our ref)"];
                row["Requested date"] = row["Delivery Date"];
                #endregion

                #region Determine Priority

                if (row["Styles"] != DBNull.Value)
                {
                    // The styles are split on commas without trimming, so " 2ABC" does not start
                    // with "2".
                    string val = row["Styles"].ToString().Split(',')
                        .Where(style => style.StartsWith("2")).FirstOrDefault();
                    // The first "2" entry must be longer than three characters: "2ABC" sets
                    // Priority, while "2AB" does not.
                    if (val != null && val.Length > 3)
                    {
                        row["Priority"] = true;
                    }
                }
                #endregion
            }
            
            ChaseListFunctions.GetRoutingInformation(ref dtDestination);
        }
    }
}
