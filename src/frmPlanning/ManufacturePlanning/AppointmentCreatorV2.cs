/*
 * Builds a scheduler appointment from one planning data row, placing it on the row's work center
 * between its calculated start and end. The subject carries the routing details, total hours and
 * status tags, and custom fields hold the routing identifiers and hours. A row without a
 * calculated start yields an appointment whose subject is only the PRO_ID. The end falls back to
 * StageEndTimeCalculator with the work center's start and end times, and that end is checked
 * against the applicable due date.
 */
using System;
using System.Data;
using DevExpress.XtraScheduler;

namespace NORNEREN.frmPlanning.ManufacturePlanning
{
    internal class AppointmentCreatorV2 : AppointmentCreator
    {
        public AppointmentCreatorV2(SchedulerStorage schedulerStorage1) : base(schedulerStorage1)
        {
        }

        public override Appointment CreateAppointmentFromDataRow(DataRow row, DateTime wcStartTime,
            DateTime wcEndTime)
        {
            Appointment apt = _schedulerStorage1.CreateAppointment(AppointmentType.Normal);
            apt.Subject = row["PRO_ID"].ToString();
            if (row["Last_Calc_Start_Date"] != DBNull.Value)
            {
                double duration = 0;
                double Set_Minutes = 0;
                double Prog_Minutes = 0;
                double Man_Qty = 0;

                // TryParse leaves a value at 0 when the column is null or not numeric, so a
                // missing part adds no hours.
                Double.TryParse(row["Prog_Minutes"].ToString(), out Prog_Minutes);
                Double.TryParse(row["Set_Minutes"].ToString(), out Set_Minutes);
                Double.TryParse(row["Run_Minutes"].ToString(), out duration);
                Double.TryParse(row["Man_Qty"].ToString(), out Man_Qty);

                // Example: 30 programming plus 30 setup minutes, and 5 run minutes for each of 12
                // units, gives (60 + 60) / 60 = 2 hours.
                double Total_Hrs = ((Prog_Minutes + Set_Minutes) + (duration * Man_Qty)) / 60;

                apt.Subject = row["PRO_ID"] + ":" + row["Stage"] + " " + row["Product_Code"] + "/" +
                             row["Issue_Level"] + " " + row["Non_Productive_Description"] + " - " +
                             (row["Description"]) + "{0}" + $" (Total Hours: {Total_Hrs:N2})";
                // These direct int casts need non-null integer columns; DBNull would throw
                // InvalidCastException.
                if ((int)row["Stages_Before_Count"] == 0)
                {
                    apt.Subject = apt.Subject + $"(ACTIVE STAGE)";
                }

                if ((int)row["Open_SFDC_Records_Count"] > 0)
                {
                    apt.Subject = apt.Subject + $"(CURRENTLY ACTIVE)";
                }



                apt.CustomFields["Routing_ID"] = row["Routing_ID"];
                apt.CustomFields["PRO_ID"] = row["PRO_ID"];
                // After_Due_Date is stored as the string "False" and only the due-date checks
                // below change it to "True".
                apt.CustomFields["Sub_Apt"] = "False";
                apt.CustomFields["After_Due_Date"] = "False";
                apt.CustomFields["Routing_Duration"] = Total_Hrs;
                apt.Description = row["Description"].ToString();
                apt.ResourceId = row["Work_Center_ID"].ToString();
                apt.Start = AdjustForBstTime(Convert.ToDateTime(row["Last_Calc_Start_Date"]));

                apt.End = (row["Last_Calc_End_Date"] != DBNull.Value)
                    ? AdjustForBstTime((DateTime)row["Last_Calc_End_Date"])
                    : AdjustForBstTime(StageEndTimeCalculator.GetDateTime(row, wcStartTime, wcEndTime, 0));

                // A null Stock_Build counts as not a stock build, so only one of the two due-date
                // checks can apply.
                if (row["Stock_Build"] == DBNull.Value || !(Boolean)row["Stock_Build"])
                {
                    if (row["Date_Required"] != DBNull.Value && Convert.ToDateTime(row["Date_Required"]) < apt.End)
                    {
                        apt.CustomFields["After_Due_Date"] = "True";
                    }
                }
                if (row["Stock_Build"] != DBNull.Value && (Boolean)row["Stock_Build"] && row["SB_Due_Date"] != DBNull.Value && Convert.ToDateTime(row["SB_Due_Date"]) < apt.End)
                {
                    apt.CustomFields["After_Due_Date"] = "True";
                }
            }

            return apt;
        }

        /// <summary>
        /// Returns its input unchanged, so both start and end keep the stored times.
        /// </summary>
        public static DateTime AdjustForBstTime(DateTime time)
        {
            return time;
        }
    }
}
