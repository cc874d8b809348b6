using System;
using System.Data;

namespace NORNEREN.frmPlanning.ManufacturePlanning
{
    internal static class StageEndTimeCalculator
    {
        internal static DateTime GetDateTime(DataRow stage, DateTime wcStartTime, DateTime wcEndTime, int bufferMinutes)
        {
            DateTime timeToStart = stage["Last_Calc_Start_Date"] != DBNull.Value ? Convert.ToDateTime(stage["Last_Calc_Start_Date"]) : DateTime.Now;

            double durration = TimeEngine.getTotalMinsOnPRORoutingStage((int)stage["Routing_ID"]) + bufferMinutes;
            DateTime x = AddSubTimeToStage(timeToStart, durration, wcStartTime, wcEndTime);

            return x.AddMinutes(1);
        }

        private static DateTime AddSubTimeToStage(DateTime stageStartTime, double timeToAdd, DateTime wcStartTime, DateTime wcEndTime, int loopCheck = 0)
        {
            if (loopCheck > 50)
            {
                throw new Exception("Loop detected - aborting run.");
            }

            if (stageStartTime < new DateTime(stageStartTime.Year, stageStartTime.Month, stageStartTime.Day, wcStartTime.Hour, wcStartTime.Minute, 0) || CheckIfDayIsWorkingDay(stageStartTime) == false )
            {
                //The beginning of the day is before the start of the day and/or is not a working day, so add the time at the next working start of day
                bool forceToNextDay = false;

                stageStartTime = new DateTime(stageStartTime.Year, stageStartTime.Month, stageStartTime.Day, wcStartTime.Hour, wcStartTime.Minute, 0);

                stageStartTime = GetNextWorkingDayDateTime(stageStartTime, wcStartTime, wcEndTime, forceToNextDay);
            }
            DateTime t = stageStartTime.AddMinutes(timeToAdd);

            if (new DateTime(stageStartTime.Year, stageStartTime.Month, stageStartTime.Day, wcEndTime.Hour, wcEndTime.Minute, 0) > t && CheckIfDayIsWorkingDay(t))
            {
                //retiurn the end hour of the production process
                return t;
            }
            else
            {
                double workingTimeForToday = (new DateTime(stageStartTime.Year, stageStartTime.Month, stageStartTime.Day, wcEndTime.Hour, wcEndTime.Minute, 0) - stageStartTime).TotalMinutes;
                workingTimeForToday = workingTimeForToday > 0 ? workingTimeForToday : 0;

                //Move to next work working day
                return AddSubTimeToStage(GetNextWorkingDayDateTime(stageStartTime, wcStartTime, wcEndTime, true), timeToAdd - (workingTimeForToday), wcStartTime, wcEndTime, loopCheck + 1);
            }
        }

        internal static DateTime GetNextWorkingDayDateTime(DateTime currentDateTime, DateTime wcStartTime, DateTime wcEndTime, bool forceToNextWorkingDay)
            {
            if (forceToNextWorkingDay == false && currentDateTime < new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, wcEndTime.Hour, wcEndTime.Minute, 0) && CheckIfDayIsWorkingDay(currentDateTime))
            {
                //Exit as the current day if still a working day
                return currentDateTime;
            }

            DateTime nextDate = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, wcStartTime.Hour, wcStartTime.Minute, 0).AddHours(24);

            while (CheckIfDayIsWorkingDay(nextDate) == false)
            {
                nextDate = nextDate.AddDays(1);
            }

            return nextDate;
        }

        internal static bool CheckIfDayIsWorkingDay(DateTime day)
        {
            if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)//day of week
            {
                return false;

            }
            else
            {
                object objShutdownDay = null;
                try
                {
                    objShutdownDay = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblBankHolidayAndShutdownDays WHERE Date = '" + NORNEREN.Common_Code.SqlDate.For(day) + "'");
                    if (objShutdownDay != null && (int)objShutdownDay > 0)
                    {
                        return false;
                    }
                }
                catch
                {
                }
            }
            return true;
        }

    }
}
