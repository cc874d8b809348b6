/*
 * Two independent static helpers with no shared state: one maps an activity-method name to its
 * icon image, and the other measures the hours between two clock times.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using NORNEREN.Properties;
namespace NORNEREN.DateKeeper
{
    class Datekeeper_Common
    {

        public static Image getMethodImage(string Method)
        {
            // Matching is exact and case-sensitive; an unknown name, or null, falls to default and
            // yields null, so callers must allow for a missing image.
            switch (Method)
            {
                case "Appointment":
                    return Resources.address_book;
                case "Phonecall":
                    return Resources.mobile_phone__arrow;
                case "Task":
                    return Resources.target__arrow;
                case "Reminder":
                    return Resources.tick;
                case "Email":
                    return Resources.email_edit_icon;
                case "Emailed":
                    return Resources.mail_send;
                case "Printed":
                    return Resources.Printer;
                case "Letter":
                    return Resources.clipboard_sign;
                case "CommIn":
                    return Resources.arrow_180;
                case "Attachment":
                    return Resources.paperclip_icon;
                default:
                    return null;

            }
        }
        public static double caluclateDurrationInHrs(DateTime startTime, DateTime endTime)
        {
            try
            {
                // Only the time-of-day parts are subtracted and dates are ignored: 09:00 to 10:30
                // gives 90 minutes, while 22:00 to 01:00 the next day gives -21 hours.
                var timeSpanDiff = (endTime.TimeOfDay - startTime.TimeOfDay);
                // Dividing total minutes by 60 gives fractional hours, so 90 minutes becomes 1.5.
                return (timeSpanDiff.TotalMinutes / 60);
            }
            catch
            {
                return 0;
            }
        }
    }
}
