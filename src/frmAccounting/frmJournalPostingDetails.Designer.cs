namespace NORNEREN.frmAccounting
{
    partial class frmJournalPostingDetails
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
            this.dataGridView1 = new NORNEREN.Common_Code.BoundDataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtTotalCredit = new System.Windows.Forms.TextBox();
            this.txtTotalDebit = new System.Windows.Forms.TextBox();
            this.Original_Line_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlAC_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NL_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nlDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Analysis_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Analysis_Code_Decsription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Debits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Credits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date_Entered = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Entered_By = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Original_Line_No,
            this.nlNo,
            this.nlAC_ID,
            this.NL_Description,
            this.nlType,
            this.nlReference,
            this.nlDate,
            this.nlDescription,
            this.Analysis_Code,
            this.Analysis_Code_Decsription,
            this.Debits,
            this.Credits,
            this.Value,
            this.Date_Entered,
            this.Entered_By});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 50;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1451, 457);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserAddedRow);
            this.dataGridView1.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridView1_Paint);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtTotalCredit);
            this.panel1.Controls.Add(this.txtTotalDebit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 457);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1451, 29);
            this.panel1.TabIndex = 2;
            // 
            // txtTotalCredit
            // 
            this.txtTotalCredit.Location = new System.Drawing.Point(511, 4);
            this.txtTotalCredit.Name = "txtTotalCredit";
            this.txtTotalCredit.ReadOnly = true;
            this.txtTotalCredit.Size = new System.Drawing.Size(100, 20);
            this.txtTotalCredit.TabIndex = 13;
            this.txtTotalCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalDebit
            // 
            this.txtTotalDebit.Location = new System.Drawing.Point(405, 4);
            this.txtTotalDebit.Name = "txtTotalDebit";
            this.txtTotalDebit.ReadOnly = true;
            this.txtTotalDebit.Size = new System.Drawing.Size(100, 20);
            this.txtTotalDebit.TabIndex = 12;
            this.txtTotalDebit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Original_Line_No
            // 
            this.Original_Line_No.DataPropertyName = "Original_Line_No";
            this.Original_Line_No.HeaderText = "Line No";
            this.Original_Line_No.Name = "Original_Line_No";
            this.Original_Line_No.Width = 40;
            // 
            // nlNo
            // 
            this.nlNo.DataPropertyName = "ID";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.nlNo.DefaultCellStyle = dataGridViewCellStyle1;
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
            this.nlAC_ID.Width = 50;
            // 
            // NL_Description
            // 
            this.NL_Description.DataPropertyName = "NL_Description";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
            this.NL_Description.DefaultCellStyle = dataGridViewCellStyle2;
            this.NL_Description.HeaderText = "NL Description";
            this.NL_Description.Name = "NL_Description";
            this.NL_Description.ReadOnly = true;
            this.NL_Description.Width = 150;
            // 
            // nlType
            // 
            this.nlType.DataPropertyName = "Type";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightGray;
            this.nlType.DefaultCellStyle = dataGridViewCellStyle3;
            this.nlType.HeaderText = "T";
            this.nlType.Name = "nlType";
            this.nlType.ReadOnly = true;
            this.nlType.Width = 30;
            // 
            // nlReference
            // 
            this.nlReference.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nlReference.DataPropertyName = "Reference";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightGray;
            this.nlReference.DefaultCellStyle = dataGridViewCellStyle4;
            this.nlReference.HeaderText = "Reference";
            this.nlReference.Name = "nlReference";
            this.nlReference.ReadOnly = true;
            // 
            // nlDate
            // 
            this.nlDate.DataPropertyName = "Date";
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle5.Format = "d";
            this.nlDate.DefaultCellStyle = dataGridViewCellStyle5;
            this.nlDate.HeaderText = "Date";
            this.nlDate.Name = "nlDate";
            this.nlDate.ReadOnly = true;
            this.nlDate.Width = 80;
            // 
            // nlDescription
            // 
            this.nlDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nlDescription.DataPropertyName = "Description";
            this.nlDescription.HeaderText = "Description";
            this.nlDescription.Name = "nlDescription";
            // 
            // Analysis_Code
            // 
            this.Analysis_Code.DataPropertyName = "Analysis_Code";
            this.Analysis_Code.HeaderText = "Analysis Code";
            this.Analysis_Code.Name = "Analysis_Code";
            // 
            // Analysis_Code_Decsription
            // 
            this.Analysis_Code_Decsription.DataPropertyName = "AC_Description";
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightGray;
            this.Analysis_Code_Decsription.DefaultCellStyle = dataGridViewCellStyle6;
            this.Analysis_Code_Decsription.HeaderText = "A/C Description";
            this.Analysis_Code_Decsription.Name = "Analysis_Code_Decsription";
            this.Analysis_Code_Decsription.Width = 150;
            // 
            // Debits
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.Debits.DefaultCellStyle = dataGridViewCellStyle7;
            this.Debits.HeaderText = "Dr (£)";
            this.Debits.Name = "Debits";
            // 
            // Credits
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            this.Credits.DefaultCellStyle = dataGridViewCellStyle8;
            this.Credits.HeaderText = "Cr (£)";
            this.Credits.Name = "Credits";
            // 
            // Value
            // 
            this.Value.DataPropertyName = "Value";
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.Visible = false;
            // 
            // Date_Entered
            // 
            this.Date_Entered.DataPropertyName = "Date_Entered";
            this.Date_Entered.HeaderText = "Date_Entered";
            this.Date_Entered.Name = "Date_Entered";
            this.Date_Entered.ReadOnly = true;
            this.Date_Entered.Visible = false;
            // 
            // Entered_By
            // 
            this.Entered_By.DataPropertyName = "Input_By";
            this.Entered_By.HeaderText = "Entered_By";
            this.Entered_By.Name = "Entered_By";
            this.Entered_By.ReadOnly = true;
            this.Entered_By.Visible = false;
            // 
            // frmJournalPostingDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1451, 486);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Name = "frmJournalPostingDetails";
            this.Text = "Accounting - Control Panel - Journals - View Previous Journal Postings - Details";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmJournalPostingDetails_FormClosing);
            this.Load += new System.EventHandler(this.frmJournalPostingDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtTotalCredit;
        private System.Windows.Forms.TextBox txtTotalDebit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Original_Line_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlAC_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn NL_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlType;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn nlDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn Analysis_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Analysis_Code_Decsription;
        private System.Windows.Forms.DataGridViewTextBoxColumn Debits;
        private System.Windows.Forms.DataGridViewTextBoxColumn Credits;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date_Entered;
        private System.Windows.Forms.DataGridViewTextBoxColumn Entered_By;
    }
}
