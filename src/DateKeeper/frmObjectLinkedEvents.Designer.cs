namespace NORNEREN.DateKeeper
{
    partial class frmObjectLinkedEvents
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

        private void InitializeComponent()
        {
            this.dgvEvents = new System.Windows.Forms.DataGridView();
            this.pnlNewEvent = new System.Windows.Forms.Panel();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblEventType = new System.Windows.Forms.Label();
            this.cmbEventType = new System.Windows.Forms.ComboBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.lblDetails = new System.Windows.Forms.Label();
            this.txtDetails = new System.Windows.Forms.TextBox();
            this.btnAddEvent = new System.Windows.Forms.Button();
            this.btnCompleted = new System.Windows.Forms.Button();
            this.btnUnlink = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).BeginInit();
            this.pnlNewEvent.SuspendLayout();
            this.SuspendLayout();
            //
            // dgvEvents
            //
            this.dgvEvents.AllowUserToAddRows = false;
            this.dgvEvents.AllowUserToDeleteRows = false;
            this.dgvEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEvents.Name = "dgvEvents";
            this.dgvEvents.ReadOnly = true;
            this.dgvEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEvents.TabIndex = 0;
            //
            // pnlNewEvent
            //
            this.pnlNewEvent.Controls.Add(this.lblDate);
            this.pnlNewEvent.Controls.Add(this.dtpDate);
            this.pnlNewEvent.Controls.Add(this.lblEventType);
            this.pnlNewEvent.Controls.Add(this.cmbEventType);
            this.pnlNewEvent.Controls.Add(this.lblSubject);
            this.pnlNewEvent.Controls.Add(this.txtSubject);
            this.pnlNewEvent.Controls.Add(this.lblDetails);
            this.pnlNewEvent.Controls.Add(this.txtDetails);
            this.pnlNewEvent.Controls.Add(this.btnAddEvent);
            this.pnlNewEvent.Controls.Add(this.btnCompleted);
            this.pnlNewEvent.Controls.Add(this.btnUnlink);
            this.pnlNewEvent.Controls.Add(this.btnClose);
            this.pnlNewEvent.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEvent.Name = "pnlNewEvent";
            this.pnlNewEvent.Size = new System.Drawing.Size(760, 150);
            //
            // lblDate
            //
            this.lblDate.Location = new System.Drawing.Point(12, 12);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(60, 18);
            this.lblDate.Text = "Date";
            //
            // dtpDate
            //
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(76, 9);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(110, 21);
            this.dtpDate.TabIndex = 1;
            //
            // lblEventType
            //
            this.lblEventType.Location = new System.Drawing.Point(200, 12);
            this.lblEventType.Name = "lblEventType";
            this.lblEventType.Size = new System.Drawing.Size(40, 18);
            this.lblEventType.Text = "Type";
            //
            // cmbEventType
            //
            this.cmbEventType.Items.AddRange(new object[] {
            "Appointment",
            "Visit",
            "Phonecall",
            "Letter",
            "Task",
            "Reminder"});
            this.cmbEventType.Location = new System.Drawing.Point(244, 9);
            this.cmbEventType.Name = "cmbEventType";
            this.cmbEventType.Size = new System.Drawing.Size(150, 21);
            this.cmbEventType.TabIndex = 2;
            this.cmbEventType.Text = "Task";
            //
            // lblSubject
            //
            this.lblSubject.Location = new System.Drawing.Point(12, 40);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(60, 18);
            this.lblSubject.Text = "Subject";
            //
            // txtSubject
            //
            this.txtSubject.Location = new System.Drawing.Point(76, 37);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(520, 21);
            this.txtSubject.TabIndex = 3;
            //
            // lblDetails
            //
            this.lblDetails.Location = new System.Drawing.Point(12, 68);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(60, 18);
            this.lblDetails.Text = "Details";
            //
            // txtDetails
            //
            this.txtDetails.Location = new System.Drawing.Point(76, 65);
            this.txtDetails.Multiline = true;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetails.Size = new System.Drawing.Size(520, 72);
            this.txtDetails.TabIndex = 4;
            //
            // btnAddEvent
            //
            this.btnAddEvent.Location = new System.Drawing.Point(612, 8);
            this.btnAddEvent.Name = "btnAddEvent";
            this.btnAddEvent.Size = new System.Drawing.Size(136, 28);
            this.btnAddEvent.TabIndex = 5;
            this.btnAddEvent.Text = "Add Linked Event";
            this.btnAddEvent.Click += new System.EventHandler(this.btnAddEvent_Click);
            //
            // btnCompleted
            //
            this.btnCompleted.Location = new System.Drawing.Point(612, 42);
            this.btnCompleted.Name = "btnCompleted";
            this.btnCompleted.Size = new System.Drawing.Size(136, 28);
            this.btnCompleted.TabIndex = 6;
            this.btnCompleted.Text = "Completed On/Off";
            this.btnCompleted.Click += new System.EventHandler(this.btnCompleted_Click);
            //
            // btnUnlink
            //
            this.btnUnlink.Location = new System.Drawing.Point(612, 76);
            this.btnUnlink.Name = "btnUnlink";
            this.btnUnlink.Size = new System.Drawing.Size(136, 28);
            this.btnUnlink.TabIndex = 7;
            this.btnUnlink.Text = "Remove Link";
            this.btnUnlink.Click += new System.EventHandler(this.btnUnlink_Click);
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(612, 110);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(136, 28);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // frmObjectLinkedEvents
            //
            this.ClientSize = new System.Drawing.Size(760, 440);
            this.Controls.Add(this.dgvEvents);
            this.Controls.Add(this.pnlNewEvent);
            this.Name = "frmObjectLinkedEvents";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Linked Events";
            this.Load += new System.EventHandler(this.frmObjectLinkedEvents_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).EndInit();
            this.pnlNewEvent.ResumeLayout(false);
            this.pnlNewEvent.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvEvents;
        private System.Windows.Forms.Panel pnlNewEvent;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblEventType;
        private System.Windows.Forms.ComboBox cmbEventType;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.TextBox txtDetails;
        private System.Windows.Forms.Button btnAddEvent;
        private System.Windows.Forms.Button btnCompleted;
        private System.Windows.Forms.Button btnUnlink;
        private System.Windows.Forms.Button btnClose;
    }
}
