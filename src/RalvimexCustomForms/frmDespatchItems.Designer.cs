namespace NORNEREN.RalvimexCustomForms
{
    partial class frmDespatchItems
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvDespatchItems = new NORNEREN.Common_Code.BoundDataGridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblKey1 = new System.Windows.Forms.Label();
            this.txtNetTotal = new System.Windows.Forms.TextBox();
            this.pnlPleaseWait = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAutoFillDespatchQtys = new System.Windows.Forms.Button();
            this.btnDespatchItems = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dtpInvoicingDate = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.OrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderQTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DespatchQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QtyLeft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Customer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IssueLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PRO_Delivery_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_IN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CC = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Unit_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Net_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirstSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SerialNumbers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvoiceTo_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvoiceTo_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Despatched = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DetailID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OriginalQtyLeft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Notified = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SO_Reference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Contact_Email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDespatchItems)).BeginInit();
            this.panel4.SuspendLayout();
            this.pnlPleaseWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvDespatchItems);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.pnlPleaseWait);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 33);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(1188, 448);
            this.panel1.TabIndex = 0;
            // 
            // dgvDespatchItems
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDespatchItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDespatchItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDespatchItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OrderNo,
            this.ItemNo,
            this.OrderQTY,
            this.DespatchQty,
            this.QtyLeft,
            this.Customer,
            this.ProductCode,
            this.IssueLevel,
            this.ProductDescription,
            this.PRO_Delivery_Date,
            this.PO_No,
            this.PO_IN,
            this.CC,
            this.Unit_Value,
            this.Net_Value,
            this.FirstSerial,
            this.LastSerial,
            this.SerialNumbers,
            this.InvoiceTo_ID,
            this.InvoiceTo_Type,
            this.Despatched,
            this.DetailID,
            this.OriginalQtyLeft,
            this.Notified,
            this.SO_Reference,
            this.Contact_Email,
            this.PN,
            this.MD});
            this.dgvDespatchItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDespatchItems.Location = new System.Drawing.Point(10, 10);
            this.dgvDespatchItems.Name = "dgvDespatchItems";
            this.dgvDespatchItems.RowHeadersWidth = 26;
            this.dgvDespatchItems.Size = new System.Drawing.Size(1168, 398);
            this.dgvDespatchItems.TabIndex = 0;
            this.dgvDespatchItems.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDespatchItems_CellContentClick);
            this.dgvDespatchItems.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDespatchItems_CellDoubleClick);
            this.dgvDespatchItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDespatchItems_CellEndEdit);
            this.dgvDespatchItems.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvDespatchItems_UserDeletedRow);
            this.dgvDespatchItems.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvDespatchItems_Paint);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblKey1);
            this.panel4.Controls.Add(this.txtNetTotal);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(10, 408);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1168, 30);
            this.panel4.TabIndex = 2;
            // 
            // lblKey1
            // 
            this.lblKey1.AutoSize = true;
            this.lblKey1.Location = new System.Drawing.Point(3, 9);
            this.lblKey1.Name = "lblKey1";
            this.lblKey1.Size = new System.Drawing.Size(172, 13);
            this.lblKey1.TabIndex = 1;
            this.lblKey1.Text = "* Order Contains Multiple Deliveries";
            // 
            // txtNetTotal
            // 
            this.txtNetTotal.Location = new System.Drawing.Point(1065, 6);
            this.txtNetTotal.Name = "txtNetTotal";
            this.txtNetTotal.Size = new System.Drawing.Size(100, 20);
            this.txtNetTotal.TabIndex = 0;
            this.txtNetTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlPleaseWait
            // 
            this.pnlPleaseWait.Controls.Add(this.label1);
            this.pnlPleaseWait.Controls.Add(this.pictureBox1);
            this.pnlPleaseWait.Location = new System.Drawing.Point(361, 121);
            this.pnlPleaseWait.Name = "pnlPleaseWait";
            this.pnlPleaseWait.Size = new System.Drawing.Size(272, 185);
            this.pnlPleaseWait.TabIndex = 1;
            this.pnlPleaseWait.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(107, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please Wait";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = global::NORNEREN.Properties.Resources.Wait;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(272, 185);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAutoFillDespatchQtys);
            this.panel2.Controls.Add(this.btnDespatchItems);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 481);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10);
            this.panel2.Size = new System.Drawing.Size(1188, 44);
            this.panel2.TabIndex = 1;
            // 
            // btnAutoFillDespatchQtys
            // 
            this.btnAutoFillDespatchQtys.Location = new System.Drawing.Point(10, 11);
            this.btnAutoFillDespatchQtys.Name = "btnAutoFillDespatchQtys";
            this.btnAutoFillDespatchQtys.Size = new System.Drawing.Size(212, 23);
            this.btnAutoFillDespatchQtys.TabIndex = 1;
            this.btnAutoFillDespatchQtys.Text = "AutoFill Despatch Qty\'s To Qty Left";
            this.btnAutoFillDespatchQtys.UseVisualStyleBackColor = true;
            this.btnAutoFillDespatchQtys.Click += new System.EventHandler(this.btnAutoFillDespatchQtys_Click);
            // 
            // btnDespatchItems
            // 
            this.btnDespatchItems.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDespatchItems.Location = new System.Drawing.Point(1059, 10);
            this.btnDespatchItems.Name = "btnDespatchItems";
            this.btnDespatchItems.Size = new System.Drawing.Size(119, 24);
            this.btnDespatchItems.TabIndex = 0;
            this.btnDespatchItems.Text = "Despatch Items";
            this.btnDespatchItems.UseVisualStyleBackColor = true;
            this.btnDespatchItems.Click += new System.EventHandler(this.btnDespatchItems_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dtpInvoicingDate);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1188, 33);
            this.panel3.TabIndex = 2;
            // 
            // dtpInvoicingDate
            // 
            this.dtpInvoicingDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpInvoicingDate.Location = new System.Drawing.Point(91, 10);
            this.dtpInvoicingDate.Name = "dtpInvoicingDate";
            this.dtpInvoicingDate.Size = new System.Drawing.Size(99, 20);
            this.dtpInvoicingDate.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Invoicing Date";
            // 
            // OrderNo
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Blue;
            this.OrderNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.OrderNo.HeaderText = "Order No (SO ID)";
            this.OrderNo.Name = "OrderNo";
            this.OrderNo.Width = 80;
            // 
            // ItemNo
            // 
            this.ItemNo.HeaderText = "Item No";
            this.ItemNo.Name = "ItemNo";
            this.ItemNo.Width = 40;
            // 
            // OrderQTY
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.OrderQTY.DefaultCellStyle = dataGridViewCellStyle3;
            this.OrderQTY.HeaderText = "Order Qty";
            this.OrderQTY.Name = "OrderQTY";
            this.OrderQTY.ReadOnly = true;
            this.OrderQTY.Width = 40;
            // 
            // DespatchQty
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.DespatchQty.DefaultCellStyle = dataGridViewCellStyle4;
            this.DespatchQty.HeaderText = "Desp. Qty";
            this.DespatchQty.Name = "DespatchQty";
            this.DespatchQty.Width = 40;
            // 
            // QtyLeft
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.QtyLeft.DefaultCellStyle = dataGridViewCellStyle5;
            this.QtyLeft.HeaderText = "Qty Left";
            this.QtyLeft.Name = "QtyLeft";
            this.QtyLeft.ReadOnly = true;
            this.QtyLeft.Width = 40;
            // 
            // Customer
            // 
            this.Customer.HeaderText = "Customer";
            this.Customer.Name = "Customer";
            this.Customer.ReadOnly = true;
            // 
            // ProductCode
            // 
            this.ProductCode.HeaderText = "Product Code";
            this.ProductCode.Name = "ProductCode";
            this.ProductCode.ReadOnly = true;
            // 
            // IssueLevel
            // 
            this.IssueLevel.HeaderText = "I/L";
            this.IssueLevel.Name = "IssueLevel";
            this.IssueLevel.ReadOnly = true;
            this.IssueLevel.Width = 40;
            // 
            // ProductDescription
            // 
            this.ProductDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ProductDescription.HeaderText = "Product Description";
            this.ProductDescription.Name = "ProductDescription";
            this.ProductDescription.ReadOnly = true;
            // 
            // PRO_Delivery_Date
            // 
            this.PRO_Delivery_Date.DataPropertyName = "PRO_Delivery_Date";
            dataGridViewCellStyle6.Format = "d";
            this.PRO_Delivery_Date.DefaultCellStyle = dataGridViewCellStyle6;
            this.PRO_Delivery_Date.HeaderText = "PRO Delivery Date";
            this.PRO_Delivery_Date.Name = "PRO_Delivery_Date";
            this.PRO_Delivery_Date.ReadOnly = true;
            this.PRO_Delivery_Date.Width = 90;
            // 
            // PO_No
            // 
            this.PO_No.HeaderText = "PO No";
            this.PO_No.Name = "PO_No";
            this.PO_No.ReadOnly = true;
            // 
            // PO_IN
            // 
            this.PO_IN.HeaderText = "PO IN";
            this.PO_IN.Name = "PO_IN";
            this.PO_IN.ReadOnly = true;
            this.PO_IN.Width = 40;
            // 
            // CC
            // 
            this.CC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.CC.HeaderText = "CC";
            this.CC.Name = "CC";
            this.CC.ReadOnly = true;
            this.CC.Width = 27;
            // 
            // Unit_Value
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.Unit_Value.DefaultCellStyle = dataGridViewCellStyle7;
            this.Unit_Value.HeaderText = "Unit (£)";
            this.Unit_Value.Name = "Unit_Value";
            this.Unit_Value.ReadOnly = true;
            // 
            // Net_Value
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            this.Net_Value.DefaultCellStyle = dataGridViewCellStyle8;
            this.Net_Value.HeaderText = "Net (£)";
            this.Net_Value.Name = "Net_Value";
            this.Net_Value.ReadOnly = true;
            // 
            // FirstSerial
            // 
            this.FirstSerial.HeaderText = "First Serial";
            this.FirstSerial.Name = "FirstSerial";
            this.FirstSerial.ReadOnly = true;
            this.FirstSerial.Visible = false;
            // 
            // LastSerial
            // 
            this.LastSerial.HeaderText = "Last Serial";
            this.LastSerial.Name = "LastSerial";
            this.LastSerial.ReadOnly = true;
            this.LastSerial.Visible = false;
            // 
            // SerialNumbers
            // 
            this.SerialNumbers.HeaderText = "Serial Numbers";
            this.SerialNumbers.Name = "SerialNumbers";
            this.SerialNumbers.ReadOnly = true;
            this.SerialNumbers.Visible = false;
            this.SerialNumbers.Width = 200;
            // 
            // InvoiceTo_ID
            // 
            this.InvoiceTo_ID.HeaderText = "InvoiceTo_ID";
            this.InvoiceTo_ID.Name = "InvoiceTo_ID";
            this.InvoiceTo_ID.ReadOnly = true;
            this.InvoiceTo_ID.Visible = false;
            // 
            // InvoiceTo_Type
            // 
            this.InvoiceTo_Type.HeaderText = "InvoiceTo_Type";
            this.InvoiceTo_Type.Name = "InvoiceTo_Type";
            this.InvoiceTo_Type.ReadOnly = true;
            this.InvoiceTo_Type.Visible = false;
            // 
            // Despatched
            // 
            this.Despatched.HeaderText = "Despatched";
            this.Despatched.Name = "Despatched";
            this.Despatched.ReadOnly = true;
            this.Despatched.Visible = false;
            // 
            // DetailID
            // 
            this.DetailID.HeaderText = "DetailID";
            this.DetailID.Name = "DetailID";
            this.DetailID.ReadOnly = true;
            this.DetailID.Visible = false;
            // 
            // OriginalQtyLeft
            // 
            this.OriginalQtyLeft.HeaderText = "OriginalDespatchQty";
            this.OriginalQtyLeft.Name = "OriginalQtyLeft";
            this.OriginalQtyLeft.ReadOnly = true;
            this.OriginalQtyLeft.Visible = false;
            // 
            // Notified
            // 
            this.Notified.HeaderText = "Notified";
            this.Notified.Name = "Notified";
            this.Notified.ReadOnly = true;
            this.Notified.Visible = false;
            // 
            // SO_Reference
            // 
            this.SO_Reference.HeaderText = "SO_Reference";
            this.SO_Reference.Name = "SO_Reference";
            this.SO_Reference.ReadOnly = true;
            this.SO_Reference.Visible = false;
            // 
            // Contact_Email
            // 
            this.Contact_Email.HeaderText = "Contact_Email";
            this.Contact_Email.Name = "Contact_Email";
            this.Contact_Email.ReadOnly = true;
            this.Contact_Email.Visible = false;
            // 
            // PN
            // 
            this.PN.HeaderText = "PN";
            this.PN.Name = "PN";
            this.PN.ReadOnly = true;
            this.PN.Visible = false;
            // 
            // MD
            // 
            this.MD.HeaderText = "MD";
            this.MD.Name = "MD";
            this.MD.ReadOnly = true;
            this.MD.Visible = false;
            this.MD.Width = 30;
            // 
            // frmDespatchItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1188, 525);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Location = new System.Drawing.Point(10, 10);
            this.Name = "frmDespatchItems";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Invoicing - Despatch Items";
            this.Load += new System.EventHandler(this.frmDespatchItems_Load);
            this.Shown += new System.EventHandler(this.frmDespatchItems_Shown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDespatchItems)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlPleaseWait.ResumeLayout(false);
            this.pnlPleaseWait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgvDespatchItems;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnDespatchItems;
        private System.Windows.Forms.Panel pnlPleaseWait;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button btnAutoFillDespatchQtys;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox txtNetTotal;
        private System.Windows.Forms.Label lblKey1;
        public NORNEREN.DALSATOR.AutoDateTimePicker dtpInvoicingDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderQTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn DespatchQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn QtyLeft;
        private System.Windows.Forms.DataGridViewTextBoxColumn Customer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn IssueLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn PRO_Delivery_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_IN;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CC;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Net_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirstSerial;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastSerial;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerialNumbers;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvoiceTo_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvoiceTo_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Despatched;
        private System.Windows.Forms.DataGridViewTextBoxColumn DetailID;
        private System.Windows.Forms.DataGridViewTextBoxColumn OriginalQtyLeft;
        private System.Windows.Forms.DataGridViewTextBoxColumn Notified;
        private System.Windows.Forms.DataGridViewTextBoxColumn SO_Reference;
        private System.Windows.Forms.DataGridViewTextBoxColumn Contact_Email;
        private System.Windows.Forms.DataGridViewTextBoxColumn PN;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MD;
    }
}
