/*
 * Keeps a running tally of routing and BOM records in tblRoutingRecordCount through the default
 * XPO session, so it can be compared with the real row counts. adjustRoutingCount reads the
 * previous tally, moves one of its two counts by one, counts the rows actually in
 * tblQuoteEstimationRoutings and tblQuoteEstimationBOMs, and stores all four numbers as a new row.
 * checkRoutingCount reads the same four values without writing anything. Any value that comes back
 * null or cannot be parsed counts as 0.
 */
using System;
using Database_Objects;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Helper class for diagnostics.
    /// </summary>
    public class Diagnostics
    {
        /// <summary>
        /// Reads the last recorded and the current routing and BOM record counts.
        /// </summary>
        public static void checkRoutingCount()
        {
            // Ordering by the count column picks the largest count ever recorded, which is not
            // necessarily the newest row.
            var lastRoutingCountById = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Last_Routing_Count FROM tblRoutingRecordCount ORDER BY Last_Routing_Count DESC");
            int lastRoutingCount = 0;
            if (lastRoutingCountById != null)
                int.TryParse(lastRoutingCountById.ToString(), out lastRoutingCount);

            var lastBomCountById = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Last_BOM_Count FROM tblRoutingRecordCount ORDER BY Last_BOM_Count DESC");
            int lastBomCount = 0;
            if (lastBomCountById != null)
                int.TryParse(lastBomCountById.ToString(), out lastBomCount);


            // COUNT(*) gives the rows present now, the figure the recorded tally is meant to
            // match.
            var actualRecordCount = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblQuoteEstimationRoutings");
            int actualRecordCountInt = 0;
            if (actualRecordCount != null)
                int.TryParse(actualRecordCount.ToString(), out actualRecordCountInt);

            var actualBomCount = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblQuoteEstimationBOMs");
            int actualBomCountInt = 0;
            if (actualBomCount != null)
                int.TryParse(actualBomCount.ToString(), out actualBomCountInt);
        }


        /// <summary>
        /// Records the routing and BOM counts after a routing or BOM has been added or deleted.
        /// </summary>
        public static void adjustRoutingCount(bool routing, bool subtract = false)
        {

            //Get last record. 
            int lastRoutingCount = 0;
            int lastBomCount = 0;
            try
            {
                // Ordering by ID picks the most recently inserted row, so each new row carries on
                // from the one before it.
                var lastRoutingCountById = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Last_Routing_Count FROM tblRoutingRecordCount ORDER BY ID DESC");
                if (lastRoutingCountById != null)
                    int.TryParse(lastRoutingCountById.ToString(), out lastRoutingCount);

                var lastBomCountById = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Last_BOM_Count FROM tblRoutingRecordCount ORDER BY ID DESC");
                if (lastBomCountById != null)
                    int.TryParse(lastBomCountById.ToString(), out lastBomCount);
            }
            catch (Exception thrown)
            {
                // After a failed read, whichever count was not read stays 0, so a delete would
                // record -1.
                System.Windows.Forms.MessageBox.Show(thrown.Message);
            }

            //Adjust count. 
            if (routing)
            {
                // Only the chosen count moves. For example, with a last routing count of 10,
                // routing=true gives 11, or 9 with subtract; the BOM count is copied unchanged.
                if (subtract)
                    lastRoutingCount--;
                else
                    lastRoutingCount++;
            }
            else
            {
                if (subtract)
                    lastBomCount--;
                else
                    lastBomCount++;
            }

            //Record count now. 
            int actualRecordCount = 0;
            int actualBomCount = 0;

            // A failure here is ignored silently, and 0 is recorded as the actual count beside the
            // adjusted tally.
            try
            {
                var actualRoutingCount = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblQuoteEstimationRoutings");
                if (actualRoutingCount != null)
                    int.TryParse(actualRoutingCount.ToString(), out actualRecordCount);

                var actualBomRecordsCount = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblQuoteEstimationBOMs");
                if (actualBomRecordsCount != null)
                    int.TryParse(actualBomRecordsCount.ToString(), out actualBomCount);
            }
            catch { };

            // Each call adds a row rather than updating one, so the row with the highest ID holds
            // the current tally. Created_On is local time in the current culture's format.
            tblRoutingRecordCount count = new tblRoutingRecordCount()
            {
                Actual_Routing_Count = actualRecordCount,
                Last_Routing_Count = lastRoutingCount,
                Last_BOM_Count = lastBomCount,
                Actual_BOM_Count = actualBomCount,
                Created_On = DateTime.Now.ToString(),
                Created_By = frmShell.Username
            };
            count.Save();
        }
    }
}
