/*
 * Builds depreciation tables for fixed assets over one or more accounting periods, and evaluates
 * financial-planning formulas for a period. FixedAssetDataLoading sets up its DataTable schemas
 * and one XPO session in the constructor. For each period it loads additions and then disposals on
 * a background task chain, waits for them, and groups per-asset depreciation into one summary row
 * per asset type. Each period's positive period depreciation per type is then written into the
 * persistent dtFAD table. FormulaValueComputer fills tab values, nominal account sums and other
 * template lines' values into a formula string, and returns the parsed result rounded to two
 * decimals.
 */
using NORNEREN.frmAccounting.fmFinacialPlanning.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmAccounting.fmFinacialPlanning
{
    /// <summary>
    /// Works out straight-line, declining-balance and reducing depreciation per asset from its
    /// cost, percent and dates. It fills the addition, disposal and per-type summary tables for a
    /// date range.
    /// </summary>
    class FixedAssetDataLoading
    {
        /// <summary>
        /// One session serves every query in this class. The additions and disposals tasks run one
        /// after the other, and loadSummary waits for them before it queries again, so the session
        /// is never used by two threads at once.
        /// </summary>
        private Session session;
        public DataTable dtSummarys { get; set; }
        public DataTable dtAdditions { get; set; }
        public DataTable dtDisposals { get; set; }
        public DataTable dtDetails { get; set; }
        /// <summary>
        /// Has the same columns as dtSummarys and is never cleared, so it keeps one row per asset
        /// type across all loadSummary calls, with a value column filled per period.
        /// </summary>
        public DataTable dtFAD { get; set; }

        /// <summary>
        /// The session must exist before any load. The tables are created here so that every load
        /// method can rely on their columns.
        /// </summary>
        public FixedAssetDataLoading()
        {
            session = Factory.CreateNewSession();
            createFixedAssetTableColumns();
        }

        /// <summary>
        /// Runs loadSummary for each period in array order. The additions, disposals and summary
        /// tables are cleared on every call, so afterwards they hold only the last period. Only
        /// dtFAD builds up results across periods.
        /// </summary>
        public void loadRecords(PeriodValues[] periodValues)
        {
            foreach (PeriodValues value in periodValues)
            {
                loadSummary(value.Period_Start, value.Period_End, value.Period.ToString());
            }
        }
        void createFixedAssetTableColumns()
        {
            dtAdditions = new DataTable();
            dtAdditions.Columns.Add("Asset_ID", typeof(int));
            dtAdditions.Columns.Add("Asset_No", typeof(int));
            dtAdditions.Columns.Add("Description", typeof(string));
            dtAdditions.Columns.Add("Dep_Method", typeof(string));
            dtAdditions.Columns.Add("Serial_No", typeof(string));
            dtAdditions.Columns.Add("Date_Commissioned", typeof(DateTime));
            dtAdditions.Columns.Add("Date_Aquired", typeof(DateTime));
            dtAdditions.Columns.Add("Percent", typeof(double));
            dtAdditions.Columns.Add("Total_Cost", typeof(double));
            dtAdditions.Columns.Add("Dep_Value", typeof(double));
            dtAdditions.Columns.Add("WDV", typeof(double));
            dtAdditions.Columns.Add("Nominal_Value", typeof(double));
            dtAdditions.Columns.Add("Disposal_Date", typeof(DateTime));

            dtDisposals = new DataTable();
            dtDisposals.Columns.Add("Asset_ID", typeof(int));
            dtDisposals.Columns.Add("Asset_No", typeof(int));
            dtDisposals.Columns.Add("Description", typeof(string));
            dtDisposals.Columns.Add("Dep_Method", typeof(string));
            dtDisposals.Columns.Add("Disposal_Method", typeof(string));
            dtDisposals.Columns.Add("Percent", typeof(double));
            dtDisposals.Columns.Add("Total_Cost", typeof(double));
            dtDisposals.Columns.Add("Dep_Value", typeof(double));
            dtDisposals.Columns.Add("WDV", typeof(double));
            dtDisposals.Columns.Add("Disposal_Date", typeof(DateTime));
            dtDisposals.Columns.Add("Date_Aquired", typeof(DateTime));
            dtDisposals.Columns.Add("Date_Commissioned", typeof(DateTime));

            dtDetails = new DataTable();
            dtDetails.Columns.Add("Asset_ID", typeof(int));
            dtDetails.Columns.Add("Asset_No", typeof(int));
            dtDetails.Columns.Add("Description", typeof(string));
            dtDetails.Columns.Add("Dep_Method", typeof(string));
            dtDetails.Columns.Add("Percent", typeof(double));
            dtDetails.Columns.Add("Total_Cost", typeof(double));
            dtDetails.Columns.Add("Dep_Value", typeof(double));
            dtDetails.Columns.Add("WDV", typeof(double));
            dtDetails.Columns.Add("Dep_Value_End", typeof(double));
            dtDetails.Columns.Add("WDV_End", typeof(double));
            dtDetails.Columns.Add("Date_Aquired", typeof(DateTime));
            dtDetails.Columns.Add("Disposal_Date", typeof(DateTime));
            dtDetails.Columns.Add("Period_Total", typeof(double));
            dtDetails.Columns.Add("Period_WDV", typeof(double));
            dtDetails.Columns.Add("Period_Dep", typeof(double));

            // The summary table holds one row per asset type. Its amounts are sums over that
            // type's assets, and the WDV_Diff and Dep_Diff values are derived from them.
            dtSummarys = new DataTable();
            dtSummarys.Columns.Add("Asset_Type", typeof(string));
            dtSummarys.Columns.Add("Nominal_ID", typeof(string));
            dtSummarys.Columns.Add("Analysis_Code", typeof(string));
            dtSummarys.Columns.Add("Total_Cost", typeof(double));
            dtSummarys.Columns.Add("Dep_Value", typeof(double));
            dtSummarys.Columns.Add("WDV", typeof(double));
            dtSummarys.Columns.Add("Dep_Value_End", typeof(double));
            dtSummarys.Columns.Add("WDV_End", typeof(double));
            dtSummarys.Columns.Add("WDV_Diff", typeof(double));
            dtSummarys.Columns.Add("Dep_Diff", typeof(double));
            dtSummarys.Columns.Add("NL_Value", typeof(double));
            dtSummarys.Columns.Add("Total_Cost_End", typeof(double));

            dtSummarys.Columns.Add("Period_Total", typeof(double));
            dtSummarys.Columns.Add("Period_WDV", typeof(double));
            dtSummarys.Columns.Add("Period_Dep", typeof(double));


            // Zero defaults let the (double) unboxing in loadSummary add to a freshly created row
            // without meeting DBNull. Setting the default converts it to the double column type.
            // WDV_Diff needs no default because it is always assigned before it is read.
            dtSummarys.Columns["Total_Cost"].DefaultValue = 0;
            dtSummarys.Columns["Dep_Value"].DefaultValue = 0;
            dtSummarys.Columns["WDV"].DefaultValue = 0;
            dtSummarys.Columns["Dep_Value_End"].DefaultValue = 0;
            dtSummarys.Columns["Dep_Diff"].DefaultValue = 0;
            dtSummarys.Columns["WDV_End"].DefaultValue = 0;
            dtSummarys.Columns["Total_Cost_End"].DefaultValue = 0;
            dtSummarys.Columns["NL_Value"].DefaultValue = 0;
            dtSummarys.Columns["Period_Total"].DefaultValue = 0;
            dtSummarys.Columns["Period_WDV"].DefaultValue = 0;
            dtSummarys.Columns["Period_Dep"].DefaultValue = 0;


            // Clone copies the column definitions, including the zero defaults, but no rows.
            dtFAD = dtSummarys.Clone();
        }

        /// <summary>
        /// Fills dtAdditions with assets acquired in the range. The upper bound is the day after
        /// end, exclusive, so the whole end day counts. For example, from 1 Jan and end 31 Mar
        /// selects dates from 1 Jan up to, but not including, 1 Apr.
        /// </summary>
        private void loadAdditions_Click(DateTime from, DateTime end)
        {
           
            XPCollection<tblFixedAssets> fixedAssets = new XPCollection<tblFixedAssets>(session);
            fixedAssets.CriteriaString = "Fixed_Asset = 1 AND Date_Aquired >= '" + NORNEREN.Common_Code.SqlDate.For(from) + "' AND Date_Aquired < '" + NORNEREN.Common_Code.SqlDate.For(end.Date.AddDays(1)) + "'";
            using (fixedAssets)
            {
                fixedAssets.Load();

                dtAdditions.Rows.Clear();
                double total = 0, dep = 0, wdv = 0, nominal = 0;
                foreach (tblFixedAssets asset in fixedAssets)
                {
                    DataRow row = dtAdditions.NewRow();
                    row["Asset_ID"] = asset.Asset_ID;
                    row["Asset_No"] = asset.No;
                    row["Description"] = asset.Description;
                    row["Dep_Method"] = asset.Depreciation_Method;
                    row["Percent"] = asset.Depreciation_Percent;
                    row["Date_Commissioned"] = asset.Date_Commissioned;
                    row["Date_Aquired"] = asset.Date_Aquired;
                    row["Serial_No"] = asset.Serial_No;
                    row["Date_Aquired"] = asset.Date_Aquired;
                    row["Percent"] = asset.Depreciation_Percent;
                    row["Total_Cost"] = asset.Purchase_Invoice_Value;
                    row["Disposal_Date"] = asset.Invoice_Scrapped_Date;
                    row["Nominal_Value"] = 0;
                    // Sums the period's nominal transactions on one fixed account ID that reach
                    // this asset through purchase order details. ISNULL turns "no transactions"
                    // into 0, so the Convert on the next line always gets a number.
                    row["Nominal_Value"] = session.ExecuteScalar("SELECT ISNULL(SUM(Value),0) FROM tblNominalTransactions INNER JOIN tblPurchaseORderDetails ON tblPurchaseOrderDetails.Detail_ID = tblNominalTransactions.Purchase_Order_Detail_ID WHERE tblNominalTransactions.Date >= '" + NORNEREN.Common_Code.SqlDate.For(from) + "' AND tblNominalTransactions.Date < '" + NORNEREN.Common_Code.SqlDate.For(end.AddDays(1)) + "' AND tblNominalTransactions.Account_ID = 'A122' AND tblPurchaseOrderDetails.Related_To_Asset_ID = " + asset.Asset_ID.ToString());
                    nominal += Convert.ToDouble(row["Nominal_Value"]);
                    double value = 0;
                    try
                    {
                        // Depreciation runs from commissioning to the day after end, so the end
                        // day is counted. If calculateDep cannot handle the method, Dep_Value
                        // stays DBNull. The Convert calls then throw, and the empty catch keeps
                        // the row anyway.
                        if (double.TryParse(asset.Purchase_Invoice_Value.ToString(), out value))
                        {
                            total += value;
                            calculateDep(row, asset.Date_Commissioned, end.Date.AddDays(1), false, false);
                            dep += Convert.ToDouble(row["Dep_Value"]);
                            wdv += Convert.ToDouble(row["WDV"]);
                        }
                    }
                    catch
                    {
                    }
                    // The row is added even when depreciation was not calculated, in which case
                    // its Dep_Value and WDV cells are empty.
                    dtAdditions.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Fills dtDisposals with fixed assets that are flagged sold or scrapped and whose disposal
        /// date falls in the range, with the end day included.
        /// </summary>
        private void loadDisposals_Click(DateTime from, DateTime end)
        {

            XPCollection<tblFixedAssets> fixedAssets = new XPCollection<tblFixedAssets>(session);
            fixedAssets.CriteriaString = "Fixed_Asset = 1 AND (Sold = 1 OR Scrapped = 1) AND (Invoice_Scrapped_Date >= '" + NORNEREN.Common_Code.SqlDate.For(from) + "' AND Invoice_Scrapped_Date < '" + NORNEREN.Common_Code.SqlDate.For(end.AddDays(1)) + "')";
            using (fixedAssets)
            {
                fixedAssets.Load();

                dtDisposals.Rows.Clear();
                double total = 0, dep = 0, wdv = 0;
                foreach (tblFixedAssets asset in fixedAssets)
                {
                    DataRow row = dtDisposals.NewRow();
                    row["Asset_ID"] = asset.Asset_ID;
                    row["Asset_No"] = asset.No;
                    row["Description"] = asset.Description;
                    row["Dep_Method"] = asset.Depreciation_Method;
                    if (asset.Sold)
                    {
                        row["Disposal_Method"] = "Sold";
                    }
                    // If both flags are set, this later assignment wins, so the row shows
                    // "Scrapped".
                    if (asset.Scrapped)
                    {
                        row["Disposal_Method"] = "Scrapped";
                    }
                    row["Date_Commissioned"] = asset.Date_Commissioned;
                    row["Date_Aquired"] = asset.Date_Aquired;
                    row["Percent"] = asset.Depreciation_Percent;
                    row["Total_Cost"] = asset.Purchase_Invoice_Value;
                    row["Disposal_Date"] = asset.Invoice_Scrapped_Date;
                    double value = 0;
                    try
                    {
                        if (double.TryParse(asset.Purchase_Invoice_Value.ToString(), out value))
                        {
                            total += value;
                            // Depreciates from commissioning through the disposal day, ignoring
                            // its time of day, because the day after disposal is the exclusive
                            // end.
                            calculateDep(row, asset.Date_Commissioned, asset.Invoice_Scrapped_Date.Date.AddDays(1), false, false);
                            dep += Convert.ToDouble(row["Dep_Value"]);
                            wdv += Convert.ToDouble(row["WDV"]);
                        }
                    }
                    catch
                    {
                    }
                    dtDisposals.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Writes a negative depreciation amount and the remaining value into one pair of columns.
        /// The Period pair is used when middle_columns is set; otherwise the End pair when
        /// end_date_columns is set; otherwise Dep_Value/WDV. A non-zero intermediateValue replaces
        /// Total_Cost as the starting value, and 0 means "use Total_Cost". Unknown method text
        /// writes nothing. Any exception, such as a DBNull Percent, is swallowed and leaves the
        /// columns as they were.
        /// </summary>
        void calculateDep(DataRow row, DateTime fromDate, DateTime toDate, bool end_date_columns, bool middle_columns, double intermediateValue = 0)
        {
            try
            {
                if (row["Dep_Method"].ToString() == "Straight Line")
                {
                    double percent = Convert.ToDouble(row["Percent"]);
                    // The useful life in days follows from the percent. For example, 20% gives 5
                    // years, or 1825 days. A percent of 0 gives an infinite life, so the cap below
                    // never applies and depreciation stays 0.
                    double days = (100 / percent) * 365;
                    int numOfDays = 0;

                    numOfDays = (toDate.Date - fromDate).Days;
                    // Capping the day count at the life means depreciation never exceeds the
                    // starting value. For example, a cost of 1000 at 20% over 730 days gives
                    // 1000/100*20/365*730 = 400, leaving a WDV of 600. Over 2000 days the count is
                    // capped to 1825, giving 1000 and a WDV of 0.
                    if(numOfDays > days)
                    {
                        numOfDays = Convert.ToInt32(days);
                    }
                    double over = Convert.ToDouble(row["Total_Cost"]);
                    if(intermediateValue != 0)
                    {
                        over = intermediateValue;
                    }
                    double dep = (over / 100 * percent) / 365 * numOfDays;
                    if (middle_columns)
                    {
                        row["Period_Dep"] = dep * -1;
                        row["Period_WDV"] = (over - dep);
                    }
                  else  if (end_date_columns)
                    {
                        row["Dep_Value_End"] = dep * -1;
                        row["WDV_End"] = (over - dep);
                    }else
                    {
                        row["Dep_Value"] = dep * -1;
                        row["WDV"] = (over - dep);
                    }
                }

                // Each full 365-day year takes the percent off the balance left after the previous
                // years. The leftover days are then pro-rated on that reduced balance.
                if (row["Dep_Method"].ToString() == "Declining Balance")
                {
                    int years = 0;
                    int days = (toDate.Date - fromDate).Days;
                    double per = Convert.ToDouble(row["Percent"]);
                    double over = Convert.ToDouble(row["Total_Cost"]);
                    if (intermediateValue != 0)
                    {
                        over = intermediateValue;
                    }
                    double dep = 0;
                    // The condition days > 364 means a year is counted once 365 days have passed.
                    // For example, a cost of 1000 at 25% over 400 days: year one takes 250,
                    // leaving 750 and 35 days. Then 750*0.25/365*35 ≈ 17.98, for a total of about
                    // 267.98 and a WDV of about 732.02.
                    while (days > 364)
                    {
                        years++;
                        dep += over / 100 * per;
                        over -= over / 100 * per;
                        days -= 365;
                    }

                    dep += (over / 100 * per) / 365 * days;
                    over -= (over / 100 * per) / 365 * days;

                    if (middle_columns)
                    {
                        row["Period_Dep"] = dep * -1;
                        row["Period_WDV"] = over;
                    }
                    else if (end_date_columns)
                    {
                        row["Dep_Value_End"] = dep * -1;
                        row["WDV_End"] = over;
                    }
                    else
                    {
                        row["Dep_Value"] = dep * -1;
                        row["WDV"] = over;
                    }
                }

                // Matches any method text that starts with "Reducing". The balance compounds over
                // fractional years, (1 - p/100)^years. For example, 1000 at 20% over 730 days
                // gives years = 2, a balance of 1000*0.8² = 640, and depreciation of 360.
                if (row["Dep_Method"].ToString().StartsWith("Reducing"))
                {
                    double years = Convert.ToDouble((toDate.Date - fromDate).Days) / Convert.ToDouble(365);
                    double depPer = (Convert.ToDouble(row["Percent"]) / 100) * -1;
                    decimal over = Convert.ToDecimal(row["Total_Cost"]);
                    if (intermediateValue != 0)
                    {
                        over = Convert.ToDecimal(intermediateValue);
                    }
                    // A percent above 100 makes the base negative. Math.Pow then returns NaN for
                    // fractional years, and the decimal cast throws, which the catch below
                    // absorbs.
                    over *= (decimal)Math.Pow((1 + depPer), years);
                    // Depreciation is measured against the same starting value the balance was
                    // compounded from, which is intermediateValue when one was given.
                    decimal dep = Convert.ToDecimal(row["Total_Cost"]) - over;
                    if(intermediateValue != 0)
                    {
                        dep = Convert.ToDecimal(intermediateValue) - over;
                    }

                    if (middle_columns)
                    {
                        row["Period_Dep"] = dep * -1;
                        row["Period_WDV"] = over;
                    }
                   else if (end_date_columns)
                    {
                        row["Dep_Value_End"] = dep * -1;
                        row["WDV_End"] = over;
                    }
                    else
                    {
                        row["Dep_Value"] = dep * -1;
                        row["WDV"] = over;
                    }
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Computes, per asset type, the depreciation and written-down value at the start of the
        /// period, over the period, and at its end, and then writes the period figure into dtFAD
        /// under valueColumnName. Additions and disposals are refreshed for the same range first.
        /// The default ContinueWith options start the disposals load even if the additions load
        /// faulted.
        /// </summary>
        public void loadSummary(DateTime from, DateTime end, string valueColumnName)
        {
            try
            {
                Task tAdditions = Task.Run(() =>
                {
                    loadAdditions_Click(from, end);
                });
                Task tDisposals = tAdditions.ContinueWith(t =>
                {
                    loadDisposals_Click(from, end);
                });
                ((IAsyncResult)tDisposals).AsyncWaitHandle.WaitOne();
                // Selects assets acquired by the end day that were not disposed on or before the
                // start date, so this query covers every asset that was held at some point in the
                // period.
                XPCollection<tblFixedAssets> fixedAssets = new XPCollection<tblFixedAssets>(session);
                fixedAssets.CriteriaString = "Fixed_Asset = 1 AND Date_Aquired < '" + NORNEREN.Common_Code.SqlDate.For(end.AddDays(1)) +"'" +
                    "AND (Invoice_Scrapped_Date > '" + NORNEREN.Common_Code.SqlDate.For(from.Date) + "' OR Invoice_Scrapped_Date IS NULL)";


                using (fixedAssets)
                {
                    fixedAssets.Load();

                    dtSummarys.Rows.Clear();
                    double total = 0, dep = 0, wdv = 0, nl = 0, endtotal = 0, detailNL = 0, per_tot = 0, per_dep = 0, per_wdv = 0;
                    foreach (tblFixedAssets asset in fixedAssets)
                    {
                        DataRow row = null;
                        bool new_row = false;
                        // Finds the asset type's summary row. A new row is added only when none is
                        // found, so each type has at most one row.
                        foreach (DataRow rws in dtSummarys.Rows)
                        {
                            if (rws["Asset_Type"].ToString() == asset.Asset_Type)
                            {
                                row = rws;
                            }
                        }
                        if (row == null)
                        {
                            row = dtSummarys.NewRow();
                            new_row = true;
                        }
                        row["Asset_Type"] = asset.Asset_Type;

                        // The asset type's record supplies the nominal account and analysis code.
                        // When no record exists, both cells stay empty.
                        tblFixedAssetTypes tblType = session.GetObjectByKey<tblFixedAssetTypes>(asset.Asset_Type);
                        if (tblType != null)
                        {
                            row["Nominal_ID"] = tblType.Nominal_ID;
                            row["Analysis_Code"] = tblType.Analysis_Code;
                        }



                        // A scratch row from dtDetails that is never added to it. It carries one
                        // asset's inputs and the results of its three calculateDep calls. Because
                        // it is fresh for each asset, any calculation that is skipped leaves its
                        // columns as DBNull.
                        DataRow detailRow = dtDetails.NewRow();
                        detailRow["Date_Aquired"] = asset.Date_Aquired;
                        detailRow["Dep_Method"] = asset.Depreciation_Method;
                        detailRow["Percent"] = asset.Depreciation_Percent;
                        detailRow["Total_Cost"] = asset.Purchase_Invoice_Value;
                        detailRow["Disposal_Date"] = asset.Invoice_Scrapped_Date;
                        double value = 0;
                        try
                        {
                            // Opening position: only assets acquired on or before the start day
                            // are counted. They are depreciated from commissioning to the day
                            // after the start, unless they were already disposed by then.
                            if (double.TryParse(asset.Purchase_Invoice_Value.ToString(), out value) && asset.Date_Aquired < from.AddDays(1))
                            {
                                total += value;
                                if ((asset.Sold || asset.Scrapped) && asset.Invoice_Scrapped_Date < from.AddDays(1))
                                {
                                }
                                else
                                {
                                    calculateDep(detailRow, asset.Date_Commissioned, from.Date.AddDays(1), false, false);
                                }
                                dep += Convert.ToDouble(detailRow["Dep_Value"]);
                                wdv += Convert.ToDouble(detailRow["WDV"]);
                                row["Total_Cost"] = (double)row["Total_Cost"] + (double)detailRow["Total_Cost"];
                            }


                            // Period movement. An asset acquired before the start date is
                            // depreciated from the start to the day after end, starting from its
                            // opening WDV. An asset acquired later is depreciated from
                            // commissioning. Assets disposed by end get no calculation, so their
                            // Period columns stay DBNull.
                            if (double.TryParse(asset.Purchase_Invoice_Value.ToString(), out value))
                            {
                                if (asset.Date_Aquired < from.Date)
                                {
                                    if ((asset.Sold || asset.Scrapped) && asset.Invoice_Scrapped_Date < end.AddDays(1))
                                    {
                                    }
                                    else
                                    {
                                        calculateDep(detailRow, from.Date, end.Date.AddDays(1), false, true, Convert.ToDouble(detailRow["WDV"]));
                                    }
                                }
                                else
                                if ((asset.Sold || asset.Scrapped) && asset.Invoice_Scrapped_Date < end.AddDays(1))
                                {
                                }
                                else
                                {
                                    calculateDep(detailRow, asset.Date_Commissioned, end.Date.AddDays(1), false, true);
                                }
                                per_dep += Convert.ToDouble(detailRow["Period_Dep"]);
                                per_wdv += Convert.ToDouble(detailRow["Period_WDV"]);
                            }

                            // Closing position: depreciation from commissioning to the day after
                            // end, for assets not disposed by end.
                            if (double.TryParse(asset.Purchase_Invoice_Value.ToString(), out value))
                            {
                                if ((asset.Sold || asset.Scrapped) && asset.Invoice_Scrapped_Date < end.AddDays(1))
                                {
                                }
                                else
                                {
                                    calculateDep(detailRow, asset.Date_Commissioned, end.Date.AddDays(1), true, false);
                                    endtotal += Convert.ToDouble(detailRow["Dep_Value_End"]);
                                    detailNL += Convert.ToDouble(detailRow["WDV_End"]);
                                }
                            }
                        }
                        catch
                        {
                        }
                        // Adds the asset's figures into its type row. A DBNull detail value, from
                        // a skipped calculation, leaves the group total unchanged. Fresh rows
                        // start at 0 because of the column defaults.
                        row["Dep_Value"] = detailRow["Dep_Value"] != DBNull.Value ? Convert.ToDouble(row["Dep_Value"]) + Convert.ToDouble(detailRow["Dep_Value"]) : row["Dep_Value"];
                        row["WDV"] = detailRow["WDV"] != DBNull.Value ? (double)row["WDV"] + (double)detailRow["WDV"] : row["WDV"];

                        row["Period_Dep"] = detailRow["Period_Dep"] != DBNull.Value ? (double)row["Period_Dep"] + (double)detailRow["Period_Dep"] : row["Period_Dep"];
                        row["Period_WDV"] = detailRow["Period_WDV"] != DBNull.Value ? (double)row["Period_WDV"] + (double)detailRow["Period_WDV"] : row["Period_WDV"];

                        row["Dep_Value_End"] = detailRow["Dep_Value_End"] != DBNull.Value ? (double)row["Dep_Value_End"] + (double)detailRow["Dep_Value_End"] : row["Dep_Value_End"];
                        row["WDV_End"] = detailRow["WDV_End"] != DBNull.Value ? (double)row["WDV_End"] + (double)detailRow["WDV_End"] : row["WDV_End"];

                        // A positive WDV_Diff is the drop in written-down value over the period.
                        // For example, an opening WDV of 600 and a closing WDV of 400 give 200.
                        // Dep_Diff is computed the same way from the negative depreciation values.
                        row["WDV_Diff"] = (double)row["WDV"] - (double)row["WDV_End"];
                        row["Dep_Diff"] = (double)row["Dep_Value"] - (double)row["Dep_Value_End"];
                        row["Dep_Diff"] = (double)row["Dep_Value"] - (double)row["Dep_Value_End"];
                        // NL_Value is queried only once per type, when its row is first added. It
                        // sums the period's nominal transactions on the type's nominal account,
                        // with quotes doubled.
                        if (new_row)
                        {
                            dtSummarys.Rows.Add(row);
                            row["NL_Value"] = session.ExecuteScalar("SELECT ISNULL(SUM(Value),0) FROM tblNominalTransactions WHERE tblNominalTransactions.Date >= '" + NORNEREN.Common_Code.SqlDate.For(from) + "' AND tblNominalTransactions.Date < '" + NORNEREN.Common_Code.SqlDate.For(end.AddDays(1)) + "' AND tblNominalTransactions.Account_ID = '" + row["Nominal_ID"]?.ToString().Replace("'", "''") + "'");

                            nl += Convert.ToDouble(row["NL_Value"]);
                        }
                    }

                    // Reuses the collection with new criteria to select the assets still held at
                    // the end day, and adds their cost into Total_Cost_End on the matching type
                    // row.
                    fixedAssets.CriteriaString = "Fixed_Asset = 1 AND Date_Aquired < '" + NORNEREN.Common_Code.SqlDate.For(end.Date.AddDays(1)) + "' AND (Invoice_Scrapped_Date > '" + NORNEREN.Common_Code.SqlDate.For(end.Date) + "' OR Invoice_Scrapped_Date IS NULL)";
                    fixedAssets.Load();
                    foreach (tblFixedAssets asset in fixedAssets)
                    {
                        DataRow row = null;
                        foreach (DataRow rws in dtSummarys.Rows)
                        {
                            if (rws["Asset_Type"].ToString() == asset.Asset_Type)
                            {
                                row = rws;
                            }
                        }
                        if (row == null)
                        {
                            row = dtSummarys.NewRow();
                        }
                        row["Total_Cost_End"] = (double)row["Total_Cost_End"] + asset.Purchase_Invoice_Value;
                        endtotal += asset.Purchase_Invoice_Value;
                    }
                    // Makes sure both background loads have finished before the tables are read.
                    // The earlier wait on tDisposals, whose continuation starts only after
                    // tAdditions ends, normally lets this loop exit at once.
                    while (!tAdditions.IsCompleted || !tDisposals.IsCompleted)
                    {
                        System.Threading.Thread.Sleep(100);
                    }

                    // Copies each type's period depreciation into dtFAD, negated so that it is
                    // positive. For example, a Period_Dep of -150 is stored as 150. Rows are found
                    // by Select with quotes doubled. valueColumnName must be an existing column of
                    // dtFAD; otherwise the indexer throws and the outer catch ends the call.
                    foreach (DataRow r in dtSummarys.Rows)
                    {
                        DataRow[] fade = dtFAD.Select("Asset_Type = '" + r["Asset_Type"].ToString().Replace("'", "''") + "'");
                        DataRow fadr = null;
                        if (fade.Length > 0)
                        {
                            fadr = fade[0];
                        }
                        else
                        {
                            fadr = dtFAD.NewRow();
                            fadr["Asset_Type"] = r["Asset_Type"].ToString();
                            dtFAD.Rows.Add(fadr);
                        }
                        fadr[valueColumnName] = Convert.ToDouble(r["Period_Dep"]) * -1;
                    }
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Turns a template formula into a number for a single period.
    /// </summary>
    public class FormulaValueComputer
    {
        /// <summary>
        /// Works in three stages: textual substitution of [key] tab values, a character scan that
        /// resolves account and line references, and evaluation with MathParser. An empty formula
        /// returns 0 without parsing.
        /// </summary>
        public static double GetValueFromFormulaForPeriod(string formula, DateTime dateLow, DateTime dateHigh, PeriodValues periodValues, List<TemplateDetails> templateDetails, DevExpress.Xpo.Session dbSession)
        {

            foreach (string key in periodValues.tabValues.Keys)
            {
                // This is plain text replacement in the dictionary's key order. For example,
                // "[Sales]*2" with Sales = 500 becomes "500*2".
                formula = formula.Replace("[" + key + "]", periodValues.tabValues[key].ToString());
            }


            char[] characters = formula.ToCharArray();
            string modifiedFormula = "";
            bool writing_link = false;
            string argsOpenString = "";
            if (characters.Length > 0)
            {
                foreach (char chr in characters)
                {
                    if (writing_link)
                    {
                        if (chr == '\'')
                        {
                            writing_link = false;
                            // get account information
                            object val = dbSession.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE Account_ID = '" + argsOpenString.Replace("'", "''") + "' AND Date >= '" + NORNEREN.Common_Code.SqlDate.For(dateLow.Date) + "' AND Date <= '" + NORNEREN.Common_Code.SqlDate.ForMoment(dateHigh.Date.AddHours(24).AddSeconds(-1)) + "'");
                            if (val != null)
                            {
                                // The parentheses keep signed values grouped. For example,
                                // "100-'X'" with a sum of -50 becomes "100-(-50)".
                                modifiedFormula += "(" + val.ToString() + ")";
                            }
                            else
                            {
                                modifiedFormula += "0";
                            }
                            argsOpenString = "";
                        }
                        else
                        if (chr == '#')
                        {
                            writing_link = false;
                            // get line number information
                            TemplateDetails retLine = templateDetails.Cast<TemplateDetails>().Where(
                                 line =>
                                 {
                                     TemplateDetails line2 = line;
                                     return line2.Line_No.ToString() == argsOpenString;
                                 }
                                ).FirstOrDefault();
                            // A referenced line with no formula contributes 0. Otherwise the
                            // line's value already stored for this period's name is used, so
                            // referenced lines need their period values filled before this formula
                            // is evaluated.
                            if (retLine.Formula != null)
                            {
                                var referencedValue = retLine.periodColumnValues.Cast<PeriodColumnValues>().Where(cv => cv.PeriodName == periodValues.Period.ToString()).Select(cv => cv.Value).FirstOrDefault();
                                modifiedFormula += "(" + referencedValue.ToString() + ")";
                            }
                            else
                            {
                                modifiedFormula += "0";
                            }

                            argsOpenString = "";
                        }
                        else
                        {
                            argsOpenString += chr.ToString();
                        }
                    }
                    else
                    {
                        if (chr == '\'')
                        {
                            writing_link = true;
                            // Only the ' opener clears the buffer. The # opener depends on every
                            // closing path having cleared it already.
                            argsOpenString = "";
                        }
                        else
                        if (chr == '#')
                        {
                            writing_link = true;
                        }
                        else
                        {
                            modifiedFormula += chr.ToString();
                        }
                    }
                }

                // The formula is evaluated only after all references have been replaced with
                // numbers.
                MathParserTK.MathParser mp = new MathParserTK.MathParser();
                string evaluationString = modifiedFormula;
                try
                {
                    object eval = mp.Parse(evaluationString, true);
                    if (eval != null)
                    {
                        // Rounds to two decimals. A null parse result falls through to return 0.
                        return Math.Round(Convert.ToDouble(eval), 2);
                    }
                }
                catch
                {
                    // A parse failure is rethrown with the substituted expression text in the
                    // message. The original exception is not attached.
                    throw new Exception("Math Eval has failed for: " + evaluationString);
                }
            }
            return 0;
        }
    }
}
