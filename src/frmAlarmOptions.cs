/*
 * A dialog, built in code, that sets or clears the alarm of one event. The event start takes the
 * date part of one argument and the time part of another. Set deletes the event's alarm rows and
 * inserts one Active row at the start minus the chosen lead time, Clear marks the rows Cleared,
 * and the status line shows the latest Active alarm when the form loads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    /// <summary>
    /// Sets or clears the alarm of a DateKeeper event (tblDateKeeperAlarms): an active alarm goes
    /// off the chosen time before the event's start.
    /// </summary>
    public class frmAlarmOptions : Form
    {
        /// <summary>
        /// Choices and MinutesBefore are parallel arrays: the combo index picks the lead time, so
        /// both must keep the same length and order.
        /// </summary>
        private static readonly string[] Choices = { "At the start time", "5 minutes before", "15 minutes before", "30 minutes before", "1 hour before", "1 day before" };
        private static readonly int[] MinutesBefore = { 0, 5, 15, 30, 60, 1440 };

        private readonly int eventId;
        private readonly DateTime eventStart;
        private readonly ComboBox cmbWhen = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 45), Width = 180, Name = "cmbWhen" };
        private readonly Label lblStatus = new Label { Location = new Point(15, 15), AutoSize = true, Name = "lblStatus" };

        public frmAlarmOptions(int eventId, DateTime startTime, DateTime startDate)
        {
            this.eventId = eventId;
            // The date comes from startDate and the time of day from startTime, so any date
            // combined with a 14:30 time gives that date at 14:30.
            eventStart = startDate.Date + startTime.TimeOfDay;
            Text = "Alarm Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 125);
            cmbWhen.Items.AddRange(Choices);
            // Index 2 makes 15 minutes the default lead time.
            cmbWhen.SelectedIndex = 2;
            Button set = new Button { Text = "Set Alarm", Name = "btnSetAlarm", Location = new Point(110, 85), Width = 85 };
            Button clear = new Button { Text = "Clear Alarm", Name = "btnClearAlarm", Location = new Point(205, 85), Width = 85 };
            set.Click += btnSetAlarm_Click;
            clear.Click += btnClearAlarm_Click;
            Controls.Add(lblStatus);
            Controls.Add(new Label { Text = "Remind me", Location = new Point(15, 48), AutoSize = true });
            Controls.Add(cmbWhen);
            Controls.Add(set);
            Controls.Add(clear);
            // The status is read on Load, after the constructor has built the controls.
            Load += (s, e) => showStatus();
        }

        private void showStatus()
        {
            // MAX picks the latest Active alarm; with none, the query yields NULL and the text
            // says no alarm is set.
            object due = Common.executeScalar("SELECT MAX(Alarm_Date_Time) FROM tblDateKeeperAlarms WHERE Event_ID = @Event AND Alarm_Status = 'Active'", new SqlParameter("@Event", eventId));
            lblStatus.Text = due == null || due == DBNull.Value ? "No alarm is set." : "Alarm set for " + Convert.ToDateTime(due).ToString("dd/MM/yyyy HH:mm") + ".";
        }

        private void btnSetAlarm_Click(object sender, EventArgs e)
        {
            // Subtracts the lead time: an event at 09:00 with "1 day before" (1440 minutes) gives
            // 09:00 on the previous day.
            DateTime due = eventStart.AddMinutes(-MinutesBefore[cmbWhen.SelectedIndex]);
            // Removing all the event's alarms first, Cleared ones included, leaves a single alarm
            // row after the insert.
            Common.executeNonQuery("DELETE FROM tblDateKeeperAlarms WHERE Event_ID = @Event", new SqlParameter("@Event", eventId));
            Common.executeNonQuery("INSERT INTO tblDateKeeperAlarms (Event_ID, Alarm_Status, Alarm_Date_Time) VALUES (@Event, 'Active', @Due)",
                new SqlParameter("@Event", eventId), new SqlParameter("@Due", due));
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnClearAlarm_Click(object sender, EventArgs e)
        {
            // Clear keeps the rows but marks them Cleared, so showStatus no longer counts them; a
            // later Set deletes them.
            Common.executeNonQuery("UPDATE tblDateKeeperAlarms SET Alarm_Status = 'Cleared' WHERE Event_ID = @Event", new SqlParameter("@Event", eventId));
            // Both buttons return OK, so the caller cannot tell Set from Clear by the result.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
