namespace NORNEREN.frmPurchasing
{
    partial class frmPurchasingReceivedNotInvoiced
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPurchasingReceivedNotInvoiced));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRaiseJournal = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.dtpTo = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpFrom = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnDeslectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnChaseUp = new System.Windows.Forms.Button();
            this.txtGrossTotal = new System.Windows.Forms.TextBox();
            this.txtVATTotal = new System.Windows.Forms.TextBox();
            this.txtNetTotal = new System.Windows.Forms.TextBox();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.S = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.PO_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Item_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Supplier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Qty_Not_Invoiced = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Date_Received = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Unit_Price = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Net_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VAT_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VAT_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Gross_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Nominal_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Packing_Note_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Date_Required = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Nominal_Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRaiseJournal);
            this.panel1.Controls.Add(this.btnLoad);
            this.panel1.Controls.Add(this.dtpTo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dtpFrom);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1447, 38);
            this.panel1.TabIndex = 0;
            // 
            // btnRaiseJournal
            // 
            this.btnRaiseJournal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRaiseJournal.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnRaiseJournal.Location = new System.Drawing.Point(1295, 6);
            this.btnRaiseJournal.Name = "btnRaiseJournal";
            this.btnRaiseJournal.Size = new System.Drawing.Size(144, 26);
            this.btnRaiseJournal.TabIndex = 5;
            this.btnRaiseJournal.Text = "Raise Accruals Journal";
            this.btnRaiseJournal.UseVisualStyleBackColor = false;
            this.btnRaiseJournal.Click += new System.EventHandler(this.btnRaiseJournal_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(274, 7);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(75, 24);
            this.btnLoad.TabIndex = 4;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(173, 9);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(95, 20);
            this.dtpTo.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(147, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "To";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(45, 9);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(95, 20);
            this.dtpFrom.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "From";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnDeslectAll);
            this.panel3.Controls.Add(this.btnSelectAll);
            this.panel3.Controls.Add(this.btnChaseUp);
            this.panel3.Controls.Add(this.txtGrossTotal);
            this.panel3.Controls.Add(this.txtVATTotal);
            this.panel3.Controls.Add(this.txtNetTotal);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 676);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1447, 31);
            this.panel3.TabIndex = 2;
            // 
            // btnDeslectAll
            // 
            this.btnDeslectAll.ForeColor = System.Drawing.Color.Black;
            this.btnDeslectAll.Image = global::NORNEREN.Properties.Resources.cross_button;
            this.btnDeslectAll.Location = new System.Drawing.Point(135, 3);
            this.btnDeslectAll.Name = "btnDeslectAll";
            this.btnDeslectAll.Size = new System.Drawing.Size(32, 26);
            this.btnDeslectAll.TabIndex = 21;
            this.btnDeslectAll.UseVisualStyleBackColor = true;
            this.btnDeslectAll.Click += new System.EventHandler(this.btnDeslectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ForeColor = System.Drawing.Color.Black;
            this.btnSelectAll.Image = global::NORNEREN.Properties.Resources.tick_button;
            this.btnSelectAll.Location = new System.Drawing.Point(102, 3);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(32, 26);
            this.btnSelectAll.TabIndex = 20;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnChaseUp
            // 
            this.btnChaseUp.Image = ((System.Drawing.Image)(resources.GetObject("btnChaseUp.Image")));
            this.btnChaseUp.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnChaseUp.Location = new System.Drawing.Point(12, 3);
            this.btnChaseUp.Name = "btnChaseUp";
            this.btnChaseUp.Size = new System.Drawing.Size(88, 26);
            this.btnChaseUp.TabIndex = 3;
            this.btnChaseUp.Text = "Chase Up";
            this.btnChaseUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnChaseUp.UseVisualStyleBackColor = true;
            this.btnChaseUp.Click += new System.EventHandler(this.btnChaseUp_Click);
            // 
            // txtGrossTotal
            // 
            this.txtGrossTotal.Location = new System.Drawing.Point(614, 6);
            this.txtGrossTotal.Name = "txtGrossTotal";
            this.txtGrossTotal.ReadOnly = true;
            this.txtGrossTotal.Size = new System.Drawing.Size(100, 20);
            this.txtGrossTotal.TabIndex = 2;
            this.txtGrossTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtVATTotal
            // 
            this.txtVATTotal.Location = new System.Drawing.Point(491, 6);
            this.txtVATTotal.Name = "txtVATTotal";
            this.txtVATTotal.ReadOnly = true;
            this.txtVATTotal.Size = new System.Drawing.Size(100, 20);
            this.txtVATTotal.TabIndex = 1;
            this.txtVATTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtNetTotal
            // 
            this.txtNetTotal.Location = new System.Drawing.Point(373, 6);
            this.txtNetTotal.Name = "txtNetTotal";
            this.txtNetTotal.ReadOnly = true;
            this.txtNetTotal.Size = new System.Drawing.Size(100, 20);
            this.txtNetTotal.TabIndex = 0;
            this.txtNetTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gridControl1
            // 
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
            this.gridControl1.Location = new System.Drawing.Point(0, 38);
            this.gridControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit1});
            this.gridControl1.Size = new System.Drawing.Size(1447, 638);
            this.gridControl1.TabIndex = 20;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.gridControl1_Paint);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(211, 239, 250);
            this.gridView1.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(211, 239, 250);
            this.gridView1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(211, 239, 250);
            this.gridView1.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.gridView1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridView1.Appearance.Row.BackColor = System.Drawing.Color.Gainsboro;
            this.gridView1.Appearance.Row.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView1.ColumnPanelRowHeight = 40;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.S,
            this.PO_ID,
            this.Item_No,
            this.Supplier,
            this.Qty,
            this.Qty_Not_Invoiced,
            this.Description,
            this.Date_Received,
            this.Unit_Price,
            this.Net_Value,
            this.VAT_Code,
            this.VAT_Value,
            this.Gross_Value,
            this.Nominal_ID,
            this.Packing_Note_No,
            this.Date_Required,
            this.Nominal_Description});
            this.gridView1.FooterPanelHeight = 20;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // S
            // 
            this.S.Caption = "S";
            this.S.ColumnEdit = this.repositoryItemCheckEdit1;
            this.S.FieldName = "S";
            this.S.Name = "S";
            this.S.ToolTip = "Selected";
            this.S.Visible = true;
            this.S.VisibleIndex = 0;
            this.S.Width = 27;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // PO_ID
            // 
            this.PO_ID.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.PO_ID.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.PO_ID.AppearanceCell.Options.UseFont = true;
            this.PO_ID.AppearanceCell.Options.UseForeColor = true;
            this.PO_ID.Caption = "PO ID";
            this.PO_ID.FieldName = "PO_ID";
            this.PO_ID.Name = "PO_ID";
            this.PO_ID.OptionsColumn.AllowEdit = false;
            this.PO_ID.OptionsColumn.ReadOnly = true;
            this.PO_ID.Visible = true;
            this.PO_ID.VisibleIndex = 1;
            this.PO_ID.Width = 59;
            // 
            // Item_No
            // 
            this.Item_No.Caption = "I/N";
            this.Item_No.FieldName = "Item_No";
            this.Item_No.Name = "Item_No";
            this.Item_No.OptionsColumn.AllowEdit = false;
            this.Item_No.OptionsColumn.ReadOnly = true;
            this.Item_No.Visible = true;
            this.Item_No.VisibleIndex = 2;
            this.Item_No.Width = 54;
            // 
            // Supplier
            // 
            this.Supplier.Caption = "Supplier";
            this.Supplier.FieldName = "Company_Name";
            this.Supplier.Name = "Supplier";
            this.Supplier.OptionsColumn.AllowEdit = false;
            this.Supplier.OptionsColumn.ReadOnly = true;
            this.Supplier.Visible = true;
            this.Supplier.VisibleIndex = 3;
            this.Supplier.Width = 146;
            // 
            // Qty
            // 
            this.Qty.Caption = "Qty Received";
            this.Qty.FieldName = "Qty_Received";
            this.Qty.Name = "Qty";
            this.Qty.OptionsColumn.AllowEdit = false;
            this.Qty.OptionsColumn.ReadOnly = true;
            this.Qty.Visible = true;
            this.Qty.VisibleIndex = 4;
            this.Qty.Width = 63;
            // 
            // Qty_Not_Invoiced
            // 
            this.Qty_Not_Invoiced.Caption = "Qty Not Invoiced";
            this.Qty_Not_Invoiced.FieldName = "Qty_Not_Invoiced";
            this.Qty_Not_Invoiced.Name = "Qty_Not_Invoiced";
            this.Qty_Not_Invoiced.OptionsColumn.AllowEdit = false;
            this.Qty_Not_Invoiced.OptionsColumn.ReadOnly = true;
            this.Qty_Not_Invoiced.Visible = true;
            this.Qty_Not_Invoiced.VisibleIndex = 5;
            // 
            // Description
            // 
            this.Description.Caption = "Description";
            this.Description.FieldName = "Non_Stock_Part_Description";
            this.Description.Name = "Description";
            this.Description.OptionsColumn.AllowEdit = false;
            this.Description.OptionsColumn.ReadOnly = true;
            this.Description.Visible = true;
            this.Description.VisibleIndex = 6;
            this.Description.Width = 296;
            // 
            // Date_Received
            // 
            this.Date_Received.Caption = "Date Rec'd";
            this.Date_Received.FieldName = "Date_Received";
            this.Date_Received.Name = "Date_Received";
            this.Date_Received.OptionsColumn.AllowEdit = false;
            this.Date_Received.OptionsColumn.ReadOnly = true;
            this.Date_Received.Visible = true;
            this.Date_Received.VisibleIndex = 7;
            this.Date_Received.Width = 119;
            // 
            // Unit_Price
            // 
            this.Unit_Price.Caption = "Unit (£)";
            this.Unit_Price.DisplayFormat.FormatString = "N2";
            this.Unit_Price.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Unit_Price.FieldName = "Unit_Price";
            this.Unit_Price.Name = "Unit_Price";
            this.Unit_Price.OptionsColumn.AllowEdit = false;
            this.Unit_Price.OptionsColumn.ReadOnly = true;
            this.Unit_Price.Visible = true;
            this.Unit_Price.VisibleIndex = 8;
            this.Unit_Price.Width = 90;
            // 
            // Net_Value
            // 
            this.Net_Value.Caption = "Net (£)";
            this.Net_Value.DisplayFormat.FormatString = "N2";
            this.Net_Value.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Net_Value.FieldName = "Net_Value";
            this.Net_Value.Name = "Net_Value";
            this.Net_Value.OptionsColumn.AllowEdit = false;
            this.Net_Value.OptionsColumn.ReadOnly = true;
            this.Net_Value.Visible = true;
            this.Net_Value.VisibleIndex = 9;
            this.Net_Value.Width = 82;
            // 
            // VAT_Code
            // 
            this.VAT_Code.Caption = "VC";
            this.VAT_Code.FieldName = "VAT_Code1";
            this.VAT_Code.Name = "VAT_Code";
            this.VAT_Code.OptionsColumn.AllowEdit = false;
            this.VAT_Code.OptionsColumn.ReadOnly = true;
            this.VAT_Code.Visible = true;
            this.VAT_Code.VisibleIndex = 10;
            this.VAT_Code.Width = 29;
            // 
            // VAT_Value
            // 
            this.VAT_Value.Caption = "VAT (£)";
            this.VAT_Value.DisplayFormat.FormatString = "N2";
            this.VAT_Value.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.VAT_Value.FieldName = "VAT_Value";
            this.VAT_Value.Name = "VAT_Value";
            this.VAT_Value.OptionsColumn.AllowEdit = false;
            this.VAT_Value.OptionsColumn.ReadOnly = true;
            this.VAT_Value.Visible = true;
            this.VAT_Value.VisibleIndex = 11;
            // 
            // Gross_Value
            // 
            this.Gross_Value.Caption = "Gross (£)";
            this.Gross_Value.DisplayFormat.FormatString = "N2";
            this.Gross_Value.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Gross_Value.FieldName = "Gross_Value";
            this.Gross_Value.Name = "Gross_Value";
            this.Gross_Value.OptionsColumn.AllowEdit = false;
            this.Gross_Value.OptionsColumn.ReadOnly = true;
            this.Gross_Value.Visible = true;
            this.Gross_Value.VisibleIndex = 12;
            this.Gross_Value.Width = 108;
            // 
            // Nominal_ID
            // 
            this.Nominal_ID.Caption = "NL ID";
            this.Nominal_ID.FieldName = "Nominal_ID";
            this.Nominal_ID.Name = "Nominal_ID";
            this.Nominal_ID.OptionsColumn.AllowEdit = false;
            this.Nominal_ID.OptionsColumn.ReadOnly = true;
            this.Nominal_ID.Visible = true;
            this.Nominal_ID.VisibleIndex = 13;
            // 
            // Packing_Note_No
            // 
            this.Packing_Note_No.Caption = "Packing Note No.";
            this.Packing_Note_No.FieldName = "Packing_Note_No";
            this.Packing_Note_No.Name = "Packing_Note_No";
            this.Packing_Note_No.OptionsColumn.AllowEdit = false;
            this.Packing_Note_No.OptionsColumn.ReadOnly = true;
            this.Packing_Note_No.Visible = true;
            this.Packing_Note_No.VisibleIndex = 15;
            this.Packing_Note_No.Width = 101;
            // 
            // Date_Required
            // 
            this.Date_Required.Caption = "Date Required";
            this.Date_Required.FieldName = "Date_Required";
            this.Date_Required.Name = "Date_Required";
            this.Date_Required.OptionsColumn.AllowEdit = false;
            this.Date_Required.OptionsColumn.ReadOnly = true;
            this.Date_Required.Visible = true;
            this.Date_Required.VisibleIndex = 16;
            this.Date_Required.Width = 99;
            // 
            // Nominal_Description
            // 
            this.Nominal_Description.Caption = "NL Description";
            this.Nominal_Description.FieldName = "Nominal_Description";
            this.Nominal_Description.Name = "Nominal_Description";
            this.Nominal_Description.OptionsColumn.AllowEdit = false;
            this.Nominal_Description.OptionsColumn.ReadOnly = true;
            this.Nominal_Description.Visible = true;
            this.Nominal_Description.VisibleIndex = 14;
            this.Nominal_Description.Width = 167;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ReadOnly = true;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // frmPurchasingReceivedNotInvoiced
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1447, 707);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "frmPurchasingReceivedNotInvoiced";
            this.Text = "Purchasing - Received - Not Invoiced";
            this.Load += new System.EventHandler(this.frmPurchasingReceivedNotInvoiced_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private NORNEREN.DALSATOR.AutoDateTimePicker dtpTo;
        private System.Windows.Forms.Label label2;
        private NORNEREN.DALSATOR.AutoDateTimePicker dtpFrom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.TextBox txtNetTotal;
        private System.Windows.Forms.TextBox txtGrossTotal;
        private System.Windows.Forms.TextBox txtVATTotal;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn PO_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Item_No;
        private DevExpress.XtraGrid.Columns.GridColumn Supplier;
        private DevExpress.XtraGrid.Columns.GridColumn Qty;
        private DevExpress.XtraGrid.Columns.GridColumn Description;
        private DevExpress.XtraGrid.Columns.GridColumn Date_Received;
        private DevExpress.XtraGrid.Columns.GridColumn Unit_Price;
        private DevExpress.XtraGrid.Columns.GridColumn Net_Value;
        private DevExpress.XtraGrid.Columns.GridColumn VAT_Code;
        private DevExpress.XtraGrid.Columns.GridColumn VAT_Value;
        private DevExpress.XtraGrid.Columns.GridColumn Gross_Value;
        private DevExpress.XtraGrid.Columns.GridColumn Nominal_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Packing_Note_No;
        private DevExpress.XtraGrid.Columns.GridColumn Date_Required;
        private DevExpress.XtraGrid.Columns.GridColumn Nominal_Description;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn Qty_Not_Invoiced;
        private System.Windows.Forms.Button btnRaiseJournal;
        private System.Windows.Forms.Button btnChaseUp;
        private DevExpress.XtraGrid.Columns.GridColumn S;
        private System.Windows.Forms.Button btnDeslectAll;
        private System.Windows.Forms.Button btnSelectAll;
    }
}
