namespace NORNEREN
{
    partial class frmEntryDetails
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvAttendees = new System.Windows.Forms.ListView();
            this.chAttendees = new System.Windows.Forms.ColumnHeader();
            this.cmsAttendees = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lvRecipients = new System.Windows.Forms.ListView();
            this.chRecipients = new System.Windows.Forms.ColumnHeader();
            this.cmsRecipients = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.label3 = new System.Windows.Forms.Label();
            this.lvCompanies = new System.Windows.Forms.ListView();
            this.chCompanyName = new System.Windows.Forms.ColumnHeader();
            this.cmsCompanies = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtDetails = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbEventType = new System.Windows.Forms.ComboBox();
            this.lblOwner = new System.Windows.Forms.Label();
            this.txtOwner = new System.Windows.Forms.TextBox();
            this.txtCreatedBy = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCreatedOn = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtWorkCentre = new System.Windows.Forms.TextBox();
            this.lblWC = new System.Windows.Forms.Label();
            this.cbCompleted = new System.Windows.Forms.CheckBox();
            this.cbCancelled = new System.Windows.Forms.CheckBox();
            this.cbPrivate = new System.Windows.Forms.CheckBox();
            this.btnAlarmOptions = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.btnChangeOwner = new System.Windows.Forms.Button();
            this.lvAttachments = new System.Windows.Forms.ListView();
            this.chAttachmentName = new System.Windows.Forms.ColumnHeader();
            this.chAttachmentDate = new System.Windows.Forms.ColumnHeader();
            this.chAttachmentSize = new System.Windows.Forms.ColumnHeader();
            this.cmsAttachments = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.label15 = new System.Windows.Forms.Label();
            this.ofdAttachment = new System.Windows.Forms.OpenFileDialog();
            this.copyPersonnelAttendeesToRecipients = new System.Windows.Forms.Button();
            this.ttAddContacts = new System.Windows.Forms.ToolTip(this.components);
            this.btnAddContactAttendee = new System.Windows.Forms.Button();
            this.ttAddPersonnel = new System.Windows.Forms.ToolTip(this.components);
            this.btnAddPersonnelAttendee = new System.Windows.Forms.Button();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.txtDurration = new System.Windows.Forms.MaskedTextBox();
            this.lblAlarmNotSet = new System.Windows.Forms.Label();
            this.lblAlarmActive = new System.Windows.Forms.Label();
            this.pnlAlarmStatus = new System.Windows.Forms.Panel();
            this.btnFollowUp = new System.Windows.Forms.Button();
            this.btnLinkedRecords = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnAddAttachment = new System.Windows.Forms.Button();
            this.btnAddRecipient = new System.Windows.Forms.Button();
            this.btnAddCompany = new System.Windows.Forms.Button();
            this.pnlEventType = new System.Windows.Forms.Panel();
            this.btnCreateSFDCRecords = new System.Windows.Forms.Button();
            this.panel21 = new System.Windows.Forms.Panel();
            this.panel24 = new System.Windows.Forms.Panel();
            this.panel25 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pnlEventTimes = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.dtpEndDate = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.label18 = new System.Windows.Forms.Label();
            this.pnlStartTime = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.dtpStartDate = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.pnlRelateds = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.panel18 = new System.Windows.Forms.Panel();
            this.panel19 = new System.Windows.Forms.Panel();
            this.btnPrint = new System.Windows.Forms.Button();
            this.panel20 = new System.Windows.Forms.Panel();
            this.txtWCDescription = new System.Windows.Forms.TextBox();
            this.btnWorkCentre = new System.Windows.Forms.Button();
            this.panel22 = new System.Windows.Forms.Panel();
            this.panel23 = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.panel26 = new System.Windows.Forms.Panel();
            this.txtTotalDuration = new System.Windows.Forms.TextBox();
            this.txtTotalDistance = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lvTrips = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteTripToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button1 = new System.Windows.Forms.Button();
            this.btnAddGroupToReceipents = new System.Windows.Forms.Button();
            this.cmsAttendees.SuspendLayout();
            this.cmsRecipients.SuspendLayout();
            this.cmsCompanies.SuspendLayout();
            this.cmsAttachments.SuspendLayout();
            this.pnlAlarmStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlEventType.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel24.SuspendLayout();
            this.panel25.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel6.SuspendLayout();
            this.pnlEventTimes.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlStartTime.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlRelateds.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel18.SuspendLayout();
            this.panel19.SuspendLayout();
            this.panel20.SuspendLayout();
            this.panel22.SuspendLayout();
            this.panel23.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel26.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvAttendees
            // 
            this.lvAttendees.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chAttendees});
            this.lvAttendees.ContextMenuStrip = this.cmsAttendees;
            this.lvAttendees.GridLines = true;
            this.lvAttendees.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvAttendees.HideSelection = false;
            this.lvAttendees.Location = new System.Drawing.Point(6, 33);
            this.lvAttendees.Name = "lvAttendees";
            this.lvAttendees.Scrollable = false;
            this.lvAttendees.Size = new System.Drawing.Size(189, 71);
            this.lvAttendees.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvAttendees.TabIndex = 0;
            this.lvAttendees.UseCompatibleStateImageBehavior = false;
            this.lvAttendees.View = System.Windows.Forms.View.Details;
            // 
            // chAttendees
            // 
            this.chAttendees.Text = "Attendees";
            this.chAttendees.Width = 216;
            // 
            // cmsAttendees
            // 
            this.cmsAttendees.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem1});
            this.cmsAttendees.Name = "cmsAttendees";
            this.cmsAttendees.Size = new System.Drawing.Size(108, 26);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(107, 22);
            this.deleteToolStripMenuItem1.Text = "Delete";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Location = new System.Drawing.Point(5, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Attendees";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Location = new System.Drawing.Point(4, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Recipients";
            // 
            // lvRecipients
            // 
            this.lvRecipients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRecipients});
            this.lvRecipients.ContextMenuStrip = this.cmsRecipients;
            this.lvRecipients.GridLines = true;
            this.lvRecipients.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvRecipients.HideSelection = false;
            this.lvRecipients.Location = new System.Drawing.Point(6, 33);
            this.lvRecipients.Name = "lvRecipients";
            this.lvRecipients.Scrollable = false;
            this.lvRecipients.Size = new System.Drawing.Size(189, 71);
            this.lvRecipients.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvRecipients.TabIndex = 2;
            this.lvRecipients.UseCompatibleStateImageBehavior = false;
            this.lvRecipients.View = System.Windows.Forms.View.Details;
            // 
            // chRecipients
            // 
            this.chRecipients.Text = "Recipients";
            this.chRecipients.Width = 216;
            // 
            // cmsRecipients
            // 
            this.cmsRecipients.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem2});
            this.cmsRecipients.Name = "cmsRecipients";
            this.cmsRecipients.Size = new System.Drawing.Size(108, 26);
            // 
            // deleteToolStripMenuItem2
            // 
            this.deleteToolStripMenuItem2.Name = "deleteToolStripMenuItem2";
            this.deleteToolStripMenuItem2.Size = new System.Drawing.Size(107, 22);
            this.deleteToolStripMenuItem2.Text = "Delete";
            this.deleteToolStripMenuItem2.Click += new System.EventHandler(this.deleteToolStripMenuItem2_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Location = new System.Drawing.Point(6, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Related Companies";
            // 
            // lvCompanies
            // 
            this.lvCompanies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCompanyName});
            this.lvCompanies.ContextMenuStrip = this.cmsCompanies;
            this.lvCompanies.GridLines = true;
            this.lvCompanies.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvCompanies.HideSelection = false;
            this.lvCompanies.Location = new System.Drawing.Point(6, 32);
            this.lvCompanies.Name = "lvCompanies";
            this.lvCompanies.Scrollable = false;
            this.lvCompanies.Size = new System.Drawing.Size(189, 71);
            this.lvCompanies.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvCompanies.TabIndex = 4;
            this.lvCompanies.UseCompatibleStateImageBehavior = false;
            this.lvCompanies.View = System.Windows.Forms.View.Details;
            // 
            // chCompanyName
            // 
            this.chCompanyName.Text = "Company Name";
            this.chCompanyName.Width = 216;
            // 
            // cmsCompanies
            // 
            this.cmsCompanies.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.cmsCompanies.Name = "cmsCompanies";
            this.cmsCompanies.Size = new System.Drawing.Size(108, 26);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // txtDetails
            // 
            this.txtDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDetails.Location = new System.Drawing.Point(10, 24);
            this.txtDetails.Multiline = true;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDetails.Size = new System.Drawing.Size(610, 338);
            this.txtDetails.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(7, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Event Details";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(7, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Event Notes";
            // 
            // txtNotes
            // 
            this.txtNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNotes.Location = new System.Drawing.Point(10, 26);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(559, 89);
            this.txtNotes.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(238, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Time";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(5, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(50, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "Duration";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(98, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(30, 13);
            this.label10.TabIndex = 15;
            this.label10.Text = "Date";
            // 
            // cmbEventType
            // 
            this.cmbEventType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEventType.FormattingEnabled = true;
            this.cmbEventType.Items.AddRange(new object[] {
            "Appointment",
            "Visit",
            "Phonecall",
            "Letter",
            "Task",
            "Improvement",
            "Reminder",
            "Maintenance",
            "Calibration",
            "Training",
            "Risk Assessment ",
            "Accident",
            "Holiday - Annual",
            "Holiday - Bank",
            "Holiday - Shutdown",
            "Absence - Paid",
            "Absence - Unpaid",
            "Sickness - Paid",
            "Sickness - Unpaid",
            "Converted (Sick to Holiday)"});
            this.cmbEventType.Location = new System.Drawing.Point(121, 7);
            this.cmbEventType.Name = "cmbEventType";
            this.cmbEventType.Size = new System.Drawing.Size(135, 21);
            this.cmbEventType.TabIndex = 18;
            // 
            // lblOwner
            // 
            this.lblOwner.AutoSize = true;
            this.lblOwner.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOwner.Location = new System.Drawing.Point(5, 5);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(67, 24);
            this.lblOwner.TabIndex = 20;
            this.lblOwner.Text = "Owner";
            this.lblOwner.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtOwner
            // 
            this.txtOwner.Location = new System.Drawing.Point(81, 8);
            this.txtOwner.Name = "txtOwner";
            this.txtOwner.ReadOnly = true;
            this.txtOwner.Size = new System.Drawing.Size(229, 20);
            this.txtOwner.TabIndex = 21;
            // 
            // txtCreatedBy
            // 
            this.txtCreatedBy.Location = new System.Drawing.Point(70, 9);
            this.txtCreatedBy.Name = "txtCreatedBy";
            this.txtCreatedBy.ReadOnly = true;
            this.txtCreatedBy.Size = new System.Drawing.Size(266, 20);
            this.txtCreatedBy.TabIndex = 23;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(7, 12);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "Created By";
            // 
            // txtCreatedOn
            // 
            this.txtCreatedOn.Location = new System.Drawing.Point(416, 9);
            this.txtCreatedOn.Name = "txtCreatedOn";
            this.txtCreatedOn.ReadOnly = true;
            this.txtCreatedOn.Size = new System.Drawing.Size(155, 20);
            this.txtCreatedOn.TabIndex = 25;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(351, 12);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(61, 13);
            this.label13.TabIndex = 24;
            this.label13.Text = "Created On";
            // 
            // txtWorkCentre
            // 
            this.txtWorkCentre.Location = new System.Drawing.Point(74, 19);
            this.txtWorkCentre.Name = "txtWorkCentre";
            this.txtWorkCentre.ReadOnly = true;
            this.txtWorkCentre.Size = new System.Drawing.Size(83, 20);
            this.txtWorkCentre.TabIndex = 27;
            // 
            // lblWC
            // 
            this.lblWC.AutoSize = true;
            this.lblWC.Location = new System.Drawing.Point(7, 22);
            this.lblWC.Name = "lblWC";
            this.lblWC.Size = new System.Drawing.Size(67, 13);
            this.lblWC.TabIndex = 26;
            this.lblWC.Text = "Work Centre";
            this.lblWC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbCompleted
            // 
            this.cbCompleted.AutoSize = true;
            this.cbCompleted.ForeColor = System.Drawing.Color.Black;
            this.cbCompleted.Location = new System.Drawing.Point(12, 7);
            this.cbCompleted.Name = "cbCompleted";
            this.cbCompleted.Size = new System.Drawing.Size(76, 17);
            this.cbCompleted.TabIndex = 28;
            this.cbCompleted.Text = "Completed";
            this.cbCompleted.UseVisualStyleBackColor = true;
            // 
            // cbCancelled
            // 
            this.cbCancelled.AutoSize = true;
            this.cbCancelled.ForeColor = System.Drawing.Color.Black;
            this.cbCancelled.Location = new System.Drawing.Point(94, 7);
            this.cbCancelled.Name = "cbCancelled";
            this.cbCancelled.Size = new System.Drawing.Size(73, 17);
            this.cbCancelled.TabIndex = 29;
            this.cbCancelled.Text = "Cancelled";
            this.cbCancelled.UseVisualStyleBackColor = true;
            // 
            // cbPrivate
            // 
            this.cbPrivate.AutoSize = true;
            this.cbPrivate.ForeColor = System.Drawing.Color.Black;
            this.cbPrivate.Location = new System.Drawing.Point(173, 7);
            this.cbPrivate.Name = "cbPrivate";
            this.cbPrivate.Size = new System.Drawing.Size(59, 17);
            this.cbPrivate.TabIndex = 30;
            this.cbPrivate.Text = "Private";
            this.cbPrivate.UseVisualStyleBackColor = true;
            // 
            // btnAlarmOptions
            // 
            this.btnAlarmOptions.Location = new System.Drawing.Point(104, 47);
            this.btnAlarmOptions.Name = "btnAlarmOptions";
            this.btnAlarmOptions.Size = new System.Drawing.Size(83, 23);
            this.btnAlarmOptions.TabIndex = 31;
            this.btnAlarmOptions.Text = "Alarm Options";
            this.btnAlarmOptions.UseVisualStyleBackColor = true;
            this.btnAlarmOptions.Click += new System.EventHandler(this.btnAlarmOptions_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(469, 38);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(102, 33);
            this.btnCancel.TabIndex = 32;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::NORNEREN.Properties.Resources.tick;
            this.btnSave.Location = new System.Drawing.Point(357, 38);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(109, 33);
            this.btnSave.TabIndex = 33;
            this.btnSave.Text = "Save + Close";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "HH:mm";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(274, 8);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(67, 20);
            this.dtpStartTime.TabIndex = 34;
            this.dtpStartTime.ValueChanged += new System.EventHandler(this.caluclateDurration);
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CustomFormat = "HH:mm";
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(274, 8);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Size = new System.Drawing.Size(67, 20);
            this.dtpEndTime.TabIndex = 35;
            this.dtpEndTime.ValueChanged += new System.EventHandler(this.caluclateDurration);
            // 
            // btnChangeOwner
            // 
            this.btnChangeOwner.BackColor = System.Drawing.Color.Transparent;
            this.btnChangeOwner.Location = new System.Drawing.Point(310, 7);
            this.btnChangeOwner.Name = "btnChangeOwner";
            this.btnChangeOwner.Size = new System.Drawing.Size(26, 22);
            this.btnChangeOwner.TabIndex = 42;
            this.btnChangeOwner.Text = "...";
            this.btnChangeOwner.UseVisualStyleBackColor = false;
            this.btnChangeOwner.Click += new System.EventHandler(this.btnChangeOwner_Click);
            // 
            // lvAttachments
            // 
            this.lvAttachments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chAttachmentName,
            this.chAttachmentDate,
            this.chAttachmentSize});
            this.lvAttachments.ContextMenuStrip = this.cmsAttachments;
            this.lvAttachments.FullRowSelect = true;
            this.lvAttachments.GridLines = true;
            this.lvAttachments.HideSelection = false;
            this.lvAttachments.Location = new System.Drawing.Point(10, 30);
            this.lvAttachments.Name = "lvAttachments";
            this.lvAttachments.Scrollable = false;
            this.lvAttachments.Size = new System.Drawing.Size(559, 122);
            this.lvAttachments.TabIndex = 43;
            this.lvAttachments.UseCompatibleStateImageBehavior = false;
            this.lvAttachments.View = System.Windows.Forms.View.Details;
            this.lvAttachments.SelectedIndexChanged += new System.EventHandler(this.lvAttachments_SelectedIndexChanged);
            this.lvAttachments.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvAttachments_MouseDoubleClick);
            // 
            // chAttachmentName
            // 
            this.chAttachmentName.Text = "Name";
            this.chAttachmentName.Width = 300;
            // 
            // chAttachmentDate
            // 
            this.chAttachmentDate.Text = "Date Uploaded";
            this.chAttachmentDate.Width = 90;
            // 
            // chAttachmentSize
            // 
            this.chAttachmentSize.Text = "Size (bytes)";
            this.chAttachmentSize.Width = 100;
            // 
            // cmsAttachments
            // 
            this.cmsAttachments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.cmsAttachments.Name = "cmsRecipients";
            this.cmsAttachments.Size = new System.Drawing.Size(108, 26);
            this.cmsAttachments.Opening += new System.ComponentModel.CancelEventHandler(this.cmsAttachments_Opening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItem1.Text = "Delete";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(26, 14);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(66, 13);
            this.label15.TabIndex = 44;
            this.label15.Text = "Attachments";
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // ofdAttachment
            // 
            this.ofdAttachment.FileName = "openFileDialog1";
            // 
            // copyPersonnelAttendeesToRecipients
            // 
            this.copyPersonnelAttendeesToRecipients.Location = new System.Drawing.Point(414, 55);
            this.copyPersonnelAttendeesToRecipients.Margin = new System.Windows.Forms.Padding(0);
            this.copyPersonnelAttendeesToRecipients.Name = "copyPersonnelAttendeesToRecipients";
            this.copyPersonnelAttendeesToRecipients.Size = new System.Drawing.Size(15, 42);
            this.copyPersonnelAttendeesToRecipients.TabIndex = 47;
            this.copyPersonnelAttendeesToRecipients.Text = ">";
            this.copyPersonnelAttendeesToRecipients.UseVisualStyleBackColor = true;
            this.copyPersonnelAttendeesToRecipients.Click += new System.EventHandler(this.copyPersonnelAttendeesToRecipients_Click);
            // 
            // ttAddContacts
            // 
            this.ttAddContacts.ToolTipTitle = "Add a 'Contact' attendee from the list of 'Related Companies' on the left.";
            // 
            // btnAddContactAttendee
            // 
            this.btnAddContactAttendee.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddContactAttendee.Location = new System.Drawing.Point(107, 2);
            this.btnAddContactAttendee.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddContactAttendee.Name = "btnAddContactAttendee";
            this.btnAddContactAttendee.Size = new System.Drawing.Size(44, 25);
            this.btnAddContactAttendee.TabIndex = 41;
            this.btnAddContactAttendee.Text = "C";
            this.btnAddContactAttendee.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ttAddContacts.SetToolTip(this.btnAddContactAttendee, "Click this button to add a 'Contact' attendee from the list of 'Related Companies' on the left.");
            this.btnAddContactAttendee.UseVisualStyleBackColor = true;
            this.btnAddContactAttendee.Click += new System.EventHandler(this.btnAddContactAttendee_Click);
            // 
            // ttAddPersonnel
            // 
            this.ttAddPersonnel.ToolTipTitle = "Add an internal 'Personnel' attendee...";
            // 
            // btnAddPersonnelAttendee
            // 
            this.btnAddPersonnelAttendee.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddPersonnelAttendee.Location = new System.Drawing.Point(151, 2);
            this.btnAddPersonnelAttendee.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddPersonnelAttendee.Name = "btnAddPersonnelAttendee";
            this.btnAddPersonnelAttendee.Size = new System.Drawing.Size(44, 25);
            this.btnAddPersonnelAttendee.TabIndex = 38;
            this.btnAddPersonnelAttendee.Text = "P";
            this.btnAddPersonnelAttendee.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ttAddPersonnel.SetToolTip(this.btnAddPersonnelAttendee, "Click this button to add an internal 'Personnel' attendee...");
            this.btnAddPersonnelAttendee.UseVisualStyleBackColor = true;
            this.btnAddPersonnelAttendee.Click += new System.EventHandler(this.btnAddPersonnelAttendee_Click);
            // 
            // txtSubject
            // 
            this.txtSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSubject.Location = new System.Drawing.Point(87, 8);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(520, 20);
            this.txtSubject.TabIndex = 49;
            // 
            // txtDurration
            // 
            this.txtDurration.Location = new System.Drawing.Point(5, 49);
            this.txtDurration.Mask = "00:00:00";
            this.txtDurration.Name = "txtDurration";
            this.txtDurration.ReadOnly = true;
            this.txtDurration.Size = new System.Drawing.Size(48, 20);
            this.txtDurration.TabIndex = 50;
            this.txtDurration.Text = "000000";
            this.txtDurration.ValidatingType = typeof(System.DateTime);
            this.txtDurration.TextChanged += new System.EventHandler(this.txtDurration_TextChanged);
            this.txtDurration.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDurration_KeyUp);
            this.txtDurration.Leave += new System.EventHandler(this.txtDurration_Leave);
            // 
            // lblAlarmNotSet
            // 
            this.lblAlarmNotSet.AutoSize = true;
            this.lblAlarmNotSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmNotSet.Location = new System.Drawing.Point(30, 7);
            this.lblAlarmNotSet.Name = "lblAlarmNotSet";
            this.lblAlarmNotSet.Size = new System.Drawing.Size(117, 17);
            this.lblAlarmNotSet.TabIndex = 52;
            this.lblAlarmNotSet.Text = " - Alarm Not Set -";
            // 
            // lblAlarmActive
            // 
            this.lblAlarmActive.AutoSize = true;
            this.lblAlarmActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmActive.Location = new System.Drawing.Point(38, 7);
            this.lblAlarmActive.Name = "lblAlarmActive";
            this.lblAlarmActive.Size = new System.Drawing.Size(104, 17);
            this.lblAlarmActive.TabIndex = 53;
            this.lblAlarmActive.Text = "- Alarm Active -";
            this.lblAlarmActive.Visible = false;
            // 
            // pnlAlarmStatus
            // 
            this.pnlAlarmStatus.BackColor = System.Drawing.Color.DarkGray;
            this.pnlAlarmStatus.Controls.Add(this.lblAlarmActive);
            this.pnlAlarmStatus.Controls.Add(this.lblAlarmNotSet);
            this.pnlAlarmStatus.Location = new System.Drawing.Point(3, 6);
            this.pnlAlarmStatus.Name = "pnlAlarmStatus";
            this.pnlAlarmStatus.Size = new System.Drawing.Size(183, 32);
            this.pnlAlarmStatus.TabIndex = 54;
            // 
            // btnFollowUp
            // 
            this.btnFollowUp.Image = global::NORNEREN.Properties.Resources.arrow;
            this.btnFollowUp.Location = new System.Drawing.Point(10, 38);
            this.btnFollowUp.Name = "btnFollowUp";
            this.btnFollowUp.Size = new System.Drawing.Size(109, 33);
            this.btnFollowUp.TabIndex = 55;
            this.btnFollowUp.Text = "Follow Up";
            this.btnFollowUp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFollowUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFollowUp.UseVisualStyleBackColor = true;
            this.btnFollowUp.Click += new System.EventHandler(this.btnFollowUp_Click);
            // 
            // btnLinkedRecords
            // 
            this.btnLinkedRecords.Location = new System.Drawing.Point(3, 3);
            this.btnLinkedRecords.Name = "btnLinkedRecords";
            this.btnLinkedRecords.Size = new System.Drawing.Size(112, 29);
            this.btnLinkedRecords.TabIndex = 56;
            this.btnLinkedRecords.Text = "Linked Records";
            this.btnLinkedRecords.UseVisualStyleBackColor = true;
            this.btnLinkedRecords.Click += new System.EventHandler(this.btnLinkedRecords_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::NORNEREN.Properties.Resources.paper_clip;
            this.pictureBox1.Location = new System.Drawing.Point(10, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 20);
            this.pictureBox1.TabIndex = 51;
            this.pictureBox1.TabStop = false;
            // 
            // btnAddAttachment
            // 
            this.btnAddAttachment.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddAttachment.Location = new System.Drawing.Point(539, 5);
            this.btnAddAttachment.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddAttachment.Name = "btnAddAttachment";
            this.btnAddAttachment.Size = new System.Drawing.Size(31, 25);
            this.btnAddAttachment.TabIndex = 45;
            this.btnAddAttachment.UseVisualStyleBackColor = true;
            this.btnAddAttachment.Click += new System.EventHandler(this.btnAddAttachment_Click);
            // 
            // btnAddRecipient
            // 
            this.btnAddRecipient.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddRecipient.Location = new System.Drawing.Point(164, 2);
            this.btnAddRecipient.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddRecipient.Name = "btnAddRecipient";
            this.btnAddRecipient.Size = new System.Drawing.Size(31, 25);
            this.btnAddRecipient.TabIndex = 39;
            this.btnAddRecipient.UseVisualStyleBackColor = true;
            this.btnAddRecipient.Click += new System.EventHandler(this.btnAddRecipient_Click);
            // 
            // btnAddCompany
            // 
            this.btnAddCompany.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddCompany.Location = new System.Drawing.Point(164, 2);
            this.btnAddCompany.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddCompany.Name = "btnAddCompany";
            this.btnAddCompany.Size = new System.Drawing.Size(31, 25);
            this.btnAddCompany.TabIndex = 37;
            this.btnAddCompany.UseVisualStyleBackColor = true;
            this.btnAddCompany.Click += new System.EventHandler(this.btnAddCompany_Click);
            // 
            // pnlEventType
            // 
            this.pnlEventType.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlEventType.Controls.Add(this.btnCreateSFDCRecords);
            this.pnlEventType.Controls.Add(this.panel21);
            this.pnlEventType.Controls.Add(this.panel24);
            this.pnlEventType.Controls.Add(this.panel7);
            this.pnlEventType.Controls.Add(this.panel6);
            this.pnlEventType.Location = new System.Drawing.Point(5, 5);
            this.pnlEventType.Name = "pnlEventType";
            this.pnlEventType.Size = new System.Drawing.Size(1216, 48);
            this.pnlEventType.TabIndex = 57;
            // 
            // btnCreateSFDCRecords
            // 
            this.btnCreateSFDCRecords.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreateSFDCRecords.Location = new System.Drawing.Point(762, 10);
            this.btnCreateSFDCRecords.Name = "btnCreateSFDCRecords";
            this.btnCreateSFDCRecords.Size = new System.Drawing.Size(112, 29);
            this.btnCreateSFDCRecords.TabIndex = 61;
            this.btnCreateSFDCRecords.Text = "Create SFDC Records";
            this.btnCreateSFDCRecords.UseVisualStyleBackColor = true;
            this.btnCreateSFDCRecords.Visible = false;
            this.btnCreateSFDCRecords.Click += new System.EventHandler(this.btnCreateSFDCRecords_Click);
            // 
            // panel21
            // 
            this.panel21.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel21.Controls.Add(this.btnLinkedRecords);
            this.panel21.Location = new System.Drawing.Point(640, 6);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(120, 36);
            this.panel21.TabIndex = 57;
            // 
            // panel24
            // 
            this.panel24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel24.Controls.Add(this.panel25);
            this.panel24.Controls.Add(this.txtOwner);
            this.panel24.Controls.Add(this.btnChangeOwner);
            this.panel24.Location = new System.Drawing.Point(284, 6);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(341, 36);
            this.panel24.TabIndex = 60;
            // 
            // panel25
            // 
            this.panel25.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel25.Controls.Add(this.lblOwner);
            this.panel25.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel25.Location = new System.Drawing.Point(0, 0);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(75, 34);
            this.panel25.TabIndex = 53;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.cmbEventType);
            this.panel7.Location = new System.Drawing.Point(10, 6);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(265, 36);
            this.panel7.TabIndex = 59;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel8.Controls.Add(this.label8);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(115, 34);
            this.panel8.TabIndex = 53;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(5, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(106, 24);
            this.label8.TabIndex = 16;
            this.label8.Text = "Event Type";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.cbCompleted);
            this.panel6.Controls.Add(this.cbPrivate);
            this.panel6.Controls.Add(this.cbCancelled);
            this.panel6.Location = new System.Drawing.Point(965, 10);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(242, 30);
            this.panel6.TabIndex = 59;
            // 
            // pnlEventTimes
            // 
            this.pnlEventTimes.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlEventTimes.Controls.Add(this.panel5);
            this.pnlEventTimes.Controls.Add(this.panel4);
            this.pnlEventTimes.Controls.Add(this.panel1);
            this.pnlEventTimes.Controls.Add(this.pnlStartTime);
            this.pnlEventTimes.Location = new System.Drawing.Point(5, 58);
            this.pnlEventTimes.Name = "pnlEventTimes";
            this.pnlEventTimes.Size = new System.Drawing.Size(632, 88);
            this.pnlEventTimes.TabIndex = 58;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.btnAlarmOptions);
            this.panel5.Controls.Add(this.pnlAlarmStatus);
            this.panel5.Location = new System.Drawing.Point(433, 6);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(192, 76);
            this.panel5.TabIndex = 56;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.label16);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.txtDurration);
            this.panel4.Location = new System.Drawing.Point(366, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(62, 76);
            this.panel4.TabIndex = 55;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(0, 27);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(61, 13);
            this.label16.TabIndex = 51;
            this.label16.Text = "DD:HH:MM";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.dtpEndDate);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.dtpEndTime);
            this.panel1.Location = new System.Drawing.Point(9, 46);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(351, 36);
            this.panel1.TabIndex = 54;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel3.Controls.Add(this.label20);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(95, 34);
            this.panel3.TabIndex = 54;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(5, 5);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(85, 24);
            this.label20.TabIndex = 16;
            this.label20.Text = "Ends On";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(98, 11);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(30, 13);
            this.label17.TabIndex = 15;
            this.label17.Text = "Date";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndDate.Location = new System.Drawing.Point(134, 8);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(98, 20);
            this.dtpEndDate.TabIndex = 52;
            this.dtpEndDate.ValueChanged += new System.EventHandler(this.caluclateDurration);
            this.dtpEndDate.Leave += new System.EventHandler(this.dtpEndDate_Leave);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(238, 11);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(30, 13);
            this.label18.TabIndex = 11;
            this.label18.Text = "Time";
            // 
            // pnlStartTime
            // 
            this.pnlStartTime.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlStartTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStartTime.Controls.Add(this.panel2);
            this.pnlStartTime.Controls.Add(this.label10);
            this.pnlStartTime.Controls.Add(this.dtpStartDate);
            this.pnlStartTime.Controls.Add(this.label7);
            this.pnlStartTime.Controls.Add(this.dtpStartTime);
            this.pnlStartTime.Location = new System.Drawing.Point(9, 5);
            this.pnlStartTime.Name = "pnlStartTime";
            this.pnlStartTime.Size = new System.Drawing.Size(351, 36);
            this.pnlStartTime.TabIndex = 53;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.label19);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(95, 34);
            this.panel2.TabIndex = 53;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(5, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(86, 24);
            this.label19.TabIndex = 16;
            this.label19.Text = "Starts On";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new System.Drawing.Point(134, 8);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(98, 20);
            this.dtpStartDate.TabIndex = 52;
            this.dtpStartDate.ValueChanged += new System.EventHandler(this.caluclateDurration);
            this.dtpStartDate.Leave += new System.EventHandler(this.dtpStartDate_Leave);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // pnlRelateds
            // 
            this.pnlRelateds.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlRelateds.Controls.Add(this.copyPersonnelAttendeesToRecipients);
            this.pnlRelateds.Controls.Add(this.panel13);
            this.pnlRelateds.Controls.Add(this.panel11);
            this.pnlRelateds.Controls.Add(this.panel9);
            this.pnlRelateds.Location = new System.Drawing.Point(5, 151);
            this.pnlRelateds.Name = "pnlRelateds";
            this.pnlRelateds.Size = new System.Drawing.Size(632, 121);
            this.pnlRelateds.TabIndex = 59;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel13.Controls.Add(this.panel14);
            this.panel13.Controls.Add(this.lvRecipients);
            this.panel13.Location = new System.Drawing.Point(423, 6);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(202, 110);
            this.panel13.TabIndex = 50;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel14.Controls.Add(this.btnAddGroupToReceipents);
            this.panel14.Controls.Add(this.label2);
            this.panel14.Controls.Add(this.btnAddRecipient);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(200, 29);
            this.panel14.TabIndex = 49;
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel11.Controls.Add(this.panel12);
            this.panel11.Controls.Add(this.lvAttendees);
            this.panel11.Location = new System.Drawing.Point(216, 6);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(202, 110);
            this.panel11.TabIndex = 49;
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel12.Controls.Add(this.label1);
            this.panel12.Controls.Add(this.btnAddPersonnelAttendee);
            this.panel12.Controls.Add(this.btnAddContactAttendee);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(0, 0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(200, 29);
            this.panel12.TabIndex = 49;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Controls.Add(this.panel10);
            this.panel9.Controls.Add(this.lvCompanies);
            this.panel9.Location = new System.Drawing.Point(9, 6);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(202, 110);
            this.panel9.TabIndex = 48;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel10.Controls.Add(this.label3);
            this.panel10.Controls.Add(this.btnAddCompany);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(200, 29);
            this.panel10.TabIndex = 49;
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel15.Controls.Add(this.panel16);
            this.panel15.Controls.Add(this.txtSubject);
            this.panel15.Location = new System.Drawing.Point(11, 11);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(614, 36);
            this.panel15.TabIndex = 60;
            // 
            // panel16
            // 
            this.panel16.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel16.Controls.Add(this.label6);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel16.Location = new System.Drawing.Point(0, 0);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(81, 34);
            this.panel16.TabIndex = 54;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(5, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 24);
            this.label6.TabIndex = 16;
            this.label6.Text = "Subject";
            // 
            // panel18
            // 
            this.panel18.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel18.Controls.Add(this.label15);
            this.panel18.Controls.Add(this.pictureBox1);
            this.panel18.Controls.Add(this.lvAttachments);
            this.panel18.Controls.Add(this.btnAddAttachment);
            this.panel18.Location = new System.Drawing.Point(643, 341);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(578, 160);
            this.panel18.TabIndex = 62;
            // 
            // panel19
            // 
            this.panel19.BackColor = System.Drawing.Color.DarkGray;
            this.panel19.Controls.Add(this.label12);
            this.panel19.Controls.Add(this.txtCreatedBy);
            this.panel19.Controls.Add(this.label13);
            this.panel19.Controls.Add(this.txtCreatedOn);
            this.panel19.Controls.Add(this.btnFollowUp);
            this.panel19.Controls.Add(this.btnPrint);
            this.panel19.Controls.Add(this.btnSave);
            this.panel19.Controls.Add(this.btnCancel);
            this.panel19.Location = new System.Drawing.Point(643, 634);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(578, 78);
            this.panel19.TabIndex = 63;
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::NORNEREN.Properties.Resources.Printer;
            this.btnPrint.Location = new System.Drawing.Point(120, 38);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(89, 33);
            this.btnPrint.TabIndex = 65;
            this.btnPrint.Text = "Print";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // panel20
            // 
            this.panel20.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel20.Controls.Add(this.label4);
            this.panel20.Controls.Add(this.txtDetails);
            this.panel20.Location = new System.Drawing.Point(5, 341);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(632, 371);
            this.panel20.TabIndex = 64;
            this.panel20.Paint += new System.Windows.Forms.PaintEventHandler(this.panel20_Paint);
            // 
            // txtWCDescription
            // 
            this.txtWCDescription.Location = new System.Drawing.Point(202, 19);
            this.txtWCDescription.Name = "txtWCDescription";
            this.txtWCDescription.ReadOnly = true;
            this.txtWCDescription.Size = new System.Drawing.Size(367, 20);
            this.txtWCDescription.TabIndex = 64;
            // 
            // btnWorkCentre
            // 
            this.btnWorkCentre.Location = new System.Drawing.Point(159, 18);
            this.btnWorkCentre.Margin = new System.Windows.Forms.Padding(0);
            this.btnWorkCentre.Name = "btnWorkCentre";
            this.btnWorkCentre.Size = new System.Drawing.Size(31, 22);
            this.btnWorkCentre.TabIndex = 63;
            this.btnWorkCentre.Text = "...";
            this.btnWorkCentre.UseVisualStyleBackColor = true;
            this.btnWorkCentre.Click += new System.EventHandler(this.btnWorkCentre_Click);
            // 
            // panel22
            // 
            this.panel22.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel22.Controls.Add(this.label5);
            this.panel22.Controls.Add(this.txtNotes);
            this.panel22.Location = new System.Drawing.Point(643, 507);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(578, 121);
            this.panel22.TabIndex = 66;
            // 
            // panel23
            // 
            this.panel23.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel23.Controls.Add(this.panel15);
            this.panel23.Location = new System.Drawing.Point(5, 277);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(632, 58);
            this.panel23.TabIndex = 67;
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel17.Controls.Add(this.lblWC);
            this.panel17.Controls.Add(this.txtWorkCentre);
            this.panel17.Controls.Add(this.txtWCDescription);
            this.panel17.Controls.Add(this.btnWorkCentre);
            this.panel17.Location = new System.Drawing.Point(643, 277);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(578, 58);
            this.panel17.TabIndex = 68;
            // 
            // panel26
            // 
            this.panel26.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel26.Controls.Add(this.txtTotalDuration);
            this.panel26.Controls.Add(this.txtTotalDistance);
            this.panel26.Controls.Add(this.label11);
            this.panel26.Controls.Add(this.lvTrips);
            this.panel26.Controls.Add(this.button1);
            this.panel26.Location = new System.Drawing.Point(643, 58);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(578, 214);
            this.panel26.TabIndex = 69;
            // 
            // txtTotalDuration
            // 
            this.txtTotalDuration.Location = new System.Drawing.Point(422, 191);
            this.txtTotalDuration.Name = "txtTotalDuration";
            this.txtTotalDuration.ReadOnly = true;
            this.txtTotalDuration.Size = new System.Drawing.Size(54, 20);
            this.txtTotalDuration.TabIndex = 54;
            this.txtTotalDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalDistance
            // 
            this.txtTotalDistance.Location = new System.Drawing.Point(269, 191);
            this.txtTotalDistance.Name = "txtTotalDistance";
            this.txtTotalDistance.ReadOnly = true;
            this.txtTotalDistance.Size = new System.Drawing.Size(52, 20);
            this.txtTotalDistance.TabIndex = 53;
            this.txtTotalDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 13);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 13);
            this.label11.TabIndex = 44;
            this.label11.Text = "Travel Details";
            // 
            // lvTrips
            // 
            this.lvTrips.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader8,
            this.columnHeader6,
            this.columnHeader7});
            this.lvTrips.ContextMenuStrip = this.contextMenuStrip1;
            this.lvTrips.FullRowSelect = true;
            this.lvTrips.GridLines = true;
            this.lvTrips.HideSelection = false;
            this.lvTrips.Location = new System.Drawing.Point(10, 30);
            this.lvTrips.Name = "lvTrips";
            this.lvTrips.Scrollable = false;
            this.lvTrips.Size = new System.Drawing.Size(559, 160);
            this.lvTrips.TabIndex = 43;
            this.lvTrips.UseCompatibleStateImageBehavior = false;
            this.lvTrips.View = System.Windows.Forms.View.Details;
            this.lvTrips.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvTrips_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Trip";
            this.columnHeader1.Width = 35;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Start Location";
            this.columnHeader2.Width = 110;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Destination";
            this.columnHeader3.Width = 110;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Distance";
            this.columnHeader4.Width = 55;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Depart";
            this.columnHeader5.Width = 50;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Arrive";
            this.columnHeader8.Width = 50;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Duration";
            this.columnHeader6.Width = 55;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Vehicle";
            this.columnHeader7.Width = 80;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteTripToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(130, 26);
            // 
            // deleteTripToolStripMenuItem
            // 
            this.deleteTripToolStripMenuItem.Name = "deleteTripToolStripMenuItem";
            this.deleteTripToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.deleteTripToolStripMenuItem.Text = "Delete Trip";
            this.deleteTripToolStripMenuItem.Click += new System.EventHandler(this.deleteTripToolStripMenuItem_Click);
            // 
            // button1
            // 
            this.button1.Image = global::NORNEREN.Properties.Resources.plus;
            this.button1.Location = new System.Drawing.Point(539, 4);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(31, 25);
            this.button1.TabIndex = 45;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnAddGroupToReceipents
            // 
            this.btnAddGroupToReceipents.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddGroupToReceipents.Location = new System.Drawing.Point(95, 2);
            this.btnAddGroupToReceipents.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddGroupToReceipents.Name = "btnAddGroupToReceipents";
            this.btnAddGroupToReceipents.Size = new System.Drawing.Size(69, 25);
            this.btnAddGroupToReceipents.TabIndex = 40;
            this.btnAddGroupToReceipents.Text = "Group";
            this.btnAddGroupToReceipents.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddGroupToReceipents.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddGroupToReceipents.UseVisualStyleBackColor = true;
            this.btnAddGroupToReceipents.Click += new System.EventHandler(this.btnAddGroupToRecipients_Click);
            // 
            // frmEntryDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(1226, 717);
            this.ControlBox = false;
            this.Controls.Add(this.panel26);
            this.Controls.Add(this.panel17);
            this.Controls.Add(this.panel23);
            this.Controls.Add(this.panel22);
            this.Controls.Add(this.panel19);
            this.Controls.Add(this.panel18);
            this.Controls.Add(this.panel20);
            this.Controls.Add(this.pnlRelateds);
            this.Controls.Add(this.pnlEventTimes);
            this.Controls.Add(this.pnlEventType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEntryDetails";
            this.Text = "New Event";
            this.Load += new System.EventHandler(this.frmEntryDetails_Load);
            this.cmsAttendees.ResumeLayout(false);
            this.cmsRecipients.ResumeLayout(false);
            this.cmsCompanies.ResumeLayout(false);
            this.cmsAttachments.ResumeLayout(false);
            this.pnlAlarmStatus.ResumeLayout(false);
            this.pnlAlarmStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlEventType.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            this.panel25.ResumeLayout(false);
            this.panel25.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.pnlEventTimes.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlStartTime.ResumeLayout(false);
            this.pnlStartTime.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlRelateds.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.panel19.ResumeLayout(false);
            this.panel19.PerformLayout();
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            this.panel22.ResumeLayout(false);
            this.panel22.PerformLayout();
            this.panel23.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.panel26.ResumeLayout(false);
            this.panel26.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvAttendees;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView lvRecipients;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListView lvCompanies;
        private System.Windows.Forms.TextBox txtDetails;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbEventType;
        private System.Windows.Forms.Label lblOwner;
        private System.Windows.Forms.TextBox txtOwner;
        private System.Windows.Forms.TextBox txtCreatedBy;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCreatedOn;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtWorkCentre;
        private System.Windows.Forms.Label lblWC;
        private System.Windows.Forms.CheckBox cbCompleted;
        private System.Windows.Forms.CheckBox cbCancelled;
        private System.Windows.Forms.CheckBox cbPrivate;
        private System.Windows.Forms.Button btnAlarmOptions;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.Button btnAddCompany;
        private System.Windows.Forms.Button btnAddPersonnelAttendee;
        private System.Windows.Forms.Button btnAddRecipient;
        private System.Windows.Forms.Button btnAddContactAttendee;
        private System.Windows.Forms.Button btnChangeOwner;
        private System.Windows.Forms.ListView lvAttachments;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnAddAttachment;
        private System.Windows.Forms.ContextMenuStrip cmsCompanies;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmsAttendees;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip cmsRecipients;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem2;
        private System.Windows.Forms.OpenFileDialog ofdAttachment;
        private System.Windows.Forms.ColumnHeader chAttendees;
        private System.Windows.Forms.ColumnHeader chRecipients;
        private System.Windows.Forms.ColumnHeader chCompanyName;
        private System.Windows.Forms.ColumnHeader chAttachmentName;
        private System.Windows.Forms.ColumnHeader chAttachmentDate;
        private System.Windows.Forms.ColumnHeader chAttachmentSize;
        private System.Windows.Forms.ContextMenuStrip cmsAttachments;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Button copyPersonnelAttendeesToRecipients;
        private System.Windows.Forms.ToolTip ttAddContacts;
        private System.Windows.Forms.ToolTip ttAddPersonnel;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.MaskedTextBox txtDurration;
        private System.Windows.Forms.PictureBox pictureBox1;
        private NORNEREN.DALSATOR.AutoDateTimePicker dtpStartDate;
        private System.Windows.Forms.Label lblAlarmNotSet;
        private System.Windows.Forms.Label lblAlarmActive;
        private System.Windows.Forms.Panel pnlAlarmStatus;
        private System.Windows.Forms.Button btnFollowUp;
        private System.Windows.Forms.Button btnLinkedRecords;
        private System.Windows.Forms.Panel pnlEventType;
        private System.Windows.Forms.Panel pnlEventTimes;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label17;
        private NORNEREN.DALSATOR.AutoDateTimePicker dtpEndDate;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel pnlStartTime;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel pnlRelateds;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Button btnWorkCentre;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.TextBox txtWCDescription;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ListView lvTrips;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteTripToolStripMenuItem;
        private System.Windows.Forms.Button btnCreateSFDCRecords;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.TextBox txtTotalDuration;
        private System.Windows.Forms.TextBox txtTotalDistance;
        private System.Windows.Forms.Button btnAddGroupToReceipents;
    }
}
