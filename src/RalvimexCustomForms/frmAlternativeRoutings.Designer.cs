namespace NORNEREN.RalvimexCustomForms
{
    partial class frmAlternativeRoutings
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
            this.dgvProductRouting = new NORNEREN.Common_Code.BoundDataGridView();
            this.dgvBestWorkCentreCalcs = new NORNEREN.Common_Code.BoundDataGridView();
            this.calcQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Routing_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Product_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eco_Qty_Low = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eco_Qty_High = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Use_Routing = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Work_Centre = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Hourly_Rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prog_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Set_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Run_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total_Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tool_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prog_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Piece_Work = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Use = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductRouting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBestWorkCentreCalcs)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvProductRouting
            // 
            this.dgvProductRouting.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(211, 239, 250);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductRouting.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProductRouting.ColumnHeadersHeight = 34;
            this.dgvProductRouting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Routing_ID,
            this.Product_Code,
            this.Eco_Qty_Low,
            this.Eco_Qty_High,
            this.Use_Routing,
            this.Work_Centre,
            this.Hourly_Rate,
            this.Description,
            this.Prog_Mins,
            this.Set_Mins,
            this.Run_Mins,
            this.Total_Hours,
            this.Total_Cost,
            this.Tool_No,
            this.Prog_No,
            this.rNotes,
            this.Piece_Work,
            this.Use});
            this.dgvProductRouting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProductRouting.EnableHeadersVisualStyles = false;
            this.dgvProductRouting.Location = new System.Drawing.Point(0, 0);
            this.dgvProductRouting.Name = "dgvProductRouting";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductRouting.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProductRouting.RowHeadersWidth = 30;
            this.dgvProductRouting.Size = new System.Drawing.Size(1367, 346);
            this.dgvProductRouting.TabIndex = 3;
            this.dgvProductRouting.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductRouting_CellContentClick);
            this.dgvProductRouting.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductRouting_CellEndEdit);
            this.dgvProductRouting.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductRouting_CellValueChanged);
            this.dgvProductRouting.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvProductRouting_UserAddedRow);
            this.dgvProductRouting.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvProductRouting_UserDeletingRow);
            this.dgvProductRouting.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProductRouting_KeyDown);
            this.dgvProductRouting.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvProductRouting_KeyUp);
            // 
            // dgvBestWorkCentreCalcs
            // 
            this.dgvBestWorkCentreCalcs.AllowUserToAddRows = false;
            this.dgvBestWorkCentreCalcs.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(211, 239, 250);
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
            this.dgvBestWorkCentreCalcs.Location = new System.Drawing.Point(0, 346);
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
            this.dgvBestWorkCentreCalcs.Size = new System.Drawing.Size(1367, 199);
            this.dgvBestWorkCentreCalcs.TabIndex = 4;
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
            // Routing_ID
            // 
            this.Routing_ID.DataPropertyName = "Routing_ID";
            this.Routing_ID.HeaderText = "Routing ID";
            this.Routing_ID.Name = "Routing_ID";
            this.Routing_ID.ReadOnly = true;
            this.Routing_ID.Visible = false;
            // 
            // Product_Code
            // 
            this.Product_Code.DataPropertyName = "Product_Code";
            this.Product_Code.HeaderText = "Product Code";
            this.Product_Code.Name = "Product_Code";
            this.Product_Code.ReadOnly = true;
            this.Product_Code.Visible = false;
            // 
            // Eco_Qty_Low
            // 
            this.Eco_Qty_Low.DataPropertyName = "Eco_Qty_Low";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.NullValue = "0";
            this.Eco_Qty_Low.DefaultCellStyle = dataGridViewCellStyle6;
            this.Eco_Qty_Low.HeaderText = "Eco Qty Low";
            this.Eco_Qty_Low.Name = "Eco_Qty_Low";
            this.Eco_Qty_Low.Width = 60;
            // 
            // Eco_Qty_High
            // 
            this.Eco_Qty_High.DataPropertyName = "Eco_Qty_High";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.NullValue = "0";
            this.Eco_Qty_High.DefaultCellStyle = dataGridViewCellStyle7;
            this.Eco_Qty_High.HeaderText = "Eco Qty High";
            this.Eco_Qty_High.Name = "Eco_Qty_High";
            this.Eco_Qty_High.Width = 60;
            // 
            // Use_Routing
            // 
            this.Use_Routing.DataPropertyName = "Use";
            this.Use_Routing.HeaderText = "Use";
            this.Use_Routing.Name = "Use_Routing";
            this.Use_Routing.Visible = false;
            this.Use_Routing.Width = 36;
            // 
            // Work_Centre
            // 
            this.Work_Centre.DataPropertyName = "Work_Center";
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            this.Work_Centre.DefaultCellStyle = dataGridViewCellStyle8;
            this.Work_Centre.DropDownWidth = 200;
            this.Work_Centre.HeaderText = "Work Centre";
            this.Work_Centre.Name = "Work_Centre";
            this.Work_Centre.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Work_Centre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Work_Centre.Width = 70;
            // 
            // Hourly_Rate
            // 
            this.Hourly_Rate.DataPropertyName = "Hourly_Rate";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.Format = "N2";
            dataGridViewCellStyle9.NullValue = "0.00";
            this.Hourly_Rate.DefaultCellStyle = dataGridViewCellStyle9;
            this.Hourly_Rate.HeaderText = "Hourly Rate (£)";
            this.Hourly_Rate.Name = "Hourly_Rate";
            this.Hourly_Rate.Width = 60;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "Description";
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            this.Description.DefaultCellStyle = dataGridViewCellStyle10;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            // 
            // Prog_Mins
            // 
            this.Prog_Mins.DataPropertyName = "Prog_Minutes";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.Format = "N2";
            dataGridViewCellStyle11.NullValue = "0.00";
            this.Prog_Mins.DefaultCellStyle = dataGridViewCellStyle11;
            this.Prog_Mins.HeaderText = "Prog. (Mins)";
            this.Prog_Mins.Name = "Prog_Mins";
            this.Prog_Mins.Width = 60;
            // 
            // Set_Mins
            // 
            this.Set_Mins.DataPropertyName = "Set_Minutes";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.Format = "N2";
            dataGridViewCellStyle12.NullValue = "0.00";
            this.Set_Mins.DefaultCellStyle = dataGridViewCellStyle12;
            this.Set_Mins.HeaderText = "Set (Mins)";
            this.Set_Mins.Name = "Set_Mins";
            this.Set_Mins.Width = 60;
            // 
            // Run_Mins
            // 
            this.Run_Mins.DataPropertyName = "Run_Minutes";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle13.Format = "N2";
            dataGridViewCellStyle13.NullValue = "0.00";
            this.Run_Mins.DefaultCellStyle = dataGridViewCellStyle13;
            this.Run_Mins.HeaderText = "Run (Mins)";
            this.Run_Mins.Name = "Run_Mins";
            this.Run_Mins.Width = 60;
            // 
            // Total_Hours
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.Format = "N2";
            dataGridViewCellStyle14.NullValue = "0.00";
            this.Total_Hours.DefaultCellStyle = dataGridViewCellStyle14;
            this.Total_Hours.HeaderText = "Total Hours";
            this.Total_Hours.Name = "Total_Hours";
            this.Total_Hours.ReadOnly = true;
            this.Total_Hours.Width = 70;
            // 
            // Total_Cost
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle15.Format = "N2";
            dataGridViewCellStyle15.NullValue = "0.00";
            this.Total_Cost.DefaultCellStyle = dataGridViewCellStyle15;
            this.Total_Cost.HeaderText = "Total (£)";
            this.Total_Cost.Name = "Total_Cost";
            this.Total_Cost.ReadOnly = true;
            this.Total_Cost.Width = 70;
            // 
            // Tool_No
            // 
            this.Tool_No.DataPropertyName = "Tool_No";
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
            this.Tool_No.DefaultCellStyle = dataGridViewCellStyle16;
            this.Tool_No.HeaderText = "Tool No.";
            this.Tool_No.Name = "Tool_No";
            this.Tool_No.Width = 80;
            // 
            // Prog_No
            // 
            this.Prog_No.DataPropertyName = "Prog_No";
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Black;
            this.Prog_No.DefaultCellStyle = dataGridViewCellStyle17;
            this.Prog_No.HeaderText = "Prog. No.";
            this.Prog_No.Name = "Prog_No";
            this.Prog_No.Width = 80;
            // 
            // rNotes
            // 
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.Black;
            this.rNotes.DefaultCellStyle = dataGridViewCellStyle18;
            this.rNotes.HeaderText = "Notes";
            this.rNotes.Name = "rNotes";
            this.rNotes.Width = 50;
            // 
            // Piece_Work
            // 
            this.Piece_Work.DataPropertyName = "Piece_Work";
            this.Piece_Work.HeaderText = "Piece Work";
            this.Piece_Work.Name = "Piece_Work";
            this.Piece_Work.Visible = false;
            this.Piece_Work.Width = 50;
            // 
            // Use
            // 
            this.Use.HeaderText = "Use";
            this.Use.Name = "Use";
            this.Use.Text = "Use";
            this.Use.UseColumnTextForButtonValue = true;
            this.Use.Width = 50;
            // 
            // frmAlternativeRoutings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1367, 545);
            this.Controls.Add(this.dgvProductRouting);
            this.Controls.Add(this.dgvBestWorkCentreCalcs);
            this.Name = "frmAlternativeRoutings";
            this.Text = "Estimation - Alternative Routings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEstimatingAlternativeRoutings_FormClosing);
            this.Load += new System.EventHandler(this.frmEstimatingAlternativeRoutings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductRouting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBestWorkCentreCalcs)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgvProductRouting;
        private System.Windows.Forms.DataGridView dgvBestWorkCentreCalcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn calcQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Routing_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eco_Qty_Low;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eco_Qty_High;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Use_Routing;
        private System.Windows.Forms.DataGridViewComboBoxColumn Work_Centre;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hourly_Rate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prog_Mins;
        private System.Windows.Forms.DataGridViewTextBoxColumn Set_Mins;
        private System.Windows.Forms.DataGridViewTextBoxColumn Run_Mins;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total_Cost;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tool_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prog_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn rNotes;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Piece_Work;
        private System.Windows.Forms.DataGridViewButtonColumn Use;
    }
}
