/*
 * Holds the DataTable that the manufacture-planning code fills and reads, with typed columns
 * defined on construction. ProductionOrders.LoadProductionOrders clears and refills Records and
 * writes derived columns such as S, Locked, Estimate_Durration and Recovery_Unit_Price.
 * MarkAllRowsSelectedValue sets the S flag on every row. Records has a public setter, so
 * GetDataTable returns whichever table is current.
 */
using DevExpress.Data.XtraSerialization;
using System;
using System.Data;

namespace NORNEREN.frmPlanning.ManufacturePlanning
{
    public class RecordsDatatable
    {
        public DataTable Records { get; set; }


        public RecordsDatatable()
        {
            CreateNewDataTable();
        }

        public DataTable GetDataTable()
        {
            return Records;
        }//Get Datatable

        /// <summary>
        /// Replaces Records with a new empty table. Any code still holding the old table keeps its
        /// old rows.
        /// </summary>
        public void CreateNewDataTable()
        {
            Records = new DataTable();

            Records.Columns.Add("PRO_ID", typeof(int));
            Records.Columns.Add("SO_ID", typeof(int));
            Records.Columns.Add("sub_PRO_ID", typeof(int));
            Records.Columns.Add("Group_ID", typeof(int));
            Records.Columns.Add("SO_Detail_ID", typeof(int));
            Records.Columns.Add("sub_PRO_Detail_ID", typeof(int));
            Records.Columns.Add("PRO_Date", typeof(DateTime));
            Records.Columns.Add("Notes", typeof(string));
            Records.Columns.Add("PROTo_Type", typeof(string));
            Records.Columns.Add("PROTo_ID", typeof(int));
            Records.Columns.Add("Company_Name", typeof(string));
            Records.Columns.Add("Man_Qty", typeof(double));
            Records.Columns.Add("Qty_Complete", typeof(double));
            Records.Columns.Add("Last_Printed_On", typeof(DateTime));
            Records.Columns.Add("Created_By", typeof(string));
            Records.Columns.Add("Created_On", typeof(DateTime));
            Records.Columns.Add("Modified_By", typeof(string));
            Records.Columns.Add("Modified_On", typeof(DateTime));
            Records.Columns.Add("Start_Date", typeof(DateTime));
            Records.Columns.Add("Started", typeof(bool));
            Records.Columns.Add("Started_On", typeof(DateTime));
            Records.Columns.Add("Complete", typeof(bool));
            Records.Columns.Add("Issued", typeof(bool));
            Records.Columns.Add("Completed_On", typeof(DateTime));
            Records.Columns.Add("Product_Code", typeof(string));
            Records.Columns.Add("Issue_Level", typeof(string));
            Records.Columns.Add("Description", typeof(string));
            // Stored in hours: the loader divides the routing minutes by 60.
            Records.Columns.Add("Estimate_Durration", typeof(double));
            Records.Columns.Add("Current_Durration", typeof(double));
            Records.Columns.Add("Durration_Remaining", typeof(double));
            Records.Columns.Add("Recovery_Price", typeof(double));
            // Recovery_Price divided by Man_Qty. It is 0 when there is no price.
            Records.Columns.Add("Recovery_Unit_Price", typeof(double));
            Records.Columns.Add("TLA", typeof(bool));
            Records.Columns.Add("Stock_Build", typeof(bool));
            Records.Columns.Add("On_Hold", typeof(bool));
            // S is the row's selection flag, which the loader sets to true for every row.
            Records.Columns.Add("S", typeof(bool));
            // The loader copies this from Lock_Routings_On_MP.
            Records.Columns.Add("Locked", typeof(bool));
        }

        /// <summary>
        /// Sets S on every current row, and does nothing on an empty table.
        /// </summary>
        public void MarkAllRowsSelectedValue(bool selected)
        {
            foreach (DataRow row in Records.Rows)
            {
                row["S"] =selected;
            }
        }
    }
}
