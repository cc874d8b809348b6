using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>
    /// Purchase-order picker over tblPurchaseOrderHeaders: every order, or one supplier's
    /// (filterBySupplier) and of those only the ones still open (openOnly: not cancelled or
    /// unused). PO_ID is the chosen order as text, "" when nothing was chosen. It is also the
    /// result list frmPurchasingPlaceReceiveCost steps through (getFirstID .. getLastID), which
    /// can be narrowed to one company (applyCCPFilter; cbFilterCompany shows it is on).
    /// </summary>
    public class frmSearchPurchaseOrders : frmSearchPicker
    {
        public string PO_ID = "";
        public CheckBox cbFilterCompany = new CheckBox { Text = "Filter to company", AutoSize = true, Enabled = false };
        private bool filterBySupplier;
        private int supplierId;
        private readonly bool openOnly;
        private bool loaded;
        private int current = -1;

        public frmSearchPurchaseOrders(bool filterBySupplier, int supplierId, bool openOnly)
        {
            this.filterBySupplier = filterBySupplier;
            this.supplierId = supplierId;
            this.openOnly = openOnly;
            this.Text = "Search Purchase Orders";
            this.Load += delegate { if (!loaded) refreshRecords(); };
        }

        public void refreshRecords()
        {
            LoadRecords("SELECT h.PO_ID, h.Purchase_Order_Date, c.Company_Name AS Supplier, h.Supplier_Reference, h.Date_Required, h.Type " +
                "FROM tblPurchaseOrderHeaders h LEFT JOIN tblCompanies c ON c.Company_ID = h.Company_No WHERE 1 = 1" +
                (filterBySupplier ? " AND h.Company_No = @Supplier" : "") +
                (openOnly ? " AND ISNULL(h.Cancelled_Unused,0) = 0" : "") + " ORDER BY h.PO_ID DESC",
                new SqlParameter("@Supplier", supplierId));
            loaded = true;
            current = IndexOf(PO_ID);
        }

        /// <summary>Narrows the list to one company's orders ("Company" is the only filter type used).</summary>
        public void applyCCPFilter(string filterType, int id)
        {
            filterBySupplier = true;
            supplierId = id;
            cbFilterCompany.Checked = true;
            refreshRecords();
            if (current < 0)
            {
                StepTo(0);
            }
        }

        public void removeCCPFilter()
        {
            filterBySupplier = false;
            cbFilterCompany.Checked = false;
            refreshRecords();
        }

        public void getFirstID() { StepTo(0); }
        public void getLastID() { StepTo(int.MaxValue); }
        public void getNextID() { StepTo(current + 1); }
        public void getPreviousID() { StepTo(current < 0 ? 0 : current - 1); }

        /// <summary>
        /// Makes the row at index (kept inside the list) the chosen order. The list runs newest
        /// first, so "next" is the next older order. PO_ID is "" when the list is empty.
        /// </summary>
        private void StepTo(int index)
        {
            if (!loaded)
            {
                refreshRecords();
            }
            int count = records.DefaultView.Count;
            if (count == 0)
            {
                PO_ID = "";
                return;
            }
            current = Math.Max(0, Math.Min(count - 1, index));
            Choose(records.DefaultView[current]);
        }

        private int IndexOf(string id)
        {
            for (int i = 0; i < records.DefaultView.Count; i++)
            {
                if (Convert.ToString(records.DefaultView[i]["PO_ID"]) == id)
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void Choose(DataRowView row)
        {
            PO_ID = Convert.ToString(row["PO_ID"]);
            current = IndexOf(PO_ID);
        }
    }
}
