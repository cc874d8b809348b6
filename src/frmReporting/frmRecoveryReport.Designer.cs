namespace NORNEREN.frmReporting
{
    partial class frmRecoveryReport
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.Company = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PRO_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Quoted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SO_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Item_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PO_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Parent_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Full_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Product_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Issue_Level = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FI = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RW = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Unit_Price = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Sales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SI_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Est_Labour_Hrs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Act_Labour_Hrs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Total_Labour_Cost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.XS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SCP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SCM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.XS_Base = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BOM_Base = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SCP_Base = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SCM_Base = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Machining_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MV_Rate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Rec_Percent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Date_Completed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Files = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Date_Last_Invoiced = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SI_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnNextPeriod = new System.Windows.Forms.Button();
            this.btnPrevPeriod = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPeriod = new System.Windows.Forms.ComboBox();
            this.cmbAccountingYear = new System.Windows.Forms.ComboBox();
            this.rbDateRange = new System.Windows.Forms.RadioButton();
            this.rbSpecificPeriod = new System.Windows.Forms.RadioButton();
            this.rbYearToDateTransactions = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnRecoveryPerCustomer = new System.Windows.Forms.Button();
            this.btnCreateJournal = new System.Windows.Forms.Button();
            this.btnCopyValuesToClipboard = new System.Windows.Forms.Button();
            this.btnCheckMissingInvoices = new System.Windows.Forms.Button();
            this.btnGraph = new System.Windows.Forms.Button();
            this.lblStock = new System.Windows.Forms.Label();
            this.lblAssembly = new System.Windows.Forms.Label();
            this.lblKeyUsePOPrice = new System.Windows.Forms.Label();
            this.lblKeyPONotLinked = new System.Windows.Forms.Label();
            this.lblValuesMismatch = new System.Windows.Forms.Label();
            this.lblPONotReceived = new System.Windows.Forms.Label();
            this.dtpFrom = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.dtpTo = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.easySQLSearchStringBuilder1 = new EasySQLSearchControl.EasySQLSearchStringBuilder();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetGridStylesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlyLoadSalesOrderStockAllocatedRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtEstLabourTotal = new System.Windows.Forms.TextBox();
            this.txtActLabourTotal = new System.Windows.Forms.TextBox();
            this.txtTotalLabour = new System.Windows.Forms.TextBox();
            this.txtTotalXS = new System.Windows.Forms.TextBox();
            this.txtTotalBOM = new System.Windows.Forms.TextBox();
            this.txtTotalSCP = new System.Windows.Forms.TextBox();
            this.txtTotalSCM = new System.Windows.Forms.TextBox();
            this.txtXSBaseTotal = new System.Windows.Forms.TextBox();
            this.txtBOMBaseTotal = new System.Windows.Forms.TextBox();
            this.txtSCPBaseTotal = new System.Windows.Forms.TextBox();
            this.txtSCMBaseTotal = new System.Windows.Forms.TextBox();
            this.txtRecSales = new System.Windows.Forms.TextBox();
            this.txtSalesInvoiceValue = new System.Windows.Forms.TextBox();
            this.txtMV = new System.Windows.Forms.TextBox();
            this.txtMVRate = new System.Windows.Forms.TextBox();
            this.txtRecovery = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 140);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit1});
            this.gridControl1.Size = new System.Drawing.Size(1342, 444);
            this.gridControl1.TabIndex = 3;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.gridControl1_Paint);
            // 
            // gridView1
            // 
            this.gridView1.ColumnPanelRowHeight = 50;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Company,
            this.PRO_ID,
            this.Quoted,
            this.SO_ID,
            this.Item_No,
            this.PO_No,
            this.Parent_ID,
            this.Qty,
            this.Full_Qty,
            this.Product_Code,
            this.Issue_Level,
            this.Description,
            this.FI,
            this.SA,
            this.RW,
            this.RM,
            this.Unit_Price,
            this.Sales,
            this.SI_Value,
            this.Est_Labour_Hrs,
            this.Act_Labour_Hrs,
            this.Total_Labour_Cost,
            this.XS,
            this.BOM,
            this.SCP,
            this.SCM,
            this.XS_Base,
            this.BOM_Base,
            this.SCP_Base,
            this.SCM_Base,
            this.Machining_Value,
            this.MV_Rate,
            this.Rec_Percent,
            this.UC,
            this.Date_Completed,
            this.Files,
            this.Date_Last_Invoiced,
            this.SI_ID,
            this.Notes});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.ColumnFilterChanged += new System.EventHandler(this.gridView1_ColumnFilterChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // Company
            // 
            this.Company.Caption = "Company";
            this.Company.FieldName = "Company_Name";
            this.Company.Name = "Company";
            this.Company.Visible = true;
            this.Company.VisibleIndex = 0;
            this.Company.Width = 150;
            // 
            // PRO_ID
            // 
            this.PRO_ID.Caption = "PRO ID";
            this.PRO_ID.FieldName = "PRO_ID";
            this.PRO_ID.Name = "PRO_ID";
            this.PRO_ID.Visible = true;
            this.PRO_ID.VisibleIndex = 1;
            this.PRO_ID.Width = 55;
            // 
            // Quoted
            // 
            this.Quoted.Caption = "Q";
            this.Quoted.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Quoted.Name = "Quoted";
            this.Quoted.Width = 20;
            // 
            // SO_ID
            // 
            this.SO_ID.Caption = "SO ID";
            this.SO_ID.FieldName = "SO_ID";
            this.SO_ID.Name = "SO_ID";
            this.SO_ID.Visible = true;
            this.SO_ID.VisibleIndex = 2;
            this.SO_ID.Width = 55;
            // 
            // Item_No
            // 
            this.Item_No.Caption = "I/N";
            this.Item_No.FieldName = "Line_No";
            this.Item_No.Name = "Item_No";
            this.Item_No.Visible = true;
            this.Item_No.VisibleIndex = 3;
            this.Item_No.Width = 35;
            // 
            // PO_No
            // 
            this.PO_No.Caption = "PO No";
            this.PO_No.FieldName = "PO_No";
            this.PO_No.Name = "PO_No";
            this.PO_No.Visible = true;
            this.PO_No.VisibleIndex = 4;
            this.PO_No.Width = 80;
            // 
            // Parent_ID
            // 
            this.Parent_ID.Caption = "Parent PRO ID";
            this.Parent_ID.FieldName = "sub_PRO_ID";
            this.Parent_ID.Name = "Parent_ID";
            this.Parent_ID.Visible = true;
            this.Parent_ID.VisibleIndex = 5;
            this.Parent_ID.Width = 55;
            // 
            // Qty
            // 
            this.Qty.Caption = "Qty";
            this.Qty.FieldName = "Man_Qty";
            this.Qty.Name = "Qty";
            this.Qty.Visible = true;
            this.Qty.VisibleIndex = 6;
            this.Qty.Width = 50;
            // 
            // Full_Qty
            // 
            this.Full_Qty.Caption = "Full Qty";
            this.Full_Qty.FieldName = "Full_Qty";
            this.Full_Qty.Name = "Full_Qty";
            this.Full_Qty.Visible = true;
            this.Full_Qty.VisibleIndex = 7;
            this.Full_Qty.Width = 50;
            // 
            // Product_Code
            // 
            this.Product_Code.Caption = "Product Code";
            this.Product_Code.FieldName = "Product_Code";
            this.Product_Code.Name = "Product_Code";
            this.Product_Code.Visible = true;
            this.Product_Code.VisibleIndex = 8;
            this.Product_Code.Width = 110;
            // 
            // Issue_Level
            // 
            this.Issue_Level.Caption = "I/L";
            this.Issue_Level.FieldName = "Issue_Level";
            this.Issue_Level.Name = "Issue_Level";
            this.Issue_Level.Visible = true;
            this.Issue_Level.VisibleIndex = 9;
            this.Issue_Level.Width = 35;
            // 
            // Description
            // 
            this.Description.Caption = "Description";
            this.Description.FieldName = "Non_Productive_Description";
            this.Description.Name = "Description";
            this.Description.Visible = true;
            this.Description.VisibleIndex = 10;
            this.Description.Width = 180;
            // 
            // FI
            // 
            this.FI.Caption = "FI";
            this.FI.ColumnEdit = this.repositoryItemCheckEdit1;
            this.FI.Name = "FI";
            this.FI.Width = 25;
            // 
            // SA
            // 
            this.SA.Caption = "SA";
            this.SA.ColumnEdit = this.repositoryItemCheckEdit1;
            this.SA.FieldName = "SA";
            this.SA.Name = "SA";
            this.SA.Visible = true;
            this.SA.VisibleIndex = 11;
            this.SA.Width = 30;
            // 
            // RW
            // 
            this.RW.Caption = "RW";
            this.RW.ColumnEdit = this.repositoryItemCheckEdit1;
            this.RW.FieldName = "Rework";
            this.RW.Name = "RW";
            this.RW.Visible = true;
            this.RW.VisibleIndex = 12;
            this.RW.Width = 30;
            // 
            // RM
            // 
            this.RM.Caption = "RM";
            this.RM.ColumnEdit = this.repositoryItemCheckEdit1;
            this.RM.FieldName = "Remake";
            this.RM.Name = "RM";
            this.RM.Visible = true;
            this.RM.VisibleIndex = 13;
            this.RM.Width = 30;
            // 
            // Unit_Price
            // 
            this.Unit_Price.Caption = "Unit (£)";
            this.Unit_Price.DisplayFormat.FormatString = "N2";
            this.Unit_Price.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Unit_Price.FieldName = "Unit_Price";
            this.Unit_Price.Name = "Unit_Price";
            this.Unit_Price.Visible = true;
            this.Unit_Price.VisibleIndex = 14;
            this.Unit_Price.Width = 70;
            // 
            // Sales
            // 
            this.Sales.Caption = "Rec. Sales (£)";
            this.Sales.DisplayFormat.FormatString = "N2";
            this.Sales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Sales.FieldName = "Sales";
            this.Sales.Name = "Sales";
            this.Sales.Visible = true;
            this.Sales.VisibleIndex = 15;
            this.Sales.Width = 80;
            // 
            // SI_Value
            // 
            this.SI_Value.Caption = "Invoiced (£)";
            this.SI_Value.DisplayFormat.FormatString = "N2";
            this.SI_Value.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SI_Value.FieldName = "SI_Value";
            this.SI_Value.Name = "SI_Value";
            this.SI_Value.Visible = true;
            this.SI_Value.VisibleIndex = 16;
            this.SI_Value.Width = 80;
            // 
            // Est_Labour_Hrs
            // 
            this.Est_Labour_Hrs.Caption = "Est. Labour (Hrs)";
            this.Est_Labour_Hrs.DisplayFormat.FormatString = "N2";
            this.Est_Labour_Hrs.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Est_Labour_Hrs.FieldName = "Est_Hrs";
            this.Est_Labour_Hrs.Name = "Est_Labour_Hrs";
            this.Est_Labour_Hrs.Visible = true;
            this.Est_Labour_Hrs.VisibleIndex = 17;
            this.Est_Labour_Hrs.Width = 70;
            // 
            // Act_Labour_Hrs
            // 
            this.Act_Labour_Hrs.Caption = "Act. Labour (Hrs)";
            this.Act_Labour_Hrs.DisplayFormat.FormatString = "N2";
            this.Act_Labour_Hrs.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Act_Labour_Hrs.FieldName = "Act_Hrs";
            this.Act_Labour_Hrs.Name = "Act_Labour_Hrs";
            this.Act_Labour_Hrs.Visible = true;
            this.Act_Labour_Hrs.VisibleIndex = 18;
            this.Act_Labour_Hrs.Width = 70;
            // 
            // Total_Labour_Cost
            // 
            this.Total_Labour_Cost.Caption = "Total Labour (£)";
            this.Total_Labour_Cost.DisplayFormat.FormatString = "N2";
            this.Total_Labour_Cost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Total_Labour_Cost.FieldName = "Act_Cost";
            this.Total_Labour_Cost.Name = "Total_Labour_Cost";
            this.Total_Labour_Cost.Visible = true;
            this.Total_Labour_Cost.VisibleIndex = 19;
            this.Total_Labour_Cost.Width = 80;
            // 
            // XS
            // 
            this.XS.Caption = "XS (£) + M/U";
            this.XS.DisplayFormat.FormatString = "N2";
            this.XS.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.XS.FieldName = "XS";
            this.XS.Name = "XS";
            this.XS.Visible = true;
            this.XS.VisibleIndex = 20;
            this.XS.Width = 75;
            // 
            // BOM
            // 
            this.BOM.Caption = "BOM (£) + M/U";
            this.BOM.DisplayFormat.FormatString = "N2";
            this.BOM.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.BOM.FieldName = "BOM";
            this.BOM.Name = "BOM";
            this.BOM.Visible = true;
            this.BOM.VisibleIndex = 21;
            this.BOM.Width = 75;
            // 
            // SCP
            // 
            this.SCP.Caption = "SCP (£) + M/U";
            this.SCP.DisplayFormat.FormatString = "N2";
            this.SCP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCP.FieldName = "SCP";
            this.SCP.Name = "SCP";
            this.SCP.Visible = true;
            this.SCP.VisibleIndex = 22;
            this.SCP.Width = 75;
            // 
            // SCM
            // 
            this.SCM.Caption = "SCM (£) + M/U";
            this.SCM.DisplayFormat.FormatString = "N2";
            this.SCM.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCM.FieldName = "SCM";
            this.SCM.Name = "SCM";
            this.SCM.Visible = true;
            this.SCM.VisibleIndex = 23;
            this.SCM.Width = 75;
            // 
            // XS_Base
            // 
            this.XS_Base.Caption = "XS (£)";
            this.XS_Base.DisplayFormat.FormatString = "N2";
            this.XS_Base.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.XS_Base.FieldName = "XS_Base";
            this.XS_Base.Name = "XS_Base";
            this.XS_Base.Width = 75;
            // 
            // BOM_Base
            // 
            this.BOM_Base.Caption = "BOM (£)";
            this.BOM_Base.DisplayFormat.FormatString = "N2";
            this.BOM_Base.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.BOM_Base.FieldName = "BOM_Base";
            this.BOM_Base.Name = "BOM_Base";
            this.BOM_Base.Width = 75;
            // 
            // SCP_Base
            // 
            this.SCP_Base.Caption = "SCP (£)";
            this.SCP_Base.DisplayFormat.FormatString = "N2";
            this.SCP_Base.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCP_Base.FieldName = "SCP_Base";
            this.SCP_Base.Name = "SCP_Base";
            this.SCP_Base.Width = 75;
            // 
            // SCM_Base
            // 
            this.SCM_Base.Caption = "SCM (£)";
            this.SCM_Base.DisplayFormat.FormatString = "N2";
            this.SCM_Base.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCM_Base.FieldName = "SCM_Base";
            this.SCM_Base.Name = "SCM_Base";
            this.SCM_Base.Width = 75;
            // 
            // Machining_Value
            // 
            this.Machining_Value.Caption = "M/C Value (£)";
            this.Machining_Value.DisplayFormat.FormatString = "N2";
            this.Machining_Value.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Machining_Value.FieldName = "Machining_Value";
            this.Machining_Value.Name = "Machining_Value";
            this.Machining_Value.Visible = true;
            this.Machining_Value.VisibleIndex = 24;
            this.Machining_Value.Width = 80;
            // 
            // MV_Rate
            // 
            this.MV_Rate.Caption = "M/C Value Rate (£/Hr)";
            this.MV_Rate.DisplayFormat.FormatString = "N2";
            this.MV_Rate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.MV_Rate.FieldName = "MV_Rate";
            this.MV_Rate.Name = "MV_Rate";
            this.MV_Rate.Visible = true;
            this.MV_Rate.VisibleIndex = 25;
            this.MV_Rate.Width = 70;
            // 
            // Rec_Percent
            // 
            this.Rec_Percent.Caption = "Rec. (%)";
            this.Rec_Percent.DisplayFormat.FormatString = "N2";
            this.Rec_Percent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Rec_Percent.FieldName = "Rec_Percent";
            this.Rec_Percent.Name = "Rec_Percent";
            this.Rec_Percent.Visible = true;
            this.Rec_Percent.VisibleIndex = 26;
            this.Rec_Percent.Width = 60;
            // 
            // UC
            // 
            this.UC.Caption = "UC";
            this.UC.ColumnEdit = this.repositoryItemCheckEdit1;
            this.UC.FieldName = "Not_Costed";
            this.UC.Name = "UC";
            this.UC.Visible = true;
            this.UC.VisibleIndex = 27;
            this.UC.Width = 30;
            // 
            // Date_Completed
            // 
            this.Date_Completed.Caption = "Date Completed";
            this.Date_Completed.FieldName = "Completed_On";
            this.Date_Completed.Name = "Date_Completed";
            this.Date_Completed.Visible = true;
            this.Date_Completed.VisibleIndex = 28;
            this.Date_Completed.Width = 80;
            // 
            // Files
            // 
            this.Files.Caption = "Files";
            this.Files.FieldName = "Files";
            this.Files.Name = "Files";
            this.Files.Visible = true;
            this.Files.VisibleIndex = 29;
            this.Files.Width = 40;
            // 
            // Date_Last_Invoiced
            // 
            this.Date_Last_Invoiced.Caption = "Date Last Invoiced";
            this.Date_Last_Invoiced.FieldName = "Date_Last_Invoiced";
            this.Date_Last_Invoiced.Name = "Date_Last_Invoiced";
            this.Date_Last_Invoiced.Visible = true;
            this.Date_Last_Invoiced.VisibleIndex = 30;
            this.Date_Last_Invoiced.Width = 80;
            // 
            // SI_ID
            // 
            this.SI_ID.Caption = "SI ID(S)";
            this.SI_ID.FieldName = "SI_ID";
            this.SI_ID.Name = "SI_ID";
            this.SI_ID.Visible = true;
            this.SI_ID.VisibleIndex = 31;
            this.SI_ID.Width = 80;
            // 
            // Notes
            // 
            this.Notes.Caption = "Notes";
            this.Notes.FieldName = "Internal_Notes";
            this.Notes.Name = "Notes";
            this.Notes.Visible = true;
            this.Notes.VisibleIndex = 32;
            this.Notes.Width = 200;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.btnRecoveryPerCustomer);
            this.panel1.Controls.Add(this.btnCreateJournal);
            this.panel1.Controls.Add(this.btnCopyValuesToClipboard);
            this.panel1.Controls.Add(this.btnCheckMissingInvoices);
            this.panel1.Controls.Add(this.btnGraph);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1342, 105);
            this.panel1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbYearToDateTransactions);
            this.groupBox3.Controls.Add(this.rbSpecificPeriod);
            this.groupBox3.Controls.Add(this.rbDateRange);
            this.groupBox3.Controls.Add(this.cmbAccountingYear);
            this.groupBox3.Controls.Add(this.cmbPeriod);
            this.groupBox3.Controls.Add(this.btnPrevPeriod);
            this.groupBox3.Controls.Add(this.btnNextPeriod);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.dtpFrom);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.dtpTo);
            this.groupBox3.Location = new System.Drawing.Point(5, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(560, 98);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Invoiced Between";
            // 
            // rbYearToDateTransactions
            // 
            this.rbYearToDateTransactions.Location = new System.Drawing.Point(10, 18);
            this.rbYearToDateTransactions.Name = "rbYearToDateTransactions";
            this.rbYearToDateTransactions.Size = new System.Drawing.Size(120, 20);
            this.rbYearToDateTransactions.TabIndex = 0;
            this.rbYearToDateTransactions.Text = "Whole Year";
            this.rbYearToDateTransactions.CheckedChanged += new System.EventHandler(this.rbYearToDateTransactions_CheckedChanged);
            // 
            // rbSpecificPeriod
            // 
            this.rbSpecificPeriod.Location = new System.Drawing.Point(10, 43);
            this.rbSpecificPeriod.Name = "rbSpecificPeriod";
            this.rbSpecificPeriod.Size = new System.Drawing.Size(120, 20);
            this.rbSpecificPeriod.Checked = true;
            this.rbSpecificPeriod.TabIndex = 1;
            this.rbSpecificPeriod.TabStop = true;
            this.rbSpecificPeriod.Text = "Specific Period";
            this.rbSpecificPeriod.CheckedChanged += new System.EventHandler(this.rbSpecificPeriod_CheckedChanged);
            // 
            // rbDateRange
            // 
            this.rbDateRange.Location = new System.Drawing.Point(10, 68);
            this.rbDateRange.Name = "rbDateRange";
            this.rbDateRange.Size = new System.Drawing.Size(120, 20);
            this.rbDateRange.TabIndex = 2;
            this.rbDateRange.Text = "Date Range";
            this.rbDateRange.CheckedChanged += new System.EventHandler(this.rbDateRange_CheckedChanged);
            // 
            // cmbAccountingYear
            // 
            this.cmbAccountingYear.Location = new System.Drawing.Point(140, 17);
            this.cmbAccountingYear.Name = "cmbAccountingYear";
            this.cmbAccountingYear.Size = new System.Drawing.Size(90, 21);
            this.cmbAccountingYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccountingYear.TabIndex = 3;
            this.cmbAccountingYear.SelectedIndexChanged += new System.EventHandler(this.cmbAccountingYear_SelectedIndexChanged);
            // 
            // cmbPeriod
            // 
            this.cmbPeriod.Location = new System.Drawing.Point(140, 42);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(250, 21);
            this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriod.TabIndex = 4;
            this.cmbPeriod.SelectedIndexChanged += new System.EventHandler(this.cmbPeriod_SelectedIndexChanged);
            // 
            // btnPrevPeriod
            // 
            this.btnPrevPeriod.Location = new System.Drawing.Point(395, 41);
            this.btnPrevPeriod.Name = "btnPrevPeriod";
            this.btnPrevPeriod.Size = new System.Drawing.Size(30, 23);
            this.btnPrevPeriod.TabIndex = 5;
            this.btnPrevPeriod.Text = "<";
            this.btnPrevPeriod.UseVisualStyleBackColor = true;
            this.btnPrevPeriod.Click += new System.EventHandler(this.btnPrevPeriod_Click);
            // 
            // btnNextPeriod
            // 
            this.btnNextPeriod.Location = new System.Drawing.Point(428, 41);
            this.btnNextPeriod.Name = "btnNextPeriod";
            this.btnNextPeriod.Size = new System.Drawing.Size(30, 23);
            this.btnNextPeriod.TabIndex = 6;
            this.btnNextPeriod.Text = ">";
            this.btnNextPeriod.UseVisualStyleBackColor = true;
            this.btnNextPeriod.Click += new System.EventHandler(this.btnNextPeriod_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(140, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.Text = "From:";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(178, 67);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(120, 20);
            this.dtpFrom.Enabled = false;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(305, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.Text = "To:";
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(333, 67);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(120, 20);
            this.dtpTo.Enabled = false;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.TabIndex = 8;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(575, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(150, 27);
            this.button1.TabIndex = 1;
            this.button1.Text = "Load";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(575, 39);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(150, 27);
            this.button2.TabIndex = 2;
            this.button2.Text = "Toggle Mark-Up";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btnToggleMarkup_Click);
            // 
            // btnRecoveryPerCustomer
            // 
            this.btnRecoveryPerCustomer.Location = new System.Drawing.Point(575, 70);
            this.btnRecoveryPerCustomer.Name = "btnRecoveryPerCustomer";
            this.btnRecoveryPerCustomer.Size = new System.Drawing.Size(150, 27);
            this.btnRecoveryPerCustomer.TabIndex = 3;
            this.btnRecoveryPerCustomer.Text = "Recovery Per Customer";
            this.btnRecoveryPerCustomer.UseVisualStyleBackColor = true;
            this.btnRecoveryPerCustomer.Click += new System.EventHandler(this.btnRecoveryPerCustomer_Click);
            // 
            // btnCreateJournal
            // 
            this.btnCreateJournal.Location = new System.Drawing.Point(575, 8);
            this.btnCreateJournal.Name = "btnCreateJournal";
            this.btnCreateJournal.Size = new System.Drawing.Size(150, 27);
            this.btnCreateJournal.TabIndex = 4;
            this.btnCreateJournal.Text = "Create Journal";
            this.btnCreateJournal.UseVisualStyleBackColor = true;
            this.btnCreateJournal.Visible = false;
            // 
            // btnCopyValuesToClipboard
            // 
            this.btnCopyValuesToClipboard.Location = new System.Drawing.Point(575, 8);
            this.btnCopyValuesToClipboard.Name = "btnCopyValuesToClipboard";
            this.btnCopyValuesToClipboard.Size = new System.Drawing.Size(150, 27);
            this.btnCopyValuesToClipboard.TabIndex = 5;
            this.btnCopyValuesToClipboard.Text = "Copy Values To Clipboard";
            this.btnCopyValuesToClipboard.UseVisualStyleBackColor = true;
            this.btnCopyValuesToClipboard.Visible = false;
            // 
            // btnCheckMissingInvoices
            // 
            this.btnCheckMissingInvoices.Location = new System.Drawing.Point(575, 8);
            this.btnCheckMissingInvoices.Name = "btnCheckMissingInvoices";
            this.btnCheckMissingInvoices.Size = new System.Drawing.Size(150, 27);
            this.btnCheckMissingInvoices.TabIndex = 6;
            this.btnCheckMissingInvoices.Text = "Check Missing Invoices";
            this.btnCheckMissingInvoices.UseVisualStyleBackColor = true;
            this.btnCheckMissingInvoices.Visible = false;
            // 
            // btnGraph
            // 
            this.btnGraph.Location = new System.Drawing.Point(575, 8);
            this.btnGraph.Name = "btnGraph";
            this.btnGraph.Size = new System.Drawing.Size(150, 27);
            this.btnGraph.TabIndex = 7;
            this.btnGraph.Text = "Graph";
            this.btnGraph.UseVisualStyleBackColor = true;
            this.btnGraph.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblAssembly);
            this.groupBox1.Controls.Add(this.lblStock);
            this.groupBox1.Controls.Add(this.lblKeyUsePOPrice);
            this.groupBox1.Controls.Add(this.lblKeyPONotLinked);
            this.groupBox1.Controls.Add(this.lblValuesMismatch);
            this.groupBox1.Controls.Add(this.lblPONotReceived);
            this.groupBox1.Location = new System.Drawing.Point(740, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(420, 98);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Key";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(195, 17);
            this.label3.Text = "Row / cell colours:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAssembly
            // 
            this.lblAssembly.Location = new System.Drawing.Point(8, 36);
            this.lblAssembly.Name = "lblAssembly";
            this.lblAssembly.Size = new System.Drawing.Size(195, 17);
            this.lblAssembly.Text = "Sub Assembly";
            this.lblAssembly.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStock
            // 
            this.lblStock.Location = new System.Drawing.Point(8, 56);
            this.lblStock.Name = "lblStock";
            this.lblStock.Size = new System.Drawing.Size(195, 17);
            this.lblStock.Text = "Stock Allocated (SA)";
            this.lblStock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKeyUsePOPrice
            // 
            this.lblKeyUsePOPrice.Location = new System.Drawing.Point(8, 76);
            this.lblKeyUsePOPrice.Name = "lblKeyUsePOPrice";
            this.lblKeyUsePOPrice.Size = new System.Drawing.Size(195, 17);
            this.lblKeyUsePOPrice.Text = "Not Costed - Uses PO Price";
            this.lblKeyUsePOPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKeyPONotLinked
            // 
            this.lblKeyPONotLinked.Location = new System.Drawing.Point(215, 36);
            this.lblKeyPONotLinked.Name = "lblKeyPONotLinked";
            this.lblKeyPONotLinked.Size = new System.Drawing.Size(195, 17);
            this.lblKeyPONotLinked.Text = "Not Costed - PO Not Linked";
            this.lblKeyPONotLinked.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblValuesMismatch
            // 
            this.lblValuesMismatch.Location = new System.Drawing.Point(215, 56);
            this.lblValuesMismatch.Name = "lblValuesMismatch";
            this.lblValuesMismatch.Size = new System.Drawing.Size(195, 17);
            this.lblValuesMismatch.Text = "Values Mismatch";
            this.lblValuesMismatch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblValuesMismatch.BackColor = System.Drawing.Color.LightCoral;
            // 
            // lblPONotReceived
            // 
            this.lblPONotReceived.Location = new System.Drawing.Point(215, 76);
            this.lblPONotReceived.Name = "lblPONotReceived";
            this.lblPONotReceived.Size = new System.Drawing.Size(195, 17);
            this.lblPONotReceived.Text = "PO Not Received";
            this.lblPONotReceived.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPONotReceived.BackColor = System.Drawing.Color.Orange;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.easySQLSearchStringBuilder1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 105);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1342, 35);
            this.panel3.TabIndex = 1;
            // 
            // easySQLSearchStringBuilder1
            // 
            this.easySQLSearchStringBuilder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.easySQLSearchStringBuilder1.Name = "easySQLSearchStringBuilder1";
            this.easySQLSearchStringBuilder1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtEstLabourTotal);
            this.panel2.Controls.Add(this.txtActLabourTotal);
            this.panel2.Controls.Add(this.txtTotalLabour);
            this.panel2.Controls.Add(this.txtTotalXS);
            this.panel2.Controls.Add(this.txtTotalBOM);
            this.panel2.Controls.Add(this.txtTotalSCP);
            this.panel2.Controls.Add(this.txtTotalSCM);
            this.panel2.Controls.Add(this.txtXSBaseTotal);
            this.panel2.Controls.Add(this.txtBOMBaseTotal);
            this.panel2.Controls.Add(this.txtSCPBaseTotal);
            this.panel2.Controls.Add(this.txtSCMBaseTotal);
            this.panel2.Controls.Add(this.txtRecSales);
            this.panel2.Controls.Add(this.txtSalesInvoiceValue);
            this.panel2.Controls.Add(this.txtMV);
            this.panel2.Controls.Add(this.txtMVRate);
            this.panel2.Controls.Add(this.txtRecovery);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 584);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1342, 38);
            this.panel2.TabIndex = 4;
            // 
            // txtEstLabourTotal
            // 
            this.txtEstLabourTotal.Location = new System.Drawing.Point(5, 8);
            this.txtEstLabourTotal.Name = "txtEstLabourTotal";
            this.txtEstLabourTotal.Size = new System.Drawing.Size(75, 20);
            this.txtEstLabourTotal.ReadOnly = true;
            this.txtEstLabourTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtActLabourTotal
            // 
            this.txtActLabourTotal.Location = new System.Drawing.Point(85, 8);
            this.txtActLabourTotal.Name = "txtActLabourTotal";
            this.txtActLabourTotal.Size = new System.Drawing.Size(75, 20);
            this.txtActLabourTotal.ReadOnly = true;
            this.txtActLabourTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalLabour
            // 
            this.txtTotalLabour.Location = new System.Drawing.Point(165, 8);
            this.txtTotalLabour.Name = "txtTotalLabour";
            this.txtTotalLabour.Size = new System.Drawing.Size(75, 20);
            this.txtTotalLabour.ReadOnly = true;
            this.txtTotalLabour.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalXS
            // 
            this.txtTotalXS.Location = new System.Drawing.Point(245, 8);
            this.txtTotalXS.Name = "txtTotalXS";
            this.txtTotalXS.Size = new System.Drawing.Size(75, 20);
            this.txtTotalXS.ReadOnly = true;
            this.txtTotalXS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalBOM
            // 
            this.txtTotalBOM.Location = new System.Drawing.Point(325, 8);
            this.txtTotalBOM.Name = "txtTotalBOM";
            this.txtTotalBOM.Size = new System.Drawing.Size(75, 20);
            this.txtTotalBOM.ReadOnly = true;
            this.txtTotalBOM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalSCP
            // 
            this.txtTotalSCP.Location = new System.Drawing.Point(405, 8);
            this.txtTotalSCP.Name = "txtTotalSCP";
            this.txtTotalSCP.Size = new System.Drawing.Size(75, 20);
            this.txtTotalSCP.ReadOnly = true;
            this.txtTotalSCP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalSCM
            // 
            this.txtTotalSCM.Location = new System.Drawing.Point(485, 8);
            this.txtTotalSCM.Name = "txtTotalSCM";
            this.txtTotalSCM.Size = new System.Drawing.Size(75, 20);
            this.txtTotalSCM.ReadOnly = true;
            this.txtTotalSCM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtXSBaseTotal
            // 
            this.txtXSBaseTotal.Location = new System.Drawing.Point(565, 8);
            this.txtXSBaseTotal.Name = "txtXSBaseTotal";
            this.txtXSBaseTotal.Size = new System.Drawing.Size(75, 20);
            this.txtXSBaseTotal.ReadOnly = true;
            this.txtXSBaseTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBOMBaseTotal
            // 
            this.txtBOMBaseTotal.Location = new System.Drawing.Point(645, 8);
            this.txtBOMBaseTotal.Name = "txtBOMBaseTotal";
            this.txtBOMBaseTotal.Size = new System.Drawing.Size(75, 20);
            this.txtBOMBaseTotal.ReadOnly = true;
            this.txtBOMBaseTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSCPBaseTotal
            // 
            this.txtSCPBaseTotal.Location = new System.Drawing.Point(725, 8);
            this.txtSCPBaseTotal.Name = "txtSCPBaseTotal";
            this.txtSCPBaseTotal.Size = new System.Drawing.Size(75, 20);
            this.txtSCPBaseTotal.ReadOnly = true;
            this.txtSCPBaseTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSCMBaseTotal
            // 
            this.txtSCMBaseTotal.Location = new System.Drawing.Point(805, 8);
            this.txtSCMBaseTotal.Name = "txtSCMBaseTotal";
            this.txtSCMBaseTotal.Size = new System.Drawing.Size(75, 20);
            this.txtSCMBaseTotal.ReadOnly = true;
            this.txtSCMBaseTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRecSales
            // 
            this.txtRecSales.Location = new System.Drawing.Point(885, 8);
            this.txtRecSales.Name = "txtRecSales";
            this.txtRecSales.Size = new System.Drawing.Size(75, 20);
            this.txtRecSales.ReadOnly = true;
            this.txtRecSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSalesInvoiceValue
            // 
            this.txtSalesInvoiceValue.Location = new System.Drawing.Point(965, 8);
            this.txtSalesInvoiceValue.Name = "txtSalesInvoiceValue";
            this.txtSalesInvoiceValue.Size = new System.Drawing.Size(75, 20);
            this.txtSalesInvoiceValue.ReadOnly = true;
            this.txtSalesInvoiceValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMV
            // 
            this.txtMV.Location = new System.Drawing.Point(1045, 8);
            this.txtMV.Name = "txtMV";
            this.txtMV.Size = new System.Drawing.Size(75, 20);
            this.txtMV.ReadOnly = true;
            this.txtMV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMVRate
            // 
            this.txtMVRate.Location = new System.Drawing.Point(1125, 8);
            this.txtMVRate.Name = "txtMVRate";
            this.txtMVRate.Size = new System.Drawing.Size(75, 20);
            this.txtMVRate.ReadOnly = true;
            this.txtMVRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRecovery
            // 
            this.txtRecovery.Location = new System.Drawing.Point(1205, 8);
            this.txtRecovery.Name = "txtRecovery";
            this.txtRecovery.Size = new System.Drawing.Size(75, 20);
            this.txtRecovery.ReadOnly = true;
            this.txtRecovery.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetGridStylesToolStripMenuItem,
            this.onlyLoadSalesOrderStockAllocatedRecordsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // resetGridStylesToolStripMenuItem
            // 
            this.resetGridStylesToolStripMenuItem.Name = "resetGridStylesToolStripMenuItem";
            this.resetGridStylesToolStripMenuItem.Text = "Reset Grid Styles";
            this.resetGridStylesToolStripMenuItem.Click += new System.EventHandler(this.resetGridStylesToolStripMenuItem_Click);
            // 
            // onlyLoadSalesOrderStockAllocatedRecordsToolStripMenuItem
            // 
            this.onlyLoadSalesOrderStockAllocatedRecordsToolStripMenuItem.Name = "onlyLoadSalesOrderStockAllocatedRecordsToolStripMenuItem";
            this.onlyLoadSalesOrderStockAllocatedRecordsToolStripMenuItem.Text = "Only Load Sales Order Stock Allocated Records";
            // 
            // frmRecoveryReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1342, 622);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "frmRecoveryReport";
            this.Text = "Reports - Performance - Profitability Per Product (Recovery)";
            this.Load += new System.EventHandler(this.frmRecoveryReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
