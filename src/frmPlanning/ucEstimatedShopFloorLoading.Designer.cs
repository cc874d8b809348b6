namespace NORNEREN.frmPlanning
{
    partial class ucEstimatedShopFloorLoading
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvProductRouting = new NORNEREN.Common_Code.BoundDataGridView();
            this.Quote_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Item_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Estimation_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Product = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsShopFloorLoading = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlLBWCTotals = new System.Windows.Forms.Panel();
            this.txtTemplate = new System.Windows.Forms.TextBox();
            this.btnLoad = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductRouting)).BeginInit();
            this.cmsShopFloorLoading.SuspendLayout();
            this.pnlLBWCTotals.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvProductRouting
            // 
            this.dgvProductRouting.AllowUserToAddRows = false;
            this.dgvProductRouting.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductRouting.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProductRouting.ColumnHeadersHeight = 60;
            this.dgvProductRouting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Quote_ID,
            this.Item_No,
            this.Estimation_ID,
            this.Product,
            this.Description});
            this.dgvProductRouting.ContextMenuStrip = this.cmsShopFloorLoading;
            this.dgvProductRouting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProductRouting.Location = new System.Drawing.Point(0, 0);
            this.dgvProductRouting.Name = "dgvProductRouting";
            this.dgvProductRouting.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductRouting.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProductRouting.RowHeadersWidth = 30;
            this.dgvProductRouting.Size = new System.Drawing.Size(1221, 365);
            this.dgvProductRouting.TabIndex = 5;
            this.dgvProductRouting.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductRouting_CellContentClick);
            this.dgvProductRouting.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductRouting_CellDoubleClick);
            this.dgvProductRouting.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvProductRouting_Paint_1);
            // 
            // Quote_ID
            // 
            this.Quote_ID.DataPropertyName = "Quote_ID";
            this.Quote_ID.Frozen = true;
            this.Quote_ID.HeaderText = "Quote ID";
            this.Quote_ID.Name = "Quote_ID";
            this.Quote_ID.ReadOnly = true;
            this.Quote_ID.Width = 70;
            // 
            // Item_No
            // 
            this.Item_No.DataPropertyName = "Item_No";
            this.Item_No.Frozen = true;
            this.Item_No.HeaderText = "I/N";
            this.Item_No.Name = "Item_No";
            this.Item_No.ReadOnly = true;
            this.Item_No.Width = 40;
            // 
            // Estimation_ID
            // 
            this.Estimation_ID.DataPropertyName = "Estimation ID";
            this.Estimation_ID.Frozen = true;
            this.Estimation_ID.HeaderText = "Item ID";
            this.Estimation_ID.Name = "Estimation_ID";
            this.Estimation_ID.ReadOnly = true;
            this.Estimation_ID.Width = 50;
            // 
            // Product
            // 
            this.Product.DataPropertyName = "Product";
            this.Product.Frozen = true;
            this.Product.HeaderText = "Product / IL";
            this.Product.Name = "Product";
            this.Product.ReadOnly = true;
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            this.Description.Frozen = true;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            this.Description.Width = 200;
            // 
            // cmsShopFloorLoading
            // 
            this.cmsShopFloorLoading.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmsShopFloorLoading.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem});
            this.cmsShopFloorLoading.Name = "cmsShopFloorLoading";
            this.cmsShopFloorLoading.Size = new System.Drawing.Size(114, 26);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // pnlLBWCTotals
            // 
            this.pnlLBWCTotals.Controls.Add(this.btnLoad);
            this.pnlLBWCTotals.Controls.Add(this.txtTemplate);
            this.pnlLBWCTotals.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLBWCTotals.Location = new System.Drawing.Point(0, 365);
            this.pnlLBWCTotals.Name = "pnlLBWCTotals";
            this.pnlLBWCTotals.Size = new System.Drawing.Size(1221, 31);
            this.pnlLBWCTotals.TabIndex = 7;
            // 
            // txtTemplate
            // 
            this.txtTemplate.Location = new System.Drawing.Point(263, 6);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.ReadOnly = true;
            this.txtTemplate.Size = new System.Drawing.Size(58, 20);
            this.txtTemplate.TabIndex = 0;
            this.txtTemplate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTemplate.Visible = false;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(2, 1);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(110, 29);
            this.btnLoad.TabIndex = 8;
            this.btnLoad.Text = "Load Records";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // ucEstimatedShopFloorLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvProductRouting);
            this.Controls.Add(this.pnlLBWCTotals);
            this.Name = "ucEstimatedShopFloorLoading";
            this.Size = new System.Drawing.Size(1221, 396);
            this.Load += new System.EventHandler(this.ucLoadingByWorkCentre_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductRouting)).EndInit();
            this.cmsShopFloorLoading.ResumeLayout(false);
            this.pnlLBWCTotals.ResumeLayout(false);
            this.pnlLBWCTotals.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvProductRouting;
        private System.Windows.Forms.Panel pnlLBWCTotals;
        private System.Windows.Forms.TextBox txtTemplate;
        private System.Windows.Forms.ContextMenuStrip cmsShopFloorLoading;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quote_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Item_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Estimation_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.Button btnLoad;
    }
}
