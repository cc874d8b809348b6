/*
 * Lets the user enter or edit one event record, by default of type Improvement, stored through the
 * DevExpress XPO default session. The constructor either loads an existing event with
 * loadEventDetails or fills in defaults for a new one. saveEvent copies the controls into a
 * tblEvents object and keeps that object in currentEvent. It also sets eventID to the stored key,
 * which every criteria string in the class concatenates. Recipients, attendees and attachments are
 * separate link rows that point at currentEvent, so each add handler calls saveEvent first when
 * eventID is still "NEW". On Save, people on the event who have not yet been emailed get a
 * notification built from an HTML template, and their rows are then flagged as sent.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using DevExpress.Xpo;
using NORNEREN.CommonCode;


namespace NORNEREN
{
    public partial class frmImprovementInput : Form
    {
        /// <summary>
        /// Holds "NEW" (or null) for an event that has not been stored, otherwise the numeric
        /// Event_ID as text. saveEvent overwrites it with the stored key, and the list loaders
        /// paste it straight into XPO criteria strings, so it must stay a plain number once the
        /// event exists.
        /// </summary>
        public string eventID;
        /// <summary>
        /// Folder used for attachment files when external storage is switched on; read from the
        /// StringValue of the External_Attachments global setting in the constructor.
        /// </summary>
        string externalAttachmentLocation = "";
        /// <summary>
        /// Event type passed to the constructor. saveEvent uses it, not the combo box text, to pick
        /// the numbering sequence for a new event.
        /// </summary>
        string eventType = "";
        /// <summary>
        /// The event being edited. It stays null until loadEventDetails or the first saveEvent sets
        /// it, and the link-table handlers read its Event_ID.
        /// </summary>
        Database_Objects.tblEvents currentEvent;
        /// <summary>
        /// When true, attachment bytes are written to externalAttachmentLocation as files rather
        /// than into the Attachment_File column. The add and open handlers both branch on it, so it
        /// must match the mode in which existing attachments were stored.
        /// </summary>
        bool externalAttachmentStorage = false;

        #region Scrollbar Handlers

        /// <summary>
        /// Win32 ShowScrollBar from user32, called in the constructor to show the vertical
        /// scrollbar of the three list views, which the designer marks as not Scrollable.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

        /// <summary>
        /// Bar selectors for ShowScrollBar; the constructor passes SB_VERT in each call.
        /// </summary>
        const uint SB_HORZ = 0;
        const uint SB_VERT = 1;
        /// <summary>
        /// Used to disable both scrollBars
        /// </summary>
        const uint ESB_DISABLE_BOTH = 0x3;
        /// <summary>
        /// Used to enable both scrollBars
        /// </summary>
        const uint ESB_ENABLE_BOTH = 0x0;

        #endregion

        /// <summary>
        /// The Following Code is intialised when the form is intiialised
        /// </summary>
        public frmImprovementInput(string EventIn, string Type, DateTime day)
        {
            // Must run first: every control used below, including the list views whose handles are
            // read, is created here.
            InitializeComponent();

            try
            {
                // Reading Handle makes WinForms create the native list view window if it does not
                // exist yet, so the call has a real window to act on.
                ShowScrollBar(lvAttendees.Handle, (int)SB_VERT, true);
                ShowScrollBar(lvRecipients.Handle, (int)SB_VERT, true);
                ShowScrollBar(lvAttachments.Handle, (int)SB_VERT, true);
            }
            catch (EntryPointNotFoundException)
            {
                // Where user32 is not there (Mono) the lists keep their own scrollbars.
            }

            // The External_Attachments row is looked up by key. If it is missing, a default row
            // with external storage off and an empty path is stored. Later opens then find it, and
            // this instance keeps the field defaults "" and false.
            Database_Objects.tblGlobalSettings externalAttachmentSetting = Session.DefaultSession.GetObjectByKey<Database_Objects.tblGlobalSettings>("External_Attachments");
            if (externalAttachmentSetting != null)
            {
                externalAttachmentStorage = externalAttachmentSetting.BoolValue;
                externalAttachmentLocation = externalAttachmentSetting.StringValue;
            }
            else
            {
                externalAttachmentSetting = new Database_Objects.tblGlobalSettings();
                externalAttachmentSetting.Setting = "External_Attachments";
                externalAttachmentSetting.StringValue = "";
                externalAttachmentSetting.BoolValue = false;
                Session.DefaultSession.Save(externalAttachmentSetting);
            }

            // The type string drives both the window title and, through eventType, the numbering
            // in saveEvent.
            eventType = Type;
            eventID = EventIn;

            // For example, Type "Improvement" gives the title "Improvement Details", replacing the
            // designer's "New Improvement".
            this.Text = Type + " Details";

            // Any other value is treated as an existing Event_ID. loadEventDetails takes the first
            // match with [0], so an ID with no row throws out of this constructor.
            if (eventID != "NEW" && eventID != null)
            {
                loadEventDetails();
            }
            else
            {

                // New event: the combo box shows the requested type, and the start date is the day
                // passed in. The owner defaults to the logged-in user.
                cmbEventType.Text = Type;

                dtpStartDate.Value = day;

                // Tag holds the owner as an int key; saveEvent passes it to GetObjectByKey to
                // fetch the tblPersonnel row.
                txtOwner.Text = Common.getFormattedPersonnelName(Convert.ToInt32(frmShell.User_ID), false);
                txtOwner.Tag = Convert.ToInt32(frmShell.User_ID);
            }
        }

        /// <summary>
        /// This following code is evoked when the user clicks the alarm options button
        /// and saves the form, the form is only saved when the user needs to set
        /// an alarm
        /// opens the alarm settings form
        /// </summary>
        private void btnAlarmOptions_Click(object sender, EventArgs e)
        {
            // Both branches save, because frmAlarmOptions needs a stored Event_ID. The message
            // only tells the user that a new event has just been written.
            if (eventID == "NEW")
            {
                saveEvent();
                MessageBox.Show("As you have added an alarm, this event has been automatically saved", "Information");
            }
            else
            {
                saveEvent();
            }

            // The alarm form receives the start time picker and the start date picker as separate
            // values, not the combined Start_Time that saveEvent builds.
            frmAlarmOptions options = new frmAlarmOptions(currentEvent.Event_ID, dtpStartTime.Value, dtpStartDate.Value);
            options.ShowDialog();
            
            // Refreshes the alarm panel after the modal dialog closes, since alarms may have been
            // added or removed there.
            checkAlarmStatus();
        }

        /// <summary>
        /// This code is evoked when the user clicks save at the bottom of the form
        /// </summary>
        private void saveEvent()
        {
            // Reuses the loaded or previously saved object so that edits update the same row; a
            // fresh object is made only while currentEvent is null.
            Database_Objects.tblEvents newEvent = currentEvent != null ? currentEvent : new Database_Objects.tblEvents();

            // Runs only for unsaved events: "" counts as new here as well as "NEW". The creation
            // fields are set once and later saves leave them unchanged.
            if (eventID == "" || eventID == "NEW")
            {
                // Takes the highest No already used for this eventType and adds one. If the
                // maximum is 7, the new event gets 8; if the query returns nothing, noObj is null
                // and numbering starts at 1. Single quotes in the type are doubled so the value
                // stays one SQL string literal.
                object noObj = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 No FROM tblDateKeeperEvents WHERE Event_Type = '" + (eventType ?? "").Replace("'", "''") + "' ORDER BY No DESC");
                if (noObj != null)
                {
                    newEvent.No = (int)noObj + 1;
                }
                else
                {
                    newEvent.No = 1;               
                }
             
                newEvent.Created_By = frmShell.Username;
                newEvent.Created_By_ID = Convert.ToInt32(frmShell.User_ID);
                // Only the date part is kept, so Created_On carries no time of day.
                newEvent.Created_On = DateTime.Now.Date;

            }

            newEvent.Date = dtpStartDate.Value.Date;
            newEvent.Event_Details = txtDetails.Text;
            newEvent.Cancelled = cbCancelled.Checked;
            newEvent.Event_Subject = txtSubject.Text;
            // Each stored time joins the date picker's date with the time picker's hour and
            // minute, with seconds set to zero. For example, a date of 3 March and a time picker
            // showing 14:35:12 give 3 March 14:35:00. End_Time and Target_Date are built the same
            // way from their own picker pairs.
            newEvent.Start_Time = new DateTime(dtpStartDate.Value.Date.Year, dtpStartDate.Value.Date.Month, dtpStartDate.Value.Date.Day, dtpStartTime.Value.Hour, dtpStartTime.Value.Minute, 0);
            newEvent.End_Time = new DateTime(dtpEndDate.Value.Date.Year, dtpEndDate.Value.Date.Month, dtpEndDate.Value.Date.Day, dtpEndTime.Value.Hour, dtpEndTime.Value.Minute, 0);
            newEvent.Target_Date = new DateTime(dtpTargetDate.Value.Date.Year, dtpTargetDate.Value.Date.Month, dtpTargetDate.Value.Date.Day, dtpTargetTime.Value.Hour, dtpTargetTime.Value.Minute, 0);
            newEvent.Event_Notes = txtNotes.Text;

            // The Section combo text is kept in the RTF_Description column, and loadEventDetails
            // reads it back from there. The severity below is likewise kept as a single letter in
            // Link_Application.
            newEvent.RTF_Description = comboBox1.Text;
            newEvent.Link_Application = "";
        

            // Maps the three severity captions to H, M and L. Any other text, including text typed
            // into the combo box, is stored as L. loadEventDetails applies the reverse mapping.
            switch (cmbSeverity.Text)
            {
                case "(High) H&S & Legal":
                    newEvent.Link_Application = "H";
                    break;
                case "(Med) Improve Efficiency":
                    newEvent.Link_Application = "M";
                    break;
                case "(Low) Desirable/Non Essential":
                    newEvent.Link_Application = "L";
                    break;
                default:
                    newEvent.Link_Application = "L";
                    break;
            }


            // The work centre code comes from the read-only box that btnWorkCentre_Click fills.
            newEvent.Work_Center = txtWorkCentre.Text;

            // The asset ID is written only when a Tag exists. Tag is set by loadEventDetails or by
            // the asset picker, so a new event with no asset leaves Related_Asset_ID untouched.
            if (txtAsset.Tag != null)
            {
                newEvent.Related_Asset_ID = Convert.ToInt32(txtAsset.Tag);
            }
            

            newEvent.Event_Type = cmbEventType.Text;
            // Owner_ID is replaced only when an owner is known. If loadEventDetails found no
            // owner, the Tag is null and the stored Owner_ID is left as it was.
            if (txtOwner.Tag != null)
            {
                newEvent.Owner_ID = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPersonnel>(txtOwner.Tag);
            }

             
            // The prompt appears only when Completed is newly ticked, meaning the box is checked
            // while the stored value is still false, and the type is in this list. For example,
            // the default type "Improvement" never prompts.
            bool createCommunication = false;
            if (cbCompleted.Checked && cbCompleted.Checked != newEvent.Completed && new string[] { "Appointment", "Visit", "Phonecall", "Letter", "Task", "Reminder", "Maintenance", "Calibration", "Training", "Risk Assessment" }.Contains(cmbEventType.Text))
            {                 
                    frmYesNo communicationPrompt = new frmYesNo("Do you want to also create a communication record for this event?", "Create communication record", "Question");
                    communicationPrompt.ShowDialog();
                    if (communicationPrompt.result)
                    {
                        createCommunication = true;
                    }
            }

            // Written only after the comparison above, which needs the previously stored Completed
            // value.
            newEvent.Completed = cbCompleted.Checked;

            try
            {
                // After Save, Event_ID holds the stored key. Copying it into eventID and
                // currentEvent makes later calls treat this event as existing.
                Session.DefaultSession.Save(newEvent);
                eventID = newEvent.Event_ID.ToString();
                currentEvent = newEvent;

                // Each save first deletes this event's DateKeeper communication records. They are
                // rebuilt when the user has just opted in, or when any existed before (counter >
                // 0). Once created, they are therefore recreated from the current subject and
                // details on every later save.
                int counter = Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblCommunications WHERE Sending_Object_Type = 'DateKeeper' AND Sending_Object_ID = " + currentEvent.Event_ID.ToString());
                if (createCommunication || counter > 0)
                {
                    // One communication is made per related company and one per contact attendee.
                    // Personnel attendees and recipients get none.
                    XPCollection<Database_Objects.tblEventsCompanies> companyCollection = new XPCollection<Database_Objects.tblEventsCompanies>();
                    companyCollection.CriteriaString = "Event.Event_ID = " + currentEvent.Event_ID.ToString();
                    companyCollection.Load();
                    foreach (Database_Objects.tblEventsCompanies company in companyCollection)
                    {
                        new CommonCode.Communications() { type = currentEvent.Event_Type, sendingObjectType = "DateKeeper", sendingObjectID = currentEvent.Event_ID, relatedCompany = company.Company.Company_ID, subject = txtSubject.Text, content = currentEvent.Event_Details }.createCommunication();
                    }

                    XPCollection<Database_Objects.tblEventsCompaniesAttendees> attendeeCollection = new XPCollection<Database_Objects.tblEventsCompaniesAttendees>();
                    attendeeCollection.CriteriaString = "Event.Event_ID = " + currentEvent.Event_ID.ToString();
                    attendeeCollection.Load();
                    foreach (Database_Objects.tblEventsCompaniesAttendees attendee in attendeeCollection)
                    {
                        new CommonCode.Communications() { type = currentEvent.Event_Type, sendingObjectType = "DateKeeper", sendingObjectID = currentEvent.Event_ID, relatedContact = attendee.Attendee.Contact_ID, subject = txtSubject.Text, content = currentEvent.Event_Details }.createCommunication();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown but not rethrown, so callers such as btnSave_Click carry on
                // with emailing and closing after a failed save.
                MessageBox.Show("Record Not Updated!!!" + Environment.NewLine + Environment.NewLine + ex.Message, "Error");
            }
        }

        /// <summary>
        /// This code evaluates the Save Button click
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // saveEvent handles its own errors. An exception from the emailing step skips Close,
            // so the form stays open, and the error itself is discarded.
            try
            {
                saveEvent();
                checkNotifiactionEmailsSent();
                Close();
            }
            catch  {}
        }

        /// <summary>
        /// Emails every recipient and every personnel attendee whose Email_Sent flag is false, then
        /// sets the flag. As a result, each person is notified once per link row, and a later Save
        /// only reaches people added since. Contact attendees are never emailed here.
        /// </summary>
        private void checkNotifiactionEmailsSent()
        {
            XPCollection<Database_Objects.tblEventsRecipients> recipientsCollection = new XPCollection<Database_Objects.tblEventsRecipients>();
            // eventID holds the stored key at this point, because btnSave_Click runs saveEvent
            // first.
            recipientsCollection.CriteriaString = "Event.Event_ID = " + eventID;
            recipientsCollection.Load();

            foreach (Database_Objects.tblEventsRecipients recipient in recipientsCollection)
            {
                if (!recipient.Email_Sent)
                {
                    frmSendEmail sendEmail = new frmSendEmail();
                    sendEmail.systemEmailAddress = true;
                    sendEmail.messageTo = recipient.Recipient.Email_Work;
                    sendEmail.messageSubject = "New " + this.cmbEventType.Text.ToString() + " Notification - " + txtSubject.Text;
                    sendEmail.sendingObjectType = "DateKeeper";

                    // The template is read from the DateKeeper folder beside the executable, once
                    // per person. A missing file throws out of this method, and the flag of the
                    // person being processed is not set.
                    string messageBody = File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "\\DateKeeper\\NotificationEmailTemplate1.html");
                    // The body tags are removed; the rest of the template HTML becomes the message
                    // body.
                    messageBody = messageBody.Replace("<body>", "");
                    messageBody = messageBody.Replace("</body>", "");

                    // Each placeholder is replaced with the current form values; {Notification}
                    // and {Type} both receive the event type text.
                    messageBody = messageBody.Replace("{Notification}", this.cmbEventType.Text.ToString());
                    messageBody = messageBody.Replace("{Subject}", this.txtSubject.Text);
                    messageBody = messageBody.Replace("{Type}", cmbEventType.Text.ToString());
                    messageBody = messageBody.Replace("{Severity}", cmbSeverity.Text);
                    messageBody = messageBody.Replace("{Date Raised}", dtpStartDate.Value.ToShortDateString() + " " + dtpStartTime.Value.ToShortTimeString());
                    messageBody = messageBody.Replace("{Raised By}", this.txtOwner.Text);
                    messageBody = messageBody.Replace("{Target Date}", dtpTargetDate.Value.ToShortDateString() + " " + dtpTargetTime.Value.ToShortTimeString());
                    messageBody = messageBody.Replace("{Ends On}", dtpEndDate.Value.ToShortDateString() + " " + dtpEndTime.Value.ToShortTimeString());
                    messageBody = messageBody.Replace("{Section}", comboBox1.Text);
                    messageBody = messageBody.Replace("{WC}", this.txtWorkCentre.Text);

                    string personnelString = "";
                    foreach (ListViewItem personnelItem in lvAttendees.Items)
                    {
                        // Joins the item texts with commas and no spaces. Items "A" and "B" give
                        // "A,B"; an empty list gives "". The (C) and (P) prefixes from
                        // loadAttendeeList are kept in the text.
                        personnelString = personnelString == "" ? personnelItem.Text : personnelString + "," + personnelItem.Text;
                    }
                    messageBody = messageBody.Replace("{Action By}", personnelString);

                    string personnelString2 = "";
                    foreach (ListViewItem personnelItem in lvRecipients.Items)
                    {
                        personnelString2 = personnelString2 == "" ? personnelItem.Text : personnelString2 + "," + personnelItem.Text;
                    }
                    messageBody = messageBody.Replace("{Reviewed/Involve}", personnelString2);

                    messageBody = messageBody.Replace("{Details}", this.txtDetails.Text);
                    messageBody = messageBody.Replace("{Notes}", this.txtNotes.Text);
                    messageBody = messageBody.Replace("{Company Name}", frmShell.companyDisplayName);

                    sendEmail.messageBody = messageBody;

                    // The send form is never shown: its Load and Send handlers are called directly
                    // with null arguments to build and send the message.
                    sendEmail.frmSendEmail_Load(null, null);
                    sendEmail.btnSend_Click(null, null);

                    // The flag is saved only after the send call returns. A throw leaves this
                    // person unflagged and stops the loop, so the remaining people are tried on
                    // the next Save.
                    recipient.Email_Sent = true;
                    recipient.Save();
                }
            }

            XPCollection<Database_Objects.tblEventsPersonnelAttendees> personnelAttendeesCollection = new XPCollection<Database_Objects.tblEventsPersonnelAttendees>();
            personnelAttendeesCollection.CriteriaString = "Event.Event_ID = " + eventID;
            personnelAttendeesCollection.Load();

            // Same steps as the recipient loop, with the address taken from the personnel
            // attendee's work email; the template and placeholders are identical.
            foreach (Database_Objects.tblEventsPersonnelAttendees recipient in personnelAttendeesCollection)
            {
                if (!recipient.Email_Sent)
                {
                    frmSendEmail sendEmail = new frmSendEmail();
                    sendEmail.systemEmailAddress = true;
                    sendEmail.messageTo = recipient.Attendee.Email_Work;
                    sendEmail.messageSubject = "New " + this.cmbEventType.Text.ToString() + " Notification - " + txtSubject.Text;
                    sendEmail.sendingObjectType = "DateKeeper";

                    string messageBody = File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "\\DateKeeper\\NotificationEmailTemplate1.html");
                    messageBody = messageBody.Replace("<body>", "");
                    messageBody = messageBody.Replace("</body>", "");

                    messageBody = messageBody.Replace("{Notification}", this.cmbEventType.Text.ToString());
                    messageBody = messageBody.Replace("{Subject}", this.txtSubject.Text);
                    messageBody = messageBody.Replace("{Type}", cmbEventType.Text.ToString());
                    messageBody = messageBody.Replace("{Severity}", cmbSeverity.Text);
                    messageBody = messageBody.Replace("{Date Raised}", dtpStartDate.Value.ToShortDateString() + " " + dtpStartTime.Value.ToShortTimeString());
                    messageBody = messageBody.Replace("{Raised By}", this.txtOwner.Text);
                    messageBody = messageBody.Replace("{Target Date}", dtpTargetDate.Value.ToShortDateString() + " " + dtpTargetTime.Value.ToShortTimeString());
                    messageBody = messageBody.Replace("{Ends On}", dtpEndDate.Value.ToShortDateString() + " " + dtpEndTime.Value.ToShortTimeString());
                    messageBody = messageBody.Replace("{Section}", comboBox1.Text);
                    messageBody = messageBody.Replace("{WC}", this.txtWorkCentre.Text);

                    string personnelString = "";
                    foreach (ListViewItem personnelItem in lvAttendees.Items)
                    {
                        personnelString = personnelString == "" ? personnelItem.Text : personnelString + "," + personnelItem.Text;
                    }
                    messageBody = messageBody.Replace("{Action By}", personnelString);

                    string personnelString2 = "";
                    foreach (ListViewItem personnelItem in lvRecipients.Items)
                    {
                        personnelString2 = personnelString2 == "" ? personnelItem.Text : personnelString2 + "," + personnelItem.Text;
                    }
                    messageBody = messageBody.Replace("{Reviewed/Involve}", personnelString2);

                    messageBody = messageBody.Replace("{Details}", this.txtDetails.Text);
                    messageBody = messageBody.Replace("{Notes}", this.txtNotes.Text);
                    messageBody = messageBody.Replace("{Company Name}", frmShell.companyDisplayName);

                    sendEmail.messageBody = messageBody;

                    sendEmail.frmSendEmail_Load(null, null);
                    sendEmail.btnSend_Click(null, null);

                    recipient.Email_Sent = true;
                    recipient.Save();
                }
            }
        }

        /// <summary>
        /// The following code initialises when the form is called with
        /// an existing eventID
        /// loads an existing event and its details
        /// </summary>
        private void loadEventDetails()
        {
            // Loads the event by ID; [0] assumes one row matched and throws otherwise.
            XPCollection<Database_Objects.tblEvents> eventCollection = new XPCollection<Database_Objects.tblEvents>();
            eventCollection.CriteriaString = "Event_ID = " + eventID;
            eventCollection.Load();

            currentEvent = eventCollection[0];

            cmbEventType.Text = currentEvent.Event_Type;
            // Each picker assignment raises ValueChanged and so runs caluclateDurration, which can
            // push the end date up to the start date. The end values assigned afterwards then
            // replace that.
            dtpStartDate.Value = currentEvent.Date;
            dtpStartTime.Value = currentEvent.Start_Time;
            // A Target_Date at or before 1 January 1900 counts as unset, and both target pickers
            // fall back to the event Date. For example, a stored 1899-12-30 shows the event's date
            // instead.
            dtpTargetDate.Value = currentEvent.Target_Date > new DateTime(1900, 1, 1) ? currentEvent.Target_Date : currentEvent.Date;
            dtpTargetTime.Value = currentEvent.Target_Date > new DateTime(1900, 1, 1) ? currentEvent.Target_Date : currentEvent.Date;

            comboBox1.Text = currentEvent.RTF_Description;

            // An End_Time whose date is earlier than the event Date is shown as the event Date.
            // The end time picker still takes End_Time's own clock time below.
            if (currentEvent.End_Time.Date < currentEvent.Date)
            {
                dtpEndDate.Value = currentEvent.Date;
            }
            else
            {
                dtpEndDate.Value = currentEvent.End_Time;    
            }
            
            dtpEndTime.Value = currentEvent.End_Time;
            txtSubject.Text = currentEvent.Event_Subject;
            txtDetails.Text = currentEvent.Event_Details;
            txtNotes.Text = currentEvent.Event_Notes;
            cbCancelled.Checked = currentEvent.Cancelled;
            cbCompleted.Checked = currentEvent.Completed;
            txtWorkCentre.Text = currentEvent.Work_Center;
            // Tag keeps the asset ID so that saveEvent writes the same value back unless the user
            // picks another asset.
            txtAsset.Tag = currentEvent.Related_Asset_ID;
            txtAsset.Text = Common.getAssetDescription(currentEvent.Related_Asset_ID);
            txtCreatedBy.Text = Common.getFormattedPersonnelName(currentEvent.Created_By_ID, false);
            txtCreatedOn.Text = currentEvent.Created_On.Date.ToShortDateString();
            
            // With no owner, the box shows "N/A" and Tag is null, so saveEvent leaves Owner_ID as
            // stored.
            if (currentEvent.Owner_ID != null)
            {
                txtOwner.Text =  Common.getFormattedPersonnelName(currentEvent.Owner_ID.Personnel_ID, false);
                txtOwner.Tag = currentEvent.Owner_ID.Personnel_ID;
            }
            else
            {
                txtOwner.Text = "N/A";
                txtOwner.Tag = null;
            }

            // Reverse of the mapping in saveEvent; any code other than H or M shows the Low
            // caption.
            switch (currentEvent.Link_Application)
            {
                case "H":
                    cmbSeverity.Text = "(High) H&S & Legal";
                    break;
                case "M":
                    cmbSeverity.Text = "(Med) Improve Efficiency";
                    break;
                case "L":
                    cmbSeverity.Text = "(Low) Desirable/Non Essential";
                    break;
                default:
                    cmbSeverity.Text = "(Low) Desirable/Non Essential";
                    break;
            }

            // The alarm status and the three lists are filled last, after currentEvent and eventID
            // are both known.
            checkAlarmStatus();

            loadRecipientList();
            loadAttendeeList();
            loadAttachmentList();
        }

        private void checkAlarmStatus()
        {
            // The not-set display is shown first, so any failure below, swallowed by the empty
            // catch, leaves that state.
            lblAlarmNotSet.Visible = true;
            lblAlarmActive.Visible = false;
            pnlAlarmStatus.BackColor = Color.Gray;
            
            try
            {
                // Counts this event's alarms whose Alarm_Status is 'Active'. Any count above zero
                // turns the panel green with the active label.
                object alarmActiveObj = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblDateKeeperAlarms WHERE Event_ID=" + currentEvent.Event_ID.ToString() + " AND Alarm_Status = 'Active'");

                if (alarmActiveObj != null && Convert.ToInt32(alarmActiveObj) > 0)
                {
                    lblAlarmNotSet.Visible = false;
                    lblAlarmActive.Visible = true;
                    pnlAlarmStatus.BackColor = Color.LightGreen;
                }
            }
            catch { }
        }

        private void loadRecipientList()
        {
            // Rebuilds the list from the database each time, so it always reflects the stored link
            // rows rather than local edits.
            lvRecipients.Items.Clear();
            XPCollection<Database_Objects.tblEventsRecipients> recipientCollection = new XPCollection<Database_Objects.tblEventsRecipients>();
            recipientCollection.CriteriaString = "Event.Event_ID = " + eventID;
            recipientCollection.Load();

            foreach (Database_Objects.tblEventsRecipients recipient in recipientCollection)
            {
                // Text is "(logon) title forenames surname". Tag holds the Personnel_ID as a
                // string, which deleteToolStripMenuItem2_Click puts into its criteria.
                ListViewItem newItem = new ListViewItem("(" + recipient.Recipient.Logon_ID + ") " + recipient.Recipient.Title + " " + recipient.Recipient.Forenames + " " + recipient.Recipient.Surname);
                newItem.Tag = recipient.Recipient.Personnel_ID.ToString();

                lvRecipients.Items.Add(newItem);
            }
        }

        private void loadAttachmentList()
        {
            lvAttachments.Items.Clear();
            XPCollection<Database_Objects.tblEventsAttachments> attachmentCollection = new XPCollection<Database_Objects.tblEventsAttachments>();
            attachmentCollection.CriteriaString = "Event.Event_ID = " + eventID;
            attachmentCollection.Load();

            foreach (Database_Objects.tblEventsAttachments attachment in attachmentCollection)
            {
                // The columns are file name, date added and size, so a 1024-byte file shows
                // "1024bytes". Tag holds the Attachment_ID that the open and delete handlers use.
                ListViewItem newItem = new ListViewItem(new string[] { attachment.Attachment.Attachment_Filename, attachment.Attachment.Date_Added.ToShortDateString(), attachment.Attachment.Attachment_Size.ToString() + "bytes" });
                newItem.Tag = attachment.Attachment.Attachment_ID.ToString();

                lvAttachments.Items.Add(newItem);
            }
        }

        private void loadAttendeeList()
        {
            // Both attendee kinds share one list: contacts get a "(C)(" prefix and personnel a
            // "(P)(" prefix. deleteToolStripMenuItem1_Click reads character index 1 of the text to
            // tell them apart, and Tag holds the Contact_ID or Personnel_ID respectively.
            lvAttendees.Items.Clear();
            XPCollection<Database_Objects.tblEventsCompaniesAttendees> companiesAttendeesCollection = new XPCollection<Database_Objects.tblEventsCompaniesAttendees>();
            companiesAttendeesCollection.CriteriaString = "Event.Event_ID = " + eventID;
            companiesAttendeesCollection.Load();

            foreach (Database_Objects.tblEventsCompaniesAttendees attendee in companiesAttendeesCollection)
            {
                ListViewItem newItem = new ListViewItem("(C)(" + attendee.Attendee.Initials + ") " + attendee.Attendee.Title + " " + attendee.Attendee.Fornames + " " + attendee.Attendee.Surname);
                newItem.Tag = attendee.Attendee.Contact_ID.ToString();

                lvAttendees.Items.Add(newItem);
            }

            XPCollection<Database_Objects.tblEventsPersonnelAttendees> personnelAttendeesCollection = new XPCollection<Database_Objects.tblEventsPersonnelAttendees>();
            personnelAttendeesCollection.CriteriaString = "Event.Event_ID = " + eventID;
            personnelAttendeesCollection.Load();

            foreach (Database_Objects.tblEventsPersonnelAttendees attendee in personnelAttendeesCollection)
            {
                ListViewItem newItem = new ListViewItem("(P)(" + attendee.Attendee.Initials + ") " + attendee.Attendee.Title + " " + attendee.Attendee.Forenames + " " + attendee.Attendee.Surname);
                newItem.Tag = attendee.Attendee.Personnel_ID.ToString();

                lvAttendees.Items.Add(newItem);
            }
        }

        /// <summary>
        /// Opens the Personnel search form; once it has closed, the selected personnel id
        /// is recorded in the database as a personnel attendee of this event,
        /// saving the event first if it is new.
        /// Personnel are internal people, contacts are external people.
        /// </summary>
        private void btnAddPersonnelAttendee_Click(object sender, EventArgs e)
        {
            try
            { 
                frmSearchPersonnel searchPersonnel = new frmSearchPersonnel(true);
                searchPersonnel.ShowDialog();
                // An empty or null personnel_ID means the search form closed without a selection,
                // and nothing happens.
                if (searchPersonnel.personnel_ID != "" && searchPersonnel.personnel_ID != null)
                {
                    // Saving first guarantees that currentEvent exists for the link row below.
                    if (eventID == "NEW")
                    {
                        saveEvent();
                    }

                    XPCollection<Database_Objects.tblEventsPersonnelAttendees> attendeesCollection = new XPCollection<Database_Objects.tblEventsPersonnelAttendees>();
                    attendeesCollection.CriteriaString = "Event.Event_ID = " + currentEvent.Event_ID.ToString() + " AND Attendee.Personnel_ID = " + searchPersonnel.personnel_ID.ToString();
                    attendeesCollection.Load();

                    // The link is created only if this person is not already a personnel attendee
                    // of the event; otherwise the user is told and nothing is stored.
                    if (attendeesCollection.Count < 1)
                    {
                        Database_Objects.tblEventsPersonnelAttendees newAttendee = new Database_Objects.tblEventsPersonnelAttendees();
                        newAttendee.Attendee = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPersonnel>(Convert.ToInt32(searchPersonnel.personnel_ID));
                        newAttendee.Event = currentEvent;
                        Session.DefaultSession.Save(newAttendee);

                        loadAttendeeList();
                    }
                    else
                    {
                        MessageBox.Show("Recipient is already in list!");
                    }
                }
            }
            catch(Exception ex) 
            {
                // Any failure in the search, save or insert ends up here, and the list is not
                // reloaded.
                MessageBox.Show("An error has occurred, Recipient probably not added!" + Environment.NewLine + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Opens the Personnel search form; if the event doesn't exist yet it is saved
        /// before a recipient can be added.
        /// The recipients table is then queried to see if the selected person is already
        /// a recipient of this event, if not a new recipient is created.
        /// </summary>
        private void btnAddRecipient_Click(object sender, EventArgs e)
        {
            try
            {                
                // Same flow as adding a personnel attendee, but the link goes into the recipients
                // table that checkNotifiactionEmailsSent emails on Save.
                frmSearchPersonnel searchPersonnel = new frmSearchPersonnel(true);
                searchPersonnel.ShowDialog();
                if (searchPersonnel.personnel_ID != "" && searchPersonnel.personnel_ID != null)
                {
                    if (eventID == "NEW")
                    {
                        saveEvent();
                    }

                    XPCollection<Database_Objects.tblEventsRecipients> recipientsCollection = new XPCollection<Database_Objects.tblEventsRecipients>();
                    recipientsCollection.CriteriaString = "Event.Event_ID = " + currentEvent.Event_ID.ToString() + " AND Recipient.Personnel_ID = " + searchPersonnel.personnel_ID.ToString();
                    recipientsCollection.Load();

                    if (recipientsCollection.Count < 1)
                    {
                        Database_Objects.tblEventsRecipients newRecipient = new Database_Objects.tblEventsRecipients();
                        newRecipient.Recipient = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPersonnel>(Convert.ToInt32(searchPersonnel.personnel_ID));
                        newRecipient.Event = currentEvent;
                        Session.DefaultSession.Save(newRecipient);

                        loadRecipientList();
                    }
                    else
                    {
                        MessageBox.Show("Recipient is already in list!");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error has occurred, Recipient probably not added!" + Environment.NewLine + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Public entry point for adding a recipient whose Personnel_ID is already known. The
        /// default 0 means no person, and the call does nothing.
        /// </summary>
        public void addRecipient(int personnel_ID = 0)
        {
            try
            {
                if (personnel_ID != 0)
                {
                    if (eventID == "NEW")
                    {
                        saveEvent();
                    }

                    XPCollection<Database_Objects.tblEventsRecipients> recipientsCollection = new XPCollection<Database_Objects.tblEventsRecipients>();
                    recipientsCollection.CriteriaString = "Event.Event_ID = " + currentEvent.Event_ID.ToString() + " AND Recipient.Personnel_ID = " + personnel_ID.ToString();
                    recipientsCollection.Load();

                    // A duplicate check on event and person keeps at most one recipient row per
                    // person for each call path.
                    if (recipientsCollection.Count < 1)
                    {
                        Database_Objects.tblEventsRecipients newRecipient = new Database_Objects.tblEventsRecipients();
                        newRecipient.Recipient = Session.DefaultSession.GetObjectByKey<Database_Objects.tblPersonnel>(Convert.ToInt32(personnel_ID));
                        newRecipient.Event = currentEvent;
                        Session.DefaultSession.Save(newRecipient);

                        loadRecipientList();
                    }
                    else
                    {
                        MessageBox.Show("Recipient is already in list!");
                    }
                }
            }
            catch (Exception ex)
            { 
                MessageBox.Show("An error has occurred, Recipient probably not added!"+ Environment.NewLine + Environment.NewLine + ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving the form fields. Link rows, attachments and alarms already
            // stored by the other handlers remain in the database.
            Close();
        }

        /// <summary>
        /// Public hook that replaces the details text; calling it with no argument clears the box.
        /// </summary>
        public void addEventText(string text = "")
        {
            txtDetails.Text = text;
        }

        /// <summary>
        /// Runs on every ValueChanged of the start and end date and time pickers.
        /// </summary>
        private void caluclateDurration(object sender, EventArgs e)
        {
            // The end date is never allowed before the start date. Setting it raises ValueChanged
            // and re-enters this method, which then finds the dates equal and just recalculates.
            if (dtpStartDate.Value.Date > dtpEndDate.Value.Date)
            {
                dtpEndDate.Value = dtpStartDate.Value.Date;
            }

            try
            {
                DateTime start = new DateTime(dtpStartDate.Value.Date.Year, dtpStartDate.Value.Date.Month, dtpStartDate.Value.Date.Day, dtpStartTime.Value.Hour, dtpStartTime.Value.Minute, 0);
                DateTime end = new DateTime(dtpEndDate.Value.Date.Year, dtpEndDate.Value.Date.Month, dtpEndDate.Value.Date.Day, dtpEndTime.Value.Hour, dtpEndTime.Value.Minute, 0);
                // For example, 1 March 09:15 to 3 March 17:45 gives 2 days 8:30, shown as "2 Days
                // 8h 30m". A same-day end of 09:30 against a start of 10:00 gives a negative span,
                // shown as "0 Days 0h -30m".
                TimeSpan timespan = end - start;
                TimeSpan timespanRemainder = timespan.Subtract(TimeSpan.FromDays(timespan.Days));

                txtDurration.Text = timespan.Days.ToString() + " Days " + timespanRemainder.Hours.ToString() + "h "+ timespan.Minutes.ToString("00") + "m";
            }
            catch { }
        }

        private void btnChangeOwner_Click(object sender, EventArgs e)
        {
            frmSearchPersonnel searchPersonnel = new frmSearchPersonnel(true);
            searchPersonnel.ShowDialog();
            // Only the form changes here; the new owner is stored on the next saveEvent through
            // the int in Tag.
            if (searchPersonnel.personnel_ID != "" && searchPersonnel.personnel_ID != null)
            {
                txtOwner.Text = Common.getFormattedPersonnelName(Convert.ToInt32(searchPersonnel.personnel_ID), false);
                txtOwner.Tag = Convert.ToInt32(searchPersonnel.personnel_ID);
            }
        }

        /// <summary>
        /// Public entry point for adding an external contact as an attendee by Contact_ID. The
        /// default 0 does nothing, and any failure shows a generic message.
        /// </summary>
        public void addContactAttendee(int contact_ID = 0)
        {
            try
            {
                if (contact_ID != 0)
                {
                    if (eventID == "NEW")
                    {
                        saveEvent();
                    }

                    XPCollection<Database_Objects.tblEventsCompaniesAttendees> attendeesCollection = new XPCollection<Database_Objects.tblEventsCompaniesAttendees>();
                    attendeesCollection.CriteriaString = "Event.Event_ID = " + currentEvent.Event_ID.ToString() + " AND Attendee.Contact_ID = " + contact_ID.ToString();
                    attendeesCollection.Load();

                    // A link row is inserted only if this contact is not already an attendee of
                    // the event.
                    if (attendeesCollection.Count < 1)
                    {
                        Database_Objects.tblEventsCompaniesAttendees newAttendee = new Database_Objects.tblEventsCompaniesAttendees();
                        newAttendee.Attendee = Session.DefaultSession.GetObjectByKey<Database_Objects.tblContacts>(Convert.ToInt32(contact_ID));
                        newAttendee.Event = currentEvent;
                        Session.DefaultSession.Save(newAttendee);

                        loadAttendeeList();
                    }
                    else
                    {
                        MessageBox.Show("Contact is already in list!");
                    }
                }
            }
            catch
            {
                MessageBox.Show("Record not inserted!");
            }
        }

        /// <summary>
        /// Acts on the first selected attendee only. Its text prefix decides which link table to
        /// delete from, and Tag gives the ID.
        /// </summary>
        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (lvAttendees.SelectedItems.Count > 0)
            {
                char[] itemPrefix = lvAttendees.SelectedItems[0].Text.ToCharArray();

                // itemPrefix[1] is the letter in "(C)(" or "(P)(" built by loadAttendeeList, so
                // changing that text format would break this choice.
                if (itemPrefix[1].ToString() == "C")
                {
                    XPCollection<Database_Objects.tblEventsCompaniesAttendees> eventAttendeeCollection = new XPCollection<Database_Objects.tblEventsCompaniesAttendees>();
                    eventAttendeeCollection.CriteriaString = "Attendee.Contact_ID = " + lvAttendees.SelectedItems[0].Tag.ToString() + " AND Event.Event_ID = " + currentEvent.Event_ID.ToString();
                    eventAttendeeCollection.Load();

                    if (eventAttendeeCollection.Count > 0)
                    {
                        // Deletes only the first matching link row; the contact or personnel
                        // record itself is untouched.
                        Session.DefaultSession.Delete(eventAttendeeCollection[0]);
                    }
                    else
                    {
                        MessageBox.Show("Could not delete record, because it could not be found! It may have been already deleted...");
                    }
                }
                else if (itemPrefix[1].ToString() == "P")
                {
                    XPCollection<Database_Objects.tblEventsPersonnelAttendees> eventAttendeeCollection = new XPCollection<Database_Objects.tblEventsPersonnelAttendees>();
                    eventAttendeeCollection.CriteriaString = "Attendee.Personnel_ID = " + lvAttendees.SelectedItems[0].Tag.ToString() + " AND Event.Event_ID = " + currentEvent.Event_ID.ToString();
                    eventAttendeeCollection.Load();

                    if (eventAttendeeCollection.Count > 0)
                    {
                        Session.DefaultSession.Delete(eventAttendeeCollection[0]);
                    }
                    else
                    {
                        MessageBox.Show("Could not delete record, because it could not be found! It may have been already deleted...");
                    }
                }

                // Reloaded in every case, so rows already removed elsewhere also disappear from
                // the view.
                loadAttendeeList();
            }
        }

        /// <summary>
        /// Removes the selected recipient's link row for this event, matched by the Personnel_ID in
        /// Tag, then rebuilds the list.
        /// </summary>
        private void deleteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (lvRecipients.SelectedItems.Count > 0)
            {
                XPCollection<Database_Objects.tblEventsRecipients> eventRecipientCollection = new XPCollection<Database_Objects.tblEventsRecipients>();
                eventRecipientCollection.CriteriaString = "Recipient.Personnel_ID = " + lvRecipients.SelectedItems[0].Tag.ToString() + " AND Event.Event_ID = " + currentEvent.Event_ID.ToString();
                eventRecipientCollection.Load();

                if (eventRecipientCollection.Count > 0)
                {
                    Session.DefaultSession.Delete(eventRecipientCollection[0]);
                }
                else
                {
                    MessageBox.Show("Could not delete record, because it could not be found! It may have been already deleted...");
                }

                loadRecipientList();
            }
        }

        private void btnAddAttachment_Click(object sender, EventArgs e)
        {
            // A cancelled dialog adds nothing.
            if (ofdAttachment.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            foreach (string attachment in ofdAttachment.FileNames)
            {
                try
                {
                    // The whole file is read into memory; the (int) cast on the length limits one
                    // attachment to the int range.
                    FileStream fs = new FileStream(attachment, FileMode.Open, FileAccess.Read);
                    BinaryReader br = new BinaryReader(fs);

                    long numBytes = new FileInfo(attachment).Length;
                    byte[] buffer = br.ReadBytes((int)numBytes);
                    fs.Close();
                    fs.Dispose();
                    br.Close();

                    Database_Objects.tblAttachments newAttachment = new Database_Objects.tblAttachments();

                    // In database mode the bytes go into Attachment_File. In external mode the
                    // column stays empty and the file is copied below.
                    if (!externalAttachmentStorage)
                    {
                        newAttachment.Attachment_File = buffer;
                    }

                    // The name is the last path segment, so "C:\docs\plan.pdf" gives "plan.pdf".
                    string[] fileNameParts = attachment.Split('\\', '/');
                    newAttachment.Attachment_Filename = fileNameParts[fileNameParts.Length - 1];

                    newAttachment.Attachment_Size = Convert.ToInt32(numBytes);
                    newAttachment.Date_Added = DateTime.Now;
                    // The attachment row is stored first so that Attachment_ID exists for the
                    // external file name "(ID) name".
                    Session.DefaultSession.Save(newAttachment);

                    if (externalAttachmentStorage)
                    {
                        if (Directory.Exists(externalAttachmentLocation))
                        {
                            // External files are named "(ID) original name" in the configured
                            // folder, and an existing file with that name is overwritten. A
                            // folder path ending in "\" does not gain a second one.
                            File.Copy(attachment, Path.Combine(externalAttachmentLocation, "(" + newAttachment.Attachment_ID.ToString() + ") " + newAttachment.Attachment_Filename), true);
                        }
                        else
                        {
                            // The attachment row and its event link are still stored after this
                            // message; only the file copy is skipped.
                            MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be saved!");
                        }
                    }

                    // A new event is saved only now, after the attachment row itself has been
                    // stored.
                    if (eventID == "NEW")
                    {
                        saveEvent();
                    }

                    Database_Objects.tblEventsAttachments eventAttachment = new Database_Objects.tblEventsAttachments();
                    eventAttachment.Event = currentEvent;
                    eventAttachment.Attachment = newAttachment;
                    Session.DefaultSession.Save(eventAttachment);

                    loadAttachmentList();
                }
                catch (Exception ex)
                {
                    // A failure for one file is written to the console, and the loop moves on to
                    // the next file.
                    Console.WriteLine("Attachment Not Added!", ex.ToString());
                }
            }
        }

        /// <summary>
        /// Opens the selected attachment by writing or copying it into a temp folder under the
        /// user's application data folder. It is then started with the program the shell associates
        /// with its extension.
        /// </summary>
        private void lvAttachments_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lvAttachments.SelectedItems.Count > 0)
            {
                try
                {
                    Database_Objects.tblAttachments attachment = Session.DefaultSession.GetObjectByKey<Database_Objects.tblAttachments>(Convert.ToInt32(lvAttachments.SelectedItems[0].Tag));
                    if (attachment != null)
                    {
                        if (!System.IO.Directory.Exists(Application.UserAppDataPath + "\\temp\\"))
                        {
                            System.IO.Directory.CreateDirectory(Application.UserAppDataPath + "\\temp\\");
                        }

                        if (!externalAttachmentStorage)
                        {
                            // The temp copy keeps the original file name, so opening another
                            // attachment with the same name replaces it.
                            string filePath = Application.UserAppDataPath + "\\temp\\" + attachment.Attachment_Filename;
                            FileStream fs = System.IO.File.Open(filePath, FileMode.Create);
                            fs.Write(attachment.Attachment_File, 0, attachment.Attachment_File.Length);
                            fs.Close();

                            System.Diagnostics.Process.Start(filePath);
                        }
                        else
                        {
                            if (Directory.Exists(externalAttachmentLocation))
                            {
                                string filePath = Application.UserAppDataPath + "\\temp\\" + attachment.Attachment_Filename;
                                // External files are found by the same "(ID) name" pattern that
                                // btnAddAttachment_Click uses when copying them in.
                                File.Copy(Path.Combine(externalAttachmentLocation, "(" + attachment.Attachment_ID.ToString() + ") " + attachment.Attachment_Filename), filePath, true);

                                System.Diagnostics.Process.Start(filePath);
                            }
                            else
                            {
                                MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be loaded!");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes only the link between this event and the attachment. The tblAttachments row and
        /// any external file stay in place and remain available to other events that link them.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (lvAttachments.SelectedItems.Count > 0)
            {
                XPCollection<Database_Objects.tblEventsAttachments> eventAttachmentCollection = new XPCollection<Database_Objects.tblEventsAttachments>();
                eventAttachmentCollection.CriteriaString = "Event.Event_ID = " + currentEvent.Event_ID.ToString() + " AND Attachment.Attachment_ID = " + lvAttachments.SelectedItems[0].Tag.ToString();
                eventAttachmentCollection.Load();

                if (eventAttachmentCollection.Count > 0)
                {
                    Session.DefaultSession.Delete(eventAttachmentCollection[0]);
                }
                else
                {
                    MessageBox.Show("Could not delete attachment link because it could not be found! It may have been already deleted...");
                }

                loadAttachmentList();
            }
        }

        /// <summary>
        /// Every personnel attendee who is not yet a recipient becomes one, so they are also
        /// emailed on the next Save. Contact attendees are not copied.
        /// </summary>
        private void copyPersonnelAttendeesToRecipients_Click(object sender, EventArgs e)
        {
            XPCollection<Database_Objects.tblEventsPersonnelAttendees> personnelAttendeesCollection = new XPCollection<Database_Objects.tblEventsPersonnelAttendees>();
            personnelAttendeesCollection.CriteriaString = "Event.Event_ID = " + eventID;
            personnelAttendeesCollection.Load();

            foreach (Database_Objects.tblEventsPersonnelAttendees attendee in personnelAttendeesCollection)
            {
                XPCollection<Database_Objects.tblEventsRecipients> recipientsCollection = new XPCollection<Database_Objects.tblEventsRecipients>();
                recipientsCollection.CriteriaString = "Event.Event_ID = " + currentEvent.Event_ID.ToString() + " AND Recipient.Personnel_ID = " + attendee.Attendee.Personnel_ID.ToString();
                recipientsCollection.Load();

                if (recipientsCollection.Count < 1)
                {
                    Database_Objects.tblEventsRecipients newRecipient = new Database_Objects.tblEventsRecipients();
                    newRecipient.Recipient = attendee.Attendee;
                    newRecipient.Event = currentEvent;
                    Session.DefaultSession.Save(newRecipient);

                    // Reloaded after each insert, so the view grows as people are added.
                    loadRecipientList();
                }
            }
        }

        private void frmEntryDetails_Load(object sender, EventArgs e)
        {
        }

        private void lvAttachments_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label15_Click(object sender, EventArgs e)
        {

        }

        private void txtDurration_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtDurration_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Reads the "hh:mm" duration and sets the end time to the start time plus that amount;
        /// parts that do not parse count as zero. For example, "02:30" on a 09:00 start gives an
        /// end time of 11:30. Text without a colon makes times[1] throw.
        /// </summary>
        private void txtDurration_Leave(object sender, EventArgs e)
        {
            string[] times = txtDurration.Text.Split(':');
            int hours = 0;
            int.TryParse(times[0], out hours);
            int minutes = 0;
            int.TryParse(times[1], out minutes);

            // Only the end time picker changes. Since saveEvent keeps just its hour and minute,
            // 23:00 plus "02:00" gives 01:00 on the unchanged end date.
            dtpEndTime.Value = dtpStartTime.Value.AddHours(hours).AddMinutes(minutes);
        }

        private void btnFollowUp_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will create a new follow-up event based on this event, do you wish to continue?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {

                if (eventID == "NEW")
                {
                    saveEvent();
                }

                // Keeps the current Event_ID so the link rows can be read from it after the next
                // save.
                int parentEventID = currentEvent.Event_ID;
                // With eventID set to "NEW", the next saveEvent assigns a new No from the type
                // sequence and sets the creation fields again.
                eventID = "NEW";

                // For example, subject "Leak" becomes "FU: Leak".
                txtSubject.Text = "FU: " + txtSubject.Text;

                saveEvent();

                //Save Recipients
                XPCollection<Database_Objects.tblEventsRecipients> recipientsCollection = new XPCollection<Database_Objects.tblEventsRecipients>();
                // Each loop below reads the link rows of parentEventID and stores a copy that
                // points at currentEvent: recipients, related companies, contact attendees,
                // personnel attendees and attachments.
                recipientsCollection.CriteriaString = "Event.Event_ID = " + parentEventID.ToString();
                recipientsCollection.Load();
                foreach (Database_Objects.tblEventsRecipients recipient in recipientsCollection)
                {
                    Database_Objects.tblEventsRecipients newRecipient = new Database_Objects.tblEventsRecipients();
                    newRecipient.Recipient = recipient.Recipient;
                    newRecipient.Event = currentEvent;
                    newRecipient.Save();
                }

                //Save Related Companies
                XPCollection<Database_Objects.tblEventsCompanies> relatedCompaniesCollection = new XPCollection<Database_Objects.tblEventsCompanies>();
                relatedCompaniesCollection.CriteriaString = "Event.Event_ID = " + parentEventID.ToString();
                relatedCompaniesCollection.Load();

                foreach (Database_Objects.tblEventsCompanies company in relatedCompaniesCollection)
                {
                    Database_Objects.tblEventsCompanies newCompany = new Database_Objects.tblEventsCompanies();                    
                    newCompany.Company = company.Company;
                    newCompany.Event = currentEvent;
                    newCompany.Event_ID = currentEvent.Event_ID;
                    newCompany.Save();
                }

                //Save Contact Attendees
                XPCollection<Database_Objects.tblEventsCompaniesAttendees> attendeesCollection = new XPCollection<Database_Objects.tblEventsCompaniesAttendees>();
                attendeesCollection.CriteriaString = "Event.Event_ID = " + parentEventID.ToString();
                attendeesCollection.Load();
                foreach (Database_Objects.tblEventsCompaniesAttendees attendee in attendeesCollection)
                {
                    Database_Objects.tblEventsCompaniesAttendees newAttendee = new Database_Objects.tblEventsCompaniesAttendees();
                    newAttendee.Attendee = attendee.Attendee;
                    newAttendee.Event = currentEvent;
                    newAttendee.Save();
                }

                //Save Personnel Attendees
                XPCollection<Database_Objects.tblEventsPersonnelAttendees> personnelAttendeesCollection = new XPCollection<Database_Objects.tblEventsPersonnelAttendees>();
                personnelAttendeesCollection.CriteriaString = "Event.Event_ID = " + parentEventID.ToString();
                personnelAttendeesCollection.Load();
                foreach (Database_Objects.tblEventsPersonnelAttendees attendee in personnelAttendeesCollection)
                {
                    Database_Objects.tblEventsPersonnelAttendees newAttendee = new Database_Objects.tblEventsPersonnelAttendees();
                    newAttendee.Attendee = attendee.Attendee;
                    newAttendee.Event = currentEvent;
                    newAttendee.Save();
                }

                //Save Attachments
                XPCollection<Database_Objects.tblEventsAttachments> eventAttachmentCollection = new XPCollection<Database_Objects.tblEventsAttachments>();
                eventAttachmentCollection.CriteriaString = "Event.Event_ID = " + parentEventID.ToString();
                eventAttachmentCollection.Load();
                foreach (Database_Objects.tblEventsAttachments attachment in eventAttachmentCollection)
                {
                    Database_Objects.tblEventsAttachments newAttachment = new Database_Objects.tblEventsAttachments();
                    newAttachment.Attachment = attachment.Attachment;
                    newAttachment.Event = currentEvent;
                    newAttachment.Save();
                }

                // The event is reopened in frmEntryDetails by its ID, and this form is disposed
                // without going through Close.
                frmEntryDetails newEventEntry = new frmEntryDetails(currentEvent.Event_ID.ToString(), "", DateTime.Now);
                newEventEntry.Show();
                this.Dispose();
            }
        }

        private void btnLinkedRecords_Click(object sender, EventArgs e)
        {
            // A stored Event_ID is needed for the linked records form, so a new event is saved
            // first.
            if (eventID == "NEW")
            {
                saveEvent();
            }

            DateKeeper.frmDatekeeperLinkedRecords linkedRecordsForm = new DateKeeper.frmDatekeeperLinkedRecords(currentEvent.Event_ID);
            linkedRecordsForm.ShowDialog();
        }

        private void dtpStartDate_Leave(object sender, EventArgs e)
        {
            // Leaving the start date pulls an earlier end date up to it, including the start
            // picker's time of day.
            if (dtpEndDate.Value.Date < dtpStartDate.Value.Date)
            {
                dtpEndDate.Value = dtpStartDate.Value;
            }
        }

        private void dtpEndDate_Leave(object sender, EventArgs e)
        {
            // Only warns; the end date is not changed here.
            if (dtpEndDate.Value.Date < dtpStartDate.Value.Date)
            {
                MessageBox.Show("The current End Date is prior to the Start Date, please select a valid start date!");
            }
        }

        private void btnWorkCentre_Click(object sender, EventArgs e)
        {
            frmSearchWorkCentres searchWorkCentre = new frmSearchWorkCentres(false);
            searchWorkCentre.ShowDialog();

            // The code is copied whatever the dialog returned; the asset picker below checks for 0
            // first.
            txtWorkCentre.Text = searchWorkCentre.wcCode;
        }

        private void btnLinkedAsset_Click(object sender, EventArgs e)
        {
            frmSearchFixedAssets searchFixedAssets = new frmSearchFixedAssets(false, true);
            searchFixedAssets.ShowDialog();

            // An asset_ID of 0 means nothing was chosen, and the current asset is kept. Otherwise
            // Tag stores the int for saveEvent and the box shows its description.
            if (searchFixedAssets.asset_ID != 0)
            {
                txtAsset.Tag = searchFixedAssets.asset_ID;
                txtAsset.Text = Common.getAssetDescription(searchFixedAssets.asset_ID);
            }
        }
    }
}
