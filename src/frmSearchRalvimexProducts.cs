/*
 * Loads tblProducts rows, either all of them or those of one Product_Type, ordered by code and
 * then issue level, and keeps a cursor (current) into that list. The navigation methods move the
 * cursor through StepTo. StepTo loads the list on first use, clamps the index into range and
 * passes the row to Choose. Choose fills the public product fields and realigns current by key.
 * refreshRecords reloads the list and keeps the cursor on the same product key.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>
    /// Product picker over tblProducts (optionally of one Product_Type), and the result list
    /// frmProducts steps through with getFirstID/getPreviousID/getNextID/getLastID. Product_Key
    /// ("" when nothing is chosen), Product_Code and Issue_level describe the chosen product.
    /// </summary>
    public class frmSearchRalvimexProducts : frmSearchPicker
    {
        public string Product_Key = "";
        public string Product_Code = "";
        public string Issue_level = "";
        private readonly string productTypeFilter;
        private bool loaded;
        /// <summary>
        /// Index of the chosen row in records.DefaultView, or -1 while nothing is chosen or the
        /// chosen key is not in the list.
        /// </summary>
        private int current = -1;

        public frmSearchRalvimexProducts(string productTypeFilter)
        {
            // A null filter is treated like "", which lists every product type.
            this.productTypeFilter = productTypeFilter ?? "";
            this.Text = "Search Products";
            // Load skips the query when getRecords has already run, as the product-code dialog
            // arranges before ShowDialog.
            this.Load += delegate { if (!loaded) getRecords(); };
        }

        public void getRecords()
        {
            // With an empty filter no WHERE clause is added, so every product is listed.
            LoadRecords("SELECT Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type, Obsolete FROM tblProducts" +
                (productTypeFilter == "" ? "" : " WHERE Product_Type = @Type") + " ORDER BY Product_Code, Issue_Level",
                new SqlParameter("@Type", productTypeFilter));
            loaded = true;
        }

        public void refreshRecords()
        {
            string key = Product_Key;
            getRecords();
            // The key is saved before the reload and looked up afterwards, so current follows the
            // same product even if its row moved; it becomes -1 if that product is no longer
            // listed.
            current = IndexOf(key);
        }

        public void getFirstID() { StepTo(0); }
        public void getLastID() { StepTo(records.DefaultView.Count - 1); }
        public void getNextID() { StepTo(current + 1); }
        /// <summary>
        /// With nothing chosen (current -1), previous goes to the first row instead of index -2.
        /// </summary>
        public void getPreviousID() { StepTo(current < 0 ? 0 : current - 1); }

        /// <summary>Makes row index (kept inside the list) the chosen product; none when the list is empty.</summary>
        private void StepTo(int index)
        {
            if (!loaded)
            {
                getRecords();
                // Aligns current with any Product_Key that was set before the first load.
                current = IndexOf(Product_Key);
            }
            int count = records.DefaultView.Count;
            if (count == 0)
            {
                Product_Key = "";
                return;
            }
            // Clamped into 0..count-1: with 5 rows, index 7 gives 4 and -1 gives 0.
            current = Math.Max(0, Math.Min(count - 1, index));
            Choose(records.DefaultView[current]);
        }

        private int IndexOf(string key)
        {
            for (int i = 0; i < records.DefaultView.Count; i++)
            {
                if (Convert.ToString(records.DefaultView[i]["Product_Key"]) == key)
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void Choose(DataRowView row)
        {
            // current is found by key rather than taken from StepTo, so a choice made any other
            // way also updates the navigation position.
            current = IndexOf(Convert.ToString(row["Product_Key"]));
            Product_Key = Convert.ToString(row["Product_Key"]);
            Product_Code = Convert.ToString(row["Product_Code"]);
            Issue_level = Convert.ToString(row["Issue_Level"]);
        }
    }
}
