/*
 * Loads open production orders into the planning table and works out values for each row. One SQL
 * query joins the order headers to products, customers, sales order lines, quotes and personnel.
 * Subqueries add counts of attachments and product records, a required date and total routing
 * minutes, and the caller may supply the ORDER BY text. Each row then gets its selection and lock
 * flags, recovery prices, stock-build due date, estimated hours and description. For subassembly
 * orders, the parent BOM line fills missing data in the row and in tblProductionOrderHeaders
 * through direct UPDATE statements.
 */
using NORNEREN.CommonCode;
using DevExpress.Data.XtraSerialization;
using DevExpress.XtraPrinting.BarCode.Native;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using System.Windows.Forms;


namespace NORNEREN.frmPlanning.ManufacturePlanning
{
    public class ProductionOrders
    {
        /// <summary>
        /// An empty sqlOrderBy sorts newest first by PRO_ID. Passing clearDataTable false keeps the
        /// rows already in the table, and the loop below processes those old rows again along with
        /// the new ones.
        /// </summary>
        public static void LoadProductionOrders(RecordsDatatable recordsDatatable, string sqlOrderBy = "", bool clearDataTable = true)
        {
            try
            {
                if (clearDataTable)
                {
                    recordsDatatable.Records.Rows.Clear();
                }

                // estDurr is program minutes plus set minutes plus run minutes times Man_Qty,
                // counting only primary routings that are in use. For example, 30 + 20 + 5 × 10
                // gives 100. PDB starts as false and is set in the loop from PDB_Count.
                string sql = $"SELECT tblProductionOrderHeaders.*, (SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = (tblProductionOrderHeaders.Product_Code + '/' + tblProductionOrderHeaders.Issue_Level) AND Attachment_Type = 'Product') as Files,  CAST(0 AS bit) as PDB, (SELECT COUNT(*) FROM tblProducts WHERE Product_Key = (tblProductionOrderHeaders.Product_Code + '+' + tblProductionOrderHeaders.Issue_Level)) as PDB_Count, (SELECT TOP 1 Date_Required FROM tblSalesOrderRequiredDeliveries WHERE tblSalesOrderRequiredDeliveries.SOD_ID = tblProductionOrderHeaders.SO_Detail_ID) as Date_Required, tblProducts.Full_Description, tblCompanies.Company_Name, ((SELECT SUM(Prog_Minutes) FROM tblProductionOrderRoutingRoutings WHERE  tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID AND (Alternative = 0 OR Alternative IS NULL) AND Use_Routing = 'True') + (SELECT SUM(Set_Minutes) FROM tblProductionOrderRoutingRoutings WHERE tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID AND (Alternative = 0 OR Alternative IS NULL) AND Use_Routing = 'True') + (((SELECT SUM(Run_Minutes) FROM tblProductionOrderRoutingRoutings WHERE tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID AND (Alternative = 0 OR Alternative IS NULL) AND Use_Routing = 'True') * tblProductionOrderHeaders.Man_Qty))) as estDurr, tblQuoteDetails.Quote_ID, tblSalesOrderDetails.External_Reference as Ext_Ref, tblSalesOrderDetails.Net_Price, tblSalesOrderHeaders.PO_No, (tblPersonnel.Title + '.' + tblPersonnel.Initials + '.' + tblPersonnel.Surname) as Created_By_Name FROM tblProductionOrderHeaders LEFT JOIN tblPersonnel ON tblProductionOrderHeaders.Created_By = tblPersonnel.Personnel_ID LEFT JOIN tblProducts ON tblProductionOrderHeaders.Product_Code = tblProducts.Product_Code AND tblProductionOrderHeaders.Issue_Level = tblProducts.Issue_Level LEFT JOIN tblCompanies ON tblProductionOrderHeaders.PROTo_ID = tblCompanies.Company_ID LEFT JOIN tblSalesOrderDetails ON tblProductionOrderHeaders.SO_Detail_ID = tblSalesOrderDetails.Detail_ID LEFT JOIN tblSalesOrderHeaders ON tblSalesOrderDetails.SO_ID = tblSalesOrderHeaders.SO_ID LEFT JOIN tblQuoteDetails ON tblSalesOrderDetails.Quote_Detail_ID = tblQuoteDetails.Detail_ID ";
                // Both branches use the same filter: PRO_ID above 500, and not complete, cancelled
                // or on hold. ISNULL treats a NULL flag as not set.
                if (sqlOrderBy == "")
                {
                    sql = sql + " WHERE PRO_ID > 500 AND ISNULL(tblProductionOrderHeaders.Complete,0) = 0 AND ISNULL(tblProductionOrderHeaders.Cancelled,0) = 0 AND ISNULL(tblProductionOrderHeaders.On_Hold,0) = 0 ORDER BY PRO_ID DESC";
                }
                else
                {
                    sql = sql + " WHERE PRO_ID > 500 AND ISNULL(tblProductionOrderHeaders.Complete,0) = 0 AND ISNULL(tblProductionOrderHeaders.Cancelled,0) = 0 AND ISNULL(tblProductionOrderHeaders.On_Hold,0) = 0 ORDER BY " + sqlOrderBy;
                }
                Common.fillDataTable(recordsDatatable.Records, sql);
                foreach (DataRow dr in recordsDatatable.Records.Rows)
                {
                    // Every loaded row starts selected. MarkAllRowsSelectedValue can change this
                    // later.
                    dr["S"] = true;
                    dr["Locked"] = dr["Lock_Routings_On_MP"];

                    if (Convert.ToInt32(dr["PDB_Count"]) > 0)
                    {
                        dr["PDB"] = true;
                    }

                    // Gives the price per unit. For example, a Recovery_Price of 250 with a
                    // Man_Qty of 10 gives 25, and a NULL price gives 0.
                    dr["Recovery_Unit_Price"] = dr["Recovery_Price"] != DBNull.Value ? (Convert.ToDouble(dr["Recovery_Price"]) / Convert.ToDouble(dr["Man_Qty"])) : 0;
                    
                    if (dr["sub_PRO_ID"] == DBNull.Value || (Convert.ToInt32(dr["sub_PRO_ID"])) == 0)
                    {
                        //Only overwrite Recovery Price from the Sales Order Price if it is not a subassembly
                        if (dr["Net_Price"] != DBNull.Value)
                        {
                            // The sales order net price replaces the stored recovery price. For
                            // example, 400 over a Man_Qty of 8 sets Recovery_Unit_Price to 50.
                            dr["Recovery_Price"] = dr["Net_Price"];
                            dr["Recovery_Unit_Price"] = Convert.ToDouble(dr["Net_Price"]) / Convert.ToDouble(dr["Man_Qty"]);
                        }
                    }

                    //Get the Stock Due_Date is STOCK BUILD
                    try
                    {
                        // Stock builds and orders with the override flag take their date from
                        // SB_Due_Date, not the sales order delivery. The empty catch lets the row
                        // continue if either column can't be read.
                        if (dr["Stock_Build"].ToString() == "True" || dr["Override_DueDate_Lookup"].ToString() == "True")
                        {
                            dr["Date_Required"] = dr["SB_Due_Date"];
                        }
                    }
                    catch { }

                    double estTimespanMin = 0;

                    try
                    {
                        // If no routing row matches, the SQL SUM is NULL and the whole sum becomes
                        // NULL. Unboxing DBNull to double then throws, so the estimate stays 0.
                        estTimespanMin = (double)dr["estDurr"];
                    }
                    catch
                    { 
                    }

                    // Converts minutes to hours, so 100 minutes is stored as about 1.67.
                    dr["Estimate_Durration"] = estTimespanMin / 60;

                    // sub_PRO_Detail_ID is the key of the parent order's BOM line. It is loaded
                    // through the XPO default session.
                    if (dr["sub_PRO_Detail_ID"] != DBNull.Value && (int)dr["sub_PRO_Detail_ID"] != 0)//Is a subassembly of another production order
                    {
                        Database_Objects.tblProductionOrderRoutingBOMs PRO_BOM = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblProductionOrderRoutingBOMs>((int)dr["sub_PRO_Detail_ID"]);
                        if (PRO_BOM != null)
                        {

                            // An empty description means the LEFT JOIN found no product. The BOM
                            // description is then saved to the header, with single quotes doubled
                            // so it fits inside the SQL literal.
                            if (dr["Full_Description"].ToString() == "")
                            {
                                string sqlNPD = "UPDATE tblProductionOrderHeaders SET Non_Productive_Description = '" + (PRO_BOM.Req_Product_Description ?? "").Replace("'", "''") + "' WHERE PRO_ID = " + dr["PRO_ID"].ToString();
                                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery(sqlNPD);

                            }

                            dr["Full_Description"] = PRO_BOM.Req_Product_Description;

                            if (dr["SO_Detail_ID"] == DBNull.Value || (Convert.ToInt32(dr["SO_Detail_ID"]) == 0))
                            {
                                //Populate from subassembly
                                Database_Objects.tblProductionOrderHeaders Parent_PRO = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblProductionOrderHeaders>(PRO_BOM.PRO_ID);
                                // Copies the parent order's sales order line into the row and into
                                // the database, so later loads can join to the sales order
                                // directly.
                                dr["SO_Detail_ID"] = Parent_PRO.SO_Detail_ID;
                                
                                string sqlSet = "UPDATE tblProductionOrderHeaders SET SO_Detail_ID = " + Parent_PRO.SO_Detail_ID.ToString() + " WHERE PRO_ID = " + dr["PRO_ID"].ToString();
                                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery(sqlSet);
                            }
                        }
                        
                    }

                    // The description chosen here replaces any value set above, including the BOM
                    // description.
                    if (dr["Non_Productive_Description"] != DBNull.Value && dr["Non_Productive_Description"].ToString() != "")
                    {
                        //Use non productive description over full description of the product, because this could possibly be on a subassembly/variation of the product
                        dr["Full_Description"] = dr["Non_Productive_Description"].ToString(); 
                    }
                    else
                    {
                        //get the full description from the product, not the product issue
                        dr["Full_Description"] = Common.getProductionOrderDescription((int)dr["PRO_ID"]); 
                    }
                }
                
            }
            catch (Exception)
            {
                // Rethrowing keeps the original stack trace and leaves error handling to the
                // caller.
                throw;
            }
        }
    }
}
