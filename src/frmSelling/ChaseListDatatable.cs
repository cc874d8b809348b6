/*
 * Defines a DataTable with a fixed chase-list schema: sales order, item and production order IDs,
 * required and delivery dates, status and comments. It is keyed on an ID column that numbers new
 * rows itself.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;


namespace NORNEREN.frmSelling {
    class ChaseListDatatable :DataTable {
        public ChaseListDatatable() {
            Columns.Add("ID", typeof(Int32));
            Columns.Add("SO_ID", typeof(Int32));
            Columns.Add("Item_No", typeof(Int32));
            Columns.Add("PRO_ID", typeof(Int32));
            Columns.Add("Date_Required",typeof(DateTime));
            Columns.Add("PRO_Delivery_Date",typeof(DateTime));
            Columns.Add("Status",typeof(string));
            Columns.Add("Comments",typeof(string));
            this.PrimaryKey = new DataColumn[] { this.Columns["ID"] };
            // New rows get ID values counting up from 0 without the caller setting them, and the
            // primary key rejects duplicate IDs.
            this.Columns["ID"].AutoIncrement = true;
            this.Columns["ID"].AutoIncrementSeed = 0;
        }
    }
}
