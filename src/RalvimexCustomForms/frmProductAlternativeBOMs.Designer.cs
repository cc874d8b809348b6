namespace NORNEREN.RalvimexCustomForms
{
    partial class frmProductAlternativeBOMs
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
            this.dgvProductBOM = new NORNEREN.Common_Code.BoundDataGridView();
            this.BOM_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BOMProduct_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Routing_Stage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Eco_Qty_Low = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eco_Qty_High = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bomWorkCentre = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Req_Product_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Issue_Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Product_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Supplier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Supplier_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PEIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PE_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CofC = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CofA = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Testing = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Req_Product_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Set_Batch_Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cost_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Percent_Mark_Up = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Carriage_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductBOM)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvProductBOM
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductBOM.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProductBOM.ColumnHeadersHeight = 34;
            this.dgvProductBOM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BOM_ID,
            this.BOMProduct_Code,
            this.Routing_Stage,
            this.Selected,
            this.Eco_Qty_Low,
            this.Eco_Qty_High,
            this.bomWorkCentre,
            this.Req_Product_Code,
            this.Issue_Level,
            this.Product_Description,
            this.Notes,
            this.Supplier,
            this.Supplier_ID,
            this.PEIN,
            this.PE_ID,
            this.CofC,
            this.CofA,
            this.Testing,
            this.Req_Product_Qty,
            this.Set_Batch_Cost,
            this.Cost_Price,
            this.Percent_Mark_Up,
            this.Carriage_Price,
            this.Total_Price});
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
            this.dgvProductBOM.Size = new System.Drawing.Size(1177, 261);
            this.dgvProductBOM.TabIndex = 2;
            this.dgvProductBOM.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductBOM_CellEndEdit);
            this.dgvProductBOM.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductBOM_CellValueChanged);
            this.dgvProductBOM.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvProductBOM_UserAddedRow);
            this.dgvProductBOM.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvProductBOM_UserDeletingRow);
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
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.BOMProduct_Code.DefaultCellStyle = dataGridViewCellStyle3;
            this.BOMProduct_Code.HeaderText = "Product ID";
            this.BOMProduct_Code.Name = "BOMProduct_Code";
            this.BOMProduct_Code.ReadOnly = true;
            this.BOMProduct_Code.Visible = false;
            // 
            // Routing_Stage
            // 
            this.Routing_Stage.DataPropertyName = "Routing_Stage";
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.Routing_Stage.DefaultCellStyle = dataGridViewCellStyle4;
            this.Routing_Stage.HeaderText = "Stage";
            this.Routing_Stage.Name = "Routing_Stage";
            this.Routing_Stage.ToolTipText = "Hidden";
            this.Routing_Stage.Visible = false;
            this.Routing_Stage.Width = 50;
            // 
            // Selected
            // 
            this.Selected.HeaderText = "S";
            this.Selected.Name = "Selected";
            this.Selected.ToolTipText = "Hidden";
            this.Selected.Visible = false;
            this.Selected.Width = 30;
            // 
            // Eco_Qty_Low
            // 
            this.Eco_Qty_Low.DataPropertyName = "Eco_Qty_Low";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.NullValue = "0";
            this.Eco_Qty_Low.DefaultCellStyle = dataGridViewCellStyle5;
            this.Eco_Qty_Low.HeaderText = "Eco Qty Low";
            this.Eco_Qty_Low.Name = "Eco_Qty_Low";
            this.Eco_Qty_Low.Width = 60;
            // 
            // Eco_Qty_High
            // 
            this.Eco_Qty_High.DataPropertyName = "Eco_Qty_High";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.NullValue = "0";
            this.Eco_Qty_High.DefaultCellStyle = dataGridViewCellStyle6;
            this.Eco_Qty_High.HeaderText = "Eco Qty High";
            this.Eco_Qty_High.Name = "Eco_Qty_High";
            this.Eco_Qty_High.Width = 60;
            // 
            // bomWorkCentre
            // 
            this.bomWorkCentre.DataPropertyName = "Work_Centre";
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            this.bomWorkCentre.DefaultCellStyle = dataGridViewCellStyle7;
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
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            this.Req_Product_Code.DefaultCellStyle = dataGridViewCellStyle8;
            this.Req_Product_Code.HeaderText = "Product Code";
            this.Req_Product_Code.Name = "Req_Product_Code";
            this.Req_Product_Code.Width = 80;
            // 
            // Issue_Level
            // 
            this.Issue_Level.DataPropertyName = "Issue_Level";
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            this.Issue_Level.DefaultCellStyle = dataGridViewCellStyle9;
            this.Issue_Level.HeaderText = "I/L";
            this.Issue_Level.Name = "Issue_Level";
            this.Issue_Level.Width = 30;
            // 
            // Product_Description
            // 
            this.Product_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Product_Description.DataPropertyName = "Product_Description";
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            this.Product_Description.DefaultCellStyle = dataGridViewCellStyle10;
            this.Product_Description.HeaderText = "Product Description";
            this.Product_Description.Name = "Product_Description";
            // 
            // Notes
            // 
            this.Notes.DataPropertyName = "Notes";
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            this.Notes.DefaultCellStyle = dataGridViewCellStyle11;
            this.Notes.HeaderText = "Notes";
            this.Notes.Name = "Notes";
            this.Notes.Width = 50;
            // 
            // Supplier
            // 
            this.Supplier.DataPropertyName = "Supplier";
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.NullValue = "(DC to select...)";
            this.Supplier.DefaultCellStyle = dataGridViewCellStyle12;
            this.Supplier.HeaderText = "Supplier";
            this.Supplier.Name = "Supplier";
            this.Supplier.ReadOnly = true;
            this.Supplier.Width = 80;
            // 
            // Supplier_ID
            // 
            this.Supplier_ID.DataPropertyName = "Supplier_ID";
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            this.Supplier_ID.DefaultCellStyle = dataGridViewCellStyle13;
            this.Supplier_ID.HeaderText = "Supplier_ID";
            this.Supplier_ID.Name = "Supplier_ID";
            this.Supplier_ID.Visible = false;
            // 
            // PEIN
            // 
            this.PEIN.DataPropertyName = "PEIN";
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            this.PEIN.DefaultCellStyle = dataGridViewCellStyle14;
            this.PEIN.HeaderText = "PE/IN";
            this.PEIN.Name = "PEIN";
            this.PEIN.ReadOnly = true;
            this.PEIN.Width = 50;
            // 
            // PE_ID
            // 
            this.PE_ID.DataPropertyName = "PE_ID";
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            this.PE_ID.DefaultCellStyle = dataGridViewCellStyle15;
            this.PE_ID.HeaderText = "PE_ID";
            this.PE_ID.Name = "PE_ID";
            this.PE_ID.ReadOnly = true;
            this.PE_ID.Visible = false;
            // 
            // CofC
            // 
            this.CofC.DataPropertyName = "CofC";
            this.CofC.HeaderText = "C/C";
            this.CofC.Name = "CofC";
            this.CofC.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CofC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.CofC.Width = 34;
            // 
            // CofA
            // 
            this.CofA.DataPropertyName = "CofA";
            this.CofA.HeaderText = "C/A";
            this.CofA.Name = "CofA";
            this.CofA.Width = 34;
            // 
            // Testing
            // 
            this.Testing.DataPropertyName = "Testing";
            this.Testing.HeaderText = "T";
            this.Testing.Name = "Testing";
            this.Testing.Width = 30;
            // 
            // Req_Product_Qty
            // 
            this.Req_Product_Qty.DataPropertyName = "Req_Product_Qty";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
            this.Req_Product_Qty.DefaultCellStyle = dataGridViewCellStyle16;
            this.Req_Product_Qty.HeaderText = "Qty";
            this.Req_Product_Qty.Name = "Req_Product_Qty";
            this.Req_Product_Qty.Width = 50;
            // 
            // Set_Batch_Cost
            // 
            this.Set_Batch_Cost.DataPropertyName = "Set_Batch_Cost";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle17.Format = "N2";
            dataGridViewCellStyle17.NullValue = "0.00";
            this.Set_Batch_Cost.DefaultCellStyle = dataGridViewCellStyle17;
            this.Set_Batch_Cost.HeaderText = "Set/Batch Cost (£)";
            this.Set_Batch_Cost.Name = "Set_Batch_Cost";
            this.Set_Batch_Cost.Width = 70;
            // 
            // Cost_Price
            // 
            this.Cost_Price.DataPropertyName = "Cost_Price";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle18.Format = "N2";
            dataGridViewCellStyle18.NullValue = "0.00";
            this.Cost_Price.DefaultCellStyle = dataGridViewCellStyle18;
            this.Cost_Price.HeaderText = "Unit Cost (£)";
            this.Cost_Price.Name = "Cost_Price";
            this.Cost_Price.Width = 70;
            // 
            // Percent_Mark_Up
            // 
            this.Percent_Mark_Up.DataPropertyName = "Percent_Mark_Up";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle19.NullValue = "0";
            this.Percent_Mark_Up.DefaultCellStyle = dataGridViewCellStyle19;
            this.Percent_Mark_Up.HeaderText = "MU +/-";
            this.Percent_Mark_Up.Name = "Percent_Mark_Up";
            this.Percent_Mark_Up.Width = 40;
            // 
            // Carriage_Price
            // 
            this.Carriage_Price.DataPropertyName = "Carriage_Price";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle20.Format = "N2";
            dataGridViewCellStyle20.NullValue = "0.00";
            this.Carriage_Price.DefaultCellStyle = dataGridViewCellStyle20;
            this.Carriage_Price.HeaderText = "Carriage (£)";
            this.Carriage_Price.Name = "Carriage_Price";
            this.Carriage_Price.Width = 70;
            // 
            // Total_Price
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle21.Format = "N2";
            dataGridViewCellStyle21.NullValue = "0.00";
            this.Total_Price.DefaultCellStyle = dataGridViewCellStyle21;
            this.Total_Price.HeaderText = "Total (£)";
            this.Total_Price.Name = "Total_Price";
            this.Total_Price.ReadOnly = true;
            this.Total_Price.Width = 70;
            // 
            // frmProductAlternativeBOMs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1177, 261);
            this.Controls.Add(this.dgvProductBOM);
            this.Name = "frmEstimatingAlternativeBOMs";
            this.Text = "Estimation - Alternative Materials/Services";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEstimatingAlternativeBOMs_FormClosing);
            this.Load += new System.EventHandler(this.frmEstimatingAlternativeBOMs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductBOM)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgvProductBOM;
        private System.Windows.Forms.DataGridViewTextBoxColumn BOM_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn BOMProduct_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Routing_Stage;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eco_Qty_Low;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eco_Qty_High;
        private System.Windows.Forms.DataGridViewComboBoxColumn bomWorkCentre;
        private System.Windows.Forms.DataGridViewTextBoxColumn Req_Product_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Issue_Level;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Notes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Supplier;
        private System.Windows.Forms.DataGridViewTextBoxColumn Supplier_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PEIN;
        private System.Windows.Forms.DataGridViewTextBoxColumn PE_ID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CofC;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CofA;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Testing;
        private System.Windows.Forms.DataGridViewTextBoxColumn Req_Product_Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Set_Batch_Cost;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cost_Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn Percent_Mark_Up;
        private System.Windows.Forms.DataGridViewTextBoxColumn Carriage_Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total_Price;
    }
}
