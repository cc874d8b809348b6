namespace NORNEREN.RalvimexCustomForms
{
    partial class frmProductAlternativeRoutings
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            dgvProductRouting = new NORNEREN.Common_Code.BoundDataGridView();
            Routing_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Product_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Eco_Qty_Low = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Eco_Qty_High = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Use_Routing = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            Work_Centre = new System.Windows.Forms.DataGridViewComboBoxColumn();
            Hourly_Rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            rNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Tool_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Prog_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Prog_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Set_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Run_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Total_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Total_Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Piece_Work = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvProductRouting).BeginInit();
            SuspendLayout();
            // 
            // dgvProductRouting
            // 
            dgvProductRouting.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(211, 239, 250);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvProductRouting.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvProductRouting.ColumnHeadersHeight = 34;
            dgvProductRouting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Routing_ID, Product_Code, Eco_Qty_Low, Eco_Qty_High, Use_Routing, Work_Centre, Hourly_Rate, Description, rNotes, Tool_No, Prog_No, Prog_Mins, Set_Mins, Run_Mins, Total_Hours, Total_Cost, Piece_Work });
            dgvProductRouting.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvProductRouting.EnableHeadersVisualStyles = false;
            dgvProductRouting.Location = new System.Drawing.Point(0, 0);
            dgvProductRouting.Name = "dgvProductRouting";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvProductRouting.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvProductRouting.RowHeadersWidth = 30;
            dgvProductRouting.Size = new System.Drawing.Size(1178, 261);
            dgvProductRouting.TabIndex = 3;
            dgvProductRouting.CellEndEdit += dgvProductRouting_CellEndEdit;
            dgvProductRouting.CellValueChanged += dgvProductRouting_CellValueChanged;
            dgvProductRouting.UserDeletingRow += dgvProductRouting_UserDeletingRow;
            // 
            // Routing_ID
            // 
            Routing_ID.DataPropertyName = "Routing_ID";
            Routing_ID.HeaderText = "Routing ID";
            Routing_ID.Name = "Routing_ID";
            Routing_ID.ReadOnly = true;
            Routing_ID.Visible = false;
            // 
            // Product_Code
            // 
            Product_Code.DataPropertyName = "Product_Code";
            Product_Code.HeaderText = "Product Code";
            Product_Code.Name = "Product_Code";
            Product_Code.ReadOnly = true;
            Product_Code.Visible = false;
            // 
            // Eco_Qty_Low
            // 
            Eco_Qty_Low.DataPropertyName = "Eco_Qty_Low";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.NullValue = "0";
            Eco_Qty_Low.DefaultCellStyle = dataGridViewCellStyle3;
            Eco_Qty_Low.HeaderText = "Eco Qty Low";
            Eco_Qty_Low.Name = "Eco_Qty_Low";
            Eco_Qty_Low.Width = 60;
            // 
            // Eco_Qty_High
            // 
            Eco_Qty_High.DataPropertyName = "Eco_Qty_High";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.NullValue = "0";
            Eco_Qty_High.DefaultCellStyle = dataGridViewCellStyle4;
            Eco_Qty_High.HeaderText = "Eco Qty High";
            Eco_Qty_High.Name = "Eco_Qty_High";
            Eco_Qty_High.Width = 60;
            // 
            // Use_Routing
            // 
            Use_Routing.DataPropertyName = "Use";
            Use_Routing.HeaderText = "Use";
            Use_Routing.Name = "Use_Routing";
            Use_Routing.Width = 36;
            // 
            // Work_Centre
            // 
            Work_Centre.DataPropertyName = "Work_Center";
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            Work_Centre.DefaultCellStyle = dataGridViewCellStyle5;
            Work_Centre.DropDownWidth = 200;
            Work_Centre.HeaderText = "Work Centre";
            Work_Centre.Name = "Work_Centre";
            Work_Centre.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Work_Centre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            Work_Centre.Width = 70;
            // 
            // Hourly_Rate
            // 
            Hourly_Rate.DataPropertyName = "Hourly_Rate";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = "0.00";
            Hourly_Rate.DefaultCellStyle = dataGridViewCellStyle6;
            Hourly_Rate.HeaderText = "Hourly Rate (£)";
            Hourly_Rate.Name = "Hourly_Rate";
            Hourly_Rate.Width = 60;
            // 
            // Description
            // 
            Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Description.DataPropertyName = "Description";
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            Description.DefaultCellStyle = dataGridViewCellStyle7;
            Description.HeaderText = "Description";
            Description.Name = "Description";
            // 
            // rNotes
            // 
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            rNotes.DefaultCellStyle = dataGridViewCellStyle8;
            rNotes.HeaderText = "Notes";
            rNotes.Name = "rNotes";
            rNotes.Width = 50;
            // 
            // Tool_No
            // 
            Tool_No.DataPropertyName = "Tool_No";
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            Tool_No.DefaultCellStyle = dataGridViewCellStyle9;
            Tool_No.HeaderText = "Tool No.";
            Tool_No.Name = "Tool_No";
            Tool_No.Width = 80;
            // 
            // Prog_No
            // 
            Prog_No.DataPropertyName = "Prog_No";
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            Prog_No.DefaultCellStyle = dataGridViewCellStyle10;
            Prog_No.HeaderText = "Prog. No.";
            Prog_No.Name = "Prog_No";
            Prog_No.Width = 80;
            // 
            // Prog_Mins
            // 
            Prog_Mins.DataPropertyName = "Prog_Minutes";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.NullValue = "0";
            Prog_Mins.DefaultCellStyle = dataGridViewCellStyle11;
            Prog_Mins.HeaderText = "Prog. (Mins)";
            Prog_Mins.Name = "Prog_Mins";
            Prog_Mins.Width = 60;
            // 
            // Set_Mins
            // 
            Set_Mins.DataPropertyName = "Set_Minutes";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.NullValue = "0";
            Set_Mins.DefaultCellStyle = dataGridViewCellStyle12;
            Set_Mins.HeaderText = "Set (Mins)";
            Set_Mins.Name = "Set_Mins";
            Set_Mins.Width = 60;
            // 
            // Run_Mins
            // 
            Run_Mins.DataPropertyName = "Run_Minutes";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle13.NullValue = "0";
            Run_Mins.DefaultCellStyle = dataGridViewCellStyle13;
            Run_Mins.HeaderText = "Run (Mins)";
            Run_Mins.Name = "Run_Mins";
            Run_Mins.Width = 60;
            // 
            // Total_Hours
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.Format = "N2";
            dataGridViewCellStyle14.NullValue = "0";
            Total_Hours.DefaultCellStyle = dataGridViewCellStyle14;
            Total_Hours.HeaderText = "Total Hours";
            Total_Hours.Name = "Total_Hours";
            Total_Hours.ReadOnly = true;
            Total_Hours.Width = 70;
            // 
            // Total_Cost
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle15.Format = "N2";
            dataGridViewCellStyle15.NullValue = "0.00";
            Total_Cost.DefaultCellStyle = dataGridViewCellStyle15;
            Total_Cost.HeaderText = "Total (£)";
            Total_Cost.Name = "Total_Cost";
            Total_Cost.ReadOnly = true;
            Total_Cost.Width = 70;
            // 
            // Piece_Work
            // 
            Piece_Work.DataPropertyName = "Piece_Work";
            Piece_Work.HeaderText = "Piece Work";
            Piece_Work.Name = "Piece_Work";
            Piece_Work.Visible = false;
            Piece_Work.Width = 50;
            // 
            // frmEstimatingAlternativeRoutings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1178, 261);
            Controls.Add(dgvProductRouting);
            Name = "frmEstimatingAlternativeRoutings";
            Text = "Estimation - Alternative Routings";
            FormClosing += frmEstimatingAlternativeRoutings_FormClosing;
            Load += frmEstimatingAlternativeRoutings_Load;
            ((System.ComponentModel.ISupportInitialize)dgvProductRouting).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvProductRouting;
        private System.Windows.Forms.DataGridViewTextBoxColumn Routing_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eco_Qty_Low;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eco_Qty_High;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Use_Routing;
        private System.Windows.Forms.DataGridViewComboBoxColumn Work_Centre;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hourly_Rate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn rNotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tool_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prog_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prog_Mins;
        private System.Windows.Forms.DataGridViewTextBoxColumn Set_Mins;
        private System.Windows.Forms.DataGridViewTextBoxColumn Run_Mins;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total_Cost;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Piece_Work;
    }
}
