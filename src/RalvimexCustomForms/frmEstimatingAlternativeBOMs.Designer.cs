namespace NORNEREN.RalvimexCustomForms
{
    partial class frmEstimatingAlternativeBOMs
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvProductBOM = new NORNEREN.Common_Code.BoundDataGridView();
            this.dgvBestWorkCentreCalcs = new System.Windows.Forms.DataGridView();
            this.calcQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDeslectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnCombiRaisePE = new System.Windows.Forms.Button();
            this.BOM_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BOMProduct_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Routing_Stage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Eco_Qty_Low = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eco_Qty_High = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Qty_Low_Cal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Qty_High_Cal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quoted_Estimated = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bomWorkCentre = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Req_Product_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Issue_Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Product_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Supplier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PEIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UOM_Length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RM_Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Component_Length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RO_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Req_Product_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Supplier_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cost_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Set_Batch_Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Percent_Mark_Up = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Other_Costs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Carriage_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PE_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CofC = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CCMP = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CofA = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Testing = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Days = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPE_RN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nominal_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NL_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Use = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductBOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBestWorkCentreCalcs)).BeginInit();
            this.panel13.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvProductBOM
            // 
            this.dgvProductBOM.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductBOM.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProductBOM.ColumnHeadersHeight = 60;
            this.dgvProductBOM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BOM_ID,
            this.BOMProduct_Code,
            this.Routing_Stage,
            this.Selected,
            this.Eco_Qty_Low,
            this.Eco_Qty_High,
            this.Qty_Low_Cal,
            this.Qty_High_Cal,
            this.Quoted_Estimated,
            this.bomWorkCentre,
            this.Req_Product_Code,
            this.Issue_Level,
            this.Product_Description,
            this.Supplier,
            this.PEIN,
            this.UOM,
            this.UOM_Length,
            this.RM_Cost,
            this.Component_Length,
            this.RO_Qty,
            this.Req_Product_Qty,
            this.Supplier_ID,
            this.Cost_Price,
            this.Set_Batch_Cost,
            this.Percent_Mark_Up,
            this.Other_Costs,
            this.Carriage_Price,
            this.Total_Price,
            this.PE_ID,
            this.CofC,
            this.CCMP,
            this.CofA,
            this.Testing,
            this.Days,
            this.SPE_RN,
            this.Nominal_ID,
            this.NL_Description,
            this.Notes,
            this.Use});
            this.dgvProductBOM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProductBOM.EnableHeadersVisualStyles = false;
            this.dgvProductBOM.Location = new System.Drawing.Point(0, 0);
            this.dgvProductBOM.Name = "dgvProductBOM";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductBOM.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProductBOM.RowHeadersWidth = 30;
            this.dgvProductBOM.Size = new System.Drawing.Size(1807, 384);
            this.dgvProductBOM.TabIndex = 2;
            this.dgvProductBOM.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductBOM_CellContentClick);
            this.dgvProductBOM.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductBOM_CellDoubleClick);
            this.dgvProductBOM.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductBOM_CellEndEdit);
            this.dgvProductBOM.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductBOM_CellValueChanged);
            this.dgvProductBOM.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvProductBOM_DataBindingComplete);
            this.dgvProductBOM.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvProductBOM_UserAddedRow);
            this.dgvProductBOM.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvProductBOM_UserDeletingRow);
            this.dgvProductBOM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProductBOM_KeyDown);
            this.dgvProductBOM.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvProductBOM_KeyUp);
            // 
            // dgvBestWorkCentreCalcs
            // 
            this.dgvBestWorkCentreCalcs.AllowUserToAddRows = false;
            this.dgvBestWorkCentreCalcs.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBestWorkCentreCalcs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvBestWorkCentreCalcs.ColumnHeadersHeight = 34;
            this.dgvBestWorkCentreCalcs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.calcQty});
            this.dgvBestWorkCentreCalcs.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvBestWorkCentreCalcs.EnableHeadersVisualStyles = false;
            this.dgvBestWorkCentreCalcs.Location = new System.Drawing.Point(0, 413);
            this.dgvBestWorkCentreCalcs.Name = "dgvBestWorkCentreCalcs";
            this.dgvBestWorkCentreCalcs.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBestWorkCentreCalcs.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvBestWorkCentreCalcs.RowHeadersWidth = 30;
            this.dgvBestWorkCentreCalcs.Size = new System.Drawing.Size(1807, 199);
            this.dgvBestWorkCentreCalcs.TabIndex = 5;
            this.dgvBestWorkCentreCalcs.Visible = false;
            // 
            // calcQty
            // 
            this.calcQty.DataPropertyName = "Qty";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.NullValue = "0";
            this.calcQty.DefaultCellStyle = dataGridViewCellStyle5;
            this.calcQty.HeaderText = "Qty";
            this.calcQty.Name = "calcQty";
            this.calcQty.ReadOnly = true;
            this.calcQty.Width = 60;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel13.Controls.Add(this.label1);
            this.panel13.Controls.Add(this.btnDeslectAll);
            this.panel13.Controls.Add(this.btnSelectAll);
            this.panel13.Controls.Add(this.btnCombiRaisePE);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel13.Location = new System.Drawing.Point(0, 384);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(1807, 29);
            this.panel13.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(233, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(654, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "PLEASE NOTE: If batch qty's are being used, you only need to select ONE line per Supplier to raise a Purchase Enquiry for all batch qtys.";
            // 
            // btnDeslectAll
            // 
            this.btnDeslectAll.ForeColor = System.Drawing.Color.Black;
            this.btnDeslectAll.Image = global::NORNEREN.Properties.Resources.cross_button;
            this.btnDeslectAll.Location = new System.Drawing.Point(39, 2);
            this.btnDeslectAll.Name = "btnDeslectAll";
            this.btnDeslectAll.Size = new System.Drawing.Size(32, 24);
            this.btnDeslectAll.TabIndex = 21;
            this.btnDeslectAll.UseVisualStyleBackColor = true;
            this.btnDeslectAll.Click += new System.EventHandler(this.btnDeslectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ForeColor = System.Drawing.Color.Black;
            this.btnSelectAll.Image = global::NORNEREN.Properties.Resources.tick_button;
            this.btnSelectAll.Location = new System.Drawing.Point(6, 2);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(32, 24);
            this.btnSelectAll.TabIndex = 20;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnCombiRaisePE
            // 
            this.btnCombiRaisePE.ForeColor = System.Drawing.Color.Black;
            this.btnCombiRaisePE.Location = new System.Drawing.Point(73, 3);
            this.btnCombiRaisePE.Name = "btnCombiRaisePE";
            this.btnCombiRaisePE.Size = new System.Drawing.Size(154, 23);
            this.btnCombiRaisePE.TabIndex = 0;
            this.btnCombiRaisePE.Text = "Raise Purchase Enquiries";
            this.btnCombiRaisePE.UseVisualStyleBackColor = true;
            this.btnCombiRaisePE.Click += new System.EventHandler(this.btnCombiRaisePE_Click);
            // 
            // BOM_ID
            // 
            this.BOM_ID.DataPropertyName = "BOM_ID";
            this.BOM_ID.Frozen = true;
            this.BOM_ID.HeaderText = "BOM ID";
            this.BOM_ID.Name = "BOM_ID";
            this.BOM_ID.ReadOnly = true;
            this.BOM_ID.Visible = false;
            // 
            // BOMProduct_Code
            // 
            this.BOMProduct_Code.DataPropertyName = "Product_Code";
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            this.BOMProduct_Code.DefaultCellStyle = dataGridViewCellStyle6;
            this.BOMProduct_Code.Frozen = true;
            this.BOMProduct_Code.HeaderText = "Product ID";
            this.BOMProduct_Code.Name = "BOMProduct_Code";
            this.BOMProduct_Code.ReadOnly = true;
            this.BOMProduct_Code.Visible = false;
            // 
            // Routing_Stage
            // 
            this.Routing_Stage.DataPropertyName = "Routing_Stage";
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            this.Routing_Stage.DefaultCellStyle = dataGridViewCellStyle7;
            this.Routing_Stage.Frozen = true;
            this.Routing_Stage.HeaderText = "Stage";
            this.Routing_Stage.Name = "Routing_Stage";
            this.Routing_Stage.ToolTipText = "Hidden";
            this.Routing_Stage.Visible = false;
            this.Routing_Stage.Width = 50;
            // 
            // Selected
            // 
            this.Selected.DataPropertyName = "Selected";
            this.Selected.Frozen = true;
            this.Selected.HeaderText = "S";
            this.Selected.Name = "Selected";
            this.Selected.ToolTipText = "Selected";
            this.Selected.Width = 30;
            // 
            // Eco_Qty_Low
            // 
            this.Eco_Qty_Low.DataPropertyName = "Eco_Qty_Low";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.NullValue = "0";
            this.Eco_Qty_Low.DefaultCellStyle = dataGridViewCellStyle8;
            this.Eco_Qty_Low.Frozen = true;
            this.Eco_Qty_Low.HeaderText = "Qty Low (Man Qty)";
            this.Eco_Qty_Low.Name = "Eco_Qty_Low";
            this.Eco_Qty_Low.Width = 60;
            // 
            // Eco_Qty_High
            // 
            this.Eco_Qty_High.DataPropertyName = "Eco_Qty_High";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.NullValue = "0";
            this.Eco_Qty_High.DefaultCellStyle = dataGridViewCellStyle9;
            this.Eco_Qty_High.Frozen = true;
            this.Eco_Qty_High.HeaderText = "Qty High (Man Qty)";
            this.Eco_Qty_High.Name = "Eco_Qty_High";
            this.Eco_Qty_High.Width = 60;
            // 
            // Qty_Low_Cal
            // 
            this.Qty_Low_Cal.DataPropertyName = "Qty_Low_Cal";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.Gainsboro;
            this.Qty_Low_Cal.DefaultCellStyle = dataGridViewCellStyle10;
            this.Qty_Low_Cal.Frozen = true;
            this.Qty_Low_Cal.HeaderText = "Qty Low (Line)";
            this.Qty_Low_Cal.Name = "Qty_Low_Cal";
            this.Qty_Low_Cal.ReadOnly = true;
            this.Qty_Low_Cal.ToolTipText = "This column is Read Only";
            this.Qty_Low_Cal.Width = 60;
            // 
            // Qty_High_Cal
            // 
            this.Qty_High_Cal.DataPropertyName = "Qty_High_Cal";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.Gainsboro;
            this.Qty_High_Cal.DefaultCellStyle = dataGridViewCellStyle11;
            this.Qty_High_Cal.Frozen = true;
            this.Qty_High_Cal.HeaderText = "Qty High (Line)";
            this.Qty_High_Cal.Name = "Qty_High_Cal";
            this.Qty_High_Cal.ReadOnly = true;
            this.Qty_High_Cal.ToolTipText = "This column is Read Only";
            this.Qty_High_Cal.Width = 60;
            // 
            // Quoted_Estimated
            // 
            this.Quoted_Estimated.DataPropertyName = "Quoted_Estimated";
            this.Quoted_Estimated.DividerWidth = 2;
            this.Quoted_Estimated.Frozen = true;
            this.Quoted_Estimated.HeaderText = "Q/E";
            this.Quoted_Estimated.Name = "Quoted_Estimated";
            this.Quoted_Estimated.ToolTipText = "Quoted / Estimated (i.e prices pushed back from Purchase Enquiries)";
            this.Quoted_Estimated.Width = 36;
            // 
            // bomWorkCentre
            // 
            this.bomWorkCentre.DataPropertyName = "Work_Centre";
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            this.bomWorkCentre.DefaultCellStyle = dataGridViewCellStyle12;
            this.bomWorkCentre.DropDownWidth = 200;
            this.bomWorkCentre.HeaderText = "Work Centre";
            this.bomWorkCentre.Name = "bomWorkCentre";
            this.bomWorkCentre.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.bomWorkCentre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.bomWorkCentre.Width = 70;
            // 
            // Req_Product_Code
            // 
            this.Req_Product_Code.DataPropertyName = "Req_Product_Code";
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            this.Req_Product_Code.DefaultCellStyle = dataGridViewCellStyle13;
            this.Req_Product_Code.HeaderText = "Product Code";
            this.Req_Product_Code.Name = "Req_Product_Code";
            this.Req_Product_Code.Width = 80;
            // 
            // Issue_Level
            // 
            this.Issue_Level.DataPropertyName = "Issue_Level";
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            this.Issue_Level.DefaultCellStyle = dataGridViewCellStyle14;
            this.Issue_Level.HeaderText = "I/L";
            this.Issue_Level.Name = "Issue_Level";
            this.Issue_Level.Width = 30;
            // 
            // Product_Description
            // 
            this.Product_Description.DataPropertyName = "Product_Description";
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            this.Product_Description.DefaultCellStyle = dataGridViewCellStyle15;
            this.Product_Description.HeaderText = "Product Description";
            this.Product_Description.Name = "Product_Description";
            this.Product_Description.Width = 180;
            // 
            // Supplier
            // 
            this.Supplier.DataPropertyName = "Supplier";
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
            this.Supplier.DefaultCellStyle = dataGridViewCellStyle16;
            this.Supplier.HeaderText = "Supplier";
            this.Supplier.Name = "Supplier";
            this.Supplier.ReadOnly = true;
            this.Supplier.Width = 80;
            // 
            // PEIN
            // 
            this.PEIN.DataPropertyName = "PEIN";
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Black;
            this.PEIN.DefaultCellStyle = dataGridViewCellStyle17;
            this.PEIN.HeaderText = "PE/IN";
            this.PEIN.Name = "PEIN";
            this.PEIN.ReadOnly = true;
            this.PEIN.Width = 50;
            // 
            // UOM
            // 
            this.UOM.DataPropertyName = "UOM";
            this.UOM.HeaderText = "UOM";
            this.UOM.Name = "UOM";
            this.UOM.Width = 40;
            // 
            // UOM_Length
            // 
            this.UOM_Length.DataPropertyName = "UOM_Length";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.UOM_Length.DefaultCellStyle = dataGridViewCellStyle18;
            this.UOM_Length.HeaderText = "UOM / RM Size (Min)";
            this.UOM_Length.Name = "UOM_Length";
            this.UOM_Length.ToolTipText = "The size of the raw material";
            this.UOM_Length.Width = 50;
            // 
            // RM_Cost
            // 
            this.RM_Cost.DataPropertyName = "RM_Cost";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Format = "N2";
            this.RM_Cost.DefaultCellStyle = dataGridViewCellStyle19;
            this.RM_Cost.HeaderText = "RM Cost (£)";
            this.RM_Cost.Name = "RM_Cost";
            this.RM_Cost.ToolTipText = "The cost for 1 bit of material.";
            this.RM_Cost.Width = 60;
            // 
            // Component_Length
            // 
            this.Component_Length.DataPropertyName = "Component_Length";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Component_Length.DefaultCellStyle = dataGridViewCellStyle20;
            this.Component_Length.HeaderText = "Part Size / Qty (Max)";
            this.Component_Length.Name = "Component_Length";
            this.Component_Length.Width = 50;
            // 
            // RO_Qty
            // 
            this.RO_Qty.DataPropertyName = "RO_Qty";
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.LightGray;
            this.RO_Qty.DefaultCellStyle = dataGridViewCellStyle21;
            this.RO_Qty.HeaderText = "RO Qty";
            this.RO_Qty.Name = "RO_Qty";
            this.RO_Qty.ReadOnly = true;
            this.RO_Qty.Width = 50;
            // 
            // Req_Product_Qty
            // 
            this.Req_Product_Qty.DataPropertyName = "Req_Product_Qty";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.Black;
            this.Req_Product_Qty.DefaultCellStyle = dataGridViewCellStyle22;
            this.Req_Product_Qty.HeaderText = "Qty Per MFR Unit (RM / UOMs)";
            this.Req_Product_Qty.Name = "Req_Product_Qty";
            this.Req_Product_Qty.Width = 70;
            // 
            // Supplier_ID
            // 
            this.Supplier_ID.DataPropertyName = "Supplier_ID";
            dataGridViewCellStyle23.ForeColor = System.Drawing.Color.Black;
            this.Supplier_ID.DefaultCellStyle = dataGridViewCellStyle23;
            this.Supplier_ID.HeaderText = "Supplier_ID";
            this.Supplier_ID.Name = "Supplier_ID";
            this.Supplier_ID.Visible = false;
            // 
            // Cost_Price
            // 
            this.Cost_Price.DataPropertyName = "Cost_Price";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle24.Format = "N4";
            dataGridViewCellStyle24.NullValue = "0.00";
            this.Cost_Price.DefaultCellStyle = dataGridViewCellStyle24;
            this.Cost_Price.HeaderText = "(RM) Unit Cost (£)";
            this.Cost_Price.Name = "Cost_Price";
            this.Cost_Price.Width = 90;
            // 
            // Set_Batch_Cost
            // 
            this.Set_Batch_Cost.DataPropertyName = "Set_Batch_Cost";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle25.Format = "N2";
            dataGridViewCellStyle25.NullValue = "0.00";
            this.Set_Batch_Cost.DefaultCellStyle = dataGridViewCellStyle25;
            this.Set_Batch_Cost.HeaderText = "Set/Batch Cost (£)";
            this.Set_Batch_Cost.Name = "Set_Batch_Cost";
            this.Set_Batch_Cost.Width = 70;
            // 
            // Percent_Mark_Up
            // 
            this.Percent_Mark_Up.DataPropertyName = "Percent_Mark_Up";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle26.NullValue = "0";
            this.Percent_Mark_Up.DefaultCellStyle = dataGridViewCellStyle26;
            this.Percent_Mark_Up.HeaderText = "MU +/-";
            this.Percent_Mark_Up.Name = "Percent_Mark_Up";
            this.Percent_Mark_Up.Width = 40;
            // 
            // Other_Costs
            // 
            this.Other_Costs.DataPropertyName = "Other_Costs";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle27.Format = "N2";
            this.Other_Costs.DefaultCellStyle = dataGridViewCellStyle27;
            this.Other_Costs.HeaderText = "Other Costs (£)";
            this.Other_Costs.Name = "Other_Costs";
            this.Other_Costs.Width = 60;
            // 
            // Carriage_Price
            // 
            this.Carriage_Price.DataPropertyName = "Carriage_Price";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle28.Format = "N2";
            dataGridViewCellStyle28.NullValue = "0.00";
            this.Carriage_Price.DefaultCellStyle = dataGridViewCellStyle28;
            this.Carriage_Price.HeaderText = "Carriage (£)";
            this.Carriage_Price.Name = "Carriage_Price";
            this.Carriage_Price.Width = 70;
            // 
            // Total_Price
            // 
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle29.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle29.Format = "N2";
            dataGridViewCellStyle29.NullValue = "0.00";
            this.Total_Price.DefaultCellStyle = dataGridViewCellStyle29;
            this.Total_Price.HeaderText = "EQL Total (£)";
            this.Total_Price.Name = "Total_Price";
            this.Total_Price.ReadOnly = true;
            this.Total_Price.ToolTipText = "The total based on the Eco Qty. Low Value";
            this.Total_Price.Width = 70;
            // 
            // PE_ID
            // 
            this.PE_ID.DataPropertyName = "PE_ID";
            dataGridViewCellStyle30.ForeColor = System.Drawing.Color.Black;
            this.PE_ID.DefaultCellStyle = dataGridViewCellStyle30;
            this.PE_ID.HeaderText = "PE_ID";
            this.PE_ID.Name = "PE_ID";
            this.PE_ID.ReadOnly = true;
            this.PE_ID.Visible = false;
            // 
            // CofC
            // 
            this.CofC.DataPropertyName = "CofC";
            this.CofC.HeaderText = "CC-M";
            this.CofC.Name = "CofC";
            this.CofC.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CofC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.CofC.ToolTipText = "Certificate Of Conformity (Material) Required";
            this.CofC.Width = 34;
            // 
            // CCMP
            // 
            this.CCMP.DataPropertyName = "CCMP";
            this.CCMP.FalseValue = false;
            this.CCMP.HeaderText = "CC-MP";
            this.CCMP.Name = "CCMP";
            this.CCMP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CCMP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.CCMP.ToolTipText = "Certificate Of Conformity (Process) Required";
            this.CCMP.Width = 34;
            // 
            // CofA
            // 
            this.CofA.DataPropertyName = "CofA";
            this.CofA.HeaderText = "CA";
            this.CofA.Name = "CofA";
            this.CofA.ToolTipText = "Certificate Of Analysis Required";
            this.CofA.Width = 34;
            // 
            // Testing
            // 
            this.Testing.DataPropertyName = "Testing";
            this.Testing.HeaderText = "T";
            this.Testing.Name = "Testing";
            this.Testing.ToolTipText = "Testing Required";
            this.Testing.Width = 30;
            // 
            // Days
            // 
            this.Days.DataPropertyName = "Days";
            this.Days.HeaderText = "Days";
            this.Days.Name = "Days";
            this.Days.Width = 60;
            // 
            // SPE_RN
            // 
            this.SPE_RN.DataPropertyName = "SPE_RN";
            this.SPE_RN.HeaderText = "SPE-RN";
            this.SPE_RN.Name = "SPE_RN";
            this.SPE_RN.ToolTipText = "Supplier Purchase Enquiry Return Notes";
            // 
            // Nominal_ID
            // 
            this.Nominal_ID.DataPropertyName = "Nominal_ID";
            this.Nominal_ID.HeaderText = "NL ID";
            this.Nominal_ID.Name = "Nominal_ID";
            this.Nominal_ID.Width = 60;
            // 
            // NL_Description
            // 
            this.NL_Description.DataPropertyName = "NL_Description";
            this.NL_Description.HeaderText = "NL Description";
            this.NL_Description.Name = "NL_Description";
            this.NL_Description.ReadOnly = true;
            // 
            // Notes
            // 
            this.Notes.DataPropertyName = "Notes";
            dataGridViewCellStyle31.ForeColor = System.Drawing.Color.Black;
            this.Notes.DefaultCellStyle = dataGridViewCellStyle31;
            this.Notes.HeaderText = "Notes";
            this.Notes.Name = "Notes";
            this.Notes.Width = 50;
            // 
            // Use
            // 
            this.Use.HeaderText = "";
            this.Use.Name = "Use";
            this.Use.Text = "Use";
            this.Use.UseColumnTextForButtonValue = true;
            this.Use.Width = 50;
            // 
            // frmEstimatingAlternativeBOMs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1807, 612);
            this.Controls.Add(this.dgvProductBOM);
            this.Controls.Add(this.panel13);
            this.Controls.Add(this.dgvBestWorkCentreCalcs);
            this.Name = "frmEstimatingAlternativeBOMs";
            this.Text = "Estimation - Alternative Materials/Services";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEstimatingAlternativeBOMs_FormClosing);
            this.Load += new System.EventHandler(this.frmEstimatingAlternativeBOMs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBestWorkCentreCalcs)).EndInit();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgvProductBOM;
        private System.Windows.Forms.DataGridView dgvBestWorkCentreCalcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn calcQty;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Button btnCombiRaisePE;
        private System.Windows.Forms.Button btnDeslectAll;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn BOM_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn BOMProduct_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Routing_Stage;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eco_Qty_Low;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eco_Qty_High;
        private System.Windows.Forms.DataGridViewTextBoxColumn Qty_Low_Cal;
        private System.Windows.Forms.DataGridViewTextBoxColumn Qty_High_Cal;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Quoted_Estimated;
        private System.Windows.Forms.DataGridViewComboBoxColumn bomWorkCentre;
        private System.Windows.Forms.DataGridViewTextBoxColumn Req_Product_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Issue_Level;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Supplier;
        private System.Windows.Forms.DataGridViewTextBoxColumn PEIN;
        private System.Windows.Forms.DataGridViewTextBoxColumn UOM;
        private System.Windows.Forms.DataGridViewTextBoxColumn UOM_Length;
        private System.Windows.Forms.DataGridViewTextBoxColumn RM_Cost;
        private System.Windows.Forms.DataGridViewTextBoxColumn Component_Length;
        private System.Windows.Forms.DataGridViewTextBoxColumn RO_Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Req_Product_Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Supplier_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cost_Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn Set_Batch_Cost;
        private System.Windows.Forms.DataGridViewTextBoxColumn Percent_Mark_Up;
        private System.Windows.Forms.DataGridViewTextBoxColumn Other_Costs;
        private System.Windows.Forms.DataGridViewTextBoxColumn Carriage_Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total_Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn PE_ID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CofC;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CCMP;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CofA;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Testing;
        private System.Windows.Forms.DataGridViewTextBoxColumn Days;
        private System.Windows.Forms.DataGridViewTextBoxColumn SPE_RN;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nominal_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn NL_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Notes;
        private System.Windows.Forms.DataGridViewButtonColumn Use;
    }
}
