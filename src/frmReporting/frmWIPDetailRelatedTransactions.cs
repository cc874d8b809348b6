/*
 * Lists what went into the purchased or produced WIP value of one production order and work
 * centre. The constructor runs one of two queries, picked by whether the work centre is "LAB". It
 * fills dtRecords and binds it to the read-only grid. The form has no other logic, so the result
 * is fixed at construction and never refreshes while open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmReporting
{
    /// <summary>
    /// What makes up the purchased or produced WIP value of one production order and work centre:
    /// for BOM, SCP and SCM the nominal postings of the purchase deliveries booked against the
    /// order's routing lines of that work centre; for LAB the labour journal log of the order.
    /// </summary>
    public class frmWIPDetailRelatedTransactions : Form
    {
        /// <summary>
        /// AllCells sizes each column to its widest value, so long descriptions widen the grid
        /// instead of being cut to fit.
        /// </summary>
        public DataGridView dgvTransactions = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
        public DataTable dtRecords = new DataTable();

        public frmWIPDetailRelatedTransactions(int proId, string workCentre)
        {
            Text = "WIP Audit - PRO " + proId + " - " + workCentre + " - Related Transactions";
            Width = 900;
            Height = 450;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(dgvTransactions);

            // LAB matches by prefix, so a call with "LAB" lists the journal log of every work
            // centre whose name starts with LAB.
            if (workCentre == "LAB")
            {
                Common.fillDataTable(dtRecords, "SELECT PRO_ID, Work_Centre, Personnel_ID, Value FROM tblJournalCreationLogArchive " +
                    "WHERE PRO_ID = @PRO AND Work_Centre LIKE 'LAB%' ORDER BY Work_Centre", new SqlParameter("@PRO", proId));
            }
            else
            {
                // The join path runs from a required delivery, through the link table, to the
                // delivery note line, and then through its NT_ID to the nominal transaction that
                // holds the value. Only routing stages on the order's routing BOM lines for this
                // work centre count, and Alternative must be null or 0.
                Common.fillDataTable(dtRecords, "SELECT tblPurchaseOrderRequiredDeliveries.Routing_Stage, tblNominalTransactions.Date, tblNominalTransactions.Reference, " +
                    "tblNominalTransactions.CCP_Name, tblNominalTransactions.Description, tblNominalTransactions.Value " +
                    "FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails " +
                    "INNER JOIN tblPurchaseOrderRequiredDeliveries ON tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.RequieredDelivery = tblPurchaseOrderRequiredDeliveries.ID " +
                    "INNER JOIN tblPurchaseOrderDeliveryNoteDetails ON tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.DeliveryNote = tblPurchaseOrderDeliveryNoteDetails.ID " +
                    "INNER JOIN tblNominalTransactions ON tblPurchaseOrderDeliveryNoteDetails.NT_ID = tblNominalTransactions.ID " +
                    "WHERE tblPurchaseOrderRequiredDeliveries.Works_Order_No = @PRO AND tblPurchaseOrderRequiredDeliveries.Routing_Stage IN " +
                    "(SELECT Routing_Stage FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = @PRO AND Work_Center_ID = @WC AND (Alternative IS NULL OR Alternative = 0)) " +
                    "ORDER BY tblNominalTransactions.Date",
                    new SqlParameter("@PRO", proId), new SqlParameter("@WC", workCentre));
            }
            // Binding after the fill lets the grid build its columns from whichever query ran.
            dgvTransactions.DataSource = dtRecords;
        }
    }
}
