namespace NORNEREN
{
    partial class frmShell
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.directoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quotingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sellingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purchasingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.costingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invoicingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.qualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accountingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bespokeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notificationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.darkModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.earlyAccessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabbedScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.turnOffTabbedScreensToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.earlyAccessThemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listChangeFlashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keepAdministratorForADayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateHarnessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.walkthroughsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.suppliersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allCompaniesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.speedDialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importContactsFromCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyContactsToOtherCompanyDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purchaseEnquiriesListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pendingSalesOrdersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.averagePayCalculationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.payrollWeekSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.priceAdjustmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.returnedItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.costCentresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vatCodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisCodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyContactsFromWeddingDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comDocumentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.workCentresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nonProductiveAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createDeliveryNoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiWeekPayrollToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raiseAnIssueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestSomethingNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblTestBanner = new System.Windows.Forms.Label();
            this.pnlNavigation = new System.Windows.Forms.FlowLayoutPanel();
            this.timerUpdates = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.directoryToolStripMenuItem,
            this.mailToolStripMenuItem,
            this.quotingToolStripMenuItem,
            this.sellingToolStripMenuItem,
            this.purchasingToolStripMenuItem,
            this.planningToolStripMenuItem,
            this.stockToolStripMenuItem,
            this.costingToolStripMenuItem,
            this.invoicingToolStripMenuItem,
            this.qualityToolStripMenuItem,
            this.accountingToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.bespokeToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.notificationsToolStripMenuItem});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logInToolStripMenuItem,
            this.fileSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // directoryToolStripMenuItem
            // 
            this.directoryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customersToolStripMenuItem,
            this.suppliersToolStripMenuItem,
            this.allCompaniesToolStripMenuItem,
            this.contactsToolStripMenuItem,
            this.speedDialToolStripMenuItem,
            this.importContactsFromCSVToolStripMenuItem,
            this.copyContactsToOtherCompanyDBToolStripMenuItem});
            this.directoryToolStripMenuItem.Name = "directoryToolStripMenuItem";
            this.directoryToolStripMenuItem.Text = "&Directory";
            // 
            // mailToolStripMenuItem
            // 
            this.mailToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comDocumentsToolStripMenuItem});
            this.mailToolStripMenuItem.Name = "mailToolStripMenuItem";
            this.mailToolStripMenuItem.Text = "&Mail";
            // 
            // quotingToolStripMenuItem
            // 
            this.quotingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.purchaseEnquiriesListToolStripMenuItem});
            this.quotingToolStripMenuItem.Name = "quotingToolStripMenuItem";
            this.quotingToolStripMenuItem.Text = "&Quoting";
            // 
            // sellingToolStripMenuItem
            // 
            this.sellingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pendingSalesOrdersToolStripMenuItem});
            this.sellingToolStripMenuItem.Name = "sellingToolStripMenuItem";
            this.sellingToolStripMenuItem.Text = "&Selling";
            // 
            // purchasingToolStripMenuItem
            // 
            this.purchasingToolStripMenuItem.Name = "purchasingToolStripMenuItem";
            this.purchasingToolStripMenuItem.Text = "&Purchasing";
            // 
            // planningToolStripMenuItem
            // 
            this.planningToolStripMenuItem.Name = "planningToolStripMenuItem";
            this.planningToolStripMenuItem.Text = "&Planning";
            // 
            // stockToolStripMenuItem
            // 
            this.stockToolStripMenuItem.Name = "stockToolStripMenuItem";
            this.stockToolStripMenuItem.Text = "&Stock";
            // 
            // costingToolStripMenuItem
            // 
            this.costingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.averagePayCalculationToolStripMenuItem,
            this.payrollWeekSettingsToolStripMenuItem});
            this.costingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.workCentresToolStripMenuItem,
            this.nonProductiveAnalysisToolStripMenuItem});
            this.costingToolStripMenuItem.Name = "costingToolStripMenuItem";
            this.costingToolStripMenuItem.Text = "&Costing";
            // 
            // invoicingToolStripMenuItem
            // 
            this.invoicingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.priceAdjustmentToolStripMenuItem,
            this.returnedItemsToolStripMenuItem});
            this.invoicingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createDeliveryNoteToolStripMenuItem});
            this.invoicingToolStripMenuItem.Name = "invoicingToolStripMenuItem";
            this.invoicingToolStripMenuItem.Text = "&Invoicing";
            // 
            // qualityToolStripMenuItem
            // 
            this.qualityToolStripMenuItem.Name = "qualityToolStripMenuItem";
            this.qualityToolStripMenuItem.Text = "&Quality";
            // 
            // accountingToolStripMenuItem
            // 
            this.accountingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.costCentresToolStripMenuItem,
            this.vatCodesToolStripMenuItem,
            this.analysisCodesToolStripMenuItem});
            this.accountingToolStripMenuItem.Name = "accountingToolStripMenuItem";
            this.accountingToolStripMenuItem.Text = "&Accounting";
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Text = "&Reports";
            // 
            // bespokeToolStripMenuItem
            // 
            this.bespokeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyContactsFromWeddingDBToolStripMenuItem});
            this.bespokeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.multiWeekPayrollToolsToolStripMenuItem});
            this.bespokeToolStripMenuItem.Name = "bespokeToolStripMenuItem";
            this.bespokeToolStripMenuItem.Text = "&Bespoke";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.darkModeToolStripMenuItem,
            this.earlyAccessToolStripMenuItem,
            this.keepAdministratorForADayToolStripMenuItem,
            this.updateHarnessToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "&Options";
            this.optionsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.optionsToolStripMenuItem_DropDownOpening);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userGuideToolStripMenuItem,
            this.walkthroughsToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.helpSeparator1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.raiseAnIssueToolStripMenuItem,
            this.requestSomethingNewToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // notificationsToolStripMenuItem
            // 
            this.notificationsToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.notificationsToolStripMenuItem.Name = "notificationsToolStripMenuItem";
            this.notificationsToolStripMenuItem.Text = "Notifications";
            // 
            // logInToolStripMenuItem
            // 
            this.logInToolStripMenuItem.Name = "logInToolStripMenuItem";
            this.logInToolStripMenuItem.Text = "&Log in / Change company...";
            this.logInToolStripMenuItem.Click += new System.EventHandler(this.logInToolStripMenuItem_Click);
            // 
            // fileSeparator1
            // 
            this.fileSeparator1.Name = "fileSeparator1";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // darkModeToolStripMenuItem
            // 
            this.darkModeToolStripMenuItem.Name = "darkModeToolStripMenuItem";
            this.darkModeToolStripMenuItem.Text = "&Dark mode";
            this.darkModeToolStripMenuItem.CheckOnClick = true;
            this.darkModeToolStripMenuItem.Click += new System.EventHandler(this.darkModeToolStripMenuItem_Click);
            // 
            // earlyAccessToolStripMenuItem
            // 
            this.earlyAccessToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tabbedScreenToolStripMenuItem,
            this.turnOffTabbedScreensToolStripMenuItem,
            this.earlyAccessThemeToolStripMenuItem,
            this.listChangeFlashToolStripMenuItem});
            this.earlyAccessToolStripMenuItem.Name = "earlyAccessToolStripMenuItem";
            this.earlyAccessToolStripMenuItem.Text = "&Early access";
            // 
            // tabbedScreenToolStripMenuItem
            // 
            this.tabbedScreenToolStripMenuItem.Name = "tabbedScreenToolStripMenuItem";
            this.tabbedScreenToolStripMenuItem.Text = "&Tabbed screen for this screen";
            this.tabbedScreenToolStripMenuItem.Click += new System.EventHandler(this.tabbedScreenToolStripMenuItem_Click);
            // 
            // turnOffTabbedScreensToolStripMenuItem
            // 
            this.turnOffTabbedScreensToolStripMenuItem.Name = "turnOffTabbedScreensToolStripMenuItem";
            this.turnOffTabbedScreensToolStripMenuItem.Text = "Turn &off tabbed screens everywhere";
            this.turnOffTabbedScreensToolStripMenuItem.Click += new System.EventHandler(this.turnOffTabbedScreensToolStripMenuItem_Click);
            // 
            // earlyAccessThemeToolStripMenuItem
            // 
            this.earlyAccessThemeToolStripMenuItem.Name = "earlyAccessThemeToolStripMenuItem";
            this.earlyAccessThemeToolStripMenuItem.Text = "T&heme";
            // 
            // listChangeFlashToolStripMenuItem
            // 
            this.listChangeFlashToolStripMenuItem.Name = "listChangeFlashToolStripMenuItem";
            this.listChangeFlashToolStripMenuItem.Text = "&Flash changed rows";
            this.listChangeFlashToolStripMenuItem.CheckOnClick = true;
            this.listChangeFlashToolStripMenuItem.Click += new System.EventHandler(this.listChangeFlashToolStripMenuItem_Click);
            // 
            // keepAdministratorForADayToolStripMenuItem
            // 
            this.keepAdministratorForADayToolStripMenuItem.Name = "keepAdministratorForADayToolStripMenuItem";
            this.keepAdministratorForADayToolStripMenuItem.Text = "&Keep administrator for a day";
            this.keepAdministratorForADayToolStripMenuItem.Visible = false;
            this.keepAdministratorForADayToolStripMenuItem.Click += new System.EventHandler(this.keepAdministratorForADayToolStripMenuItem_Click);
            // 
            // updateHarnessToolStripMenuItem
            // 
            this.updateHarnessToolStripMenuItem.Name = "updateHarnessToolStripMenuItem";
            this.updateHarnessToolStripMenuItem.Text = "Update mechanism - &harness";
            this.updateHarnessToolStripMenuItem.Click += new System.EventHandler(this.updateHarnessToolStripMenuItem_Click);
            // 
            // userGuideToolStripMenuItem
            // 
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            this.userGuideToolStripMenuItem.Text = "&User Guide";
            this.userGuideToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.userGuideToolStripMenuItem.Click += new System.EventHandler(this.userGuideToolStripMenuItem_Click);
            // 
            // walkthroughsToolStripMenuItem
            // 
            this.walkthroughsToolStripMenuItem.Name = "walkthroughsToolStripMenuItem";
            this.walkthroughsToolStripMenuItem.Text = "&Walkthroughs && Tutorials";
            this.walkthroughsToolStripMenuItem.Click += new System.EventHandler(this.walkthroughsToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Text = "&Check for updates";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // helpSeparator1
            // 
            this.helpSeparator1.Name = "helpSeparator1";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // customersToolStripMenuItem
            // 
            this.customersToolStripMenuItem.Name = "customersToolStripMenuItem";
            this.customersToolStripMenuItem.Text = "Customers";
            this.customersToolStripMenuItem.Click += new System.EventHandler(this.customersToolStripMenuItem_Click);
            // 
            // suppliersToolStripMenuItem
            // 
            this.suppliersToolStripMenuItem.Name = "suppliersToolStripMenuItem";
            this.suppliersToolStripMenuItem.Text = "Suppliers";
            this.suppliersToolStripMenuItem.Click += new System.EventHandler(this.suppliersToolStripMenuItem_Click);
            // 
            // allCompaniesToolStripMenuItem
            // 
            this.allCompaniesToolStripMenuItem.Name = "allCompaniesToolStripMenuItem";
            this.allCompaniesToolStripMenuItem.Text = "All Companies";
            this.allCompaniesToolStripMenuItem.Click += new System.EventHandler(this.allCompaniesToolStripMenuItem_Click);
            // 
            // contactsToolStripMenuItem
            // 
            this.contactsToolStripMenuItem.Name = "contactsToolStripMenuItem";
            this.contactsToolStripMenuItem.Text = "Contacts";
            this.contactsToolStripMenuItem.Click += new System.EventHandler(this.contactsToolStripMenuItem_Click);
            // 
            // speedDialToolStripMenuItem
            // 
            this.speedDialToolStripMenuItem.Name = "speedDialToolStripMenuItem";
            this.speedDialToolStripMenuItem.Text = "Speed Dial";
            this.speedDialToolStripMenuItem.Click += new System.EventHandler(this.speedDialToolStripMenuItem_Click);
            // 
            // importContactsFromCSVToolStripMenuItem
            // 
            this.importContactsFromCSVToolStripMenuItem.Name = "importContactsFromCSVToolStripMenuItem";
            this.importContactsFromCSVToolStripMenuItem.Text = "Import Contacts From CSV";
            this.importContactsFromCSVToolStripMenuItem.Click += new System.EventHandler(this.importContactsFromCSVToolStripMenuItem_Click);
            // 
            // copyContactsToOtherCompanyDBToolStripMenuItem
            // 
            this.copyContactsToOtherCompanyDBToolStripMenuItem.Name = "copyContactsToOtherCompanyDBToolStripMenuItem";
            this.copyContactsToOtherCompanyDBToolStripMenuItem.Text = "Copy Contacts To Other Company DB";
            this.copyContactsToOtherCompanyDBToolStripMenuItem.Click += new System.EventHandler(this.copyContactsToOtherCompanyDBToolStripMenuItem_Click);
            // 
            // purchaseEnquiriesListToolStripMenuItem
            // 
            this.purchaseEnquiriesListToolStripMenuItem.Name = "purchaseEnquiriesListToolStripMenuItem";
            this.purchaseEnquiriesListToolStripMenuItem.Text = "Purchase Enquiries List";
            this.purchaseEnquiriesListToolStripMenuItem.Click += new System.EventHandler(this.purchaseEnquiriesListToolStripMenuItem_Click);
            // 
            // pendingSalesOrdersToolStripMenuItem
            // 
            this.pendingSalesOrdersToolStripMenuItem.Name = "pendingSalesOrdersToolStripMenuItem";
            this.pendingSalesOrdersToolStripMenuItem.Text = "Pending Sales Orders";
            this.pendingSalesOrdersToolStripMenuItem.Click += new System.EventHandler(this.pendingSalesOrdersToolStripMenuItem_Click);
            // 
            // averagePayCalculationToolStripMenuItem
            // 
            this.averagePayCalculationToolStripMenuItem.Name = "averagePayCalculationToolStripMenuItem";
            this.averagePayCalculationToolStripMenuItem.Text = "Average Pay Calculation";
            this.averagePayCalculationToolStripMenuItem.Click += new System.EventHandler(this.averagePayCalculationToolStripMenuItem_Click);
            // 
            // payrollWeekSettingsToolStripMenuItem
            // 
            this.payrollWeekSettingsToolStripMenuItem.Name = "payrollWeekSettingsToolStripMenuItem";
            this.payrollWeekSettingsToolStripMenuItem.Text = "Payroll Week Settings";
            this.payrollWeekSettingsToolStripMenuItem.Click += new System.EventHandler(this.payrollWeekSettingsToolStripMenuItem_Click);
            // 
            // priceAdjustmentToolStripMenuItem
            // 
            this.priceAdjustmentToolStripMenuItem.Name = "priceAdjustmentToolStripMenuItem";
            this.priceAdjustmentToolStripMenuItem.Text = "Price Adjustment";
            this.priceAdjustmentToolStripMenuItem.Click += new System.EventHandler(this.priceAdjustmentToolStripMenuItem_Click);
            // 
            // returnedItemsToolStripMenuItem
            // 
            this.returnedItemsToolStripMenuItem.Name = "returnedItemsToolStripMenuItem";
            this.returnedItemsToolStripMenuItem.Text = "Returned Items";
            this.returnedItemsToolStripMenuItem.Click += new System.EventHandler(this.returnedItemsToolStripMenuItem_Click);
            // 
            // costCentresToolStripMenuItem
            // 
            this.costCentresToolStripMenuItem.Name = "costCentresToolStripMenuItem";
            this.costCentresToolStripMenuItem.Text = "Cost Centres";
            this.costCentresToolStripMenuItem.Click += new System.EventHandler(this.costCentresToolStripMenuItem_Click);
            // 
            // vatCodesToolStripMenuItem
            // 
            this.vatCodesToolStripMenuItem.Name = "vatCodesToolStripMenuItem";
            this.vatCodesToolStripMenuItem.Text = "VAT Codes";
            this.vatCodesToolStripMenuItem.Click += new System.EventHandler(this.vatCodesToolStripMenuItem_Click);
            // 
            // analysisCodesToolStripMenuItem
            // 
            this.analysisCodesToolStripMenuItem.Name = "analysisCodesToolStripMenuItem";
            this.analysisCodesToolStripMenuItem.Text = "Analysis Codes";
            this.analysisCodesToolStripMenuItem.Click += new System.EventHandler(this.analysisCodesToolStripMenuItem_Click);
            // 
            // copyContactsFromWeddingDBToolStripMenuItem
            // 
            this.copyContactsFromWeddingDBToolStripMenuItem.Name = "copyContactsFromWeddingDBToolStripMenuItem";
            this.copyContactsFromWeddingDBToolStripMenuItem.Text = "Copy Contacts From Wedding DB";
            this.copyContactsFromWeddingDBToolStripMenuItem.Click += new System.EventHandler(this.copyContactsFromWeddingDBToolStripMenuItem_Click);
            // 
            // comDocumentsToolStripMenuItem
            // 
            this.comDocumentsToolStripMenuItem.Name = "comDocumentsToolStripMenuItem";
            this.comDocumentsToolStripMenuItem.Text = "Common Documents";
            this.comDocumentsToolStripMenuItem.Click += new System.EventHandler(this.comDocumentsToolStripMenuItem_Click);
            // 
            // workCentresToolStripMenuItem
            // 
            this.workCentresToolStripMenuItem.Name = "workCentresToolStripMenuItem";
            this.workCentresToolStripMenuItem.Text = "Work Centres";
            this.workCentresToolStripMenuItem.Click += new System.EventHandler(this.workCentresToolStripMenuItem_Click);
            // 
            // nonProductiveAnalysisToolStripMenuItem
            // 
            this.nonProductiveAnalysisToolStripMenuItem.Name = "nonProductiveAnalysisToolStripMenuItem";
            this.nonProductiveAnalysisToolStripMenuItem.Text = "Non-Productive Analysis";
            this.nonProductiveAnalysisToolStripMenuItem.Click += new System.EventHandler(this.nonProductiveAnalysisToolStripMenuItem_Click);
            // 
            // createDeliveryNoteToolStripMenuItem
            // 
            this.createDeliveryNoteToolStripMenuItem.Name = "createDeliveryNoteToolStripMenuItem";
            this.createDeliveryNoteToolStripMenuItem.Text = "Create Delivery/Collection Notice";
            this.createDeliveryNoteToolStripMenuItem.Click += new System.EventHandler(this.createDeliveryNoteToolStripMenuItem_Click);
            // 
            // multiWeekPayrollToolsToolStripMenuItem
            // 
            this.multiWeekPayrollToolsToolStripMenuItem.Name = "multiWeekPayrollToolsToolStripMenuItem";
            this.multiWeekPayrollToolsToolStripMenuItem.Text = "Multi-Week Payroll Tools";
            this.multiWeekPayrollToolsToolStripMenuItem.Click += new System.EventHandler(this.multiWeekPayrollToolsToolStripMenuItem_Click);
            // 
            // raiseAnIssueToolStripMenuItem
            // 
            this.raiseAnIssueToolStripMenuItem.Name = "raiseAnIssueToolStripMenuItem";
            this.raiseAnIssueToolStripMenuItem.Text = "&Raise an issue";
            this.raiseAnIssueToolStripMenuItem.Click += new System.EventHandler(this.raiseAnIssueToolStripMenuItem_Click);
            // 
            // requestSomethingNewToolStripMenuItem
            // 
            this.requestSomethingNewToolStripMenuItem.Name = "requestSomethingNewToolStripMenuItem";
            this.requestSomethingNewToolStripMenuItem.Text = "Request &something new";
            this.requestSomethingNewToolStripMenuItem.Click += new System.EventHandler(this.requestSomethingNewToolStripMenuItem_Click);
            // 
            // lblTestBanner
            // 
            this.lblTestBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTestBanner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTestBanner.Name = "lblTestBanner";
            this.lblTestBanner.Size = new System.Drawing.Size(1024, 24);
            this.lblTestBanner.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTestBanner.Visible = false;
            // 
            // pnlNavigation
            // 
            this.pnlNavigation.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNavigation.Name = "pnlNavigation";
            this.pnlNavigation.Size = new System.Drawing.Size(1024, 44);
            this.pnlNavigation.WrapContents = false;
            // 
            // timerUpdates
            // 
            this.timerUpdates.Interval = 1000;
            this.timerUpdates.Tick += new System.EventHandler(this.timerUpdates_Tick);
            // 
            // frmShell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.pnlNavigation);
            this.Controls.Add(this.lblTestBanner);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmShell";
            this.Text = "NORNEREN";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmShell_FormClosing);
            this.Load += new System.EventHandler(this.frmShell_Load);
            this.MdiChildActivate += new System.EventHandler(this.frmShell_MdiChildActivate);
            this.Shown += new System.EventHandler(this.frmShell_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem directoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quotingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sellingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem purchasingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem planningToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem costingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invoicingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem qualityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accountingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bespokeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notificationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logInToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem darkModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem earlyAccessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tabbedScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem turnOffTabbedScreensToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem earlyAccessThemeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listChangeFlashToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keepAdministratorForADayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateHarnessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem walkthroughsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator helpSeparator1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem suppliersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allCompaniesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem speedDialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importContactsFromCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyContactsToOtherCompanyDBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem purchaseEnquiriesListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pendingSalesOrdersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem averagePayCalculationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem payrollWeekSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem priceAdjustmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem returnedItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem costCentresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vatCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem analysisCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyContactsFromWeddingDBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comDocumentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem workCentresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nonProductiveAnalysisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createDeliveryNoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem multiWeekPayrollToolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem raiseAnIssueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestSomethingNewToolStripMenuItem;
        private System.Windows.Forms.Label lblTestBanner;
        private System.Windows.Forms.FlowLayoutPanel pnlNavigation;
        private System.Windows.Forms.Timer timerUpdates;
    }
}
