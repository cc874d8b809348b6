namespace NORNEREN.frmReporting
{
    partial class frmRemittances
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle cellStyleCCP = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyleCCPID = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyleName = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyleType = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyleReference = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyleDate = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyleDebit = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyleCredit = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyleDateSent = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyleRecipient = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyleDestination = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nlNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlAC_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlCCP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCP_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlDebit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlCredit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Trans_Method = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Date_Sent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Recipient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Destination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbIPPR = new System.Windows.Forms.CheckBox();
            this.btnPrintSendWithPreview = new System.Windows.Forms.Button();
            this.btnTransmitAll = new System.Windows.Forms.Button();
            this.btnTransmitSelected = new System.Windows.Forms.Button();
            this.cbHideSent = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.markHighlightedAsSentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRefresh = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected,
            this.nlNo,
            this.nlAC_ID,
            this.nlCCP,
            this.CCP_ID,
            this.nlName,
            this.nlType,
            this.nlReference,
            this.nlDate,
            this.nlDebit,
            this.nlCredit,
            this.Trans_Method,
            this.Date_Sent,
            this.Recipient,
            this.Destination});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 10;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1311, 642);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // Selected
            // 
            this.Selected.DataPropertyName = "Selected";
            this.Selected.HeaderText = "S";
            this.Selected.Name = "Selected";
            this.Selected.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Selected.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Selected.Width = 30;
            // 
            // nlNo
            // 
            this.nlNo.DataPropertyName = "No";
            this.nlNo.HeaderText = "No";
            this.nlNo.Name = "nlNo";
            this.nlNo.ReadOnly = true;
            this.nlNo.Visible = false;
            this.nlNo.Width = 50;
            // 
            // nlAC_ID
            // 
            this.nlAC_ID.DataPropertyName = "Account_ID";
            this.nlAC_ID.HeaderText = "A/C ID";
            this.nlAC_ID.Name = "nlAC_ID";
            this.nlAC_ID.ReadOnly = true;
            this.nlAC_ID.Visible = false;
            this.nlAC_ID.Width = 50;
            // 
            // nlCCP
            // 
            this.nlCCP.DataPropertyName = "CCP";
            cellStyleCCP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.nlCCP.DefaultCellStyle = cellStyleCCP;
            this.nlCCP.HeaderText = "C/C/P";
            this.nlCCP.Name = "nlCCP";
            this.nlCCP.ReadOnly = true;
            this.nlCCP.ToolTipText = "Company / Contact / Personnel";
            // 
            // CCP_ID
            // 
            this.CCP_ID.DataPropertyName = "CCP_ID";
            cellStyleCCPID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.CCP_ID.DefaultCellStyle = cellStyleCCPID;
            this.CCP_ID.HeaderText = "CCP_ID";
            this.CCP_ID.Name = "CCP_ID";
            this.CCP_ID.ReadOnly = true;
            this.CCP_ID.Visible = false;
            // 
            // nlName
            // 
            this.nlName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nlName.DataPropertyName = "Name";
            cellStyleName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.nlName.DefaultCellStyle = cellStyleName;
            this.nlName.FillWeight = 80F;
            this.nlName.HeaderText = "Name";
            this.nlName.Name = "nlName";
            this.nlName.ReadOnly = true;
            // 
            // nlType
            // 
            this.nlType.DataPropertyName = "Type";
            cellStyleType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.nlType.DefaultCellStyle = cellStyleType;
            this.nlType.HeaderText = "T";
            this.nlType.Name = "nlType";
            this.nlType.ReadOnly = true;
            this.nlType.Width = 30;
            // 
            // nlReference
            // 
            this.nlReference.DataPropertyName = "Reference";
            cellStyleReference.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.nlReference.DefaultCellStyle = cellStyleReference;
            this.nlReference.HeaderText = "Reference";
            this.nlReference.Name = "nlReference";
            this.nlReference.ReadOnly = true;
            // 
            // nlDate
            // 
            this.nlDate.DataPropertyName = "Date";
            cellStyleDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            cellStyleDate.Format = "d";
            this.nlDate.DefaultCellStyle = cellStyleDate;
            this.nlDate.HeaderText = "Date";
            this.nlDate.Name = "nlDate";
            this.nlDate.ReadOnly = true;
            this.nlDate.Width = 80;
            // 
            // nlDebit
            // 
            this.nlDebit.DataPropertyName = "Debit";
            cellStyleDebit.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cellStyleDebit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            cellStyleDebit.Format = "N2";
            this.nlDebit.DefaultCellStyle = cellStyleDebit;
            this.nlDebit.HeaderText = "Dr (£)";
            this.nlDebit.Name = "nlDebit";
            // 
            // nlCredit
            // 
            this.nlCredit.DataPropertyName = "Credit";
            cellStyleCredit.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cellStyleCredit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            cellStyleCredit.Format = "N2";
            this.nlCredit.DefaultCellStyle = cellStyleCredit;
            this.nlCredit.HeaderText = "Cr (£)";
            this.nlCredit.Name = "nlCredit";
            // 
            // Trans_Method
            // 
            this.Trans_Method.DataPropertyName = "Trans_Method";
            this.Trans_Method.HeaderText = "Remittance Transmission Method";
            this.Trans_Method.Items.AddRange(new object[] {
            "Email",
            "Print"});
            this.Trans_Method.Name = "Trans_Method";
            this.Trans_Method.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Trans_Method.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Date_Sent
            // 
            this.Date_Sent.DataPropertyName = "Date_Sent";
            cellStyleDateSent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Date_Sent.DefaultCellStyle = cellStyleDateSent;
            this.Date_Sent.HeaderText = "Date Sent";
            this.Date_Sent.Name = "Date_Sent";
            this.Date_Sent.ReadOnly = true;
            // 
            // Recipient
            // 
            this.Recipient.DataPropertyName = "Recipient";
            cellStyleRecipient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Recipient.DefaultCellStyle = cellStyleRecipient;
            this.Recipient.HeaderText = "Recipient";
            this.Recipient.Name = "Recipient";
            this.Recipient.ReadOnly = true;
            // 
            // Destination
            // 
            this.Destination.DataPropertyName = "Destination";
            cellStyleDestination.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Destination.DefaultCellStyle = cellStyleDestination;
            this.Destination.HeaderText = "Destination";
            this.Destination.Name = "Destination";
            this.Destination.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.cbHideSent);
            this.panel1.Controls.Add(this.cbIPPR);
            this.panel1.Controls.Add(this.btnPrintSendWithPreview);
            this.panel1.Controls.Add(this.btnTransmitAll);
            this.panel1.Controls.Add(this.btnTransmitSelected);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 642);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1311, 36);
            this.panel1.TabIndex = 2;
            // 
            // cbIPPR
            // 
            this.cbIPPR.AutoSize = true;
            this.cbIPPR.Location = new System.Drawing.Point(550, 10);
            this.cbIPPR.Name = "cbIPPR";
            this.cbIPPR.Size = new System.Drawing.Size(125, 17);
            this.cbIPPR.TabIndex = 3;
            this.cbIPPR.Text = "Use Old Report Style";
            this.cbIPPR.UseVisualStyleBackColor = true;
            // 
            // btnPrintSendWithPreview
            // 
            this.btnPrintSendWithPreview.Image = global::NORNEREN.Properties.Resources.Printer;
            this.btnPrintSendWithPreview.Location = new System.Drawing.Point(154, 6);
            this.btnPrintSendWithPreview.Name = "btnPrintSendWithPreview";
            this.btnPrintSendWithPreview.Size = new System.Drawing.Size(212, 23);
            this.btnPrintSendWithPreview.TabIndex = 2;
            this.btnPrintSendWithPreview.Text = "Print/Send Selected With Preview";
            this.btnPrintSendWithPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrintSendWithPreview.UseVisualStyleBackColor = true;
            this.btnPrintSendWithPreview.Click += new System.EventHandler(this.btnPrintSendWithPreview_Click);
            // 
            // btnTransmitAll
            // 
            this.btnTransmitAll.Image = global::NORNEREN.Properties.Resources.Printer;
            this.btnTransmitAll.Location = new System.Drawing.Point(372, 6);
            this.btnTransmitAll.Name = "btnTransmitAll";
            this.btnTransmitAll.Size = new System.Drawing.Size(166, 23);
            this.btnTransmitAll.TabIndex = 1;
            this.btnTransmitAll.Text = "Print/Send All Outstanding";
            this.btnTransmitAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTransmitAll.UseVisualStyleBackColor = true;
            this.btnTransmitAll.Click += new System.EventHandler(this.btnTransmitAll_Click);
            // 
            // btnTransmitSelected
            // 
            this.btnTransmitSelected.Image = global::NORNEREN.Properties.Resources.Printer;
            this.btnTransmitSelected.Location = new System.Drawing.Point(12, 6);
            this.btnTransmitSelected.Name = "btnTransmitSelected";
            this.btnTransmitSelected.Size = new System.Drawing.Size(136, 23);
            this.btnTransmitSelected.TabIndex = 0;
            this.btnTransmitSelected.Text = "Print/Send Selected";
            this.btnTransmitSelected.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTransmitSelected.UseVisualStyleBackColor = true;
            this.btnTransmitSelected.Click += new System.EventHandler(this.btnTransmitSelected_Click);
            // 
            // cbHideSent
            // 
            this.cbHideSent.AutoSize = true;
            this.cbHideSent.Location = new System.Drawing.Point(681, 10);
            this.cbHideSent.Name = "cbHideSent";
            this.cbHideSent.Size = new System.Drawing.Size(73, 17);
            this.cbHideSent.TabIndex = 4;
            this.cbHideSent.Text = "Hide Sent";
            this.cbHideSent.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.markHighlightedAsSentToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(216, 26);
            // 
            // markHighlightedAsSentToolStripMenuItem
            // 
            this.markHighlightedAsSentToolStripMenuItem.Name = "markHighlightedAsSentToolStripMenuItem";
            this.markHighlightedAsSentToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.markHighlightedAsSentToolStripMenuItem.Text = "Mark Highlighted As 'Sent'";
            this.markHighlightedAsSentToolStripMenuItem.Click += new System.EventHandler(this.markHighlightedAsSentToolStripMenuItem_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::NORNEREN.Properties.Resources.refresh_icon3;
            this.btnRefresh.Location = new System.Drawing.Point(751, 6);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(37, 23);
            this.btnRefresh.TabIndex = 5;
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // frmRemittances
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1311, 678);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Name = "frmRemittances";
            this.Text = "Remittances";
            this.Load += new System.EventHandler(this.frmRemittances_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnTransmitAll;
        private System.Windows.Forms.Button btnTransmitSelected;
        private System.Windows.Forms.Button btnPrintSendWithPreview;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlAC_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlCCP;
        private System.Windows.Forms.DataGridViewTextBoxColumn CCP_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlName;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlType;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlDebit;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlCredit;
        private System.Windows.Forms.DataGridViewComboBoxColumn Trans_Method;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date_Sent;
        private System.Windows.Forms.DataGridViewTextBoxColumn Recipient;
        private System.Windows.Forms.DataGridViewTextBoxColumn Destination;
        private System.Windows.Forms.CheckBox cbIPPR;
        public System.Windows.Forms.CheckBox cbHideSent;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem markHighlightedAsSentToolStripMenuItem;
        private System.Windows.Forms.Button btnRefresh;
    }
}
