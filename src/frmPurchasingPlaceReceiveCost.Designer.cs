using System.Windows.Forms;

namespace NORNEREN
{
    // The designer part of frmPurchasingPlaceReceiveCost: it creates, lays out and wires the controls
    // that the other parts declare and use. The tab pages tpPlace, tpReceive and tpCost are removed
    // by loadRecord for users without permission E.1.1, E.1.2 or E.1.3.
    public partial class frmPurchasingPlaceReceiveCost
    {
        private System.Windows.Forms.ToolStripMenuItem resetGridToolStripMenuItem;

        private void InitializeComponent()
        {
            this.gbPurchaseOrderHeader = new System.Windows.Forms.GroupBox();
            this.btnSetDateReqd = new System.Windows.Forms.Button();
            this.lblOurContact = new System.Windows.Forms.Label();
            this.lblDateReqd = new System.Windows.Forms.Label();
            this.lblDateRaised = new System.Windows.Forms.Label();
            this.txtDateRaised = new System.Windows.Forms.TextBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.lblSupplierRef = new System.Windows.Forms.Label();
            this.lblNo = new System.Windows.Forms.Label();
            this.btnSearchForm = new System.Windows.Forms.Button();
            this.cbExistsInPdf = new System.Windows.Forms.CheckBox();
            this.txtSupplierRef = new System.Windows.Forms.TextBox();
            this.cmbCurrency = new System.Windows.Forms.ComboBox();
            this.txtNo = new System.Windows.Forms.TextBox();
            this.gbDeliveryAddress = new System.Windows.Forms.GroupBox();
            this.tcPlaceReceiveCost = new System.Windows.Forms.TabControl();
            this.tpPlace = new System.Windows.Forms.TabPage();
            this.tpReceive = new System.Windows.Forms.TabPage();
            this.tpCost = new System.Windows.Forms.TabPage();
            this.lblTransportOut = new System.Windows.Forms.Label();
            this.lblTransportIn = new System.Windows.Forms.Label();
            this.cmbTransportOut = new System.Windows.Forms.ComboBox();
            this.cmbTransportIn = new System.Windows.Forms.ComboBox();
            this.lblExternalNotes = new System.Windows.Forms.Label();
            this.lblInternalNotes = new System.Windows.Forms.Label();
            this.txtInternalNotes = new System.Windows.Forms.TextBox();
            this.txtExternalNotes = new System.Windows.Forms.TextBox();
            this.cbCancelledUnused = new System.Windows.Forms.CheckBox();
            this.cbPrivate = new System.Windows.Forms.CheckBox();
            this.cbVerbal = new System.Windows.Forms.CheckBox();
            this.cbConfirmation = new System.Windows.Forms.CheckBox();
            this.cbOnHold = new System.Windows.Forms.CheckBox();
            this.cbShowOrderTotal = new System.Windows.Forms.CheckBox();
            this.cbPNReqd = new System.Windows.Forms.CheckBox();
            this.btnPrintPackingNote = new System.Windows.Forms.Button();
            this.txtDeliveryAddress = new System.Windows.Forms.TextBox();
            this.btnRevertDeliveryAddress = new System.Windows.Forms.Button();
            this.btnCustomDeliveryAddress = new System.Windows.Forms.Button();
            this.cbAcknowledged = new System.Windows.Forms.CheckBox();
            this.txtWhenAcknowledged = new System.Windows.Forms.TextBox();
            this.txtWhoAcknowledged = new System.Windows.Forms.TextBox();
            this.txtOurContact = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gbNotes = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.gbTransmissionHistory = new System.Windows.Forms.GroupBox();
            this.dgvTransmissions = new System.Windows.Forms.DataGridView();
            this.gbAuthorisation = new System.Windows.Forms.GroupBox();
            this.dgvAuthorisations = new NORNEREN.Common_Code.BoundDataGridView();
            this.btnAuthorise = new System.Windows.Forms.Button();
            this.gbQuoteTo = new System.Windows.Forms.GroupBox();
            this.txtSupplierAddress = new System.Windows.Forms.TextBox();
            this.txtCompanysEmail = new System.Windows.Forms.TextBox();
            this.btnEmailQuoteEmail = new System.Windows.Forms.Button();
            this.txtCompanysTel = new System.Windows.Forms.TextBox();
            this.btnDialQuoteNumber = new System.Windows.Forms.Button();
            this.cmbToContact = new System.Windows.Forms.ComboBox();
            this.btnDDQuoteToContact = new System.Windows.Forms.Button();
            this.cmbTo = new System.Windows.Forms.ComboBox();
            this.btnDDQuoteTo = new System.Windows.Forms.Button();
            this.btnSelectSupplier = new System.Windows.Forms.Button();
            this.btnLookupOurContact = new System.Windows.Forms.Button();
            this.txtNetTotal = new System.Windows.Forms.TextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtSelNetTotal = new System.Windows.Forms.TextBox();
            this.btnPost = new System.Windows.Forms.Button();
            this.txtSelGrossTotal = new System.Windows.Forms.TextBox();
            this.txtSelVATTotal = new System.Windows.Forms.TextBox();
            this.btnReceiveSelected = new System.Windows.Forms.Button();
            this.txtVATTotal = new System.Windows.Forms.TextBox();
            this.txtGrossTotal = new System.Windows.Forms.TextBox();
            this.txtConversionRate = new System.Windows.Forms.TextBox();
            this.btnrDeselect = new System.Windows.Forms.Button();
            this.btncSelectAll = new System.Windows.Forms.Button();
            this.btnrDeselectAll = new System.Windows.Forms.Button();
            this.btnrSelectAll = new System.Windows.Forms.Button();
            this.btnAttachments = new System.Windows.Forms.Button();
            this.dtpDateReqd = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.btnMove = new System.Windows.Forms.Button();
            this.btnClone = new System.Windows.Forms.Button();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.showProductPurchaseHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblType = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnLinkedEvents = new System.Windows.Forms.Button();
            this.btnhideshowPnlBottom = new System.Windows.Forms.Button();
            this.btnReceiveNGR = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtPurchaseAddress = new System.Windows.Forms.TextBox();
            this.txtPaymentEmail = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cmbPurchaseToContact = new System.Windows.Forms.ComboBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Selected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.Detail_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Item_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Product_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Issue_Level = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Order_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Received_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Invoiced_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Discount_Percent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Unit_Origin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Base_Price = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Unit_Price = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Discount_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Line_Total = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VAT_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VAT_Total = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Gross_Total = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Supplier_Part_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Nominal_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Nominal_Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Date_Required = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Non_Goods_Received = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Related_Asset_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.rDetail_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rItem_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rProduct_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rIssue_Level = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rOrder_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rReceived_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rCC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rCA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rSupplier_Part_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.rNon_Goods_Received = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rPO_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridControl3 = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.cDetail_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cItem_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cProduct_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cIssue_Level = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cOrder_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cReceived_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cInvoiced_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cSupplier_Part_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rSel_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cSel_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cSel_Net = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cSel_Vat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cSel_Gross = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cInvoiceUnitValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rInvoiced_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnPlaceDeselectALL = new System.Windows.Forms.Button();
            this.btnPlaceSelectALL = new System.Windows.Forms.Button();
            this.btnGotoPO = new System.Windows.Forms.Button();
            this.btnSaveProductsToDatabase = new System.Windows.Forms.Button();
            this.btnFilterInvoiceAddress = new System.Windows.Forms.Button();
            this.MTC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Internal_Notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Production_Order_Link = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.button2 = new System.Windows.Forms.Button();
            this.btnCreateAssets = new System.Windows.Forms.Button();
            this.showPurchaseHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewProIDAllocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertLineAboveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Analysis_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnAttachAcknowledgement = new System.Windows.Forms.Button();
            this.btnAddExtraLines = new System.Windows.Forms.Button();
            this.cInternal_Notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Cancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.saveGridLayoutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Authorisation_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.authUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.authAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.authDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.authNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resetGridStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Rework = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Remake = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnEmailAttachments = new System.Windows.Forms.Button();
            this.removeRelatedAssetLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblQAStatus = new System.Windows.Forms.Label();
            this.addSupplierProductCodeAsProductToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addProductCodeAsStockItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.itemsPDB = new DevExpress.XtraGrid.Columns.GridColumn();
            this.button8 = new System.Windows.Forms.Button();
            this.prePaymentDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editPrePaymentDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deletePrePaymentDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrePayments_Exist = new DevExpress.XtraGrid.Columns.GridColumn();
            this.External_Notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnCopyLineToSameOrder = new System.Windows.Forms.Button();
            this.updateNominalRecordsForCurrentLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UOM_Length = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Total_UOM_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Individual_Stock_Transactions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Related_Asset_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.updateNominalIDInDateRequiredNominalTransactionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supplierRequiresNote = new System.Windows.Forms.Label();
            this.T = new DevExpress.XtraGrid.Columns.GridColumn();
            this.resetGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.components = new System.ComponentModel.Container();
            this.cmsPlace = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsRec = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsCost = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAuthorisations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransmissions)).BeginInit();
            this.SuspendLayout();
            //
            // gbPurchaseOrderHeader
            //
            this.gbPurchaseOrderHeader.Name = "gbPurchaseOrderHeader";
            this.gbPurchaseOrderHeader.Text = "Purchase Order";
            //
            // btnSetDateReqd
            //
            this.btnSetDateReqd.Name = "btnSetDateReqd";
            this.btnSetDateReqd.Text = "Set Date on All Lines";
            this.btnSetDateReqd.UseVisualStyleBackColor = true;
            //
            // lblOurContact
            //
            this.lblOurContact.Name = "lblOurContact";
            this.lblOurContact.Text = "Our Contact";
            this.lblOurContact.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblDateReqd
            //
            this.lblDateReqd.Name = "lblDateReqd";
            this.lblDateReqd.Text = "Date Required";
            this.lblDateReqd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblDateRaised
            //
            this.lblDateRaised.Name = "lblDateRaised";
            this.lblDateRaised.Text = "Date Raised";
            this.lblDateRaised.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtDateRaised
            //
            this.txtDateRaised.Name = "txtDateRaised";
            //
            // cmbType
            //
            this.cmbType.Name = "cmbType";
            //
            // lblCurrency
            //
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Text = "Currency / Rate";
            this.lblCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblSupplierRef
            //
            this.lblSupplierRef.Name = "lblSupplierRef";
            this.lblSupplierRef.Text = "Supplier Ref";
            this.lblSupplierRef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblNo
            //
            this.lblNo.Name = "lblNo";
            this.lblNo.Text = "PO No";
            this.lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnSearchForm
            //
            this.btnSearchForm.Name = "btnSearchForm";
            this.btnSearchForm.Text = "Search...";
            this.btnSearchForm.UseVisualStyleBackColor = true;
            //
            // cbExistsInPdf
            //
            this.cbExistsInPdf.Name = "cbExistsInPdf";
            this.cbExistsInPdf.Text = "Exists in PDF";
            //
            // txtSupplierRef
            //
            this.txtSupplierRef.Name = "txtSupplierRef";
            //
            // cmbCurrency
            //
            this.cmbCurrency.Name = "cmbCurrency";
            //
            // txtNo
            //
            this.txtNo.Name = "txtNo";
            //
            // gbDeliveryAddress
            //
            this.gbDeliveryAddress.Name = "gbDeliveryAddress";
            this.gbDeliveryAddress.Text = "Delivery Address";
            //
            // tpPlace
            //
            this.tpPlace.Name = "tpPlace";
            this.tpPlace.Text = "Place";
            //
            // tpReceive
            //
            this.tpReceive.Name = "tpReceive";
            this.tpReceive.Text = "Receive";
            //
            // tpCost
            //
            this.tpCost.Name = "tpCost";
            this.tpCost.Text = "Cost";
            //
            // lblTransportOut
            //
            this.lblTransportOut.Name = "lblTransportOut";
            this.lblTransportOut.Text = "Transport Out";
            this.lblTransportOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblTransportIn
            //
            this.lblTransportIn.Name = "lblTransportIn";
            this.lblTransportIn.Text = "Transport In";
            this.lblTransportIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // cmbTransportOut
            //
            this.cmbTransportOut.Name = "cmbTransportOut";
            //
            // cmbTransportIn
            //
            this.cmbTransportIn.Name = "cmbTransportIn";
            //
            // lblExternalNotes
            //
            this.lblExternalNotes.Name = "lblExternalNotes";
            this.lblExternalNotes.Text = "External Notes";
            this.lblExternalNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblInternalNotes
            //
            this.lblInternalNotes.Name = "lblInternalNotes";
            this.lblInternalNotes.Text = "Internal Notes";
            this.lblInternalNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtInternalNotes
            //
            this.txtInternalNotes.Name = "txtInternalNotes";
            //
            // txtExternalNotes
            //
            this.txtExternalNotes.Name = "txtExternalNotes";
            //
            // cbCancelledUnused
            //
            this.cbCancelledUnused.Name = "cbCancelledUnused";
            this.cbCancelledUnused.Text = "Cancelled / Unused";
            //
            // cbPrivate
            //
            this.cbPrivate.Name = "cbPrivate";
            this.cbPrivate.Text = "Private";
            //
            // cbVerbal
            //
            this.cbVerbal.Name = "cbVerbal";
            this.cbVerbal.Text = "Verbal";
            //
            // cbConfirmation
            //
            this.cbConfirmation.Name = "cbConfirmation";
            this.cbConfirmation.Text = "Confirmation Only";
            //
            // cbOnHold
            //
            this.cbOnHold.Name = "cbOnHold";
            this.cbOnHold.Text = "On Hold";
            //
            // cbShowOrderTotal
            //
            this.cbShowOrderTotal.Name = "cbShowOrderTotal";
            this.cbShowOrderTotal.Text = "Show Order Total";
            //
            // cbPNReqd
            //
            this.cbPNReqd.Name = "cbPNReqd";
            this.cbPNReqd.Text = "Packing Note Reqd";
            //
            // btnPrintPackingNote
            //
            this.btnPrintPackingNote.Name = "btnPrintPackingNote";
            this.btnPrintPackingNote.Text = "Print Packing Note";
            this.btnPrintPackingNote.UseVisualStyleBackColor = true;
            //
            // txtDeliveryAddress
            //
            this.txtDeliveryAddress.Name = "txtDeliveryAddress";
            //
            // btnRevertDeliveryAddress
            //
            this.btnRevertDeliveryAddress.Name = "btnRevertDeliveryAddress";
            this.btnRevertDeliveryAddress.Text = "Revert";
            this.btnRevertDeliveryAddress.UseVisualStyleBackColor = true;
            //
            // btnCustomDeliveryAddress
            //
            this.btnCustomDeliveryAddress.Name = "btnCustomDeliveryAddress";
            this.btnCustomDeliveryAddress.Text = "Typed Address...";
            this.btnCustomDeliveryAddress.UseVisualStyleBackColor = true;
            //
            // cbAcknowledged
            //
            this.cbAcknowledged.Name = "cbAcknowledged";
            this.cbAcknowledged.Text = "Acknowledged";
            //
            // txtWhenAcknowledged
            //
            this.txtWhenAcknowledged.Name = "txtWhenAcknowledged";
            //
            // txtWhoAcknowledged
            //
            this.txtWhoAcknowledged.Name = "txtWhoAcknowledged";
            //
            // txtOurContact
            //
            this.txtOurContact.Name = "txtOurContact";
            //
            // panel1
            //
            this.panel1.Name = "panel1";
            //
            // panel2
            //
            this.panel2.Name = "panel2";
            //
            // panel3
            //
            this.panel3.Name = "panel3";
            //
            // gbNotes
            //
            this.gbNotes.Name = "gbNotes";
            this.gbNotes.Text = "Notes";
            //
            // panel5
            //
            this.panel5.Name = "panel5";
            //
            // panel4
            //
            this.panel4.Name = "panel4";
            //
            // panel7
            //
            this.panel7.Name = "panel7";
            //
            // panel12
            //
            this.panel12.Name = "panel12";
            //
            // gbTransmissionHistory
            //
            this.gbTransmissionHistory.Name = "gbTransmissionHistory";
            this.gbTransmissionHistory.Text = "Transmission History";
            //
            // gbAuthorisation
            //
            this.gbAuthorisation.Name = "gbAuthorisation";
            this.gbAuthorisation.Text = "Authorisation";
            //
            // btnAuthorise
            //
            this.btnAuthorise.Name = "btnAuthorise";
            this.btnAuthorise.Text = "Authorise";
            this.btnAuthorise.UseVisualStyleBackColor = true;
            //
            // gbQuoteTo
            //
            this.gbQuoteTo.Name = "gbQuoteTo";
            this.gbQuoteTo.Text = "Supplier";
            //
            // txtSupplierAddress
            //
            this.txtSupplierAddress.Name = "txtSupplierAddress";
            //
            // txtCompanysEmail
            //
            this.txtCompanysEmail.Name = "txtCompanysEmail";
            //
            // btnEmailQuoteEmail
            //
            this.btnEmailQuoteEmail.Name = "btnEmailQuoteEmail";
            this.btnEmailQuoteEmail.Text = "Email";
            this.btnEmailQuoteEmail.UseVisualStyleBackColor = true;
            //
            // txtCompanysTel
            //
            this.txtCompanysTel.Name = "txtCompanysTel";
            //
            // btnDialQuoteNumber
            //
            this.btnDialQuoteNumber.Name = "btnDialQuoteNumber";
            this.btnDialQuoteNumber.Text = "Dial";
            this.btnDialQuoteNumber.UseVisualStyleBackColor = true;
            //
            // cmbToContact
            //
            this.cmbToContact.Name = "cmbToContact";
            //
            // btnDDQuoteToContact
            //
            this.btnDDQuoteToContact.Name = "btnDDQuoteToContact";
            this.btnDDQuoteToContact.Text = "...";
            this.btnDDQuoteToContact.UseVisualStyleBackColor = true;
            //
            // cmbTo
            //
            this.cmbTo.Name = "cmbTo";
            //
            // btnDDQuoteTo
            //
            this.btnDDQuoteTo.Name = "btnDDQuoteTo";
            this.btnDDQuoteTo.Text = "Open";
            this.btnDDQuoteTo.UseVisualStyleBackColor = true;
            //
            // btnSelectSupplier
            //
            this.btnSelectSupplier.Name = "btnSelectSupplier";
            this.btnSelectSupplier.Text = "Select Supplier...";
            this.btnSelectSupplier.UseVisualStyleBackColor = true;
            //
            // btnLookupOurContact
            //
            this.btnLookupOurContact.Name = "btnLookupOurContact";
            this.btnLookupOurContact.Text = "...";
            this.btnLookupOurContact.UseVisualStyleBackColor = true;
            //
            // txtNetTotal
            //
            this.txtNetTotal.Name = "txtNetTotal";
            //
            // panel6
            //
            this.panel6.Name = "panel6";
            //
            // txtSelNetTotal
            //
            this.txtSelNetTotal.Name = "txtSelNetTotal";
            //
            // btnPost
            //
            this.btnPost.Name = "btnPost";
            this.btnPost.Text = "Post Invoice...";
            this.btnPost.UseVisualStyleBackColor = true;
            //
            // txtSelGrossTotal
            //
            this.txtSelGrossTotal.Name = "txtSelGrossTotal";
            //
            // txtSelVATTotal
            //
            this.txtSelVATTotal.Name = "txtSelVATTotal";
            //
            // btnReceiveSelected
            //
            this.btnReceiveSelected.Name = "btnReceiveSelected";
            this.btnReceiveSelected.Text = "Receive Selected...";
            this.btnReceiveSelected.UseVisualStyleBackColor = true;
            //
            // txtVATTotal
            //
            this.txtVATTotal.Name = "txtVATTotal";
            //
            // txtGrossTotal
            //
            this.txtGrossTotal.Name = "txtGrossTotal";
            //
            // txtConversionRate
            //
            this.txtConversionRate.Name = "txtConversionRate";
            //
            // btnrDeselect
            //
            this.btnrDeselect.Name = "btnrDeselect";
            this.btnrDeselect.Text = "Deselect All";
            this.btnrDeselect.UseVisualStyleBackColor = true;
            //
            // btncSelectAll
            //
            this.btncSelectAll.Name = "btncSelectAll";
            this.btncSelectAll.Text = "Select All";
            this.btncSelectAll.UseVisualStyleBackColor = true;
            //
            // btnrDeselectAll
            //
            this.btnrDeselectAll.Name = "btnrDeselectAll";
            this.btnrDeselectAll.Text = "Deselect All";
            this.btnrDeselectAll.UseVisualStyleBackColor = true;
            //
            // btnrSelectAll
            //
            this.btnrSelectAll.Name = "btnrSelectAll";
            this.btnrSelectAll.Text = "Select All";
            this.btnrSelectAll.UseVisualStyleBackColor = true;
            //
            // btnAttachments
            //
            this.btnAttachments.Name = "btnAttachments";
            this.btnAttachments.Text = "Attachments";
            this.btnAttachments.UseVisualStyleBackColor = true;
            //
            // dtpDateReqd
            //
            this.dtpDateReqd.Name = "dtpDateReqd";
            //
            // btnMove
            //
            this.btnMove.Name = "btnMove";
            this.btnMove.Text = "Move Lines...";
            this.btnMove.UseVisualStyleBackColor = true;
            //
            // btnClone
            //
            this.btnClone.Name = "btnClone";
            this.btnClone.Text = "Copy Lines...";
            this.btnClone.UseVisualStyleBackColor = true;
            //
            // lblType
            //
            this.lblType.Name = "lblType";
            this.lblType.Text = "Type";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnImport
            //
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "Import...";
            this.btnImport.UseVisualStyleBackColor = true;
            //
            // btnLinkedEvents
            //
            this.btnLinkedEvents.Name = "btnLinkedEvents";
            this.btnLinkedEvents.Text = "Events";
            this.btnLinkedEvents.UseVisualStyleBackColor = true;
            //
            // btnhideshowPnlBottom
            //
            this.btnhideshowPnlBottom.Name = "btnhideshowPnlBottom";
            this.btnhideshowPnlBottom.Text = "Show / Hide Bottom";
            this.btnhideshowPnlBottom.UseVisualStyleBackColor = true;
            //
            // btnReceiveNGR
            //
            this.btnReceiveNGR.Name = "btnReceiveNGR";
            this.btnReceiveNGR.Text = "Receive NGR";
            this.btnReceiveNGR.UseVisualStyleBackColor = true;
            //
            // groupBox1
            //
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Status";
            //
            // txtPurchaseAddress
            //
            this.txtPurchaseAddress.Name = "txtPurchaseAddress";
            //
            // txtPaymentEmail
            //
            this.txtPaymentEmail.Name = "txtPaymentEmail";
            //
            // button1
            //
            this.button1.Name = "button1";
            this.button1.Text = "Email";
            this.button1.UseVisualStyleBackColor = true;
            //
            // cmbPurchaseToContact
            //
            this.cmbPurchaseToContact.Name = "cmbPurchaseToContact";
            //
            // button4
            //
            this.button4.Name = "button4";
            this.button4.Text = "...";
            this.button4.UseVisualStyleBackColor = true;
            //
            // button6
            //
            this.button6.Name = "button6";
            this.button6.Text = "Open";
            this.button6.UseVisualStyleBackColor = true;
            //
            // button7
            //
            this.button7.Name = "button7";
            this.button7.Text = "Export";
            this.button7.UseVisualStyleBackColor = true;
            //
            // btnPlaceDeselectALL
            //
            this.btnPlaceDeselectALL.Name = "btnPlaceDeselectALL";
            this.btnPlaceDeselectALL.Text = "Deselect All";
            this.btnPlaceDeselectALL.UseVisualStyleBackColor = true;
            //
            // btnPlaceSelectALL
            //
            this.btnPlaceSelectALL.Name = "btnPlaceSelectALL";
            this.btnPlaceSelectALL.Text = "Select All";
            this.btnPlaceSelectALL.UseVisualStyleBackColor = true;
            //
            // btnGotoPO
            //
            this.btnGotoPO.Name = "btnGotoPO";
            this.btnGotoPO.Text = "Go To PO...";
            this.btnGotoPO.UseVisualStyleBackColor = true;
            //
            // btnSaveProductsToDatabase
            //
            this.btnSaveProductsToDatabase.Name = "btnSaveProductsToDatabase";
            this.btnSaveProductsToDatabase.Text = "Save Products to DB";
            this.btnSaveProductsToDatabase.UseVisualStyleBackColor = true;
            //
            // btnFilterInvoiceAddress
            //
            this.btnFilterInvoiceAddress.Name = "btnFilterInvoiceAddress";
            this.btnFilterInvoiceAddress.Text = "";
            this.btnFilterInvoiceAddress.UseVisualStyleBackColor = true;
            //
            // button2
            //
            this.button2.Name = "button2";
            this.button2.Text = "Raise SNC...";
            this.button2.UseVisualStyleBackColor = true;
            //
            // btnCreateAssets
            //
            this.btnCreateAssets.Name = "btnCreateAssets";
            this.btnCreateAssets.Text = "Create Assets";
            this.btnCreateAssets.UseVisualStyleBackColor = true;
            //
            // btnAttachAcknowledgement
            //
            this.btnAttachAcknowledgement.Name = "btnAttachAcknowledgement";
            this.btnAttachAcknowledgement.Text = "Attach Ack.";
            this.btnAttachAcknowledgement.UseVisualStyleBackColor = true;
            //
            // btnAddExtraLines
            //
            this.btnAddExtraLines.Name = "btnAddExtraLines";
            this.btnAddExtraLines.Text = "Add Extra Lines...";
            this.btnAddExtraLines.UseVisualStyleBackColor = true;
            //
            // btnEmailAttachments
            //
            this.btnEmailAttachments.Name = "btnEmailAttachments";
            this.btnEmailAttachments.Text = "Emails";
            this.btnEmailAttachments.UseVisualStyleBackColor = true;
            //
            // groupBox2
            //
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "Purchase / Payment Address";
            //
            // lblQAStatus
            //
            this.lblQAStatus.Name = "lblQAStatus";
            this.lblQAStatus.Text = "";
            this.lblQAStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // button8
            //
            this.button8.Name = "button8";
            this.button8.Text = "Email for Acknowledgement";
            this.button8.UseVisualStyleBackColor = true;
            //
            // btnCopyLineToSameOrder
            //
            this.btnCopyLineToSameOrder.Name = "btnCopyLineToSameOrder";
            this.btnCopyLineToSameOrder.Text = "Copy Lines Here";
            this.btnCopyLineToSameOrder.UseVisualStyleBackColor = true;
            //
            // supplierRequiresNote
            //
            this.supplierRequiresNote.Name = "supplierRequiresNote";
            this.supplierRequiresNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtSupplierAddress.Multiline = true;
            this.txtSupplierAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPurchaseAddress.Multiline = true;
            this.txtPurchaseAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDeliveryAddress.Multiline = true;
            this.txtDeliveryAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInternalNotes.Multiline = true;
            this.txtInternalNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtExternalNotes.Multiline = true;
            this.txtExternalNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNo.ReadOnly = true;
            this.txtDateRaised.ReadOnly = true;
            this.txtSupplierAddress.ReadOnly = true;
            this.txtPurchaseAddress.ReadOnly = true;
            this.txtOurContact.ReadOnly = true;
            this.txtWhenAcknowledged.ReadOnly = true;
            this.txtWhoAcknowledged.ReadOnly = true;
            this.txtNetTotal.ReadOnly = true;
            this.txtVATTotal.ReadOnly = true;
            this.txtGrossTotal.ReadOnly = true;
            this.txtSelNetTotal.ReadOnly = true;
            this.txtSelVATTotal.ReadOnly = true;
            this.txtSelGrossTotal.ReadOnly = true;
            this.cmbType.Items.AddRange(new object[] { "Materials", "Sub-Contract", "Consumables", "Tooling", "Services", "Capital" });
            this.cmbToContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAcknowledged.AutoCheck = true;
            this.lblQAStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblQAStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFilterInvoiceAddress.Image = global::NORNEREN.Properties.Resources.Funnel_icon;
            this.btnAuthorise.Image = global::NORNEREN.Properties.Resources.tick_shield;
            this.btnAuthorise.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEmailAttachments.Image = global::NORNEREN.Properties.Resources.email_edit_icon_alt;
            this.btnEmailAttachments.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dtpDateReqd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Height = 262;
            this.gbPurchaseOrderHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbPurchaseOrderHeader.Width = 360;
            this.gbQuoteTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbQuoteTo.Width = 330;
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Width = 300;
            this.gbDeliveryAddress.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbDeliveryAddress.Width = 260;
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Width = 230;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.gbDeliveryAddress);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.gbQuoteTo);
            this.panel1.Controls.Add(this.gbPurchaseOrderHeader);
            this.lblNo.Location = new System.Drawing.Point(6, 18);
            this.lblNo.Size = new System.Drawing.Size(80, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.lblNo);
            this.txtNo.Location = new System.Drawing.Point(90, 18);
            this.txtNo.Size = new System.Drawing.Size(70, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.txtNo);
            this.btnSearchForm.Location = new System.Drawing.Point(164, 18);
            this.btnSearchForm.Size = new System.Drawing.Size(80, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.btnSearchForm);
            this.btnGotoPO.Location = new System.Drawing.Point(248, 18);
            this.btnGotoPO.Size = new System.Drawing.Size(90, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.btnGotoPO);
            this.lblDateRaised.Location = new System.Drawing.Point(6, 45);
            this.lblDateRaised.Size = new System.Drawing.Size(80, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.lblDateRaised);
            this.txtDateRaised.Location = new System.Drawing.Point(90, 45);
            this.txtDateRaised.Size = new System.Drawing.Size(90, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.txtDateRaised);
            this.lblSupplierRef.Location = new System.Drawing.Point(184, 45);
            this.lblSupplierRef.Size = new System.Drawing.Size(80, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.lblSupplierRef);
            this.txtSupplierRef.Location = new System.Drawing.Point(268, 45);
            this.txtSupplierRef.Size = new System.Drawing.Size(90, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.txtSupplierRef);
            this.lblDateReqd.Location = new System.Drawing.Point(6, 72);
            this.lblDateReqd.Size = new System.Drawing.Size(80, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.lblDateReqd);
            this.dtpDateReqd.Location = new System.Drawing.Point(90, 72);
            this.dtpDateReqd.Size = new System.Drawing.Size(100, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.dtpDateReqd);
            this.btnSetDateReqd.Location = new System.Drawing.Point(194, 72);
            this.btnSetDateReqd.Size = new System.Drawing.Size(150, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.btnSetDateReqd);
            this.lblType.Location = new System.Drawing.Point(6, 99);
            this.lblType.Size = new System.Drawing.Size(80, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.lblType);
            this.cmbType.Location = new System.Drawing.Point(90, 99);
            this.cmbType.Size = new System.Drawing.Size(150, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.cmbType);
            this.lblCurrency.Location = new System.Drawing.Point(6, 126);
            this.lblCurrency.Size = new System.Drawing.Size(80, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.lblCurrency);
            this.cmbCurrency.Location = new System.Drawing.Point(90, 126);
            this.cmbCurrency.Size = new System.Drawing.Size(70, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.cmbCurrency);
            this.txtConversionRate.Location = new System.Drawing.Point(164, 126);
            this.txtConversionRate.Size = new System.Drawing.Size(70, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.txtConversionRate);
            this.lblTransportOut.Location = new System.Drawing.Point(6, 153);
            this.lblTransportOut.Size = new System.Drawing.Size(80, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.lblTransportOut);
            this.cmbTransportOut.Location = new System.Drawing.Point(90, 153);
            this.cmbTransportOut.Size = new System.Drawing.Size(150, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.cmbTransportOut);
            this.lblTransportIn.Location = new System.Drawing.Point(6, 180);
            this.lblTransportIn.Size = new System.Drawing.Size(80, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.lblTransportIn);
            this.cmbTransportIn.Location = new System.Drawing.Point(90, 180);
            this.cmbTransportIn.Size = new System.Drawing.Size(150, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.cmbTransportIn);
            this.lblOurContact.Location = new System.Drawing.Point(6, 207);
            this.lblOurContact.Size = new System.Drawing.Size(80, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.lblOurContact);
            this.txtOurContact.Location = new System.Drawing.Point(90, 207);
            this.txtOurContact.Size = new System.Drawing.Size(180, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.txtOurContact);
            this.btnLookupOurContact.Location = new System.Drawing.Point(274, 207);
            this.btnLookupOurContact.Size = new System.Drawing.Size(30, 23);
            this.gbPurchaseOrderHeader.Controls.Add(this.btnLookupOurContact);
            this.cmbTo.Location = new System.Drawing.Point(6, 18);
            this.cmbTo.Size = new System.Drawing.Size(140, 23);
            this.gbQuoteTo.Controls.Add(this.cmbTo);
            this.btnSelectSupplier.Location = new System.Drawing.Point(150, 18);
            this.btnSelectSupplier.Size = new System.Drawing.Size(110, 23);
            this.gbQuoteTo.Controls.Add(this.btnSelectSupplier);
            this.btnFilterInvoiceAddress.Location = new System.Drawing.Point(264, 18);
            this.btnFilterInvoiceAddress.Size = new System.Drawing.Size(30, 23);
            this.gbQuoteTo.Controls.Add(this.btnFilterInvoiceAddress);
            this.btnDDQuoteTo.Location = new System.Drawing.Point(298, 18);
            this.btnDDQuoteTo.Size = new System.Drawing.Size(40, 23);
            this.gbQuoteTo.Controls.Add(this.btnDDQuoteTo);
            this.txtSupplierAddress.Location = new System.Drawing.Point(6, 45);
            this.txtSupplierAddress.Size = new System.Drawing.Size(316, 110);
            this.gbQuoteTo.Controls.Add(this.txtSupplierAddress);
            this.cmbToContact.Location = new System.Drawing.Point(6, 159);
            this.cmbToContact.Size = new System.Drawing.Size(280, 23);
            this.gbQuoteTo.Controls.Add(this.cmbToContact);
            this.btnDDQuoteToContact.Location = new System.Drawing.Point(290, 159);
            this.btnDDQuoteToContact.Size = new System.Drawing.Size(30, 23);
            this.gbQuoteTo.Controls.Add(this.btnDDQuoteToContact);
            this.txtCompanysTel.Location = new System.Drawing.Point(6, 186);
            this.txtCompanysTel.Size = new System.Drawing.Size(230, 23);
            this.gbQuoteTo.Controls.Add(this.txtCompanysTel);
            this.btnDialQuoteNumber.Location = new System.Drawing.Point(240, 186);
            this.btnDialQuoteNumber.Size = new System.Drawing.Size(80, 23);
            this.gbQuoteTo.Controls.Add(this.btnDialQuoteNumber);
            this.txtCompanysEmail.Location = new System.Drawing.Point(6, 213);
            this.txtCompanysEmail.Size = new System.Drawing.Size(230, 23);
            this.gbQuoteTo.Controls.Add(this.txtCompanysEmail);
            this.btnEmailQuoteEmail.Location = new System.Drawing.Point(240, 213);
            this.btnEmailQuoteEmail.Size = new System.Drawing.Size(80, 23);
            this.gbQuoteTo.Controls.Add(this.btnEmailQuoteEmail);
            this.lblQAStatus.Location = new System.Drawing.Point(6, 240);
            this.lblQAStatus.Size = new System.Drawing.Size(316, 23);
            this.gbQuoteTo.Controls.Add(this.lblQAStatus);
            this.cmbTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtPurchaseAddress.Location = new System.Drawing.Point(6, 18);
            this.txtPurchaseAddress.Size = new System.Drawing.Size(240, 110);
            this.groupBox2.Controls.Add(this.txtPurchaseAddress);
            this.button6.Location = new System.Drawing.Point(250, 18);
            this.button6.Size = new System.Drawing.Size(50, 23);
            this.groupBox2.Controls.Add(this.button6);
            this.cmbPurchaseToContact.Location = new System.Drawing.Point(6, 132);
            this.cmbPurchaseToContact.Size = new System.Drawing.Size(240, 23);
            this.groupBox2.Controls.Add(this.cmbPurchaseToContact);
            this.button4.Location = new System.Drawing.Point(250, 132);
            this.button4.Size = new System.Drawing.Size(50, 23);
            this.groupBox2.Controls.Add(this.button4);
            this.txtPaymentEmail.Location = new System.Drawing.Point(6, 159);
            this.txtPaymentEmail.Size = new System.Drawing.Size(240, 23);
            this.groupBox2.Controls.Add(this.txtPaymentEmail);
            this.button1.Location = new System.Drawing.Point(250, 159);
            this.button1.Size = new System.Drawing.Size(50, 23);
            this.groupBox2.Controls.Add(this.button1);
            this.txtDeliveryAddress.Location = new System.Drawing.Point(6, 18);
            this.txtDeliveryAddress.Size = new System.Drawing.Size(246, 150);
            this.gbDeliveryAddress.Controls.Add(this.txtDeliveryAddress);
            this.btnCustomDeliveryAddress.Location = new System.Drawing.Point(6, 172);
            this.btnCustomDeliveryAddress.Size = new System.Drawing.Size(120, 23);
            this.gbDeliveryAddress.Controls.Add(this.btnCustomDeliveryAddress);
            this.btnRevertDeliveryAddress.Location = new System.Drawing.Point(130, 172);
            this.btnRevertDeliveryAddress.Size = new System.Drawing.Size(120, 23);
            this.gbDeliveryAddress.Controls.Add(this.btnRevertDeliveryAddress);
            this.cbPrivate.Location = new System.Drawing.Point(6, 18);
            this.cbPrivate.Size = new System.Drawing.Size(105, 23);
            this.groupBox1.Controls.Add(this.cbPrivate);
            this.cbVerbal.Location = new System.Drawing.Point(115, 18);
            this.cbVerbal.Size = new System.Drawing.Size(105, 23);
            this.groupBox1.Controls.Add(this.cbVerbal);
            this.cbConfirmation.Location = new System.Drawing.Point(6, 45);
            this.cbConfirmation.Size = new System.Drawing.Size(105, 23);
            this.groupBox1.Controls.Add(this.cbConfirmation);
            this.cbOnHold.Location = new System.Drawing.Point(115, 45);
            this.cbOnHold.Size = new System.Drawing.Size(105, 23);
            this.groupBox1.Controls.Add(this.cbOnHold);
            this.cbShowOrderTotal.Location = new System.Drawing.Point(6, 72);
            this.cbShowOrderTotal.Size = new System.Drawing.Size(105, 23);
            this.groupBox1.Controls.Add(this.cbShowOrderTotal);
            this.cbPNReqd.Location = new System.Drawing.Point(115, 72);
            this.cbPNReqd.Size = new System.Drawing.Size(105, 23);
            this.groupBox1.Controls.Add(this.cbPNReqd);
            this.cbCancelledUnused.Location = new System.Drawing.Point(6, 99);
            this.cbCancelledUnused.Size = new System.Drawing.Size(105, 23);
            this.groupBox1.Controls.Add(this.cbCancelledUnused);
            this.cbExistsInPdf.Location = new System.Drawing.Point(115, 99);
            this.cbExistsInPdf.Size = new System.Drawing.Size(105, 23);
            this.groupBox1.Controls.Add(this.cbExistsInPdf);
            this.cbAcknowledged.Location = new System.Drawing.Point(6, 126);
            this.cbAcknowledged.Size = new System.Drawing.Size(105, 23);
            this.groupBox1.Controls.Add(this.cbAcknowledged);
            this.btnAttachAcknowledgement.Location = new System.Drawing.Point(115, 126);
            this.btnAttachAcknowledgement.Size = new System.Drawing.Size(105, 23);
            this.groupBox1.Controls.Add(this.btnAttachAcknowledgement);
            this.txtWhenAcknowledged.Location = new System.Drawing.Point(6, 153);
            this.txtWhenAcknowledged.Size = new System.Drawing.Size(214, 23);
            this.groupBox1.Controls.Add(this.txtWhenAcknowledged);
            this.txtWhoAcknowledged.Location = new System.Drawing.Point(6, 180);
            this.txtWhoAcknowledged.Size = new System.Drawing.Size(214, 23);
            this.groupBox1.Controls.Add(this.txtWhoAcknowledged);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Height = 34;
            this.btnAuthorise.Location = new System.Drawing.Point(4, 4);
            this.btnAuthorise.Size = new System.Drawing.Size(110, 23);
            this.panel2.Controls.Add(this.btnAuthorise);
            this.btnAttachments.Location = new System.Drawing.Point(118, 4);
            this.btnAttachments.Size = new System.Drawing.Size(95, 23);
            this.panel2.Controls.Add(this.btnAttachments);
            this.btnEmailAttachments.Location = new System.Drawing.Point(217, 4);
            this.btnEmailAttachments.Size = new System.Drawing.Size(90, 23);
            this.panel2.Controls.Add(this.btnEmailAttachments);
            this.btnLinkedEvents.Location = new System.Drawing.Point(311, 4);
            this.btnLinkedEvents.Size = new System.Drawing.Size(70, 23);
            this.panel2.Controls.Add(this.btnLinkedEvents);
            this.button8.Location = new System.Drawing.Point(385, 4);
            this.button8.Size = new System.Drawing.Size(170, 23);
            this.panel2.Controls.Add(this.button8);
            this.btnPrintPackingNote.Location = new System.Drawing.Point(559, 4);
            this.btnPrintPackingNote.Size = new System.Drawing.Size(130, 23);
            this.panel2.Controls.Add(this.btnPrintPackingNote);
            this.btnImport.Location = new System.Drawing.Point(693, 4);
            this.btnImport.Size = new System.Drawing.Size(80, 23);
            this.panel2.Controls.Add(this.btnImport);
            this.btnClone.Location = new System.Drawing.Point(777, 4);
            this.btnClone.Size = new System.Drawing.Size(100, 23);
            this.panel2.Controls.Add(this.btnClone);
            this.btnMove.Location = new System.Drawing.Point(881, 4);
            this.btnMove.Size = new System.Drawing.Size(95, 23);
            this.panel2.Controls.Add(this.btnMove);
            this.btnhideshowPnlBottom.Location = new System.Drawing.Point(980, 4);
            this.btnhideshowPnlBottom.Size = new System.Drawing.Size(140, 23);
            this.panel2.Controls.Add(this.btnhideshowPnlBottom);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Size = new System.Drawing.Size(1400, 170);
            this.gbNotes.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbNotes.Width = 520;
            this.lblInternalNotes.Location = new System.Drawing.Point(6, 18);
            this.lblInternalNotes.Size = new System.Drawing.Size(250, 23);
            this.gbNotes.Controls.Add(this.lblInternalNotes);
            this.lblExternalNotes.Location = new System.Drawing.Point(260, 18);
            this.lblExternalNotes.Size = new System.Drawing.Size(250, 23);
            this.gbNotes.Controls.Add(this.lblExternalNotes);
            this.txtInternalNotes.Location = new System.Drawing.Point(6, 45);
            this.txtInternalNotes.Size = new System.Drawing.Size(250, 118);
            this.gbNotes.Controls.Add(this.txtInternalNotes);
            this.txtExternalNotes.Location = new System.Drawing.Point(260, 45);
            this.txtExternalNotes.Size = new System.Drawing.Size(250, 118);
            this.gbNotes.Controls.Add(this.txtExternalNotes);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAuthorisation.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbAuthorisation.Width = 400;
            this.gbTransmissionHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Controls.Add(this.gbTransmissionHistory);
            this.panel12.Controls.Add(this.gbAuthorisation);
            this.panel3.Controls.Add(this.panel12);
            this.panel3.Controls.Add(this.gbNotes);
            this.dgvAuthorisations.Name = "dgvAuthorisations";
            this.dgvAuthorisations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAuthorisations.AllowUserToAddRows = false;
            this.dgvAuthorisations.AutoGenerateColumns = false;
            this.dgvAuthorisations.ReadOnly = true;
            this.dgvAuthorisations.RowHeadersWidth = 24;
            this.dgvAuthorisations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Authorisation_ID.Name = "Authorisation_ID";
            this.Authorisation_ID.DataPropertyName = "ID";
            this.Authorisation_ID.HeaderText = "ID";
            this.Authorisation_ID.Visible = false;
            this.authUser.Name = "authUser";
            this.authUser.DataPropertyName = "authUser";
            this.authUser.HeaderText = "User";
            this.authAction.Name = "authAction";
            this.authAction.DataPropertyName = "authAction";
            this.authAction.HeaderText = "Action";
            this.authDate.Name = "authDate";
            this.authDate.DataPropertyName = "authDate";
            this.authDate.HeaderText = "Date";
            this.authNotes.Name = "authNotes";
            this.authNotes.DataPropertyName = "authNotes";
            this.authNotes.HeaderText = "Notes";
            this.authNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvAuthorisations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Authorisation_ID, this.authUser, this.authAction, this.authDate, this.authNotes });
            this.gbAuthorisation.Controls.Add(this.dgvAuthorisations);
            this.dgvTransmissions.Name = "dgvTransmissions";
            this.dgvTransmissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTransmissions.AllowUserToAddRows = false;
            this.dgvTransmissions.AutoGenerateColumns = false;
            this.dgvTransmissions.ReadOnly = true;
            this.dgvTransmissions.RowHeadersWidth = 24;
            this.dgvTransmissions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.TransID.Name = "TransID";
            this.TransID.DataPropertyName = "ID";
            this.TransID.HeaderText = "ID";
            this.TransID.Visible = false;
            this.transUser.Name = "transUser";
            this.transUser.DataPropertyName = "transUser";
            this.transUser.HeaderText = "User";
            this.transType.Name = "transType";
            this.transType.DataPropertyName = "transType";
            this.transType.HeaderText = "Type";
            this.transDate.Name = "transDate";
            this.transDate.DataPropertyName = "transDate";
            this.transDate.HeaderText = "Date";
            this.transNotes.Name = "transNotes";
            this.transNotes.DataPropertyName = "transNotes";
            this.transNotes.HeaderText = "Notes";
            this.transNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvTransmissions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.TransID, this.transUser, this.transType, this.transDate, this.transNotes });
            this.gbTransmissionHistory.Controls.Add(this.dgvTransmissions);
            this.dgvAuthorisations.ReadOnly = false;
            this.dgvAuthorisations.AllowUserToDeleteRows = true;
            this.btnAuthorise.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbAuthorisation.Controls.Add(this.btnAuthorise);
            this.tcPlaceReceiveCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcPlaceReceiveCost.Name = "tcPlaceReceiveCost";
            this.tcPlaceReceiveCost.Controls.Add(this.tpPlace);
            this.tcPlaceReceiveCost.Controls.Add(this.tpReceive);
            this.tcPlaceReceiveCost.Controls.Add(this.tpCost);
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpPlace.Controls.Add(this.gridControl1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Height = 32;
            this.btnPlaceSelectALL.Location = new System.Drawing.Point(4, 4);
            this.btnPlaceSelectALL.Size = new System.Drawing.Size(80, 23);
            this.panel4.Controls.Add(this.btnPlaceSelectALL);
            this.btnPlaceDeselectALL.Location = new System.Drawing.Point(88, 4);
            this.btnPlaceDeselectALL.Size = new System.Drawing.Size(90, 23);
            this.panel4.Controls.Add(this.btnPlaceDeselectALL);
            this.btnAddExtraLines.Location = new System.Drawing.Point(182, 4);
            this.btnAddExtraLines.Size = new System.Drawing.Size(120, 23);
            this.panel4.Controls.Add(this.btnAddExtraLines);
            this.btnCopyLineToSameOrder.Location = new System.Drawing.Point(306, 4);
            this.btnCopyLineToSameOrder.Size = new System.Drawing.Size(115, 23);
            this.panel4.Controls.Add(this.btnCopyLineToSameOrder);
            this.btnSaveProductsToDatabase.Location = new System.Drawing.Point(425, 4);
            this.btnSaveProductsToDatabase.Size = new System.Drawing.Size(130, 23);
            this.panel4.Controls.Add(this.btnSaveProductsToDatabase);
            this.btnCreateAssets.Location = new System.Drawing.Point(559, 4);
            this.btnCreateAssets.Size = new System.Drawing.Size(100, 23);
            this.panel4.Controls.Add(this.btnCreateAssets);
            this.button7.Location = new System.Drawing.Point(663, 4);
            this.button7.Size = new System.Drawing.Size(70, 23);
            this.panel4.Controls.Add(this.button7);
            this.tpPlace.Controls.Add(this.panel4);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Height = 30;
            this.txtNetTotal.Location = new System.Drawing.Point(4, 3);
            this.txtNetTotal.Size = new System.Drawing.Size(110, 23);
            this.panel5.Controls.Add(this.txtNetTotal);
            this.txtVATTotal.Location = new System.Drawing.Point(118, 3);
            this.txtVATTotal.Size = new System.Drawing.Size(110, 23);
            this.panel5.Controls.Add(this.txtVATTotal);
            this.txtGrossTotal.Location = new System.Drawing.Point(232, 3);
            this.txtGrossTotal.Size = new System.Drawing.Size(110, 23);
            this.panel5.Controls.Add(this.txtGrossTotal);
            this.tpPlace.Controls.Add(this.panel5);
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpReceive.Controls.Add(this.gridControl2);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Height = 32;
            this.btnrSelectAll.Location = new System.Drawing.Point(4, 4);
            this.btnrSelectAll.Size = new System.Drawing.Size(80, 23);
            this.panel6.Controls.Add(this.btnrSelectAll);
            this.btnrDeselectAll.Location = new System.Drawing.Point(88, 4);
            this.btnrDeselectAll.Size = new System.Drawing.Size(90, 23);
            this.panel6.Controls.Add(this.btnrDeselectAll);
            this.btnReceiveSelected.Location = new System.Drawing.Point(182, 4);
            this.btnReceiveSelected.Size = new System.Drawing.Size(130, 23);
            this.panel6.Controls.Add(this.btnReceiveSelected);
            this.btnReceiveNGR.Location = new System.Drawing.Point(316, 4);
            this.btnReceiveNGR.Size = new System.Drawing.Size(100, 23);
            this.panel6.Controls.Add(this.btnReceiveNGR);
            this.button2.Location = new System.Drawing.Point(420, 4);
            this.button2.Size = new System.Drawing.Size(100, 23);
            this.panel6.Controls.Add(this.button2);
            this.tpReceive.Controls.Add(this.panel6);
            this.gridControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpCost.Controls.Add(this.gridControl3);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Height = 32;
            this.btncSelectAll.Location = new System.Drawing.Point(4, 4);
            this.btncSelectAll.Size = new System.Drawing.Size(80, 23);
            this.panel7.Controls.Add(this.btncSelectAll);
            this.btnrDeselect.Location = new System.Drawing.Point(88, 4);
            this.btnrDeselect.Size = new System.Drawing.Size(90, 23);
            this.panel7.Controls.Add(this.btnrDeselect);
            this.btnPost.Location = new System.Drawing.Point(182, 4);
            this.btnPost.Size = new System.Drawing.Size(110, 23);
            this.panel7.Controls.Add(this.btnPost);
            this.txtSelNetTotal.Location = new System.Drawing.Point(296, 4);
            this.txtSelNetTotal.Size = new System.Drawing.Size(110, 23);
            this.panel7.Controls.Add(this.txtSelNetTotal);
            this.txtSelVATTotal.Location = new System.Drawing.Point(410, 4);
            this.txtSelVATTotal.Size = new System.Drawing.Size(110, 23);
            this.panel7.Controls.Add(this.txtSelVATTotal);
            this.txtSelGrossTotal.Location = new System.Drawing.Point(524, 4);
            this.txtSelGrossTotal.Size = new System.Drawing.Size(110, 23);
            this.panel7.Controls.Add(this.txtSelGrossTotal);
            this.tpCost.Controls.Add(this.panel7);
            //
            // Selected
            //
            this.Selected.Name = "Selected";
            this.Selected.FieldName = "Selected";
            this.Selected.Caption = "S";
            this.Selected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Selected.Visible = true;
            this.Selected.VisibleIndex = 0;
            this.Selected.Width = 30;
            //
            // Detail_ID
            //
            this.Detail_ID.Name = "Detail_ID";
            this.Detail_ID.FieldName = "Detail_ID";
            this.Detail_ID.Caption = "Detail ID";
            this.Detail_ID.Visible = false;
            this.Detail_ID.Width = 75;
            //
            // Item_No
            //
            this.Item_No.Name = "Item_No";
            this.Item_No.FieldName = "Item_No";
            this.Item_No.Caption = "I/N";
            this.Item_No.Visible = true;
            this.Item_No.VisibleIndex = 1;
            this.Item_No.Width = 75;
            //
            // Product_Code
            //
            this.Product_Code.Name = "Product_Code";
            this.Product_Code.FieldName = "Product_Code";
            this.Product_Code.Caption = "Product Code";
            this.Product_Code.Visible = true;
            this.Product_Code.VisibleIndex = 2;
            this.Product_Code.Width = 75;
            //
            // Issue_Level
            //
            this.Issue_Level.Name = "Issue_Level";
            this.Issue_Level.FieldName = "Issue_Level";
            this.Issue_Level.Caption = "Iss";
            this.Issue_Level.Visible = true;
            this.Issue_Level.VisibleIndex = 3;
            this.Issue_Level.Width = 75;
            //
            // Description
            //
            this.Description.Name = "Description";
            this.Description.FieldName = "Description";
            this.Description.Caption = "Description";
            this.Description.ColumnEdit = this.repositoryItemTextEdit1;
            this.Description.Visible = true;
            this.Description.VisibleIndex = 4;
            this.Description.Width = 220;
            //
            // Order_Qty
            //
            this.Order_Qty.Name = "Order_Qty";
            this.Order_Qty.FieldName = "Order_Qty";
            this.Order_Qty.Caption = "Order Qty";
            this.Order_Qty.Visible = true;
            this.Order_Qty.VisibleIndex = 5;
            this.Order_Qty.Width = 75;
            //
            // Received_Qty
            //
            this.Received_Qty.Name = "Received_Qty";
            this.Received_Qty.FieldName = "Received_Qty";
            this.Received_Qty.Caption = "Rec Qty";
            this.Received_Qty.OptionsColumn.AllowEdit = false;
            this.Received_Qty.Visible = true;
            this.Received_Qty.VisibleIndex = 6;
            this.Received_Qty.Width = 75;
            //
            // Invoiced_Qty
            //
            this.Invoiced_Qty.Name = "Invoiced_Qty";
            this.Invoiced_Qty.FieldName = "Invoiced_Qty";
            this.Invoiced_Qty.Caption = "Inv Qty";
            this.Invoiced_Qty.OptionsColumn.AllowEdit = false;
            this.Invoiced_Qty.Visible = true;
            this.Invoiced_Qty.VisibleIndex = 7;
            this.Invoiced_Qty.Width = 75;
            //
            // CC
            //
            this.CC.Name = "CC";
            this.CC.FieldName = "CC";
            this.CC.Caption = "CC";
            this.CC.ColumnEdit = this.repositoryItemCheckEdit1;
            this.CC.Visible = true;
            this.CC.VisibleIndex = 8;
            this.CC.Width = 30;
            //
            // CA
            //
            this.CA.Name = "CA";
            this.CA.FieldName = "CA";
            this.CA.Caption = "CA";
            this.CA.ColumnEdit = this.repositoryItemCheckEdit1;
            this.CA.Visible = true;
            this.CA.VisibleIndex = 9;
            this.CA.Width = 30;
            //
            // MTC
            //
            this.MTC.Name = "MTC";
            this.MTC.FieldName = "MTC";
            this.MTC.Caption = "MTC";
            this.MTC.ColumnEdit = this.repositoryItemCheckEdit1;
            this.MTC.Visible = true;
            this.MTC.VisibleIndex = 10;
            this.MTC.Width = 30;
            //
            // Discount_Percent
            //
            this.Discount_Percent.Name = "Discount_Percent";
            this.Discount_Percent.FieldName = "Discount_Percent";
            this.Discount_Percent.Caption = "Disc %";
            this.Discount_Percent.Visible = true;
            this.Discount_Percent.VisibleIndex = 11;
            this.Discount_Percent.Width = 75;
            //
            // Unit_Origin
            //
            this.Unit_Origin.Name = "Unit_Origin";
            this.Unit_Origin.FieldName = "Unit_Origin";
            this.Unit_Origin.Caption = "Unit (Origin)";
            this.Unit_Origin.Visible = true;
            this.Unit_Origin.VisibleIndex = 12;
            this.Unit_Origin.Width = 75;
            //
            // Base_Price
            //
            this.Base_Price.Name = "Base_Price";
            this.Base_Price.FieldName = "Base_Price";
            this.Base_Price.Caption = "Base Price";
            this.Base_Price.Visible = true;
            this.Base_Price.VisibleIndex = 13;
            this.Base_Price.Width = 75;
            //
            // Unit_Price
            //
            this.Unit_Price.Name = "Unit_Price";
            this.Unit_Price.FieldName = "Unit_Price";
            this.Unit_Price.Caption = "Unit Price";
            this.Unit_Price.Visible = true;
            this.Unit_Price.VisibleIndex = 14;
            this.Unit_Price.Width = 75;
            //
            // UOM
            //
            this.UOM.Name = "UOM";
            this.UOM.FieldName = "UOM";
            this.UOM.Caption = "UOM";
            this.UOM.Visible = true;
            this.UOM.VisibleIndex = 15;
            this.UOM.Width = 75;
            //
            // UOM_Length
            //
            this.UOM_Length.Name = "UOM_Length";
            this.UOM_Length.FieldName = "UOM_Length";
            this.UOM_Length.Caption = "UOM Length";
            this.UOM_Length.Visible = true;
            this.UOM_Length.VisibleIndex = 16;
            this.UOM_Length.Width = 75;
            //
            // Total_UOM_Qty
            //
            this.Total_UOM_Qty.Name = "Total_UOM_Qty";
            this.Total_UOM_Qty.FieldName = "Total_UOM_Qty";
            this.Total_UOM_Qty.Caption = "Total UOM Qty";
            this.Total_UOM_Qty.OptionsColumn.AllowEdit = false;
            this.Total_UOM_Qty.Visible = true;
            this.Total_UOM_Qty.VisibleIndex = 17;
            this.Total_UOM_Qty.Width = 75;
            //
            // Discount_Value
            //
            this.Discount_Value.Name = "Discount_Value";
            this.Discount_Value.FieldName = "Discount_Value";
            this.Discount_Value.Caption = "Disc Value";
            this.Discount_Value.OptionsColumn.AllowEdit = false;
            this.Discount_Value.Visible = true;
            this.Discount_Value.VisibleIndex = 18;
            this.Discount_Value.Width = 75;
            //
            // Line_Total
            //
            this.Line_Total.Name = "Line_Total";
            this.Line_Total.FieldName = "Line_Total";
            this.Line_Total.Caption = "Net";
            this.Line_Total.OptionsColumn.AllowEdit = false;
            this.Line_Total.Visible = true;
            this.Line_Total.VisibleIndex = 19;
            this.Line_Total.Width = 75;
            //
            // VAT_Code
            //
            this.VAT_Code.Name = "VAT_Code";
            this.VAT_Code.FieldName = "VAT_Code";
            this.VAT_Code.Caption = "VAT Code";
            this.VAT_Code.Visible = true;
            this.VAT_Code.VisibleIndex = 20;
            this.VAT_Code.Width = 75;
            //
            // VAT_Total
            //
            this.VAT_Total.Name = "VAT_Total";
            this.VAT_Total.FieldName = "VAT_Total";
            this.VAT_Total.Caption = "VAT";
            this.VAT_Total.OptionsColumn.AllowEdit = false;
            this.VAT_Total.Visible = true;
            this.VAT_Total.VisibleIndex = 21;
            this.VAT_Total.Width = 75;
            //
            // Gross_Total
            //
            this.Gross_Total.Name = "Gross_Total";
            this.Gross_Total.FieldName = "Gross_Total";
            this.Gross_Total.Caption = "Gross";
            this.Gross_Total.OptionsColumn.AllowEdit = false;
            this.Gross_Total.Visible = true;
            this.Gross_Total.VisibleIndex = 22;
            this.Gross_Total.Width = 75;
            //
            // Supplier_Part_No
            //
            this.Supplier_Part_No.Name = "Supplier_Part_No";
            this.Supplier_Part_No.FieldName = "Supplier_Part_No";
            this.Supplier_Part_No.Caption = "Supplier Part No";
            this.Supplier_Part_No.Visible = true;
            this.Supplier_Part_No.VisibleIndex = 23;
            this.Supplier_Part_No.Width = 75;
            //
            // Nominal_ID
            //
            this.Nominal_ID.Name = "Nominal_ID";
            this.Nominal_ID.FieldName = "Nominal_ID";
            this.Nominal_ID.Caption = "Nominal";
            this.Nominal_ID.Visible = true;
            this.Nominal_ID.VisibleIndex = 24;
            this.Nominal_ID.Width = 75;
            //
            // Nominal_Description
            //
            this.Nominal_Description.Name = "Nominal_Description";
            this.Nominal_Description.FieldName = "Nominal_Description";
            this.Nominal_Description.Caption = "Nominal Description";
            this.Nominal_Description.OptionsColumn.AllowEdit = false;
            this.Nominal_Description.Visible = true;
            this.Nominal_Description.VisibleIndex = 25;
            this.Nominal_Description.Width = 75;
            //
            // Date_Required
            //
            this.Date_Required.Name = "Date_Required";
            this.Date_Required.FieldName = "Date_Required";
            this.Date_Required.Caption = "Date Reqd";
            this.Date_Required.OptionsColumn.AllowEdit = false;
            this.Date_Required.Visible = true;
            this.Date_Required.VisibleIndex = 26;
            this.Date_Required.Width = 75;
            //
            // Non_Goods_Received
            //
            this.Non_Goods_Received.Name = "Non_Goods_Received";
            this.Non_Goods_Received.FieldName = "Non_Goods_Received";
            this.Non_Goods_Received.Caption = "NGR";
            this.Non_Goods_Received.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Non_Goods_Received.Visible = true;
            this.Non_Goods_Received.VisibleIndex = 27;
            this.Non_Goods_Received.Width = 30;
            //
            // Related_Asset_No
            //
            this.Related_Asset_No.Name = "Related_Asset_No";
            this.Related_Asset_No.FieldName = "Related_Asset_No";
            this.Related_Asset_No.Caption = "Asset No";
            this.Related_Asset_No.OptionsColumn.AllowEdit = false;
            this.Related_Asset_No.Visible = true;
            this.Related_Asset_No.VisibleIndex = 28;
            this.Related_Asset_No.Width = 75;
            //
            // Related_Asset_ID
            //
            this.Related_Asset_ID.Name = "Related_Asset_ID";
            this.Related_Asset_ID.FieldName = "Related_Asset_ID";
            this.Related_Asset_ID.Caption = "Related Asset ID";
            this.Related_Asset_ID.Visible = false;
            this.Related_Asset_ID.Width = 75;
            //
            // Internal_Notes
            //
            this.Internal_Notes.Name = "Internal_Notes";
            this.Internal_Notes.FieldName = "Internal_Notes";
            this.Internal_Notes.Caption = "Internal Notes";
            this.Internal_Notes.Visible = true;
            this.Internal_Notes.VisibleIndex = 29;
            this.Internal_Notes.Width = 75;
            //
            // External_Notes
            //
            this.External_Notes.Name = "External_Notes";
            this.External_Notes.FieldName = "External_Notes";
            this.External_Notes.Caption = "External Notes";
            this.External_Notes.Visible = true;
            this.External_Notes.VisibleIndex = 30;
            this.External_Notes.Width = 75;
            //
            // Production_Order_Link
            //
            this.Production_Order_Link.Name = "Production_Order_Link";
            this.Production_Order_Link.FieldName = "Production_Order_ID";
            this.Production_Order_Link.Caption = "PRO";
            this.Production_Order_Link.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.Production_Order_Link.OptionsColumn.AllowEdit = false;
            this.Production_Order_Link.Visible = true;
            this.Production_Order_Link.VisibleIndex = 31;
            this.Production_Order_Link.Width = 75;
            //
            // Analysis_Code
            //
            this.Analysis_Code.Name = "Analysis_Code";
            this.Analysis_Code.FieldName = "Analysis_Code";
            this.Analysis_Code.Caption = "Analysis";
            this.Analysis_Code.Visible = true;
            this.Analysis_Code.VisibleIndex = 32;
            this.Analysis_Code.Width = 75;
            //
            // Cancelled
            //
            this.Cancelled.Name = "Cancelled";
            this.Cancelled.FieldName = "Cancelled";
            this.Cancelled.Caption = "Cancelled";
            this.Cancelled.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Cancelled.Visible = true;
            this.Cancelled.VisibleIndex = 33;
            this.Cancelled.Width = 30;
            //
            // Rework
            //
            this.Rework.Name = "Rework";
            this.Rework.FieldName = "Rework";
            this.Rework.Caption = "Rework";
            this.Rework.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Rework.Visible = true;
            this.Rework.VisibleIndex = 34;
            this.Rework.Width = 30;
            //
            // Remake
            //
            this.Remake.Name = "Remake";
            this.Remake.FieldName = "Remake";
            this.Remake.Caption = "Remake";
            this.Remake.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Remake.Visible = true;
            this.Remake.VisibleIndex = 35;
            this.Remake.Width = 30;
            //
            // itemsPDB
            //
            this.itemsPDB.Name = "itemsPDB";
            this.itemsPDB.FieldName = "itemsPDB";
            this.itemsPDB.Caption = "In DB";
            this.itemsPDB.ColumnEdit = this.repositoryItemCheckEdit1;
            this.itemsPDB.OptionsColumn.AllowEdit = false;
            this.itemsPDB.Visible = true;
            this.itemsPDB.VisibleIndex = 36;
            this.itemsPDB.Width = 30;
            //
            // PrePayments_Exist
            //
            this.PrePayments_Exist.Name = "PrePayments_Exist";
            this.PrePayments_Exist.FieldName = "PrePayment_Exists";
            this.PrePayments_Exist.Caption = "PP";
            this.PrePayments_Exist.ColumnEdit = this.repositoryItemCheckEdit1;
            this.PrePayments_Exist.OptionsColumn.AllowEdit = false;
            this.PrePayments_Exist.Visible = true;
            this.PrePayments_Exist.VisibleIndex = 37;
            this.PrePayments_Exist.Width = 30;
            //
            // Individual_Stock_Transactions
            //
            this.Individual_Stock_Transactions.Name = "Individual_Stock_Transactions";
            this.Individual_Stock_Transactions.FieldName = "Individual_Stock_Transactions";
            this.Individual_Stock_Transactions.Caption = "IST";
            this.Individual_Stock_Transactions.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Individual_Stock_Transactions.Visible = true;
            this.Individual_Stock_Transactions.VisibleIndex = 38;
            this.Individual_Stock_Transactions.Width = 30;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.Selected, this.Detail_ID, this.Item_No, this.Product_Code, this.Issue_Level, this.Description, this.Order_Qty, this.Received_Qty, this.Invoiced_Qty, this.CC, this.CA, this.MTC, this.Discount_Percent, this.Unit_Origin, this.Base_Price, this.Unit_Price, this.UOM, this.UOM_Length, this.Total_UOM_Qty, this.Discount_Value, this.Line_Total, this.VAT_Code, this.VAT_Total, this.Gross_Total, this.Supplier_Part_No, this.Nominal_ID, this.Nominal_Description, this.Date_Required, this.Non_Goods_Received, this.Related_Asset_No, this.Related_Asset_ID, this.Internal_Notes, this.External_Notes, this.Production_Order_Link, this.Analysis_Code, this.Cancelled, this.Rework, this.Remake, this.itemsPDB, this.PrePayments_Exist, this.Individual_Stock_Transactions });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemCheckEdit1, this.repositoryItemTextEdit1, this.repositoryItemButtonEdit1, this.repositoryItemHyperLinkEdit1 });
            //
            // rSelected
            //
            this.rSelected.Name = "rSelected";
            this.rSelected.FieldName = "Selected";
            this.rSelected.Caption = "S";
            this.rSelected.ColumnEdit = this.repositoryItemCheckEdit2;
            this.rSelected.Visible = true;
            this.rSelected.VisibleIndex = 0;
            this.rSelected.Width = 30;
            //
            // rDetail_ID
            //
            this.rDetail_ID.Name = "rDetail_ID";
            this.rDetail_ID.FieldName = "Detail_ID";
            this.rDetail_ID.Caption = "Detail ID";
            this.rDetail_ID.OptionsColumn.AllowEdit = false;
            this.rDetail_ID.Visible = false;
            this.rDetail_ID.Width = 75;
            //
            // rPO_ID
            //
            this.rPO_ID.Name = "rPO_ID";
            this.rPO_ID.FieldName = "PO_ID";
            this.rPO_ID.Caption = "PO ID";
            this.rPO_ID.OptionsColumn.AllowEdit = false;
            this.rPO_ID.Visible = false;
            this.rPO_ID.Width = 75;
            //
            // rItem_No
            //
            this.rItem_No.Name = "rItem_No";
            this.rItem_No.FieldName = "Item_No";
            this.rItem_No.Caption = "I/N";
            this.rItem_No.OptionsColumn.AllowEdit = false;
            this.rItem_No.Visible = true;
            this.rItem_No.VisibleIndex = 1;
            this.rItem_No.Width = 75;
            //
            // rProduct_Code
            //
            this.rProduct_Code.Name = "rProduct_Code";
            this.rProduct_Code.FieldName = "Product_Code";
            this.rProduct_Code.Caption = "Product Code";
            this.rProduct_Code.OptionsColumn.AllowEdit = false;
            this.rProduct_Code.Visible = true;
            this.rProduct_Code.VisibleIndex = 2;
            this.rProduct_Code.Width = 75;
            //
            // rIssue_Level
            //
            this.rIssue_Level.Name = "rIssue_Level";
            this.rIssue_Level.FieldName = "Issue_Level";
            this.rIssue_Level.Caption = "Iss";
            this.rIssue_Level.OptionsColumn.AllowEdit = false;
            this.rIssue_Level.Visible = true;
            this.rIssue_Level.VisibleIndex = 3;
            this.rIssue_Level.Width = 75;
            //
            // rDescription
            //
            this.rDescription.Name = "rDescription";
            this.rDescription.FieldName = "Description";
            this.rDescription.Caption = "Description";
            this.rDescription.OptionsColumn.AllowEdit = false;
            this.rDescription.Visible = true;
            this.rDescription.VisibleIndex = 4;
            this.rDescription.Width = 220;
            //
            // rOrder_Qty
            //
            this.rOrder_Qty.Name = "rOrder_Qty";
            this.rOrder_Qty.FieldName = "Order_Qty";
            this.rOrder_Qty.Caption = "Order Qty";
            this.rOrder_Qty.OptionsColumn.AllowEdit = false;
            this.rOrder_Qty.Visible = true;
            this.rOrder_Qty.VisibleIndex = 5;
            this.rOrder_Qty.Width = 75;
            //
            // rReceived_Qty
            //
            this.rReceived_Qty.Name = "rReceived_Qty";
            this.rReceived_Qty.FieldName = "Received_Qty";
            this.rReceived_Qty.Caption = "Rec Qty";
            this.rReceived_Qty.OptionsColumn.AllowEdit = false;
            this.rReceived_Qty.Visible = true;
            this.rReceived_Qty.VisibleIndex = 6;
            this.rReceived_Qty.Width = 75;
            //
            // rInvoiced_Qty
            //
            this.rInvoiced_Qty.Name = "rInvoiced_Qty";
            this.rInvoiced_Qty.FieldName = "Invoiced_Qty";
            this.rInvoiced_Qty.Caption = "Inv Qty";
            this.rInvoiced_Qty.OptionsColumn.AllowEdit = false;
            this.rInvoiced_Qty.Visible = true;
            this.rInvoiced_Qty.VisibleIndex = 7;
            this.rInvoiced_Qty.Width = 75;
            //
            // rSel_Qty
            //
            this.rSel_Qty.Name = "rSel_Qty";
            this.rSel_Qty.FieldName = "Sel_Qty";
            this.rSel_Qty.Caption = "Sel Qty";
            this.rSel_Qty.Visible = true;
            this.rSel_Qty.VisibleIndex = 8;
            this.rSel_Qty.Width = 75;
            //
            // rUOM
            //
            this.rUOM.Name = "rUOM";
            this.rUOM.FieldName = "UOM";
            this.rUOM.Caption = "UOM";
            this.rUOM.OptionsColumn.AllowEdit = false;
            this.rUOM.Visible = true;
            this.rUOM.VisibleIndex = 9;
            this.rUOM.Width = 75;
            //
            // rCC
            //
            this.rCC.Name = "rCC";
            this.rCC.FieldName = "CC";
            this.rCC.Caption = "CC";
            this.rCC.ColumnEdit = this.repositoryItemCheckEdit2;
            this.rCC.OptionsColumn.AllowEdit = false;
            this.rCC.Visible = true;
            this.rCC.VisibleIndex = 10;
            this.rCC.Width = 30;
            //
            // rCA
            //
            this.rCA.Name = "rCA";
            this.rCA.FieldName = "CA";
            this.rCA.Caption = "CA";
            this.rCA.ColumnEdit = this.repositoryItemCheckEdit2;
            this.rCA.OptionsColumn.AllowEdit = false;
            this.rCA.Visible = true;
            this.rCA.VisibleIndex = 11;
            this.rCA.Width = 30;
            //
            // rT
            //
            this.rT.Name = "rT";
            this.rT.FieldName = "T";
            this.rT.Caption = "T";
            this.rT.ColumnEdit = this.repositoryItemCheckEdit2;
            this.rT.OptionsColumn.AllowEdit = false;
            this.rT.Visible = true;
            this.rT.VisibleIndex = 12;
            this.rT.Width = 30;
            //
            // rSupplier_Part_No
            //
            this.rSupplier_Part_No.Name = "rSupplier_Part_No";
            this.rSupplier_Part_No.FieldName = "Supplier_Part_No";
            this.rSupplier_Part_No.Caption = "Supplier Part No";
            this.rSupplier_Part_No.OptionsColumn.AllowEdit = false;
            this.rSupplier_Part_No.Visible = true;
            this.rSupplier_Part_No.VisibleIndex = 13;
            this.rSupplier_Part_No.Width = 75;
            //
            // rNon_Goods_Received
            //
            this.rNon_Goods_Received.Name = "rNon_Goods_Received";
            this.rNon_Goods_Received.FieldName = "Non_Goods_Received";
            this.rNon_Goods_Received.Caption = "NGR";
            this.rNon_Goods_Received.ColumnEdit = this.repositoryItemCheckEdit2;
            this.rNon_Goods_Received.OptionsColumn.AllowEdit = false;
            this.rNon_Goods_Received.Visible = true;
            this.rNon_Goods_Received.VisibleIndex = 14;
            this.rNon_Goods_Received.Width = 30;
            //
            // rCancelled
            //
            this.rCancelled.Name = "rCancelled";
            this.rCancelled.FieldName = "Cancelled";
            this.rCancelled.Caption = "Cancelled";
            this.rCancelled.ColumnEdit = this.repositoryItemCheckEdit2;
            this.rCancelled.OptionsColumn.AllowEdit = false;
            this.rCancelled.Visible = true;
            this.rCancelled.VisibleIndex = 15;
            this.rCancelled.Width = 30;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.rSelected, this.rDetail_ID, this.rPO_ID, this.rItem_No, this.rProduct_Code, this.rIssue_Level, this.rDescription, this.rOrder_Qty, this.rReceived_Qty, this.rInvoiced_Qty, this.rSel_Qty, this.rUOM, this.rCC, this.rCA, this.rT, this.rSupplier_Part_No, this.rNon_Goods_Received, this.rCancelled });
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView2 });
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemCheckEdit2, this.repositoryItemTextEdit2, this.repositoryItemButtonEdit2 });
            //
            // cSelected
            //
            this.cSelected.Name = "cSelected";
            this.cSelected.FieldName = "Selected";
            this.cSelected.Caption = "S";
            this.cSelected.ColumnEdit = this.repositoryItemCheckEdit3;
            this.cSelected.Visible = true;
            this.cSelected.VisibleIndex = 0;
            this.cSelected.Width = 30;
            //
            // cDetail_ID
            //
            this.cDetail_ID.Name = "cDetail_ID";
            this.cDetail_ID.FieldName = "Detail_ID";
            this.cDetail_ID.Caption = "Detail ID";
            this.cDetail_ID.OptionsColumn.AllowEdit = false;
            this.cDetail_ID.Visible = false;
            this.cDetail_ID.Width = 75;
            //
            // cItem_No
            //
            this.cItem_No.Name = "cItem_No";
            this.cItem_No.FieldName = "Item_No";
            this.cItem_No.Caption = "I/N";
            this.cItem_No.OptionsColumn.AllowEdit = false;
            this.cItem_No.Visible = true;
            this.cItem_No.VisibleIndex = 1;
            this.cItem_No.Width = 75;
            //
            // cProduct_Code
            //
            this.cProduct_Code.Name = "cProduct_Code";
            this.cProduct_Code.FieldName = "Product_Code";
            this.cProduct_Code.Caption = "Product Code";
            this.cProduct_Code.OptionsColumn.AllowEdit = false;
            this.cProduct_Code.Visible = true;
            this.cProduct_Code.VisibleIndex = 2;
            this.cProduct_Code.Width = 75;
            //
            // cIssue_Level
            //
            this.cIssue_Level.Name = "cIssue_Level";
            this.cIssue_Level.FieldName = "Issue_Level";
            this.cIssue_Level.Caption = "Iss";
            this.cIssue_Level.OptionsColumn.AllowEdit = false;
            this.cIssue_Level.Visible = true;
            this.cIssue_Level.VisibleIndex = 3;
            this.cIssue_Level.Width = 75;
            //
            // cDescription
            //
            this.cDescription.Name = "cDescription";
            this.cDescription.FieldName = "Description";
            this.cDescription.Caption = "Description";
            this.cDescription.OptionsColumn.AllowEdit = false;
            this.cDescription.Visible = true;
            this.cDescription.VisibleIndex = 4;
            this.cDescription.Width = 220;
            //
            // cOrder_Qty
            //
            this.cOrder_Qty.Name = "cOrder_Qty";
            this.cOrder_Qty.FieldName = "Order_Qty";
            this.cOrder_Qty.Caption = "Order Qty";
            this.cOrder_Qty.OptionsColumn.AllowEdit = false;
            this.cOrder_Qty.Visible = true;
            this.cOrder_Qty.VisibleIndex = 5;
            this.cOrder_Qty.Width = 75;
            //
            // cReceived_Qty
            //
            this.cReceived_Qty.Name = "cReceived_Qty";
            this.cReceived_Qty.FieldName = "Received_Qty";
            this.cReceived_Qty.Caption = "Rec Qty";
            this.cReceived_Qty.OptionsColumn.AllowEdit = false;
            this.cReceived_Qty.Visible = true;
            this.cReceived_Qty.VisibleIndex = 6;
            this.cReceived_Qty.Width = 75;
            //
            // cInvoiced_Qty
            //
            this.cInvoiced_Qty.Name = "cInvoiced_Qty";
            this.cInvoiced_Qty.FieldName = "Invoiced_Qty";
            this.cInvoiced_Qty.Caption = "Inv Qty";
            this.cInvoiced_Qty.OptionsColumn.AllowEdit = false;
            this.cInvoiced_Qty.Visible = true;
            this.cInvoiced_Qty.VisibleIndex = 7;
            this.cInvoiced_Qty.Width = 75;
            //
            // cUOM
            //
            this.cUOM.Name = "cUOM";
            this.cUOM.FieldName = "UOM";
            this.cUOM.Caption = "UOM";
            this.cUOM.OptionsColumn.AllowEdit = false;
            this.cUOM.Visible = true;
            this.cUOM.VisibleIndex = 8;
            this.cUOM.Width = 75;
            //
            // cSupplier_Part_No
            //
            this.cSupplier_Part_No.Name = "cSupplier_Part_No";
            this.cSupplier_Part_No.FieldName = "Supplier_Part_No";
            this.cSupplier_Part_No.Caption = "Supplier Part No";
            this.cSupplier_Part_No.OptionsColumn.AllowEdit = false;
            this.cSupplier_Part_No.Visible = true;
            this.cSupplier_Part_No.VisibleIndex = 9;
            this.cSupplier_Part_No.Width = 75;
            //
            // cSel_Qty
            //
            this.cSel_Qty.Name = "cSel_Qty";
            this.cSel_Qty.FieldName = "Sel_Qty";
            this.cSel_Qty.Caption = "Sel Qty";
            this.cSel_Qty.Visible = true;
            this.cSel_Qty.VisibleIndex = 10;
            this.cSel_Qty.Width = 75;
            //
            // cInvoiceUnitValue
            //
            this.cInvoiceUnitValue.Name = "cInvoiceUnitValue";
            this.cInvoiceUnitValue.FieldName = "Invoice_Unit_Value";
            this.cInvoiceUnitValue.Caption = "Invoice Unit";
            this.cInvoiceUnitValue.Visible = true;
            this.cInvoiceUnitValue.VisibleIndex = 11;
            this.cInvoiceUnitValue.Width = 75;
            //
            // cSel_Net
            //
            this.cSel_Net.Name = "cSel_Net";
            this.cSel_Net.FieldName = "Sel_Net";
            this.cSel_Net.Caption = "Sel Net";
            this.cSel_Net.OptionsColumn.AllowEdit = false;
            this.cSel_Net.Visible = true;
            this.cSel_Net.VisibleIndex = 12;
            this.cSel_Net.Width = 75;
            //
            // cSel_Vat
            //
            this.cSel_Vat.Name = "cSel_Vat";
            this.cSel_Vat.FieldName = "Sel_Vat";
            this.cSel_Vat.Caption = "Sel VAT";
            this.cSel_Vat.OptionsColumn.AllowEdit = false;
            this.cSel_Vat.Visible = true;
            this.cSel_Vat.VisibleIndex = 13;
            this.cSel_Vat.Width = 75;
            //
            // cSel_Gross
            //
            this.cSel_Gross.Name = "cSel_Gross";
            this.cSel_Gross.FieldName = "Sel_Gross";
            this.cSel_Gross.Caption = "Sel Gross";
            this.cSel_Gross.OptionsColumn.AllowEdit = false;
            this.cSel_Gross.Visible = true;
            this.cSel_Gross.VisibleIndex = 14;
            this.cSel_Gross.Width = 75;
            //
            // cInternal_Notes
            //
            this.cInternal_Notes.Name = "cInternal_Notes";
            this.cInternal_Notes.FieldName = "Internal_Notes";
            this.cInternal_Notes.Caption = "Internal Notes";
            this.cInternal_Notes.OptionsColumn.AllowEdit = false;
            this.cInternal_Notes.Visible = true;
            this.cInternal_Notes.VisibleIndex = 15;
            this.cInternal_Notes.Width = 75;
            //
            // cCancelled
            //
            this.cCancelled.Name = "cCancelled";
            this.cCancelled.FieldName = "Cancelled";
            this.cCancelled.Caption = "Cancelled";
            this.cCancelled.ColumnEdit = this.repositoryItemCheckEdit3;
            this.cCancelled.OptionsColumn.AllowEdit = false;
            this.cCancelled.Visible = true;
            this.cCancelled.VisibleIndex = 16;
            this.cCancelled.Width = 30;
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.cSelected, this.cDetail_ID, this.cItem_No, this.cProduct_Code, this.cIssue_Level, this.cDescription, this.cOrder_Qty, this.cReceived_Qty, this.cInvoiced_Qty, this.cUOM, this.cSupplier_Part_No, this.cSel_Qty, this.cInvoiceUnitValue, this.cSel_Net, this.cSel_Vat, this.cSel_Gross, this.cInternal_Notes, this.cCancelled });
            this.gridView3.GridControl = this.gridControl3;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.OptionsView.ColumnAutoWidth = false;
            this.gridView3.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView3.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridControl3.Name = "gridControl3";
            this.gridControl3.MainView = this.gridView3;
            this.gridControl3.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView3 });
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemButtonEdit3.Name = "repositoryItemButtonEdit3";
            this.gridControl3.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemCheckEdit3, this.repositoryItemTextEdit3, this.repositoryItemButtonEdit3 });
            this.gridControl1.ContextMenuStrip = this.cmsPlace;
            this.gridControl2.ContextMenuStrip = this.cmsRec;
            this.gridControl3.ContextMenuStrip = this.cmsCost;
            this.cmsPlace.Name = "cmsPlace";
            this.cmsRec.Name = "cmsRec";
            this.cmsCost.Name = "cmsCost";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.showProductPurchaseHistoryToolStripMenuItem.Name = "showProductPurchaseHistoryToolStripMenuItem";
            this.showProductPurchaseHistoryToolStripMenuItem.Text = "Show Product Purchase History";
            this.showPurchaseHistoryToolStripMenuItem.Name = "showPurchaseHistoryToolStripMenuItem";
            this.showPurchaseHistoryToolStripMenuItem.Text = "Show Purchase History";
            this.viewProIDAllocationToolStripMenuItem.Name = "viewProIDAllocationToolStripMenuItem";
            this.viewProIDAllocationToolStripMenuItem.Text = "View PRO ID Allocation";
            this.insertLineAboveToolStripMenuItem.Name = "insertLineAboveToolStripMenuItem";
            this.insertLineAboveToolStripMenuItem.Text = "Insert Line Above";
            this.saveGridLayoutsToolStripMenuItem.Name = "saveGridLayoutsToolStripMenuItem";
            this.saveGridLayoutsToolStripMenuItem.Text = "Save Grid Layouts";
            this.resetGridStyleToolStripMenuItem.Name = "resetGridStyleToolStripMenuItem";
            this.resetGridStyleToolStripMenuItem.Text = "Reset Grid Style";
            this.removeRelatedAssetLinkToolStripMenuItem.Name = "removeRelatedAssetLinkToolStripMenuItem";
            this.removeRelatedAssetLinkToolStripMenuItem.Text = "Remove Related Asset Link";
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.addSupplierProductCodeAsProductToolStripMenuItem1.Name = "addSupplierProductCodeAsProductToolStripMenuItem1";
            this.addSupplierProductCodeAsProductToolStripMenuItem1.Text = "Add Supplier Product Code as Product";
            this.addProductCodeAsStockItemToolStripMenuItem.Name = "addProductCodeAsStockItemToolStripMenuItem";
            this.addProductCodeAsStockItemToolStripMenuItem.Text = "Add Product Code as Stock Item";
            this.prePaymentDetailsToolStripMenuItem.Name = "prePaymentDetailsToolStripMenuItem";
            this.prePaymentDetailsToolStripMenuItem.Text = "Prepayment Details";
            this.editPrePaymentDetailsToolStripMenuItem.Name = "editPrePaymentDetailsToolStripMenuItem";
            this.editPrePaymentDetailsToolStripMenuItem.Text = "Edit Prepayment Details";
            this.deletePrePaymentDetailsToolStripMenuItem.Name = "deletePrePaymentDetailsToolStripMenuItem";
            this.deletePrePaymentDetailsToolStripMenuItem.Text = "Delete Prepayment Details";
            this.updateNominalRecordsForCurrentLineToolStripMenuItem.Name = "updateNominalRecordsForCurrentLineToolStripMenuItem";
            this.updateNominalRecordsForCurrentLineToolStripMenuItem.Text = "Update Nominal Records for Current Line";
            this.updateNominalIDInDateRequiredNominalTransactionsToolStripMenuItem.Name = "updateNominalIDInDateRequiredNominalTransactionsToolStripMenuItem";
            this.updateNominalIDInDateRequiredNominalTransactionsToolStripMenuItem.Text = "Update Nominal ID in Required Deliveries and Transactions";
            this.resetGridToolStripMenuItem.Name = "resetGridToolStripMenuItem";
            this.resetGridToolStripMenuItem.Text = "Reset Grid Layouts";
            this.prePaymentDetailsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.editPrePaymentDetailsToolStripMenuItem, this.deletePrePaymentDetailsToolStripMenuItem });
            this.cmsPlace.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.showPurchaseHistoryToolStripMenuItem, this.viewProIDAllocationToolStripMenuItem, this.insertLineAboveToolStripMenuItem, this.toolStripSeparator1, this.prePaymentDetailsToolStripMenuItem, this.updateNominalRecordsForCurrentLineToolStripMenuItem, this.updateNominalIDInDateRequiredNominalTransactionsToolStripMenuItem, this.removeRelatedAssetLinkToolStripMenuItem, this.addSupplierProductCodeAsProductToolStripMenuItem1, this.addProductCodeAsStockItemToolStripMenuItem, this.toolStripSeparator2, this.saveGridLayoutsToolStripMenuItem, this.resetGridToolStripMenuItem, this.resetGridStyleToolStripMenuItem });
            this.cmsRec.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.showProductPurchaseHistoryToolStripMenuItem });
            this.Load += new System.EventHandler(this.frmPurchasingPlaceReceiveCost_Load);
            this.Shown += new System.EventHandler(this.frmPurchasingPlaceReceiveCost_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPurchasingPlaceReceiveCost_FormClosing);
            this.Resize += new System.EventHandler(this.frmPurchasingPlaceReceiveCost_Resize);
            this.tcPlaceReceiveCost.SelectedIndexChanged += new System.EventHandler(this.tcPlaceReceiveCost_SelectedIndexChanged);
            this.cmbToContact.SelectedIndexChanged += new System.EventHandler(this.cmbToContact_SelectedIndexChanged);
            this.cbAcknowledged.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbAcknowledged_MouseClick);
            this.cbAcknowledged.CheckedChanged += new System.EventHandler(this.cbAcknowledged_CheckedChanged);
            this.dgvAuthorisations.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvAuthorisations_UserDeletingRow);
            this.dgvTransmissions.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransmissions_CellDoubleClick);
            this.gridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView1_InitNewRow);
            this.gridView1.HiddenEditor += new System.EventHandler(this.gridView1_HiddenEditor);
            this.gridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
            this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
            this.gridView1.Click += new System.EventHandler(this.gridView1_Click);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
            this.gridControl1.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridControl1_ProcessGridKey);
            this.gridControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.gridControl1_Paint);
            this.gridControl1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridControl1_PreviewKeyDown);
            this.gridControl3.Paint += new System.Windows.Forms.PaintEventHandler(this.gridControl3_Paint);
            this.gridView2.HiddenEditor += new System.EventHandler(this.gridView2_HiddenEditor);
            this.gridView2.DoubleClick += new System.EventHandler(this.gridView2_DoubleClick);
            this.gridView2.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView2_RowCellStyle);
            this.gridView3.HiddenEditor += new System.EventHandler(this.gridView3_HiddenEditor);
            this.gridView3.DoubleClick += new System.EventHandler(this.gridView3_DoubleClick);
            this.gridView3.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView3_RowCellStyle);
            this.repositoryItemTextEdit1.DoubleClick += new System.EventHandler(this.repositoryItemTextEdit1_DoubleClick);
            this.cmsCost.Opening += new System.ComponentModel.CancelEventHandler(this.cmsCost_Opening);
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            this.gbNotes.Enter += new System.EventHandler(this.gbNotes_Enter);
            this.gbQuoteTo.Enter += new System.EventHandler(this.gbSupplierDetails_Enter);
            this.lblDateReqd.Click += new System.EventHandler(this.lblDateReqd_Click);
            this.btnSearchForm.Click += new System.EventHandler(this.btnSearchForm_Click);
            this.btnGotoPO.Click += new System.EventHandler(this.btnGotoPO_Click);
            this.btnFilterInvoiceAddress.Click += new System.EventHandler(this.btnFilterInvoiceAddress_Click);
            this.btnSelectSupplier.Click += new System.EventHandler(this.btnSelectSupplier_Click);
            this.btnDDQuoteToContact.Click += new System.EventHandler(this.btnDDQuoteToContact_Click);
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.btnLookupOurContact.Click += new System.EventHandler(this.btnLookupOurContact_Click);
            this.btnDDQuoteTo.Click += new System.EventHandler(this.btnDDQuoteTo_Click);
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.btnCustomDeliveryAddress.Click += new System.EventHandler(this.btnCustomDeliveryAddress_Click);
            this.btnRevertDeliveryAddress.Click += new System.EventHandler(this.btnRevertDeliveryAddress_Click);
            this.btnSetDateReqd.Click += new System.EventHandler(this.btnSetDateReqd_Click);
            this.btnAuthorise.Click += new System.EventHandler(this.btnAuthorise_Click);
            this.btnEmailQuoteEmail.Click += new System.EventHandler(this.btnEmailQuoteEmail_Click);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.btnEmailAttachments.Click += new System.EventHandler(this.btnEmailAttachments_Click);
            this.btnAttachments.Click += new System.EventHandler(this.btnAttachments_Click);
            this.btnAttachAcknowledgement.Click += new System.EventHandler(this.btnAttachAcknowledgement_Click);
            this.btnLinkedEvents.Click += new System.EventHandler(this.btnLinkedEvents_Click);
            this.btnDialQuoteNumber.Click += new System.EventHandler(this.btnDialQuoteNumber_Click);
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            this.btnCopyLineToSameOrder.Click += new System.EventHandler(this.btnCopyLineToSameOrder_Click);
            this.btnAddExtraLines.Click += new System.EventHandler(this.btnAddExtraLines_Click);
            this.btnSaveProductsToDatabase.Click += new System.EventHandler(this.btnSaveProductsToDatabase_Click);
            this.btnCreateAssets.Click += new System.EventHandler(this.btnCreateAssets_Click);
            this.btnReceiveSelected.Click += new System.EventHandler(this.btnReceiveSelected_Click);
            this.btnrSelectAll.Click += new System.EventHandler(this.btnrSelectAll_Click);
            this.btnrDeselectAll.Click += new System.EventHandler(this.btnrDeselectAll_Click);
            this.btnReceiveNGR.Click += new System.EventHandler(this.btnReceiveNGR_Click);
            this.btnPrintPackingNote.Click += new System.EventHandler(this.btnPrintPackingNote_Click);
            this.btncSelectAll.Click += new System.EventHandler(this.btncSelectAll_Click);
            this.btnrDeselect.Click += new System.EventHandler(this.btnrDeselect_Click);
            this.btnPost.Click += new System.EventHandler(this.btnPost_Click);
            this.btnPlaceSelectALL.Click += new System.EventHandler(this.btnPlaceSelectALL_Click);
            this.btnPlaceDeselectALL.Click += new System.EventHandler(this.btnPlaceDeselectALL_Click);
            this.btnhideshowPnlBottom.Click += new System.EventHandler(this.btnhideshowPnlBottom_Click);
            this.button7.Click += new System.EventHandler(this.button7_Click);
            this.button8.Click += new System.EventHandler(this.button8_Click);
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            this.showPurchaseHistoryToolStripMenuItem.Click += new System.EventHandler(this.showPurchaseHistoryToolStripMenuItem_Click);
            this.viewProIDAllocationToolStripMenuItem.Click += new System.EventHandler(this.viewProIDAllocationToolStripMenuItem_Click);
            this.insertLineAboveToolStripMenuItem.Click += new System.EventHandler(this.insertLineAboveToolStripMenuItem_Click);
            this.prePaymentDetailsToolStripMenuItem.Click += new System.EventHandler(this.prePaymentDetailsToolStripMenuItem_Click);
            this.editPrePaymentDetailsToolStripMenuItem.Click += new System.EventHandler(this.editPrePaymentDetailsToolStripMenuItem_Click);
            this.deletePrePaymentDetailsToolStripMenuItem.Click += new System.EventHandler(this.deletePrePaymentDetailsToolStripMenuItem_Click);
            this.updateNominalRecordsForCurrentLineToolStripMenuItem.Click += new System.EventHandler(this.updateNominalRecordsForCurrentLineToolStripMenuItem_Click);
            this.updateNominalIDInDateRequiredNominalTransactionsToolStripMenuItem.Click += new System.EventHandler(this.updateNominalIDInDateRequiredNominalTransactionsToolStripMenuItem_Click);
            this.removeRelatedAssetLinkToolStripMenuItem.Click += new System.EventHandler(this.removeRelatedAssetLinkToolStripMenuItem_Click);
            this.addSupplierProductCodeAsProductToolStripMenuItem1.Click += new System.EventHandler(this.addSupplierProductCodeAsProductToolStripMenuItem1_Click);
            this.addProductCodeAsStockItemToolStripMenuItem.Click += new System.EventHandler(this.addProductCodeAsStockItemToolStripMenuItem_Click);
            this.saveGridLayoutsToolStripMenuItem.Click += new System.EventHandler(this.saveGridLayoutsToolStripMenuItem_Click);
            this.resetGridToolStripMenuItem.Click += new System.EventHandler(this.resetGridToolStripMenuItem_Click);
            this.showProductPurchaseHistoryToolStripMenuItem.Click += new System.EventHandler(this.showProductPurchaseHistoryToolStripMenuItem_Click);
            this.resetGridStyleToolStripMenuItem.Click += new System.EventHandler(this.resetGridStyleToolStripMenuItem_Click_1);
            this.txtSupplierRef.TextChanged += new System.EventHandler(this.setChangesMade);
            this.txtDeliveryAddress.TextChanged += new System.EventHandler(this.setChangesMade);
            this.txtInternalNotes.TextChanged += new System.EventHandler(this.setChangesMade);
            this.txtExternalNotes.TextChanged += new System.EventHandler(this.setChangesMade);
            this.txtConversionRate.TextChanged += new System.EventHandler(this.setChangesMade);
            this.cmbType.TextChanged += new System.EventHandler(this.setChangesMade);
            this.cmbCurrency.TextChanged += new System.EventHandler(this.setChangesMade);
            this.cmbTransportIn.TextChanged += new System.EventHandler(this.setChangesMade);
            this.cmbTransportOut.TextChanged += new System.EventHandler(this.setChangesMade);
            this.dtpDateReqd.ValueChanged += new System.EventHandler(this.setChangesMade);
            this.cbCancelledUnused.CheckedChanged += new System.EventHandler(this.setChangesMade);
            this.cbPrivate.CheckedChanged += new System.EventHandler(this.setChangesMade);
            this.cbVerbal.CheckedChanged += new System.EventHandler(this.setChangesMade);
            this.cbConfirmation.CheckedChanged += new System.EventHandler(this.setChangesMade);
            this.cbOnHold.CheckedChanged += new System.EventHandler(this.setChangesMade);
            this.cbShowOrderTotal.CheckedChanged += new System.EventHandler(this.setChangesMade);
            this.cbPNReqd.CheckedChanged += new System.EventHandler(this.setChangesMade);
            this.tpPlace.UseVisualStyleBackColor = true;
            this.ClientSize = new System.Drawing.Size(1400, 900);
            this.Controls.Add(this.tcPlaceReceiveCost);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmPurchasingPlaceReceiveCost";
            this.Text = "Purchasing - Place / Receive / Cost";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAuthorisations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransmissions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
