namespace NORNEREN.RalvimexCustomForms
{
    partial class frmWorkCentres
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbOnlyShowCurrent = new System.Windows.Forms.CheckBox();
            this.cmbGroupBy = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvWorkCenters = new NORNEREN.Common_Code.BoundDataGridView();
            this.cmsWorkCentres = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setVisableColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAllWCsInSameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SortCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Parent_WC_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cost_Centre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HourlyRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarkUp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Capacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Max_Capacity_Hours_Per_Machine_Per_Week = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lead_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Direct = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Sub_Contract = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Inspection_Only = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StandardOpDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrentlyAvailible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Nominal_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PieceWork = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IPCOO = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ATI = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Non_Productive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.WC_Color = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Standard_Start_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Standard_End_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cost_History = new System.Windows.Forms.DataGridViewButtonColumn();
            this.UpdateProductRoutings = new System.Windows.Forms.DataGridViewButtonColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorkCenters)).BeginInit();
            this.cmsWorkCentres.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbOnlyShowCurrent);
            this.panel1.Controls.Add(this.cmbGroupBy);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1790, 38);
            this.panel1.TabIndex = 0;
            // 
            // cbOnlyShowCurrent
            // 
            this.cbOnlyShowCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbOnlyShowCurrent.AutoSize = true;
            this.cbOnlyShowCurrent.Checked = true;
            this.cbOnlyShowCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbOnlyShowCurrent.Location = new System.Drawing.Point(1616, 11);
            this.cbOnlyShowCurrent.Name = "cbOnlyShowCurrent";
            this.cbOnlyShowCurrent.Size = new System.Drawing.Size(170, 17);
            this.cbOnlyShowCurrent.TabIndex = 2;
            this.cbOnlyShowCurrent.Text = "Only Show Currently Available ";
            this.cbOnlyShowCurrent.UseVisualStyleBackColor = true;
            this.cbOnlyShowCurrent.Click += new System.EventHandler(this.cbOnlyShowCurrent_Click);
            // 
            // cmbGroupBy
            // 
            this.cmbGroupBy.FormattingEnabled = true;
            this.cmbGroupBy.Items.AddRange(new object[] {
            "Code",
            "Description",
            "Hourly Rate (£)",
            "Mark Up (%)",
            "Type"});
            this.cmbGroupBy.Location = new System.Drawing.Point(61, 9);
            this.cmbGroupBy.Name = "cmbGroupBy";
            this.cmbGroupBy.Size = new System.Drawing.Size(223, 21);
            this.cmbGroupBy.TabIndex = 1;
            this.cmbGroupBy.Text = "Code";
            this.cmbGroupBy.Visible = false;
            this.cmbGroupBy.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Sort By";
            this.label1.Visible = false;
            // 
            // dgvWorkCenters
            // 
            this.dgvWorkCenters.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvWorkCenters.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvWorkCenters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWorkCenters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SortCode,
            this.Code,
            this.Parent_WC_Code,
            this.Category,
            this.Cost_Centre,
            this.Description,
            this.HourlyRate,
            this.MarkUp,
            this.Capacity,
            this.Max_Capacity_Hours_Per_Machine_Per_Week,
            this.Lead_Time,
            this.Direct,
            this.Sub_Contract,
            this.Inspection_Only,
            this.Type,
            this.StandardOpDescription,
            this.CurrentlyAvailible,
            this.Nominal_ID,
            this.PieceWork,
            this.IPCOO,
            this.ATI,
            this.Non_Productive,
            this.WC_Color,
            this.Standard_Start_Time,
            this.Standard_End_Time,
            this.Cost_History,
            this.UpdateProductRoutings});
            this.dgvWorkCenters.ContextMenuStrip = this.cmsWorkCentres;
            this.dgvWorkCenters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWorkCenters.EnableHeadersVisualStyles = false;
            this.dgvWorkCenters.Location = new System.Drawing.Point(10, 48);
            this.dgvWorkCenters.Name = "dgvWorkCenters";
            this.dgvWorkCenters.Size = new System.Drawing.Size(1790, 767);
            this.dgvWorkCenters.TabIndex = 1;
            this.dgvWorkCenters.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWorkCenters_CellContentClick);
            this.dgvWorkCenters.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWorkCenters_CellDoubleClick);
            this.dgvWorkCenters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWorkCenters_CellEndEdit);
            this.dgvWorkCenters.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvWorkCenters_DataBindingComplete);
            this.dgvWorkCenters.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvWorkCenters_UserDeletingRow);
            // 
            // cmsWorkCentres
            // 
            this.cmsWorkCentres.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setVisableColumnsToolStripMenuItem,
            this.setAllWCsInSameToolStripMenuItem});
            this.cmsWorkCentres.Name = "cmsWorkCentres";
            this.cmsWorkCentres.Size = new System.Drawing.Size(305, 48);
            // 
            // setVisableColumnsToolStripMenuItem
            // 
            this.setVisableColumnsToolStripMenuItem.Name = "setVisableColumnsToolStripMenuItem";
            this.setVisableColumnsToolStripMenuItem.Size = new System.Drawing.Size(304, 22);
            this.setVisableColumnsToolStripMenuItem.Text = "Set Visible Columns";
            this.setVisableColumnsToolStripMenuItem.Click += new System.EventHandler(this.setVisableColumnsToolStripMenuItem_Click);
            // 
            // setAllWCsInSameToolStripMenuItem
            // 
            this.setAllWCsInSameToolStripMenuItem.Name = "setAllWCsInSameToolStripMenuItem";
            this.setAllWCsInSameToolStripMenuItem.Size = new System.Drawing.Size(304, 22);
            this.setAllWCsInSameToolStripMenuItem.Text = "Set All WCs in same Category to same color";
            this.setAllWCsInSameToolStripMenuItem.Click += new System.EventHandler(this.setAllWCsInSameToolStripMenuItem_Click);
            // 
            // SortCode
            // 
            this.SortCode.DataPropertyName = "Sort_Code";
            this.SortCode.HeaderText = "Sort Code";
            this.SortCode.Name = "SortCode";
            this.SortCode.Width = 50;
            // 
            // Code
            // 
            this.Code.DataPropertyName = "WC_Code";
            this.Code.HeaderText = "Code";
            this.Code.Name = "Code";
            this.Code.Width = 65;
            // 
            // Parent_WC_Code
            // 
            this.Parent_WC_Code.DataPropertyName = "Parent_WC_Code";
            this.Parent_WC_Code.HeaderText = "Parent WC Code";
            this.Parent_WC_Code.Name = "Parent_WC_Code";
            this.Parent_WC_Code.Width = 65;
            // 
            // Category
            // 
            this.Category.DataPropertyName = "Category";
            this.Category.HeaderText = "Category";
            this.Category.Name = "Category";
            // 
            // Cost_Centre
            // 
            this.Cost_Centre.DataPropertyName = "Cost_Centre";
            this.Cost_Centre.HeaderText = "Cost Centre";
            this.Cost_Centre.Name = "Cost_Centre";
            this.Cost_Centre.Width = 70;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "Description";
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            // 
            // HourlyRate
            // 
            this.HourlyRate.DataPropertyName = "Hourly_Rate";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            this.HourlyRate.DefaultCellStyle = dataGridViewCellStyle2;
            this.HourlyRate.HeaderText = "Hourly Rate (£)";
            this.HourlyRate.Name = "HourlyRate";
            this.HourlyRate.Width = 60;
            // 
            // MarkUp
            // 
            this.MarkUp.DataPropertyName = "Mark_Up";
            this.MarkUp.HeaderText = "Mark Up (%)";
            this.MarkUp.Name = "MarkUp";
            this.MarkUp.Width = 50;
            // 
            // Capacity
            // 
            this.Capacity.DataPropertyName = "Capacity";
            this.Capacity.HeaderText = "Capacity";
            this.Capacity.Name = "Capacity";
            this.Capacity.Width = 50;
            // 
            // Max_Capacity_Hours_Per_Machine_Per_Week
            // 
            this.Max_Capacity_Hours_Per_Machine_Per_Week.DataPropertyName = "Max_Capacity_Hours_Per_Machine_Per_Week";
            this.Max_Capacity_Hours_Per_Machine_Per_Week.HeaderText = "Max Hrs P/Week";
            this.Max_Capacity_Hours_Per_Machine_Per_Week.Name = "Max_Capacity_Hours_Per_Machine_Per_Week";
            this.Max_Capacity_Hours_Per_Machine_Per_Week.Width = 60;
            // 
            // Lead_Time
            // 
            this.Lead_Time.DataPropertyName = "Lead_Time";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Lead_Time.DefaultCellStyle = dataGridViewCellStyle3;
            this.Lead_Time.HeaderText = "Lead Time (Days)";
            this.Lead_Time.Name = "Lead_Time";
            this.Lead_Time.Width = 60;
            // 
            // Direct
            // 
            this.Direct.DataPropertyName = "Direct";
            this.Direct.HeaderText = "D";
            this.Direct.Name = "Direct";
            this.Direct.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Direct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Direct.ToolTipText = "Direct";
            this.Direct.Width = 30;
            // 
            // Sub_Contract
            // 
            this.Sub_Contract.DataPropertyName = "Sub_Contract";
            this.Sub_Contract.HeaderText = "SC";
            this.Sub_Contract.Name = "Sub_Contract";
            this.Sub_Contract.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Sub_Contract.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Sub_Contract.ToolTipText = "Sub Contract - Ticking this makes the product code part of orders raised.";
            this.Sub_Contract.Width = 30;
            // 
            // Inspection_Only
            // 
            this.Inspection_Only.DataPropertyName = "Inspection_Only";
            this.Inspection_Only.HeaderText = "IO";
            this.Inspection_Only.Name = "Inspection_Only";
            this.Inspection_Only.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Inspection_Only.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Inspection_Only.Width = 30;
            // 
            // Type
            // 
            this.Type.DataPropertyName = "Type";
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            // 
            // StandardOpDescription
            // 
            this.StandardOpDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.StandardOpDescription.DataPropertyName = "Std_Op_Description";
            this.StandardOpDescription.HeaderText = "Standard Operation Description";
            this.StandardOpDescription.Name = "StandardOpDescription";
            // 
            // CurrentlyAvailible
            // 
            this.CurrentlyAvailible.DataPropertyName = "Currently_Available";
            this.CurrentlyAvailible.HeaderText = "C";
            this.CurrentlyAvailible.Name = "CurrentlyAvailible";
            this.CurrentlyAvailible.ToolTipText = "Current";
            this.CurrentlyAvailible.Width = 30;
            // 
            // Nominal_ID
            // 
            this.Nominal_ID.DataPropertyName = "Nominal_Sales_ID";
            this.Nominal_ID.HeaderText = "Nominal ID";
            this.Nominal_ID.Name = "Nominal_ID";
            this.Nominal_ID.Width = 60;
            // 
            // PieceWork
            // 
            this.PieceWork.DataPropertyName = "Piece_Work";
            this.PieceWork.HeaderText = "Piece Work";
            this.PieceWork.Name = "PieceWork";
            this.PieceWork.Visible = false;
            this.PieceWork.Width = 50;
            // 
            // IPCOO
            // 
            this.IPCOO.DataPropertyName = "Include_Product_Code_On_Orders";
            this.IPCOO.HeaderText = "IPCOO";
            this.IPCOO.Name = "IPCOO";
            this.IPCOO.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.IPCOO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.IPCOO.ToolTipText = "Include Product Code On Orders";
            this.IPCOO.Width = 40;
            // 
            // ATI
            // 
            this.ATI.DataPropertyName = "Automatic_Time_Input";
            this.ATI.HeaderText = "ATI";
            this.ATI.Name = "ATI";
            this.ATI.ToolTipText = "Automatic Time Input (This work centre will have the start and end times in SFDC " +
    "filled in automatically)";
            this.ATI.Width = 40;
            // 
            // Non_Productive
            // 
            this.Non_Productive.DataPropertyName = "Non_Productive";
            this.Non_Productive.HeaderText = "NP";
            this.Non_Productive.Name = "Non_Productive";
            this.Non_Productive.ToolTipText = "Non Productive";
            this.Non_Productive.Width = 40;
            // 
            // WC_Color
            // 
            this.WC_Color.DataPropertyName = "Color_RGB";
            this.WC_Color.HeaderText = "WC Color";
            this.WC_Color.Name = "WC_Color";
            this.WC_Color.ReadOnly = true;
            this.WC_Color.Width = 60;
            // 
            // Standard_Start_Time
            // 
            this.Standard_Start_Time.DataPropertyName = "Standard_Start_Time";
            dataGridViewCellStyle4.Format = "t";
            this.Standard_Start_Time.DefaultCellStyle = dataGridViewCellStyle4;
            this.Standard_Start_Time.HeaderText = "Standard Start Time";
            this.Standard_Start_Time.Name = "Standard_Start_Time";
            this.Standard_Start_Time.Width = 70;
            // 
            // Standard_End_Time
            // 
            this.Standard_End_Time.DataPropertyName = "Standard_End_Time";
            dataGridViewCellStyle5.Format = "t";
            this.Standard_End_Time.DefaultCellStyle = dataGridViewCellStyle5;
            this.Standard_End_Time.HeaderText = "Standard End Time";
            this.Standard_End_Time.Name = "Standard_End_Time";
            this.Standard_End_Time.Width = 70;
            // 
            // Cost_History
            // 
            this.Cost_History.HeaderText = "View Rate History";
            this.Cost_History.Name = "Cost_History";
            this.Cost_History.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Cost_History.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Cost_History.Text = "View";
            this.Cost_History.UseColumnTextForButtonValue = true;
            this.Cost_History.Width = 40;
            // 
            // UpdateProductRoutings
            // 
            this.UpdateProductRoutings.HeaderText = "Update Product Routings";
            this.UpdateProductRoutings.Name = "UpdateProductRoutings";
            this.UpdateProductRoutings.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.UpdateProductRoutings.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.UpdateProductRoutings.Text = "Update";
            this.UpdateProductRoutings.UseColumnTextForButtonValue = true;
            this.UpdateProductRoutings.Width = 40;
            // 
            // frmWorkCentres
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1810, 825);
            this.Controls.Add(this.dgvWorkCenters);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(10, 10);
            this.Name = "frmWorkCentres";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Costing - Work Centres";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWorkCentres_FormClosing);
            this.Load += new System.EventHandler(this.frmWorkCentres_Load);
            this.Resize += new System.EventHandler(this.frmWorkCentres_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorkCenters)).EndInit();
            this.cmsWorkCentres.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgvWorkCenters;
        private System.Windows.Forms.ComboBox cmbGroupBy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip cmsWorkCentres;
        private System.Windows.Forms.ToolStripMenuItem setVisableColumnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAllWCsInSameToolStripMenuItem;
        private System.Windows.Forms.CheckBox cbOnlyShowCurrent;
        private System.Windows.Forms.DataGridViewTextBoxColumn SortCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Parent_WC_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Category;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cost_Centre;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn HourlyRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn MarkUp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Capacity;
        private System.Windows.Forms.DataGridViewTextBoxColumn Max_Capacity_Hours_Per_Machine_Per_Week;
        private System.Windows.Forms.DataGridViewTextBoxColumn Lead_Time;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Direct;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Sub_Contract;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Inspection_Only;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn StandardOpDescription;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CurrentlyAvailible;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nominal_ID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PieceWork;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IPCOO;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ATI;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Non_Productive;
        private System.Windows.Forms.DataGridViewTextBoxColumn WC_Color;
        private System.Windows.Forms.DataGridViewTextBoxColumn Standard_Start_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Standard_End_Time;
        private System.Windows.Forms.DataGridViewButtonColumn Cost_History;
        private System.Windows.Forms.DataGridViewButtonColumn UpdateProductRoutings;
    }
}
