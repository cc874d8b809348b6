namespace NORNEREN.frmQuoting
{
    partial class frmPurchaseEnquiryBatchQtyDetails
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
            this.dgvBatchQtys = new NORNEREN.Common_Code.BoundDataGridView();
            this.PE_Detail_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Detail_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Item_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Batch_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchQtys)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBatchQtys
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBatchQtys.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBatchQtys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBatchQtys.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PE_Detail_ID,
            this.Detail_ID,
            this.Unit_Price,
            this.Item_No,
            this.Description,
            this.Batch_Qty});
            this.dgvBatchQtys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBatchQtys.Location = new System.Drawing.Point(0, 0);
            this.dgvBatchQtys.Name = "dgvBatchQtys";
            this.dgvBatchQtys.Size = new System.Drawing.Size(832, 534);
            this.dgvBatchQtys.TabIndex = 0;
            this.dgvBatchQtys.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBatchQtys_CellEndEdit);
            this.dgvBatchQtys.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvBatchQtys_UserAddedRow);
            this.dgvBatchQtys.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvBatchQtys_UserDeletingRow);
            // 
            // PE_Detail_ID
            // 
            this.PE_Detail_ID.DataPropertyName = "PE_Detail_ID";
            this.PE_Detail_ID.HeaderText = "PE_Detail_ID";
            this.PE_Detail_ID.Name = "PE_Detail_ID";
            this.PE_Detail_ID.ReadOnly = true;
            this.PE_Detail_ID.Visible = false;
            // 
            // Detail_ID
            // 
            this.Detail_ID.DataPropertyName = "Detail_ID";
            this.Detail_ID.HeaderText = "Detail_ID";
            this.Detail_ID.Name = "Detail_ID";
            this.Detail_ID.Visible = false;
            // 
            // Unit_Price
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle2.Format = "N2";
            this.Unit_Price.DefaultCellStyle = dataGridViewCellStyle2;
            this.Unit_Price.HeaderText = "Unit_Price";
            this.Unit_Price.Name = "Unit_Price";
            this.Unit_Price.ReadOnly = true;
            this.Unit_Price.Visible = false;
            // 
            // Item_No
            // 
            this.Item_No.DataPropertyName = "Item_No";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Item_No.DefaultCellStyle = dataGridViewCellStyle3;
            this.Item_No.HeaderText = "I/N";
            this.Item_No.Name = "Item_No";
            this.Item_No.ReadOnly = true;
            this.Item_No.Width = 60;
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Description.DefaultCellStyle = dataGridViewCellStyle4;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // Batch_Qty
            // 
            this.Batch_Qty.DataPropertyName = "Batch_Qty";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.NullValue = "0";
            this.Batch_Qty.DefaultCellStyle = dataGridViewCellStyle5;
            this.Batch_Qty.HeaderText = "Batch Qty";
            this.Batch_Qty.Name = "Batch_Qty";
            this.Batch_Qty.Width = 60;
            // 
            // frmPurchaseEnquiryBatchQtyDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(832, 534);
            this.Controls.Add(this.dgvBatchQtys);
            this.Name = "frmPurchaseEnquiryBatchQtyDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Batch Qty Details";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBatchQtyDetails_FormClosing);
            this.Load += new System.EventHandler(this.frmBatchQtyDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchQtys)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvBatchQtys;
        private System.Windows.Forms.DataGridViewTextBoxColumn PE_Detail_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Detail_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit_Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn Item_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Batch_Qty;
    }
}
