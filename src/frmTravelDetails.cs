/*
 * A dialog that edits the start, end, distance and vehicle of one tblEventsTravelDetails row. The
 * constructor opens its own XPO session on the default connection string and loads the trip by id.
 * It then builds a label-and-control row per field and fills each from the record. Save checks the
 * distance, copies every field back and saves through that session, and Dispose closes the session
 * with the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN
{
    /// <summary>Edits one trip of a DateKeeper event (tblEventsTravelDetails); the caller has already created the row.</summary>
    public class frmTravelDetails : Form
    {
        /// <summary>
        /// The form owns this session, so the trip object is tied to it and Dispose releases it.
        /// </summary>
        private readonly Session session = new Session();
        private readonly tblEventsTravelDetails trip;
        private readonly TextBox txtStartLocation = new TextBox { Name = "txtStartLocation" };
        private readonly TextBox txtStartPostcode = new TextBox { Name = "txtStartPostcode" };
        private readonly DateTimePicker dtpStartTime = new DateTimePicker { Name = "dtpStartTime", Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy HH:mm" };
        private readonly TextBox txtEndLocation = new TextBox { Name = "txtEndLocation" };
        private readonly TextBox txtEndPostcode = new TextBox { Name = "txtEndPostcode" };
        private readonly DateTimePicker dtpEndTime = new DateTimePicker { Name = "dtpEndTime", Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy HH:mm" };
        private readonly TextBox txtDistance = new TextBox { Name = "txtDistance" };
        private readonly TextBox txtVehicle = new TextBox { Name = "txtVehicle" };

        public frmTravelDetails(int tripId, int eventId)
        {
            session.ConnectionString = XpoDefault.ConnectionString;
            trip = session.GetObjectByKey<tblEventsTravelDetails>(tripId);
            // A missing trip stops construction, so the form never opens without a record.
            if (trip == null) throw new ArgumentException("Trip " + tripId + " was not found.");
            // eventId is used only in this title.
            Text = "Trip " + trip.Trip_No + " - Event " + eventId;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 300);
            int top = 12;
            // Each pair becomes a row: the label at x 12 sits 3 pixels lower to line up with the
            // control at x 120, and the next row starts 30 pixels down. Eight rows leave top at
            // 252, where the buttons go.
            foreach (var pair in new Tuple<string, Control>[] {
                Tuple.Create("Start Location", (Control)txtStartLocation), Tuple.Create("Start Postcode", (Control)txtStartPostcode), Tuple.Create("Start Time", (Control)dtpStartTime),
                Tuple.Create("End Location", (Control)txtEndLocation), Tuple.Create("End Postcode", (Control)txtEndPostcode), Tuple.Create("End Time", (Control)dtpEndTime),
                Tuple.Create("Distance", (Control)txtDistance), Tuple.Create("Vehicle", (Control)txtVehicle) })
            {
                Controls.Add(new Label { Text = pair.Item1, Location = new Point(12, top + 3), AutoSize = true });
                pair.Item2.Location = new Point(120, top);
                pair.Item2.Width = 260;
                Controls.Add(pair.Item2);
                top += 30;
            }
            txtStartLocation.Text = trip.Start_Location;
            txtStartPostcode.Text = trip.Start_Postcode;
            // A stored time at or before the picker's minimum would throw if assigned, so it is
            // skipped; the picker keeps its own default value, which Save then writes back.
            if (trip.Start_Time > DateTimePicker.MinimumDateTime) dtpStartTime.Value = trip.Start_Time;
            txtEndLocation.Text = trip.End_Location;
            txtEndPostcode.Text = trip.End_Postcode;
            if (trip.End_Time > DateTimePicker.MinimumDateTime) dtpEndTime.Value = trip.End_Time;
            // Distance is shown in the current culture, the same culture TryParse reads it back
            // in.
            txtDistance.Text = trip.Distance.ToString();
            txtVehicle.Text = trip.Vehicle_WC;
            Button save = new Button { Text = "Save", Name = "btnSave", Location = new Point(224, top + 6), Width = 75 };
            // Its DialogResult closes a modal dialog as Cancel without touching the trip;
            // CancelButton also maps Esc to it.
            Button cancel = new Button { Text = "Cancel", Name = "btnCancel", Location = new Point(305, top + 6), Width = 75, DialogResult = DialogResult.Cancel };
            save.Click += btnSave_Click;
            Controls.Add(save);
            Controls.Add(cancel);
            CancelButton = cancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            double distance;
            // The parse comes first, so a bad distance leaves every trip field unchanged.
            if (!double.TryParse(txtDistance.Text, out distance))
            {
                MessageBox.Show("Please enter the distance as a number.");
                return;
            }
            trip.Start_Location = txtStartLocation.Text;
            trip.Start_Postcode = txtStartPostcode.Text;
            trip.Start_Time = dtpStartTime.Value;
            trip.End_Location = txtEndLocation.Text;
            trip.End_Postcode = txtEndPostcode.Text;
            trip.End_Time = dtpEndTime.Value;
            trip.Distance = distance;
            trip.Vehicle_WC = txtVehicle.Text;
            // Writes through the form's own session, separate from any session the caller uses.
            trip.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The session is disposed only on the managed path.
            if (disposing) session.Dispose();
            base.Dispose(disposing);
        }
    }
}
