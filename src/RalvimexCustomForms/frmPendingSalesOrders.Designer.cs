namespace NORNEREN.RalvimexCustomForms
{
    partial class frmPendingSalesOrders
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
            this.gbPendingOrders = new System.Windows.Forms.GroupBox();
            this.dgvPendingSalesOrders = new System.Windows.Forms.DataGridView();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SO_Line = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustomerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Product_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Stock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Allocated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DetailID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Processed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnMarkSelectedAsProduced = new System.Windows.Forms.Button();
            this.btnRaiseProductionOrders = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbGroupBy = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gbBOM = new System.Windows.Forms.GroupBox();
            this.dgvProductBOM = new System.Windows.Forms.DataGridView();
            this.BOM_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BOMProduct_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Component = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Req_Product_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Product_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Req_Product_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Routing_Stage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDeslectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.gbPendingOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPendingSalesOrders)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbBOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductBOM)).BeginInit();
            this.SuspendLayout();
            // 
            // gbPendingOrders
            // 
            this.gbPendingOrders.Controls.Add(this.dgvPendingSalesOrders);
            this.gbPendingOrders.Controls.Add(this.panel2);
            this.gbPendingOrders.Controls.Add(this.panel1);
            this.gbPendingOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPendingOrders.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPendingOrders.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.gbPendingOrders.Location = new System.Drawing.Point(8, 8);
            this.gbPendingOrders.Name = "gbPendingOrders";
            this.gbPendingOrders.Padding = new System.Windows.Forms.Padding(6);
            this.gbPendingOrders.Size = new System.Drawing.Size(921, 280);
            this.gbPendingOrders.TabIndex = 0;
            this.gbPendingOrders.TabStop = false;
            this.gbPendingOrders.Text = "Pending Sales Orders";
            // 
            // dgvPendingSalesOrders
            // 
            this.dgvPendingSalesOrders.AllowUserToAddRows = false;
            this.dgvPendingSalesOrders.AllowUserToDeleteRows = false;
            this.dgvPendingSalesOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPendingSalesOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected,
            this.SO_ID,
            this.SO_Line,
            this.CustomerName,
            this.Product_Code,
            this.Description,
            this.Qty,
            this.Stock,
            this.Allocated,
            this.DetailID,
            this.Processed});
            this.dgvPendingSalesOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPendingSalesOrders.Location = new System.Drawing.Point(6, 55);
            this.dgvPendingSalesOrders.Name = "dgvPendingSalesOrders";
            this.dgvPendingSalesOrders.RowHeadersWidth = 10;
            this.dgvPendingSalesOrders.Size = new System.Drawing.Size(909, 187);
            this.dgvPendingSalesOrders.TabIndex = 3;
            this.dgvPendingSalesOrders.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ogPendingSalesOrders_CellClick);
            // 
            // Selected
            // 
            this.Selected.DataPropertyName = "Selected";
            this.Selected.Frozen = true;
            this.Selected.HeaderText = "S";
            this.Selected.Name = "Selected";
            this.Selected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Selected.Width = 26;
            // 
            // SO_ID
            // 
            this.SO_ID.DataPropertyName = "SO_ID";
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.SO_ID.DefaultCellStyle = dataGridViewCellStyle1;
            this.SO_ID.HeaderText = "SO ID";
            this.SO_ID.Name = "SO_ID";
            this.SO_ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SO_ID.Width = 60;
            // 
            // SO_Line
            // 
            this.SO_Line.DataPropertyName = "SO_Line";
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.SO_Line.DefaultCellStyle = dataGridViewCellStyle2;
            this.SO_Line.HeaderText = "SO Line #";
            this.SO_Line.Name = "SO_Line";
            this.SO_Line.ReadOnly = true;
            this.SO_Line.Width = 50;
            // 
            // CustomerName
            // 
            this.CustomerName.DataPropertyName = "CustomerName";
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.CustomerName.DefaultCellStyle = dataGridViewCellStyle3;
            this.CustomerName.HeaderText = "Customer Name";
            this.CustomerName.Name = "CustomerName";
            this.CustomerName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CustomerName.Width = 200;
            // 
            // Product_Code
            // 
            this.Product_Code.DataPropertyName = "Product_Code";
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.Product_Code.DefaultCellStyle = dataGridViewCellStyle4;
            this.Product_Code.HeaderText = "Product Code";
            this.Product_Code.Name = "Product_Code";
            this.Product_Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "Description";
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            this.Description.DefaultCellStyle = dataGridViewCellStyle5;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Qty
            // 
            this.Qty.DataPropertyName = "Qty";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            this.Qty.DefaultCellStyle = dataGridViewCellStyle6;
            this.Qty.HeaderText = "Qty";
            this.Qty.Name = "Qty";
            this.Qty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Qty.Width = 60;
            // 
            // Stock
            // 
            this.Stock.DataPropertyName = "Stock";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            this.Stock.DefaultCellStyle = dataGridViewCellStyle7;
            this.Stock.HeaderText = "Stock";
            this.Stock.Name = "Stock";
            this.Stock.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Stock.Width = 60;
            // 
            // Allocated
            // 
            this.Allocated.DataPropertyName = "Allocated";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            this.Allocated.DefaultCellStyle = dataGridViewCellStyle8;
            this.Allocated.HeaderText = "Allocated";
            this.Allocated.Name = "Allocated";
            this.Allocated.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Allocated.Width = 70;
            // 
            // DetailID
            // 
            this.DetailID.DataPropertyName = "DetailID";
            this.DetailID.HeaderText = "DetailID";
            this.DetailID.Name = "DetailID";
            this.DetailID.Visible = false;
            // 
            // Processed
            // 
            this.Processed.DataPropertyName = "Processed";
            this.Processed.HeaderText = "Processed";
            this.Processed.Name = "Processed";
            this.Processed.ReadOnly = true;
            this.Processed.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDeslectAll);
            this.panel2.Controls.Add(this.btnSelectAll);
            this.panel2.Controls.Add(this.btnMarkSelectedAsProduced);
            this.panel2.Controls.Add(this.btnRaiseProductionOrders);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(6, 242);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panel2.Size = new System.Drawing.Size(909, 32);
            this.panel2.TabIndex = 2;
            // 
            // btnMarkSelectedAsProduced
            // 
            this.btnMarkSelectedAsProduced.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMarkSelectedAsProduced.ForeColor = System.Drawing.Color.Black;
            this.btnMarkSelectedAsProduced.Image = global::NORNEREN.Properties.Resources.tick_button;
            this.btnMarkSelectedAsProduced.Location = new System.Drawing.Point(521, 6);
            this.btnMarkSelectedAsProduced.Name = "btnMarkSelectedAsProduced";
            this.btnMarkSelectedAsProduced.Size = new System.Drawing.Size(194, 26);
            this.btnMarkSelectedAsProduced.TabIndex = 1;
            this.btnMarkSelectedAsProduced.Text = "Mark Production Complete";
            this.btnMarkSelectedAsProduced.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMarkSelectedAsProduced.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMarkSelectedAsProduced.UseVisualStyleBackColor = true;
            this.btnMarkSelectedAsProduced.Click += new System.EventHandler(this.btnMarkSelectedAsProduced_Click);
            // 
            // btnRaiseProductionOrders
            // 
            this.btnRaiseProductionOrders.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRaiseProductionOrders.ForeColor = System.Drawing.Color.Black;
            this.btnRaiseProductionOrders.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnRaiseProductionOrders.Location = new System.Drawing.Point(715, 6);
            this.btnRaiseProductionOrders.Name = "btnRaiseProductionOrders";
            this.btnRaiseProductionOrders.Size = new System.Drawing.Size(194, 26);
            this.btnRaiseProductionOrders.TabIndex = 0;
            this.btnRaiseProductionOrders.Text = "Raise Production Orders";
            this.btnRaiseProductionOrders.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRaiseProductionOrders.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRaiseProductionOrders.UseVisualStyleBackColor = true;
            this.btnRaiseProductionOrders.Click += new System.EventHandler(this.btnRaiseProductionOrders_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cmbGroupBy);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(6, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(909, 36);
            this.panel1.TabIndex = 1;
            // 
            // cmbGroupBy
            // 
            this.cmbGroupBy.FormattingEnabled = true;
            this.cmbGroupBy.Items.AddRange(new object[] {
            "SO ID",
            "Product Code",
            "Qty",
            "Stock",
            "Allocated"});
            this.cmbGroupBy.Location = new System.Drawing.Point(74, 7);
            this.cmbGroupBy.Name = "cmbGroupBy";
            this.cmbGroupBy.Size = new System.Drawing.Size(179, 21);
            this.cmbGroupBy.TabIndex = 1;
            this.cmbGroupBy.SelectedIndexChanged += new System.EventHandler(this.cmbGroupBy_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Group By";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gbPendingOrders);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(8);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gbBOM);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(8);
            this.splitContainer1.Size = new System.Drawing.Size(937, 472);
            this.splitContainer1.SplitterDistance = 296;
            this.splitContainer1.TabIndex = 1;
            // 
            // gbBOM
            // 
            this.gbBOM.Controls.Add(this.dgvProductBOM);
            this.gbBOM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbBOM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbBOM.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.gbBOM.Location = new System.Drawing.Point(8, 8);
            this.gbBOM.Name = "gbBOM";
            this.gbBOM.Padding = new System.Windows.Forms.Padding(6);
            this.gbBOM.Size = new System.Drawing.Size(921, 156);
            this.gbBOM.TabIndex = 0;
            this.gbBOM.TabStop = false;
            this.gbBOM.Text = "Selected Product Bill Of Material List";
            // 
            // dgvProductBOM
            // 
            this.dgvProductBOM.AllowUserToAddRows = false;
            this.dgvProductBOM.AllowUserToDeleteRows = false;
            this.dgvProductBOM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProductBOM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BOM_ID,
            this.BOMProduct_Code,
            this.Component,
            this.Req_Product_Code,
            this.Product_Description,
            this.Req_Product_Qty,
            this.Type,
            this.Routing_Stage});
            this.dgvProductBOM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProductBOM.Location = new System.Drawing.Point(6, 19);
            this.dgvProductBOM.Name = "dgvProductBOM";
            this.dgvProductBOM.ReadOnly = true;
            this.dgvProductBOM.RowHeadersWidth = 10;
            this.dgvProductBOM.Size = new System.Drawing.Size(909, 131);
            this.dgvProductBOM.TabIndex = 1;
            // 
            // BOM_ID
            // 
            this.BOM_ID.DataPropertyName = "BOM_ID";
            this.BOM_ID.HeaderText = "BOM ID";
            this.BOM_ID.Name = "BOM_ID";
            this.BOM_ID.ReadOnly = true;
            this.BOM_ID.Visible = false;
            // 
            // BOMProduct_Code
            // 
            this.BOMProduct_Code.DataPropertyName = "Product_Code";
            this.BOMProduct_Code.HeaderText = "Product ID";
            this.BOMProduct_Code.Name = "BOMProduct_Code";
            this.BOMProduct_Code.ReadOnly = true;
            this.BOMProduct_Code.Visible = false;
            // 
            // Component
            // 
            this.Component.DataPropertyName = "Component";
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            this.Component.DefaultCellStyle = dataGridViewCellStyle9;
            this.Component.HeaderText = "Component";
            this.Component.Name = "Component";
            this.Component.ReadOnly = true;
            this.Component.Width = 200;
            // 
            // Req_Product_Code
            // 
            this.Req_Product_Code.DataPropertyName = "Req_Product_Code";
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            this.Req_Product_Code.DefaultCellStyle = dataGridViewCellStyle10;
            this.Req_Product_Code.HeaderText = "Product Code";
            this.Req_Product_Code.Name = "Req_Product_Code";
            this.Req_Product_Code.ReadOnly = true;
            // 
            // Product_Description
            // 
            this.Product_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Product_Description.DataPropertyName = "Product_Description";
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            this.Product_Description.DefaultCellStyle = dataGridViewCellStyle11;
            this.Product_Description.HeaderText = "Product Description";
            this.Product_Description.Name = "Product_Description";
            this.Product_Description.ReadOnly = true;
            // 
            // Req_Product_Qty
            // 
            this.Req_Product_Qty.DataPropertyName = "Req_Product_Qty";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            this.Req_Product_Qty.DefaultCellStyle = dataGridViewCellStyle12;
            this.Req_Product_Qty.HeaderText = "Qty";
            this.Req_Product_Qty.Name = "Req_Product_Qty";
            this.Req_Product_Qty.ReadOnly = true;
            // 
            // Type
            // 
            this.Type.DataPropertyName = "Type";
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            this.Type.DefaultCellStyle = dataGridViewCellStyle13;
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            // 
            // Routing_Stage
            // 
            this.Routing_Stage.DataPropertyName = "Routing_Stage";
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            this.Routing_Stage.DefaultCellStyle = dataGridViewCellStyle14;
            this.Routing_Stage.HeaderText = "Stage";
            this.Routing_Stage.Name = "Routing_Stage";
            this.Routing_Stage.ReadOnly = true;
            // 
            // btnDeslectAll
            // 
            this.btnDeslectAll.ForeColor = System.Drawing.Color.Black;
            this.btnDeslectAll.Image = global::NORNEREN.Properties.Resources.cross_button;
            this.btnDeslectAll.Location = new System.Drawing.Point(36, 6);
            this.btnDeslectAll.Name = "btnDeslectAll";
            this.btnDeslectAll.Size = new System.Drawing.Size(32, 26);
            this.btnDeslectAll.TabIndex = 29;
            this.btnDeslectAll.UseVisualStyleBackColor = true;
            this.btnDeslectAll.Click += new System.EventHandler(this.btnDeslectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ForeColor = System.Drawing.Color.Black;
            this.btnSelectAll.Image = global::NORNEREN.Properties.Resources.tick_button;
            this.btnSelectAll.Location = new System.Drawing.Point(3, 6);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(32, 26);
            this.btnSelectAll.TabIndex = 28;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // frmPendingSalesOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(937, 472);
            this.Controls.Add(this.splitContainer1);
            this.Location = new System.Drawing.Point(10, 10);
            this.Name = "frmPendingSalesOrders";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Selling - Pending Sales Orders";
            this.Load += new System.EventHandler(this.frmPendingSalesOrders_Load);
            this.Shown += new System.EventHandler(this.frmPendingSalesOrders_Shown);
            this.Resize += new System.EventHandler(this.frmPendingSalesOrders_Resize);
            this.gbPendingOrders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPendingSalesOrders)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.gbBOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductBOM)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Data.DataTable dt = new System.Data.DataTable();
        private System.Windows.Forms.GroupBox gbPendingOrders;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox gbBOM;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbGroupBy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnRaiseProductionOrders;
        private System.Windows.Forms.DataGridView dgvProductBOM;
        private System.Windows.Forms.Button btnMarkSelectedAsProduced;
        private System.Windows.Forms.DataGridView dgvPendingSalesOrders;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn SO_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SO_Line;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Stock;
        private System.Windows.Forms.DataGridViewTextBoxColumn Allocated;
        private System.Windows.Forms.DataGridViewTextBoxColumn DetailID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Processed;
        private System.Windows.Forms.DataGridViewTextBoxColumn BOM_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn BOMProduct_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Component;
        private System.Windows.Forms.DataGridViewTextBoxColumn Req_Product_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Req_Product_Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Routing_Stage;
        private System.Windows.Forms.Button btnDeslectAll;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Data.DataTable dtBOM = new System.Data.DataTable();
    }
}
