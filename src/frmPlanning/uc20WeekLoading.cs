/*
 * Builds a table of work-centre loading across 21 weekly buckets, plus Arrears and No Date
 * columns, and shows it in a read-only grid. The buckets start on the Saturday on or before a
 * chosen date. loadGrid drives the whole process. loadWeeksInfo fills dtWeeks with the bucket
 * start dates. Each open routing stage for a work centre is then turned into remaining hours and
 * dropped into a bucket, and plotExtraTimeToOtherColumns spills hours that overflow a week's
 * capacity into later weeks. calcTotals writes row totals and footer sums and removes centres with
 * nothing loaded, and the binding handler shades overloaded weeks. dtRecords and dtWeeks are
 * shared state reused on every reload, and the double-click handler reads dtWeeks to turn a
 * clicked column into a date range for the detail popup.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORNEREN.Common_Code;
using NORNEREN.CommonCode;
using DevExpress.Xpo;

namespace NORNEREN.frmPlanning
{
    public partial class uc20WeekLoading : UserControl
    {
        /// <summary>
        /// Holds one row per work centre and is bound to the grid once filled. Its column names
        /// must equal the grid columns' DataPropertyName values, because the grid does not generate
        /// its own columns. It is cleared and refilled on every loadGrid call.
        /// </summary>
        System.Data.DataTable dtRecords = new System.Data.DataTable();

        /// <summary>
        /// Holds the 21 bucket rows, each with its week number 1 to 21 and its StartDate.
        /// loadWeeksInfo rebuilds it on every load, and both the placement loop and the
        /// double-click handler read it.
        /// </summary>
        System.Data.DataTable dtWeeks = new System.Data.DataTable();

        /// <summary>
        /// The day the buckets begin on. loadWeeksInfo resets it on each load, and it is passed to
        /// LeftInTheWeek when working out how much of a stage's first week is still available.
        /// </summary>
        DayOfWeek weekStartsOn = DayOfWeek.Saturday;
        /// <summary>
        /// Working days per week, replaced from the session on each load. It feeds both the Day
        /// Capacity column and the left-in-the-week calculation.
        /// </summary>
        double daysPerWeek = LoadingCapacity.DefaultDaysPerWeek;

        public uc20WeekLoading()
        {
            InitializeComponent();

            // WorkCentre is added without a type, so it holds strings. Every other column is a
            // double and starts as DBNull in a new row. That is why values are later read with
            // TryParse over ToString: DBNull gives an empty string, which fails to parse and
            // leaves 0.
            dtRecords.Columns.Add("WorkCentre");
            dtRecords.Columns.Add("Weekly_Capacity", typeof(double));
            dtRecords.Columns.Add("Previous", typeof(double));
            dtRecords.Columns.Add("Week1", typeof(double));
            dtRecords.Columns.Add("Week2", typeof(double));
            dtRecords.Columns.Add("Week3", typeof(double));
            dtRecords.Columns.Add("Week4", typeof(double));
            dtRecords.Columns.Add("Week5", typeof(double));
            dtRecords.Columns.Add("Week6", typeof(double));
            dtRecords.Columns.Add("Week7", typeof(double));
            dtRecords.Columns.Add("Week8", typeof(double));
            dtRecords.Columns.Add("Week9", typeof(double));
            dtRecords.Columns.Add("Week10", typeof(double));
            dtRecords.Columns.Add("Week11", typeof(double));
            dtRecords.Columns.Add("Week12", typeof(double));
            dtRecords.Columns.Add("Week13", typeof(double));
            dtRecords.Columns.Add("Week14", typeof(double));
            dtRecords.Columns.Add("Week15", typeof(double));
            dtRecords.Columns.Add("Week16", typeof(double));
            dtRecords.Columns.Add("Week17", typeof(double));
            dtRecords.Columns.Add("Week18", typeof(double));
            dtRecords.Columns.Add("Week19", typeof(double));
            dtRecords.Columns.Add("Week20", typeof(double));
            dtRecords.Columns.Add("Week21", typeof(double));
            dtRecords.Columns.Add("NoDate", typeof(double));
            dtRecords.Columns.Add("Total", typeof(double));
            dtRecords.Columns.Add("Day_Capacity", typeof(double));

            // StartDate values are midnight dates, so the comparisons against them use .Date on
            // both sides.
            dtWeeks.Columns.Add("Week", typeof(int));
            dtWeeks.Columns.Add("StartDate", typeof(DateTime));

            // Without this setting the grid would add its own column for every dtRecords column
            // beside the designer ones. With it, only designer columns with a matching
            // DataPropertyName show data.
            dgvRecords.AutoGenerateColumns= false;
        }

       

        private void uc20WeekLoading_Load(object sender, EventArgs e)
        {
            // The first load uses the current time. loadWeeksInfo drops the time part, so the time
            // of day has no effect on the bucket dates.
            loadGrid(System.DateTime.Now);
        }

        private void loadWeeksInfo(DateTime endDate)
        {
            // Clearing first keeps exactly 21 rows however many times the grid reloads.
            dtWeeks.Rows.Clear();

            // Steps back one day at a time to the Saturday on or before the given date, and a
            // Saturday input stays as it is. Example: a Wednesday steps back 4 days, so week 1
            // starts that Saturday, week 2 starts 7 days later, and week 21 starts 140 days after
            // week 1.
            while (endDate.DayOfWeek.ToString() != "Saturday")
            {
                endDate = endDate.AddDays(-1);
            }

            // Once the loop ends this is always Saturday, which keeps the field in step with the
            // bucket starts used by LeftInTheWeek.
            weekStartsOn= endDate.DayOfWeek;

            for (int i = 0; i < 21; i++)
            {
                System.Data.DataRow newRow = dtWeeks.NewRow();
                newRow["Week"] = (i + 1);
                // .Date drops the time part of the input, so every StartDate is a midnight value
                // exactly 7 days after the one before.
                newRow["StartDate"] = endDate.Date.AddDays(i * 7);

                dtWeeks.Rows.Add(newRow);
            }
        }

        private void plotRemaindertoNextColumn(int week, double remainingValue)
        {

        }

        private void loadGrid(DateTime date)
        {
            // Reuses the Date caption as a progress line and hides the picker so the date cannot
            // change mid-load. DoEvents lets the new text paint before the long synchronous load
            // begins.
            label1.Text = "Loading Records, Please Wait...";
            dtpDate.Visible = false;
            Application.DoEvents();

            // The buckets must exist before placement, since every dated routing stage is matched
            // against dtWeeks.
            loadWeeksInfo(date);

            daysPerWeek = LoadingCapacity.DaysPerWeek(Session.DefaultSession);

            // Earlier rows are dropped so that a reload does not add to the previous figures.
            dtRecords.Rows.Clear();
           
            System.Data.DataTable dtWorkCentres = new System.Data.DataTable();
            try
            {
                Common.fillDataTable(dtWorkCentres, "SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription', Max_Capacity_Hours_Per_Machine_Per_Week, " +
                                                    "Capacity, (Max_Capacity_Hours_Per_Machine_Per_Week * Capacity) as  Weekly_Capacity " +
                                                    "FROM tblWorkCentres ORDER BY Sort_Code ASC");
            }
            catch (Exception er)
            {
                // On failure the message is shown and loading carries on with an empty work-centre
                // table, so the grid ends up with no rows.
                MessageBox.Show("Can't load routing Work Centres!" + Environment.NewLine + er.Message);
            }

            // The grid is detached while rows are added, so it is bound only once, to the finished
            // table further down.
            dgvRecords.DataSource = null;

            int count = 1;
            foreach (System.Data.DataRow workCentreRow in dtWorkCentres.Rows)
            {
                System.Data.DataRow newRow = dtRecords.NewRow();

                newRow["WorkCentre"] = workCentreRow["WC_Code"];
                newRow["Weekly_Capacity"] = workCentreRow["Weekly_Capacity"] == DBNull.Value ? 0.0 : workCentreRow["Weekly_Capacity"];

                // Derived from the weekly figure by LoadingCapacity.PerDay using the session's
                // days per week, then rounded to 2 places to match the N2 display.
                newRow["Day_Capacity"] = Math.Round(LoadingCapacity.PerDay(Convert.ToDouble(newRow["Weekly_Capacity"]), daysPerWeek), 2);
        
                System.Data.DataTable dtRoutings = new System.Data.DataTable();
                // Routings are queried only in MSSQL mode. Otherwise dtRoutings stays empty, the
                // centre row gets no load, its Total ends at 0, and calcTotals removes it.
                if (frmShell.SQL_Mode == "MSSQL")
                {
                    // Selects the open, non-alternative routing stages on this work centre whose
                    // order is not on hold, cancelled or complete and has a PRO_ID above 200.
                    // Single quotes in the code are doubled so the value stays inside the SQL
                    // string literal.
                    Common.fillDataTable(dtRoutings, "select tblProductionOrderRoutingRoutings.*, tblProductionOrderHeaders.Man_Qty " +
                                                        "FROM tblProductionOrderRoutingRoutings " +
                                                        "INNEr JOIN tblProductionOrderHeaders ON tblProductionOrderRoutingRoutings.PRO_ID = tblProductionOrderHeaders.PRO_ID " +
                                                        "WHERE ISNULL(tblProductionOrderHeaders.On_Hold,0) = 0 AND ISNULL(tblProductionOrderHeaders.Cancelled,0) = 0 " +
                                                            "AND (tblProductionOrderHeaders.Complete IS NULL OR tblProductionOrderHeaders.Complete = 0) AND " +
                                                            " (tblProductionOrderRoutingRoutings.Stage_Complete IS NULL OR tblProductionOrderRoutingRoutings.Stage_Complete = 0) " +
                                                            "AND (Alternative = 0 OR Alternative IS NULL) " +
                                                                "AND tblProductionOrderRoutingRoutings.PRO_ID > 200 " +
                                                                "AND  Work_Center_ID = '" + workCentreRow["WC_Code"].ToString().Replace("'", "''") + "'");
                }

                foreach (System.Data.DataRow RoutingsRow in dtRoutings.Rows)
                {
                                    
                    // A DBNull start date turns into an empty string, so stages without a date go
                    // to the No Date branch.
                    if (RoutingsRow["Last_Calc_Start_Date"].ToString() != "")
                    {
                        DateTime desiredStartDate = Convert.ToDateTime(RoutingsRow["Last_Calc_Start_Date"].ToString());

                        // Walks the buckets in order and stops at the first one that starts after
                        // the stage's date; the stage begins in the bucket before that one.
                        // Example: weeks start on Saturday S. A date of S+9 passes week 1 (S) and
                        // week 2 (S+7) and stops at week 3 (S+14), giving week 2. A date of
                        // exactly S+7 also lands in week 2, because the test is strict.
                        foreach (System.Data.DataRow weekRow in dtWeeks.Rows)
                        {
                            if (desiredStartDate.Date < ((DateTime)weekRow["StartDate"]).Date)
                            {
                                //ARREARS
                                if ((int)weekRow["Week"] == 1)
                                {
                                    // Stopping at week 1 means the date falls before the first
                                    // bucket, so the stage counts as arrears.
                                    double manQty = Convert.ToDouble(RoutingsRow["Man_Qty"]);
                                    double runMinutes = Convert.ToDouble(RoutingsRow["Run_Minutes"]);
                                    double setMinutes = Convert.ToDouble(RoutingsRow["Set_Minutes"]);
                                    double progMinutes = Convert.ToDouble(RoutingsRow["Prog_Minutes"]);

                                // Remaining minutes are programming plus setup plus run time per
                                // unit times the order quantity, less the minutes already booked
                                // on this stage. Example: 30 + 60 + 5 × 100 = 590 minutes, less
                                // 110 booked, gives 480 minutes, or 8 hours. If more is booked
                                // than planned the figure is negative and is added as it is.
                                double hoursToCalc = (progMinutes + setMinutes + (runMinutes * manQty)) - TimeEngine.getTotalMinsOnRoutingStage(Convert.ToInt32(RoutingsRow["Routing_ID"]));

                                     double currentArrearsValue = 0;

                                    double.TryParse(newRow["Previous"].ToString(), out currentArrearsValue);

                                    // The arrears hours go into Previous and are also spread from
                                    // week 1 onward just below. calcTotals keeps Previous out of
                                    // the row Total, so these hours are counted once.
                                    newRow["Previous"] = currentArrearsValue + Math.Round(hoursToCalc/ 60, 2);

                                    // Passing week 0 makes the first spilled share land in week 1.
                                    plotExtraTimeToOtherColumns(hoursToCalc / 60, 0, dtWeeks, newRow);
                                }
                                else
                                {
                                    double manQty = Convert.ToDouble(RoutingsRow["Man_Qty"]);
                                    double runMinutes = Convert.ToDouble(RoutingsRow["Run_Minutes"]);
                                    double setMinutes = Convert.ToDouble(RoutingsRow["Set_Minutes"]);
                                    double progMinutes = Convert.ToDouble(RoutingsRow["Prog_Minutes"]);

                                    double totalToComplete = (progMinutes + setMinutes + (runMinutes * manQty)) - TimeEngine.getTotalMinsOnRoutingStage(Convert.ToInt32(RoutingsRow["Routing_ID"]));

                                    // The bucket the stage starts in is the one before the bucket
                                    // that stopped the loop.
                                    int wkNum = (int)weekRow["Week"] - 1;

                                    double currentValue = 0;

                                    double.TryParse(newRow["Week" + wkNum.ToString()].ToString(), out currentValue);

                                    // Capacity left in the start week comes from the weekly
                                    // capacity, the days per week, and where the stage's start day
                                    // falls after weekStartsOn. Hours that earlier stages already
                                    // put into this week are not taken off this figure.
                                    double hoursLeftInTheWeek = LoadingCapacity.LeftInTheWeek(Convert.ToDouble(newRow["Weekly_Capacity"]), daysPerWeek, weekStartsOn, desiredStartDate.DayOfWeek);

                                    //If job will exceed available capacity in the week the work centre is scheduled to start the job
                                    if ((hoursLeftInTheWeek - totalToComplete/60) < 0)
                                    {
                                        // Example: 30 hours of work with 16 hours left in the week
                                        // puts 16 hours here and passes the other 14 to the
                                        // following weeks.
                                        newRow["Week" + wkNum.ToString()] = currentValue + Math.Round(hoursLeftInTheWeek, 2);

                                        plotExtraTimeToOtherColumns((totalToComplete/60 - hoursLeftInTheWeek), wkNum, dtWeeks, newRow);
                                    }
                                    else
                                    {
                                        // The whole stage fits, so all its hours stay in the start
                                        // week. A job exactly equal to the hours left also takes
                                        // this branch.
                                        newRow["Week" + wkNum.ToString()] = currentValue + Math.Round((totalToComplete/60), 2);
                                    }
                                }
                                // Leaves the bucket loop once the stage has been placed, so each
                                // stage lands in one starting bucket only.
                                break;
                            }
                            else
                                if ((int)weekRow["Week"] == 21)
                                {
                                // Reached only when no bucket starts after the date, meaning the
                                // date is on or after week 21's start. The whole stage then goes
                                // into the Week 21+ bucket with no capacity split.
                                double manQty = Convert.ToDouble(RoutingsRow["Man_Qty"]);
                                double runMinutes = Convert.ToDouble(RoutingsRow["Run_Minutes"]);
                                double setMinutes = Convert.ToDouble(RoutingsRow["Set_Minutes"]);
                                double progMinutes = Convert.ToDouble(RoutingsRow["Prog_Minutes"]);

                                double totalToComplete = (progMinutes + setMinutes + (runMinutes * manQty)) - TimeEngine.getTotalMinsOnRoutingStage(Convert.ToInt32(RoutingsRow["Routing_ID"]));

                                double currentValue = 0;

                                    double.TryParse(newRow["Week21"].ToString(), out currentValue);

                                    newRow["Week21"] = currentValue + Math.Round((totalToComplete/60), 2);

                                    break;
                                }
                        }
                    }
                    else
                    {
                        //No Date

                        double manQty =Convert.ToDouble(RoutingsRow["Man_Qty"]);
                        double runMinutes = Convert.ToDouble(RoutingsRow["Run_Minutes"]);
                        double setMinutes = Convert.ToDouble(RoutingsRow["Set_Minutes"]);
                        double progMinutes =Convert.ToDouble(RoutingsRow["Prog_Minutes"]);

                        // Undated stages are not spread over the weeks. Their hours go only into
                        // NoDate, which calcTotals includes in the row Total.
                        double totalToComplete = (progMinutes + setMinutes + (runMinutes * manQty)) - TimeEngine.getTotalMinsOnRoutingStage(Convert.ToInt32(RoutingsRow["Routing_ID"]));

                        double currentValue = 0;

                        double.TryParse(newRow["NoDate"].ToString(), out currentValue);

                        newRow["NoDate"] = currentValue + Math.Round(totalToComplete/60, 2);
                    }
                }
               
                // Every work centre gets a row here, even one with no load; calcTotals removes the
                // empty ones afterwards.
                dtRecords.Rows.Add(newRow);

                // Shows progress as rows done out of the total number of work centres, such as
                // 3/12.
                label1.Text = "Loading Records, Please Wait... " + count.ToString() + "/" + dtWorkCentres.Rows.Count.ToString();
                count++;
            }            

            // Binding happens only after all rows are built. calcTotals then writes Total into the
            // bound rows and removes empty ones, and the grid shows these changes through the
            // binding.
            dgvRecords.DataSource = dtRecords;

            calcTotals();

            // Restores the picker and its caption that were hidden or overwritten at the start of
            // the load.
            dtpDate.Visible = true;

            label1.Text = "Date";

        }

        /// <summary>
        /// Spreads hours that did not fit into the weeks after currentWeek. Each week gets at most
        /// one full weekly capacity, and the method calls itself with the rest, so it recurses at
        /// most 21 deep. Example with capacity 40 and 95 hours from week 0: week 1 gets 40, week 2
        /// gets 40, week 3 gets 15. Each check uses the full capacity, not the room left after
        /// earlier stages.
        /// </summary>
        private void plotExtraTimeToOtherColumns(double hoursRemaining, int currentWeek, System.Data.DataTable weeks, System.Data.DataRow newRow)
        {
            currentWeek = currentWeek + 1;

            // Weeks 1 to 20 each take a capped share. Past week 20, whatever remains goes into
            // Week21 in one piece, without rounding.
            if (currentWeek < 21) 
            {
                double weeklyCap = Convert.ToDouble(newRow["Weekly_Capacity"]);

                double currentWeekValue = 0;

                double.TryParse(newRow["Week" + currentWeek].ToString(), out currentWeekValue);

                // Only hours strictly above capacity spill on; a remainder equal to capacity stays
                // whole in this week. With a capacity of 0 and positive hours, each week gets 0
                // and everything ends up in Week21.
                if ((weeklyCap - hoursRemaining) < 0 )
                {
                    newRow["Week" + currentWeek] = currentWeekValue + Math.Round(weeklyCap, 2);

                    plotExtraTimeToOtherColumns(hoursRemaining - weeklyCap, currentWeek, dtWeeks, newRow);
                }
                else
                {
                    newRow["Week" + currentWeek] = currentWeekValue + Math.Round(hoursRemaining, 2);
                }
            }
            else
            {
                double currentWeekValue = 0;

                double.TryParse(newRow["Week21"].ToString(), out currentWeekValue);

                newRow["Week21"] = currentWeekValue + hoursRemaining;
            }
        }

        /// <summary>
        /// Sums each week column and the arrears column over all rows into the footer boxes, writes
        /// each row's Total, and then drops rows whose Total is zero. It must run after dtRecords
        /// is filled and bound.
        /// </summary>
        private void calcTotals()
        {
            double week1_Total = 0;
            double week2_Total = 0;
            double week3_Total = 0;
            double week4_Total = 0;
            double week5_Total = 0;
            double week6_Total = 0;
            double week7_Total = 0;
            double week8_Total = 0;
            double week9_Total = 0;
            double week10_Total = 0;
            double week11_Total = 0;
            double week12_Total = 0;
            double week13_Total = 0;
            double week14_Total = 0;
            double week15_Total = 0;
            double week16_Total = 0;
            double week17_Total = 0;
            double week18_Total = 0;
            double week19_Total = 0;
            double week20_Total = 0;
            double week21_Total = 0;
            double prev_Total = 0;
            double noDateTotal = 0;

            double total_Total = 0;

            foreach (System.Data.DataRow row in dtRecords.Rows)
            {
                double rowTotal = 0;

                // On DBNull cells (empty strings) TryParse fails and leaves 0, so unloaded weeks
                // add nothing to either the column or the row total.
                double gridValue = 0;

                //Week 1
                if (double.TryParse(row["Week1"].ToString(), out gridValue))
                {
                    week1_Total += gridValue;
                    rowTotal += gridValue;
                }

                gridValue = 0;
                //Week 2
                if (double.TryParse(row["Week2"].ToString(), out gridValue))
                {
                    week2_Total += gridValue;
                    rowTotal += gridValue;
                }

                gridValue = 0;
                //Week 3
                if (double.TryParse(row["Week3"].ToString(), out gridValue))
                {
                    week3_Total += gridValue;
                    rowTotal += gridValue;
                }

                gridValue = 0;
                //Week 4
                if (double.TryParse(row["Week4"].ToString(), out gridValue))
                {
                    week4_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 5
                if (double.TryParse(row["Week5"].ToString(), out gridValue))
                {
                    week5_Total += gridValue;
                    rowTotal += gridValue;
                }

                gridValue = 0;
                //Week 6
                if (double.TryParse(row["Week6"].ToString(), out gridValue))
                {
                    week6_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 7
                if (double.TryParse(row["Week7"].ToString(), out gridValue))
                {
                    week7_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 8
                if (double.TryParse(row["Week8"].ToString(), out gridValue))
                {
                    week8_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 9
                if (double.TryParse(row["Week9"].ToString(), out gridValue))
                {
                    week9_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 10
                if (double.TryParse(row["Week10"].ToString(), out gridValue))
                {
                    week10_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 11
                if (double.TryParse(row["Week11"].ToString(), out gridValue))
                {
                    week11_Total += gridValue;
                    rowTotal += gridValue;
                }

                gridValue = 0;
                //Week 12
                if (double.TryParse(row["Week12"].ToString(), out gridValue))
                {
                    week12_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 13
                if (double.TryParse(row["Week13"].ToString(), out gridValue))
                {
                    week13_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 14
                if (double.TryParse(row["Week14"].ToString(), out gridValue))
                {
                    week14_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 15
                if (double.TryParse(row["Week15"].ToString(), out gridValue))
                {
                    week15_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 16
                if (double.TryParse(row["Week16"].ToString(), out gridValue))
                {
                    week16_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 17
                if (double.TryParse(row["Week17"].ToString(), out gridValue))
                {
                    week17_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 18
                if (double.TryParse(row["Week18"].ToString(), out gridValue))
                {
                    week18_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 19
                if (double.TryParse(row["Week19"].ToString(), out gridValue))
                {
                    week19_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 20
                if (double.TryParse(row["Week20"].ToString(), out gridValue))
                {
                    week20_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Week 21
                if (double.TryParse(row["Week21"].ToString(), out gridValue))
                {
                    week21_Total += gridValue;
                    rowTotal += gridValue;
                }
                gridValue = 0;
                //Prev
                if (double.TryParse(row["Previous"].ToString(), out gridValue))
                {
                    // Arrears are summed for the footer but kept out of rowTotal, because the same
                    // hours were already spread into the week columns.
                    prev_Total += gridValue;
                }

                gridValue = 0;
                //No Date
                if (double.TryParse(row["NoDate"].ToString(), out gridValue))
                {
                    noDateTotal += gridValue;
                    // Undated hours count toward the row Total, because they appear in no week
                    // column.
                    rowTotal += gridValue;
                }


                // The stored Total is rounded for display, while the unrounded rowTotal feeds the
                // grand total.
                row["Total"] = Math.Round(rowTotal, 2);

                total_Total += rowTotal;
            }

            // The grand total is the sum of the row totals, so it likewise includes No Date and
            // leaves out arrears.
            txtTotal.Text = total_Total.ToString("N2");

            txtPrevious.Text = prev_Total.ToString("N2");
            txtWeek1.Text = week1_Total.ToString("N2");
            txtWeek2.Text = week2_Total.ToString("N2");
            txtWeek3.Text = week3_Total.ToString("N2");
            txtWeek4.Text = week4_Total.ToString("N2");
            txtWeek5.Text = week5_Total.ToString("N2");
            txtWeek6.Text = week6_Total.ToString("N2");
            txtWeek7.Text = week7_Total.ToString("N2");
            txtWeek8.Text = week8_Total.ToString("N2");
            txtWeek9.Text = week9_Total.ToString("N2");
            txtWeek10.Text = week10_Total.ToString("N2");
            txtWeek11.Text = week11_Total.ToString("N2");
            txtWeek12.Text = week12_Total.ToString("N2");
            txtWeek13.Text = week13_Total.ToString("N2");
            txtWeek14.Text = week14_Total.ToString("N2");
            txtWeek15.Text = week15_Total.ToString("N2");
            txtWeek16.Text = week16_Total.ToString("N2");
            txtWeek17.Text = week17_Total.ToString("N2");
            txtWeek18.Text = week18_Total.ToString("N2");
            txtWeek19.Text = week19_Total.ToString("N2");
            txtWeek20.Text = week20_Total.ToString("N2");
            txtWeek21.Text = week21_Total.ToString("N2");

            //Remove all empty workcentres
            System.Data.DataTable dtRecordsCopy = dtRecords.Copy();
            // Walks backwards so that RemoveAt does not shift indices that are still to be
            // checked. The copy has the same rows in the same order, so index i points at the same
            // row in both tables. Total is set for every row above, so the cast unboxes a double.
            // The footer sums were already computed, so removed rows still count in them.
            for (int i = dtRecords.Rows.Count - 1; i >= 0; i--)
            {
                if ((double)dtRecordsCopy.Rows[i]["Total"] == 0)
                {
                    dtRecords.Rows.RemoveAt(i);
                }
            }

            dtRecordsCopy.Dispose();
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // Rebuilds everything for the picked date. loadGrid does not change the picker's
            // value, so this handler is not fired again by the reload.
            loadGrid(dtpDate.Value.Date);
        }

        private void dgvRecords_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint of the grid, handing each week, arrears and total column
            // together with its footer box to the shared helper. The footer boxes are created
            // hidden, and this is the only place in the control that passes them on after that.
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Previous, txtPrevious);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_1, txtWeek1);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_2, txtWeek2);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_3, txtWeek3);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_4, txtWeek4);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_5, txtWeek5);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_6, txtWeek6);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_7, txtWeek7);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_8, txtWeek8);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_9, txtWeek9);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_10, txtWeek10);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_11, txtWeek11);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_12, txtWeek12);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_13, txtWeek13);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_14, txtWeek14);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_15, txtWeek15);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_16, txtWeek16);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_17, txtWeek17);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_18, txtWeek18);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_19, txtWeek19);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week_20, txtWeek20);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Week21, txtWeek21);
            Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvRecords, Total, txtTotal);
        }

        /// <summary>
        /// Opens the detail popup for the chosen centre and week. Grid column names "Week_N" and
        /// "WeekN" reduce to N for the dtWeeks lookup. Names that do not reduce to a valid week number either
        /// match nothing or make Select throw, and both cases use the arrears range instead.
        /// </summary>
        private void dgvRecords_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header-row clicks and the Total and Work Centre columns. The other non-week
            // columns fall through to the arrears branch described in the summary above.
            if (e.RowIndex >= 0 && e.ColumnIndex != dgvRecords.Columns["Total"].Index && e.ColumnIndex != dgvRecords.Columns["Work_Centre"].Index)
            {
                // Example: the name Week_7 reduces to 7 and the name Week21 reduces to 21.
                string weekNumber = dgvRecords.Columns[e.ColumnIndex].Name.Replace("Week_", "").Replace("Week", "");

                double cellValue = 0;
                double.TryParse(dgvRecords.CurrentCell.Value.ToString(), out cellValue);

                System.Data.DataRow[] weeks;
                try
                {
                    // Builds a DataTable filter expression on dtWeeks' integer Week column.
                    weeks = dtWeeks.Select("Week = " + weekNumber);
                }
                catch
                {
                    weeks = new System.Data.DataRow[0];
                }

                if (weeks.Length > 0)
                {
                        // The detail range is the week's start date plus 7 days, and for the
                        // "Week 21+" bucket everything from its start date on. The clicked
                        // cell's value is passed as a number, and an empty cell counts as zero.
                        frm20WeekLoadingDetailPopup addForm = new frm20WeekLoadingDetailPopup(Convert.ToDateTime(weeks[0]["StartDate"]), (int)weeks[0]["Week"] == 21 ? DateTime.MaxValue.Date : Convert.ToDateTime(weeks[0]["StartDate"]).AddDays(7), dgvRecords.CurrentRow.Cells["Work_Centre"].Value.ToString(), cellValue);

                        // The popup joins the MDI container of the form hosting this control, so
                        // ParentForm must be set when a cell is double-clicked.
                        addForm.MdiParent = this.ParentForm.MdiParent;

                        // The caption names the work centre and the number taken from the column
                        // name, such as "Week 21" for the Week 21+ column.
                        addForm.Text = "Planning - Production Orders - 20 Week Loading Detail - " + dgvRecords.CurrentRow.Cells["Work_Centre"].Value.ToString() + " - Week " + weekNumber.ToString();

                        addForm.Show();
                }
                else
                {
                        try
                        {
                            // Once a load has run, dtWeeks has 21 rows, so weeks[0] is week 1. The
                            // range then runs from the fixed early date in the code up to week 1's
                            // start, the same cutoff the placement loop uses for arrears.
                            weeks = dtWeeks.Select("Week = 1");
                        }
                        catch
                        {
                            weeks = new System.Data.DataRow[0];
                        }

                        frm20WeekLoadingDetailPopup addForm = new frm20WeekLoadingDetailPopup(new DateTime(1900, 1, 1), Convert.ToDateTime(weeks[0]["StartDate"]), dgvRecords.CurrentRow.Cells["Work_Centre"].Value.ToString(), cellValue);

                        addForm.MdiParent = this.ParentForm.MdiParent;

                        addForm.Show();
                }
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void dgvRecords_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {

        }

        private void dgvRecords_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Shades any week cell whose hours are strictly above the row's weekly capacity with
            // the shell's color10. Arrears and No Date are never shaded, and Week 21+ is compared
            // against a single week's capacity.
            foreach (System.Windows.Forms.DataGridViewRow row in dgvRecords.Rows)
            {
                double weeklyCap = 0;
                double week1 = 0;
                double week2 = 0;
                double week3 = 0;
                double week4 = 0;
                double week5 = 0;
                double week6 = 0;
                double week7 = 0;
                double week8 = 0;
                double week9 = 0;
                double week10 = 0;
                double week11 = 0;
                double week12 = 0;
                double week13 = 0;
                double week14 = 0;
                double week15 = 0;
                double week16 = 0;
                double week17 = 0;
                double week18 = 0;
                double week19 = 0;
                double week20 = 0;
                double week21 = 0;

                // When a cell is DBNull (an empty string) TryParse fails and sets its out value to
                // 0, so such a week is never shaded. The doubles are formatted and parsed in the
                // same current culture.
                double.TryParse(row.Cells[Weekly_Capacity.Name].Value.ToString(), out weeklyCap);
                double.TryParse(row.Cells[Week_1.Name].Value.ToString(), out week1);
                double.TryParse(row.Cells[Week_2.Name].Value.ToString(), out week2);
                double.TryParse(row.Cells[Week_3.Name].Value.ToString(), out week3);
                double.TryParse(row.Cells[Week_4.Name].Value.ToString(), out week4);
                double.TryParse(row.Cells[Week_5.Name].Value.ToString(), out week5);
                double.TryParse(row.Cells[Week_6.Name].Value.ToString(), out week6);
                double.TryParse(row.Cells[Week_7.Name].Value.ToString(), out week7);
                double.TryParse(row.Cells[Week_8.Name].Value.ToString(), out week8);
                double.TryParse(row.Cells[Week_9.Name].Value.ToString(), out week9);
                double.TryParse(row.Cells[Week_10.Name].Value.ToString(), out week10);
                double.TryParse(row.Cells[Week_11.Name].Value.ToString(), out week11);
                double.TryParse(row.Cells[Week_12.Name].Value.ToString(), out week12);
                double.TryParse(row.Cells[Week_13.Name].Value.ToString(), out week13);
                double.TryParse(row.Cells[Week_14.Name].Value.ToString(), out week14);
                double.TryParse(row.Cells[Week_15.Name].Value.ToString(), out week15);
                double.TryParse(row.Cells[Week_16.Name].Value.ToString(), out week16);
                double.TryParse(row.Cells[Week_17.Name].Value.ToString(), out week17);
                double.TryParse(row.Cells[Week_18.Name].Value.ToString(), out week18);
                double.TryParse(row.Cells[Week_19.Name].Value.ToString(), out week19);
                double.TryParse(row.Cells[Week_20.Name].Value.ToString(), out week20);
                double.TryParse(row.Cells[Week21.Name].Value.ToString(), out week21);

                if (weeklyCap < week1)
                {
                    row.Cells[Week_1.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week2)
                {
                    row.Cells[Week_2.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week3)
                {
                    row.Cells[Week_3.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week4)
                {
                    row.Cells[Week_4.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week5)
                {
                    row.Cells[Week_5.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week6)
                {
                    row.Cells[Week_6.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week7)
                {
                    row.Cells[Week_7.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week8)
                {
                    row.Cells[Week_8.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week9)
                {
                    row.Cells[Week_9.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week10)
                {
                    row.Cells[Week_10.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week11)
                {
                    row.Cells[Week_11.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week12)
                {
                    row.Cells[Week_12.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week13)
                {
                    row.Cells[Week_13.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week14)
                {
                    row.Cells[Week_14.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week15)
                {
                    row.Cells[Week_15.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week16)
                {
                    row.Cells[Week_16.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week17)
                {
                    row.Cells[Week_17.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week18)
                {
                    row.Cells[Week_18.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week19)
                {
                    row.Cells[Week_19.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week20)
                {
                    row.Cells[Week_20.Name].Style.BackColor = frmShell.color10;
                }
                if (weeklyCap < week21)
                {
                    row.Cells[Week21.Name].Style.BackColor = frmShell.color10;
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reruns the full query and placement for the picker's current date, picking up
            // changes made since the last load.
            loadGrid(dtpDate.Value.Date);
        }

        

       
    }
}
