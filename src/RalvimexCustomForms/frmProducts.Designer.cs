namespace NORNEREN.RalvimexCustomForms
{
    partial class frmProducts
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabControl1 = new System.Windows.Forms.TabControl();
            tpProductDetails = new System.Windows.Forms.TabPage();
            btnPasteImage = new System.Windows.Forms.Button();
            btnClearImage = new System.Windows.Forms.Button();
            pbProductImage = new System.Windows.Forms.PictureBox();
            pnlBottom = new System.Windows.Forms.Panel();
            groupBox5 = new System.Windows.Forms.GroupBox();
            dgvProductSuppliers = new System.Windows.Forms.DataGridView();
            panel3 = new System.Windows.Forms.Panel();
            cmbSelectSupplierBy = new System.Windows.Forms.ComboBox();
            label16 = new System.Windows.Forms.Label();
            pnlMiddle = new System.Windows.Forms.Panel();
            pnlRightInnerMiddle = new System.Windows.Forms.Panel();
            groupBox6 = new System.Windows.Forms.GroupBox();
            txtNotes = new System.Windows.Forms.TextBox();
            pnlLeftInnerMiddle = new System.Windows.Forms.Panel();
            panel6 = new System.Windows.Forms.Panel();
            groupBox3 = new System.Windows.Forms.GroupBox();
            btnLookupPurchaseNominalID = new System.Windows.Forms.Button();
            txtPurchaseNominalID = new System.Windows.Forms.TextBox();
            txtBestPrice = new System.Windows.Forms.TextBox();
            label11 = new System.Windows.Forms.Label();
            txtAveragePrice = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            cbCofC = new System.Windows.Forms.CheckBox();
            txtPurchaseUOM = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            txtPurchaseNominalDescription = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            txtCostPrice = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            panel5 = new System.Windows.Forms.Panel();
            groupBox2 = new System.Windows.Forms.GroupBox();
            btnLookupSalesNominalID = new System.Windows.Forms.Button();
            txtSalesNominalID = new System.Windows.Forms.TextBox();
            txtDefaultMarkup = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            txtSalesUOM = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            txtSalesNominalDescription = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            txtSalesPrice = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            pnlTop = new System.Windows.Forms.Panel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            panel8 = new System.Windows.Forms.Panel();
            txtFullDescription = new System.Windows.Forms.TextBox();
            panel9 = new System.Windows.Forms.Panel();
            txtProductCode = new System.Windows.Forms.TextBox();
            panel10 = new System.Windows.Forms.Panel();
            btnSearch = new System.Windows.Forms.Button();
            btnAttachments = new System.Windows.Forms.Button();
            txtIssueNo = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            btnClone = new System.Windows.Forms.Button();
            btnChangeProductCode = new System.Windows.Forms.Button();
            cmsChangeProdcutCodes = new System.Windows.Forms.ContextMenuStrip(components);
            enabledChangeProductCodesButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            panel7 = new System.Windows.Forms.Panel();
            txtReOrderLevel = new System.Windows.Forms.TextBox();
            label32 = new System.Windows.Forms.Label();
            txtBrand = new System.Windows.Forms.TextBox();
            label31 = new System.Windows.Forms.Label();
            cmbProductType = new System.Windows.Forms.ComboBox();
            label30 = new System.Windows.Forms.Label();
            txtEMQ = new System.Windows.Forms.TextBox();
            label29 = new System.Windows.Forms.Label();
            txtEOQ = new System.Windows.Forms.TextBox();
            label28 = new System.Windows.Forms.Label();
            btnViewOriginalProduct = new System.Windows.Forms.Button();
            txtOriginalIssue = new System.Windows.Forms.TextBox();
            label20 = new System.Windows.Forms.Label();
            txtOriginalProductCode = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            txtQTYInStock = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            txtBarcodeNo = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            panel4 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            tpStockInfo = new System.Windows.Forms.TabPage();
            groupBox9 = new System.Windows.Forms.GroupBox();
            txtQtyUsedTotal = new System.Windows.Forms.TextBox();
            txtStockTotal = new System.Windows.Forms.TextBox();
            dgvStockTransactions = new System.Windows.Forms.DataGridView();
            Transaction_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Product_Key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ST_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Transaction_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Sending_Object_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Sending_Object_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Transaction_Allocations = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Rolling_stock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Theo_Rolling = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Notes2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            changeProductionOrderQtyCompleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            createStockMovementsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            bestGuessAllocationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            deleteSelectedRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            viewAllRoutingsForProductCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            runFullStockUpdatesForAllFilteredProductsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            gbStockDetails = new System.Windows.Forms.GroupBox();
            cbLockStock = new System.Windows.Forms.CheckBox();
            txtTotalUOM = new System.Windows.Forms.TextBox();
            lblTotalUOM = new System.Windows.Forms.Label();
            cbIndividual_Stock_Transactions = new System.Windows.Forms.CheckBox();
            button1 = new System.Windows.Forms.Button();
            btnRaiseProductionOrder = new System.Windows.Forms.Button();
            txtWIP = new System.Windows.Forms.TextBox();
            label25 = new System.Windows.Forms.Label();
            txtTheo = new System.Windows.Forms.TextBox();
            label24 = new System.Windows.Forms.Label();
            btnAdjustStock = new System.Windows.Forms.Button();
            txtOnOrder = new System.Windows.Forms.TextBox();
            label23 = new System.Windows.Forms.Label();
            txtAllocated = new System.Windows.Forms.TextBox();
            label22 = new System.Windows.Forms.Label();
            txtInStock = new System.Windows.Forms.TextBox();
            label21 = new System.Windows.Forms.Label();
            tpManufactureProcess = new System.Windows.Forms.TabPage();
            panel11 = new System.Windows.Forms.Panel();
            pnlMiddle2 = new System.Windows.Forms.Panel();
            groupBox8 = new System.Windows.Forms.GroupBox();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(components);
            rawMaterialProductCodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            viewProductHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            addProductToDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            resetGridStylesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            combiID = new DevExpress.XtraGrid.Columns.GridColumn();
            combiCurrentType = new DevExpress.XtraGrid.Columns.GridColumn();
            combiProductCode = new DevExpress.XtraGrid.Columns.GridColumn();
            combiStage = new DevExpress.XtraGrid.Columns.GridColumn();
            combiSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            combiRouting = new DevExpress.XtraGrid.Columns.GridColumn();
            combiWorkCentre = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            combiHourlyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            combiRequiredProductCode = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            combiRequiredProductCodeID = new DevExpress.XtraGrid.Columns.GridColumn();
            combiIssueLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            Product_Type_Abb = new DevExpress.XtraGrid.Columns.GridColumn();
            combiDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            combiSupplierName = new DevExpress.XtraGrid.Columns.GridColumn();
            combiSupplierID = new DevExpress.XtraGrid.Columns.GridColumn();
            combiPEIN = new DevExpress.XtraGrid.Columns.GridColumn();
            combiPEID = new DevExpress.XtraGrid.Columns.GridColumn();
            combiCC = new DevExpress.XtraGrid.Columns.GridColumn();
            combiCCMP = new DevExpress.XtraGrid.Columns.GridColumn();
            combiCA = new DevExpress.XtraGrid.Columns.GridColumn();
            combiTesting = new DevExpress.XtraGrid.Columns.GridColumn();
            combiUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            combiRMCost = new DevExpress.XtraGrid.Columns.GridColumn();
            combiMFROrderQty = new DevExpress.XtraGrid.Columns.GridColumn();
            combiQty = new DevExpress.XtraGrid.Columns.GridColumn();
            combiUnitCost = new DevExpress.XtraGrid.Columns.GridColumn();
            combiDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            combiSetBatchCost = new DevExpress.XtraGrid.Columns.GridColumn();
            combiCarriage = new DevExpress.XtraGrid.Columns.GridColumn();
            combiToolNo = new DevExpress.XtraGrid.Columns.GridColumn();
            combiProgNo = new DevExpress.XtraGrid.Columns.GridColumn();
            combiProgMins = new DevExpress.XtraGrid.Columns.GridColumn();
            combiSetMins = new DevExpress.XtraGrid.Columns.GridColumn();
            combiRunMins = new DevExpress.XtraGrid.Columns.GridColumn();
            combiTotalHours = new DevExpress.XtraGrid.Columns.GridColumn();
            combiTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            combiInternalNotes = new DevExpress.XtraGrid.Columns.GridColumn();
            combiExternalNotes = new DevExpress.XtraGrid.Columns.GridColumn();
            combiFiles = new DevExpress.XtraGrid.Columns.GridColumn();
            combiDays = new DevExpress.XtraGrid.Columns.GridColumn();
            combiUse = new DevExpress.XtraGrid.Columns.GridColumn();
            Nominal_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            Nominal_Description = new DevExpress.XtraGrid.Columns.GridColumn();
            combiPDB = new DevExpress.XtraGrid.Columns.GridColumn();
            UOM_Length = new DevExpress.XtraGrid.Columns.GridColumn();
            Component_Length = new DevExpress.XtraGrid.Columns.GridColumn();
            RO_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            Supplier_Part_No = new DevExpress.XtraGrid.Columns.GridColumn();
            Total_Size = new DevExpress.XtraGrid.Columns.GridColumn();
            Run_As_Second_MC = new DevExpress.XtraGrid.Columns.GridColumn();
            Inspection_Required = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            panel18 = new System.Windows.Forms.Panel();
            txtCombiSetBatchTotal = new System.Windows.Forms.TextBox();
            txtCombiCariageTotal = new System.Windows.Forms.TextBox();
            txtCombiUnitCostTotal = new System.Windows.Forms.TextBox();
            txtCombiTotalHoursTotal = new System.Windows.Forms.TextBox();
            txtCombiRunMinsTotal = new System.Windows.Forms.TextBox();
            txtCombiProgMinsTotal = new System.Windows.Forms.TextBox();
            txtCombiSetMinsTotal = new System.Windows.Forms.TextBox();
            txtCombiTotal = new System.Windows.Forms.TextBox();
            panel16 = new System.Windows.Forms.Panel();
            pnlTLA = new System.Windows.Forms.Panel();
            cbTLAChecked = new System.Windows.Forms.CheckBox();
            txtTLACheckedBy = new System.Windows.Forms.TextBox();
            label35 = new System.Windows.Forms.Label();
            txtTLACheckedOn = new System.Windows.Forms.TextBox();
            label34 = new System.Windows.Forms.Label();
            lblloading = new System.Windows.Forms.Label();
            button5 = new System.Windows.Forms.Button();
            btnCalcSubPrices = new System.Windows.Forms.Button();
            txtDateRoutingUpdated = new System.Windows.Forms.TextBox();
            label33 = new System.Windows.Forms.Label();
            btnViewChangeHistory = new System.Windows.Forms.Button();
            txtCopiedFrom = new System.Windows.Forms.TextBox();
            button2 = new System.Windows.Forms.Button();
            label13 = new System.Windows.Forms.Label();
            btnImport = new System.Windows.Forms.Button();
            txtTotal = new System.Windows.Forms.TextBox();
            txtQty = new System.Windows.Forms.TextBox();
            label19 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            btnCombiRaisePE = new System.Windows.Forms.Button();
            tpSalesOrderHistory = new System.Windows.Forms.TabPage();
            txtSalesOrderHistoryTotal = new System.Windows.Forms.TextBox();
            dgvSalesOrderHistory = new System.Windows.Forms.DataGridView();
            tpSalesHistory = new System.Windows.Forms.TabPage();
            txtSalesInvoiceTotal = new System.Windows.Forms.TextBox();
            dgvSalesHistory = new System.Windows.Forms.DataGridView();
            SI_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SI_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Customer_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Line_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SI_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SI_UOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Base_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SI_Mark_Up = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Unit_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Net_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SI_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Company_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            siDetail_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tpPurchaseHistory = new System.Windows.Forms.TabPage();
            dgvPurchaseHistory = new System.Windows.Forms.DataGridView();
            PO_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            PO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            PO_Supplier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Item_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Order_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Order_UOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            phBase_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            PO_Mark_Up = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Order_Price_Per_UOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            PO_Net = new System.Windows.Forms.DataGridViewTextBoxColumn();
            poNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            pDetail_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabPage1 = new System.Windows.Forms.TabPage();
            dgvQuoteHistory = new System.Windows.Forms.DataGridView();
            Quote_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Quote_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            qCustomer_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            qBase_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            q_Mark_Up = new System.Windows.Forms.DataGridViewTextBoxColumn();
            qUnit_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            qNet_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Detail_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tpPRoductionHistory = new System.Windows.Forms.TabPage();
            txtProductionOrderManTotal = new System.Windows.Forms.TextBox();
            txtProductionOrdersTotal = new System.Windows.Forms.TextBox();
            dgvProductionHistory = new System.Windows.Forms.DataGridView();
            PRO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            phSOID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            PRO_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            PRO_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            PRO_Qty_Complete = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            PRO_Date_Completed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabPage2 = new System.Windows.Forms.TabPage();
            dgvProductionOrderHistory = new System.Windows.Forms.DataGridView();
            PROD_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            pSO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            PROD_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            pCustomer_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            pQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            pQty_Complete = new System.Windows.Forms.DataGridViewTextBoxColumn();
            pInternal_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tpAllocated = new System.Windows.Forms.TabPage();
            dgvUsedIn = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Work_Center_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Stage_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tpStandardCosts = new System.Windows.Forms.TabPage();
            gridControl2 = new DevExpress.XtraGrid.GridControl();
            contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(components);
            copySelectedLinesTo1YearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            Cost_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            Anaylsis_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            Use_Custom_Multiplier = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            Use_Custom_Multiplier_As_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            Single_Cost = new DevExpress.XtraGrid.Columns.GridColumn();
            UOM = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            tpFinancialPlanDetails = new System.Windows.Forms.TabPage();
            gcFinancialPlan = new DevExpress.XtraGrid.GridControl();
            gvFinacialPlan = new DevExpress.XtraGrid.Views.Grid.GridView();
            Period_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            Period_No = new DevExpress.XtraGrid.Columns.GridColumn();
            Period_Start = new DevExpress.XtraGrid.Columns.GridColumn();
            Period_End = new DevExpress.XtraGrid.Columns.GridColumn();
            Period_Sales = new DevExpress.XtraGrid.Columns.GridColumn();
            Period_Unit_Sales_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            Period_Unit_Cost = new DevExpress.XtraGrid.Columns.GridColumn();
            Period_Labour = new DevExpress.XtraGrid.Columns.GridColumn();
            Period_Total_Sales = new DevExpress.XtraGrid.Columns.GridColumn();
            Period_Total_Cost = new DevExpress.XtraGrid.Columns.GridColumn();
            Period_Total_Hours = new DevExpress.XtraGrid.Columns.GridColumn();
            Period_Total = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemButtonEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            repositoryItemLookUpEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            panel1 = new System.Windows.Forms.Panel();
            label36 = new System.Windows.Forms.Label();
            cmbapAccoutingYear = new System.Windows.Forms.ComboBox();
            cbInternalManufacture = new System.Windows.Forms.CheckBox();
            cbComponent = new System.Windows.Forms.CheckBox();
            cbObsolete = new System.Windows.Forms.CheckBox();
            ttPictureBox = new System.Windows.Forms.ToolTip(components);
            btnSearchTop = new System.Windows.Forms.Button();
            panel17 = new System.Windows.Forms.Panel();
            cbFinacialPlanProduct = new System.Windows.Forms.CheckBox();
            btnCancelUpdate = new System.Windows.Forms.Button();
            cbTopLevelAssembly = new System.Windows.Forms.CheckBox();
            cbMasterRouting = new System.Windows.Forms.CheckBox();
            btnDelete = new System.Windows.Forms.Button();
            label26 = new System.Windows.Forms.Label();
            txtIssueLevelTop = new System.Windows.Forms.TextBox();
            txtProductCodeTop = new System.Windows.Forms.TextBox();
            label27 = new System.Windows.Forms.Label();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            soDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            soCustomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SO_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            soExternal_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            soCompanyID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            soCCP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            soDetail_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            soPRO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Linked_Pro_By_Product_Code_Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabControl1.SuspendLayout();
            tpProductDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbProductImage).BeginInit();
            pnlBottom.SuspendLayout();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvProductSuppliers).BeginInit();
            panel3.SuspendLayout();
            pnlMiddle.SuspendLayout();
            pnlRightInnerMiddle.SuspendLayout();
            groupBox6.SuspendLayout();
            pnlLeftInnerMiddle.SuspendLayout();
            panel6.SuspendLayout();
            groupBox3.SuspendLayout();
            panel5.SuspendLayout();
            groupBox2.SuspendLayout();
            pnlTop.SuspendLayout();
            groupBox1.SuspendLayout();
            panel8.SuspendLayout();
            panel9.SuspendLayout();
            panel10.SuspendLayout();
            cmsChangeProdcutCodes.SuspendLayout();
            panel7.SuspendLayout();
            panel4.SuspendLayout();
            tpStockInfo.SuspendLayout();
            groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvStockTransactions).BeginInit();
            contextMenuStrip1.SuspendLayout();
            gbStockDetails.SuspendLayout();
            tpManufactureProcess.SuspendLayout();
            panel11.SuspendLayout();
            pnlMiddle2.SuspendLayout();
            groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            contextMenuStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox1).BeginInit();
            panel18.SuspendLayout();
            panel16.SuspendLayout();
            pnlTLA.SuspendLayout();
            tpSalesOrderHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSalesOrderHistory).BeginInit();
            tpSalesHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSalesHistory).BeginInit();
            tpPurchaseHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvPurchaseHistory).BeginInit();
            tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvQuoteHistory).BeginInit();
            tpPRoductionHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvProductionHistory).BeginInit();
            tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvProductionOrderHistory).BeginInit();
            tpAllocated.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvUsedIn).BeginInit();
            tpStandardCosts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl2).BeginInit();
            contextMenuStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridView2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit2).BeginInit();
            tpFinancialPlanDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gcFinancialPlan).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvFinacialPlan).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit3).BeginInit();
            panel1.SuspendLayout();
            panel17.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tpProductDetails);
            tabControl1.Controls.Add(tpStockInfo);
            tabControl1.Controls.Add(tpManufactureProcess);
            tabControl1.Controls.Add(tpSalesOrderHistory);
            tabControl1.Controls.Add(tpSalesHistory);
            tabControl1.Controls.Add(tpPurchaseHistory);
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tpPRoductionHistory);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tpAllocated);
            tabControl1.Controls.Add(tpStandardCosts);
            tabControl1.Controls.Add(tpFinancialPlanDetails);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(6, 38);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(1555, 742);
            tabControl1.TabIndex = 0;
            // 
            // tpProductDetails
            // 
            tpProductDetails.Controls.Add(btnPasteImage);
            tpProductDetails.Controls.Add(btnClearImage);
            tpProductDetails.Controls.Add(pbProductImage);
            tpProductDetails.Controls.Add(pnlBottom);
            tpProductDetails.Controls.Add(pnlMiddle);
            tpProductDetails.Controls.Add(pnlTop);
            tpProductDetails.Location = new System.Drawing.Point(4, 22);
            tpProductDetails.Name = "tpProductDetails";
            tpProductDetails.Padding = new System.Windows.Forms.Padding(3);
            tpProductDetails.Size = new System.Drawing.Size(1547, 716);
            tpProductDetails.TabIndex = 0;
            tpProductDetails.Text = "Product Details";
            tpProductDetails.UseVisualStyleBackColor = true;
            // 
            // btnPasteImage
            // 
            btnPasteImage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnPasteImage.ForeColor = System.Drawing.Color.Black;
            btnPasteImage.Image = Properties.Resources.clipboard_sign;
            btnPasteImage.Location = new System.Drawing.Point(1496, 324);
            btnPasteImage.Name = "btnPasteImage";
            btnPasteImage.Size = new System.Drawing.Size(37, 27);
            btnPasteImage.TabIndex = 2;
            ttPictureBox.SetToolTip(btnPasteImage, "Paste Image From Clipboard.");
            btnPasteImage.UseVisualStyleBackColor = true;
            btnPasteImage.Click += btnPasteImage_Click;
            // 
            // btnClearImage
            // 
            btnClearImage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnClearImage.ForeColor = System.Drawing.Color.Black;
            btnClearImage.Image = Properties.Resources.cross;
            btnClearImage.Location = new System.Drawing.Point(1496, 352);
            btnClearImage.Name = "btnClearImage";
            btnClearImage.Size = new System.Drawing.Size(37, 27);
            btnClearImage.TabIndex = 3;
            ttPictureBox.SetToolTip(btnClearImage, "Clear Image");
            btnClearImage.UseVisualStyleBackColor = true;
            btnClearImage.Click += btnClearImage_Click;
            // 
            // pbProductImage
            // 
            pbProductImage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            pbProductImage.BackColor = System.Drawing.Color.White;
            pbProductImage.BackgroundImage = Properties.Resources.image_not_available;
            pbProductImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            pbProductImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pbProductImage.Location = new System.Drawing.Point(1272, 19);
            pbProductImage.Name = "pbProductImage";
            pbProductImage.Size = new System.Drawing.Size(264, 364);
            pbProductImage.TabIndex = 0;
            pbProductImage.TabStop = false;
            ttPictureBox.SetToolTip(pbProductImage, "Product Image - Double Click For Large View");
            pbProductImage.DoubleClick += pbProductImage_DoubleClick;
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(groupBox5);
            pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlBottom.Location = new System.Drawing.Point(3, 395);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            pnlBottom.Size = new System.Drawing.Size(1541, 318);
            pnlBottom.TabIndex = 2;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(dgvProductSuppliers);
            groupBox5.Controls.Add(panel3);
            groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox5.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            groupBox5.Location = new System.Drawing.Point(10, 0);
            groupBox5.Name = "groupBox5";
            groupBox5.Padding = new System.Windows.Forms.Padding(10);
            groupBox5.Size = new System.Drawing.Size(1521, 308);
            groupBox5.TabIndex = 4;
            groupBox5.TabStop = false;
            groupBox5.Text = "Supplier Details";
            // 
            // dgvProductSuppliers
            // 
            dgvProductSuppliers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvProductSuppliers.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvProductSuppliers.Location = new System.Drawing.Point(10, 61);
            dgvProductSuppliers.Name = "dgvProductSuppliers";
            dgvProductSuppliers.Size = new System.Drawing.Size(1501, 237);
            dgvProductSuppliers.TabIndex = 1;
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.WhiteSmoke;
            panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel3.Controls.Add(cmbSelectSupplierBy);
            panel3.Controls.Add(label16);
            panel3.Dock = System.Windows.Forms.DockStyle.Top;
            panel3.Location = new System.Drawing.Point(10, 23);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(1501, 38);
            panel3.TabIndex = 0;
            // 
            // cmbSelectSupplierBy
            // 
            cmbSelectSupplierBy.FormattingEnabled = true;
            cmbSelectSupplierBy.Location = new System.Drawing.Point(146, 8);
            cmbSelectSupplierBy.Name = "cmbSelectSupplierBy";
            cmbSelectSupplierBy.Size = new System.Drawing.Size(206, 21);
            cmbSelectSupplierBy.TabIndex = 8;
            cmbSelectSupplierBy.TextChanged += setChangesMade;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.ForeColor = System.Drawing.Color.Black;
            label16.Location = new System.Drawing.Point(10, 11);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(130, 13);
            label16.TabIndex = 7;
            label16.Text = "Select Default Supplier By";
            // 
            // pnlMiddle
            // 
            pnlMiddle.Controls.Add(pnlRightInnerMiddle);
            pnlMiddle.Controls.Add(pnlLeftInnerMiddle);
            pnlMiddle.Dock = System.Windows.Forms.DockStyle.Top;
            pnlMiddle.Location = new System.Drawing.Point(3, 190);
            pnlMiddle.Name = "pnlMiddle";
            pnlMiddle.Size = new System.Drawing.Size(1541, 205);
            pnlMiddle.TabIndex = 4;
            // 
            // pnlRightInnerMiddle
            // 
            pnlRightInnerMiddle.Controls.Add(groupBox6);
            pnlRightInnerMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlRightInnerMiddle.Location = new System.Drawing.Point(617, 0);
            pnlRightInnerMiddle.Name = "pnlRightInnerMiddle";
            pnlRightInnerMiddle.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            pnlRightInnerMiddle.Size = new System.Drawing.Size(924, 205);
            pnlRightInnerMiddle.TabIndex = 1;
            // 
            // groupBox6
            // 
            groupBox6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox6.Controls.Add(txtNotes);
            groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox6.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            groupBox6.Location = new System.Drawing.Point(10, 0);
            groupBox6.Name = "groupBox6";
            groupBox6.Padding = new System.Windows.Forms.Padding(10);
            groupBox6.Size = new System.Drawing.Size(633, 195);
            groupBox6.TabIndex = 4;
            groupBox6.TabStop = false;
            groupBox6.Text = "Notes";
            // 
            // txtNotes
            // 
            txtNotes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtNotes.Location = new System.Drawing.Point(10, 23);
            txtNotes.Multiline = true;
            txtNotes.Name = "txtNotes";
            txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtNotes.Size = new System.Drawing.Size(613, 161);
            txtNotes.TabIndex = 24;
            txtNotes.TextChanged += setChangesMade;
            // 
            // pnlLeftInnerMiddle
            // 
            pnlLeftInnerMiddle.Controls.Add(panel6);
            pnlLeftInnerMiddle.Controls.Add(panel5);
            pnlLeftInnerMiddle.Dock = System.Windows.Forms.DockStyle.Left;
            pnlLeftInnerMiddle.Location = new System.Drawing.Point(0, 0);
            pnlLeftInnerMiddle.Name = "pnlLeftInnerMiddle";
            pnlLeftInnerMiddle.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            pnlLeftInnerMiddle.Size = new System.Drawing.Size(617, 205);
            pnlLeftInnerMiddle.TabIndex = 0;
            // 
            // panel6
            // 
            panel6.Controls.Add(groupBox3);
            panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            panel6.Location = new System.Drawing.Point(5, 99);
            panel6.Name = "panel6";
            panel6.Padding = new System.Windows.Forms.Padding(5);
            panel6.Size = new System.Drawing.Size(607, 101);
            panel6.TabIndex = 4;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(btnLookupPurchaseNominalID);
            groupBox3.Controls.Add(txtPurchaseNominalID);
            groupBox3.Controls.Add(txtBestPrice);
            groupBox3.Controls.Add(label11);
            groupBox3.Controls.Add(txtAveragePrice);
            groupBox3.Controls.Add(label10);
            groupBox3.Controls.Add(cbCofC);
            groupBox3.Controls.Add(txtPurchaseUOM);
            groupBox3.Controls.Add(label6);
            groupBox3.Controls.Add(txtPurchaseNominalDescription);
            groupBox3.Controls.Add(label7);
            groupBox3.Controls.Add(txtCostPrice);
            groupBox3.Controls.Add(label8);
            groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            groupBox3.Location = new System.Drawing.Point(5, 5);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(597, 91);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "Purchase Details";
            // 
            // btnLookupPurchaseNominalID
            // 
            btnLookupPurchaseNominalID.Location = new System.Drawing.Point(498, 58);
            btnLookupPurchaseNominalID.Name = "btnLookupPurchaseNominalID";
            btnLookupPurchaseNominalID.Size = new System.Drawing.Size(25, 22);
            btnLookupPurchaseNominalID.TabIndex = 23;
            btnLookupPurchaseNominalID.Text = "...";
            btnLookupPurchaseNominalID.UseVisualStyleBackColor = true;
            btnLookupPurchaseNominalID.Click += btnLookupPurchaseNominalID_Click;
            // 
            // txtPurchaseNominalID
            // 
            txtPurchaseNominalID.Location = new System.Drawing.Point(264, 59);
            txtPurchaseNominalID.Name = "txtPurchaseNominalID";
            txtPurchaseNominalID.ReadOnly = true;
            txtPurchaseNominalID.Size = new System.Drawing.Size(47, 20);
            txtPurchaseNominalID.TabIndex = 22;
            // 
            // txtBestPrice
            // 
            txtBestPrice.Location = new System.Drawing.Point(498, 24);
            txtBestPrice.Name = "txtBestPrice";
            txtBestPrice.Size = new System.Drawing.Size(85, 20);
            txtBestPrice.TabIndex = 21;
            txtBestPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtBestPrice.TextChanged += setChangesMade;
            txtBestPrice.Leave += txtBestPrice_Leave;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.ForeColor = System.Drawing.Color.Black;
            label11.Location = new System.Drawing.Point(408, 27);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(70, 13);
            label11.TabIndex = 20;
            label11.Text = "Best Price (£)";
            // 
            // txtAveragePrice
            // 
            txtAveragePrice.Location = new System.Drawing.Point(311, 24);
            txtAveragePrice.Name = "txtAveragePrice";
            txtAveragePrice.Size = new System.Drawing.Size(81, 20);
            txtAveragePrice.TabIndex = 19;
            txtAveragePrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAveragePrice.TextChanged += setChangesMade;
            txtAveragePrice.Leave += txtAveragePrice_Leave;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.ForeColor = System.Drawing.Color.Black;
            label10.Location = new System.Drawing.Point(199, 27);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(89, 13);
            label10.TabIndex = 18;
            label10.Text = "Average Price (£)";
            // 
            // cbCofC
            // 
            cbCofC.AutoSize = true;
            cbCofC.ForeColor = System.Drawing.Color.Black;
            cbCofC.Location = new System.Drawing.Point(533, 61);
            cbCofC.Name = "cbCofC";
            cbCofC.Size = new System.Drawing.Size(55, 17);
            cbCofC.TabIndex = 17;
            cbCofC.Text = "C of C";
            cbCofC.UseVisualStyleBackColor = true;
            // 
            // txtPurchaseUOM
            // 
            txtPurchaseUOM.Location = new System.Drawing.Point(117, 59);
            txtPurchaseUOM.Name = "txtPurchaseUOM";
            txtPurchaseUOM.Size = new System.Drawing.Size(66, 20);
            txtPurchaseUOM.TabIndex = 16;
            txtPurchaseUOM.TextChanged += setChangesMade;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ForeColor = System.Drawing.Color.Black;
            label6.Location = new System.Drawing.Point(13, 62);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(84, 13);
            label6.TabIndex = 15;
            label6.Text = "Unit Of Measure";
            // 
            // txtPurchaseNominalDescription
            // 
            txtPurchaseNominalDescription.Location = new System.Drawing.Point(311, 59);
            txtPurchaseNominalDescription.Name = "txtPurchaseNominalDescription";
            txtPurchaseNominalDescription.ReadOnly = true;
            txtPurchaseNominalDescription.Size = new System.Drawing.Size(181, 20);
            txtPurchaseNominalDescription.TabIndex = 13;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.ForeColor = System.Drawing.Color.Black;
            label7.Location = new System.Drawing.Point(199, 62);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(59, 13);
            label7.TabIndex = 12;
            label7.Text = "Nominal ID";
            // 
            // txtCostPrice
            // 
            txtCostPrice.Location = new System.Drawing.Point(117, 24);
            txtCostPrice.Name = "txtCostPrice";
            txtCostPrice.Size = new System.Drawing.Size(66, 20);
            txtCostPrice.TabIndex = 11;
            txtCostPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtCostPrice.TextChanged += setChangesMade;
            txtCostPrice.Leave += txtCostPrice_Leave;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.ForeColor = System.Drawing.Color.Black;
            label8.Location = new System.Drawing.Point(13, 27);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(70, 13);
            label8.TabIndex = 10;
            label8.Text = "Cost Price (£)";
            // 
            // panel5
            // 
            panel5.Controls.Add(groupBox2);
            panel5.Dock = System.Windows.Forms.DockStyle.Top;
            panel5.Location = new System.Drawing.Point(5, 0);
            panel5.Name = "panel5";
            panel5.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            panel5.Size = new System.Drawing.Size(607, 99);
            panel5.TabIndex = 3;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(btnLookupSalesNominalID);
            groupBox2.Controls.Add(txtSalesNominalID);
            groupBox2.Controls.Add(txtDefaultMarkup);
            groupBox2.Controls.Add(label9);
            groupBox2.Controls.Add(txtSalesUOM);
            groupBox2.Controls.Add(label5);
            groupBox2.Controls.Add(txtSalesNominalDescription);
            groupBox2.Controls.Add(label4);
            groupBox2.Controls.Add(txtSalesPrice);
            groupBox2.Controls.Add(label3);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            groupBox2.Location = new System.Drawing.Point(5, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(597, 94);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Selling Details";
            // 
            // btnLookupSalesNominalID
            // 
            btnLookupSalesNominalID.Location = new System.Drawing.Point(563, 23);
            btnLookupSalesNominalID.Name = "btnLookupSalesNominalID";
            btnLookupSalesNominalID.Size = new System.Drawing.Size(25, 22);
            btnLookupSalesNominalID.TabIndex = 12;
            btnLookupSalesNominalID.Text = "...";
            btnLookupSalesNominalID.UseVisualStyleBackColor = true;
            btnLookupSalesNominalID.Click += btnLookupSalesNominalID_Click;
            // 
            // txtSalesNominalID
            // 
            txtSalesNominalID.Location = new System.Drawing.Point(264, 24);
            txtSalesNominalID.Name = "txtSalesNominalID";
            txtSalesNominalID.ReadOnly = true;
            txtSalesNominalID.Size = new System.Drawing.Size(47, 20);
            txtSalesNominalID.TabIndex = 11;
            // 
            // txtDefaultMarkup
            // 
            txtDefaultMarkup.Location = new System.Drawing.Point(326, 59);
            txtDefaultMarkup.Name = "txtDefaultMarkup";
            txtDefaultMarkup.Size = new System.Drawing.Size(66, 20);
            txtDefaultMarkup.TabIndex = 10;
            txtDefaultMarkup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtDefaultMarkup.TextChanged += setChangesMade;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.ForeColor = System.Drawing.Color.Black;
            label9.Location = new System.Drawing.Point(199, 62);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(102, 13);
            label9.TabIndex = 9;
            label9.Text = "Default Mark Up (%)";
            // 
            // txtSalesUOM
            // 
            txtSalesUOM.Location = new System.Drawing.Point(117, 59);
            txtSalesUOM.Name = "txtSalesUOM";
            txtSalesUOM.Size = new System.Drawing.Size(66, 20);
            txtSalesUOM.TabIndex = 8;
            txtSalesUOM.TextChanged += setChangesMade;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Location = new System.Drawing.Point(13, 62);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(84, 13);
            label5.TabIndex = 7;
            label5.Text = "Unit Of Measure";
            // 
            // txtSalesNominalDescription
            // 
            txtSalesNominalDescription.Location = new System.Drawing.Point(311, 24);
            txtSalesNominalDescription.Name = "txtSalesNominalDescription";
            txtSalesNominalDescription.ReadOnly = true;
            txtSalesNominalDescription.Size = new System.Drawing.Size(246, 20);
            txtSalesNominalDescription.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = System.Drawing.Color.Black;
            label4.Location = new System.Drawing.Point(199, 27);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(59, 13);
            label4.TabIndex = 4;
            label4.Text = "Nominal ID";
            // 
            // txtSalesPrice
            // 
            txtSalesPrice.Location = new System.Drawing.Point(117, 24);
            txtSalesPrice.Name = "txtSalesPrice";
            txtSalesPrice.Size = new System.Drawing.Size(66, 20);
            txtSalesPrice.TabIndex = 3;
            txtSalesPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtSalesPrice.TextChanged += setChangesMade;
            txtSalesPrice.Leave += txtSalesPrice_Leave;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Location = new System.Drawing.Point(13, 27);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(75, 13);
            label3.TabIndex = 2;
            label3.Text = "Sales Price (£)";
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(groupBox1);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(3, 3);
            pnlTop.Name = "pnlTop";
            pnlTop.Padding = new System.Windows.Forms.Padding(10);
            pnlTop.Size = new System.Drawing.Size(1541, 187);
            pnlTop.TabIndex = 3;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(panel8);
            groupBox1.Controls.Add(panel7);
            groupBox1.Controls.Add(panel4);
            groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            groupBox1.Location = new System.Drawing.Point(10, 10);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(1250, 167);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Main Details";
            // 
            // panel8
            // 
            panel8.Controls.Add(txtFullDescription);
            panel8.Controls.Add(panel9);
            panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            panel8.Location = new System.Drawing.Point(111, 16);
            panel8.Name = "panel8";
            panel8.Padding = new System.Windows.Forms.Padding(6, 0, 0, 10);
            panel8.Size = new System.Drawing.Size(771, 148);
            panel8.TabIndex = 33;
            // 
            // txtFullDescription
            // 
            txtFullDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            txtFullDescription.Location = new System.Drawing.Point(6, 35);
            txtFullDescription.Multiline = true;
            txtFullDescription.Name = "txtFullDescription";
            txtFullDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtFullDescription.Size = new System.Drawing.Size(765, 103);
            txtFullDescription.TabIndex = 3;
            txtFullDescription.TextChanged += setChangesMade;
            // 
            // panel9
            // 
            panel9.Controls.Add(txtProductCode);
            panel9.Controls.Add(panel10);
            panel9.Dock = System.Windows.Forms.DockStyle.Top;
            panel9.Location = new System.Drawing.Point(6, 0);
            panel9.Name = "panel9";
            panel9.Padding = new System.Windows.Forms.Padding(0, 3, 0, 10);
            panel9.Size = new System.Drawing.Size(765, 35);
            panel9.TabIndex = 26;
            // 
            // txtProductCode
            // 
            txtProductCode.Dock = System.Windows.Forms.DockStyle.Fill;
            txtProductCode.Location = new System.Drawing.Point(0, 3);
            txtProductCode.Name = "txtProductCode";
            txtProductCode.Size = new System.Drawing.Size(541, 20);
            txtProductCode.TabIndex = 1;
            txtProductCode.TextChanged += setChangesMade;
            // 
            // panel10
            // 
            panel10.Controls.Add(btnSearch);
            panel10.Controls.Add(btnAttachments);
            panel10.Controls.Add(txtIssueNo);
            panel10.Controls.Add(label14);
            panel10.Controls.Add(btnClone);
            panel10.Controls.Add(btnChangeProductCode);
            panel10.Dock = System.Windows.Forms.DockStyle.Right;
            panel10.Location = new System.Drawing.Point(541, 3);
            panel10.Name = "panel10";
            panel10.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            panel10.Size = new System.Drawing.Size(224, 22);
            panel10.TabIndex = 2;
            // 
            // btnSearch
            // 
            btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
            btnSearch.ForeColor = System.Drawing.Color.Black;
            btnSearch.Image = Properties.Resources.magnifier_left;
            btnSearch.Location = new System.Drawing.Point(88, 0);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(34, 22);
            btnSearch.TabIndex = 25;
            btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ttPictureBox.SetToolTip(btnSearch, "Search");
            btnSearch.UseVisualStyleBackColor = true;
            btnSearch.Click += btnSearch_Click;
            // 
            // btnAttachments
            // 
            btnAttachments.Dock = System.Windows.Forms.DockStyle.Right;
            btnAttachments.ForeColor = System.Drawing.Color.Black;
            btnAttachments.Image = Properties.Resources.paper_clip;
            btnAttachments.Location = new System.Drawing.Point(122, 0);
            btnAttachments.Name = "btnAttachments";
            btnAttachments.Size = new System.Drawing.Size(34, 22);
            btnAttachments.TabIndex = 33;
            btnAttachments.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ttPictureBox.SetToolTip(btnAttachments, "Files");
            btnAttachments.UseVisualStyleBackColor = true;
            btnAttachments.Click += btnAttachments_Click;
            // 
            // txtIssueNo
            // 
            txtIssueNo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtIssueNo.Location = new System.Drawing.Point(41, 1);
            txtIssueNo.Name = "txtIssueNo";
            txtIssueNo.Size = new System.Drawing.Size(42, 20);
            txtIssueNo.TabIndex = 27;
            txtIssueNo.TextChanged += setChangesMade;
            // 
            // label14
            // 
            label14.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label14.AutoSize = true;
            label14.ForeColor = System.Drawing.Color.Black;
            label14.Location = new System.Drawing.Point(3, 3);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(32, 13);
            label14.TabIndex = 26;
            label14.Text = "Issue";
            // 
            // btnClone
            // 
            btnClone.Dock = System.Windows.Forms.DockStyle.Right;
            btnClone.ForeColor = System.Drawing.Color.Black;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
    }
}
