/*
 * Edits one calendar event and the records linked to it: companies, contact and personnel
 * attendees, recipients, attachments and travel trips. The constructor either prepares a blank
 * event, with eventID holding the sentinel "NEW", or fills the controls through loadEventDetails,
 * which sets currentEvent and reloads every list. Most add, alarm and link actions call saveEvent
 * first while eventID is still "NEW", because link rows need currentEvent and its Event_ID. After
 * each insert or delete, the matching list view is rebuilt from the database. saveEvent also
 * rebuilds the communication records for the event, and a separate button can create
 * production-order and SFDC booking rows from the event's times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using System.Drawing;
using Database_Objects;
using System.Runtime.InteropServices;
using NORNEREN.CommonCode;
using System.IO;
using System.Diagnostics;
using NORNEREN.DateKeeper;

namespace NORNEREN
{
    public partial class frmEntryDetails : Form
    {
        /// <summary>
        /// Win32 scroll-bar selectors for the wBar argument of ShowScrollBar: 0 is the horizontal
        /// bar and 1 is the vertical bar.
        /// </summary>
        private const uint SB_HORZ = 0x00000000;
        private const uint SB_VERT = 0x00000001;
        private const uint ESB_DISABLE_BOTH = 0x00000003;
        private const uint ESB_ENABLE_BOTH = 0x00000000;

        /// <summary>
        /// Holds "NEW" until the first successful save, then the saved Event_ID as a string. Many
        /// handlers compare it with "NEW" to decide whether to insert the event before attaching
        /// child rows.
        /// </summary>
        public string eventID;

        /// <summary>
        /// The loaded or most recently saved event. It stays null for a new event until saveEvent
        /// runs, so handlers that read currentEvent.Event_ID depend on that earlier save.
        /// </summary>
        tblEvents currentEvent;
        /// <summary>
        /// All event and link reads and writes in this form go through this session. Global
        /// settings and SFDC rows use Session.DefaultSession instead.
        /// </summary>
        Session dkSession = new Session();
        /// <summary>
        /// Read once in the constructor from the "External_Attachments" setting. When true,
        /// attachment bytes are kept in a folder instead of the database row.
        /// </summary>
        bool externalAttachmentStorage;
        string externalAttachmentLocation = "";

        /// <summary>
        /// Win32 call that shows or hides a scroll bar on a window handle. It is used because the
        /// list views are set non-scrollable in the designer. The returned bool is ignored.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

        /// <summary>
        /// EventIn is an Event_ID string, or null or "NEW" for a new event. Type presets the event
        /// type and window title. day is used only for the start date of a new event.
        /// </summary>
        public frmEntryDetails(string EventIn, string Type, DateTime day)
        {
            InitializeComponent();

            // The SFDC button is hidden in the designer and is shown here only when the shell's
            // company name equals one fixed value.
            if (frmShell.companyName == "LanviVio Ltd")
            {
                btnCreateSFDCRecords.Visible = true;
            }

            // This gives dkSession the same database as the XPO default session while it stays a
            // separate session object.
            dkSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
            
            
            // The wBar passed is SB_VERT, the vertical bar. These list views have Scrollable
            // set to false in the designer, so the bar is forced on here.
            try
            {
                ShowScrollBar(lvCompanies.Handle, (int)SB_VERT, true);
                ShowScrollBar(lvAttendees.Handle, (int)SB_VERT, true);
                ShowScrollBar(lvRecipients.Handle, (int)SB_VERT, true);
                ShowScrollBar(lvAttachments.Handle, (int)SB_VERT, true);
            }
            catch (EntryPointNotFoundException)
            {
                // Where user32 is not there (Mono) the lists keep their own scrollbars.
            }

            // Looks up the external-attachment setting by its key. If the row is missing, a
            // default row is written with external storage off and an empty folder, so later opens
            // take the first branch. The fields keep their defaults of false and "" for this run.
            tblGlobalSettings gSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("External_Attachments");
            if (gSetting != null)
            {
                externalAttachmentStorage = gSetting.BoolValue;
                externalAttachmentLocation = gSetting.StringValue;
            }
            else
            {
                gSetting = new tblGlobalSettings();
                gSetting.Setting = "External_Attachments";
                gSetting.StringValue = ""; // File directory.
                gSetting.BoolValue = false;
                Session.DefaultSession.Save(gSetting);
            }

            eventID = EventIn;
            
            // Example: Type "Visit" gives the title "Visit Details". For an existing event the
            // title uses whatever Type the caller passed, even an empty one.
            this.Text = Type + " Details";

            // A null id is normalised to "NEW", so later checks only need to test for that string.
            if ((eventID == "NEW") || (eventID == null))
            {

                eventID = "NEW";
                cmbEventType.Text = Type;
                dtpStartDate.Value = day;

                // The owner defaults to the logged-in user. Tag keeps the numeric Personnel_ID
                // that saveEvent and the SFDC handler read back, while Text is only for display.
                txtOwner.Text = Common.getFormattedPersonnelName(Convert.ToInt32(frmShell.User_ID), false);
                txtOwner.Tag = Convert.ToInt32(frmShell.User_ID);
            }
            else
            {
                loadEventDetails();
            }
        }
        
        /// <summary>
        /// Writes the form to a tblEvents row. For a new event the creator fields are filled and a
        /// new row is inserted. Otherwise the loaded currentEvent is updated in place. After a
        /// successful save, eventID and currentEvent point at the saved row, so callers can rely on
        /// currentEvent.Event_ID afterwards. Errors are shown in a message box and not rethrown, so
        /// callers continue even if nothing was saved.
        /// </summary>
        private void saveEvent()
        {
            tblEvents EventInstance = new tblEvents(dkSession);

            // An empty string is treated like "NEW" here, although other handlers test only for
            // "NEW".
            if ((eventID == "") || (eventID == "NEW") || (eventID == null))
            {

                EventInstance.Date = dtpStartDate.Value.Date;
                EventInstance.Event_Details = txtDetails.Text;
                EventInstance.Event_Subject = txtSubject.Text;
                EventInstance.Cancelled = cbCancelled.Checked;
                EventInstance.Completed = cbCompleted.Checked;
                EventInstance.Created_By = frmShell.Username;
                EventInstance.Created_By_ID = Convert.ToInt32(frmShell.User_ID);
                EventInstance.Created_On = DateTime.Now.Date;
                // The start is built from the date picker's day and the time picker's hour and
                // minute, with seconds forced to zero. Example: date picker day D and time picker
                // 14:35:20 give D at 14:35:00. The end time is built the same way from the two end
                // pickers.
                EventInstance.Start_Time = new DateTime(dtpStartDate.Value.Date.Year,dtpStartDate.Value.Date.Month,dtpStartDate.Value.Date.Day, dtpStartTime.Value.Hour, dtpStartTime.Value.Minute, 0);
                EventInstance.End_Time = new DateTime(dtpEndDate.Value.Date.Year, dtpEndDate.Value.Date.Month, dtpEndDate.Value.Date.Day, dtpEndTime.Value.Hour, dtpEndTime.Value.Minute, 0);
                EventInstance.Event_Notes = txtNotes.Text;
                EventInstance.Private = cbPrivate.Checked;
                EventInstance.Work_Center = txtWorkCentre.Text;
                EventInstance.Event_Type = cmbEventType.Text;

                if (txtOwner.Tag != null)
                {
                    // Tag is the Personnel_ID int. The owner reference is fetched through
                    // dkSession so it belongs to the same session as the event being saved.
                    EventInstance.Owner_ID = dkSession.GetObjectByKey<tblPersonnel>(txtOwner.Tag);
                }
            }
            else
            {
                // In this branch EventInstance becomes currentEvent, so every assignment below
                // changes the loaded object directly. Created_By and Created_On are left
                // unchanged.
                EventInstance = currentEvent;
                EventInstance.Date = dtpStartDate.Value.Date;
                EventInstance.Event_Details = txtDetails.Text;
                EventInstance.Cancelled = cbCancelled.Checked;
                EventInstance.Event_Subject = txtSubject.Text;
                EventInstance.Start_Time = new DateTime(dtpStartDate.Value.Date.Year, dtpStartDate.Value.Date.Month, dtpStartDate.Value.Date.Day, dtpStartTime.Value.Hour, dtpStartTime.Value.Minute, 0);
                EventInstance.End_Time = new DateTime(dtpEndDate.Value.Date.Year, dtpEndDate.Value.Date.Month, dtpEndDate.Value.Date.Day, dtpEndTime.Value.Hour, dtpEndTime.Value.Minute, 0);
                EventInstance.Event_Notes = txtNotes.Text;
                EventInstance.Private = cbPrivate.Checked;
                EventInstance.Work_Center = txtWorkCentre.Text;
                EventInstance.Event_Type = cmbEventType.Text;
                if (txtOwner.Tag != null)
                {
                    EventInstance.Owner_ID = dkSession.GetObjectByKey<tblPersonnel>(txtOwner.Tag);
                }
            }

            // A communication record is offered only for an event that already exists
            // (currentEvent not null) and whose type text exactly matches one of the listed types.
            bool logCompleted = false;
            if (currentEvent != null && new[] { "Appointment", "Visit", "Phonecall", "Letter", "Task", "Reminder", "Maintenance", "Calibration", "Training", "Risk Assessment" }.Contains(cmbEventType.Text))
            {
                // The prompt appears only when Completed goes from unchecked to checked. The
                // comparison must run before Completed is assigned below, because in the edit
                // branch EventInstance and currentEvent are the same object and the change would
                // no longer be visible.
                if (cbCompleted.Checked && cbCompleted.Checked != currentEvent.Completed)
                {
                    frmYesNo newForm = new frmYesNo("Do you want to also create a communication record for this event?", "Create communication record", "Question");
                    newForm.ShowDialog();
                    if (newForm.result == true)
                    {
                        logCompleted = true;
                    }
                }
            }

            EventInstance.Completed = cbCompleted.Checked;

            try
            {
                // Save assigns Event_ID for a new row. It is copied into eventID and currentEvent
                // so that later calls treat the event as existing.
                dkSession.Save(EventInstance);
                eventID = Convert.ToString(EventInstance.Event_ID);
                currentEvent = EventInstance;

                // Delete any existing communications for this event.
                int resultDel = dkSession.ExecuteNonQuery("DELETE FROM tblCommunications WHERE Sending_Object_Type = 'DateKeeper' AND Sending_Object_ID = " + currentEvent.Event_ID.ToString());


                // Communications are rebuilt when the user asked for them or when the delete above
                // removed any rows. This keeps existing communications in step with the latest
                // subject, type and details on every save. Example: two linked companies and one
                // contact attendee produce three new communication records.
                if ((logCompleted == true) || (resultDel > 0))
                {
                    XPCollection<tblEventsCompanies> tblCompanies = new XPCollection<tblEventsCompanies>(dkSession);
                    tblCompanies.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", currentEvent.Event_ID);
                    tblCompanies.Load();

                    foreach (tblEventsCompanies item in tblCompanies)
                    {
                        Communications CommunicationsInstance = new Communications();

                        CommunicationsInstance.type = currentEvent.Event_Type;
                        CommunicationsInstance.sendingObjectType = "DateKeeper";
                        CommunicationsInstance.sendingObjectID = currentEvent.Event_ID;
                        CommunicationsInstance.relatedCompany = item.Company.Company_ID;
                        CommunicationsInstance.subject = txtSubject.Text;
                        CommunicationsInstance.content = currentEvent.Event_Details;

                        CommunicationsInstance.createCommunication();
                    }

                    XPCollection<tblEventsCompaniesAttendees> tblContactAttendees = new XPCollection<tblEventsCompaniesAttendees>(dkSession);
                    tblContactAttendees.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", currentEvent.Event_ID);
                    tblContactAttendees.Load();

                    foreach (tblEventsCompaniesAttendees item in tblContactAttendees)
                    {
                        Communications CommunicationsInstance = new Communications();
                        CommunicationsInstance.type = currentEvent.Event_Type;
                        CommunicationsInstance.sendingObjectType = "DateKeeper";
                        CommunicationsInstance.sendingObjectID = currentEvent.Event_ID;
                        CommunicationsInstance.relatedContact = item.Attendee.Contact_ID;
                        CommunicationsInstance.subject = txtSubject.Text;
                        CommunicationsInstance.content = currentEvent.Event_Details;
                        CommunicationsInstance.createCommunication();
                    }
                }

                
                
            }
            catch (Exception expn)
            {
                MessageBox.Show("Record Not Updated!!!" + Environment.NewLine + Environment.NewLine + expn.Message, "Error");
            }
        }

        /// <summary>
        /// Both branches save before opening the alarm dialog, so currentEvent has an Event_ID to
        /// pass. The message is shown only when that save created the event.
        /// </summary>
        private void btnAlarmOptions_Click(object sender, EventArgs e)
        {
            if (eventID == "NEW")
            {
                saveEvent();

                MessageBox.Show("As you have added an alarm, this event has been automatically saved", "Information");
            }
            else
            {
                saveEvent();
            }
            // The alarm dialog gets the start date and time as two separate values, taken straight
            // from the pickers rather than from the saved row.
            frmAlarmOptions alarmOptions = new frmAlarmOptions(currentEvent.Event_ID, dtpStartTime.Value, dtpStartDate.Value);
            alarmOptions.ShowDialog();

            // Refreshes the alarm banner after the dialog closes, so alarms added or removed there
            // are reflected.
            checkAlarmStatus();
        }

        /// <summary>
        /// Saves and closes the form. Any exception is swallowed, which leaves the form open.
        /// saveEvent handles its own save errors, so the form still closes after a failed save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                saveEvent();

                // Only for two specific company database names: if the event is linked to a sales
                // order line with a required date, a date that differs from the event's day
                // triggers a warning. The form still closes afterwards.
                if((frmShell.companyDBName == "LanviVio")||(frmShell.companyDBName == "EvvoRix"))
                {
                    DateTime? salesOrderDueDate = DateKeeper.EaBespokeCode.GetSalesOrderLineDateRequiredForLinkedRecord(this.currentEvent.Event_ID, Factory.CreateNewSession());

                    if (salesOrderDueDate != null)
                    {
                        if (((DateTime)salesOrderDueDate).Date != currentEvent.Date.Date)
                        {
                            MessageBox.Show("WARNING: Date of event does not match Required Delivery record of linked Sales Order!");
                        }
                    }
                }

                this.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Loads the event whose Event_ID equals eventID and copies its fields into the controls,
        /// then refreshes the alarm banner and all five lists. Indexing [0] assumes the query found
        /// a row. If none exists, an exception is thrown from the constructor.
        /// </summary>
        private void loadEventDetails()
        {
            XPCollection<tblEvents> tblEvents = new XPCollection<tblEvents>(dkSession);
            tblEvents.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event_ID", eventID);
            tblEvents.Load();

            currentEvent = tblEvents[0];

            cmbEventType.Text = currentEvent.Event_Type;
            dtpStartDate.Value = currentEvent.Date;
            dtpStartTime.Value = currentEvent.Start_Time;
            // If the stored end time's date is before the event date, the end date picker shows
            // the event date instead. The end time of day is still taken from End_Time on the next
            // line.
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
            cbPrivate.Checked = currentEvent.Private;
            txtWorkCentre.Text = currentEvent.Work_Center;
            txtWCDescription.Text = Common.getWorkCentreDescription(currentEvent.Work_Center);
            txtCreatedBy.Text = Common.getFormattedPersonnelName(currentEvent.Created_By_ID, false);
            txtCreatedOn.Text = currentEvent.Created_On.Date.ToShortDateString();

            // An event without an owner shows "N/A" with a null Tag. saveEvent then leaves
            // Owner_ID untouched, and the SFDC handler refuses to run.
            if (currentEvent.Owner_ID != null)
            {
                txtOwner.Text = Common.getFormattedPersonnelName(currentEvent.Owner_ID.Personnel_ID, false);
                txtOwner.Tag = currentEvent.Owner_ID.Personnel_ID;
            }
            else
            {
                txtOwner.Text = "N/A";
                txtOwner.Tag = null;
            }

            checkAlarmStatus();


            loadRecipientList();
            loadAttendeeList();
            loadCompaniesList();
            loadAttachmentList();
            loadTrips();
        }

        /// <summary>
        /// Starts from the "Alarm Not Set" state so that a failed query leaves that default. The
        /// banner turns green only when at least one alarm for this event has status 'Active'.
        /// </summary>
        private void checkAlarmStatus()
        {
            lblAlarmNotSet.Visible = true;
            lblAlarmActive.Visible = false;
            pnlAlarmStatus.BackColor = Color.Gray;

            try
            {
                // Uses currentEvent, so this depends on an event having been loaded or saved. A
                // null currentEvent throws inside the try and keeps the default banner.
                object result = dkSession.ExecuteScalar("SELECT COUNT(*) FROM tblDateKeeperAlarms WHERE Event_ID=" + currentEvent.Event_ID.ToString() + " AND Alarm_Status = 'Active'");
                if (result != null)
                {
                    if (Convert.ToInt32(result) > 0)
                    {
                        lblAlarmNotSet.Visible = false;
                        lblAlarmActive.Visible = true;
                        pnlAlarmStatus.BackColor = Color.LightGreen;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Rebuilds the recipients list from the link table. Each item's Tag holds the Personnel_ID
        /// as a string, which the delete handler uses as its key. Confirmed recipients get the
        /// shell's highlight colour.
        /// </summary>
        private void loadRecipientList()
        {
            lvRecipients.Items.Clear();

            XPCollection<tblEventsRecipients> tblEventsRecipients = new XPCollection<tblEventsRecipients>(dkSession);
            tblEventsRecipients.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", eventID);
            tblEventsRecipients.Load();

            foreach (tblEventsRecipients item in tblEventsRecipients)
            {
                ListViewItem newItem = new ListViewItem("(" + item.Recipient.Logon_ID + ") " + item.Recipient.Title + " " + item.Recipient.Forenames + " " + item.Recipient.Surname);
                newItem.Tag = item.Recipient.Personnel_ID.ToString();
                if (item.Confirmed)
                {
                    newItem.BackColor = frmShell.color7;
                }
                lvRecipients.Items.Add(newItem);
            }
        }

        /// <summary>
        /// Each attachment row shows name, upload date and size. Example: 2048 bytes displays as
        /// "2048bytes". Tag holds the Attachment_ID used by the open and delete handlers.
        /// </summary>
        private void loadAttachmentList()
        {
            lvAttachments.Items.Clear();

            XPCollection<tblEventsAttachments> tblEventsAttachments = new XPCollection<tblEventsAttachments>(dkSession);
            tblEventsAttachments.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", eventID);
            tblEventsAttachments.Load();

            foreach (tblEventsAttachments item in tblEventsAttachments)
            {
                ListViewItem newItem = new ListViewItem(new string[] { item.Attachment.Attachment_Filename, item.Attachment.Date_Added.ToShortDateString(), item.Attachment.Attachment_Size.ToString() + "bytes" });
                newItem.Tag = item.Attachment.Attachment_ID.ToString();
                lvAttachments.Items.Add(newItem);
            }
        }

        /// <summary>
        /// Rebuilds the related-companies list. Tag holds Company_ID, which the contact-attendee
        /// search and the delete handler read back.
        /// </summary>
        private void loadCompaniesList()
        {
            lvCompanies.Items.Clear();

            XPCollection<tblEventsCompanies> tblEventsCompanies = new XPCollection<tblEventsCompanies>(dkSession);
            tblEventsCompanies.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", eventID);
            tblEventsCompanies.Load();

            foreach (tblEventsCompanies item in tblEventsCompanies)
            {
                ListViewItem newItem = new ListViewItem("(" + item.Company.Abbreviation + ") " + item.Company.Company_Name);
                newItem.Tag = item.Company.Company_ID.ToString();
                lvCompanies.Items.Add(newItem);
            }
        }

        /// <summary>
        /// Contacts and personnel share one list. Text starts with "(C)" for contacts and "(P)" for
        /// personnel, and Tag holds a Contact_ID or Personnel_ID accordingly. The delete handler
        /// reads the second character of Text to tell which table the Tag belongs to.
        /// </summary>
        private void loadAttendeeList()
        {
            lvAttendees.Items.Clear();

            XPCollection<tblEventsCompaniesAttendees> tblEventsCompaniesAttendees = new XPCollection<tblEventsCompaniesAttendees>(dkSession);
            tblEventsCompaniesAttendees.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", eventID);
            tblEventsCompaniesAttendees.Load();

            foreach (tblEventsCompaniesAttendees item in tblEventsCompaniesAttendees)
            {
                ListViewItem newItem = new ListViewItem("(C)(" + item.Attendee.Initials + ") " + item.Attendee.Title + " " + item.Attendee.Fornames + " " + item.Attendee.Surname);
                newItem.Tag = item.Attendee.Contact_ID.ToString();
                lvAttendees.Items.Add(newItem);
            }

            XPCollection<tblEventsPersonnelAttendees> tblEventsPersonnelAttendees = new XPCollection<tblEventsPersonnelAttendees>(dkSession);
            tblEventsPersonnelAttendees.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", eventID);
            tblEventsPersonnelAttendees.Load();

            foreach (tblEventsPersonnelAttendees item in tblEventsPersonnelAttendees)
            {
                ListViewItem newItem = new ListViewItem("(P)(" + item.Attendee.Initials + ") " + item.Attendee.Title + " " + item.Attendee.Forenames + " " + item.Attendee.Surname);
                newItem.Tag = item.Attendee.Personnel_ID.ToString();
                lvAttendees.Items.Add(newItem);
            }
        }

        /// <summary>
        /// After the user picks a company, the event is saved if it is still new. A link row is
        /// then inserted only when none exists for this event and company, so a duplicate pick
        /// shows a message instead of adding a second row.
        /// </summary>
        private void btnAddCompany_Click(object sender, EventArgs e)
        {
            try
            {
                frmSearchCompanies newForm = new frmSearchCompanies("All", true);
                newForm.ShowDialog();
                if ((newForm.company_ID != "") && (newForm.company_ID != null))
                {
                    if (eventID == "NEW")
                    {
                        saveEvent();
                    }

                    XPCollection<tblEventsCompanies> tblEventsCompanies = new XPCollection<tblEventsCompanies>(dkSession);
                    tblEventsCompanies.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                                    DevExpress.Data.Filtering.GroupOperatorType.And,
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                "Event.Event_ID", currentEvent.Event_ID.ToString()),
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                "Company.Company_ID", newForm.company_ID.ToString()));
                    tblEventsCompanies.Load();

                    if (tblEventsCompanies.Count < 1)
                    {
                        tblEventsCompanies newRecord = new tblEventsCompanies(dkSession);
                        newRecord.Company = dkSession.GetObjectByKey<tblCompanies>(Convert.ToInt32(newForm.company_ID));
                        newRecord.Event = currentEvent;
                        dkSession.Save(newRecord);

                        loadCompaniesList();
                    }
                    else
                    {
                        MessageBox.Show("Company is already in list!");
                    }
                }
            }
            catch (Exception a)
            {
                MessageBox.Show("An error has occurred, company probably not added!" + Environment.NewLine + Environment.NewLine + a.Message);
            }
        }

        /// <summary>
        /// Public entry point for adding a company by id without the search dialog. A CompanyID of
        /// 0, the default, does nothing. Otherwise it follows the same save-if-new and duplicate
        /// check as the button handler.
        /// </summary>
        public void addCompany(int CompanyID = 0)
        {
            try
            {
                if (CompanyID != 0)
                {
                    if (eventID == "NEW")
                    {
                        saveEvent();
                    }

                    XPCollection<tblEventsCompanies> tblEventsCompanies = new XPCollection<tblEventsCompanies>(dkSession);
                    tblEventsCompanies.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                                    DevExpress.Data.Filtering.GroupOperatorType.And,
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                "Event.Event_ID", currentEvent.Event_ID.ToString()),
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                "Company.Company_ID", CompanyID.ToString()));
                    tblEventsCompanies.Load();

                    if (tblEventsCompanies.Count < 1)
                    {
                        tblEventsCompanies newRecord = new tblEventsCompanies(dkSession);
                        newRecord.Company = dkSession.GetObjectByKey<tblCompanies>(CompanyID, true);
                        newRecord.Event = currentEvent;
                        dkSession.Save(newRecord);

                        loadCompaniesList();
                    }
                    else
                    {
                        MessageBox.Show("Company is already in list!");
                    }
                }
            }
            catch (Exception a)
            {
                MessageBox.Show("An error has occurred, company probably not added!" + Environment.NewLine + Environment.NewLine + a.Message);
            }
        }

        /// <summary>
        /// Adds an internal personnel attendee by the same steps as the company handler: search,
        /// save if new, duplicate check on event and Personnel_ID, insert, reload.
        /// </summary>
        private void btnAddPersonnelAttendee_Click(object sender, EventArgs e)
        {
            try
            {
                frmSearchPersonnel newForm = new frmSearchPersonnel(true, false);
                newForm.ShowDialog();
                if ((newForm.personnel_ID != "") && (newForm.personnel_ID != null))
                {
                    if (eventID == "NEW")
                    {
                        saveEvent();
                    }

                    XPCollection<tblEventsPersonnelAttendees> tblEventsPersonnelAttendees = new XPCollection<tblEventsPersonnelAttendees>(dkSession);
                    tblEventsPersonnelAttendees.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                                    DevExpress.Data.Filtering.GroupOperatorType.And,
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                "Event.Event_ID", currentEvent.Event_ID.ToString()),
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                "Attendee.Personnel_ID", newForm.personnel_ID.ToString()));
                    tblEventsPersonnelAttendees.Load();

                    if (tblEventsPersonnelAttendees.Count < 1)
                    {
                        tblEventsPersonnelAttendees newRecord = new tblEventsPersonnelAttendees(dkSession);
                        newRecord.Attendee = dkSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(newForm.personnel_ID));
                        newRecord.Event = currentEvent;
                        dkSession.Save(newRecord);

                        loadAttendeeList();
                    }
                    else
                    {
                        MessageBox.Show("Recipient is already in list!");
                    }
                }
            }
            catch (Exception a)
            {
                MessageBox.Show("An error has occurred, Recipient probably not added!" + Environment.NewLine + Environment.NewLine + a.Message);
            }
        }

        /// <summary>
        /// Picks a person and adds them as a recipient through the shared static helper. Duplicates
        /// are skipped silently, and the list is reloaded either way.
        /// </summary>
        private void btnAddRecipient_Click(object sender, EventArgs e)
        {
            try
            {
                frmSearchPersonnel newForm = new frmSearchPersonnel(true, false);
                newForm.ShowDialog();
                if ((newForm.personnel_ID != "") && (newForm.personnel_ID != null))
                {
                    if (eventID == "NEW")
                    {
                        saveEvent();
                    }

                    addRecipentToEvent(Convert.ToInt32(newForm.personnel_ID), currentEvent, dkSession);
                    loadRecipientList();
                }
            }
            catch (Exception a)
            {
                MessageBox.Show("An error has occurred, Recipient probably not added!" + Environment.NewLine + Environment.NewLine + a.Message);
            }
        }

        /// <summary>
        /// Static so that other code can add a recipient to any event in any session. It does
        /// nothing when the event already has this Personnel_ID as a recipient, with no message.
        /// eventIn must already have an Event_ID, because the duplicate query filters on it.
        /// </summary>
        public static void addRecipentToEvent(int personnelId, tblEvents eventIn, Session session)
        {
            XPCollection<tblEventsRecipients> tblEventsRecipients = new XPCollection<tblEventsRecipients>(session);
            tblEventsRecipients.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                            DevExpress.Data.Filtering.GroupOperatorType.And,
                                                    new DevExpress.Data.Filtering.BinaryOperator(
                                                    "Event.Event_ID", eventIn.Event_ID.ToString()),
                                                    new DevExpress.Data.Filtering.BinaryOperator(
                                                    "Recipient.Personnel_ID", personnelId.ToString()));
            tblEventsRecipients.Load();

            if (tblEventsRecipients.Count > 0)
            {
                // Recipient already added.
                return;
            }

            tblEventsRecipients newRecord = new tblEventsRecipients(session);
            newRecord.Recipient = session.GetObjectByKey<tblPersonnel>(personnelId);
            newRecord.Event = eventIn;
            session.Save(newRecord);
        }

        /// <summary>
        /// Public counterpart that adds a recipient by Personnel_ID. 0 is ignored. Unlike
        /// addRecipentToEvent it reports a duplicate with a message box.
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

                    XPCollection<tblEventsRecipients> tblEventsRecipients = new XPCollection<tblEventsRecipients>(dkSession);
                    tblEventsRecipients.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                                    DevExpress.Data.Filtering.GroupOperatorType.And,
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                "Event.Event_ID", currentEvent.Event_ID.ToString()),
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                "Recipient.Personnel_ID", personnel_ID.ToString()));
                    tblEventsRecipients.Load();

                    if (tblEventsRecipients.Count < 1)
                    {
                        tblEventsRecipients newRecord = new tblEventsRecipients(dkSession);
                        newRecord.Recipient = dkSession.GetObjectByKey<tblPersonnel>(Convert.ToInt32(personnel_ID));
                        newRecord.Event = currentEvent;
                        dkSession.Save(newRecord);

                        loadRecipientList();
                    }
                    else
                    {
                        MessageBox.Show("Recipient is already in list!");
                    }
                }
            }
            catch (Exception a)
            {
                MessageBox.Show("An error has occurred, Recipient probably not added!" + Environment.NewLine + Environment.NewLine + a.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Replaces, not appends to, the details text. Called with no argument it clears the box.
        /// </summary>
        public void addEventText(string text = "")
        {
            txtDetails.Text = text;
        }

        /// <summary>
        /// Handles ValueChanged of all four date and time pickers. It first pulls the end date
        /// forward to the start date if the end date is earlier, then writes the gap as DD:HH:MM.
        /// Example: start day D at 10:00 and end day D+1 at 12:30 give 1 day, 2 hours, 30 minutes,
        /// shown as "01:02:30".
        /// </summary>
        private void caluclateDurration(object sender, EventArgs e)
        {
            if (dtpStartDate.Value.Date > dtpEndDate.Value.Date)
            {
                // Setting the end date here raises ValueChanged again, which reruns this handler
                // with the dates now in order.
                dtpEndDate.Value = dtpStartDate.Value.Date;
            }

            try
            {
                DateTime startDateTime = new DateTime(dtpStartDate.Value.Date.Year, dtpStartDate.Value.Date.Month, dtpStartDate.Value.Date.Day, dtpStartTime.Value.Hour, dtpStartTime.Value.Minute, 0);
                DateTime endDateTime = new DateTime(dtpEndDate.Value.Date.Year, dtpEndDate.Value.Date.Month, dtpEndDate.Value.Date.Day, dtpEndTime.Value.Hour, dtpEndTime.Value.Minute, 0);
                TimeSpan durr = endDateTime - startDateTime;
                txtDurration.Text = durr.Days.ToString("00") + ":" + durr.Hours.ToString("00") + ":" + durr.Minutes.ToString("00");
            }
            catch
            {

            }

        }

        /// <summary>
        /// Changing the owner saves at once, so for a new event this also inserts it. Tag keeps the
        /// int id that saveEvent and the SFDC handler expect.
        /// </summary>
        private void btnChangeOwner_Click(object sender, EventArgs e)
        {
            frmSearchPersonnel newForm = new frmSearchPersonnel(true, false);
            newForm.ShowDialog();
            if ((newForm.personnel_ID != "") && (newForm.personnel_ID != null))
            {
                txtOwner.Text = Common.getFormattedPersonnelName(Convert.ToInt32(newForm.personnel_ID), false);
                txtOwner.Tag = Convert.ToInt32(newForm.personnel_ID);
                saveEvent();
            }
        }

        /// <summary>
        /// With related companies listed, the contact search is limited to those companies, whose
        /// ids come from each list item's Tag. With none listed, an unrestricted contact search is
        /// used. Both paths then save if new, check for duplicates and insert.
        /// </summary>
        private void btnAddContactAttendee_Click(object sender, EventArgs e)
        {
            if (lvCompanies.Items.Count > 0)
            {
                string[] companyIds = new string[lvCompanies.Items.Count];
                for (int i = 0; i < lvCompanies.Items.Count; i++)
                {
                    companyIds[i] = lvCompanies.Items[i].Tag.ToString();
                }

                frmSearchCompanyContacts newForm = new frmSearchCompanyContacts(companyIds);
                newForm.ShowDialog();
                try
                {
                    if ((newForm.contact_ID != "") && (newForm.contact_ID != null))
                    {
                        if (eventID == "NEW")
                        {
                            saveEvent();
                        }

                        XPCollection<tblEventsCompaniesAttendees> tblEventsCompaniesAttendees = new XPCollection<tblEventsCompaniesAttendees>(dkSession);
                        tblEventsCompaniesAttendees.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                                        DevExpress.Data.Filtering.GroupOperatorType.And,
                                                             new DevExpress.Data.Filtering.BinaryOperator(
                                                                    "Event.Event_ID", currentEvent.Event_ID.ToString()),
                                                             new DevExpress.Data.Filtering.BinaryOperator(
                                                                    "Attendee.Contact_ID", newForm.contact_ID.ToString()));
                        tblEventsCompaniesAttendees.Load();

                        if (tblEventsCompaniesAttendees.Count < 1)
                        {
                            tblEventsCompaniesAttendees newRecord = new tblEventsCompaniesAttendees(dkSession);
                            newRecord.Attendee = dkSession.GetObjectByKey<tblContacts>(Convert.ToInt32(newForm.contact_ID));
                            newRecord.Event = currentEvent;
                            dkSession.Save(newRecord);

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
            else
            {
                try
                {
                    frmSearchContacts newForm = new frmSearchContacts();
                    newForm.ShowDialog();
                    if ((newForm.contact_ID != "") && (newForm.contact_ID != null))
                    {
                        if (eventID == "NEW")
                        {
                            saveEvent();
                        }

                        XPCollection<tblEventsCompaniesAttendees> tblEventsCompaniesAttendees = new XPCollection<tblEventsCompaniesAttendees>(dkSession);
                        tblEventsCompaniesAttendees.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                                        DevExpress.Data.Filtering.GroupOperatorType.And,
                                                             new DevExpress.Data.Filtering.BinaryOperator(
                                                                    "Event.Event_ID", currentEvent.Event_ID.ToString()),
                                                             new DevExpress.Data.Filtering.BinaryOperator(
                                                                    "Attendee.Contact_ID", newForm.contact_ID.ToString()));
                        tblEventsCompaniesAttendees.Load();

                        if (tblEventsCompaniesAttendees.Count < 1)
                        {
                            tblEventsCompaniesAttendees newRecord = new tblEventsCompaniesAttendees(dkSession);
                            newRecord.Attendee = dkSession.GetObjectByKey<tblContacts>(Convert.ToInt32(newForm.contact_ID));
                            newRecord.Event = currentEvent;
                            dkSession.Save(newRecord);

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
        }

        /// <summary>
        /// Public way to add a contact attendee by id. 0 is ignored. A duplicate shows a message,
        /// and any failure reports only "Record not inserted!".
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

                    XPCollection<tblEventsCompaniesAttendees> tblEventsCompaniesAttendees = new XPCollection<tblEventsCompaniesAttendees>(dkSession);
                    tblEventsCompaniesAttendees.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                                    DevExpress.Data.Filtering.GroupOperatorType.And,
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                "Event.Event_ID", currentEvent.Event_ID.ToString()),
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                "Attendee.Contact_ID", contact_ID.ToString()));
                    tblEventsCompaniesAttendees.Load();

                    if (tblEventsCompaniesAttendees.Count < 1)
                    {
                        tblEventsCompaniesAttendees newRecord = new tblEventsCompaniesAttendees(dkSession);
                        newRecord.Attendee = dkSession.GetObjectByKey<tblContacts>(Convert.ToInt32(contact_ID));
                        newRecord.Event = currentEvent;
                        dkSession.Save(newRecord);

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
        /// Removes the link between this event and the selected company, looked up by Tag and
        /// Event_ID. Only the first selected item is used. The list is reloaded whether or not a
        /// row was found.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvCompanies.SelectedItems.Count > 0)
            {
                XPCollection<tblEventsCompanies> tblEventsCompanies = new XPCollection<tblEventsCompanies>(dkSession);
                tblEventsCompanies.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                                DevExpress.Data.Filtering.GroupOperatorType.And,
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                 "Company.Company_ID", lvCompanies.SelectedItems[0].Tag.ToString()),
                                                         new DevExpress.Data.Filtering.BinaryOperator(
                                                                 "Event.Event_ID", currentEvent.Event_ID.ToString()));
                tblEventsCompanies.Load();

                if (tblEventsCompanies.Count > 0)
                {
                    dkSession.Delete(tblEventsCompanies[0]);
                }
                else
                {
                    MessageBox.Show("Could not delete record, because it could not be found! It may have been already deleted...");
                }

                loadCompaniesList();
            }
        }

        /// <summary>
        /// Reads the text prefix written by loadAttendeeList: character 1 is 'C' for a contact or
        /// 'P' for personnel, which picks the link table that the Tag id belongs to.
        /// </summary>
        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (lvAttendees.SelectedItems.Count > 0)
            {
                char[] lvText = lvAttendees.SelectedItems[0].Text.ToCharArray();

                if (lvText[1].ToString() == "C")
                {
                    XPCollection<tblEventsCompaniesAttendees> tblEventsCompaniesAttendees = new XPCollection<tblEventsCompaniesAttendees>(dkSession);
                    tblEventsCompaniesAttendees.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                                        DevExpress.Data.Filtering.GroupOperatorType.And,
                                                            new DevExpress.Data.Filtering.BinaryOperator(
                                                                    "Attendee.Contact_ID", lvAttendees.SelectedItems[0].Tag.ToString()),
                                                            new DevExpress.Data.Filtering.BinaryOperator(
                                                                    "Event.Event_ID", currentEvent.Event_ID.ToString()));
                    tblEventsCompaniesAttendees.Load();

                    if (tblEventsCompaniesAttendees.Count > 0)
                    {
                        dkSession.Delete(tblEventsCompaniesAttendees[0]);
                    }
                    else
                    {
                        MessageBox.Show("Could not delete record, because it could not be found! It may have been already deleted...");
                    }
                }
                else if (lvText[1].ToString() == "P")
                {
                    XPCollection<tblEventsPersonnelAttendees> tblEventsPersonnelAttendees = new XPCollection<tblEventsPersonnelAttendees>(dkSession);
                    tblEventsPersonnelAttendees.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                                        DevExpress.Data.Filtering.GroupOperatorType.And,
                                                            new DevExpress.Data.Filtering.BinaryOperator(
                                                                    "Attendee.Personnel_ID", lvAttendees.SelectedItems[0].Tag.ToString()),
                                                            new DevExpress.Data.Filtering.BinaryOperator(
                                                                    "Event.Event_ID", currentEvent.Event_ID.ToString()));
                    tblEventsPersonnelAttendees.Load();

                    if (tblEventsPersonnelAttendees.Count > 0)
                    {
                        dkSession.Delete(tblEventsPersonnelAttendees[0]);
                    }
                    else
                    {
                        MessageBox.Show("Could not delete record, because it could not be found! It may have been already deleted...");
                    }
                }

                loadAttendeeList();
            }
        }

        /// <summary>
        /// Removes the selected recipient's link row for this event and reloads the list. The
        /// person record itself is not deleted.
        /// </summary>
        private void deleteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (lvRecipients.SelectedItems.Count > 0)
            {
                XPCollection<tblEventsRecipients> tblEventsRecipients = new XPCollection<tblEventsRecipients>(dkSession);
                tblEventsRecipients.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                                DevExpress.Data.Filtering.GroupOperatorType.And,
                                                    new DevExpress.Data.Filtering.BinaryOperator(
                                                        "Recipient.Personnel_ID", lvRecipients.SelectedItems[0].Tag.ToString()),
                                                    new DevExpress.Data.Filtering.BinaryOperator(
                                                        "Event.Event_ID", currentEvent.Event_ID.ToString()));
                tblEventsRecipients.Load();

                if (tblEventsRecipients.Count > 0)
                {
                    dkSession.Delete(tblEventsRecipients[0]);
                }
                else
                {
                    MessageBox.Show("Could not delete record, because it could not be found! It may have been already deleted...");
                }

                loadRecipientList();
            }
        }

        /// <summary>
        /// Each chosen file is read into memory and saved as a tblAttachments row, then linked to
        /// the event. A failure for one file is written to the console and the loop moves on to the
        /// next file. The list is reloaded after each file that succeeds.
        /// </summary>
        private void btnAddAttachment_Click(object sender, EventArgs e)
        {
            if (ofdAttachment.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            foreach (string filePath in ofdAttachment.FileNames)
            {
                try
                {
                    //convert file to bytes[]
                    FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    BinaryReader br = new BinaryReader(fs);
                    // The byte count comes from FileInfo, and ReadBytes reads that many bytes. The
                    // same count is stored as Attachment_Size.
                    Int64 numBytes = new FileInfo(filePath).Length;
                    byte[] attachmentBytes = br.ReadBytes((Int32)numBytes);

                    fs.Close();
                    fs.Dispose();
                    br.Close();

                    //insert attachment in db
                    tblAttachments newAttachment = new tblAttachments(dkSession);

                    // With external storage on, the database row keeps only the metadata and the
                    // bytes go to the folder below.
                    if (externalAttachmentStorage == false)
                    {
                        newAttachment.Attachment_File = attachmentBytes;
                    }

                    // Splitting on both slash styles keeps only the final path segment. Example:
                    // "C:\docs\plan.pdf" is stored as "plan.pdf".
                    string[] filePathParts = filePath.Split('\\', '/');
                    newAttachment.Attachment_Filename = filePathParts[filePathParts.Length - 1];
                    newAttachment.Attachment_Size = Convert.ToInt32(numBytes);
                    newAttachment.Date_Added = DateTime.Now;
                    dkSession.Save(newAttachment);

                    // The copy runs after Save because the external file name includes the
                    // Attachment_ID, which exists only once the row is saved. Example: id 42 and
                    // "plan.pdf" become "(42) plan.pdf". If the folder is missing, the row is
                    // still saved and linked without any stored bytes.
                    if (externalAttachmentStorage == true)
                    {
                        if (Directory.Exists(externalAttachmentLocation))
                        {
                            // A configured folder that already ends in "\" does not gain a
                            // second one. The open handler uses the same naming rule, so both
                            // must change together.
                            File.Copy(filePath, Path.Combine(externalAttachmentLocation, "(" + newAttachment.Attachment_ID.ToString() + ") " + newAttachment.Attachment_Filename), true);
                        }
                        else
                        {
                            MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be saved!");
                        }
                    }


                    // The first file saves a new event, so eventID stops being "NEW" and later
                    // files in the same loop link to that same event.
                    if (eventID == "NEW")
                    {
                        saveEvent();
                    }

                    tblEventsAttachments newMappingPoint = new tblEventsAttachments(dkSession);
                    newMappingPoint.Event = currentEvent;
                    newMappingPoint.Attachment = newAttachment;
                    dkSession.Save(newMappingPoint);

                    loadAttachmentList();
                }
                catch (Exception a)
                {
                    Console.WriteLine("Attachment Not Added!", a.ToString());
                }
            }
        }

        /// <summary>
        /// Opens the attachment by writing or copying it to a temp folder under the user's app data
        /// path, then starting it with the shell's default program. A file of the same name in that
        /// folder is overwritten.
        /// </summary>
        private void lvAttachments_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lvAttachments.SelectedItems.Count > 0)
            {
                try
                {
                    tblAttachments attachmentRecord = dkSession.GetObjectByKey<tblAttachments>(Convert.ToInt32(lvAttachments.SelectedItems[0].Tag));

                    if (attachmentRecord != null)
                    {
                        if (Directory.Exists(Application.UserAppDataPath + @"\temp\") == false)
                        {
                            Directory.CreateDirectory(Application.UserAppDataPath + @"\temp\");
                        }

                        if (externalAttachmentStorage == false)
                        {
                            // FileMode.Create truncates any earlier copy, so opening the same
                            // attachment twice always shows the stored bytes.
                            string filePath = Application.UserAppDataPath + @"\temp\" + attachmentRecord.Attachment_Filename;

                            // Create a file to write to. 
                            FileStream resultFile = File.Open(filePath, FileMode.Create);
                            resultFile.Write(attachmentRecord.Attachment_File, 0, attachmentRecord.Attachment_File.Length);
                            resultFile.Close();

                            Process.Start(filePath);
                        }
                        else
                        {
                            if (Directory.Exists(externalAttachmentLocation))
                            {
                                string filePath = Application.UserAppDataPath + @"\temp\" + attachmentRecord.Attachment_Filename;

                                // Rebuilds the "(id) filename" name used when the file was added.
                                // The third argument lets the copy overwrite the temp file.
                                File.Copy(Path.Combine(externalAttachmentLocation, "(" + attachmentRecord.Attachment_ID.ToString() + ") " + attachmentRecord.Attachment_Filename), filePath, true);

                                Process.Start(filePath);
                            }
                            else
                            {
                                MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be loaded!");
                            }
                        }
                    }
                }
                catch (Exception a)
                {
                    MessageBox.Show(a.Message);
                }
            }
        }

        /// <summary>
        /// Deletes only the link between this event and the attachment. The tblAttachments row, and
        /// any external file, stays in place and may still be linked to other events, for example a
        /// follow-up.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (lvAttachments.SelectedItems.Count > 0)
            {
                dkSession.ExecuteNonQuery("DELETE FROM tblDateKeeperEvents_Attachments WHERE Event = " + currentEvent.Event_ID.ToString() + " AND Attachment = " + Convert.ToInt32(lvAttachments.SelectedItems[0].Tag).ToString());
                loadAttachmentList();
            }
        }

        /// <summary>
        /// Copies every personnel attendee of this event into the recipients, skipping anyone
        /// already listed. Contact attendees are not copied, because recipients are personnel only.
        /// </summary>
        private void copyPersonnelAttendeesToRecipients_Click(object sender, EventArgs e)
        {
            XPCollection<tblEventsPersonnelAttendees> tblAttendees = new XPCollection<tblEventsPersonnelAttendees>(dkSession);
            tblAttendees.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", eventID);
            tblAttendees.Load();

            foreach (tblEventsPersonnelAttendees item in tblAttendees)
            {
                XPCollection<tblEventsRecipients> tblRecipients = new XPCollection<tblEventsRecipients>(dkSession);
                tblRecipients.Criteria = new DevExpress.Data.Filtering.GroupOperator(
                                        DevExpress.Data.Filtering.GroupOperatorType.And,
                                                    new DevExpress.Data.Filtering.BinaryOperator(
                                                    "Event.Event_ID", currentEvent.Event_ID.ToString()),
                                                    new DevExpress.Data.Filtering.BinaryOperator(
                                                    "Recipient.Personnel_ID", item.Attendee.Personnel_ID.ToString()));
                tblRecipients.Load();

                if (tblRecipients.Count < 1)
                {
                    tblEventsRecipients newRecord = new tblEventsRecipients(dkSession);
                    newRecord.Recipient = item.Attendee;
                    newRecord.Event = currentEvent;
                    dkSession.Save(newRecord);

                    // The list is reloaded after each insert, so with three new recipients it is
                    // rebuilt three times.
                    loadRecipientList();
                }
            }
        }

        /// <summary>
        /// Optional global settings can rename the Owner and Work Centre labels. A setting is
        /// applied only when its text is longer than one character, so a one-character value is
        /// ignored.
        /// </summary>
        private void frmEntryDetails_Load(object sender, EventArgs e)
        {
            string replaceOwnerText = getReplaceOwnerText();
            string replaceLocationText = getReplaceLocationText();
            if (replaceOwnerText.Length > 1)
            {
                lblOwner.Text = replaceOwnerText;
            }

            if (replaceLocationText.Length > 1)
            {
                lblWC.Text = replaceLocationText;
            }
        }

        /// <summary>
        /// Returns the configured owner label, or "" when the setting is missing, empty or the
        /// query fails.
        /// </summary>
        public string getReplaceOwnerText()
        {
            try
            {
                object result = dkSession.ExecuteScalar("SELECT StringValue FROM tblGlobalSettings WHERE Setting ='Replace App Owner Text With'");
                if (result != null)
                {
                    if (result.ToString() != "")
                    {
                        return result.ToString();
                    }
                }
            }
            catch
            {

            }
            return "";
        }

        /// <summary>
        /// Same lookup as getReplaceOwnerText, for the 'Replace App Location Text With' setting.
        /// </summary>
        public string getReplaceLocationText()
        {
            try
            {
                object result = dkSession.ExecuteScalar("SELECT StringValue FROM tblGlobalSettings WHERE Setting ='Replace App Location Text With'");
                if (result != null)
                {
                    if (result.ToString() != "")
                    {
                        return result.ToString();
                    }
                }
            }
            catch
            {

            }
            return "";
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
        /// Splits the DD:HH:MM text and, when there are at least three parts, sets the end time to
        /// the start time plus the hours and minutes fields. Unparsable fields count as 0. Example:
        /// "00:02:15" with a 09:00 start sets the end time picker to 11:15.
        /// </summary>
        private void txtDurration_Leave(object sender, EventArgs e)
        {
            string[] time = txtDurration.Text.Split(':');
            if (time.Length < 3)
            {
                return;
            }
            int hours = 0;
            int.TryParse(time[1], out hours);
            int mins = 0;
            int.TryParse(time[2], out mins);

            dtpEndTime.Value = dtpStartTime.Value.AddHours(hours).AddMinutes(mins);
        }

        /// <summary>
        /// Creates a copy of the event after confirmation. The original is saved first if new and
        /// its id is remembered. Forcing eventID back to "NEW" makes saveEvent insert a second row
        /// with "FU: " added to the subject, and currentEvent then points at that copy. The copy
        /// then gets links to the same recipients, companies, attendees and attachments. Finally a
        /// fresh form opens on it and this one is disposed.
        /// </summary>
        private void btnFollowUp_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will create a new follow-up event based on this event, do you wish to continue?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (eventID == "NEW")
                {
                    saveEvent();
                }

                int originalEventID = currentEvent.Event_ID;
                eventID = "NEW";
                txtSubject.Text = "FU: " + txtSubject.Text;
                saveEvent();


                // Recipients
                XPCollection<tblEventsRecipients> tblEventsRecipients = new XPCollection<tblEventsRecipients>(dkSession);
                tblEventsRecipients.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", originalEventID);
                tblEventsRecipients.Load();

                foreach (tblEventsRecipients item in tblEventsRecipients)
                {
                    tblEventsRecipients newRecord = new tblEventsRecipients(dkSession);
                    newRecord.Recipient = item.Recipient;
                    newRecord.Event = currentEvent;
                    newRecord.Save();
                }

                // Companies
                XPCollection<tblEventsCompanies> tblEventsCompanies = new XPCollection<tblEventsCompanies>(dkSession);
                tblEventsCompanies.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", originalEventID);
                tblEventsCompanies.Load();

                foreach (tblEventsCompanies item in tblEventsCompanies)
                {
                    tblEventsCompanies newRecord = new tblEventsCompanies(dkSession);
                    newRecord.Company = item.Company;
                    newRecord.Event = currentEvent;
                    newRecord.Event_ID = currentEvent.Event_ID;
                    newRecord.Save();
                }

                // Attendes (Contacts)
                XPCollection<tblEventsCompaniesAttendees> tblEventsCompaniesAttendees = new XPCollection<tblEventsCompaniesAttendees>(dkSession);
                tblEventsCompaniesAttendees.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", originalEventID);
                tblEventsCompaniesAttendees.Load();

                foreach (tblEventsCompaniesAttendees item in tblEventsCompaniesAttendees)
                {
                    tblEventsCompaniesAttendees newRecord = new tblEventsCompaniesAttendees(dkSession);
                    newRecord.Attendee = item.Attendee;
                    newRecord.Event = currentEvent;
                    newRecord.Save();
                }


                // Attendes (Personnel)
                XPCollection<tblEventsPersonnelAttendees> tblEventsPersonnelAttendees = new XPCollection<tblEventsPersonnelAttendees>(dkSession);
                tblEventsPersonnelAttendees.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", originalEventID);
                tblEventsPersonnelAttendees.Load();

                foreach (tblEventsPersonnelAttendees item in tblEventsPersonnelAttendees)
                {
                    tblEventsPersonnelAttendees newRecord = new tblEventsPersonnelAttendees(dkSession);
                    newRecord.Attendee = item.Attendee;
                    newRecord.Event = currentEvent;
                    newRecord.Save();
                }


                // Attachments
                XPCollection<tblEventsAttachments> tblEventsAttachments = new XPCollection<tblEventsAttachments>(dkSession);
                tblEventsAttachments.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event.Event_ID", originalEventID);
                tblEventsAttachments.Load();

                // Only link rows are created, so both events share the same tblAttachments rows
                // and external files.
                foreach (tblEventsAttachments item in tblEventsAttachments)
                {
                    tblEventsAttachments newRecord = new tblEventsAttachments(dkSession);
                    newRecord.Attachment = item.Attachment;
                    newRecord.Event = currentEvent;
                    newRecord.Save();
                }

                frmEntryDetails newForm = new frmEntryDetails(currentEvent.Event_ID.ToString(), "", DateTime.Now);
                newForm.Show();
                Dispose();
            }
        }

        /// <summary>
        /// Saves a new event first so that the linked-records dialog has an Event_ID.
        /// </summary>
        private void btnLinkedRecords_Click(object sender, EventArgs e)
        {
            if (eventID == "NEW")
            {
                saveEvent();
            }
            frmDatekeeperLinkedRecords newForm = new frmDatekeeperLinkedRecords(currentEvent.Event_ID);
            newForm.ShowDialog();
        }

        /// <summary>
        /// Leaving the start date pulls the end date up to it when the end date would be earlier.
        /// caluclateDurration does the same on every value change.
        /// </summary>
        private void dtpStartDate_Leave(object sender, EventArgs e)
        {
            if (dtpEndDate.Value.Date < dtpStartDate.Value.Date)
            {
                dtpEndDate.Value = dtpStartDate.Value;
            }
        }

        /// <summary>
        /// Only warns, without changing either date.
        /// </summary>
        private void dtpEndDate_Leave(object sender, EventArgs e)
        {
            if (dtpEndDate.Value.Date < dtpStartDate.Value.Date)
            {
                MessageBox.Show("The current End Date is prior to the Start Date, please select a valid start date!");
            }
        }

        /// <summary>
        /// Copies the code and description exposed by the search form, whatever they are, once the
        /// form closes.
        /// </summary>
        private void btnWorkCentre_Click(object sender, EventArgs e)
        {
            frmSearchWorkCentres newForm = new frmSearchWorkCentres(false);
            newForm.ShowDialog();
            txtWorkCentre.Text = newForm.wcCode;
            txtWCDescription.Text = newForm.description;
        }

        /// <summary>
        /// Opens the report filtered to this event through a selection formula built from eventID.
        /// For example, id 17 gives "{tblDateKeeperEvents.Event_ID} = 17". The remaining "Not Used"
        /// strings fill unused parameters.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            frmReportViewer newForm = new frmReportViewer(
                @"\CrystalReportEventDetails.rpt",
                "{tblDateKeeperEvents.Event_ID} = " + eventID,
                "DateKeeper Event",
                "Not Used",
                "Not Used",
                "Not Used",
                "Not Used",
                "Not Used",
                "Not Used");
            newForm.ShowDialog();
            newForm.Dispose();
        }

        private void panel20_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Adds a travel trip. An unsaved event is saved first. The new trip defaults to number 1
        /// with the event's start and end times. If earlier trips exist, it continues from the
        /// highest-numbered one. The owner becomes the driver, so currentEvent.Owner_ID must be
        /// set. The row is saved before the trip dialog opens so the dialog gets a Trip_ID to edit.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (currentEvent == null)
            {
                saveEvent();
            }

            tblEventsTravelDetails newRecord = new tblEventsTravelDetails();
            newRecord.Event_ID = currentEvent.Event_ID;
            newRecord.Driver_ID = currentEvent.Owner_ID.Personnel_ID;
            newRecord.Trip_No = 1;
            newRecord.Start_Time = dtpStartTime.Value;
            newRecord.End_Time = dtpEndTime.Value;

            {
                try
                {
                    // Fetches only the trip with the highest Trip_No for this event. Example: if
                    // trip 2 ended at location X at 11:00 in vehicle V, the new trip becomes
                    // number 3, starts at X at 11:00 and keeps V. A failed query leaves the
                    // defaults set above.
                    ICollection<tblEventsTravelDetails> collection = dkSession.GetObjectsFromQuery<tblEventsTravelDetails>("SELECT TOP 1 * FROM tblEventsTravelDetails WHERE Event_ID = " + currentEvent.Event_ID.ToString() + " ORDER BY Trip_No DESC");

                    if (collection.Count == 1)
                    {
                        tblEventsTravelDetails item = collection.OfType<tblEventsTravelDetails>().FirstOrDefault();
                        newRecord.Trip_No = item.Trip_No + 1;
                        newRecord.Start_Location = item.End_Location;
                        newRecord.Start_Postcode = item.End_Postcode;
                        newRecord.Start_Time = item.End_Time;
                        newRecord.Vehicle_WC = item.Vehicle_WC;
                    }
                }
                catch
                {

                }
            }
            newRecord.Save();


            frmTravelDetails newForm = new frmTravelDetails(newRecord.Trip_ID, currentEvent.Event_ID);
            newForm.ShowDialog();

            loadTrips();
        }

        /// <summary>
        /// Lists this event's trips in Trip_No order and sums distance and hours into the two total
        /// boxes, formatted to two decimals.
        /// </summary>
        private void loadTrips()
        {
            lvTrips.Items.Clear();


            XPCollection<tblEventsTravelDetails> tblTrips = new XPCollection<tblEventsTravelDetails>(dkSession);
            tblTrips.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event_ID", eventID);
            tblTrips.Sorting.Add(new DevExpress.Xpo.SortProperty("Trip_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
            tblTrips.Load();

            double totalDistance = 0;
            double totalDuration = 0;

            foreach (tblEventsTravelDetails item in tblTrips)
            {
                // Duration uses only the time-of-day parts of the start and end. Example: 09:15 to
                // 10:45 gives 1.50, shown as "1.50h" and added as 1.5 to the total.
                ListViewItem newItem = new ListViewItem(new[] {item.Trip_No.ToString(),
                                                               item.Start_Location,
                                                               item.End_Location,
                                                               item.Distance.ToString(),
                                                               item.Start_Time.ToShortTimeString(),
                                                               item.End_Time.ToShortTimeString(),
                                                               (item.End_Time.TimeOfDay - item.Start_Time.TimeOfDay).TotalHours.ToString("N2") + "h",
                                                               item.Vehicle_WC});
                newItem.Tag = item.Trip_ID.ToString();
                lvTrips.Items.Add(newItem);

                totalDistance += item.Distance;
                totalDuration += (item.End_Time.TimeOfDay - item.Start_Time.TimeOfDay).TotalHours;
            }

            txtTotalDistance.Text = totalDistance.ToString("N2");
            txtTotalDuration.Text = totalDuration.ToString("N2");
        }

        /// <summary>
        /// Edits the trip only when exactly one row is selected, then reloads the list to pick up
        /// the changes.
        /// </summary>
        private void lvTrips_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lvTrips.SelectedItems.Count == 1)
            {
                frmTravelDetails newForm = new frmTravelDetails(Convert.ToInt32(lvTrips.SelectedItems[0].Tag), currentEvent.Event_ID);
                newForm.ShowDialog();

                loadTrips();
            }
        }

        /// <summary>
        /// Deletes the selected trip row by the Trip_ID stored in its Tag and refreshes the list
        /// and totals. Other trips keep their Trip_No values.
        /// </summary>
        private void deleteTripToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvTrips.SelectedItems.Count > 0)
            {
                dkSession.ExecuteNonQuery("DELETE FROM tblEventsTravelDetails WHERE Trip_ID = " + Convert.ToInt32(lvTrips.SelectedItems[0].Tag).ToString());
                loadTrips();
            }
        }

        private void cmsAttachments_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// For each sales order linked to this event, the user picks an order line. The handler
        /// then reuses the production order for that line, or creates a header plus one routing
        /// stage, and books one completed SFDC entry covering the event's times. The entry uses the
        /// owner's rates. All of these rows go through the default session, not dkSession.
        /// </summary>
        private void btnCreateSFDCRecords_Click(object sender, EventArgs e)
        {
            #region Event details

            // txtOwner.Tag holds an int when an owner is set. An event without an owner has a
            // null Tag and stops here.
            if (txtOwner.Tag == null)
            {
                MessageBox.Show("An owner must be set before SFDC records can be created.");
                return;
            }
            // This cast relies on Tag holding an int, which the constructor, loadEventDetails and
            // btnChangeOwner_Click all store.
            Database_Objects.tblPersonnel ownerPersonnel = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblPersonnel>(((int)txtOwner.Tag));

            // Start and end are built from the form's current pickers, not the saved row, so
            // unsaved edits to the times are booked.
            DateTime eventSd = new DateTime(dtpStartDate.Value.Year, dtpStartDate.Value.Month, dtpStartDate.Value.Day, dtpStartTime.Value.Hour, dtpStartTime.Value.Minute, 0);
            DateTime eventEd = new DateTime(dtpEndDate.Value.Year, dtpEndDate.Value.Month, dtpEndDate.Value.Day, dtpEndTime.Value.Hour, dtpEndTime.Value.Minute, 0);

            #endregion

            int saleOrderId = 0;

            using (XPCollection<Database_Objects.tblEvents_SalesOrders> xpcSoLinks = new XPCollection<Database_Objects.tblEvents_SalesOrders>())
            {
                xpcSoLinks.Criteria = new DevExpress.Data.Filtering.BinaryOperator("Event", currentEvent.Event_ID);
                xpcSoLinks.Load();
                foreach (Database_Objects.tblEvents_SalesOrders soLink in xpcSoLinks)
                {
                    // Each link opens its own line picker. With several linked orders the user is
                    // asked once per order, and a picker closed with selectDetailID 0 skips that
                    // order.
                    saleOrderId = soLink.SO_ID;
                    NORNEREN.frmSelling.frmSelectSalesOrderLineItem selSoLi = new frmSelling.frmSelectSalesOrderLineItem(saleOrderId);
                    selSoLi.ShowDialog();
                    if (selSoLi.selectDetailID != 0)
                    {
                        int SalesOrderDetailId = selSoLi.selectDetailID;

                        #region PRO ID and Stage veriables which will be populated
                        Database_Objects.tblProductionOrderHeaders proHeader;
                        Database_Objects.tblProductionOrderRoutingRoutings proStage;
                        #endregion

                        #region first checks if there is an existing pro for this SO_Detail_ID

                        object proChecked = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(string.Format("SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE SO_Detail_ID = {0}", SalesOrderDetailId));

                        // A missing result or an id of 0 means no production order exists for this
                        // order line yet, so a new header and stage are created. Otherwise the
                        // existing header and its first routing are loaded.
                        if (proChecked == null || (int)proChecked == 0)
                        {
                            #region create record to populate PRO ID

                            proHeader = new Database_Objects.tblProductionOrderHeaders();
                            proHeader.SO_ID = saleOrderId;
                            proHeader.SO_Detail_ID = SalesOrderDetailId;
                            proHeader.Non_Productive_Description = string.Format("Driving for SO_ID: {0}", saleOrderId);
                            proHeader.PROTo_Type = "Company";
                            proHeader.PRO_Date = eventSd.Date;
                            proHeader.Man_Qty = 1;

                            proHeader.Save();
                            #endregion

                            #region create Production Order Routing record for use in SFDC

                            proStage = new Database_Objects.tblProductionOrderRoutingRoutings();

                            proStage.PRO_ID = proHeader.PRO_ID;
                            proStage.Stage = 20;
                            // The stage's run time is the event length in minutes. Example: 09:00
                            // to 11:30 gives 150.
                            proStage.Run_Minutes = (eventEd - eventSd).TotalMinutes;
                            proStage.Work_Center_ID = "DRI";
                            proStage.Hourly_Rate = 0.00;
                            proStage.Description = "Driving";

                            proStage.Save();


                            #endregion

                        }
                        else
                        {
                            #region use existing PRO ID and Production Order Routing records for use when creating Time entries for SFDC records
                            proHeader = Session.DefaultSession.GetObjectByKey<Database_Objects.tblProductionOrderHeaders>((Int32)proChecked);

                            object proChecked2 = Session.DefaultSession.ExecuteScalar(string.Format("SELECT TOP 1 Routing_ID FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = {0}", proChecked));

                            // If the existing header has no routing row, proStage stays null and
                            // no entry is created. The else branch below reports this.
                            proStage = proChecked2 == null ? null : Session.DefaultSession.GetObjectByKey<Database_Objects.tblProductionOrderRoutingRoutings>((Int32)proChecked2);

                            #endregion
                        }

                        #endregion

                        if (proHeader != null && proStage != null)
                        {
                            #region create SFDC record
                            Database_Objects.tblSFDCEntries tsEntry = new Database_Objects.tblSFDCEntries();
                            tsEntry.Entered_By = (int)txtOwner.Tag; 

                            #region Booking Date and Times
                            tsEntry.Booking_Date = eventSd.Date;
                            #endregion

                            tsEntry.PRO_ID = proHeader.PRO_ID;
                            tsEntry.PRO_Routing_ID = proStage.Routing_ID;
                            tsEntry.QTY_Complete = 1;
                            tsEntry.Stage_Description = proStage.Description;
                            tsEntry.Stage = proStage.Stage;
                            tsEntry.Work_Centre = proStage.Work_Center_ID;
                            tsEntry.Work_Centre_Hourly_Rate = proStage.Hourly_Rate;
                            tsEntry.Product_Code = proHeader.Product_Code;

                            #region personnel rates
                            // Each rate is a string on the personnel record. When parsing fails,
                            // TryParse sets the value to 0, so an unparsable rate is booked as 0.
                            double tempRate = 0.00;
                            double.TryParse(ownerPersonnel.Hourly_Charge_Out_Rate, out tempRate);
                            tsEntry.Hourly_Charge_Rate = tempRate;

                            tempRate = 0.00;
                            double.TryParse(ownerPersonnel.Hourly_Cost_Rate, out tempRate);
                            tsEntry.Hourly_Cost_Rate = tempRate;

                            tempRate = 0.00;
                            double.TryParse(ownerPersonnel.Hourly_Pay_Rate, out tempRate);
                            tsEntry.Hourly_Pay_Rate = tempRate;

                            #endregion

                            tsEntry.Created_On = DateTime.Now;

                            tsEntry.Start_Time = eventSd;
                            tsEntry.End_Time = eventEd;
                            tsEntry.Entry_Complete = true;
                            tsEntry.Save();

                            #endregion
                            MessageBox.Show($"Done. PRO ID:{proHeader.PRO_ID}");
                        }
                        else
                        {
                            MessageBox.Show("ERROR: PRO ID exists, but couldn't be loaded. Please try again.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves a new event before the group dialog opens, so the event exists even if no group is
        /// chosen. Every member of the chosen group is added through the helper that skips existing
        /// recipients. The list is reloaded once at the end.
        /// </summary>
        private void btnAddGroupToRecipients_Click(object sender, EventArgs e)
        {
            if (eventID == "NEW")
            {
                saveEvent();
            }

            NORNEREN.frmDirectory.frmPersonnelGroups form = new NORNEREN.frmDirectory.frmPersonnelGroups(true);

            form.ShowDialog();

            if (form.GroupSelected == false)
            {
                return;
            }

            foreach (tblPersonnelGroups_Personnel personnel in form.GetSelectedGroupPersonnel())
            {
                frmEntryDetails.addRecipentToEvent(personnel.Personnel.Personnel_ID, currentEvent, dkSession);
            }

            loadRecipientList();
        }
    }
}
