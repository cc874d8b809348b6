namespace NORNEREN
{
    partial class frmImprovementInput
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
            this.cmsCompanies = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbEventType = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtOwner = new System.Windows.Forms.TextBox();
            this.txtCreatedBy = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCreatedOn = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtWorkCentre = new System.Windows.Forms.TextBox();
            this.cbCompleted = new System.Windows.Forms.CheckBox();
            this.cbCancelled = new System.Windows.Forms.CheckBox();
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
            this.pnlEventType = new System.Windows.Forms.Panel();
            this.panel25 = new System.Windows.Forms.Panel();
            this.panel26 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbSeverity = new System.Windows.Forms.ComboBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pnlEventTimes = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpTargetDate = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpTargetTime = new System.Windows.Forms.DateTimePicker();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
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
            this.panel15 = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.panel17 = new System.Windows.Forms.Panel();
            this.txtNotes = new SpellBox();
            this.txtDetails = new SpellBox();
            this.panel18 = new System.Windows.Forms.Panel();
            this.panel19 = new System.Windows.Forms.Panel();
            this.panel20 = new System.Windows.Forms.Panel();
            this.panel27 = new System.Windows.Forms.Panel();
            this.panel28 = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.txtAsset = new System.Windows.Forms.TextBox();
            this.btnLinkedAsset = new System.Windows.Forms.Button();
            this.panel23 = new System.Windows.Forms.Panel();
            this.panel24 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.btnWorkCentre = new System.Windows.Forms.Button();
            this.panel21 = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel22 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.cmsAttendees.SuspendLayout();
            this.cmsRecipients.SuspendLayout();
            this.cmsCompanies.SuspendLayout();
            this.cmsAttachments.SuspendLayout();
            this.pnlAlarmStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlEventType.SuspendLayout();
            this.panel25.SuspendLayout();
            this.panel26.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel6.SuspendLayout();
            this.pnlEventTimes.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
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
            this.panel15.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel18.SuspendLayout();
            this.panel19.SuspendLayout();
            this.panel20.SuspendLayout();
            this.panel27.SuspendLayout();
            this.panel28.SuspendLayout();
            this.panel23.SuspendLayout();
            this.panel24.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel22.SuspendLayout();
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
            this.lvAttendees.Location = new System.Drawing.Point(6, 34);
            this.lvAttendees.Name = "lvAttendees";
            this.lvAttendees.Scrollable = false;
            this.lvAttendees.Size = new System.Drawing.Size(393, 71);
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
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Action By";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Location = new System.Drawing.Point(4, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Reviewed/Involve";
            // 
            // lvRecipients
            // 
            this.lvRecipients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRecipients});
            this.lvRecipients.ContextMenuStrip = this.cmsRecipients;
            this.lvRecipients.GridLines = true;
            this.lvRecipients.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvRecipients.HideSelection = false;
            this.lvRecipients.Location = new System.Drawing.Point(5, 34);
            this.lvRecipients.Name = "lvRecipients";
            this.lvRecipients.Scrollable = false;
            this.lvRecipients.Size = new System.Drawing.Size(419, 71);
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
            // cmsCompanies
            // 
            this.cmsCompanies.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.cmsCompanies.Name = "cmsCompanies";
            this.cmsCompanies.Size = new System.Drawing.Size(68, 26);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(67, 22);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(2, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Event Details";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(533, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Event Notes";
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
            this.label9.Location = new System.Drawing.Point(5, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(50, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "Duration";
            // 
            // cmbEventType
            // 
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
            "Attendance",
            "Absence",
            "Training",
            "Risk Assessment ",
            "Accident"});
            this.cmbEventType.Location = new System.Drawing.Point(121, 7);
            this.cmbEventType.Name = "cmbEventType";
            this.cmbEventType.Size = new System.Drawing.Size(135, 21);
            this.cmbEventType.TabIndex = 18;
            this.cmbEventType.Text = "Improvement";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "Owner";
            // 
            // txtOwner
            // 
            this.txtOwner.Location = new System.Drawing.Point(59, 7);
            this.txtOwner.Name = "txtOwner";
            this.txtOwner.ReadOnly = true;
            this.txtOwner.Size = new System.Drawing.Size(226, 20);
            this.txtOwner.TabIndex = 21;
            // 
            // txtCreatedBy
            // 
            this.txtCreatedBy.Location = new System.Drawing.Point(391, 7);
            this.txtCreatedBy.Name = "txtCreatedBy";
            this.txtCreatedBy.ReadOnly = true;
            this.txtCreatedBy.Size = new System.Drawing.Size(226, 20);
            this.txtCreatedBy.TabIndex = 23;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(328, 10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "Created By";
            // 
            // txtCreatedOn
            // 
            this.txtCreatedOn.Location = new System.Drawing.Point(698, 7);
            this.txtCreatedOn.Name = "txtCreatedOn";
            this.txtCreatedOn.ReadOnly = true;
            this.txtCreatedOn.Size = new System.Drawing.Size(160, 20);
            this.txtCreatedOn.TabIndex = 25;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(633, 10);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(61, 13);
            this.label13.TabIndex = 24;
            this.label13.Text = "Created On";
            // 
            // txtWorkCentre
            // 
            this.txtWorkCentre.Location = new System.Drawing.Point(48, 8);
            this.txtWorkCentre.Name = "txtWorkCentre";
            this.txtWorkCentre.ReadOnly = true;
            this.txtWorkCentre.Size = new System.Drawing.Size(51, 20);
            this.txtWorkCentre.TabIndex = 27;
            // 
            // cbCompleted
            // 
            this.cbCompleted.AutoSize = true;
            this.cbCompleted.ForeColor = System.Drawing.Color.Black;
            this.cbCompleted.Location = new System.Drawing.Point(8, 7);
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
            this.cbCancelled.Location = new System.Drawing.Point(90, 7);
            this.cbCancelled.Name = "cbCancelled";
            this.cbCancelled.Size = new System.Drawing.Size(73, 17);
            this.cbCancelled.TabIndex = 29;
            this.cbCancelled.Text = "Cancelled";
            this.cbCancelled.UseVisualStyleBackColor = true;
            // 
            // btnAlarmOptions
            // 
            this.btnAlarmOptions.Location = new System.Drawing.Point(287, 26);
            this.btnAlarmOptions.Name = "btnAlarmOptions";
            this.btnAlarmOptions.Size = new System.Drawing.Size(83, 23);
            this.btnAlarmOptions.TabIndex = 31;
            this.btnAlarmOptions.Text = "Alarm Options";
            this.btnAlarmOptions.UseVisualStyleBackColor = true;
            this.btnAlarmOptions.Click += new System.EventHandler(this.btnAlarmOptions_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(753, 737);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 23);
            this.btnCancel.TabIndex = 32;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(638, 737);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(109, 23);
            this.btnSave.TabIndex = 33;
            this.btnSave.Text = "Save";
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
            this.btnChangeOwner.Location = new System.Drawing.Point(285, 6);
            this.btnChangeOwner.Name = "btnChangeOwner";
            this.btnChangeOwner.Size = new System.Drawing.Size(26, 21);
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
            this.lvAttachments.Location = new System.Drawing.Point(15, 30);
            this.lvAttachments.Name = "lvAttachments";
            this.lvAttachments.Scrollable = false;
            this.lvAttachments.Size = new System.Drawing.Size(843, 81);
            this.lvAttachments.TabIndex = 43;
            this.lvAttachments.UseCompatibleStateImageBehavior = false;
            this.lvAttachments.View = System.Windows.Forms.View.Details;
            this.lvAttachments.SelectedIndexChanged += new System.EventHandler(this.lvAttachments_SelectedIndexChanged);
            this.lvAttachments.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvAttachments_MouseDoubleClick);
            // 
            // chAttachmentName
            // 
            this.chAttachmentName.Text = "Name";
            this.chAttachmentName.Width = 499;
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
            this.label15.Location = new System.Drawing.Point(32, 14);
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
            this.copyPersonnelAttendeesToRecipients.Location = new System.Drawing.Point(443, 51);
            this.copyPersonnelAttendeesToRecipients.Margin = new System.Windows.Forms.Padding(0);
            this.copyPersonnelAttendeesToRecipients.Name = "copyPersonnelAttendeesToRecipients";
            this.copyPersonnelAttendeesToRecipients.Size = new System.Drawing.Size(15, 42);
            this.copyPersonnelAttendeesToRecipients.TabIndex = 47;
            this.copyPersonnelAttendeesToRecipients.Text = "<";
            this.copyPersonnelAttendeesToRecipients.UseVisualStyleBackColor = true;
            this.copyPersonnelAttendeesToRecipients.Click += new System.EventHandler(this.copyPersonnelAttendeesToRecipients_Click);
            // 
            // ttAddContacts
            // 
            this.ttAddContacts.ToolTipTitle = "Add a 'Contact' attendee from the list of 'Related Companies' on the left.";
            // 
            // ttAddPersonnel
            // 
            this.ttAddPersonnel.ToolTipTitle = "Add an internal 'Personnel' attendee...";
            // 
            // btnAddPersonnelAttendee
            // 
            this.btnAddPersonnelAttendee.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddPersonnelAttendee.Location = new System.Drawing.Point(355, 2);
            this.btnAddPersonnelAttendee.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddPersonnelAttendee.Name = "btnAddPersonnelAttendee";
            this.btnAddPersonnelAttendee.Size = new System.Drawing.Size(44, 25);
            this.btnAddPersonnelAttendee.TabIndex = 38;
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
            this.txtSubject.Size = new System.Drawing.Size(244, 20);
            this.txtSubject.TabIndex = 49;
            // 
            // txtDurration
            // 
            this.txtDurration.Location = new System.Drawing.Point(61, 7);
            this.txtDurration.Mask = "00:00";
            this.txtDurration.Name = "txtDurration";
            this.txtDurration.ReadOnly = true;
            this.txtDurration.Size = new System.Drawing.Size(83, 20);
            this.txtDurration.TabIndex = 50;
            this.txtDurration.ValidatingType = typeof(System.DateTime);
            this.txtDurration.TextChanged += new System.EventHandler(this.txtDurration_TextChanged);
            this.txtDurration.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDurration_KeyUp);
            this.txtDurration.Leave += new System.EventHandler(this.txtDurration_Leave);
            // 
            // lblAlarmNotSet
            // 
            this.lblAlarmNotSet.AutoSize = true;
            this.lblAlarmNotSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmNotSet.Location = new System.Drawing.Point(7, 7);
            this.lblAlarmNotSet.Name = "lblAlarmNotSet";
            this.lblAlarmNotSet.Size = new System.Drawing.Size(117, 17);
            this.lblAlarmNotSet.TabIndex = 52;
            this.lblAlarmNotSet.Text = " - Alarm Not Set -";
            // 
            // lblAlarmActive
            // 
            this.lblAlarmActive.AutoSize = true;
            this.lblAlarmActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmActive.Location = new System.Drawing.Point(17, 7);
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
            this.pnlAlarmStatus.Location = new System.Drawing.Point(144, 22);
            this.pnlAlarmStatus.Name = "pnlAlarmStatus";
            this.pnlAlarmStatus.Size = new System.Drawing.Size(137, 30);
            this.pnlAlarmStatus.TabIndex = 54;
            // 
            // btnFollowUp
            // 
            this.btnFollowUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFollowUp.Location = new System.Drawing.Point(16, 737);
            this.btnFollowUp.Name = "btnFollowUp";
            this.btnFollowUp.Size = new System.Drawing.Size(109, 23);
            this.btnFollowUp.TabIndex = 55;
            this.btnFollowUp.Text = "Follow Up";
            this.btnFollowUp.UseVisualStyleBackColor = true;
            this.btnFollowUp.Click += new System.EventHandler(this.btnFollowUp_Click);
            // 
            // btnLinkedRecords
            // 
            this.btnLinkedRecords.Location = new System.Drawing.Point(767, 9);
            this.btnLinkedRecords.Name = "btnLinkedRecords";
            this.btnLinkedRecords.Size = new System.Drawing.Size(91, 30);
            this.btnLinkedRecords.TabIndex = 56;
            this.btnLinkedRecords.Text = "Linked Records";
            this.btnLinkedRecords.UseVisualStyleBackColor = true;
            this.btnLinkedRecords.Click += new System.EventHandler(this.btnLinkedRecords_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::NORNEREN.Properties.Resources.paper_clip;
            this.pictureBox1.Location = new System.Drawing.Point(16, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 20);
            this.pictureBox1.TabIndex = 51;
            this.pictureBox1.TabStop = false;
            // 
            // btnAddAttachment
            // 
            this.btnAddAttachment.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddAttachment.Location = new System.Drawing.Point(827, 3);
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
            this.btnAddRecipient.Location = new System.Drawing.Point(383, 2);
            this.btnAddRecipient.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddRecipient.Name = "btnAddRecipient";
            this.btnAddRecipient.Size = new System.Drawing.Size(43, 25);
            this.btnAddRecipient.TabIndex = 39;
            this.btnAddRecipient.UseVisualStyleBackColor = true;
            this.btnAddRecipient.Click += new System.EventHandler(this.btnAddRecipient_Click);
            // 
            // pnlEventType
            // 
            this.pnlEventType.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlEventType.Controls.Add(this.panel25);
            this.pnlEventType.Controls.Add(this.panel7);
            this.pnlEventType.Controls.Add(this.btnLinkedRecords);
            this.pnlEventType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventType.Location = new System.Drawing.Point(0, 0);
            this.pnlEventType.Name = "pnlEventType";
            this.pnlEventType.Size = new System.Drawing.Size(866, 48);
            this.pnlEventType.TabIndex = 57;
            // 
            // panel25
            // 
            this.panel25.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel25.Controls.Add(this.panel26);
            this.panel25.Controls.Add(this.cmbSeverity);
            this.panel25.Location = new System.Drawing.Point(285, 6);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(476, 36);
            this.panel25.TabIndex = 60;
            // 
            // panel26
            // 
            this.panel26.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel26.Controls.Add(this.label17);
            this.panel26.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel26.Location = new System.Drawing.Point(0, 0);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(87, 34);
            this.panel26.TabIndex = 53;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(5, 5);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(81, 24);
            this.label17.TabIndex = 16;
            this.label17.Text = "Severity ";
            // 
            // cmbSeverity
            // 
            this.cmbSeverity.FormattingEnabled = true;
            this.cmbSeverity.Items.AddRange(new object[] {
            "(High) H&S & Legal",
            "(Med) Improve Efficiency",
            "(Low) Desirable/Non Essential"});
            this.cmbSeverity.Location = new System.Drawing.Point(93, 7);
            this.cmbSeverity.Name = "cmbSeverity";
            this.cmbSeverity.Size = new System.Drawing.Size(375, 21);
            this.cmbSeverity.TabIndex = 18;
            this.cmbSeverity.Text = "(Low) Desirable/Non Essential";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.cmbEventType);
            this.panel7.Location = new System.Drawing.Point(17, 6);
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
            this.panel6.Controls.Add(this.cbCancelled);
            this.panel6.Location = new System.Drawing.Point(688, 7);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(170, 30);
            this.panel6.TabIndex = 59;
            // 
            // pnlEventTimes
            // 
            this.pnlEventTimes.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlEventTimes.Controls.Add(this.panel9);
            this.pnlEventTimes.Controls.Add(this.panel5);
            this.pnlEventTimes.Controls.Add(this.panel6);
            this.pnlEventTimes.Controls.Add(this.panel4);
            this.pnlEventTimes.Controls.Add(this.panel1);
            this.pnlEventTimes.Controls.Add(this.pnlStartTime);
            this.pnlEventTimes.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventTimes.Location = new System.Drawing.Point(0, 48);
            this.pnlEventTimes.Name = "pnlEventTimes";
            this.pnlEventTimes.Size = new System.Drawing.Size(866, 125);
            this.pnlEventTimes.TabIndex = 58;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Controls.Add(this.panel10);
            this.panel9.Controls.Add(this.dtpTargetDate);
            this.panel9.Controls.Add(this.label10);
            this.panel9.Controls.Add(this.dtpTargetTime);
            this.panel9.Location = new System.Drawing.Point(16, 44);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(351, 36);
            this.panel9.TabIndex = 57;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel10.Controls.Add(this.label3);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(128, 34);
            this.panel10.TabIndex = 53;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(5, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 24);
            this.label3.TabIndex = 16;
            this.label3.Text = "Target Date";
            // 
            // dtpTargetDate
            // 
            this.dtpTargetDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTargetDate.Location = new System.Drawing.Point(134, 8);
            this.dtpTargetDate.Name = "dtpTargetDate";
            this.dtpTargetDate.Size = new System.Drawing.Size(98, 20);
            this.dtpTargetDate.TabIndex = 52;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(238, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(30, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "Time";
            // 
            // dtpTargetTime
            // 
            this.dtpTargetTime.CustomFormat = "HH:mm";
            this.dtpTargetTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTargetTime.Location = new System.Drawing.Point(274, 8);
            this.dtpTargetTime.Name = "dtpTargetTime";
            this.dtpTargetTime.ShowUpDown = true;
            this.dtpTargetTime.Size = new System.Drawing.Size(67, 20);
            this.dtpTargetTime.TabIndex = 34;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.btnAlarmOptions);
            this.panel5.Controls.Add(this.pnlAlarmStatus);
            this.panel5.Location = new System.Drawing.Point(373, 43);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(485, 76);
            this.panel5.TabIndex = 56;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.txtDurration);
            this.panel4.Location = new System.Drawing.Point(373, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(154, 35);
            this.panel4.TabIndex = 55;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.dtpEndDate);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.dtpEndTime);
            this.panel1.Location = new System.Drawing.Point(16, 83);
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
            this.panel3.Size = new System.Drawing.Size(128, 34);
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
            this.pnlStartTime.Controls.Add(this.dtpStartDate);
            this.pnlStartTime.Controls.Add(this.label7);
            this.pnlStartTime.Controls.Add(this.dtpStartTime);
            this.pnlStartTime.Location = new System.Drawing.Point(16, 5);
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
            this.panel2.Size = new System.Drawing.Size(128, 34);
            this.panel2.TabIndex = 53;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(5, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(111, 24);
            this.label19.TabIndex = 16;
            this.label19.Text = "Date Raised";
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
            this.pnlRelateds.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRelateds.Location = new System.Drawing.Point(0, 173);
            this.pnlRelateds.Name = "pnlRelateds";
            this.pnlRelateds.Size = new System.Drawing.Size(866, 121);
            this.pnlRelateds.TabIndex = 59;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel13.Controls.Add(this.panel14);
            this.panel13.Controls.Add(this.lvAttendees);
            this.panel13.Location = new System.Drawing.Point(453, 6);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(405, 110);
            this.panel13.TabIndex = 50;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel14.Controls.Add(this.label2);
            this.panel14.Controls.Add(this.btnAddPersonnelAttendee);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(403, 29);
            this.panel14.TabIndex = 49;
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel11.Controls.Add(this.panel12);
            this.panel11.Controls.Add(this.lvRecipients);
            this.panel11.Location = new System.Drawing.Point(16, 6);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(432, 110);
            this.panel11.TabIndex = 49;
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel12.Controls.Add(this.label1);
            this.panel12.Controls.Add(this.btnAddRecipient);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(0, 0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(430, 29);
            this.panel12.TabIndex = 49;
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel15.Controls.Add(this.panel16);
            this.panel15.Controls.Add(this.txtSubject);
            this.panel15.Location = new System.Drawing.Point(16, 5);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(342, 36);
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
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel17.Controls.Add(this.txtNotes);
            this.panel17.Controls.Add(this.txtDetails);
            this.panel17.Controls.Add(this.label4);
            this.panel17.Controls.Add(this.label5);
            this.panel17.Location = new System.Drawing.Point(16, 45);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(842, 235);
            this.panel17.TabIndex = 61;
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(536, 21);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(301, 205);
            this.txtNotes.TabIndex = 53;
            this.txtNotes.WordWrap = true;
            // 
            // txtDetails
            // 
            this.txtDetails.Location = new System.Drawing.Point(5, 21);
            this.txtDetails.Multiline = true;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.Size = new System.Drawing.Size(525, 205);
            this.txtDetails.TabIndex = 52;
            this.txtDetails.WordWrap = true;
            // 
            // panel18
            // 
            this.panel18.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel18.Controls.Add(this.label15);
            this.panel18.Controls.Add(this.pictureBox1);
            this.panel18.Controls.Add(this.lvAttachments);
            this.panel18.Controls.Add(this.btnAddAttachment);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel18.Location = new System.Drawing.Point(0, 580);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(866, 121);
            this.panel18.TabIndex = 62;
            // 
            // panel19
            // 
            this.panel19.BackColor = System.Drawing.Color.DarkGray;
            this.panel19.Controls.Add(this.label11);
            this.panel19.Controls.Add(this.txtOwner);
            this.panel19.Controls.Add(this.label12);
            this.panel19.Controls.Add(this.txtCreatedBy);
            this.panel19.Controls.Add(this.label13);
            this.panel19.Controls.Add(this.txtCreatedOn);
            this.panel19.Controls.Add(this.btnChangeOwner);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel19.Location = new System.Drawing.Point(0, 701);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(866, 33);
            this.panel19.TabIndex = 63;
            // 
            // panel20
            // 
            this.panel20.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel20.Controls.Add(this.panel27);
            this.panel20.Controls.Add(this.panel23);
            this.panel20.Controls.Add(this.panel21);
            this.panel20.Controls.Add(this.panel15);
            this.panel20.Controls.Add(this.panel17);
            this.panel20.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel20.Location = new System.Drawing.Point(0, 294);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(866, 286);
            this.panel20.TabIndex = 64;
            // 
            // panel27
            // 
            this.panel27.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel27.Controls.Add(this.panel28);
            this.panel27.Controls.Add(this.txtAsset);
            this.panel27.Controls.Add(this.btnLinkedAsset);
            this.panel27.Location = new System.Drawing.Point(718, 5);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(140, 36);
            this.panel27.TabIndex = 65;
            // 
            // panel28
            // 
            this.panel28.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel28.Controls.Add(this.label21);
            this.panel28.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel28.Location = new System.Drawing.Point(0, 0);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(50, 34);
            this.panel28.TabIndex = 54;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(2, 5);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 24);
            this.label21.TabIndex = 16;
            this.label21.Text = "AST";
            // 
            // txtAsset
            // 
            this.txtAsset.Location = new System.Drawing.Point(53, 8);
            this.txtAsset.Name = "txtAsset";
            this.txtAsset.ReadOnly = true;
            this.txtAsset.Size = new System.Drawing.Size(46, 20);
            this.txtAsset.TabIndex = 27;
            // 
            // btnLinkedAsset
            // 
            this.btnLinkedAsset.Location = new System.Drawing.Point(101, 5);
            this.btnLinkedAsset.Margin = new System.Windows.Forms.Padding(0);
            this.btnLinkedAsset.Name = "btnLinkedAsset";
            this.btnLinkedAsset.Size = new System.Drawing.Size(31, 25);
            this.btnLinkedAsset.TabIndex = 62;
            this.btnLinkedAsset.Text = "...";
            this.btnLinkedAsset.UseVisualStyleBackColor = true;
            this.btnLinkedAsset.Click += new System.EventHandler(this.btnLinkedAsset_Click);
            // 
            // panel23
            // 
            this.panel23.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel23.Controls.Add(this.panel24);
            this.panel23.Controls.Add(this.txtWorkCentre);
            this.panel23.Controls.Add(this.btnWorkCentre);
            this.panel23.Location = new System.Drawing.Point(572, 5);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(140, 36);
            this.panel23.TabIndex = 64;
            // 
            // panel24
            // 
            this.panel24.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel24.Controls.Add(this.label14);
            this.panel24.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel24.Location = new System.Drawing.Point(0, 0);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(44, 34);
            this.panel24.TabIndex = 54;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(2, 5);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 24);
            this.label14.TabIndex = 16;
            this.label14.Text = "WC";
            // 
            // btnWorkCentre
            // 
            this.btnWorkCentre.Location = new System.Drawing.Point(101, 5);
            this.btnWorkCentre.Margin = new System.Windows.Forms.Padding(0);
            this.btnWorkCentre.Name = "btnWorkCentre";
            this.btnWorkCentre.Size = new System.Drawing.Size(31, 25);
            this.btnWorkCentre.TabIndex = 62;
            this.btnWorkCentre.Text = "...";
            this.btnWorkCentre.UseVisualStyleBackColor = true;
            this.btnWorkCentre.Click += new System.EventHandler(this.btnWorkCentre_Click);
            // 
            // panel21
            // 
            this.panel21.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel21.Controls.Add(this.comboBox1);
            this.panel21.Controls.Add(this.panel22);
            this.panel21.Location = new System.Drawing.Point(363, 5);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(203, 36);
            this.panel21.TabIndex = 63;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "CNC Milling",
            "CNC Turning",
            "Prototrak Milling",
            "Grinding",
            "Inspection",
            "Stores",
            "Assembly",
            "Office"});
            this.comboBox1.Location = new System.Drawing.Point(84, 7);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(113, 21);
            this.comboBox1.TabIndex = 55;
            // 
            // panel22
            // 
            this.panel22.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel22.Controls.Add(this.label16);
            this.panel22.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel22.Location = new System.Drawing.Point(0, 0);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(81, 34);
            this.panel22.TabIndex = 54;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(5, 5);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(73, 24);
            this.label16.TabIndex = 16;
            this.label16.Text = "Section";
            // 
            // frmImprovementInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(866, 763);
            this.ControlBox = false;
            this.Controls.Add(this.panel19);
            this.Controls.Add(this.panel18);
            this.Controls.Add(this.panel20);
            this.Controls.Add(this.pnlRelateds);
            this.Controls.Add(this.pnlEventTimes);
            this.Controls.Add(this.pnlEventType);
            this.Controls.Add(this.btnFollowUp);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImprovementInput";
            this.Text = "New Improvement";
            this.Load += new System.EventHandler(this.frmEntryDetails_Load);
            this.cmsAttendees.ResumeLayout(false);
            this.cmsRecipients.ResumeLayout(false);
            this.cmsCompanies.ResumeLayout(false);
            this.cmsAttachments.ResumeLayout(false);
            this.pnlAlarmStatus.ResumeLayout(false);
            this.pnlAlarmStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlEventType.ResumeLayout(false);
            this.panel25.ResumeLayout(false);
            this.panel26.ResumeLayout(false);
            this.panel26.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.pnlEventTimes.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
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
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.panel19.ResumeLayout(false);
            this.panel19.PerformLayout();
            this.panel20.ResumeLayout(false);
            this.panel27.ResumeLayout(false);
            this.panel27.PerformLayout();
            this.panel28.ResumeLayout(false);
            this.panel28.PerformLayout();
            this.panel23.ResumeLayout(false);
            this.panel23.PerformLayout();
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            this.panel21.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            this.panel22.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvAttendees;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView lvRecipients;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbEventType;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtOwner;
        private System.Windows.Forms.TextBox txtCreatedBy;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCreatedOn;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtWorkCentre;
        private System.Windows.Forms.CheckBox cbCompleted;
        private System.Windows.Forms.CheckBox cbCancelled;
        private System.Windows.Forms.Button btnAlarmOptions;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.Button btnAddPersonnelAttendee;
        private System.Windows.Forms.Button btnAddRecipient;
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
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Button btnWorkCentre;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label3;
        private NORNEREN.DALSATOR.AutoDateTimePicker dtpTargetDate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dtpTargetTime;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbSeverity;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtAsset;
        private System.Windows.Forms.Button btnLinkedAsset;
        private SpellBox txtDetails;
        private SpellBox txtNotes;
    }
}
