namespace NORNEREN.frmDirectory
{
    partial class frmDirectoryEditClockingPattern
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAddClockingPattern = new System.Windows.Forms.Button();
            this.dgvClockingPatterns = new System.Windows.Forms.DataGridView();
            this.CP_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OT1_Hours_Limit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OT2_Hours_Limit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CP_Code_Original = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Times_Used = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copySelectedToNewPatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteClockingPatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvClockingPatternDetails = new NORNEREN.Common_Code.BoundDataGridView();
            this.Day = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Clock_In_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Clock_Out_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Start_Of_Day = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Assume_Clock_Out_Time = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ACOT_Minutes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total_Break_Minutes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CP_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CP_Code2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OT1_Hours_Limit2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OT2_Hours_Limit2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClockingPatterns)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClockingPatternDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelect);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 724);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1112, 35);
            this.panel1.TabIndex = 0;
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.Location = new System.Drawing.Point(949, 6);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(1030, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(4);
            this.panel2.Size = new System.Drawing.Size(1112, 311);
            this.panel2.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnAddClockingPattern);
            this.groupBox1.Controls.Add(this.dgvClockingPatterns);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1104, 303);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Clocking Patterns";
            // 
            // btnAddClockingPattern
            // 
            this.btnAddClockingPattern.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddClockingPattern.Location = new System.Drawing.Point(6, 21);
            this.btnAddClockingPattern.Name = "btnAddClockingPattern";
            this.btnAddClockingPattern.Size = new System.Drawing.Size(36, 39);
            this.btnAddClockingPattern.TabIndex = 4;
            this.btnAddClockingPattern.UseVisualStyleBackColor = true;
            this.btnAddClockingPattern.Click += new System.EventHandler(this.btnAddClockingPattern_Click);
            // 
            // dgvClockingPatterns
            // 
            this.dgvClockingPatterns.AllowUserToAddRows = false;
            this.dgvClockingPatterns.AllowUserToDeleteRows = false;
            this.dgvClockingPatterns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClockingPatterns.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CP_Code,
            this.Description,
            this.OT1_Hours_Limit,
            this.OT2_Hours_Limit,
            this.CP_Code_Original,
            this.Times_Used});
            this.dgvClockingPatterns.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvClockingPatterns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvClockingPatterns.Location = new System.Drawing.Point(3, 16);
            this.dgvClockingPatterns.Name = "dgvClockingPatterns";
            this.dgvClockingPatterns.Size = new System.Drawing.Size(1098, 284);
            this.dgvClockingPatterns.TabIndex = 1;
            this.dgvClockingPatterns.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvClockingPatterns_CellClick);
            this.dgvClockingPatterns.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvClockingPatterns_CellDoubleClick);
            this.dgvClockingPatterns.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvClockingPatterns_CellEndEdit);
            this.dgvClockingPatterns.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvClockingPatterns_UserAddedRow);
            // 
            // CP_Code
            // 
            this.CP_Code.DataPropertyName = "CP_Code";
            this.CP_Code.HeaderText = "Code";
            this.CP_Code.Name = "CP_Code";
            this.CP_Code.Width = 150;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "Description";
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            // 
            // OT1_Hours_Limit
            // 
            this.OT1_Hours_Limit.DataPropertyName = "OT1_Hours_Limit";
            this.OT1_Hours_Limit.HeaderText = "OT1 Hours U/L";
            this.OT1_Hours_Limit.Name = "OT1_Hours_Limit";
            this.OT1_Hours_Limit.Width = 60;
            // 
            // OT2_Hours_Limit
            // 
            this.OT2_Hours_Limit.DataPropertyName = "OT2_Hours_Limit";
            this.OT2_Hours_Limit.HeaderText = "OT2 Hours U/L";
            this.OT2_Hours_Limit.Name = "OT2_Hours_Limit";
            this.OT2_Hours_Limit.Width = 60;
            // 
            // CP_Code_Original
            // 
            this.CP_Code_Original.DataPropertyName = "CP_Code_Original";
            this.CP_Code_Original.HeaderText = "CP_Code_Original";
            this.CP_Code_Original.Name = "CP_Code_Original";
            this.CP_Code_Original.Visible = false;
            // 
            // Times_Used
            // 
            this.Times_Used.DataPropertyName = "Times_Used";
            this.Times_Used.HeaderText = "Times Used (DC)";
            this.Times_Used.Name = "Times_Used";
            this.Times_Used.ReadOnly = true;
            this.Times_Used.ToolTipText = "The number of personnel currently using this clocking pattern.";
            this.Times_Used.Width = 60;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copySelectedToNewPatternToolStripMenuItem,
            this.deleteClockingPatternToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(233, 48);
            // 
            // copySelectedToNewPatternToolStripMenuItem
            // 
            this.copySelectedToNewPatternToolStripMenuItem.Name = "copySelectedToNewPatternToolStripMenuItem";
            this.copySelectedToNewPatternToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.copySelectedToNewPatternToolStripMenuItem.Text = "Copy Selected To New Pattern";
            this.copySelectedToNewPatternToolStripMenuItem.Click += new System.EventHandler(this.copySelectedToNewPatternToolStripMenuItem_Click);
            // 
            // deleteClockingPatternToolStripMenuItem
            // 
            this.deleteClockingPatternToolStripMenuItem.Name = "deleteClockingPatternToolStripMenuItem";
            this.deleteClockingPatternToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.deleteClockingPatternToolStripMenuItem.Text = "Delete Clocking Pattern";
            this.deleteClockingPatternToolStripMenuItem.Click += new System.EventHandler(this.deleteClockingPatternToolStripMenuItem_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 311);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(4);
            this.panel3.Size = new System.Drawing.Size(1112, 413);
            this.panel3.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvClockingPatternDetails);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(4, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1104, 403);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Clocking Pattern Details";
            // 
            // dgvClockingPatternDetails
            // 
            this.dgvClockingPatternDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClockingPatternDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Day,
            this.Clock_In_Time,
            this.Clock_Out_Time,
            this.Notes,
            this.Start_Of_Day,
            this.Assume_Clock_Out_Time,
            this.ACOT_Minutes,
            this.Total_Break_Minutes,
            this.Hrs,
            this.CP_ID,
            this.CP_Code2,
            this.Description2,
            this.OT1_Hours_Limit2,
            this.OT2_Hours_Limit2});
            this.dgvClockingPatternDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvClockingPatternDetails.Location = new System.Drawing.Point(3, 16);
            this.dgvClockingPatternDetails.Name = "dgvClockingPatternDetails";
            this.dgvClockingPatternDetails.Size = new System.Drawing.Size(1098, 384);
            this.dgvClockingPatternDetails.TabIndex = 0;
            this.dgvClockingPatternDetails.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvClockingPatternDetails_CellContentClick);
            this.dgvClockingPatternDetails.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvClockingPatternDetails_CellEndEdit);
            this.dgvClockingPatternDetails.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvClockingPatternDetails_UserAddedRow);
            // 
            // Day
            // 
            this.Day.DataPropertyName = "Day";
            this.Day.HeaderText = "Day";
            this.Day.Name = "Day";
            // 
            // Clock_In_Time
            // 
            this.Clock_In_Time.DataPropertyName = "Clock_In_Time";
            dataGridViewCellStyle1.Format = "t";
            dataGridViewCellStyle1.NullValue = null;
            this.Clock_In_Time.DefaultCellStyle = dataGridViewCellStyle1;
            this.Clock_In_Time.HeaderText = "Clock In Time";
            this.Clock_In_Time.Name = "Clock_In_Time";
            // 
            // Clock_Out_Time
            // 
            this.Clock_Out_Time.DataPropertyName = "Clock_Out_Time";
            dataGridViewCellStyle2.Format = "t";
            this.Clock_Out_Time.DefaultCellStyle = dataGridViewCellStyle2;
            this.Clock_Out_Time.HeaderText = "Clock Out Time";
            this.Clock_Out_Time.Name = "Clock_Out_Time";
            // 
            // Notes
            // 
            this.Notes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Notes.DataPropertyName = "Notes";
            this.Notes.HeaderText = "Notes";
            this.Notes.Name = "Notes";
            // 
            // Start_Of_Day
            // 
            this.Start_Of_Day.DataPropertyName = "Start_Of_Day";
            this.Start_Of_Day.HeaderText = "Start Of Day";
            this.Start_Of_Day.Name = "Start_Of_Day";
            // 
            // Assume_Clock_Out_Time
            // 
            this.Assume_Clock_Out_Time.DataPropertyName = "Assume_Clock_Out_Time";
            this.Assume_Clock_Out_Time.HeaderText = "Assume Clock Out Time";
            this.Assume_Clock_Out_Time.Name = "Assume_Clock_Out_Time";
            this.Assume_Clock_Out_Time.Width = 70;
            // 
            // ACOT_Minutes
            // 
            this.ACOT_Minutes.DataPropertyName = "Assume_Clock_Out_Time_Minutes";
            this.ACOT_Minutes.HeaderText = "ACOT Timeout Minutes";
            this.ACOT_Minutes.Name = "ACOT_Minutes";
            this.ACOT_Minutes.Width = 70;
            // 
            // Total_Break_Minutes
            // 
            this.Total_Break_Minutes.DataPropertyName = "Total_Break_Minutes";
            this.Total_Break_Minutes.HeaderText = "Total Break Minutes";
            this.Total_Break_Minutes.Name = "Total_Break_Minutes";
            this.Total_Break_Minutes.Width = 70;
            // 
            // Hrs
            // 
            this.Hrs.DataPropertyName = "Hrs";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.Hrs.DefaultCellStyle = dataGridViewCellStyle3;
            this.Hrs.HeaderText = "Hours";
            this.Hrs.Name = "Hrs";
            this.Hrs.ReadOnly = true;
            // 
            // CP_ID
            // 
            this.CP_ID.DataPropertyName = "CP_ID";
            this.CP_ID.HeaderText = "CP_ID";
            this.CP_ID.Name = "CP_ID";
            this.CP_ID.Visible = false;
            // 
            // CP_Code2
            // 
            this.CP_Code2.DataPropertyName = "CP_Code";
            this.CP_Code2.HeaderText = "CP_Code2";
            this.CP_Code2.Name = "CP_Code2";
            this.CP_Code2.Visible = false;
            // 
            // Description2
            // 
            this.Description2.DataPropertyName = "Description";
            this.Description2.HeaderText = "Description2";
            this.Description2.Name = "Description2";
            this.Description2.Visible = false;
            // 
            // OT1_Hours_Limit2
            // 
            this.OT1_Hours_Limit2.DataPropertyName = "OT1_Hours_Limit";
            this.OT1_Hours_Limit2.HeaderText = "OT1_Hours_Limit2";
            this.OT1_Hours_Limit2.Name = "OT1_Hours_Limit2";
            this.OT1_Hours_Limit2.Visible = false;
            // 
            // OT2_Hours_Limit2
            // 
            this.OT2_Hours_Limit2.DataPropertyName = "OT2_Hours_Limit";
            this.OT2_Hours_Limit2.HeaderText = "OT2_Hours_Limit2";
            this.OT2_Hours_Limit2.Name = "OT2_Hours_Limit2";
            this.OT2_Hours_Limit2.Visible = false;
            // 
            // frmDirectoryEditClockingPattern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1112, 759);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "frmDirectoryEditClockingPattern";
            this.Text = "Clocking Patterns";
            this.Load += new System.EventHandler(this.frmDirectoryEditClockingPattern_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvClockingPatterns)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvClockingPatternDetails)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dgvClockingPatterns;
        private System.Windows.Forms.DataGridView dgvClockingPatternDetails;
        private System.Windows.Forms.Button btnAddClockingPattern;
        private System.Windows.Forms.DataGridViewComboBoxColumn Day;
        private System.Windows.Forms.DataGridViewTextBoxColumn Clock_In_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Clock_Out_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Notes;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Start_Of_Day;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Assume_Clock_Out_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn ACOT_Minutes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total_Break_Minutes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hrs;
        private System.Windows.Forms.DataGridViewTextBoxColumn CP_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn CP_Code2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description2;
        private System.Windows.Forms.DataGridViewTextBoxColumn OT1_Hours_Limit2;
        private System.Windows.Forms.DataGridViewTextBoxColumn OT2_Hours_Limit2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copySelectedToNewPatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteClockingPatternToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn CP_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn OT1_Hours_Limit;
        private System.Windows.Forms.DataGridViewTextBoxColumn OT2_Hours_Limit;
        private System.Windows.Forms.DataGridViewTextBoxColumn CP_Code_Original;
        private System.Windows.Forms.DataGridViewTextBoxColumn Times_Used;
        public System.Windows.Forms.Panel panel1;
    }
}
