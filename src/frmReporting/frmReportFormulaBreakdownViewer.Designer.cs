namespace NORNEREN.frmReporting
{
    partial class frmReportFormulaBreakdownViewer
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblActualCalc = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.nlNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlAC_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlCCP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PON = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlDebit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlCredit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox1.Size = new System.Drawing.Size(1150, 44);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Formula";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblActualCalc);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 44);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox2.Size = new System.Drawing.Size(1150, 43);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Actual Calculation";
            // 
            // lblActualCalc
            // 
            this.lblActualCalc.AutoSize = true;
            this.lblActualCalc.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblActualCalc.Location = new System.Drawing.Point(6, 19);
            this.lblActualCalc.Name = "lblActualCalc";
            this.lblActualCalc.Size = new System.Drawing.Size(25, 13);
            this.lblActualCalc.TabIndex = 0;
            this.lblActualCalc.Text = "Null";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dataGridView1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 87);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1150, 463);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Included Records (Click the Account Number on in the formula to see which records it includes)";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nlNo,
            this.nlAC_ID,
            this.nlCCP,
            this.nlName,
            this.nlType,
            this.nlReference,
            this.nlDate,
            this.PON,
            this.nlDescription,
            this.nlDebit,
            this.nlCredit});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 16);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 10;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1144, 444);
            this.dataGridView1.TabIndex = 1;
            // 
            // nlNo
            // 
            this.nlNo.DataPropertyName = "No";
            this.nlNo.HeaderText = "No";
            this.nlNo.Name = "nlNo";
            this.nlNo.ReadOnly = true;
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
            this.nlCCP.HeaderText = "C/C/P";
            this.nlCCP.Name = "nlCCP";
            this.nlCCP.ReadOnly = true;
            this.nlCCP.ToolTipText = "Company / Contact / Personnel";
            // 
            // nlName
            // 
            this.nlName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nlName.DataPropertyName = "Name";
            this.nlName.FillWeight = 80F;
            this.nlName.HeaderText = "Name";
            this.nlName.Name = "nlName";
            this.nlName.ReadOnly = true;
            // 
            // nlType
            // 
            this.nlType.DataPropertyName = "Type";
            this.nlType.HeaderText = "T";
            this.nlType.Name = "nlType";
            this.nlType.ReadOnly = true;
            this.nlType.Width = 30;
            // 
            // nlReference
            // 
            this.nlReference.DataPropertyName = "Reference";
            this.nlReference.HeaderText = "Reference";
            this.nlReference.Name = "nlReference";
            this.nlReference.ReadOnly = true;
            // 
            // nlDate
            // 
            this.nlDate.DataPropertyName = "Date";
            dataGridViewCellStyle1.Format = "d";
            this.nlDate.DefaultCellStyle = dataGridViewCellStyle1;
            this.nlDate.HeaderText = "Date";
            this.nlDate.Name = "nlDate";
            this.nlDate.ReadOnly = true;
            this.nlDate.Width = 80;
            // 
            // PON
            // 
            this.PON.DataPropertyName = "Purchase_Order_ID";
            this.PON.HeaderText = "PON";
            this.PON.Name = "PON";
            this.PON.ReadOnly = true;
            this.PON.Width = 60;
            // 
            // nlDescription
            // 
            this.nlDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nlDescription.DataPropertyName = "Description";
            this.nlDescription.HeaderText = "Description";
            this.nlDescription.Name = "nlDescription";
            this.nlDescription.ReadOnly = true;
            // 
            // nlDebit
            // 
            this.nlDebit.DataPropertyName = "Debit";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            this.nlDebit.DefaultCellStyle = dataGridViewCellStyle2;
            this.nlDebit.HeaderText = "Dr (£)";
            this.nlDebit.Name = "nlDebit";
            this.nlDebit.ReadOnly = true;
            // 
            // nlCredit
            // 
            this.nlCredit.DataPropertyName = "Credit";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.nlCredit.DefaultCellStyle = dataGridViewCellStyle3;
            this.nlCredit.HeaderText = "Cr (£)";
            this.nlCredit.Name = "nlCredit";
            this.nlCredit.ReadOnly = true;
            // 
            // frmReportFormulaBreakdownViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1150, 550);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmReportFormulaBreakdownViewer";
            this.Text = "Report Formula Breakdown Viewer";
            this.Load += new System.EventHandler(this.frmReportFormulaBreakdownViewer_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblActualCalc;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlAC_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlCCP;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlName;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlType;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn PON;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlDebit;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlCredit;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
