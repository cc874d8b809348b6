namespace NORNEREN.frmSelling
{
    partial class frmSalesOrderList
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
            this.gbFilterByStatus = new System.Windows.Forms.GroupBox();
            this.rbNotCancelled = new System.Windows.Forms.RadioButton();
            this.rbHideDespatched = new System.Windows.Forms.RadioButton();
            this.rbOnHold = new System.Windows.Forms.RadioButton();
            this.rbNowDesp = new System.Windows.Forms.RadioButton();
            this.rbPartDesp = new System.Windows.Forms.RadioButton();
            this.rbRoutingComplete = new System.Windows.Forms.RadioButton();
            this.rbCancelled = new System.Windows.Forms.RadioButton();
            this.rbDespatched = new System.Windows.Forms.RadioButton();
            this.rbFilterAllStatuses = new System.Windows.Forms.RadioButton();
            this.rbReadyToDespatch = new System.Windows.Forms.RadioButton();
            this.rbInproduction = new System.Windows.Forms.RadioButton();
            this.rbPending = new System.Windows.Forms.RadioButton();
            this.rbMasterRouting = new System.Windows.Forms.RadioButton();
            this.rbRoutingStarted = new System.Windows.Forms.RadioButton();
            this.rbNotStarted = new System.Windows.Forms.RadioButton();
            this.btnSelectCustomer = new System.Windows.Forms.Button();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.gbFilterByCustomer = new System.Windows.Forms.GroupBox();
            this.cmbCCP = new System.Windows.Forms.ComboBox();
            this.btnClearCustomer = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnSelectEstimator = new System.Windows.Forms.Button();
            this.txtEstimator = new System.Windows.Forms.TextBox();
            this.gbFilterByEstimator = new System.Windows.Forms.GroupBox();
            this.pnlFilters = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbNotTransmitted = new System.Windows.Forms.RadioButton();
            this.rbTransmitted = new System.Windows.Forms.RadioButton();
            this.rbAllTransmitted = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbNotAuthorised = new System.Windows.Forms.RadioButton();
            this.rbAuthorised = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.changeProductCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeOrderQtyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changePriceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setPRiceToTBAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cancelOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reinstateOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderOnHoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderOffHoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.requiresCOfCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invoiceCOfCDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.viewChangeHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyProductDetailsToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SO_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.SO_Date = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PO_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Reference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InvoiceTo_Type = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InvoiceTo_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InvoiceTo_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Currency = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Conversion_Rate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsItemNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsProductCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsIssueLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsFiles = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsBaseOrigin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsBasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsNetValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsVATCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsVATAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsGrossValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsExternalReference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsFreeIssueMaterial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.itemsHide = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsNominalID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsNominalDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsInternalNotes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsExternalNotes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsSectionHeader = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsQANotes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsItemID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Status = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsRequiredDeliveries = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.itemsPOItemNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemsTBA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PRO_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SOAs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ShowInvoices = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.gbFilterByStatus.SuspendLayout();
            this.gbFilterByCustomer.SuspendLayout();
            this.gbFilterByEstimator.SuspendLayout();
            this.pnlFilters.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFilterByStatus
            // 
            this.gbFilterByStatus.Controls.Add(this.rbHideDespatched);
            this.gbFilterByStatus.Controls.Add(this.rbOnHold);
            this.gbFilterByStatus.Controls.Add(this.rbNowDesp);
            this.gbFilterByStatus.Controls.Add(this.rbPartDesp);
            this.gbFilterByStatus.Controls.Add(this.rbRoutingComplete);
            this.gbFilterByStatus.Controls.Add(this.rbDespatched);
            this.gbFilterByStatus.Controls.Add(this.rbFilterAllStatuses);
            this.gbFilterByStatus.Controls.Add(this.rbReadyToDespatch);
            this.gbFilterByStatus.Controls.Add(this.rbInproduction);
            this.gbFilterByStatus.Controls.Add(this.rbPending);
            this.gbFilterByStatus.Controls.Add(this.rbMasterRouting);
            this.gbFilterByStatus.Controls.Add(this.rbRoutingStarted);
            this.gbFilterByStatus.Controls.Add(this.rbNotStarted);
            this.gbFilterByStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbFilterByStatus.Location = new System.Drawing.Point(0, 0);
            this.gbFilterByStatus.Name = "gbFilterByStatus";
            this.gbFilterByStatus.Size = new System.Drawing.Size(422, 147);
            this.gbFilterByStatus.TabIndex = 0;
            this.gbFilterByStatus.TabStop = false;
            this.gbFilterByStatus.Text = "Filter by Status";
            // 
            // rbNotCancelled
            // 
            this.rbNotCancelled.Checked = true;
            this.rbNotCancelled.Location = new System.Drawing.Point(15, 46);
            this.rbNotCancelled.Name = "rbNotCancelled";
            this.rbNotCancelled.Size = new System.Drawing.Size(115, 17);
            this.rbNotCancelled.TabIndex = 14;
            this.rbNotCancelled.TabStop = true;
            this.rbNotCancelled.Text = "Not Cancelled";
            this.rbNotCancelled.UseVisualStyleBackColor = true;
            // 
            // rbHideDespatched
            // 
            this.rbHideDespatched.Checked = true;
            this.rbHideDespatched.Location = new System.Drawing.Point(302, 67);
            this.rbHideDespatched.Name = "rbHideDespatched";
            this.rbHideDespatched.Size = new System.Drawing.Size(120, 17);
            this.rbHideDespatched.TabIndex = 13;
            this.rbHideDespatched.TabStop = true;
            this.rbHideDespatched.Text = "Hide Despatched";
            this.rbHideDespatched.UseVisualStyleBackColor = true;
            // 
            // rbOnHold
            // 
            this.rbOnHold.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.rbOnHold.Location = new System.Drawing.Point(301, 24);
            this.rbOnHold.Name = "rbOnHold";
            this.rbOnHold.Size = new System.Drawing.Size(96, 17);
            this.rbOnHold.TabIndex = 12;
            this.rbOnHold.Text = "On Hold";
            this.rbOnHold.UseVisualStyleBackColor = false;
            this.rbOnHold.CheckedChanged += new System.EventHandler(this.rbOnHold_CheckedChanged);
            // 
            // rbNowDesp
            // 
            this.rbNowDesp.BackColor = System.Drawing.Color.DeepPink;
            this.rbNowDesp.Location = new System.Drawing.Point(156, 110);
            this.rbNowDesp.Name = "rbNowDesp";
            this.rbNowDesp.Size = new System.Drawing.Size(128, 17);
            this.rbNowDesp.TabIndex = 11;
            this.rbNowDesp.Text = "Despatched";
            this.rbNowDesp.UseVisualStyleBackColor = false;
            // 
            // rbPartDesp
            // 
            this.rbPartDesp.BackColor = System.Drawing.Color.LightSkyBlue;
            this.rbPartDesp.Location = new System.Drawing.Point(156, 88);
            this.rbPartDesp.Name = "rbPartDesp";
            this.rbPartDesp.Size = new System.Drawing.Size(128, 17);
            this.rbPartDesp.TabIndex = 10;
            this.rbPartDesp.Text = "Part Despatched";
            this.rbPartDesp.UseVisualStyleBackColor = false;
            // 
            // rbRoutingComplete
            // 
            this.rbRoutingComplete.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.rbRoutingComplete.Location = new System.Drawing.Point(13, 88);
            this.rbRoutingComplete.Name = "rbRoutingComplete";
            this.rbRoutingComplete.Size = new System.Drawing.Size(128, 17);
            this.rbRoutingComplete.TabIndex = 6;
            this.rbRoutingComplete.Text = "Routing Complete";
            this.rbRoutingComplete.UseVisualStyleBackColor = false;
            // 
            // rbCancelled
            // 
            this.rbCancelled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCancelled.Location = new System.Drawing.Point(15, 24);
            this.rbCancelled.Name = "rbCancelled";
            this.rbCancelled.Size = new System.Drawing.Size(96, 17);
            this.rbCancelled.TabIndex = 9;
            this.rbCancelled.Text = "Cancelled";
            this.rbCancelled.UseVisualStyleBackColor = true;
            // 
            // rbDespatched
            // 
            this.rbDespatched.BackColor = System.Drawing.Color.HotPink;
            this.rbDespatched.Location = new System.Drawing.Point(156, 67);
            this.rbDespatched.Name = "rbDespatched";
            this.rbDespatched.Size = new System.Drawing.Size(128, 17);
            this.rbDespatched.TabIndex = 8;
            this.rbDespatched.Text = "Despatched";
            this.rbDespatched.UseVisualStyleBackColor = false;
            // 
            // rbFilterAllStatuses
            // 
            this.rbFilterAllStatuses.Location = new System.Drawing.Point(301, 45);
            this.rbFilterAllStatuses.Name = "rbFilterAllStatuses";
            this.rbFilterAllStatuses.Size = new System.Drawing.Size(96, 17);
            this.rbFilterAllStatuses.TabIndex = 7;
            this.rbFilterAllStatuses.Text = "All (Clear Filter)";
            this.rbFilterAllStatuses.UseVisualStyleBackColor = true;
            // 
            // rbReadyToDespatch
            // 
            this.rbReadyToDespatch.BackColor = System.Drawing.Color.LightGreen;
            this.rbReadyToDespatch.Location = new System.Drawing.Point(156, 45);
            this.rbReadyToDespatch.Name = "rbReadyToDespatch";
            this.rbReadyToDespatch.Size = new System.Drawing.Size(128, 17);
            this.rbReadyToDespatch.TabIndex = 5;
            this.rbReadyToDespatch.Text = "Ready To Despatch";
            this.rbReadyToDespatch.UseVisualStyleBackColor = false;
            // 
            // rbInproduction
            // 
            this.rbInproduction.BackColor = System.Drawing.Color.Gainsboro;
            this.rbInproduction.Location = new System.Drawing.Point(156, 24);
            this.rbInproduction.Name = "rbInproduction";
            this.rbInproduction.Size = new System.Drawing.Size(128, 17);
            this.rbInproduction.TabIndex = 4;
            this.rbInproduction.Text = "In-Production";
            this.rbInproduction.UseVisualStyleBackColor = false;
            // 
            // rbPending
            // 
            this.rbPending.BackColor = System.Drawing.Color.Pink;
            this.rbPending.Location = new System.Drawing.Point(13, 110);
            this.rbPending.Name = "rbPending";
            this.rbPending.Size = new System.Drawing.Size(128, 17);
            this.rbPending.TabIndex = 3;
            this.rbPending.Text = "Pending";
            this.rbPending.UseVisualStyleBackColor = false;
            // 
            // rbMasterRouting
            // 
            this.rbMasterRouting.BackColor = System.Drawing.Color.MediumOrchid;
            this.rbMasterRouting.Location = new System.Drawing.Point(13, 67);
            this.rbMasterRouting.Name = "rbMasterRouting";
            this.rbMasterRouting.Size = new System.Drawing.Size(128, 17);
            this.rbMasterRouting.TabIndex = 2;
            this.rbMasterRouting.Text = "Master Routing";
            this.rbMasterRouting.UseVisualStyleBackColor = false;
            // 
            // rbRoutingStarted
            // 
            this.rbRoutingStarted.BackColor = System.Drawing.Color.DarkTurquoise;
            this.rbRoutingStarted.Location = new System.Drawing.Point(13, 45);
            this.rbRoutingStarted.Name = "rbRoutingStarted";
            this.rbRoutingStarted.Size = new System.Drawing.Size(128, 17);
            this.rbRoutingStarted.TabIndex = 1;
            this.rbRoutingStarted.Text = "Routing Started";
            this.rbRoutingStarted.UseVisualStyleBackColor = false;
            // 
            // rbNotStarted
            // 
            this.rbNotStarted.BackColor = System.Drawing.Color.White;
            this.rbNotStarted.Location = new System.Drawing.Point(13, 24);
            this.rbNotStarted.Name = "rbNotStarted";
            this.rbNotStarted.Size = new System.Drawing.Size(128, 17);
            this.rbNotStarted.TabIndex = 0;
            this.rbNotStarted.Text = "Not Started";
            this.rbNotStarted.UseVisualStyleBackColor = false;
            // 
            // btnSelectCustomer
            // 
            this.btnSelectCustomer.Location = new System.Drawing.Point(344, 16);
            this.btnSelectCustomer.Name = "btnSelectCustomer";
            this.btnSelectCustomer.Size = new System.Drawing.Size(30, 23);
            this.btnSelectCustomer.TabIndex = 1;
            this.btnSelectCustomer.Text = "...";
            this.btnSelectCustomer.UseVisualStyleBackColor = true;
            this.btnSelectCustomer.Click += new System.EventHandler(this.btnSelectCustomer_Click);
            // 
            // txtCustomer
            // 
            this.txtCustomer.Location = new System.Drawing.Point(93, 18);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.ReadOnly = true;
            this.txtCustomer.Size = new System.Drawing.Size(245, 20);
            this.txtCustomer.TabIndex = 0;
            // 
            // gbFilterByCustomer
            // 
            this.gbFilterByCustomer.Controls.Add(this.cmbCCP);
            this.gbFilterByCustomer.Controls.Add(this.btnClearCustomer);
            this.gbFilterByCustomer.Controls.Add(this.btnSelectCustomer);
            this.gbFilterByCustomer.Controls.Add(this.txtCustomer);
            this.gbFilterByCustomer.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFilterByCustomer.Location = new System.Drawing.Point(0, 0);
            this.gbFilterByCustomer.Name = "gbFilterByCustomer";
            this.gbFilterByCustomer.Size = new System.Drawing.Size(419, 62);
            this.gbFilterByCustomer.TabIndex = 2;
            this.gbFilterByCustomer.TabStop = false;
            this.gbFilterByCustomer.Text = "Filter by Customer";
            // 
            // cmbCCP
            // 
            this.cmbCCP.FormattingEnabled = true;
            this.cmbCCP.Items.AddRange(new object[] {
            "Company",
            "Contact",
            "Personnel"});
            this.cmbCCP.Location = new System.Drawing.Point(6, 18);
            this.cmbCCP.Name = "cmbCCP";
            this.cmbCCP.Size = new System.Drawing.Size(83, 21);
            this.cmbCCP.TabIndex = 3;
            this.cmbCCP.Text = "Company";
            // 
            // btnClearCustomer
            // 
            this.btnClearCustomer.Image = global::NORNEREN.Properties.Resources.cross;
            this.btnClearCustomer.Location = new System.Drawing.Point(380, 16);
            this.btnClearCustomer.Name = "btnClearCustomer";
            this.btnClearCustomer.Size = new System.Drawing.Size(29, 23);
            this.btnClearCustomer.TabIndex = 2;
            this.btnClearCustomer.UseVisualStyleBackColor = true;
            this.btnClearCustomer.Click += new System.EventHandler(this.btnClearCustomer_Click);
            // 
            // button1
            // 
            this.button1.Image = global::NORNEREN.Properties.Resources.cross;
            this.button1.Location = new System.Drawing.Point(293, 22);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(29, 23);
            this.button1.TabIndex = 3;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSelectEstimator
            // 
            this.btnSelectEstimator.Location = new System.Drawing.Point(257, 22);
            this.btnSelectEstimator.Name = "btnSelectEstimator";
            this.btnSelectEstimator.Size = new System.Drawing.Size(30, 23);
            this.btnSelectEstimator.TabIndex = 1;
            this.btnSelectEstimator.Text = "...";
            this.btnSelectEstimator.UseVisualStyleBackColor = true;
            this.btnSelectEstimator.Click += new System.EventHandler(this.btnSelectEstimator_Click);
            // 
            // txtEstimator
            // 
            this.txtEstimator.Location = new System.Drawing.Point(6, 24);
            this.txtEstimator.Name = "txtEstimator";
            this.txtEstimator.Size = new System.Drawing.Size(245, 20);
            this.txtEstimator.TabIndex = 0;
            // 
            // gbFilterByEstimator
            // 
            this.gbFilterByEstimator.Controls.Add(this.button1);
            this.gbFilterByEstimator.Controls.Add(this.btnSelectEstimator);
            this.gbFilterByEstimator.Controls.Add(this.txtEstimator);
            this.gbFilterByEstimator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbFilterByEstimator.Location = new System.Drawing.Point(0, 88);
            this.gbFilterByEstimator.Name = "gbFilterByEstimator";
            this.gbFilterByEstimator.Size = new System.Drawing.Size(419, 59);
            this.gbFilterByEstimator.TabIndex = 3;
            this.gbFilterByEstimator.TabStop = false;
            this.gbFilterByEstimator.Text = "Filter by Our Contact";
            // 
            // pnlFilters
            // 
            this.pnlFilters.Controls.Add(this.gbFilterByEstimator);
            this.pnlFilters.Controls.Add(this.gbFilterByCustomer);
            this.pnlFilters.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFilters.Location = new System.Drawing.Point(872, 0);
            this.pnlFilters.Name = "pnlFilters";
            this.pnlFilters.Size = new System.Drawing.Size(419, 147);
            this.pnlFilters.TabIndex = 4;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlFilters);
            this.pnlBottom.Controls.Add(this.groupBox2);
            this.pnlBottom.Controls.Add(this.groupBox1);
            this.pnlBottom.Controls.Add(this.button2);
            this.pnlBottom.Controls.Add(this.groupBox3);
            this.pnlBottom.Controls.Add(this.gbFilterByStatus);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 494);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1589, 147);
            this.pnlBottom.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbNotTransmitted);
            this.groupBox2.Controls.Add(this.rbTransmitted);
            this.groupBox2.Controls.Add(this.rbAllTransmitted);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Location = new System.Drawing.Point(722, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(150, 147);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "By Acknowledgement";
            // 
            // rbNotTransmitted
            // 
            this.rbNotTransmitted.Location = new System.Drawing.Point(15, 45);
            this.rbNotTransmitted.Name = "rbNotTransmitted";
            this.rbNotTransmitted.Size = new System.Drawing.Size(128, 17);
            this.rbNotTransmitted.TabIndex = 9;
            this.rbNotTransmitted.Text = "Not Transmitted";
            this.rbNotTransmitted.UseVisualStyleBackColor = true;
            // 
            // rbTransmitted
            // 
            this.rbTransmitted.Location = new System.Drawing.Point(15, 24);
            this.rbTransmitted.Name = "rbTransmitted";
            this.rbTransmitted.Size = new System.Drawing.Size(128, 17);
            this.rbTransmitted.TabIndex = 8;
            this.rbTransmitted.Text = "Transmitted";
            this.rbTransmitted.UseVisualStyleBackColor = false;
            // 
            // rbAllTransmitted
            // 
            this.rbAllTransmitted.Checked = true;
            this.rbAllTransmitted.Location = new System.Drawing.Point(15, 67);
            this.rbAllTransmitted.Name = "rbAllTransmitted";
            this.rbAllTransmitted.Size = new System.Drawing.Size(128, 17);
            this.rbAllTransmitted.TabIndex = 7;
            this.rbAllTransmitted.TabStop = true;
            this.rbAllTransmitted.Text = "All (Clear Filter)";
            this.rbAllTransmitted.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbNotAuthorised);
            this.groupBox1.Controls.Add(this.rbAuthorised);
            this.groupBox1.Controls.Add(this.rbAll);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(572, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(150, 147);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filter by Authorised";
            // 
            // rbNotAuthorised
            // 
            this.rbNotAuthorised.Location = new System.Drawing.Point(15, 45);
            this.rbNotAuthorised.Name = "rbNotAuthorised";
            this.rbNotAuthorised.Size = new System.Drawing.Size(128, 17);
            this.rbNotAuthorised.TabIndex = 9;
            this.rbNotAuthorised.Text = "Not Authorised";
            this.rbNotAuthorised.UseVisualStyleBackColor = true;
            // 
            // rbAuthorised
            // 
            this.rbAuthorised.Location = new System.Drawing.Point(15, 24);
            this.rbAuthorised.Name = "rbAuthorised";
            this.rbAuthorised.Size = new System.Drawing.Size(128, 17);
            this.rbAuthorised.TabIndex = 8;
            this.rbAuthorised.Text = "Authorised";
            this.rbAuthorised.UseVisualStyleBackColor = false;
            // 
            // rbAll
            // 
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(15, 67);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(128, 17);
            this.rbAll.TabIndex = 7;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "All (Clear Filter)";
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Image = global::NORNEREN.Properties.Resources.refresh_icon2;
            this.button2.Location = new System.Drawing.Point(1297, 6);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 137);
            this.button2.TabIndex = 9;
            this.button2.Text = "Refresh";
            this.button2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(663, 273);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(265, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "Loading Records, Please Wait...";
            this.label1.Visible = false;
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Enabled = false;
            this.gridControl1.Location = new System.Drawing.Point(0, 55);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemButtonEdit2});
            this.gridControl1.Size = new System.Drawing.Size(1589, 439);
            this.gridControl1.TabIndex = 18;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeProductCodeToolStripMenuItem,
            this.changeOrderQtyToolStripMenuItem,
            this.changePriceToolStripMenuItem,
            this.setPRiceToTBAToolStripMenuItem,
            this.toolStripSeparator1,
            this.cancelOrderToolStripMenuItem,
            this.reinstateOrderToolStripMenuItem,
            this.orderOnHoldToolStripMenuItem,
            this.orderOffHoldToolStripMenuItem,
            this.toolStripSeparator2,
            this.requiresCOfCToolStripMenuItem,
            this.invoiceCOfCDetailsToolStripMenuItem,
            this.toolStripSeparator3,
            this.viewChangeHistoryToolStripMenuItem,
            this.copyProductDetailsToClipboardToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(297, 336);
            // 
            // changeProductCodeToolStripMenuItem
            // 
            this.changeProductCodeToolStripMenuItem.Name = "changeProductCodeToolStripMenuItem";
            this.changeProductCodeToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.changeProductCodeToolStripMenuItem.Text = "Change Product Code / Issue Level";
            this.changeProductCodeToolStripMenuItem.Click += new System.EventHandler(this.changeProductCodeToolStripMenuItem_Click);
            // 
            // changeOrderQtyToolStripMenuItem
            // 
            this.changeOrderQtyToolStripMenuItem.Name = "changeOrderQtyToolStripMenuItem";
            this.changeOrderQtyToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.changeOrderQtyToolStripMenuItem.Text = "Change Order Qty";
            this.changeOrderQtyToolStripMenuItem.Click += new System.EventHandler(this.changeOrderQtyToolStripMenuItem_Click);
            // 
            // changePriceToolStripMenuItem
            // 
            this.changePriceToolStripMenuItem.Name = "changePriceToolStripMenuItem";
            this.changePriceToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.changePriceToolStripMenuItem.Text = "Change Price";
            this.changePriceToolStripMenuItem.Click += new System.EventHandler(this.changePriceToolStripMenuItem_Click);
            // 
            // setPRiceToTBAToolStripMenuItem
            // 
            this.setPRiceToTBAToolStripMenuItem.Enabled = false;
            this.setPRiceToTBAToolStripMenuItem.Name = "setPRiceToTBAToolStripMenuItem";
            this.setPRiceToTBAToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.setPRiceToTBAToolStripMenuItem.Text = "Set Price To TBA";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(293, 6);
            // 
            // cancelOrderToolStripMenuItem
            // 
            this.cancelOrderToolStripMenuItem.Enabled = false;
            this.cancelOrderToolStripMenuItem.Name = "cancelOrderToolStripMenuItem";
            this.cancelOrderToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.cancelOrderToolStripMenuItem.Text = "Cancel Order";
            this.cancelOrderToolStripMenuItem.Click += new System.EventHandler(this.cancelOrderToolStripMenuItem_Click);
            // 
            // reinstateOrderToolStripMenuItem
            // 
            this.reinstateOrderToolStripMenuItem.Enabled = false;
            this.reinstateOrderToolStripMenuItem.Name = "reinstateOrderToolStripMenuItem";
            this.reinstateOrderToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.reinstateOrderToolStripMenuItem.Text = "Reinstate Order";
            this.reinstateOrderToolStripMenuItem.Click += new System.EventHandler(this.reinstateOrderToolStripMenuItem_Click);
            // 
            // orderOnHoldToolStripMenuItem
            // 
            this.orderOnHoldToolStripMenuItem.Enabled = false;
            this.orderOnHoldToolStripMenuItem.Name = "orderOnHoldToolStripMenuItem";
            this.orderOnHoldToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.orderOnHoldToolStripMenuItem.Text = "Order On Hold";
            this.orderOnHoldToolStripMenuItem.Click += new System.EventHandler(this.orderOnHoldToolStripMenuItem_Click);
            // 
            // orderOffHoldToolStripMenuItem
            // 
            this.orderOffHoldToolStripMenuItem.Enabled = false;
            this.orderOffHoldToolStripMenuItem.Name = "orderOffHoldToolStripMenuItem";
            this.orderOffHoldToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.orderOffHoldToolStripMenuItem.Text = "Order Off Hold";
            this.orderOffHoldToolStripMenuItem.Click += new System.EventHandler(this.orderOffHoldToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(293, 6);
            // 
            // requiresCOfCToolStripMenuItem
            // 
            this.requiresCOfCToolStripMenuItem.Enabled = false;
            this.requiresCOfCToolStripMenuItem.Name = "requiresCOfCToolStripMenuItem";
            this.requiresCOfCToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.requiresCOfCToolStripMenuItem.Text = "Requires C of C";
            this.requiresCOfCToolStripMenuItem.Click += new System.EventHandler(this.requiresCOfCToolStripMenuItem_Click);
            // 
            // invoiceCOfCDetailsToolStripMenuItem
            // 
            this.invoiceCOfCDetailsToolStripMenuItem.Name = "invoiceCOfCDetailsToolStripMenuItem";
            this.invoiceCOfCDetailsToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.invoiceCOfCDetailsToolStripMenuItem.Text = "Invoice C of C Details";
            this.invoiceCOfCDetailsToolStripMenuItem.Click += new System.EventHandler(this.invoiceCOfCDetailsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(293, 6);
            // 
            // viewChangeHistoryToolStripMenuItem
            // 
            this.viewChangeHistoryToolStripMenuItem.Enabled = false;
            this.viewChangeHistoryToolStripMenuItem.Name = "viewChangeHistoryToolStripMenuItem";
            this.viewChangeHistoryToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.viewChangeHistoryToolStripMenuItem.Text = "View Change History";
            this.viewChangeHistoryToolStripMenuItem.Click += new System.EventHandler(this.viewChangeHistoryToolStripMenuItem_Click);
            // 
            // copyProductDetailsToClipboardToolStripMenuItem
            // 
            this.copyProductDetailsToClipboardToolStripMenuItem.Name = "copyProductDetailsToClipboardToolStripMenuItem";
            this.copyProductDetailsToClipboardToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.copyProductDetailsToClipboardToolStripMenuItem.Text = "Copy Sales Order Line Details to Clipboard";
            this.copyProductDetailsToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyProductDetailsToClipboardToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(293, 6);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridView1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView1.ColumnPanelRowHeight = 50;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SO_ID,
            this.SO_Date,
            this.PO_No,
            this.Reference,
            this.InvoiceTo_Type,
            this.InvoiceTo_ID,
            this.InvoiceTo_Name,
            this.Currency,
            this.Conversion_Rate,
            this.itemsItemNo,
            this.itemsProductCode,
            this.itemsIssueLevel,
            this.itemsFiles,
            this.itemsDescription,
            this.itemsQty,
            this.itemsUOM,
            this.itemsBaseOrigin,
            this.itemsBasePrice,
            this.itemsDiscount,
            this.itemsUnitPrice,
            this.itemsNetValue,
            this.itemsVATCode,
            this.itemsVATAmount,
            this.itemsGrossValue,
            this.itemsExternalReference,
            this.itemsFreeIssueMaterial,
            this.itemsHide,
            this.itemsNominalID,
            this.itemsNominalDescription,
            this.itemsInternalNotes,
            this.itemsExternalNotes,
            this.itemsSectionHeader,
            this.itemsQANotes,
            this.itemsItemID,
            this.Status,
            this.itemsRequiredDeliveries,
            this.itemsPOItemNo,
            this.itemsCancelled,
            this.itemsTBA,
            this.PRO_ID,
            this.SOAs,
            this.ShowInvoices});
            this.gridView1.FooterPanelHeight = 20;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
            this.gridView1.Click += new System.EventHandler(this.gridView1_Click);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // SO_ID
            // 
            this.SO_ID.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.SO_ID.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.SO_ID.AppearanceCell.Options.UseFont = true;
            this.SO_ID.AppearanceCell.Options.UseForeColor = true;
            this.SO_ID.Caption = "SO ID";
            this.SO_ID.ColumnEdit = this.repositoryItemTextEdit1;
            this.SO_ID.FieldName = "SO_ID";
            this.SO_ID.Name = "SO_ID";
            this.SO_ID.ToolTip = "Sales Order ID (No.)";
            this.SO_ID.Visible = true;
            this.SO_ID.VisibleIndex = 0;
            this.SO_ID.Width = 56;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.Click += new System.EventHandler(this.repositoryItemTextEdit1_Click);
            this.repositoryItemTextEdit1.DoubleClick += new System.EventHandler(this.repositoryItemTextEdit1_DoubleClick);
            // 
            // SO_Date
            // 
            this.SO_Date.Caption = "Date";
            this.SO_Date.FieldName = "SO_Date";
            this.SO_Date.Name = "SO_Date";
            this.SO_Date.Visible = true;
            this.SO_Date.VisibleIndex = 3;
            // 
            // PO_No
            // 
            this.PO_No.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.PO_No.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.PO_No.AppearanceCell.Options.UseFont = true;
            this.PO_No.AppearanceCell.Options.UseForeColor = true;
            this.PO_No.Caption = "PO No";
            this.PO_No.ColumnEdit = this.repositoryItemTextEdit1;
            this.PO_No.FieldName = "PO_No";
            this.PO_No.Name = "PO_No";
            this.PO_No.ToolTip = "Customer Purchase Order No.";
            this.PO_No.Visible = true;
            this.PO_No.VisibleIndex = 5;
            this.PO_No.Width = 108;
            // 
            // Reference
            // 
            this.Reference.Caption = "Reference";
            this.Reference.FieldName = "Reference";
            this.Reference.Name = "Reference";
            this.Reference.Visible = true;
            this.Reference.VisibleIndex = 6;
            this.Reference.Width = 99;
            // 
            // InvoiceTo_Type
            // 
            this.InvoiceTo_Type.Caption = "CCP";
            this.InvoiceTo_Type.FieldName = "InvoiceTo_Type";
            this.InvoiceTo_Type.Name = "InvoiceTo_Type";
            this.InvoiceTo_Type.ToolTip = "Customer/Contact/Personnel";
            this.InvoiceTo_Type.Visible = true;
            this.InvoiceTo_Type.VisibleIndex = 7;
            // 
            // InvoiceTo_ID
            // 
            this.InvoiceTo_ID.Caption = "InvoiceTo ID";
            this.InvoiceTo_ID.FieldName = "InvoiceTo_ID";
            this.InvoiceTo_ID.Name = "InvoiceTo_ID";
            // 
            // InvoiceTo_Name
            // 
            this.InvoiceTo_Name.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.InvoiceTo_Name.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.InvoiceTo_Name.AppearanceCell.Options.UseFont = true;
            this.InvoiceTo_Name.AppearanceCell.Options.UseForeColor = true;
            this.InvoiceTo_Name.Caption = "CCP Name";
            this.InvoiceTo_Name.ColumnEdit = this.repositoryItemTextEdit1;
            this.InvoiceTo_Name.FieldName = "Company_Name";
            this.InvoiceTo_Name.Name = "InvoiceTo_Name";
            this.InvoiceTo_Name.ToolTip = "Customer/Contact/Personnel Name";
            this.InvoiceTo_Name.Visible = true;
            this.InvoiceTo_Name.VisibleIndex = 8;
            this.InvoiceTo_Name.Width = 136;
            // 
            // Currency
            // 
            this.Currency.Caption = "Currency";
            this.Currency.FieldName = "Currency";
            this.Currency.Name = "Currency";
            this.Currency.Visible = true;
            this.Currency.VisibleIndex = 9;
            this.Currency.Width = 59;
            // 
            // Conversion_Rate
            // 
            this.Conversion_Rate.Caption = "Conversion Rate";
            this.Conversion_Rate.FieldName = "Conversion_Rate";
            this.Conversion_Rate.Name = "Conversion_Rate";
            this.Conversion_Rate.Visible = true;
            this.Conversion_Rate.VisibleIndex = 10;
            this.Conversion_Rate.Width = 65;
            // 
            // itemsItemNo
            // 
            this.itemsItemNo.AppearanceCell.Options.UseTextOptions = true;
            this.itemsItemNo.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.itemsItemNo.Caption = "I/N";
            this.itemsItemNo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemsItemNo.FieldName = "Line_No";
            this.itemsItemNo.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemsItemNo.Name = "itemsItemNo";
            this.itemsItemNo.ToolTip = "Item No.";
            this.itemsItemNo.Visible = true;
            this.itemsItemNo.VisibleIndex = 1;
            this.itemsItemNo.Width = 25;
            // 
            // itemsProductCode
            // 
            this.itemsProductCode.Caption = "Product Code";
            this.itemsProductCode.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsProductCode.FieldName = "Product_Code";
            this.itemsProductCode.Name = "itemsProductCode";
            this.itemsProductCode.ToolTip = "Product Code/Drawing Number or Part No ";
            this.itemsProductCode.Visible = true;
            this.itemsProductCode.VisibleIndex = 11;
            this.itemsProductCode.Width = 100;
            // 
            // itemsIssueLevel
            // 
            this.itemsIssueLevel.Caption = "I/L";
            this.itemsIssueLevel.FieldName = "Issue_Level";
            this.itemsIssueLevel.Name = "itemsIssueLevel";
            this.itemsIssueLevel.ToolTip = "Issue Level";
            this.itemsIssueLevel.Visible = true;
            this.itemsIssueLevel.VisibleIndex = 12;
            this.itemsIssueLevel.Width = 35;
            // 
            // itemsFiles
            // 
            this.itemsFiles.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.itemsFiles.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.itemsFiles.AppearanceCell.Options.UseFont = true;
            this.itemsFiles.AppearanceCell.Options.UseForeColor = true;
            this.itemsFiles.Caption = "Files";
            this.itemsFiles.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsFiles.FieldName = "itemsFiles";
            this.itemsFiles.Name = "itemsFiles";
            this.itemsFiles.OptionsColumn.AllowEdit = false;
            this.itemsFiles.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.itemsFiles.ToolTip = "Attachments for Product Code / Issue Level";
            this.itemsFiles.Visible = true;
            this.itemsFiles.VisibleIndex = 13;
            this.itemsFiles.Width = 33;
            // 
            // itemsDescription
            // 
            this.itemsDescription.Caption = "Description";
            this.itemsDescription.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsDescription.FieldName = "Description";
            this.itemsDescription.Name = "itemsDescription";
            this.itemsDescription.Visible = true;
            this.itemsDescription.VisibleIndex = 15;
            this.itemsDescription.Width = 260;
            // 
            // itemsQty
            // 
            this.itemsQty.Caption = "Qty";
            this.itemsQty.DisplayFormat.FormatString = "N2";
            this.itemsQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemsQty.FieldName = "Qty";
            this.itemsQty.Name = "itemsQty";
            this.itemsQty.ToolTip = "Quantity";
            this.itemsQty.Visible = true;
            this.itemsQty.VisibleIndex = 14;
            this.itemsQty.Width = 38;
            // 
            // itemsUOM
            // 
            this.itemsUOM.Caption = "UOM";
            this.itemsUOM.FieldName = "UOM";
            this.itemsUOM.Name = "itemsUOM";
            this.itemsUOM.ToolTip = "Unit Of Measure";
            this.itemsUOM.Visible = true;
            this.itemsUOM.VisibleIndex = 16;
            this.itemsUOM.Width = 37;
            // 
            // itemsBaseOrigin
            // 
            this.itemsBaseOrigin.Caption = "Base (*)";
            this.itemsBaseOrigin.DisplayFormat.FormatString = "N2";
            this.itemsBaseOrigin.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemsBaseOrigin.FieldName = "itemsBaseOrigin";
            this.itemsBaseOrigin.Name = "itemsBaseOrigin";
            this.itemsBaseOrigin.ToolTip = "Base (*) = Base price in set currency";
            this.itemsBaseOrigin.Visible = true;
            this.itemsBaseOrigin.VisibleIndex = 17;
            this.itemsBaseOrigin.Width = 48;
            // 
            // itemsBasePrice
            // 
            this.itemsBasePrice.Caption = "Base (£)";
            this.itemsBasePrice.DisplayFormat.FormatString = "N2";
            this.itemsBasePrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemsBasePrice.FieldName = "Base_Price";
            this.itemsBasePrice.Name = "itemsBasePrice";
            this.itemsBasePrice.Visible = true;
            this.itemsBasePrice.VisibleIndex = 18;
            this.itemsBasePrice.Width = 49;
            // 
            // itemsDiscount
            // 
            this.itemsDiscount.Caption = "M/U (%)";
            this.itemsDiscount.DisplayFormat.FormatString = "P2";
            this.itemsDiscount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.itemsDiscount.FieldName = "itemsDiscount";
            this.itemsDiscount.Name = "itemsDiscount";
            this.itemsDiscount.Visible = true;
            this.itemsDiscount.VisibleIndex = 19;
            this.itemsDiscount.Width = 48;
            // 
            // itemsUnitPrice
            // 
            this.itemsUnitPrice.Caption = "Unit (£)";
            this.itemsUnitPrice.DisplayFormat.FormatString = "N2";
            this.itemsUnitPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemsUnitPrice.FieldName = "Unit_Price";
            this.itemsUnitPrice.Name = "itemsUnitPrice";
            this.itemsUnitPrice.Visible = true;
            this.itemsUnitPrice.VisibleIndex = 20;
            this.itemsUnitPrice.Width = 48;
            // 
            // itemsNetValue
            // 
            this.itemsNetValue.Caption = "Net (£)";
            this.itemsNetValue.DisplayFormat.FormatString = "N2";
            this.itemsNetValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemsNetValue.FieldName = "Net_Price";
            this.itemsNetValue.Name = "itemsNetValue";
            this.itemsNetValue.Visible = true;
            this.itemsNetValue.VisibleIndex = 21;
            this.itemsNetValue.Width = 48;
            // 
            // itemsVATCode
            // 
            this.itemsVATCode.Caption = "VAT Code";
            this.itemsVATCode.FieldName = "VAT_Code";
            this.itemsVATCode.Name = "itemsVATCode";
            this.itemsVATCode.ToolTip = "VAT Codes(Normally 1 = Standard, 0 = Zero or Exempt)";
            this.itemsVATCode.Visible = true;
            this.itemsVATCode.VisibleIndex = 22;
            this.itemsVATCode.Width = 66;
            // 
            // itemsVATAmount
            // 
            this.itemsVATAmount.Caption = "VAT (£)";
            this.itemsVATAmount.DisplayFormat.FormatString = "N2";
            this.itemsVATAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemsVATAmount.FieldName = "VAT_Amount";
            this.itemsVATAmount.Name = "itemsVATAmount";
            this.itemsVATAmount.Visible = true;
            this.itemsVATAmount.VisibleIndex = 23;
            this.itemsVATAmount.Width = 49;
            // 
            // itemsGrossValue
            // 
            this.itemsGrossValue.Caption = "Gross (£)";
            this.itemsGrossValue.DisplayFormat.FormatString = "N2";
            this.itemsGrossValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemsGrossValue.FieldName = "Gross_Value";
            this.itemsGrossValue.Name = "itemsGrossValue";
            this.itemsGrossValue.Visible = true;
            this.itemsGrossValue.VisibleIndex = 24;
            this.itemsGrossValue.Width = 54;
            // 
            // itemsExternalReference
            // 
            this.itemsExternalReference.Caption = "Ext. Ref.";
            this.itemsExternalReference.FieldName = "External_Reference";
            this.itemsExternalReference.Name = "itemsExternalReference";
            this.itemsExternalReference.ToolTip = "External Reference";
            this.itemsExternalReference.Visible = true;
            this.itemsExternalReference.VisibleIndex = 25;
            this.itemsExternalReference.Width = 60;
            // 
            // itemsFreeIssueMaterial
            // 
            this.itemsFreeIssueMaterial.Caption = "FI";
            this.itemsFreeIssueMaterial.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsFreeIssueMaterial.FieldName = "Free_Issue_Material";
            this.itemsFreeIssueMaterial.Name = "itemsFreeIssueMaterial";
            this.itemsFreeIssueMaterial.ToolTip = "Free Issue Material supplied by customer ";
            this.itemsFreeIssueMaterial.Visible = true;
            this.itemsFreeIssueMaterial.VisibleIndex = 26;
            this.itemsFreeIssueMaterial.Width = 20;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // itemsHide
            // 
            this.itemsHide.Caption = "H";
            this.itemsHide.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsHide.FieldName = "Hide";
            this.itemsHide.Name = "itemsHide";
            this.itemsHide.ToolTip = "Hide line item so it does not appear on the \"Order Acknowledgement Report\" TBA = price to be agreed";
            this.itemsHide.Visible = true;
            this.itemsHide.VisibleIndex = 27;
            this.itemsHide.Width = 20;
            // 
            // itemsNominalID
            // 
            this.itemsNominalID.Caption = "Nominal ID";
            this.itemsNominalID.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsNominalID.FieldName = "Nominal_ID";
            this.itemsNominalID.Name = "itemsNominalID";
            this.itemsNominalID.Visible = true;
            this.itemsNominalID.VisibleIndex = 28;
            this.itemsNominalID.Width = 62;
            // 
            // itemsNominalDescription
            // 
            this.itemsNominalDescription.Caption = "Nominal Description";
            this.itemsNominalDescription.FieldName = "Nominal_Description";
            this.itemsNominalDescription.Name = "itemsNominalDescription";
            this.itemsNominalDescription.OptionsColumn.ReadOnly = true;
            this.itemsNominalDescription.Visible = true;
            this.itemsNominalDescription.VisibleIndex = 29;
            this.itemsNominalDescription.Width = 104;
            // 
            // itemsInternalNotes
            // 
            this.itemsInternalNotes.Caption = "Internal Notes";
            this.itemsInternalNotes.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsInternalNotes.FieldName = "Internal_Notes";
            this.itemsInternalNotes.Name = "itemsInternalNotes";
            this.itemsInternalNotes.Visible = true;
            this.itemsInternalNotes.VisibleIndex = 30;
            this.itemsInternalNotes.Width = 120;
            // 
            // itemsExternalNotes
            // 
            this.itemsExternalNotes.Caption = "External Notes";
            this.itemsExternalNotes.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsExternalNotes.FieldName = "External_Notes";
            this.itemsExternalNotes.Name = "itemsExternalNotes";
            this.itemsExternalNotes.Visible = true;
            this.itemsExternalNotes.VisibleIndex = 31;
            this.itemsExternalNotes.Width = 133;
            // 
            // itemsSectionHeader
            // 
            this.itemsSectionHeader.Caption = "Section Header";
            this.itemsSectionHeader.FieldName = "Section_Header";
            this.itemsSectionHeader.Name = "itemsSectionHeader";
            this.itemsSectionHeader.Visible = true;
            this.itemsSectionHeader.VisibleIndex = 33;
            this.itemsSectionHeader.Width = 83;
            // 
            // itemsQANotes
            // 
            this.itemsQANotes.Caption = "QA Notes";
            this.itemsQANotes.ColumnEdit = this.repositoryItemTextEdit1;
            this.itemsQANotes.FieldName = "QA_Notes";
            this.itemsQANotes.Name = "itemsQANotes";
            this.itemsQANotes.ToolTip = "Quality Assurance Notes";
            this.itemsQANotes.Visible = true;
            this.itemsQANotes.VisibleIndex = 32;
            this.itemsQANotes.Width = 104;
            // 
            // itemsItemID
            // 
            this.itemsItemID.Caption = "Item ID (DB)";
            this.itemsItemID.FieldName = "Detail_ID";
            this.itemsItemID.Name = "itemsItemID";
            this.itemsItemID.Visible = true;
            this.itemsItemID.VisibleIndex = 34;
            this.itemsItemID.Width = 70;
            // 
            // Status
            // 
            this.Status.Caption = "status";
            this.Status.FieldName = "Status";
            this.Status.Name = "Status";
            this.Status.ToolTip = "The current system status of the line";
            this.Status.Visible = true;
            this.Status.VisibleIndex = 35;
            this.Status.Width = 39;
            // 
            // itemsRequiredDeliveries
            // 
            this.itemsRequiredDeliveries.Caption = "Required Deliveries";
            this.itemsRequiredDeliveries.ColumnEdit = this.repositoryItemButtonEdit2;
            this.itemsRequiredDeliveries.DisplayFormat.FormatString = "d";
            this.itemsRequiredDeliveries.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.itemsRequiredDeliveries.FieldName = "Date_Required";
            this.itemsRequiredDeliveries.Name = "itemsRequiredDeliveries";
            this.itemsRequiredDeliveries.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.itemsRequiredDeliveries.Visible = true;
            this.itemsRequiredDeliveries.VisibleIndex = 4;
            // 
            // repositoryItemButtonEdit2
            // 
            this.repositoryItemButtonEdit2.AutoHeight = false;
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.repositoryItemButtonEdit2.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            this.repositoryItemButtonEdit2.Click += new System.EventHandler(this.repositoryItemButtonEdit2_Click);
            // 
            // itemsPOItemNo
            // 
            this.itemsPOItemNo.Caption = "PO I/N";
            this.itemsPOItemNo.FieldName = "PO_Item_No";
            this.itemsPOItemNo.Name = "itemsPOItemNo";
            this.itemsPOItemNo.ToolTip = "Customer Purchase Order Item No";
            this.itemsPOItemNo.Visible = true;
            this.itemsPOItemNo.VisibleIndex = 36;
            // 
            // itemsCancelled
            // 
            this.itemsCancelled.Caption = "C";
            this.itemsCancelled.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsCancelled.FieldName = "Cancelled";
            this.itemsCancelled.Name = "itemsCancelled";
            this.itemsCancelled.OptionsColumn.ReadOnly = true;
            this.itemsCancelled.ToolTip = "Cancelled";
            this.itemsCancelled.Visible = true;
            this.itemsCancelled.VisibleIndex = 37;
            // 
            // itemsTBA
            // 
            this.itemsTBA.Caption = "TBA";
            this.itemsTBA.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsTBA.FieldName = "TBA";
            this.itemsTBA.Name = "itemsTBA";
            this.itemsTBA.ToolTip = "To Be Agreed";
            this.itemsTBA.Visible = true;
            this.itemsTBA.VisibleIndex = 38;
            // 
            // PRO_ID
            // 
            this.PRO_ID.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.PRO_ID.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.PRO_ID.AppearanceCell.Options.UseFont = true;
            this.PRO_ID.AppearanceCell.Options.UseForeColor = true;
            this.PRO_ID.Caption = "PRO ID";
            this.PRO_ID.ColumnEdit = this.repositoryItemTextEdit1;
            this.PRO_ID.FieldName = "PRO_ID";
            this.PRO_ID.Name = "PRO_ID";
            this.PRO_ID.ToolTip = "Production Order ID";
            this.PRO_ID.Visible = true;
            this.PRO_ID.VisibleIndex = 2;
            this.PRO_ID.Width = 54;
            // 
            // SOAs
            // 
            this.SOAs.Caption = "SOAs";
            this.SOAs.FieldName = "SOAs";
            this.SOAs.Name = "SOAs";
            // 
            // ShowInvoices
            // 
            this.ShowInvoices.Caption = "Invoices";
            this.ShowInvoices.ColumnEdit = this.repositoryItemButtonEdit1;
            this.ShowInvoices.Name = "ShowInvoices";
            this.ShowInvoices.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.ShowInvoices.ToolTip = "Show Invoices linked to this Sales Order line.";
            this.ShowInvoices.Visible = true;
            this.ShowInvoices.VisibleIndex = 39;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.repositoryItemButtonEdit1.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit1.Click += new System.EventHandler(this.repositoryItemButtonEdit1_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbNotCancelled);
            this.groupBox3.Controls.Add(this.radioButton3);
            this.groupBox3.Controls.Add(this.rbCancelled);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.Location = new System.Drawing.Point(422, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(150, 147);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Filter by Cancelled";
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(15, 67);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(128, 17);
            this.radioButton3.TabIndex = 7;
            this.radioButton3.Text = "All (Clear Filter)";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // frmSalesOrderList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1589, 641);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.pnlBottom);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmSalesOrderList";
            this.Tag = "frmSalesOrderList";
            this.Text = "Selling - Sales Order List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPurchaseOrderList_FormClosing);
            this.Load += new System.EventHandler(this.frmPurchaseOrderList_Load);
            this.Shown += new System.EventHandler(this.frmPurchaseOrderList_Shown);
            this.gbFilterByStatus.ResumeLayout(false);
            this.gbFilterByCustomer.ResumeLayout(false);
            this.gbFilterByCustomer.PerformLayout();
            this.gbFilterByEstimator.ResumeLayout(false);
            this.gbFilterByEstimator.PerformLayout();
            this.pnlFilters.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbFilterByStatus;
        private System.Windows.Forms.RadioButton rbFilterAllStatuses;
        private System.Windows.Forms.RadioButton rbRoutingComplete;
        private System.Windows.Forms.RadioButton rbReadyToDespatch;
        private System.Windows.Forms.RadioButton rbInproduction;
        private System.Windows.Forms.RadioButton rbPending;
        private System.Windows.Forms.RadioButton rbMasterRouting;
        private System.Windows.Forms.RadioButton rbRoutingStarted;
        private System.Windows.Forms.RadioButton rbNotStarted;
        private System.Windows.Forms.Button btnSelectCustomer;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.GroupBox gbFilterByCustomer;
        private System.Windows.Forms.Button btnClearCustomer;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnSelectEstimator;
        private System.Windows.Forms.TextBox txtEstimator;
        private System.Windows.Forms.GroupBox gbFilterByEstimator;
        private System.Windows.Forms.Panel pnlFilters;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbCancelled;
        private System.Windows.Forms.RadioButton rbDespatched;
        private System.Windows.Forms.Button button2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn itemsItemNo;
        private DevExpress.XtraGrid.Columns.GridColumn itemsProductCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn itemsIssueLevel;
        private DevExpress.XtraGrid.Columns.GridColumn itemsFiles;
        private DevExpress.XtraGrid.Columns.GridColumn itemsDescription;
        private DevExpress.XtraGrid.Columns.GridColumn itemsQty;
        private DevExpress.XtraGrid.Columns.GridColumn itemsUOM;
        private DevExpress.XtraGrid.Columns.GridColumn itemsBaseOrigin;
        private DevExpress.XtraGrid.Columns.GridColumn itemsBasePrice;
        private DevExpress.XtraGrid.Columns.GridColumn itemsDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn itemsUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn itemsNetValue;
        private DevExpress.XtraGrid.Columns.GridColumn itemsVATCode;
        private DevExpress.XtraGrid.Columns.GridColumn itemsVATAmount;
        private DevExpress.XtraGrid.Columns.GridColumn itemsGrossValue;
        private DevExpress.XtraGrid.Columns.GridColumn itemsExternalReference;
        private DevExpress.XtraGrid.Columns.GridColumn itemsFreeIssueMaterial;
        private DevExpress.XtraGrid.Columns.GridColumn itemsHide;
        private DevExpress.XtraGrid.Columns.GridColumn itemsNominalID;
        private DevExpress.XtraGrid.Columns.GridColumn itemsNominalDescription;
        private DevExpress.XtraGrid.Columns.GridColumn itemsInternalNotes;
        private DevExpress.XtraGrid.Columns.GridColumn itemsExternalNotes;
        private DevExpress.XtraGrid.Columns.GridColumn itemsSectionHeader;
        private DevExpress.XtraGrid.Columns.GridColumn itemsQANotes;
        private DevExpress.XtraGrid.Columns.GridColumn itemsItemID;
        private DevExpress.XtraGrid.Columns.GridColumn Status;
        private DevExpress.XtraGrid.Columns.GridColumn itemsRequiredDeliveries;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn itemsPOItemNo;
        private DevExpress.XtraGrid.Columns.GridColumn itemsCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn itemsTBA;
        private DevExpress.XtraGrid.Columns.GridColumn SO_ID;
        private DevExpress.XtraGrid.Columns.GridColumn SO_Date;
        private DevExpress.XtraGrid.Columns.GridColumn PO_No;
        private DevExpress.XtraGrid.Columns.GridColumn Reference;
        private DevExpress.XtraGrid.Columns.GridColumn InvoiceTo_Type;
        private DevExpress.XtraGrid.Columns.GridColumn InvoiceTo_ID;
        private DevExpress.XtraGrid.Columns.GridColumn InvoiceTo_Name;
        private DevExpress.XtraGrid.Columns.GridColumn Currency;
        private DevExpress.XtraGrid.Columns.GridColumn Conversion_Rate;
        private System.Windows.Forms.ComboBox cmbCCP;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbNotAuthorised;
        private System.Windows.Forms.RadioButton rbAuthorised;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem changeProductCodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeOrderQtyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changePriceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setPRiceToTBAToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cancelOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reinstateOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orderOnHoldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orderOffHoldToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem requiresCOfCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invoiceCOfCDetailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem viewChangeHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyProductDetailsToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private DevExpress.XtraGrid.Columns.GridColumn PRO_ID;
        private System.Windows.Forms.RadioButton rbNowDesp;
        private System.Windows.Forms.RadioButton rbPartDesp;
        private System.Windows.Forms.RadioButton rbOnHold;
        private DevExpress.XtraGrid.Columns.GridColumn SOAs;
        private System.Windows.Forms.RadioButton rbHideDespatched;
        private DevExpress.XtraGrid.Columns.GridColumn ShowInvoices;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbNotTransmitted;
        private System.Windows.Forms.RadioButton rbTransmitted;
        private System.Windows.Forms.RadioButton rbAllTransmitted;
        private System.Windows.Forms.RadioButton rbNotCancelled;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton3;
    }
}
