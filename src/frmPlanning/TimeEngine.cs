/*
 * Computes time totals for production planning. Actual minutes come from shop-floor entries in
 * tblSFDCEntries, found by subtracting Start_Time from End_Time. Estimated minutes come from
 * routing rows as programming plus setting minutes plus run minutes times a quantity. Clocked
 * hours come from rounded clocking times. checkForStageOverrun compares a routing stage's actual
 * minutes with its estimate and, past a configured percentage, asks for a reason, saves it and
 * emails a notice. checkDaysClockingsVsSFDCEntriesForMismatch compares one day's clocked hours
 * with that day's booked hours. The class holds no fields, so the methods depend only on their
 * arguments and the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmPlanning
{
    /// <summary>
    /// Holds no state; every public member except getTotalPaidHours is static, and each query opens
    /// or reuses a Session on its own.
    /// </summary>
    class TimeEngine
    {

        /// <summary>
        /// Selects one person's completed shop-floor entries for a calendar day into an
        /// XPCollection bound to a new Session that uses the default XPO connection string.
        /// </summary>
        public double getTotalPaidHours(DateTime day, int personnel_id)
        {
            XPCollection<tblSFDCEntries> entries = new XPCollection<tblSFDCEntries>(new Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString });
            // The date strings are midnight of the given day and of the next day. Start_Time must
            // be strictly after the first, so an entry starting exactly at midnight is not
            // selected. End_time must be strictly before the second.
            entries.CriteriaString = "Personnel_ID = " + personnel_id.ToString() + " AND Start_Time > '" + day.ToString("yyyyMMdd") + "' And End_time < '" + day.Date.AddDays(1).ToString("yyyyMMdd") + "' AND End_Time IS NOT NULL";

            double totalTime = 0;

            // The using block disposes the collection as soon as Load has run.
            using (entries)
            {
                entries.Load();
            }


            return totalTime;
        }


        /// <summary>
        /// Sums actual minutes over every finished entry booked against one routing row
        /// (PRO_Routing_ID). For example, entries of 08:00–09:30 and 10:00–10:15 give 90 + 15 =
        /// 105. Any exception makes the method return 0, the same value as when there are no
        /// bookings.
        /// </summary>
        public static double getTotalMinsOnRoutingStage(Int32 routing_id)
        {
            try
            {
                ICollection<tblSFDCEntries> collection;

                // Only entries with both times set are read. The End_Time cutoff also drops rows
                // whose end time holds a value at or before that early date.
                collection = Session.DefaultSession.GetObjectsFromQuery<tblSFDCEntries>("select * from tblSFDCEntries WHERE Start_Time IS NOT NULL AND (End_Time IS NOT NULL AND End_Time > '01/01/1901') AND PRO_Routing_ID = " + routing_id.ToString());

                double total_minutes = 0;

                foreach (tblSFDCEntries entry in collection)
                {
                    // TotalMinutes keeps fractions, so a 30-second span adds 0.5. A span whose end
                    // precedes its start is negative and lowers the total.
                    TimeSpan span = entry.End_Time.Subtract(entry.Start_Time);

                    total_minutes = total_minutes + span.TotalMinutes;
                }
        
                return total_minutes;
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Runs when an entry completes a stage. It compares the stage's actual minutes with its
        /// estimate and, when the overrun threshold is passed, does the rest in order: it prompts
        /// for a reason, prepends the reason to the entry's notes, writes an overrun log row and
        /// emails a notice. Any exception along the way is swallowed, so later steps are skipped
        /// without notice.
        /// </summary>
        public static void checkForStageOverrun(int stage_id, string employee, tblSFDCEntries sfdcEntry)
        {
            try
            {
                tblProductionOrderRoutingRoutings routing = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingRoutings>(stage_id);

                // All three must hold: the routing row exists, its PRO_ID is above 200, and the
                // entry is marked Stage_Complete. Otherwise nothing is shown, saved or sent.
                if (routing != null && routing.PRO_ID > 200 && sfdcEntry.Stage_Complete)
                {
                    tblProductionOrderHeaders pro = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(routing.PRO_ID);

                    // Actual time is looked up by the routing row's key (stage_id). The estimate
                    // is looked up by PRO_ID and stage number and leaves out rows with Alternative
                    // = 1.
                    Double actual = getTotalMinsOnRoutingStage(stage_id);
                    Double estimated = getTotalEstimatedMinsOnPROIDAndStage(routing.PRO_ID, routing.Stage);
                    // The configured setting is a whole percentage, so a value of 10 becomes a
                    // factor of 0.1.
                    Double overunTriggerPercent = (Convert.ToDouble(frmShell.SFDCOverunTriggerPercent) / 100);
                    Double percentOver = (estimated * overunTriggerPercent);

                    // Worked example: an estimate of 600 minutes at 10% gives a threshold of 660.
                    // An actual of 661 triggers the prompt; an actual of exactly 660 does not.
                    if (estimated + percentOver < actual)
                    {
                        frmSFDCOvertimeReasonScreen frm = new frmSFDCOvertimeReasonScreen();
                        frm.Text = "Enter Notes Why Stage/Op is Over.";
                        frm.textBox1.Text = "PRO ID-" + routing.PRO_ID.ToString() + " Stage / Op - " + routing.Stage.ToString() + " is over the estimate times because ";
                        // Minutes are shown as hours with two decimals, so 600 becomes 10.00.
                        frm.txtEstTime.Text = (estimated / 60).ToString("N2");
                        frm.txtActTime.Text = (actual / 60).ToString("N2");
                        Double variance = actual - estimated;
                        // With an actual of 700 and an estimate of 600, the variance is 100
                        // minutes, shown as 1.67 and (17%), because the percentage is relative to
                        // the estimate and rounded to a whole number.
                        frm.txtVar.Text = ((variance / 60).ToString("N2")) + " (" + ((variance / estimated) * 100).ToString("N0") + "%)";
                        // Blocks until the dialog closes. The text boxes are then read whatever
                        // way the dialog was closed.
                        frm.ShowDialog();

                        // The new timestamped note goes before the existing notes, separated by a
                        // blank line, so the newest note reads first.
                        sfdcEntry.Notes = DateTime.Now.ToString() + " - " + frm.textBox1.Text + frm.txtNotes.Text + System.Environment.NewLine + System.Environment.NewLine + sfdcEntry.Notes;
                        sfdcEntry.Save();

                        // The log row points back to the entry through Entry_ID and stores the
                        // same reason text written to the notes.
                        new tblSFDCOperationsOverrunLog() { SFDC_Record = sfdcEntry.Entry_ID, Reason_Stage_Overran = frm.textBox1.Text + frm.txtNotes.Text }.Save();

                        // The global notification address is the default recipient. The team
                        // leader's work email replaces it when one is found.
                        String notificationsEmails = Common.getGlobalSetting("Notifications Email Address").StringValue;

                        // The team leader is that of the person who entered the booking
                        // (Entered_By), not necessarily the employee name passed in.
                        Object teamLeader = Session.DefaultSession.ExecuteScalar("SELECT Team_Leader_ID FROM tblPersonnel WHERE Personnel_ID = " + sfdcEntry.Entered_By.ToString());

                        if (teamLeader != null && Convert.ToInt32(teamLeader) > 0)
                        {
                            Object leaderEmail = Session.DefaultSession.ExecuteScalar("SELECT Email_Work FROM tblPersonnel WHERE Personnel_ID = " + teamLeader.ToString());

                            // A leader email counts only when it is longer than two characters;
                            // otherwise the global address stays.
                            if (leaderEmail != null && leaderEmail.ToString().Length > 2)
                            {
                                notificationsEmails = leaderEmail.ToString();
                            }
                        }

                        #region "Send Notifications"
                        // An empty recipient string means no email is attempted.
                        if (notificationsEmails != "")
                        {
                            frmSendEmail emailScreen = new frmSendEmail();
                            emailScreen.systemEmailAddress = true;
                            emailScreen.messageTo = notificationsEmails;
                            emailScreen.messageSubject = "PRO ID-" + routing.PRO_ID.ToString() + " Stage/Op-" + routing.Stage.ToString() + " over estimate notice!";
                            emailScreen.sendingObjectType = "SFDC";
                            var message = "WC = " + routing.Work_Center_ID + " - Employee " + employee + " on PRO ID-" + routing.PRO_ID.ToString() + " Stage/Op-" + routing.Stage.ToString() + " " + pro.Product_Code + " / Iss. " + pro.Issue_Level + " is more than " + frmShell.SFDCOverunTriggerPercent.ToString() + "% over the estimated time. <br /><br /> Est (" + (estimated / 60).ToString("N2") + " Hrs) v Act (" + (actual / 60).ToString("N2") + " Hrs). <br /><br />Notes: " + frm.textBox1.Text + frm.txtNotes.Text;

                                                        emailScreen.messageBody = message;
                            // The form's load and send handlers are called directly with null
                            // arguments, without showing the form, so the message is sent at once.
                            emailScreen.frmSendEmail_Load(null, null);
                            emailScreen.btnSend_Click(null, null);
                        }
                        #endregion

                    }
                }


            }
            catch
            {
            }
        }

        /// <summary>
        /// Same summing as getTotalMinsOnRoutingStage, but entries are matched by PRO_ID and stage
        /// number instead of routing row. The result therefore covers every booking on that stage,
        /// and any exception returns 0.
        /// </summary>
        public static double getTotalMinsOnProIDAndRoutingStage(Int32 pro_id, int stage)
        {
            try
            {
                ICollection<tblSFDCEntries> collection;

                collection = Session.DefaultSession.GetObjectsFromQuery<tblSFDCEntries>("select * from tblSFDCEntries WHERE PRO_ID = " + pro_id.ToString() + " AND Stage = " + stage.ToString() + " AND Start_Time IS NOT NULL AND (End_Time IS NOT NULL AND End_Time > '01/01/1901')");

                double total_minutes = 0;

                foreach (tblSFDCEntries entry in collection)
                {
                    TimeSpan span = entry.End_Time.Subtract(entry.Start_Time);

                    total_minutes = total_minutes + span.TotalMinutes;
                }

                return total_minutes;
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Like getTotalMinsOnProIDAndRoutingStage, but counts only entries flagged Rework = 1.
        /// </summary>
        public static double getTotalMinsOnProIDAndRoutingStageRW(Int32 pro_id, int stage)
        {
            try
            {
                ICollection<tblSFDCEntries> collection;

                collection = Session.DefaultSession.GetObjectsFromQuery<tblSFDCEntries>("select * from tblSFDCEntries WHERE Rework = 1 AND PRO_ID = " + pro_id.ToString() + " AND Stage = " + stage.ToString() + " AND Start_Time IS NOT NULL AND (End_Time IS NOT NULL AND End_Time > '01/01/1901')");

                double total_minutes = 0;

                foreach (tblSFDCEntries entry in collection)
                {
                    TimeSpan span = entry.End_Time.Subtract(entry.Start_Time);

                    total_minutes = total_minutes + span.TotalMinutes;
                }

                return total_minutes;
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Like getTotalMinsOnProIDAndRoutingStage, but counts only entries flagged Remake = 1.
        /// </summary>
        public static double getTotalMinsOnProIDAndRoutingStageRM(Int32 pro_id, int stage)
        {
            try
            {
                ICollection<tblSFDCEntries> collection;

                collection = Session.DefaultSession.GetObjectsFromQuery<tblSFDCEntries>("select * from tblSFDCEntries WHERE Remake = 1 AND PRO_ID = " + pro_id.ToString() + " AND Stage = " + stage.ToString() + " AND Start_Time IS NOT NULL AND (End_Time IS NOT NULL AND End_Time > '01/01/1901')");

                double total_minutes = 0;

                foreach (tblSFDCEntries entry in collection)
                {
                    TimeSpan span = entry.End_Time.Subtract(entry.Start_Time);

                    total_minutes = total_minutes + span.TotalMinutes;
                }

                return total_minutes;
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Adds the actual booked minutes of every routing row on a product by calling
        /// getTotalMinsOnRoutingStage once per row, so each row costs one extra query.
        /// </summary>
        public static double getTotalMinsOnProductRouting(Int32 product_key)
        {
            double totalTime = 0;

            XPCollection<tblProductRoutings> productRoutings = new XPCollection<tblProductRoutings>(new Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString });

            // Product_Key is compared as a quoted string even though an integer is passed in.
            productRoutings.CriteriaString = "Product_Key = '"+ product_key.ToString() +"'";

            using (productRoutings)
            {
                foreach (tblProductRoutings routing in productRoutings)
                {
                    totalTime = totalTime + getTotalMinsOnRoutingStage(routing.Routing_ID);
                }
            }

            return totalTime;
        }

        /// <summary>
        /// Adds the actual booked minutes of every routing row on one production order, one
        /// getTotalMinsOnRoutingStage query per row. A row whose query fails contributes 0.
        /// </summary>
        public static double getTotalMinsOnProID(Int32 pro_id)
        {
            double totalTime = 0;

            XPCollection<tblProductionOrderRoutingRoutings> productRoutings = new XPCollection<tblProductionOrderRoutingRoutings>(new Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString });

            productRoutings.CriteriaString = "PRO_ID = " + pro_id.ToString();

            using (productRoutings)
            {
                foreach (tblProductionOrderRoutingRoutings routing in productRoutings)
                {
                    totalTime = totalTime + getTotalMinsOnRoutingStage(routing.Routing_ID);
                }
            }

            return totalTime;
        }
        /// <summary>
        /// Estimated minutes left on an order: only stages not yet complete, with sub-orders left
        /// out.
        /// </summary>
        public static double getTotalMinsRemainingOnProID(Int32 pro_id)
        {
            return getTotalMinsOnPRORouting(pro_id, false, true);
        }
        /// <summary>
        /// Estimated minutes for a sales order line: for each routing row, Prog_Minutes +
        /// Set_Minutes + Run_Minutes × line Qty, with missing values counted as 0. For example, 30
        /// + 15 + 2 × 10 gives 65.
        /// </summary>
        public static double getTotalMinsOnSORouting(Int32 SOD_ID)
        {
            double totalTime = 0;

            Object result = new Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString }.ExecuteScalar("SELECT SUM((ISNULL(tblSalesOrderRoutingRoutings.Prog_Minutes,0) + ISNULL(tblSalesOrderRoutingRoutings.Set_Minutes,0)) + (ISNULL(tblSalesOrderRoutingRoutings.Run_Minutes,0) * ISNULL(tblSalesOrderDetails.Qty,0))) as total FROM tblSalesOrderRoutingRoutings INNER JOIN tblSalesOrderDetails ON tblSalesOrderDetails.Detail_ID = tblSalesOrderRoutingRoutings.SO_Detail_ID WHERE tblSalesOrderRoutingRoutings.SO_Detail_ID = " + SOD_ID.ToString());

            if (result != null)
            {
                totalTime = Convert.ToDouble(result);
            }


            return totalTime;
        }

        /// <summary>
        /// Same formula as getTotalMinsOnSORouting, but the caller's qty replaces the line's own
        /// Qty. The join to tblSalesOrderDetails then only limits rows to lines that exist.
        /// </summary>
        public static double getTotalMinsOnSORoutingWithSpecificQty(Int32 SOD_ID, double qty)
        {
            double totalTime = 0;

            Object result = new Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString }.ExecuteScalar("SELECT SUM((ISNULL(tblSalesOrderRoutingRoutings.Prog_Minutes,0) + ISNULL(tblSalesOrderRoutingRoutings.Set_Minutes,0)) + (ISNULL(tblSalesOrderRoutingRoutings.Run_Minutes,0) * " + qty.ToString() + ")) as total FROM tblSalesOrderRoutingRoutings INNER JOIN tblSalesOrderDetails ON tblSalesOrderDetails.Detail_ID = tblSalesOrderRoutingRoutings.SO_Detail_ID WHERE tblSalesOrderRoutingRoutings.SO_Detail_ID = " + SOD_ID.ToString());

            if (result != null)
            {
                totalTime = Convert.ToDouble(result);
            }


            return totalTime;
        }
        /// <summary>
        /// Estimated minutes for a production order, using the order's Man_Qty as the run quantity.
        /// remainingStagesOnly limits the sum to incomplete stages. Include_Sub_Levels adds,
        /// recursively, each order whose sub_PRO_ID is this order.
        /// </summary>
        public static double getTotalMinsOnPRORouting(Int32 PRO_ID, bool Include_Sub_Levels = false, bool remainingStagesOnly = false)
        {
            double totalTime = 0;
            // ISNULL treats a Stage_Complete left empty as not complete, so such stages count as
            // remaining.
            var extraSql = remainingStagesOnly ? " AND ISNULL(Stage_Complete, 0) = 0 " : "";

            Session session;
            // The session is disposed at the end of the block. Recursive calls each open their own
            // session while this one is still open.
            using (session = Factory.CreateNewSession())
            {
                Object result = session.ExecuteScalar("SELECT SUM((ISNULL(tblProductionOrderRoutingRoutings.Prog_Minutes,0) + ISNULL(tblProductionOrderRoutingRoutings.Set_Minutes,0)) + (ISNULL(tblProductionOrderRoutingRoutings.Run_Minutes,0) * ISNULL(tblProductionOrderHeaders.Man_Qty,0))) as total FROM tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID WHERE tblProductionOrderHeaders.PRO_ID = " + PRO_ID.ToString() + extraSql);

                if (result != null)
                {
                    totalTime = Convert.ToDouble(result);
                }

                if (Include_Sub_Levels)
                {
                    DataTable dt = new DataTable();

                    // Finds the child orders that point at this order through sub_PRO_ID.
                    CommonCode.Common.fillDataTable(dt, "SELECT PRO_ID FROM tblProductionOrderHeaders WHERE sub_PRO_ID = " + PRO_ID.ToString());

                    foreach (DataRow row in dt.Rows)
                    {
                        // Each child is summed with its own children in turn, so the total covers
                        // the whole chain below this order.
                        totalTime = totalTime + getTotalMinsOnPRORouting(Convert.ToInt32(row[0]), true);
                    }
                }
            }
            return totalTime;
        }

        /// <summary>
        /// Estimated minutes for a single routing row, using its order's Man_Qty. Returns -1 only
        /// when ExecuteScalar yields null, so callers can tell that case apart from a genuine 0.
        /// </summary>
        public static double getTotalMinsOnPRORoutingStage(int routingId)
        {
            Session session;
            using (session = Factory.CreateNewSession())
            {
                Object result = session.ExecuteScalar("SELECT SUM((ISNULL(tblProductionOrderRoutingRoutings.Prog_Minutes,0) + ISNULL(tblProductionOrderRoutingRoutings.Set_Minutes,0)) + (ISNULL(tblProductionOrderRoutingRoutings.Run_Minutes,0) * ISNULL(tblProductionOrderHeaders.Man_Qty,0))) as total FROM tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID WHERE tblProductionOrderRoutingRoutings.Routing_ID = " + routingId.ToString());

                if (result != null)
                {
                    return Convert.ToDouble(result);
                }
               
            }
            return -1;
        }

        /// <summary>
        /// Estimate for a whole production order using the caller's qty instead of Man_Qty.
        /// Alternative rows are not excluded here.
        /// </summary>
        public static double getTotalMinsOnPRORoutingWithSpecificQty(Int32 PRO_ID, double qty)
        {
            double totalTime = 0;

            Object result = new Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString }.ExecuteScalar("SELECT SUM((ISNULL(tblProductionOrderRoutingRoutings.Prog_Minutes,0) + ISNULL(tblProductionOrderRoutingRoutings.Set_Minutes,0)) + (ISNULL(tblProductionOrderRoutingRoutings.Run_Minutes,0) * " + qty.ToString() + ")) as total FROM tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID WHERE tblProductionOrderHeaders.PRO_ID = " + PRO_ID.ToString());

            if (result != null)
            {
                totalTime = Convert.ToDouble(result);
            }


            return totalTime;
        }
        /// <summary>
        /// Estimate for a whole order, leaving out alternative routing rows. In SQL a null
        /// Alternative fails "&lt;&gt; 1" too, so rows with no value set are also left out.
        /// </summary>
        public static double getTotalEstimatedMinsOnPROID(Int32 PRO_ID)
        {
            double totalTime = 0;

            Object result = new Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString }.ExecuteScalar("SELECT SUM((ISNULL(tblProductionOrderRoutingRoutings.Prog_Minutes,0) + ISNULL(tblProductionOrderRoutingRoutings.Set_Minutes,0)) + (ISNULL(tblProductionOrderRoutingRoutings.Run_Minutes,0) * ISNULL(tblProductionOrderHeaders.Man_Qty,0))) as total FROM tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID WHERE tblProductionOrderHeaders.PRO_ID = " + PRO_ID.ToString() + " AND Alternative <> 1");

            if (result != null)
            {
                totalTime = Convert.ToDouble(result);
            }


            return totalTime;
        }
        /// <summary>
        /// Estimate for a product master routing at a given quantity. Single quotes in the key are
        /// doubled before it goes into the SQL string literal, and a null key matches on an empty
        /// string. The filter column is Product_ID.
        /// </summary>
        public static double getTotalEstimatedMinsOnProductKey(string product_key, double qty)
        {
            double totalTime = 0;

            string safeProductKey = product_key == null ? "" : product_key.Replace("'", "''");

            Object result = new Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString }.ExecuteScalar("SELECT SUM((ISNULL(tblProductRoutings.Prog_Minutes,0) + ISNULL(tblProductRoutings.Set_Minutes,0)) + (ISNULL(tblProductRoutings.Run_Minutes,0) * " + qty.ToString() + ")) as total FROM tblProductRoutings WHERE tblProductRoutings.Product_ID = '" + safeProductKey + "' AND Alternative <> 1");

            if (result != null)
            {
                totalTime = Convert.ToDouble(result);
            }


            return totalTime;
        }

        /// <summary>
        /// The stage estimate that checkForStageOverrun compares against. It uses Man_Qty and
        /// leaves out alternative rows, including those whose Alternative is null.
        /// </summary>
        public static double getTotalEstimatedMinsOnPROIDAndStage(Int32 PRO_ID, int stage)
        {
            double totalTime = 0;

            Object result = new Session() { ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString }.ExecuteScalar("SELECT SUM((ISNULL(tblProductionOrderRoutingRoutings.Prog_Minutes,0) + ISNULL(tblProductionOrderRoutingRoutings.Set_Minutes,0)) + (ISNULL(tblProductionOrderRoutingRoutings.Run_Minutes,0) * ISNULL(tblProductionOrderHeaders.Man_Qty,0))) as total FROM tblProductionOrderRoutingRoutings INNER JOIN tblProductionOrderHeaders ON tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID WHERE tblProductionOrderHeaders.PRO_ID = " + PRO_ID.ToString() + " AND Stage = " + stage.ToString() + " AND Alternative <> 1");

            if (result != null)
            {
                totalTime = Convert.ToDouble(result);
            }


            return totalTime;
        }
        /// <summary>
        /// Returns clocked hours: DATEDIFF in minutes, divided by 60, so 450 minutes gives 7.5.
        /// Both dates are inclusive whole days, because the upper bound is midnight after toDate.
        /// Visitor clockings are excluded. GROUP BY gives no row when nothing matches, and that
        /// case returns 0.
        /// </summary>
        public static double getRoundedClockedTime(int personnel, DateTime fromDate, DateTime toDate)
        {
            Object result = Session.DefaultSession.ExecuteScalar("SELECT SUM(DATEDIFF(n,Rounded_In_Time,Rounded_Out_Time)) as Duration FROM tblClockings WHERE Rounded_In_Time IS NOT NULL AND Rounded_Out_Time IS NOT NULL AND Personnel_ID = " + personnel.ToString() + " AND ISNULL(Visitor,0) = 0 AND Rounded_In_Time >= '" + fromDate.ToString("yyyyMMdd") + "' AND Rounded_In_Time < '" + toDate.AddDays(1).ToString("yyyyMMdd") + "' GROUP BY Personnel_ID");

            if (result != null)
            {
                return Convert.ToDouble(result) / 60;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns true when a day's clocked hours and booked hours differ at all. The doubles are
        /// compared exactly, so 8.0 against 8.0 is a match but a one-second difference is a
        /// mismatch.
        /// </summary>
        public static Boolean checkDaysClockingsVsSFDCEntriesForMismatch(Int32 user_id, DateTime date)
        {
            double clockingTime = loadTADetails(user_id, date);

            double SFDCtime = loadUserHistory(user_id, date);

            if (clockingTime == SFDCtime)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clocked hours for one day, computed from rounded times in seconds divided by 3600. The
        /// window uses Clocked_In_Time and includes a clock-in exactly at the following midnight.
        /// </summary>
        public static Double loadTADetails(Int32 userID, DateTime date)
        {

            Object result = Session.DefaultSession.ExecuteScalar("SELECT SUM(DATEDIFF(ss,Rounded_In_Time,Rounded_Out_Time)) as Duration FROM tblClockings WHERE Rounded_In_Time IS NOT NULL AND Rounded_Out_Time IS NOT NULL AND Personnel_ID = " + userID.ToString() + " AND ISNULL(Visitor,0) = 0  AND ISNULL(Visitor,0) = 0 AND Clocked_In_Time >= '" + date.ToString("yyyyMMdd") + "' AND Clocked_In_Time <= '" + date.AddDays(1).ToString("yyyyMMdd") + "' GROUP BY Personnel_ID");

            if (result != null)
            {
                return (Convert.ToDouble(result) / 60 / 60) ;
            }

            return 0;
        }

        /// <summary>
        /// Booked hours for one day, selected by Booking_Date rather than by start time; 27000
        /// seconds gives 7.5. With excludeSecondMC set, entries flagged Lights_Out or Second_MC are
        /// left out as well.
        /// </summary>
        public static Double loadUserHistory(Int32 userID, DateTime date, Boolean excludeSecondMC = false)
        {
            if (!excludeSecondMC)
            {
                Object result = Session.DefaultSession.ExecuteScalar("SELECT SUM(DATEDIFF(ss,Start_Time,End_Time)) as Duration FROM tblSFDCEntries WHERE End_Time IS NOT NULL AND End_Time > '01/01/1900' AND Entered_By=" + userID.ToString() + " AND Booking_Date >= '" + date.ToString("yyyyMMdd") + "' AND Booking_Date < '" + date.AddDays(1).ToString("yyyyMMdd") + "' GROUP BY Entered_By");

                if (result != null)
                {
                    return Convert.ToDouble(result) / 60 / 60; 
                }
            }
            else
            {
                Object result = Session.DefaultSession.ExecuteScalar("SELECT SUM(DATEDIFF(ss,Start_Time,End_Time)) as Duration FROM tblSFDCEntries WHERE ISNULL(Lights_Out,0) = 0 AND ISNULL(Second_MC,0) = 0 AND End_Time IS NOT NULL AND End_Time > '01/01/1900' AND Entered_By=" + userID.ToString() + " AND Booking_Date >= '" + date.ToString("yyyyMMdd") + "' AND Booking_Date < '" + date.AddDays(1).ToString("yyyyMMdd") + "' GROUP BY Entered_By");

                if (result != null)
                {
                    return Convert.ToDouble(result) / 60 / 60; 
                }
            }

            // Reached when no entries match, because the grouped query then returns no row.
            return 0;
        }

    }
}
