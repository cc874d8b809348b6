namespace NORNEREN.frmCosting
{
    partial class frmCostCard
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpEstimatedVsActual = new System.Windows.Forms.TabPage();
            this.dgvEstimatedvActual = new System.Windows.Forms.DataGridView();
            this.tpWorkCenterCosts = new System.Windows.Forms.TabPage();
            this.dgvWorkCenterCosts = new System.Windows.Forms.DataGridView();
            this.tpLabourCosts = new System.Windows.Forms.TabPage();
            this.dgvLabourCosts = new System.Windows.Forms.DataGridView();
            this.tpExternalCosts = new System.Windows.Forms.TabPage();
            this.dgvExternalCosts = new System.Windows.Forms.DataGridView();
            this.tpSalesInvoiceDetails = new System.Windows.Forms.TabPage();
            this.dgvSalesInvoiceDetails = new System.Windows.Forms.DataGridView();
            this.tpSFDCNotes = new System.Windows.Forms.TabPage();
            this.dgvSFDCNotes = new System.Windows.Forms.DataGridView();
            this.tpHistory = new System.Windows.Forms.TabPage();
            this.dgvRecoveryHistory = new System.Windows.Forms.DataGridView();
            this.tpRework = new System.Windows.Forms.TabPage();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gvRemake = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gbProductionOrderDetails = new System.Windows.Forms.GroupBox();
            this.pnlSummary = new System.Windows.Forms.Panel();
            this.pnlNotes = new System.Windows.Forms.Panel();
            this.estStage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.estWork_Centre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.estProg_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.estSet_hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.estRun_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.estTotal_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.estHourlyRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.actWork_Centre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.actProg_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.actSet_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.actRun_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.actTotal_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.varTotal_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wcWeekEndingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wcClockNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wcRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wcStage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wcRework = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.wcRemake = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SMC = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.wcWorkCentre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wcProg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wcSet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wcRun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wcTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wcValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Item_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_Supplier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_Rec_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_Inv_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PO_NL_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SI_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SI_IN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SI_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SI_Qty_Desp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SI_Unit_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SI_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SI_NL_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SI_Vat_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SI_Despatch_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SFDC_Stage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SFDC_Employee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SFDC_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.History_PRO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HIstory_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.History_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.History_Issue_Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.History_Unit_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.History_Recovery = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.lblBuyer = new System.Windows.Forms.Label();
            this.lblPONo = new System.Windows.Forms.Label();
            this.lblPOQty = new System.Windows.Forms.Label();
            this.lblProductCode = new System.Windows.Forms.Label();
            this.lblLineDescription = new System.Windows.Forms.Label();
            this.lblManQty = new System.Windows.Forms.Label();
            this.lblDelDate = new System.Windows.Forms.Label();
            this.lblWorksDate = new System.Windows.Forms.Label();
            this.lblSOIN = new System.Windows.Forms.Label();
            this.lblQuote = new System.Windows.Forms.Label();
            this.lblOrderRecDate = new System.Windows.Forms.Label();
            this.lblPORecDate = new System.Windows.Forms.Label();
            this.lblExternalRef = new System.Windows.Forms.Label();
            this.lblVC = new System.Windows.Forms.Label();
            this.lblFIM = new System.Windows.Forms.Label();
            this.lblEnteredBy = new System.Windows.Forms.Label();
            this.lblEstimator = new System.Windows.Forms.Label();
            this.lblTopLevelAssy = new System.Windows.Forms.Label();
            this.lblCapCustomer = new System.Windows.Forms.Label();
            this.lblCapBuyer = new System.Windows.Forms.Label();
            this.lblCapPONo = new System.Windows.Forms.Label();
            this.lblCapPOQty = new System.Windows.Forms.Label();
            this.lblCapProductCode = new System.Windows.Forms.Label();
            this.lblCapLineDescription = new System.Windows.Forms.Label();
            this.lblCapManQty = new System.Windows.Forms.Label();
            this.lblCapDelDate = new System.Windows.Forms.Label();
            this.lblCapWorksDate = new System.Windows.Forms.Label();
            this.lblCapSOIN = new System.Windows.Forms.Label();
            this.lblCapQuote = new System.Windows.Forms.Label();
            this.lblCapOrderRecDate = new System.Windows.Forms.Label();
            this.lblCapPORecDate = new System.Windows.Forms.Label();
            this.lblCapExternalRef = new System.Windows.Forms.Label();
            this.lblCapVC = new System.Windows.Forms.Label();
            this.lblCapFIM = new System.Windows.Forms.Label();
            this.lblCapEnteredBy = new System.Windows.Forms.Label();
            this.lblCapEstimator = new System.Windows.Forms.Label();
            this.lblCapTopLevelAssy = new System.Windows.Forms.Label();
            this.lblStockBuild = new System.Windows.Forms.Label();
            this.cbrCofCRequired = new System.Windows.Forms.CheckBox();
            this.cbrCofARequired = new System.Windows.Forms.CheckBox();
            this.cbrCoCRequiredOMAP = new System.Windows.Forms.CheckBox();
            this.cbrCoCRequiredOM = new System.Windows.Forms.CheckBox();
            this.cbrFairRequired = new System.Windows.Forms.CheckBox();
            this.cbrTestingReq = new System.Windows.Forms.CheckBox();
            this.E1 = new System.Windows.Forms.Label();
            this.A1 = new System.Windows.Forms.Label();
            this.V1 = new System.Windows.Forms.Label();
            this.E2 = new System.Windows.Forms.Label();
            this.A2 = new System.Windows.Forms.Label();
            this.V2 = new System.Windows.Forms.Label();
            this.E3 = new System.Windows.Forms.Label();
            this.A3 = new System.Windows.Forms.Label();
            this.V3 = new System.Windows.Forms.Label();
            this.E4 = new System.Windows.Forms.Label();
            this.A4 = new System.Windows.Forms.Label();
            this.V4 = new System.Windows.Forms.Label();
            this.E5 = new System.Windows.Forms.Label();
            this.A5 = new System.Windows.Forms.Label();
            this.V5 = new System.Windows.Forms.Label();
            this.E6 = new System.Windows.Forms.Label();
            this.A6 = new System.Windows.Forms.Label();
            this.V6 = new System.Windows.Forms.Label();
            this.E7 = new System.Windows.Forms.Label();
            this.A7 = new System.Windows.Forms.Label();
            this.V7 = new System.Windows.Forms.Label();
            this.E8 = new System.Windows.Forms.Label();
            this.A8 = new System.Windows.Forms.Label();
            this.V8 = new System.Windows.Forms.Label();
            this.E9 = new System.Windows.Forms.Label();
            this.A9 = new System.Windows.Forms.Label();
            this.V9 = new System.Windows.Forms.Label();
            this.lblRow1 = new System.Windows.Forms.Label();
            this.lblRow2 = new System.Windows.Forms.Label();
            this.lblRow3 = new System.Windows.Forms.Label();
            this.lblRow4 = new System.Windows.Forms.Label();
            this.lblRow5 = new System.Windows.Forms.Label();
            this.lblRow6 = new System.Windows.Forms.Label();
            this.lblRow7 = new System.Windows.Forms.Label();
            this.lblRow8 = new System.Windows.Forms.Label();
            this.lblRow9 = new System.Windows.Forms.Label();
            this.lblHeadEst = new System.Windows.Forms.Label();
            this.lblHeadAct = new System.Windows.Forms.Label();
            this.lblHeadVar = new System.Windows.Forms.Label();
            this.lblSOUnitValue = new System.Windows.Forms.Label();
            this.lblCapSOUnitValue = new System.Windows.Forms.Label();
            this.lblActualWCReturn = new System.Windows.Forms.Label();
            this.lblCapActualWCReturn = new System.Windows.Forms.Label();
            this.lblEstimatedWCReturn = new System.Windows.Forms.Label();
            this.lblCapEstimatedWCReturn = new System.Windows.Forms.Label();
            this.lblRecovery = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnHTML = new System.Windows.Forms.Button();
            this.btnLoadRecovery = new System.Windows.Forms.Button();
            this.txtQANotes = new System.Windows.Forms.TextBox();
            this.txtInternalNotes = new System.Windows.Forms.TextBox();
            this.txtExternalNotes = new System.Windows.Forms.TextBox();
            this.txtSpecialRequirements = new System.Windows.Forms.TextBox();
            this.lblNotes0 = new System.Windows.Forms.Label();
            this.lblNotes1 = new System.Windows.Forms.Label();
            this.lblNotes2 = new System.Windows.Forms.Label();
            this.lblNotes3 = new System.Windows.Forms.Label();
            this.pnlEstimatedVsActual = new System.Windows.Forms.Panel();
            this.txtEstTotalHours = new System.Windows.Forms.TextBox();
            this.lblFootEstTotalHours = new System.Windows.Forms.Label();
            this.txtActTotalHours = new System.Windows.Forms.TextBox();
            this.lblFootActTotalHours = new System.Windows.Forms.Label();
            this.txtVarTotalHours = new System.Windows.Forms.TextBox();
            this.lblFootVarTotalHours = new System.Windows.Forms.Label();
            this.pnlWorkCenterCosts = new System.Windows.Forms.Panel();
            this.txtWCTotalHours = new System.Windows.Forms.TextBox();
            this.lblFootWCTotalHours = new System.Windows.Forms.Label();
            this.txtWCTotalValue = new System.Windows.Forms.TextBox();
            this.lblFootWCTotalValue = new System.Windows.Forms.Label();
            this.txtAverageWCRate = new System.Windows.Forms.TextBox();
            this.lblFootAverageWCRate = new System.Windows.Forms.Label();
            this.pnlLabourCosts = new System.Windows.Forms.Panel();
            this.txtTotalHours = new System.Windows.Forms.TextBox();
            this.lblFootTotalHours = new System.Windows.Forms.Label();
            this.txtTotalValue = new System.Windows.Forms.TextBox();
            this.lblFootTotalValue = new System.Windows.Forms.Label();
            this.txtAverageLabourRate = new System.Windows.Forms.TextBox();
            this.lblFootAverageLabourRate = new System.Windows.Forms.Label();
            this.pnlExternalCosts = new System.Windows.Forms.Panel();
            this.txtCostTotal = new System.Windows.Forms.TextBox();
            this.lblFootCostTotal = new System.Windows.Forms.Label();
            this.txtMUTotal = new System.Windows.Forms.TextBox();
            this.lblFootMUTotal = new System.Windows.Forms.Label();
            this.txtTotalTotal = new System.Windows.Forms.TextBox();
            this.lblFootTotalTotal = new System.Windows.Forms.Label();
            this.pnlSalesInvoiceDetails = new System.Windows.Forms.Panel();
            this.txtSI_Value_Total = new System.Windows.Forms.TextBox();
            this.lblFootSI_Value_Total = new System.Windows.Forms.Label();
            this.pnlHistoryTop = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEstimatedvActual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorkCenterCosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLabourCosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExternalCosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesInvoiceDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSFDCNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecoveryHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRemake)).BeginInit();
            this.tcMain.SuspendLayout();
            this.gbProductionOrderDetails.SuspendLayout();
            this.pnlSummary.SuspendLayout();
            this.pnlNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbProductionOrderDetails
            // 
            this.gbProductionOrderDetails.Controls.Add(this.pnlSummary);
            this.gbProductionOrderDetails.Controls.Add(this.lblCustomer);
            this.gbProductionOrderDetails.Controls.Add(this.lblBuyer);
            this.gbProductionOrderDetails.Controls.Add(this.lblPONo);
            this.gbProductionOrderDetails.Controls.Add(this.lblPOQty);
            this.gbProductionOrderDetails.Controls.Add(this.lblProductCode);
            this.gbProductionOrderDetails.Controls.Add(this.lblLineDescription);
            this.gbProductionOrderDetails.Controls.Add(this.lblManQty);
            this.gbProductionOrderDetails.Controls.Add(this.lblDelDate);
            this.gbProductionOrderDetails.Controls.Add(this.lblWorksDate);
            this.gbProductionOrderDetails.Controls.Add(this.lblSOIN);
            this.gbProductionOrderDetails.Controls.Add(this.lblQuote);
            this.gbProductionOrderDetails.Controls.Add(this.lblOrderRecDate);
            this.gbProductionOrderDetails.Controls.Add(this.lblPORecDate);
            this.gbProductionOrderDetails.Controls.Add(this.lblExternalRef);
            this.gbProductionOrderDetails.Controls.Add(this.lblVC);
            this.gbProductionOrderDetails.Controls.Add(this.lblFIM);
            this.gbProductionOrderDetails.Controls.Add(this.lblEnteredBy);
            this.gbProductionOrderDetails.Controls.Add(this.lblEstimator);
            this.gbProductionOrderDetails.Controls.Add(this.lblTopLevelAssy);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapCustomer);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapBuyer);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapPONo);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapPOQty);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapProductCode);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapLineDescription);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapManQty);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapDelDate);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapWorksDate);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapSOIN);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapQuote);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapOrderRecDate);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapPORecDate);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapExternalRef);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapVC);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapFIM);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapEnteredBy);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapEstimator);
            this.gbProductionOrderDetails.Controls.Add(this.lblCapTopLevelAssy);
            this.gbProductionOrderDetails.Controls.Add(this.lblStockBuild);
            this.gbProductionOrderDetails.Controls.Add(this.cbrCofCRequired);
            this.gbProductionOrderDetails.Controls.Add(this.cbrCofARequired);
            this.gbProductionOrderDetails.Controls.Add(this.cbrCoCRequiredOMAP);
            this.gbProductionOrderDetails.Controls.Add(this.cbrCoCRequiredOM);
            this.gbProductionOrderDetails.Controls.Add(this.cbrFairRequired);
            this.gbProductionOrderDetails.Controls.Add(this.cbrTestingReq);
            this.gbProductionOrderDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbProductionOrderDetails.Location = new System.Drawing.Point(0, 0);
            this.gbProductionOrderDetails.Name = "gbProductionOrderDetails";
            this.gbProductionOrderDetails.Size = new System.Drawing.Size(1184, 250);
            this.gbProductionOrderDetails.TabIndex = 0;
            this.gbProductionOrderDetails.TabStop = false;
            this.gbProductionOrderDetails.Text = "Production Order Details";
            // 
            // lblCapCustomer
            // 
            this.lblCapCustomer.Location = new System.Drawing.Point(10, 20);
            this.lblCapCustomer.Name = "lblCapCustomer";
            this.lblCapCustomer.Size = new System.Drawing.Size(85, 13);
            this.lblCapCustomer.Text = "Customer:";
            this.lblCapCustomer.Tag = "hide";
            // 
            // lblCustomer
            // 
            this.lblCustomer.AutoEllipsis = true;
            this.lblCustomer.Location = new System.Drawing.Point(97, 20);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(113, 13);
            this.lblCustomer.Text = "";
            this.lblCustomer.Tag = "hide";
            // 
            // lblCapBuyer
            // 
            this.lblCapBuyer.Location = new System.Drawing.Point(10, 42);
            this.lblCapBuyer.Name = "lblCapBuyer";
            this.lblCapBuyer.Size = new System.Drawing.Size(85, 13);
            this.lblCapBuyer.Text = "Buyer:";
            this.lblCapBuyer.Tag = "hide";
            // 
            // lblBuyer
            // 
            this.lblBuyer.AutoEllipsis = true;
            this.lblBuyer.Location = new System.Drawing.Point(97, 42);
            this.lblBuyer.Name = "lblBuyer";
            this.lblBuyer.Size = new System.Drawing.Size(113, 13);
            this.lblBuyer.Text = "";
            this.lblBuyer.Tag = "hide";
            // 
            // lblCapPONo
            // 
            this.lblCapPONo.Location = new System.Drawing.Point(10, 64);
            this.lblCapPONo.Name = "lblCapPONo";
            this.lblCapPONo.Size = new System.Drawing.Size(85, 13);
            this.lblCapPONo.Text = "PO No/Item:";
            this.lblCapPONo.Tag = "hide";
            // 
            // lblPONo
            // 
            this.lblPONo.AutoEllipsis = true;
            this.lblPONo.Location = new System.Drawing.Point(97, 64);
            this.lblPONo.Name = "lblPONo";
            this.lblPONo.Size = new System.Drawing.Size(113, 13);
            this.lblPONo.Text = "";
            this.lblPONo.Tag = "hide";
            // 
            // lblCapPOQty
            // 
            this.lblCapPOQty.Location = new System.Drawing.Point(10, 86);
            this.lblCapPOQty.Name = "lblCapPOQty";
            this.lblCapPOQty.Size = new System.Drawing.Size(85, 13);
            this.lblCapPOQty.Text = "PO Qty:";
            // 
            // lblPOQty
            // 
            this.lblPOQty.AutoEllipsis = true;
            this.lblPOQty.Location = new System.Drawing.Point(97, 86);
            this.lblPOQty.Name = "lblPOQty";
            this.lblPOQty.Size = new System.Drawing.Size(113, 13);
            this.lblPOQty.Text = "";
            // 
            // lblCapProductCode
            // 
            this.lblCapProductCode.Location = new System.Drawing.Point(10, 108);
            this.lblCapProductCode.Name = "lblCapProductCode";
            this.lblCapProductCode.Size = new System.Drawing.Size(85, 13);
            this.lblCapProductCode.Text = "Product Code:";
            // 
            // lblProductCode
            // 
            this.lblProductCode.AutoEllipsis = true;
            this.lblProductCode.Location = new System.Drawing.Point(97, 108);
            this.lblProductCode.Name = "lblProductCode";
            this.lblProductCode.Size = new System.Drawing.Size(113, 13);
            this.lblProductCode.Text = "";
            // 
            // lblCapLineDescription
            // 
            this.lblCapLineDescription.Location = new System.Drawing.Point(10, 130);
            this.lblCapLineDescription.Name = "lblCapLineDescription";
            this.lblCapLineDescription.Size = new System.Drawing.Size(85, 13);
            this.lblCapLineDescription.Text = "Description:";
            // 
            // lblLineDescription
            // 
            this.lblLineDescription.AutoEllipsis = true;
            this.lblLineDescription.Location = new System.Drawing.Point(97, 130);
            this.lblLineDescription.Name = "lblLineDescription";
            this.lblLineDescription.Size = new System.Drawing.Size(113, 13);
            this.lblLineDescription.Text = "";
            // 
            // lblCapManQty
            // 
            this.lblCapManQty.Location = new System.Drawing.Point(10, 152);
            this.lblCapManQty.Name = "lblCapManQty";
            this.lblCapManQty.Size = new System.Drawing.Size(85, 13);
            this.lblCapManQty.Text = "Man. Qty:";
            // 
            // lblManQty
            // 
            this.lblManQty.AutoEllipsis = true;
            this.lblManQty.Location = new System.Drawing.Point(97, 152);
            this.lblManQty.Name = "lblManQty";
            this.lblManQty.Size = new System.Drawing.Size(113, 13);
            this.lblManQty.Text = "";
            // 
            // lblCapDelDate
            // 
            this.lblCapDelDate.Location = new System.Drawing.Point(215, 20);
            this.lblCapDelDate.Name = "lblCapDelDate";
            this.lblCapDelDate.Size = new System.Drawing.Size(85, 13);
            this.lblCapDelDate.Text = "Del. Date:";
            this.lblCapDelDate.Tag = "hide";
            // 
            // lblDelDate
            // 
            this.lblDelDate.AutoEllipsis = true;
            this.lblDelDate.Location = new System.Drawing.Point(302, 20);
            this.lblDelDate.Name = "lblDelDate";
            this.lblDelDate.Size = new System.Drawing.Size(113, 13);
            this.lblDelDate.Text = "";
            this.lblDelDate.Tag = "hide";
            // 
            // lblCapWorksDate
            // 
            this.lblCapWorksDate.Location = new System.Drawing.Point(215, 42);
            this.lblCapWorksDate.Name = "lblCapWorksDate";
            this.lblCapWorksDate.Size = new System.Drawing.Size(85, 13);
            this.lblCapWorksDate.Text = "Works Date:";
            this.lblCapWorksDate.Tag = "hide";
            // 
            // lblWorksDate
            // 
            this.lblWorksDate.AutoEllipsis = true;
            this.lblWorksDate.Location = new System.Drawing.Point(302, 42);
            this.lblWorksDate.Name = "lblWorksDate";
            this.lblWorksDate.Size = new System.Drawing.Size(113, 13);
            this.lblWorksDate.Text = "";
            this.lblWorksDate.Tag = "hide";
            // 
            // lblCapSOIN
            // 
            this.lblCapSOIN.Location = new System.Drawing.Point(215, 64);
            this.lblCapSOIN.Name = "lblCapSOIN";
            this.lblCapSOIN.Size = new System.Drawing.Size(85, 13);
            this.lblCapSOIN.Text = "SO ID/Item:";
            this.lblCapSOIN.Tag = "hide";
            // 
            // lblSOIN
            // 
            this.lblSOIN.AutoEllipsis = true;
            this.lblSOIN.Location = new System.Drawing.Point(302, 64);
            this.lblSOIN.Name = "lblSOIN";
            this.lblSOIN.Size = new System.Drawing.Size(113, 13);
            this.lblSOIN.Text = "";
            this.lblSOIN.Tag = "hide";
            // 
            // lblCapQuote
            // 
            this.lblCapQuote.Location = new System.Drawing.Point(215, 86);
            this.lblCapQuote.Name = "lblCapQuote";
            this.lblCapQuote.Size = new System.Drawing.Size(85, 13);
            this.lblCapQuote.Text = "Quote ID/Item:";
            this.lblCapQuote.Tag = "hide";
            // 
            // lblQuote
            // 
            this.lblQuote.AutoEllipsis = true;
            this.lblQuote.Location = new System.Drawing.Point(302, 86);
            this.lblQuote.Name = "lblQuote";
            this.lblQuote.Size = new System.Drawing.Size(113, 13);
            this.lblQuote.Text = "";
            this.lblQuote.Tag = "hide";
            // 
            // lblCapOrderRecDate
            // 
            this.lblCapOrderRecDate.Location = new System.Drawing.Point(215, 108);
            this.lblCapOrderRecDate.Name = "lblCapOrderRecDate";
            this.lblCapOrderRecDate.Size = new System.Drawing.Size(85, 13);
            this.lblCapOrderRecDate.Text = "Order Rec Date:";
            this.lblCapOrderRecDate.Tag = "hide";
            // 
            // lblOrderRecDate
            // 
            this.lblOrderRecDate.AutoEllipsis = true;
            this.lblOrderRecDate.Location = new System.Drawing.Point(302, 108);
            this.lblOrderRecDate.Name = "lblOrderRecDate";
            this.lblOrderRecDate.Size = new System.Drawing.Size(113, 13);
            this.lblOrderRecDate.Text = "";
            this.lblOrderRecDate.Tag = "hide";
            // 
            // lblCapPORecDate
            // 
            this.lblCapPORecDate.Location = new System.Drawing.Point(215, 130);
            this.lblCapPORecDate.Name = "lblCapPORecDate";
            this.lblCapPORecDate.Size = new System.Drawing.Size(85, 13);
            this.lblCapPORecDate.Text = "PO Rec Date:";
            this.lblCapPORecDate.Tag = "hide";
            // 
            // lblPORecDate
            // 
            this.lblPORecDate.AutoEllipsis = true;
            this.lblPORecDate.Location = new System.Drawing.Point(302, 130);
            this.lblPORecDate.Name = "lblPORecDate";
            this.lblPORecDate.Size = new System.Drawing.Size(113, 13);
            this.lblPORecDate.Text = "";
            this.lblPORecDate.Tag = "hide";
            // 
            // lblCapExternalRef
            // 
            this.lblCapExternalRef.Location = new System.Drawing.Point(215, 152);
            this.lblCapExternalRef.Name = "lblCapExternalRef";
            this.lblCapExternalRef.Size = new System.Drawing.Size(85, 13);
            this.lblCapExternalRef.Text = "External Ref:";
            this.lblCapExternalRef.Tag = "hide";
            // 
            // lblExternalRef
            // 
            this.lblExternalRef.AutoEllipsis = true;
            this.lblExternalRef.Location = new System.Drawing.Point(302, 152);
            this.lblExternalRef.Name = "lblExternalRef";
            this.lblExternalRef.Size = new System.Drawing.Size(113, 13);
            this.lblExternalRef.Text = "";
            this.lblExternalRef.Tag = "hide";
            // 
            // lblCapVC
            // 
            this.lblCapVC.Location = new System.Drawing.Point(420, 20);
            this.lblCapVC.Name = "lblCapVC";
            this.lblCapVC.Size = new System.Drawing.Size(85, 13);
            this.lblCapVC.Text = "VAT Code:";
            this.lblCapVC.Tag = "hide";
            // 
            // lblVC
            // 
            this.lblVC.AutoEllipsis = true;
            this.lblVC.Location = new System.Drawing.Point(507, 20);
            this.lblVC.Name = "lblVC";
            this.lblVC.Size = new System.Drawing.Size(113, 13);
            this.lblVC.Text = "";
            this.lblVC.Tag = "hide";
            // 
            // lblCapFIM
            // 
            this.lblCapFIM.Location = new System.Drawing.Point(420, 42);
            this.lblCapFIM.Name = "lblCapFIM";
            this.lblCapFIM.Size = new System.Drawing.Size(85, 13);
            this.lblCapFIM.Text = "FIM:";
            this.lblCapFIM.Tag = "hide";
            // 
            // lblFIM
            // 
            this.lblFIM.AutoEllipsis = true;
            this.lblFIM.Location = new System.Drawing.Point(507, 42);
            this.lblFIM.Name = "lblFIM";
            this.lblFIM.Size = new System.Drawing.Size(113, 13);
            this.lblFIM.Text = "";
            this.lblFIM.Tag = "hide";
            // 
            // lblCapEnteredBy
            // 
            this.lblCapEnteredBy.Location = new System.Drawing.Point(420, 64);
            this.lblCapEnteredBy.Name = "lblCapEnteredBy";
            this.lblCapEnteredBy.Size = new System.Drawing.Size(85, 13);
            this.lblCapEnteredBy.Text = "Entered By:";
            // 
            // lblEnteredBy
            // 
            this.lblEnteredBy.AutoEllipsis = true;
            this.lblEnteredBy.Location = new System.Drawing.Point(507, 64);
            this.lblEnteredBy.Name = "lblEnteredBy";
            this.lblEnteredBy.Size = new System.Drawing.Size(113, 13);
            this.lblEnteredBy.Text = "";
            // 
            // lblCapEstimator
            // 
            this.lblCapEstimator.Location = new System.Drawing.Point(420, 86);
            this.lblCapEstimator.Name = "lblCapEstimator";
            this.lblCapEstimator.Size = new System.Drawing.Size(85, 13);
            this.lblCapEstimator.Text = "Estimator:";
            // 
            // lblEstimator
            // 
            this.lblEstimator.AutoEllipsis = true;
            this.lblEstimator.Location = new System.Drawing.Point(507, 86);
            this.lblEstimator.Name = "lblEstimator";
            this.lblEstimator.Size = new System.Drawing.Size(113, 13);
            this.lblEstimator.Text = "";
            // 
            // lblCapTopLevelAssy
            // 
            this.lblCapTopLevelAssy.Location = new System.Drawing.Point(420, 108);
            this.lblCapTopLevelAssy.Name = "lblCapTopLevelAssy";
            this.lblCapTopLevelAssy.Size = new System.Drawing.Size(85, 13);
            this.lblCapTopLevelAssy.Text = "Top Level Assy:";
            // 
            // lblTopLevelAssy
            // 
            this.lblTopLevelAssy.AutoEllipsis = true;
            this.lblTopLevelAssy.Location = new System.Drawing.Point(507, 108);
            this.lblTopLevelAssy.Name = "lblTopLevelAssy";
            this.lblTopLevelAssy.Size = new System.Drawing.Size(113, 13);
            this.lblTopLevelAssy.Text = "";
            // 
            // lblStockBuild
            // 
            this.lblStockBuild.AutoSize = true;
            this.lblStockBuild.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblStockBuild.ForeColor = System.Drawing.Color.Red;
            this.lblStockBuild.Location = new System.Drawing.Point(340, 200);
            this.lblStockBuild.Name = "lblStockBuild";
            this.lblStockBuild.Text = "STOCK BUILD";
            this.lblStockBuild.Visible = false;
            // 
            // cbrCofCRequired
            // 
            this.cbrCofCRequired.AutoCheck = false;
            this.cbrCofCRequired.AutoSize = true;
            this.cbrCofCRequired.Location = new System.Drawing.Point(10, 200);
            this.cbrCofCRequired.Name = "cbrCofCRequired";
            this.cbrCofCRequired.Text = "C of C";
            this.cbrCofCRequired.Tag = "hide";
            // 
            // cbrCofARequired
            // 
            this.cbrCofARequired.AutoCheck = false;
            this.cbrCofARequired.AutoSize = true;
            this.cbrCofARequired.Location = new System.Drawing.Point(120, 200);
            this.cbrCofARequired.Name = "cbrCofARequired";
            this.cbrCofARequired.Text = "C of A";
            this.cbrCofARequired.Tag = "hide";
            // 
            // cbrCoCRequiredOMAP
            // 
            this.cbrCoCRequiredOMAP.AutoCheck = false;
            this.cbrCoCRequiredOMAP.AutoSize = true;
            this.cbrCoCRequiredOMAP.Location = new System.Drawing.Point(230, 200);
            this.cbrCoCRequiredOMAP.Name = "cbrCoCRequiredOMAP";
            this.cbrCoCRequiredOMAP.Text = "C of C (OM/AP)";
            this.cbrCoCRequiredOMAP.Tag = "hide";
            // 
            // cbrCoCRequiredOM
            // 
            this.cbrCoCRequiredOM.AutoCheck = false;
            this.cbrCoCRequiredOM.AutoSize = true;
            this.cbrCoCRequiredOM.Location = new System.Drawing.Point(10, 220);
            this.cbrCoCRequiredOM.Name = "cbrCoCRequiredOM";
            this.cbrCoCRequiredOM.Text = "C of C (OM)";
            this.cbrCoCRequiredOM.Tag = "hide";
            // 
            // cbrFairRequired
            // 
            this.cbrFairRequired.AutoCheck = false;
            this.cbrFairRequired.AutoSize = true;
            this.cbrFairRequired.Location = new System.Drawing.Point(120, 220);
            this.cbrFairRequired.Name = "cbrFairRequired";
            this.cbrFairRequired.Text = "FAIR";
            this.cbrFairRequired.Tag = "hide";
            // 
            // cbrTestingReq
            // 
            this.cbrTestingReq.AutoCheck = false;
            this.cbrTestingReq.AutoSize = true;
            this.cbrTestingReq.Location = new System.Drawing.Point(230, 220);
            this.cbrTestingReq.Name = "cbrTestingReq";
            this.cbrTestingReq.Text = "Testing";
            this.cbrTestingReq.Tag = "hide";
            // 
            // pnlSummary
            // 
            this.pnlSummary.Controls.Add(this.lblHeadEst);
            this.pnlSummary.Controls.Add(this.lblHeadAct);
            this.pnlSummary.Controls.Add(this.lblHeadVar);
            this.pnlSummary.Controls.Add(this.lblRow1);
            this.pnlSummary.Controls.Add(this.lblRow2);
            this.pnlSummary.Controls.Add(this.lblRow3);
            this.pnlSummary.Controls.Add(this.lblRow4);
            this.pnlSummary.Controls.Add(this.lblRow5);
            this.pnlSummary.Controls.Add(this.lblRow6);
            this.pnlSummary.Controls.Add(this.lblRow7);
            this.pnlSummary.Controls.Add(this.lblRow8);
            this.pnlSummary.Controls.Add(this.lblRow9);
            this.pnlSummary.Controls.Add(this.E1);
            this.pnlSummary.Controls.Add(this.A1);
            this.pnlSummary.Controls.Add(this.V1);
            this.pnlSummary.Controls.Add(this.E2);
            this.pnlSummary.Controls.Add(this.A2);
            this.pnlSummary.Controls.Add(this.V2);
            this.pnlSummary.Controls.Add(this.E3);
            this.pnlSummary.Controls.Add(this.A3);
            this.pnlSummary.Controls.Add(this.V3);
            this.pnlSummary.Controls.Add(this.E4);
            this.pnlSummary.Controls.Add(this.A4);
            this.pnlSummary.Controls.Add(this.V4);
            this.pnlSummary.Controls.Add(this.E5);
            this.pnlSummary.Controls.Add(this.A5);
            this.pnlSummary.Controls.Add(this.V5);
            this.pnlSummary.Controls.Add(this.E6);
            this.pnlSummary.Controls.Add(this.A6);
            this.pnlSummary.Controls.Add(this.V6);
            this.pnlSummary.Controls.Add(this.E7);
            this.pnlSummary.Controls.Add(this.A7);
            this.pnlSummary.Controls.Add(this.V7);
            this.pnlSummary.Controls.Add(this.E8);
            this.pnlSummary.Controls.Add(this.A8);
            this.pnlSummary.Controls.Add(this.V8);
            this.pnlSummary.Controls.Add(this.E9);
            this.pnlSummary.Controls.Add(this.A9);
            this.pnlSummary.Controls.Add(this.V9);
            this.pnlSummary.Controls.Add(this.lblSOUnitValue);
            this.pnlSummary.Controls.Add(this.lblCapSOUnitValue);
            this.pnlSummary.Controls.Add(this.lblActualWCReturn);
            this.pnlSummary.Controls.Add(this.lblCapActualWCReturn);
            this.pnlSummary.Controls.Add(this.lblEstimatedWCReturn);
            this.pnlSummary.Controls.Add(this.lblCapEstimatedWCReturn);
            this.pnlSummary.Controls.Add(this.lblRecovery);
            this.pnlSummary.Controls.Add(this.label12);
            this.pnlSummary.Controls.Add(this.label33);
            this.pnlSummary.Controls.Add(this.btnPrint);
            this.pnlSummary.Controls.Add(this.btnHTML);
            this.pnlSummary.Controls.Add(this.btnLoadRecovery);
            this.pnlSummary.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSummary.Location = new System.Drawing.Point(621, 16);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Size = new System.Drawing.Size(560, 231);
            this.pnlSummary.TabIndex = 1;
            // 
            // lblHeadEst
            // 
            this.lblHeadEst.BackColor = System.Drawing.Color.FromArgb(108, 187, 60);
            this.lblHeadEst.Location = new System.Drawing.Point(110, 2);
            this.lblHeadEst.Name = "lblHeadEst";
            this.lblHeadEst.Size = new System.Drawing.Size(78, 18);
            this.lblHeadEst.Text = "Est. (£)";
            this.lblHeadEst.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHeadAct
            // 
            this.lblHeadAct.BackColor = System.Drawing.Color.FromArgb(255, 229, 180);
            this.lblHeadAct.Location = new System.Drawing.Point(190, 2);
            this.lblHeadAct.Name = "lblHeadAct";
            this.lblHeadAct.Size = new System.Drawing.Size(78, 18);
            this.lblHeadAct.Text = "Act. (£)";
            this.lblHeadAct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHeadVar
            // 
            this.lblHeadVar.BackColor = System.Drawing.Color.Pink;
            this.lblHeadVar.Location = new System.Drawing.Point(270, 2);
            this.lblHeadVar.Name = "lblHeadVar";
            this.lblHeadVar.Size = new System.Drawing.Size(78, 18);
            this.lblHeadVar.Text = "Var. (£)";
            this.lblHeadVar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRow1
            // 
            this.lblRow1.Location = new System.Drawing.Point(2, 22);
            this.lblRow1.Name = "lblRow1";
            this.lblRow1.Size = new System.Drawing.Size(105, 18);
            this.lblRow1.Text = "Lab + O/H";
            // 
            // E1
            // 
            this.E1.BackColor = System.Drawing.Color.FromArgb(108, 187, 60);
            this.E1.Location = new System.Drawing.Point(110, 22);
            this.E1.Name = "E1";
            this.E1.Size = new System.Drawing.Size(78, 18);
            this.E1.Text = "0.00";
            this.E1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A1
            // 
            this.A1.BackColor = System.Drawing.Color.FromArgb(255, 229, 180);
            this.A1.Location = new System.Drawing.Point(190, 22);
            this.A1.Name = "A1";
            this.A1.Size = new System.Drawing.Size(78, 18);
            this.A1.Text = "0.00";
            this.A1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // V1
            // 
            this.V1.BackColor = System.Drawing.Color.Pink;
            this.V1.Location = new System.Drawing.Point(270, 22);
            this.V1.Name = "V1";
            this.V1.Size = new System.Drawing.Size(78, 18);
            this.V1.Text = "0.00";
            this.V1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRow2
            // 
            this.lblRow2.Location = new System.Drawing.Point(2, 42);
            this.lblRow2.Name = "lblRow2";
            this.lblRow2.Size = new System.Drawing.Size(105, 18);
            this.lblRow2.Text = "XS + M/U(%)";
            // 
            // E2
            // 
            this.E2.BackColor = System.Drawing.Color.FromArgb(108, 187, 60);
            this.E2.Location = new System.Drawing.Point(110, 42);
            this.E2.Name = "E2";
            this.E2.Size = new System.Drawing.Size(78, 18);
            this.E2.Text = "0.00";
            this.E2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A2
            // 
            this.A2.BackColor = System.Drawing.Color.FromArgb(255, 229, 180);
            this.A2.Location = new System.Drawing.Point(190, 42);
            this.A2.Name = "A2";
            this.A2.Size = new System.Drawing.Size(78, 18);
            this.A2.Text = "0.00";
            this.A2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // V2
            // 
            this.V2.BackColor = System.Drawing.Color.Pink;
            this.V2.Location = new System.Drawing.Point(270, 42);
            this.V2.Name = "V2";
            this.V2.Size = new System.Drawing.Size(78, 18);
            this.V2.Text = "0.00";
            this.V2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRow3
            // 
            this.lblRow3.Location = new System.Drawing.Point(2, 62);
            this.lblRow3.Name = "lblRow3";
            this.lblRow3.Size = new System.Drawing.Size(105, 18);
            this.lblRow3.Text = "BOM + M/U(%)";
            // 
            // E3
            // 
            this.E3.BackColor = System.Drawing.Color.FromArgb(108, 187, 60);
            this.E3.Location = new System.Drawing.Point(110, 62);
            this.E3.Name = "E3";
            this.E3.Size = new System.Drawing.Size(78, 18);
            this.E3.Text = "0.00";
            this.E3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A3
            // 
            this.A3.BackColor = System.Drawing.Color.FromArgb(255, 229, 180);
            this.A3.Location = new System.Drawing.Point(190, 62);
            this.A3.Name = "A3";
            this.A3.Size = new System.Drawing.Size(78, 18);
            this.A3.Text = "0.00";
            this.A3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // V3
            // 
            this.V3.BackColor = System.Drawing.Color.Pink;
            this.V3.Location = new System.Drawing.Point(270, 62);
            this.V3.Name = "V3";
            this.V3.Size = new System.Drawing.Size(78, 18);
            this.V3.Text = "0.00";
            this.V3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRow4
            // 
            this.lblRow4.Location = new System.Drawing.Point(2, 82);
            this.lblRow4.Name = "lblRow4";
            this.lblRow4.Size = new System.Drawing.Size(105, 18);
            this.lblRow4.Text = "SCP + M/U(%)";
            // 
            // E4
            // 
            this.E4.BackColor = System.Drawing.Color.FromArgb(108, 187, 60);
            this.E4.Location = new System.Drawing.Point(110, 82);
            this.E4.Name = "E4";
            this.E4.Size = new System.Drawing.Size(78, 18);
            this.E4.Text = "0.00";
            this.E4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A4
            // 
            this.A4.BackColor = System.Drawing.Color.FromArgb(255, 229, 180);
            this.A4.Location = new System.Drawing.Point(190, 82);
            this.A4.Name = "A4";
            this.A4.Size = new System.Drawing.Size(78, 18);
            this.A4.Text = "0.00";
            this.A4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // V4
            // 
            this.V4.BackColor = System.Drawing.Color.Pink;
            this.V4.Location = new System.Drawing.Point(270, 82);
            this.V4.Name = "V4";
            this.V4.Size = new System.Drawing.Size(78, 18);
            this.V4.Text = "0.00";
            this.V4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRow5
            // 
            this.lblRow5.Location = new System.Drawing.Point(2, 102);
            this.lblRow5.Name = "lblRow5";
            this.lblRow5.Size = new System.Drawing.Size(105, 18);
            this.lblRow5.Text = "SCL/M + M/U(%)";
            // 
            // E5
            // 
            this.E5.BackColor = System.Drawing.Color.FromArgb(108, 187, 60);
            this.E5.Location = new System.Drawing.Point(110, 102);
            this.E5.Name = "E5";
            this.E5.Size = new System.Drawing.Size(78, 18);
            this.E5.Text = "0.00";
            this.E5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A5
            // 
            this.A5.BackColor = System.Drawing.Color.FromArgb(255, 229, 180);
            this.A5.Location = new System.Drawing.Point(190, 102);
            this.A5.Name = "A5";
            this.A5.Size = new System.Drawing.Size(78, 18);
            this.A5.Text = "0.00";
            this.A5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // V5
            // 
            this.V5.BackColor = System.Drawing.Color.Pink;
            this.V5.Location = new System.Drawing.Point(270, 102);
            this.V5.Name = "V5";
            this.V5.Size = new System.Drawing.Size(78, 18);
            this.V5.Text = "0.00";
            this.V5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRow6
            // 
            this.lblRow6.Location = new System.Drawing.Point(2, 122);
            this.lblRow6.Name = "lblRow6";
            this.lblRow6.Size = new System.Drawing.Size(105, 18);
            this.lblRow6.Text = "Total";
            // 
            // E6
            // 
            this.E6.BackColor = System.Drawing.Color.FromArgb(108, 187, 60);
            this.E6.Location = new System.Drawing.Point(110, 122);
            this.E6.Name = "E6";
            this.E6.Size = new System.Drawing.Size(78, 18);
            this.E6.Text = "0.00";
            this.E6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A6
            // 
            this.A6.BackColor = System.Drawing.Color.FromArgb(255, 229, 180);
            this.A6.Location = new System.Drawing.Point(190, 122);
            this.A6.Name = "A6";
            this.A6.Size = new System.Drawing.Size(78, 18);
            this.A6.Text = "0.00";
            this.A6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // V6
            // 
            this.V6.BackColor = System.Drawing.Color.Pink;
            this.V6.Location = new System.Drawing.Point(270, 122);
            this.V6.Name = "V6";
            this.V6.Size = new System.Drawing.Size(78, 18);
            this.V6.Text = "0.00";
            this.V6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRow7
            // 
            this.lblRow7.Location = new System.Drawing.Point(2, 142);
            this.lblRow7.Name = "lblRow7";
            this.lblRow7.Size = new System.Drawing.Size(105, 18);
            this.lblRow7.Text = "M/C Value";
            // 
            // E7
            // 
            this.E7.BackColor = System.Drawing.Color.FromArgb(108, 187, 60);
            this.E7.Location = new System.Drawing.Point(110, 142);
            this.E7.Name = "E7";
            this.E7.Size = new System.Drawing.Size(78, 18);
            this.E7.Text = "0.00";
            this.E7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A7
            // 
            this.A7.BackColor = System.Drawing.Color.FromArgb(255, 229, 180);
            this.A7.Location = new System.Drawing.Point(190, 142);
            this.A7.Name = "A7";
            this.A7.Size = new System.Drawing.Size(78, 18);
            this.A7.Text = "0.00";
            this.A7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // V7
            // 
            this.V7.BackColor = System.Drawing.Color.Pink;
            this.V7.Location = new System.Drawing.Point(270, 142);
            this.V7.Name = "V7";
            this.V7.Size = new System.Drawing.Size(78, 18);
            this.V7.Text = "0.00";
            this.V7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRow8
            // 
            this.lblRow8.Location = new System.Drawing.Point(2, 162);
            this.lblRow8.Name = "lblRow8";
            this.lblRow8.Size = new System.Drawing.Size(105, 18);
            this.lblRow8.Text = "SO Value";
            // 
            // E8
            // 
            this.E8.BackColor = System.Drawing.Color.FromArgb(108, 187, 60);
            this.E8.Location = new System.Drawing.Point(110, 162);
            this.E8.Name = "E8";
            this.E8.Size = new System.Drawing.Size(78, 18);
            this.E8.Text = "0.00";
            this.E8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A8
            // 
            this.A8.BackColor = System.Drawing.Color.FromArgb(255, 229, 180);
            this.A8.Location = new System.Drawing.Point(190, 162);
            this.A8.Name = "A8";
            this.A8.Size = new System.Drawing.Size(78, 18);
            this.A8.Text = "0.00";
            this.A8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // V8
            // 
            this.V8.BackColor = System.Drawing.Color.Pink;
            this.V8.Location = new System.Drawing.Point(270, 162);
            this.V8.Name = "V8";
            this.V8.Size = new System.Drawing.Size(78, 18);
            this.V8.Text = "0.00";
            this.V8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRow9
            // 
            this.lblRow9.Location = new System.Drawing.Point(2, 182);
            this.lblRow9.Name = "lblRow9";
            this.lblRow9.Size = new System.Drawing.Size(105, 18);
            this.lblRow9.Text = "SO Unit";
            this.lblRow9.Visible = false;
            // 
            // E9
            // 
            this.E9.BackColor = System.Drawing.Color.FromArgb(108, 187, 60);
            this.E9.Location = new System.Drawing.Point(110, 182);
            this.E9.Name = "E9";
            this.E9.Size = new System.Drawing.Size(78, 18);
            this.E9.Text = "0.00";
            this.E9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.E9.Visible = false;
            // 
            // A9
            // 
            this.A9.BackColor = System.Drawing.Color.FromArgb(255, 229, 180);
            this.A9.Location = new System.Drawing.Point(190, 182);
            this.A9.Name = "A9";
            this.A9.Size = new System.Drawing.Size(78, 18);
            this.A9.Text = "0.00";
            this.A9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.A9.Visible = false;
            // 
            // V9
            // 
            this.V9.BackColor = System.Drawing.Color.Pink;
            this.V9.Location = new System.Drawing.Point(270, 182);
            this.V9.Name = "V9";
            this.V9.Size = new System.Drawing.Size(78, 18);
            this.V9.Text = "0.00";
            this.V9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.V9.Visible = false;
            // 
            // lblCapSOUnitValue
            // 
            this.lblCapSOUnitValue.AutoSize = true;
            this.lblCapSOUnitValue.Location = new System.Drawing.Point(355, 4);
            this.lblCapSOUnitValue.Name = "lblCapSOUnitValue";
            this.lblCapSOUnitValue.Text = "SO Unit (£):";
            // 
            // lblSOUnitValue
            // 
            this.lblSOUnitValue.Location = new System.Drawing.Point(470, 4);
            this.lblSOUnitValue.Name = "lblSOUnitValue";
            this.lblSOUnitValue.Size = new System.Drawing.Size(85, 13);
            this.lblSOUnitValue.Text = "0.00";
            // 
            // lblCapActualWCReturn
            // 
            this.lblCapActualWCReturn.AutoSize = true;
            this.lblCapActualWCReturn.Location = new System.Drawing.Point(355, 26);
            this.lblCapActualWCReturn.Name = "lblCapActualWCReturn";
            this.lblCapActualWCReturn.Text = "Act W/C Return (£):";
            // 
            // lblActualWCReturn
            // 
            this.lblActualWCReturn.Location = new System.Drawing.Point(470, 26);
            this.lblActualWCReturn.Name = "lblActualWCReturn";
            this.lblActualWCReturn.Size = new System.Drawing.Size(85, 13);
            this.lblActualWCReturn.Text = "0.00";
            // 
            // lblCapEstimatedWCReturn
            // 
            this.lblCapEstimatedWCReturn.AutoSize = true;
            this.lblCapEstimatedWCReturn.Location = new System.Drawing.Point(355, 48);
            this.lblCapEstimatedWCReturn.Name = "lblCapEstimatedWCReturn";
            this.lblCapEstimatedWCReturn.Text = "Est W/C Return (£):";
            // 
            // lblEstimatedWCReturn
            // 
            this.lblEstimatedWCReturn.Location = new System.Drawing.Point(470, 48);
            this.lblEstimatedWCReturn.Name = "lblEstimatedWCReturn";
            this.lblEstimatedWCReturn.Size = new System.Drawing.Size(85, 13);
            this.lblEstimatedWCReturn.Text = "0.00";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(355, 70);
            this.label12.Name = "label12";
            this.label12.Text = "Recovery (%):";
            // 
            // lblRecovery
            // 
            this.lblRecovery.Location = new System.Drawing.Point(470, 70);
            this.lblRecovery.Name = "lblRecovery";
            this.lblRecovery.Size = new System.Drawing.Size(85, 13);
            this.lblRecovery.Text = "0.00";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(355, 92);
            this.label33.Name = "label33";
            this.label33.Text = "(recovery against labour)";
            this.label33.Click += new System.EventHandler(this.label33_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(355, 115);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(135, 25);
            this.btnPrint.TabIndex = 10;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnHTML
            // 
            this.btnHTML.Location = new System.Drawing.Point(355, 145);
            this.btnHTML.Name = "btnHTML";
            this.btnHTML.Size = new System.Drawing.Size(135, 25);
            this.btnHTML.TabIndex = 11;
            this.btnHTML.Text = "HTML";
            this.btnHTML.UseVisualStyleBackColor = true;
            this.btnHTML.Click += new System.EventHandler(this.btnHTML_Click);
            // 
            // btnLoadRecovery
            // 
            this.btnLoadRecovery.Location = new System.Drawing.Point(355, 175);
            this.btnLoadRecovery.Name = "btnLoadRecovery";
            this.btnLoadRecovery.Size = new System.Drawing.Size(135, 25);
            this.btnLoadRecovery.TabIndex = 12;
            this.btnLoadRecovery.Text = "Load Recovery History";
            this.btnLoadRecovery.UseVisualStyleBackColor = true;
            this.btnLoadRecovery.Click += new System.EventHandler(this.btnLoadRecovery_Click);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpEstimatedVsActual);
            this.tcMain.Controls.Add(this.tpWorkCenterCosts);
            this.tcMain.Controls.Add(this.tpLabourCosts);
            this.tcMain.Controls.Add(this.tpExternalCosts);
            this.tcMain.Controls.Add(this.tpSalesInvoiceDetails);
            this.tcMain.Controls.Add(this.tpSFDCNotes);
            this.tcMain.Controls.Add(this.tpHistory);
            this.tcMain.Controls.Add(this.tpRework);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tcMain.Location = new System.Drawing.Point(0, 250);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(1184, 361);
            this.tcMain.TabIndex = 1;
            this.tcMain.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl1_DrawItem);
            // 
            // tpEstimatedVsActual
            // 
            this.tpEstimatedVsActual.Controls.Add(this.dgvEstimatedvActual);
            this.tpEstimatedVsActual.Controls.Add(this.pnlEstimatedVsActual);
            this.tpEstimatedVsActual.Location = new System.Drawing.Point(4, 22);
            this.tpEstimatedVsActual.Name = "tpEstimatedVsActual";
            this.tpEstimatedVsActual.Padding = new System.Windows.Forms.Padding(3);
            this.tpEstimatedVsActual.Size = new System.Drawing.Size(1176, 335);
            this.tpEstimatedVsActual.Text = "Estimated Vs Actual";
            this.tpEstimatedVsActual.UseVisualStyleBackColor = true;
            // 
            // dgvEstimatedvActual
            // 
            this.dgvEstimatedvActual.AllowUserToAddRows = false;
            this.dgvEstimatedvActual.AllowUserToDeleteRows = false;
            this.dgvEstimatedvActual.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEstimatedvActual.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.estStage,
            this.estWork_Centre,
            this.estProg_Hours,
            this.estSet_hours,
            this.estRun_Hours,
            this.estTotal_Hours,
            this.estHourlyRate,
            this.actWork_Centre,
            this.actProg_Hours,
            this.actSet_Hours,
            this.actRun_Hours,
            this.actTotal_Hours,
            this.varTotal_Hours});
            this.dgvEstimatedvActual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEstimatedvActual.Name = "dgvEstimatedvActual";
            this.dgvEstimatedvActual.ReadOnly = true;
            this.dgvEstimatedvActual.RowHeadersVisible = false;
            this.dgvEstimatedvActual.TabIndex = 0;
            this.dgvEstimatedvActual.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEstimatedvActual_CellDoubleClick);
            // 
            // estStage
            // 
            this.estStage.DataPropertyName = "Stage";
            this.estStage.HeaderText = "Stage";
            this.estStage.Name = "estStage";
            this.estStage.ReadOnly = true;
            // 
            // estWork_Centre
            // 
            this.estWork_Centre.DataPropertyName = "Work_Centre";
            this.estWork_Centre.HeaderText = "Est. W/C";
            this.estWork_Centre.Name = "estWork_Centre";
            this.estWork_Centre.ReadOnly = true;
            // 
            // estProg_Hours
            // 
            this.estProg_Hours.DataPropertyName = "estProg_Hours";
            this.estProg_Hours.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.estProg_Hours.HeaderText = "Est. Prog (Hrs)";
            this.estProg_Hours.Name = "estProg_Hours";
            this.estProg_Hours.ReadOnly = true;
            // 
            // estSet_hours
            // 
            this.estSet_hours.DataPropertyName = "estSet_Hours";
            this.estSet_hours.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.estSet_hours.HeaderText = "Est. Set (Hrs)";
            this.estSet_hours.Name = "estSet_hours";
            this.estSet_hours.ReadOnly = true;
            // 
            // estRun_Hours
            // 
            this.estRun_Hours.DataPropertyName = "estRun_Hours";
            this.estRun_Hours.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.estRun_Hours.HeaderText = "Est. Run (Hrs)";
            this.estRun_Hours.Name = "estRun_Hours";
            this.estRun_Hours.ReadOnly = true;
            // 
            // estTotal_Hours
            // 
            this.estTotal_Hours.DataPropertyName = "estTotal_Hours";
            this.estTotal_Hours.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.estTotal_Hours.HeaderText = "Est. Total (Hrs)";
            this.estTotal_Hours.Name = "estTotal_Hours";
            this.estTotal_Hours.ReadOnly = true;
            // 
            // estHourlyRate
            // 
            this.estHourlyRate.DataPropertyName = "Hourly_Rate";
            this.estHourlyRate.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.estHourlyRate.HeaderText = "Rate (£)";
            this.estHourlyRate.Name = "estHourlyRate";
            this.estHourlyRate.ReadOnly = true;
            // 
            // actWork_Centre
            // 
            this.actWork_Centre.DataPropertyName = "actWork_Centre";
            this.actWork_Centre.HeaderText = "Act. W/C";
            this.actWork_Centre.Name = "actWork_Centre";
            this.actWork_Centre.ReadOnly = true;
            // 
            // actProg_Hours
            // 
            this.actProg_Hours.DataPropertyName = "actProg_Hours";
            this.actProg_Hours.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.actProg_Hours.HeaderText = "Act. Prog (Hrs)";
            this.actProg_Hours.Name = "actProg_Hours";
            this.actProg_Hours.ReadOnly = true;
            // 
            // actSet_Hours
            // 
            this.actSet_Hours.DataPropertyName = "actSet_Hours";
            this.actSet_Hours.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.actSet_Hours.HeaderText = "Act. Set (Hrs)";
            this.actSet_Hours.Name = "actSet_Hours";
            this.actSet_Hours.ReadOnly = true;
            // 
            // actRun_Hours
            // 
            this.actRun_Hours.DataPropertyName = "actRun_Hours";
            this.actRun_Hours.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.actRun_Hours.HeaderText = "Act. Run (Hrs)";
            this.actRun_Hours.Name = "actRun_Hours";
            this.actRun_Hours.ReadOnly = true;
            // 
            // actTotal_Hours
            // 
            this.actTotal_Hours.DataPropertyName = "actTotal_Hours";
            this.actTotal_Hours.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.actTotal_Hours.HeaderText = "Act. Total (Hrs)";
            this.actTotal_Hours.Name = "actTotal_Hours";
            this.actTotal_Hours.ReadOnly = true;
            // 
            // varTotal_Hours
            // 
            this.varTotal_Hours.DataPropertyName = "varTotal_Hours";
            this.varTotal_Hours.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.varTotal_Hours.HeaderText = "Var. (Hrs)";
            this.varTotal_Hours.Name = "varTotal_Hours";
            this.varTotal_Hours.ReadOnly = true;
            // 
            // pnlEstimatedVsActual
            // 
            this.pnlEstimatedVsActual.Controls.Add(this.txtEstTotalHours);
            this.pnlEstimatedVsActual.Controls.Add(this.lblFootEstTotalHours);
            this.pnlEstimatedVsActual.Controls.Add(this.txtActTotalHours);
            this.pnlEstimatedVsActual.Controls.Add(this.lblFootActTotalHours);
            this.pnlEstimatedVsActual.Controls.Add(this.txtVarTotalHours);
            this.pnlEstimatedVsActual.Controls.Add(this.lblFootVarTotalHours);
            this.pnlEstimatedVsActual.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEstimatedVsActual.Name = "pnlEstimatedVsActual";
            this.pnlEstimatedVsActual.Size = new System.Drawing.Size(1170, 32);
            // 
            // lblFootEstTotalHours
            // 
            this.lblFootEstTotalHours.AutoSize = true;
            this.lblFootEstTotalHours.Location = new System.Drawing.Point(8, 9);
            this.lblFootEstTotalHours.Name = "lblFootEstTotalHours";
            this.lblFootEstTotalHours.Text = "Est. Total (Hrs)";
            // 
            // txtEstTotalHours
            // 
            this.txtEstTotalHours.Location = new System.Drawing.Point(110, 6);
            this.txtEstTotalHours.Name = "txtEstTotalHours";
            this.txtEstTotalHours.ReadOnly = true;
            this.txtEstTotalHours.Size = new System.Drawing.Size(100, 20);
            this.txtEstTotalHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFootActTotalHours
            // 
            this.lblFootActTotalHours.AutoSize = true;
            this.lblFootActTotalHours.Location = new System.Drawing.Point(238, 9);
            this.lblFootActTotalHours.Name = "lblFootActTotalHours";
            this.lblFootActTotalHours.Text = "Act. Total (Hrs)";
            // 
            // txtActTotalHours
            // 
            this.txtActTotalHours.Location = new System.Drawing.Point(340, 6);
            this.txtActTotalHours.Name = "txtActTotalHours";
            this.txtActTotalHours.ReadOnly = true;
            this.txtActTotalHours.Size = new System.Drawing.Size(100, 20);
            this.txtActTotalHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFootVarTotalHours
            // 
            this.lblFootVarTotalHours.AutoSize = true;
            this.lblFootVarTotalHours.Location = new System.Drawing.Point(468, 9);
            this.lblFootVarTotalHours.Name = "lblFootVarTotalHours";
            this.lblFootVarTotalHours.Text = "Var. (Hrs)";
            // 
            // txtVarTotalHours
            // 
            this.txtVarTotalHours.Location = new System.Drawing.Point(570, 6);
            this.txtVarTotalHours.Name = "txtVarTotalHours";
            this.txtVarTotalHours.ReadOnly = true;
            this.txtVarTotalHours.Size = new System.Drawing.Size(100, 20);
            this.txtVarTotalHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tpWorkCenterCosts
            // 
            this.tpWorkCenterCosts.Controls.Add(this.dgvWorkCenterCosts);
            this.tpWorkCenterCosts.Controls.Add(this.pnlWorkCenterCosts);
            this.tpWorkCenterCosts.Location = new System.Drawing.Point(4, 22);
            this.tpWorkCenterCosts.Name = "tpWorkCenterCosts";
            this.tpWorkCenterCosts.Padding = new System.Windows.Forms.Padding(3);
            this.tpWorkCenterCosts.Size = new System.Drawing.Size(1176, 335);
            this.tpWorkCenterCosts.Text = "Work Centre Costs";
            this.tpWorkCenterCosts.UseVisualStyleBackColor = true;
            // 
            // dgvWorkCenterCosts
            // 
            this.dgvWorkCenterCosts.AllowUserToAddRows = false;
            this.dgvWorkCenterCosts.AllowUserToDeleteRows = false;
            this.dgvWorkCenterCosts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWorkCenterCosts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.wcWeekEndingDate,
            this.wcName,
            this.wcClockNo,
            this.wcRate,
            this.wcStage,
            this.wcRework,
            this.wcRemake,
            this.SMC,
            this.wcWorkCentre,
            this.wcProg,
            this.wcSet,
            this.wcRun,
            this.wcTotal,
            this.wcValue});
            this.dgvWorkCenterCosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWorkCenterCosts.Name = "dgvWorkCenterCosts";
            this.dgvWorkCenterCosts.ReadOnly = true;
            this.dgvWorkCenterCosts.RowHeadersVisible = false;
            this.dgvWorkCenterCosts.TabIndex = 0;
            // 
            // wcWeekEndingDate
            // 
            this.wcWeekEndingDate.DataPropertyName = "Week_Ending";
            this.wcWeekEndingDate.HeaderText = "Week Ending";
            this.wcWeekEndingDate.Name = "wcWeekEndingDate";
            this.wcWeekEndingDate.ReadOnly = true;
            // 
            // wcName
            // 
            this.wcName.DataPropertyName = "Personnel_Name";
            this.wcName.HeaderText = "Name";
            this.wcName.Name = "wcName";
            this.wcName.ReadOnly = true;
            // 
            // wcClockNo
            // 
            this.wcClockNo.DataPropertyName = "Clock_No";
            this.wcClockNo.HeaderText = "Clock No";
            this.wcClockNo.Name = "wcClockNo";
            this.wcClockNo.ReadOnly = true;
            // 
            // wcRate
            // 
            this.wcRate.DataPropertyName = "Work_Centre_Hourly_Rate";
            this.wcRate.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.wcRate.HeaderText = "Rate (£)";
            this.wcRate.Name = "wcRate";
            this.wcRate.ReadOnly = true;
            // 
            // wcStage
            // 
            this.wcStage.DataPropertyName = "Stage";
            this.wcStage.HeaderText = "Stage";
            this.wcStage.Name = "wcStage";
            this.wcStage.ReadOnly = true;
            // 
            // wcRework
            // 
            this.wcRework.DataPropertyName = "Rework";
            this.wcRework.HeaderText = "RW";
            this.wcRework.Name = "wcRework";
            this.wcRework.ReadOnly = true;
            // 
            // wcRemake
            // 
            this.wcRemake.DataPropertyName = "Remake";
            this.wcRemake.HeaderText = "RM";
            this.wcRemake.Name = "wcRemake";
            this.wcRemake.ReadOnly = true;
            // 
            // SMC
            // 
            this.SMC.DataPropertyName = "Second_MC";
            this.SMC.HeaderText = "2nd M/C";
            this.SMC.Name = "SMC";
            this.SMC.ReadOnly = true;
            // 
            // wcWorkCentre
            // 
            this.wcWorkCentre.DataPropertyName = "Work_Centre";
            this.wcWorkCentre.HeaderText = "W/C";
            this.wcWorkCentre.Name = "wcWorkCentre";
            this.wcWorkCentre.ReadOnly = true;
            // 
            // wcProg
            // 
            this.wcProg.DataPropertyName = "Prog_Hours";
            this.wcProg.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.wcProg.HeaderText = "Prog (Hrs)";
            this.wcProg.Name = "wcProg";
            this.wcProg.ReadOnly = true;
            // 
            // wcSet
            // 
            this.wcSet.DataPropertyName = "Set_Hours";
            this.wcSet.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.wcSet.HeaderText = "Set (Hrs)";
            this.wcSet.Name = "wcSet";
            this.wcSet.ReadOnly = true;
            // 
            // wcRun
            // 
            this.wcRun.DataPropertyName = "Run_Hours";
            this.wcRun.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.wcRun.HeaderText = "Run (Hrs)";
            this.wcRun.Name = "wcRun";
            this.wcRun.ReadOnly = true;
            // 
            // wcTotal
            // 
            this.wcTotal.DataPropertyName = "Total_Hours";
            this.wcTotal.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.wcTotal.HeaderText = "Total (Hrs)";
            this.wcTotal.Name = "wcTotal";
            this.wcTotal.ReadOnly = true;
            // 
            // wcValue
            // 
            this.wcValue.DataPropertyName = "Value";
            this.wcValue.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.wcValue.HeaderText = "Value (£)";
            this.wcValue.Name = "wcValue";
            this.wcValue.ReadOnly = true;
            // 
            // pnlWorkCenterCosts
            // 
            this.pnlWorkCenterCosts.Controls.Add(this.txtWCTotalHours);
            this.pnlWorkCenterCosts.Controls.Add(this.lblFootWCTotalHours);
            this.pnlWorkCenterCosts.Controls.Add(this.txtWCTotalValue);
            this.pnlWorkCenterCosts.Controls.Add(this.lblFootWCTotalValue);
            this.pnlWorkCenterCosts.Controls.Add(this.txtAverageWCRate);
            this.pnlWorkCenterCosts.Controls.Add(this.lblFootAverageWCRate);
            this.pnlWorkCenterCosts.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlWorkCenterCosts.Name = "pnlWorkCenterCosts";
            this.pnlWorkCenterCosts.Size = new System.Drawing.Size(1170, 32);
            // 
            // lblFootWCTotalHours
            // 
            this.lblFootWCTotalHours.AutoSize = true;
            this.lblFootWCTotalHours.Location = new System.Drawing.Point(8, 9);
            this.lblFootWCTotalHours.Name = "lblFootWCTotalHours";
            this.lblFootWCTotalHours.Text = "Total (Hrs)";
            // 
            // txtWCTotalHours
            // 
            this.txtWCTotalHours.Location = new System.Drawing.Point(110, 6);
            this.txtWCTotalHours.Name = "txtWCTotalHours";
            this.txtWCTotalHours.ReadOnly = true;
            this.txtWCTotalHours.Size = new System.Drawing.Size(100, 20);
            this.txtWCTotalHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFootWCTotalValue
            // 
            this.lblFootWCTotalValue.AutoSize = true;
            this.lblFootWCTotalValue.Location = new System.Drawing.Point(238, 9);
            this.lblFootWCTotalValue.Name = "lblFootWCTotalValue";
            this.lblFootWCTotalValue.Text = "Total (£)";
            // 
            // txtWCTotalValue
            // 
            this.txtWCTotalValue.Location = new System.Drawing.Point(340, 6);
            this.txtWCTotalValue.Name = "txtWCTotalValue";
            this.txtWCTotalValue.ReadOnly = true;
            this.txtWCTotalValue.Size = new System.Drawing.Size(100, 20);
            this.txtWCTotalValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFootAverageWCRate
            // 
            this.lblFootAverageWCRate.AutoSize = true;
            this.lblFootAverageWCRate.Location = new System.Drawing.Point(468, 9);
            this.lblFootAverageWCRate.Name = "lblFootAverageWCRate";
            this.lblFootAverageWCRate.Text = "Avg. Rate (£)";
            // 
            // txtAverageWCRate
            // 
            this.txtAverageWCRate.Location = new System.Drawing.Point(570, 6);
            this.txtAverageWCRate.Name = "txtAverageWCRate";
            this.txtAverageWCRate.ReadOnly = true;
            this.txtAverageWCRate.Size = new System.Drawing.Size(100, 20);
            this.txtAverageWCRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tpLabourCosts
            // 
            this.tpLabourCosts.Controls.Add(this.dgvLabourCosts);
            this.tpLabourCosts.Controls.Add(this.pnlLabourCosts);
            this.tpLabourCosts.Location = new System.Drawing.Point(4, 22);
            this.tpLabourCosts.Name = "tpLabourCosts";
            this.tpLabourCosts.Padding = new System.Windows.Forms.Padding(3);
            this.tpLabourCosts.Size = new System.Drawing.Size(1176, 335);
            this.tpLabourCosts.Text = "Labour Costs";
            this.tpLabourCosts.UseVisualStyleBackColor = true;
            // 
            // dgvLabourCosts
            // 
            this.dgvLabourCosts.AllowUserToAddRows = false;
            this.dgvLabourCosts.AllowUserToDeleteRows = false;
            this.dgvLabourCosts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLabourCosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLabourCosts.Name = "dgvLabourCosts";
            this.dgvLabourCosts.ReadOnly = true;
            this.dgvLabourCosts.RowHeadersVisible = false;
            this.dgvLabourCosts.TabIndex = 0;
            // 
            // pnlLabourCosts
            // 
            this.pnlLabourCosts.Controls.Add(this.txtTotalHours);
            this.pnlLabourCosts.Controls.Add(this.lblFootTotalHours);
            this.pnlLabourCosts.Controls.Add(this.txtTotalValue);
            this.pnlLabourCosts.Controls.Add(this.lblFootTotalValue);
            this.pnlLabourCosts.Controls.Add(this.txtAverageLabourRate);
            this.pnlLabourCosts.Controls.Add(this.lblFootAverageLabourRate);
            this.pnlLabourCosts.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLabourCosts.Name = "pnlLabourCosts";
            this.pnlLabourCosts.Size = new System.Drawing.Size(1170, 32);
            // 
            // lblFootTotalHours
            // 
            this.lblFootTotalHours.AutoSize = true;
            this.lblFootTotalHours.Location = new System.Drawing.Point(8, 9);
            this.lblFootTotalHours.Name = "lblFootTotalHours";
            this.lblFootTotalHours.Text = "Total (Hrs)";
            // 
            // txtTotalHours
            // 
            this.txtTotalHours.Location = new System.Drawing.Point(110, 6);
            this.txtTotalHours.Name = "txtTotalHours";
            this.txtTotalHours.ReadOnly = true;
            this.txtTotalHours.Size = new System.Drawing.Size(100, 20);
            this.txtTotalHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFootTotalValue
            // 
            this.lblFootTotalValue.AutoSize = true;
            this.lblFootTotalValue.Location = new System.Drawing.Point(238, 9);
            this.lblFootTotalValue.Name = "lblFootTotalValue";
            this.lblFootTotalValue.Text = "Total (£)";
            // 
            // txtTotalValue
            // 
            this.txtTotalValue.Location = new System.Drawing.Point(340, 6);
            this.txtTotalValue.Name = "txtTotalValue";
            this.txtTotalValue.ReadOnly = true;
            this.txtTotalValue.Size = new System.Drawing.Size(100, 20);
            this.txtTotalValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFootAverageLabourRate
            // 
            this.lblFootAverageLabourRate.AutoSize = true;
            this.lblFootAverageLabourRate.Location = new System.Drawing.Point(468, 9);
            this.lblFootAverageLabourRate.Name = "lblFootAverageLabourRate";
            this.lblFootAverageLabourRate.Text = "Avg. Rate (£)";
            // 
            // txtAverageLabourRate
            // 
            this.txtAverageLabourRate.Location = new System.Drawing.Point(570, 6);
            this.txtAverageLabourRate.Name = "txtAverageLabourRate";
            this.txtAverageLabourRate.ReadOnly = true;
            this.txtAverageLabourRate.Size = new System.Drawing.Size(100, 20);
            this.txtAverageLabourRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tpExternalCosts
            // 
            this.tpExternalCosts.Controls.Add(this.dgvExternalCosts);
            this.tpExternalCosts.Controls.Add(this.pnlExternalCosts);
            this.tpExternalCosts.Location = new System.Drawing.Point(4, 22);
            this.tpExternalCosts.Name = "tpExternalCosts";
            this.tpExternalCosts.Padding = new System.Windows.Forms.Padding(3);
            this.tpExternalCosts.Size = new System.Drawing.Size(1176, 335);
            this.tpExternalCosts.Text = "External Costs";
            this.tpExternalCosts.UseVisualStyleBackColor = true;
            // 
            // dgvExternalCosts
            // 
            this.dgvExternalCosts.AllowUserToAddRows = false;
            this.dgvExternalCosts.AllowUserToDeleteRows = false;
            this.dgvExternalCosts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExternalCosts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PO_ID,
            this.Item_No,
            this.PO_Supplier,
            this.PO_Description,
            this.PO_Qty,
            this.PO_Rec_Qty,
            this.PO_Inv_Qty,
            this.Unit_Price,
            this.PO_Cost,
            this.PO_NL_ID});
            this.dgvExternalCosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvExternalCosts.Name = "dgvExternalCosts";
            this.dgvExternalCosts.ReadOnly = true;
            this.dgvExternalCosts.RowHeadersVisible = false;
            this.dgvExternalCosts.TabIndex = 0;
            this.dgvExternalCosts.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExternalCosts_CellContentClick);
            this.dgvExternalCosts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExternalCosts_CellDoubleClick);
            // 
            // PO_ID
            // 
            this.PO_ID.DataPropertyName = "PO_ID";
            this.PO_ID.HeaderText = "PO ID";
            this.PO_ID.Name = "PO_ID";
            this.PO_ID.ReadOnly = true;
            // 
            // Item_No
            // 
            this.Item_No.DataPropertyName = "Item_No";
            this.Item_No.HeaderText = "I/N";
            this.Item_No.Name = "Item_No";
            this.Item_No.ReadOnly = true;
            // 
            // PO_Supplier
            // 
            this.PO_Supplier.DataPropertyName = "Company_Name";
            this.PO_Supplier.HeaderText = "Supplier";
            this.PO_Supplier.Name = "PO_Supplier";
            this.PO_Supplier.ReadOnly = true;
            // 
            // PO_Description
            // 
            this.PO_Description.DataPropertyName = "Non_Stock_Part_Description";
            this.PO_Description.HeaderText = "Description";
            this.PO_Description.Name = "PO_Description";
            this.PO_Description.ReadOnly = true;
            // 
            // PO_Qty
            // 
            this.PO_Qty.DataPropertyName = "Qty";
            this.PO_Qty.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.PO_Qty.HeaderText = "Order Qty";
            this.PO_Qty.Name = "PO_Qty";
            this.PO_Qty.ReadOnly = true;
            // 
            // PO_Rec_Qty
            // 
            this.PO_Rec_Qty.DataPropertyName = "Received_Qty";
            this.PO_Rec_Qty.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.PO_Rec_Qty.HeaderText = "Rec. Qty";
            this.PO_Rec_Qty.Name = "PO_Rec_Qty";
            this.PO_Rec_Qty.ReadOnly = true;
            // 
            // PO_Inv_Qty
            // 
            this.PO_Inv_Qty.DataPropertyName = "Invoice_Qty";
            this.PO_Inv_Qty.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.PO_Inv_Qty.HeaderText = "Inv. Qty";
            this.PO_Inv_Qty.Name = "PO_Inv_Qty";
            this.PO_Inv_Qty.ReadOnly = true;
            // 
            // Unit_Price
            // 
            this.Unit_Price.DataPropertyName = "Unit_Price";
            this.Unit_Price.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.Unit_Price.HeaderText = "Unit (£)";
            this.Unit_Price.Name = "Unit_Price";
            this.Unit_Price.ReadOnly = true;
            // 
            // PO_Cost
            // 
            this.PO_Cost.DataPropertyName = "Cost";
            this.PO_Cost.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.PO_Cost.HeaderText = "Cost (£)";
            this.PO_Cost.Name = "PO_Cost";
            this.PO_Cost.ReadOnly = true;
            // 
            // PO_NL_ID
            // 
            this.PO_NL_ID.DataPropertyName = "Nominal_ID";
            this.PO_NL_ID.HeaderText = "NL ID";
            this.PO_NL_ID.Name = "PO_NL_ID";
            this.PO_NL_ID.ReadOnly = true;
            // 
            // pnlExternalCosts
            // 
            this.pnlExternalCosts.Controls.Add(this.txtCostTotal);
            this.pnlExternalCosts.Controls.Add(this.lblFootCostTotal);
            this.pnlExternalCosts.Controls.Add(this.txtMUTotal);
            this.pnlExternalCosts.Controls.Add(this.lblFootMUTotal);
            this.pnlExternalCosts.Controls.Add(this.txtTotalTotal);
            this.pnlExternalCosts.Controls.Add(this.lblFootTotalTotal);
            this.pnlExternalCosts.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlExternalCosts.Name = "pnlExternalCosts";
            this.pnlExternalCosts.Size = new System.Drawing.Size(1170, 32);
            // 
            // lblFootCostTotal
            // 
            this.lblFootCostTotal.AutoSize = true;
            this.lblFootCostTotal.Location = new System.Drawing.Point(8, 9);
            this.lblFootCostTotal.Name = "lblFootCostTotal";
            this.lblFootCostTotal.Text = "Cost (£)";
            // 
            // txtCostTotal
            // 
            this.txtCostTotal.Location = new System.Drawing.Point(110, 6);
            this.txtCostTotal.Name = "txtCostTotal";
            this.txtCostTotal.ReadOnly = true;
            this.txtCostTotal.Size = new System.Drawing.Size(100, 20);
            this.txtCostTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFootMUTotal
            // 
            this.lblFootMUTotal.AutoSize = true;
            this.lblFootMUTotal.Location = new System.Drawing.Point(238, 9);
            this.lblFootMUTotal.Name = "lblFootMUTotal";
            this.lblFootMUTotal.Text = "M/U (£)";
            // 
            // txtMUTotal
            // 
            this.txtMUTotal.Location = new System.Drawing.Point(340, 6);
            this.txtMUTotal.Name = "txtMUTotal";
            this.txtMUTotal.ReadOnly = true;
            this.txtMUTotal.Size = new System.Drawing.Size(100, 20);
            this.txtMUTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFootTotalTotal
            // 
            this.lblFootTotalTotal.AutoSize = true;
            this.lblFootTotalTotal.Location = new System.Drawing.Point(468, 9);
            this.lblFootTotalTotal.Name = "lblFootTotalTotal";
            this.lblFootTotalTotal.Text = "Total (£)";
            // 
            // txtTotalTotal
            // 
            this.txtTotalTotal.Location = new System.Drawing.Point(570, 6);
            this.txtTotalTotal.Name = "txtTotalTotal";
            this.txtTotalTotal.ReadOnly = true;
            this.txtTotalTotal.Size = new System.Drawing.Size(100, 20);
            this.txtTotalTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tpSalesInvoiceDetails
            // 
            this.tpSalesInvoiceDetails.Controls.Add(this.dgvSalesInvoiceDetails);
            this.tpSalesInvoiceDetails.Controls.Add(this.pnlSalesInvoiceDetails);
            this.tpSalesInvoiceDetails.Location = new System.Drawing.Point(4, 22);
            this.tpSalesInvoiceDetails.Name = "tpSalesInvoiceDetails";
            this.tpSalesInvoiceDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpSalesInvoiceDetails.Size = new System.Drawing.Size(1176, 335);
            this.tpSalesInvoiceDetails.Text = "Sales Invoice Details";
            this.tpSalesInvoiceDetails.UseVisualStyleBackColor = true;
            // 
            // dgvSalesInvoiceDetails
            // 
            this.dgvSalesInvoiceDetails.AllowUserToAddRows = false;
            this.dgvSalesInvoiceDetails.AllowUserToDeleteRows = false;
            this.dgvSalesInvoiceDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSalesInvoiceDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SI_ID,
            this.SI_IN,
            this.SI_Date,
            this.SI_Qty_Desp,
            this.SI_Unit_Price,
            this.SI_Value,
            this.SI_NL_ID,
            this.SI_Vat_Code,
            this.SI_Despatch_Notes});
            this.dgvSalesInvoiceDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSalesInvoiceDetails.Name = "dgvSalesInvoiceDetails";
            this.dgvSalesInvoiceDetails.ReadOnly = true;
            this.dgvSalesInvoiceDetails.RowHeadersVisible = false;
            this.dgvSalesInvoiceDetails.TabIndex = 0;
            this.dgvSalesInvoiceDetails.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesInvoiceDetails_CellContentClick);
            this.dgvSalesInvoiceDetails.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesInvoiceDetails_CellDoubleClick);
            // 
            // SI_ID
            // 
            this.SI_ID.DataPropertyName = "SI_ID";
            this.SI_ID.HeaderText = "SI ID";
            this.SI_ID.Name = "SI_ID";
            this.SI_ID.ReadOnly = true;
            // 
            // SI_IN
            // 
            this.SI_IN.DataPropertyName = "Line_No";
            this.SI_IN.HeaderText = "I/N";
            this.SI_IN.Name = "SI_IN";
            this.SI_IN.ReadOnly = true;
            // 
            // SI_Date
            // 
            this.SI_Date.DataPropertyName = "SI_Date";
            this.SI_Date.HeaderText = "Date";
            this.SI_Date.Name = "SI_Date";
            this.SI_Date.ReadOnly = true;
            // 
            // SI_Qty_Desp
            // 
            this.SI_Qty_Desp.DataPropertyName = "Qty";
            this.SI_Qty_Desp.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.SI_Qty_Desp.HeaderText = "Qty Desp.";
            this.SI_Qty_Desp.Name = "SI_Qty_Desp";
            this.SI_Qty_Desp.ReadOnly = true;
            // 
            // SI_Unit_Price
            // 
            this.SI_Unit_Price.DataPropertyName = "Unit_Price";
            this.SI_Unit_Price.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.SI_Unit_Price.HeaderText = "Unit (£)";
            this.SI_Unit_Price.Name = "SI_Unit_Price";
            this.SI_Unit_Price.ReadOnly = true;
            // 
            // SI_Value
            // 
            this.SI_Value.DataPropertyName = "Net_Price";
            this.SI_Value.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.SI_Value.HeaderText = "Value (£)";
            this.SI_Value.Name = "SI_Value";
            this.SI_Value.ReadOnly = true;
            // 
            // SI_NL_ID
            // 
            this.SI_NL_ID.DataPropertyName = "Nominal_Code";
            this.SI_NL_ID.HeaderText = "NL ID";
            this.SI_NL_ID.Name = "SI_NL_ID";
            this.SI_NL_ID.ReadOnly = true;
            // 
            // SI_Vat_Code
            // 
            this.SI_Vat_Code.DataPropertyName = "VAT_Code";
            this.SI_Vat_Code.HeaderText = "VAT Code";
            this.SI_Vat_Code.Name = "SI_Vat_Code";
            this.SI_Vat_Code.ReadOnly = true;
            // 
            // SI_Despatch_Notes
            // 
            this.SI_Despatch_Notes.DataPropertyName = "Notes";
            this.SI_Despatch_Notes.HeaderText = "Despatch Notes";
            this.SI_Despatch_Notes.Name = "SI_Despatch_Notes";
            this.SI_Despatch_Notes.ReadOnly = true;
            // 
            // pnlSalesInvoiceDetails
            // 
            this.pnlSalesInvoiceDetails.Controls.Add(this.txtSI_Value_Total);
            this.pnlSalesInvoiceDetails.Controls.Add(this.lblFootSI_Value_Total);
            this.pnlSalesInvoiceDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSalesInvoiceDetails.Name = "pnlSalesInvoiceDetails";
            this.pnlSalesInvoiceDetails.Size = new System.Drawing.Size(1170, 32);
            // 
            // lblFootSI_Value_Total
            // 
            this.lblFootSI_Value_Total.AutoSize = true;
            this.lblFootSI_Value_Total.Location = new System.Drawing.Point(8, 9);
            this.lblFootSI_Value_Total.Name = "lblFootSI_Value_Total";
            this.lblFootSI_Value_Total.Text = "Invoiced Value (£)";
            // 
            // txtSI_Value_Total
            // 
            this.txtSI_Value_Total.Location = new System.Drawing.Point(110, 6);
            this.txtSI_Value_Total.Name = "txtSI_Value_Total";
            this.txtSI_Value_Total.ReadOnly = true;
            this.txtSI_Value_Total.Size = new System.Drawing.Size(100, 20);
            this.txtSI_Value_Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tpSFDCNotes
            // 
            this.tpSFDCNotes.Controls.Add(this.dgvSFDCNotes);
            this.tpSFDCNotes.Location = new System.Drawing.Point(4, 22);
            this.tpSFDCNotes.Name = "tpSFDCNotes";
            this.tpSFDCNotes.Padding = new System.Windows.Forms.Padding(3);
            this.tpSFDCNotes.Size = new System.Drawing.Size(1176, 335);
            this.tpSFDCNotes.Text = "SFDC Notes";
            this.tpSFDCNotes.UseVisualStyleBackColor = true;
            // 
            // dgvSFDCNotes
            // 
            this.dgvSFDCNotes.AllowUserToAddRows = false;
            this.dgvSFDCNotes.AllowUserToDeleteRows = false;
            this.dgvSFDCNotes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSFDCNotes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SFDC_Stage,
            this.SFDC_Employee,
            this.SFDC_Note});
            this.dgvSFDCNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSFDCNotes.Name = "dgvSFDCNotes";
            this.dgvSFDCNotes.ReadOnly = true;
            this.dgvSFDCNotes.RowHeadersVisible = false;
            this.dgvSFDCNotes.TabIndex = 0;
            // 
            // SFDC_Stage
            // 
            this.SFDC_Stage.DataPropertyName = "Stage";
            this.SFDC_Stage.HeaderText = "Stage";
            this.SFDC_Stage.Name = "SFDC_Stage";
            this.SFDC_Stage.ReadOnly = true;
            // 
            // SFDC_Employee
            // 
            this.SFDC_Employee.DataPropertyName = "Personnel_Name";
            this.SFDC_Employee.HeaderText = "Employee";
            this.SFDC_Employee.Name = "SFDC_Employee";
            this.SFDC_Employee.ReadOnly = true;
            // 
            // SFDC_Note
            // 
            this.SFDC_Note.DataPropertyName = "Notes";
            this.SFDC_Note.HeaderText = "Note";
            this.SFDC_Note.Name = "SFDC_Note";
            this.SFDC_Note.ReadOnly = true;
            // 
            // tpHistory
            // 
            this.tpHistory.Controls.Add(this.dgvRecoveryHistory);
            this.tpHistory.Controls.Add(this.pnlHistoryTop);
            this.tpHistory.Location = new System.Drawing.Point(4, 22);
            this.tpHistory.Name = "tpHistory";
            this.tpHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tpHistory.Size = new System.Drawing.Size(1176, 335);
            this.tpHistory.Text = "Recovery History";
            this.tpHistory.UseVisualStyleBackColor = true;
            // 
            // dgvRecoveryHistory
            // 
            this.dgvRecoveryHistory.AllowUserToAddRows = false;
            this.dgvRecoveryHistory.AllowUserToDeleteRows = false;
            this.dgvRecoveryHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRecoveryHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.History_PRO_ID,
            this.HIstory_Date,
            this.History_Qty,
            this.History_Issue_Level,
            this.History_Unit_Price,
            this.History_Recovery});
            this.dgvRecoveryHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRecoveryHistory.Name = "dgvRecoveryHistory";
            this.dgvRecoveryHistory.ReadOnly = true;
            this.dgvRecoveryHistory.RowHeadersVisible = false;
            this.dgvRecoveryHistory.TabIndex = 0;
            this.dgvRecoveryHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRecoveryHistory_CellDoubleClick);
            // 
            // History_PRO_ID
            // 
            this.History_PRO_ID.DataPropertyName = "PRO_ID";
            this.History_PRO_ID.HeaderText = "PRO ID";
            this.History_PRO_ID.Name = "History_PRO_ID";
            this.History_PRO_ID.ReadOnly = true;
            // 
            // HIstory_Date
            // 
            this.HIstory_Date.DataPropertyName = "PRO_Date";
            this.HIstory_Date.HeaderText = "Date";
            this.HIstory_Date.Name = "HIstory_Date";
            this.HIstory_Date.ReadOnly = true;
            // 
            // History_Qty
            // 
            this.History_Qty.DataPropertyName = "Man_Qty";
            this.History_Qty.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.History_Qty.HeaderText = "Qty";
            this.History_Qty.Name = "History_Qty";
            this.History_Qty.ReadOnly = true;
            // 
            // History_Issue_Level
            // 
            this.History_Issue_Level.DataPropertyName = "Issue_Level";
            this.History_Issue_Level.HeaderText = "I/L";
            this.History_Issue_Level.Name = "History_Issue_Level";
            this.History_Issue_Level.ReadOnly = true;
            // 
            // History_Unit_Price
            // 
            this.History_Unit_Price.DataPropertyName = "Unit_Price";
            this.History_Unit_Price.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.History_Unit_Price.HeaderText = "Unit (£)";
            this.History_Unit_Price.Name = "History_Unit_Price";
            this.History_Unit_Price.ReadOnly = true;
            // 
            // History_Recovery
            // 
            this.History_Recovery.DataPropertyName = "Recovery";
            this.History_Recovery.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Format = "N2", Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.History_Recovery.HeaderText = "Recovery (%)";
            this.History_Recovery.Name = "History_Recovery";
            this.History_Recovery.ReadOnly = true;
            // 
            // tpRework
            // 
            this.tpRework.Controls.Add(this.gridControl2);
            this.tpRework.Location = new System.Drawing.Point(4, 22);
            this.tpRework.Name = "tpRework";
            this.tpRework.Padding = new System.Windows.Forms.Padding(3);
            this.tpRework.Size = new System.Drawing.Size(1176, 335);
            this.tpRework.Text = "Rework / Remake";
            this.tpRework.UseVisualStyleBackColor = true;
            // 
            // pnlHistoryTop
            // 
            this.pnlHistoryTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHistoryTop.Name = "pnlHistoryTop";
            this.pnlHistoryTop.Size = new System.Drawing.Size(1170, 4);
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.MainView = this.gvRemake;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.TabIndex = 0;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRemake});
            // 
            // gvRemake
            // 
            this.gvRemake.GridControl = this.gridControl2;
            this.gvRemake.Name = "gvRemake";
            this.gvRemake.OptionsBehavior.Editable = false;
            this.gvRemake.OptionsView.ShowGroupPanel = false;
            // 
            // pnlNotes
            // 
            this.pnlNotes.Controls.Add(this.txtQANotes);
            this.pnlNotes.Controls.Add(this.lblNotes0);
            this.pnlNotes.Controls.Add(this.txtInternalNotes);
            this.pnlNotes.Controls.Add(this.lblNotes1);
            this.pnlNotes.Controls.Add(this.txtExternalNotes);
            this.pnlNotes.Controls.Add(this.lblNotes2);
            this.pnlNotes.Controls.Add(this.txtSpecialRequirements);
            this.pnlNotes.Controls.Add(this.lblNotes3);
            this.pnlNotes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNotes.Location = new System.Drawing.Point(0, 611);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Size = new System.Drawing.Size(1184, 90);
            // 
            // lblNotes0
            // 
            this.lblNotes0.AutoSize = true;
            this.lblNotes0.Location = new System.Drawing.Point(5, 3);
            this.lblNotes0.Name = "lblNotes0";
            this.lblNotes0.Text = "QA Notes";
            // 
            // txtQANotes
            // 
            this.txtQANotes.Location = new System.Drawing.Point(5, 19);
            this.txtQANotes.Multiline = true;
            this.txtQANotes.Name = "txtQANotes";
            this.txtQANotes.ReadOnly = true;
            this.txtQANotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtQANotes.Size = new System.Drawing.Size(285, 66);
            // 
            // lblNotes1
            // 
            this.lblNotes1.AutoSize = true;
            this.lblNotes1.Location = new System.Drawing.Point(300, 3);
            this.lblNotes1.Name = "lblNotes1";
            this.lblNotes1.Text = "Internal Notes";
            // 
            // txtInternalNotes
            // 
            this.txtInternalNotes.Location = new System.Drawing.Point(300, 19);
            this.txtInternalNotes.Multiline = true;
            this.txtInternalNotes.Name = "txtInternalNotes";
            this.txtInternalNotes.ReadOnly = true;
            this.txtInternalNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInternalNotes.Size = new System.Drawing.Size(285, 66);
            // 
            // lblNotes2
            // 
            this.lblNotes2.AutoSize = true;
            this.lblNotes2.Location = new System.Drawing.Point(595, 3);
            this.lblNotes2.Name = "lblNotes2";
            this.lblNotes2.Text = "External Notes";
            // 
            // txtExternalNotes
            // 
            this.txtExternalNotes.Location = new System.Drawing.Point(595, 19);
            this.txtExternalNotes.Multiline = true;
            this.txtExternalNotes.Name = "txtExternalNotes";
            this.txtExternalNotes.ReadOnly = true;
            this.txtExternalNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtExternalNotes.Size = new System.Drawing.Size(285, 66);
            // 
            // lblNotes3
            // 
            this.lblNotes3.AutoSize = true;
            this.lblNotes3.Location = new System.Drawing.Point(890, 3);
            this.lblNotes3.Name = "lblNotes3";
            this.lblNotes3.Text = "Special Requirements";
            // 
            // txtSpecialRequirements
            // 
            this.txtSpecialRequirements.Location = new System.Drawing.Point(890, 19);
            this.txtSpecialRequirements.Multiline = true;
            this.txtSpecialRequirements.Name = "txtSpecialRequirements";
            this.txtSpecialRequirements.ReadOnly = true;
            this.txtSpecialRequirements.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSpecialRequirements.Size = new System.Drawing.Size(285, 66);
            // 
            // frmCostCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 701);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.pnlNotes);
            this.Controls.Add(this.gbProductionOrderDetails);
            this.Name = "frmCostCard";
            this.Text = "Cost Card";
            this.Load += new System.EventHandler(this.frmCostCard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEstimatedvActual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorkCenterCosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLabourCosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExternalCosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesInvoiceDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSFDCNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecoveryHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRemake)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.gbProductionOrderDetails.ResumeLayout(false);
            this.gbProductionOrderDetails.PerformLayout();
            this.pnlSummary.ResumeLayout(false);
            this.pnlSummary.PerformLayout();
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotes.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpEstimatedVsActual;
        private System.Windows.Forms.DataGridView dgvEstimatedvActual;
        private System.Windows.Forms.TabPage tpWorkCenterCosts;
        private System.Windows.Forms.DataGridView dgvWorkCenterCosts;
        private System.Windows.Forms.TabPage tpLabourCosts;
        private System.Windows.Forms.DataGridView dgvLabourCosts;
        private System.Windows.Forms.TabPage tpExternalCosts;
        private System.Windows.Forms.DataGridView dgvExternalCosts;
        private System.Windows.Forms.TabPage tpSalesInvoiceDetails;
        private System.Windows.Forms.DataGridView dgvSalesInvoiceDetails;
        private System.Windows.Forms.TabPage tpSFDCNotes;
        private System.Windows.Forms.DataGridView dgvSFDCNotes;
        private System.Windows.Forms.TabPage tpHistory;
        private System.Windows.Forms.DataGridView dgvRecoveryHistory;
        private System.Windows.Forms.TabPage tpRework;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRemake;
        private System.Windows.Forms.GroupBox gbProductionOrderDetails;
        private System.Windows.Forms.Panel pnlSummary;
        private System.Windows.Forms.Panel pnlNotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn estStage;
        private System.Windows.Forms.DataGridViewTextBoxColumn estWork_Centre;
        private System.Windows.Forms.DataGridViewTextBoxColumn estProg_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn estSet_hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn estRun_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn estTotal_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn estHourlyRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn actWork_Centre;
        private System.Windows.Forms.DataGridViewTextBoxColumn actProg_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn actSet_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn actRun_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn actTotal_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn varTotal_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn wcWeekEndingDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn wcName;
        private System.Windows.Forms.DataGridViewTextBoxColumn wcClockNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn wcRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn wcStage;
        private System.Windows.Forms.DataGridViewCheckBoxColumn wcRework;
        private System.Windows.Forms.DataGridViewCheckBoxColumn wcRemake;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SMC;
        private System.Windows.Forms.DataGridViewTextBoxColumn wcWorkCentre;
        private System.Windows.Forms.DataGridViewTextBoxColumn wcProg;
        private System.Windows.Forms.DataGridViewTextBoxColumn wcSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn wcRun;
        private System.Windows.Forms.DataGridViewTextBoxColumn wcTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn wcValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Item_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_Supplier;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_Rec_Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_Inv_Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit_Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_Cost;
        private System.Windows.Forms.DataGridViewTextBoxColumn PO_NL_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SI_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SI_IN;
        private System.Windows.Forms.DataGridViewTextBoxColumn SI_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn SI_Qty_Desp;
        private System.Windows.Forms.DataGridViewTextBoxColumn SI_Unit_Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn SI_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn SI_NL_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SI_Vat_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn SI_Despatch_Notes;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFDC_Stage;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFDC_Employee;
        private System.Windows.Forms.DataGridViewTextBoxColumn SFDC_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn History_PRO_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn HIstory_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn History_Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn History_Issue_Level;
        private System.Windows.Forms.DataGridViewTextBoxColumn History_Unit_Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn History_Recovery;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.Label lblBuyer;
        private System.Windows.Forms.Label lblPONo;
        private System.Windows.Forms.Label lblPOQty;
        private System.Windows.Forms.Label lblProductCode;
        private System.Windows.Forms.Label lblLineDescription;
        private System.Windows.Forms.Label lblManQty;
        private System.Windows.Forms.Label lblDelDate;
        private System.Windows.Forms.Label lblWorksDate;
        private System.Windows.Forms.Label lblSOIN;
        private System.Windows.Forms.Label lblQuote;
        private System.Windows.Forms.Label lblOrderRecDate;
        private System.Windows.Forms.Label lblPORecDate;
        private System.Windows.Forms.Label lblExternalRef;
        private System.Windows.Forms.Label lblVC;
        private System.Windows.Forms.Label lblFIM;
        private System.Windows.Forms.Label lblEnteredBy;
        private System.Windows.Forms.Label lblEstimator;
        private System.Windows.Forms.Label lblTopLevelAssy;
        private System.Windows.Forms.Label lblCapCustomer;
        private System.Windows.Forms.Label lblCapBuyer;
        private System.Windows.Forms.Label lblCapPONo;
        private System.Windows.Forms.Label lblCapPOQty;
        private System.Windows.Forms.Label lblCapProductCode;
        private System.Windows.Forms.Label lblCapLineDescription;
        private System.Windows.Forms.Label lblCapManQty;
        private System.Windows.Forms.Label lblCapDelDate;
        private System.Windows.Forms.Label lblCapWorksDate;
        private System.Windows.Forms.Label lblCapSOIN;
        private System.Windows.Forms.Label lblCapQuote;
        private System.Windows.Forms.Label lblCapOrderRecDate;
        private System.Windows.Forms.Label lblCapPORecDate;
        private System.Windows.Forms.Label lblCapExternalRef;
        private System.Windows.Forms.Label lblCapVC;
        private System.Windows.Forms.Label lblCapFIM;
        private System.Windows.Forms.Label lblCapEnteredBy;
        private System.Windows.Forms.Label lblCapEstimator;
        private System.Windows.Forms.Label lblCapTopLevelAssy;
        private System.Windows.Forms.Label lblStockBuild;
        private System.Windows.Forms.CheckBox cbrCofCRequired;
        private System.Windows.Forms.CheckBox cbrCofARequired;
        private System.Windows.Forms.CheckBox cbrCoCRequiredOMAP;
        private System.Windows.Forms.CheckBox cbrCoCRequiredOM;
        private System.Windows.Forms.CheckBox cbrFairRequired;
        private System.Windows.Forms.CheckBox cbrTestingReq;
        private System.Windows.Forms.Label E1;
        private System.Windows.Forms.Label A1;
        private System.Windows.Forms.Label V1;
        private System.Windows.Forms.Label E2;
        private System.Windows.Forms.Label A2;
        private System.Windows.Forms.Label V2;
        private System.Windows.Forms.Label E3;
        private System.Windows.Forms.Label A3;
        private System.Windows.Forms.Label V3;
        private System.Windows.Forms.Label E4;
        private System.Windows.Forms.Label A4;
        private System.Windows.Forms.Label V4;
        private System.Windows.Forms.Label E5;
        private System.Windows.Forms.Label A5;
        private System.Windows.Forms.Label V5;
        public System.Windows.Forms.Label E6;
        private System.Windows.Forms.Label A6;
        private System.Windows.Forms.Label V6;
        private System.Windows.Forms.Label E7;
        private System.Windows.Forms.Label A7;
        private System.Windows.Forms.Label V7;
        private System.Windows.Forms.Label E8;
        private System.Windows.Forms.Label A8;
        private System.Windows.Forms.Label V8;
        private System.Windows.Forms.Label E9;
        private System.Windows.Forms.Label A9;
        private System.Windows.Forms.Label V9;
        private System.Windows.Forms.Label lblRow1;
        private System.Windows.Forms.Label lblRow2;
        private System.Windows.Forms.Label lblRow3;
        private System.Windows.Forms.Label lblRow4;
        private System.Windows.Forms.Label lblRow5;
        private System.Windows.Forms.Label lblRow6;
        private System.Windows.Forms.Label lblRow7;
        private System.Windows.Forms.Label lblRow8;
        private System.Windows.Forms.Label lblRow9;
        private System.Windows.Forms.Label lblHeadEst;
        private System.Windows.Forms.Label lblHeadAct;
        private System.Windows.Forms.Label lblHeadVar;
        public System.Windows.Forms.Label lblSOUnitValue;
        private System.Windows.Forms.Label lblCapSOUnitValue;
        private System.Windows.Forms.Label lblActualWCReturn;
        private System.Windows.Forms.Label lblCapActualWCReturn;
        private System.Windows.Forms.Label lblEstimatedWCReturn;
        private System.Windows.Forms.Label lblCapEstimatedWCReturn;
        public System.Windows.Forms.Label lblRecovery;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnHTML;
        private System.Windows.Forms.Button btnLoadRecovery;
        private System.Windows.Forms.TextBox txtQANotes;
        private System.Windows.Forms.TextBox txtInternalNotes;
        private System.Windows.Forms.TextBox txtExternalNotes;
        private System.Windows.Forms.TextBox txtSpecialRequirements;
        private System.Windows.Forms.Label lblNotes0;
        private System.Windows.Forms.Label lblNotes1;
        private System.Windows.Forms.Label lblNotes2;
        private System.Windows.Forms.Label lblNotes3;
        private System.Windows.Forms.Panel pnlEstimatedVsActual;
        public System.Windows.Forms.TextBox txtEstTotalHours;
        private System.Windows.Forms.Label lblFootEstTotalHours;
        private System.Windows.Forms.TextBox txtActTotalHours;
        private System.Windows.Forms.Label lblFootActTotalHours;
        private System.Windows.Forms.TextBox txtVarTotalHours;
        private System.Windows.Forms.Label lblFootVarTotalHours;
        private System.Windows.Forms.Panel pnlWorkCenterCosts;
        private System.Windows.Forms.TextBox txtWCTotalHours;
        private System.Windows.Forms.Label lblFootWCTotalHours;
        private System.Windows.Forms.TextBox txtWCTotalValue;
        private System.Windows.Forms.Label lblFootWCTotalValue;
        private System.Windows.Forms.TextBox txtAverageWCRate;
        private System.Windows.Forms.Label lblFootAverageWCRate;
        private System.Windows.Forms.Panel pnlLabourCosts;
        private System.Windows.Forms.TextBox txtTotalHours;
        private System.Windows.Forms.Label lblFootTotalHours;
        private System.Windows.Forms.TextBox txtTotalValue;
        private System.Windows.Forms.Label lblFootTotalValue;
        private System.Windows.Forms.TextBox txtAverageLabourRate;
        private System.Windows.Forms.Label lblFootAverageLabourRate;
        private System.Windows.Forms.Panel pnlExternalCosts;
        private System.Windows.Forms.TextBox txtCostTotal;
        private System.Windows.Forms.Label lblFootCostTotal;
        private System.Windows.Forms.TextBox txtMUTotal;
        private System.Windows.Forms.Label lblFootMUTotal;
        private System.Windows.Forms.TextBox txtTotalTotal;
        private System.Windows.Forms.Label lblFootTotalTotal;
        private System.Windows.Forms.Panel pnlSalesInvoiceDetails;
        public System.Windows.Forms.TextBox txtSI_Value_Total;
        private System.Windows.Forms.Label lblFootSI_Value_Total;
        private System.Windows.Forms.Panel pnlHistoryTop;
    }
}
