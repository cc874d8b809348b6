/*
 * Sets up the sales order editing form: it builds the in-memory tables behind the line-item grid
 * and the authorisation, transmission and contact lists, fills the address-source and currency
 * combos, and sizes the layout panels. The constructor binds the grid and the two address-source
 * combos to their tables and points the form's XPO session at the default connection string. The
 * Load handler then gives the line-item table its columns and defaults, creates the other tables'
 * schemas, and loads the currencies. It also hides tabs according to global settings, reads the
 * user's private-order permission, and lays out the panels. resizeControls runs at the end of Load
 * and again on every Resize, so the group box widths follow the form's size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.XtraEditors.Controls;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using NORNEREN.CommonCode;
using DevExpress.XtraGrid.Columns;

namespace NORNEREN.RalvimexCustomForms

{
    public partial class frmSalesOrders : Form
    {
        public bool changesMade;
        Database_Objects.tblSalesOrderHeaders salesOrderHeaders;
        Database_Objects.tblSalesOrderHeaders currentSalesOrderHeader;
        int defaultVATCode;
        double defaultVATRate;
        public bool overideLayoutLoading;
        frmSearchRalvimexSalesOrders searchSalesOrders;
        public int recordToLoad;
        string defaultNominalID = "N110";
        tblContacts contact;
        tblCompanies company;
        bool supressEndEdit;
        bool supressGridViewCellEdit;
        public bool supressEditor;
        /// <summary>
        /// Holds the user's private-order permission, read during Load with the
        /// frmSalesOrdersAllowUserPrivateAccess key.
        /// </summary>
        bool allowPrivate;
        bool carriageLocked;
        string carriageCaption;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbSalesOrderDetails;
        private System.Windows.Forms.GroupBox gbContactDetails;
        private System.Windows.Forms.GroupBox gbSalesOrderLineItemDetails;
        private System.Windows.Forms.GroupBox gbSalesOrderOptions;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSalesOrderNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnLookupOT;
        private System.Windows.Forms.TextBox txtOccupationalTherapist;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnLookupOrganisation;
        private System.Windows.Forms.TextBox txtOrganisation;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox gbDeliverTo;
        private System.Windows.Forms.Button btnDialDeliveryNumber;
        private System.Windows.Forms.TextBox txtDeliveryToTelephone;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDeliverToAddress;
        private System.Windows.Forms.Button btnLookupDeliveryRecipient;
        private System.Windows.Forms.ComboBox cmbDeliverTo;
        private System.Windows.Forms.Button btnLookupInternal;
        private System.Windows.Forms.TextBox txtInternalContact;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnLookupRep;
        private System.Windows.Forms.TextBox txtRepresentative;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnLookupClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TextBox txtDeliveryToEmail;
        private System.Windows.Forms.Button btnEmailDeliveryEmail;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gbSalesOrderTo;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TextBox txtSalesOrderToAddress;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.TextBox txtSalesOrderToEmail;
        private System.Windows.Forms.Button btnEmailSalesOrderEmail;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.TextBox txtSalesOrderToTelephone;
        private System.Windows.Forms.Button btnDialSalesOrderNumber;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.ComboBox cmbSalesOrderTo;
        private System.Windows.Forms.Button btnLookupSalesOrderRecipient;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Button btnDespatchOrder;
        private System.Windows.Forms.Button btnConvertToSalesOrder;
        private System.Windows.Forms.TextBox txtPONo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.Panel pnlToBoxes;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.GroupBox gbCreationDetails;
        private System.Windows.Forms.TextBox txtModifiedOn;
        private System.Windows.Forms.Panel pnlModifiedOn;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtModifiedBy;
        private System.Windows.Forms.Panel pnlModifiedBy;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtCreatedOn;
        private System.Windows.Forms.Panel pnlCreatedOn;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtCreatedBy;
        private System.Windows.Forms.Panel pnlCreatedBy;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.GroupBox gbTransmissionHistory;
        private System.Windows.Forms.DataGridView dgvTransmissions;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.GroupBox gbAuthorisation;
        private System.Windows.Forms.DataGridView dgvAuthorisations;
        private System.Windows.Forms.GroupBox gbNotes;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Button btnAuthorise;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox txtInternalNotes;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtExternalNotes;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnClearInternal;
        private System.Windows.Forms.Button btnClearRep;
        private System.Windows.Forms.Button tbnClearClient;
        private System.Windows.Forms.Button btnClearOT;
        private System.Windows.Forms.Button tbnClearOrg;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.ComboBox cmbInvoiceToContact;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel panel29;
        private System.Windows.Forms.ComboBox cmbDeliveryContact;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnDDSalesOrderTo;
        private System.Windows.Forms.Button btnDDDeliverTo;
        private System.Windows.Forms.Button btnDDSalesOrderToContact;
        private System.Windows.Forms.Button btnDDDeliverToContact;
        private System.Windows.Forms.Button btnAttachItem;
        private System.Windows.Forms.TextBox txtCarriageAmount;
        private System.Windows.Forms.CheckBox cbCarriageCharged;
        private System.Windows.Forms.ComboBox cmbCurrency;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtConversionRate;
        private System.Windows.Forms.ContextMenuStrip cmsDGVLineItems;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem showProductSalesHistoryToolStripMenuItem;
        private System.Windows.Forms.Button btnLinkedEvents;
        private System.Windows.Forms.Button btnhideshowPnlBottom;
        private System.Windows.Forms.ToolStripMenuItem setLineAsDesptachedToolStripMenuItem;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnDueDateSet;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button btnCopyLineItems;
        private System.Windows.Forms.ToolStripMenuItem setLineAsReadyToDespatchToolStripMenuItem;
        /// <summary>
        /// The line-item grid; the constructor binds it to the dt table before dt has any columns,
        /// and Load adds them afterwards.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn Selected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn itemsItemNo;
        private DevExpress.XtraGrid.Columns.GridColumn itemsProductCode;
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
        private System.Windows.Forms.TextBox txtNetTotal;
        private System.Windows.Forms.TextBox txtTotalTotal;
        private System.Windows.Forms.TextBox txtVATTotal;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.Windows.Forms.Button btnCredit;
        private System.Windows.Forms.Button btnAdjust;
        private System.Windows.Forms.ToolStripMenuItem adjustUnitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adjustQtyToolStripMenuItem;
        private System.Windows.Forms.Button btnCancelItems;
        private DevExpress.XtraGrid.Columns.GridColumn itemsCancelled;
        private System.Windows.Forms.CheckBox cbShowTotal;
        private System.Windows.Forms.Button btnDeslectAll;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnGotoPO;
        private System.Windows.Forms.ToolStripMenuItem resetLineStatusToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn itemsTBA;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblConvertedToSO;
        private System.Windows.Forms.Label lblOnHold;
        private System.Windows.Forms.Label lblDTQ;
        private System.Windows.Forms.Label lblUnsuccessful;
        private System.Windows.Forms.Label lblMasterRouting;
        private System.Windows.Forms.Label lblStarted;
        private System.Windows.Forms.Label lblNotStarted;
        private System.Windows.Forms.Label lblComplete;
        private System.Windows.Forms.Button btnRaiseCustomerConcession;
        private DevExpress.XtraGrid.Columns.GridColumn PRO_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Authorisation_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn authUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn authAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn authDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn authNotes;
        private System.Windows.Forms.ToolStripMenuItem changeProductCodeIssueLEvelToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn itemsCC;
        private DevExpress.XtraGrid.Columns.GridColumn itemsCA;
        private DevExpress.XtraGrid.Columns.GridColumn itemsT;
        private DevExpress.XtraGrid.Columns.GridColumn itemsCCMP;
        private System.Windows.Forms.Button btnRaiseProdOrders;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ToolStripMenuItem setLineAsInProductionToolStripMenuItem;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ToolStripMenuItem setLineAsPartDespatchedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setLineAsCancelledToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn itemsCCM;
        private System.Windows.Forms.Button btnPrintQualityLabels;
        private DevExpress.XtraGrid.Columns.GridColumn itemsFAIR;
        private System.Windows.Forms.ToolStripMenuItem assignProductionOrderToLineToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransID;
        private System.Windows.Forms.DataGridViewTextBoxColumn transUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn transType;
        private System.Windows.Forms.DataGridViewTextBoxColumn transDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn transNotes;
        private System.Windows.Forms.ToolStripMenuItem resetGridStylesToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn itemsPDB;
        private System.Windows.Forms.ToolStripMenuItem addProductToDBToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Button btnEmailAttachments;
        private System.Windows.Forms.Panel panel30;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.CheckBox cbrCofCRequiredMat;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtSpecialRequirements;
        private System.Windows.Forms.CheckBox cbrFairRequired;
        private System.Windows.Forms.CheckBox cbrTestingReq;
        private System.Windows.Forms.CheckBox cbrCofARequired;
        private System.Windows.Forms.CheckBox cbrCoCRequiredOMAP;
        private System.Windows.Forms.CheckBox cbrCofCRequired;
        private System.Windows.Forms.CheckBox cbrExternalRefRequired;
        private DevExpress.XtraGrid.Columns.GridColumn Despatched_Qty;
        private System.Windows.Forms.ToolStripMenuItem removeALLProductionOrderAssignementsToLineToolStripMenuItem;
        private System.Windows.Forms.Label lblAwaitingStock;
        private System.Windows.Forms.ToolStripMenuItem viewChangeHistoryToolStripMenuItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private System.Windows.Forms.Button btnMoveSelected;
        private System.Windows.Forms.ToolStripMenuItem runCheckToMakeSureSIValuesMatchSOANdStatusAreCorrectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dgvCustomRequirements;
        private System.Windows.Forms.DataGridViewTextBoxColumn Requirement_ID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Requirement_Checked;
        private System.Windows.Forms.DataGridViewTextBoxColumn Requirement;
        private System.Windows.Forms.DataGridViewTextBoxColumn Requirement_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Requirement_User;
        private System.Windows.Forms.ToolStripMenuItem setLineAsNowFullyDespatchedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markSelectedSLinesAsRoutingCompleteToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Qty_In_Stock;
        private System.Windows.Forms.CheckBox cbPrivate;
        private DevExpress.XtraGrid.Columns.GridColumn Custom_Multiplier;
        private DevExpress.XtraGrid.Columns.GridColumn Qty_In_Production;

        /// <summary>
        /// Line-item rows shown in gridControl1; its schema and the default values for new rows are
        /// built in frmSalesOrders_Load, not here.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// Authorisation history rows: ID, user, date as text, action and notes; the schema is
        /// added in Load.
        /// </summary>
        DataTable dtAuths = new DataTable();
        /// <summary>
        /// Transmission history rows with the same shape as dtAuths, except the key column is named
        /// ID; the schema is added in Load.
        /// </summary>
        DataTable dtTrans = new DataTable();
        /// <summary>
        /// Contact choices for the invoice-to contact, keyed by an int contactID and shown by
        /// contactName; the schema is added in Load.
        /// </summary>
        DataTable dtContacts = new DataTable();
        /// <summary>
        /// Contact choices for the delivery contact, a separate table with the same two columns as
        /// dtContacts.
        /// </summary>
        DataTable dtDeliveryContacts = new DataTable();
        /// <summary>
        /// XPO session for this form; the constructor gives it the same connection string as
        /// XpoDefault.
        /// </summary>
        DevExpress.Xpo.Session session = new DevExpress.Xpo.Session();
        /// <summary>
        /// Address-source choices for the sales-order-to combo; the constructor adds its two
        /// columns and three rows.
        /// </summary>
        DataTable dtInvoiceToTypes = new DataTable();
        /// <summary>
        /// Same three choices for the deliver-to combo, kept in a separate table. Two combos bound
        /// to one table on the same form share a binding position, so picking a source in one would
        /// also change the other.
        /// </summary>
        DataTable dtDeliveryToTypes = new DataTable();

        public frmSalesOrders()
        {
            // The designer-built controls must exist before any of the lines below touch them.
            InitializeComponent();
            // Hands over the contact details group and the representative and occupational
            // therapist rows (label, text box, lookup and clear buttons) as one call.
            NORNEREN.Components.RepresentativeRows.HideWhereUnused(gbContactDetails,
                label13, txtRepresentative, btnLookupRep, btnClearRep,
                label11, txtOccupationalTherapist, btnLookupOT, btnClearOT);

            // Without this the session would have no connection string; it reuses the
            // application's default XPO connection.
            session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            // Binding happens while dt is still empty of columns; the columns added in Load then
            // show up in the bound grid under their names.
            gridControl1.DataSource = dt;

            // Text is what the combo shows and Value is what SelectedValue returns. For the first
            // two rows they differ: picking "Use Client" yields "Contact", and "Use Company"
            // yields "Company".
            dtInvoiceToTypes.Columns.Add("Text");
            dtInvoiceToTypes.Columns.Add("Value");
            dtInvoiceToTypes.Rows.Add("Use Company", "Company");
            dtInvoiceToTypes.Rows.Add("Use Client", "Contact");
            dtInvoiceToTypes.Rows.Add("Use Typed Address", "Use Typed Address");

            dtDeliveryToTypes.Columns.Add("Text");
            dtDeliveryToTypes.Columns.Add("Value");
            dtDeliveryToTypes.Rows.Add("Use Company", "Company");
            dtDeliveryToTypes.Rows.Add("Use Client", "Contact");
            dtDeliveryToTypes.Rows.Add("Use Typed Address", "Use Typed Address");

            // DisplayMember and ValueMember are set after DataSource, so the combo lists the Text
            // column while SelectedValue gives the Value string.
            cmbSalesOrderTo.DataSource = dtInvoiceToTypes;
            cmbSalesOrderTo.DisplayMember = "Text";
            cmbSalesOrderTo.ValueMember = "Value";

            cmbDeliverTo.DataSource = dtDeliveryToTypes;
            cmbDeliverTo.DisplayMember = "Text";
            cmbDeliverTo.ValueMember = "Value";

            // With auto-generation off, the grid shows only the columns defined in the designer,
            // filled from the data source by each column's DataPropertyName.
            dgvCustomRequirements.AutoGenerateColumns = false;
        }

        private void panel15_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Splits pnlToBoxes among the three top group boxes, stretches the two "by" text boxes
        /// across the spare width in the creation details, and splits the bottom panel between
        /// authorisation and transmission history. It reads only current control widths, so it can
        /// run on every resize.
        /// </summary>
        void resizeControls()
        {
            // Takes 12 pixels off for gaps and gives each of the three top boxes an equal share.
            // For example, a width of 1212 gives (1212 - 12) / 3 = 400.
            int panelWidth = (pnlToBoxes.Width - 12) / 3;
            // Integer division runs before the multiply, so the result moves in steps of 30. A
            // width of 400 gives 4 * 30 = 120, while 399 gives 3 * 30 = 90, and anything under 100
            // gives 0.
            int notesWidth = panelWidth / 100 * 30;
            // Both address boxes give up half the notes share and the notes box gets all of it, so
            // the three widths still add up to 3 * panelWidth. With 400 and 120 that is 340 + 340
            // + 520 = 1200.
            gbSalesOrderTo.Width = panelWidth - (notesWidth / 2);
            gbDeliverTo.Width = panelWidth - (notesWidth / 2);
            gbNotes.Width = panelWidth + notesWidth;

            // Spare width in the creation details box after the two date text boxes, the four
            // label panels and a 10-pixel margin, split equally between the created-by and
            // modified-by text boxes. If the box is narrower than the fixed parts, this comes out
            // negative.
            int whs = (gbCreationDetails.Width - txtCreatedOn.Width - txtModifiedOn.Width - pnlCreatedBy.Width - pnlCreatedOn.Width - pnlModifiedBy.Width - pnlModifiedOn.Width - 10) / 2;
            txtCreatedBy.Width = whs;
            txtModifiedBy.Width = whs;

            // Reuses panelWidth for the bottom strip: the width left after the options box,
            // groupBox1 and 18 pixels of gaps, halved for the authorisation and transmission
            // boxes.
            panelWidth = (pnlBottom.Width - gbSalesOrderOptions.Width - groupBox1.Width - 18) / 2;
            gbAuthorisation.Width = panelWidth;
            gbTransmissionHistory.Width = panelWidth;
        }
        private void frmSalesOrders_Resize(object sender, EventArgs e)
        {
            // Recomputes every width from scratch on each resize; nothing is carried over between
            // calls.
            resizeControls();
        }

        private void frmSalesOrders_Load(object sender, EventArgs e)
        {

            // Only the designer's transmission columns appear; dtTrans values reach them through
            // each column's DataPropertyName.
            dgvTransmissions.AutoGenerateColumns = false;

            Common.setCharactorCasing(repositoryItemTextEdit1);

            //Order row data table
            #region Data Table Creation
            dt.Columns.Add("itemsItemID", typeof(int));
            // Column names are the keys that grid columns and row-reading code use, so renaming
            // one here breaks those bindings. Money and quantities are Double, IDs are int, and
            // flags are Boolean.
            dt.Columns.Add("itemsItemNo", typeof(int));
            dt.Columns.Add("itemsProductCode", typeof(string));
            dt.Columns.Add("itemsIssueLevel", typeof(string));
            dt.Columns.Add("itemsDescription", typeof(string));
            dt.Columns.Add("itemsQty", typeof(Double));
            dt.Columns.Add("itemsUOM", typeof(string));
            dt.Columns.Add("itemsUnitPrice", typeof(Double));
            dt.Columns.Add("itemsBaseOrigin", typeof(Double));
            dt.Columns.Add("itemsBasePrice", typeof(Double));
            dt.Columns.Add("itemsDiscount", typeof(Double));
            dt.Columns.Add("itemsNetValue", typeof(Double));
            dt.Columns.Add("itemsVATAmount", typeof(Double));
            dt.Columns.Add("itemsVATCode", typeof(int));
            dt.Columns.Add("itemsGrossValue", typeof(Double));
            dt.Columns.Add("itemsInternalNotes", typeof(string));
            dt.Columns.Add("itemsExternalNotes", typeof(string));
            dt.Columns.Add("itemsQANotes", typeof(string));
            dt.Columns.Add("itemsExternalReference", typeof(string));
            dt.Columns.Add("itemsFreeIssueMaterial", typeof(Boolean));
            dt.Columns.Add("itemsHide", typeof(Boolean));
            dt.Columns.Add("itemsCancelled", typeof(Boolean));
            dt.Columns.Add("itemsTBA", typeof(Boolean));
            dt.Columns.Add("itemsStatus", typeof(string));
            dt.Columns.Add("itemsDeliveryDate", typeof(string));
            dt.Columns.Add("itemsNominalID", typeof(string));
            dt.Columns.Add("itemsNominalDescription", typeof(string));
            // This name is spelt itemsRequiredDeliverys; the grid column itemsRequiredDeliveries
            // binds to it by this spelling, and code that reads the row uses it too.
            dt.Columns.Add("itemsRequiredDeliverys", typeof(string));
            dt.Columns.Add("itemsPOItemNo", typeof(string));
            dt.Columns.Add("itemsFiles", typeof(string));
            dt.Columns.Add("itemsSectionHeader", typeof(string));
            // Selected holds a per-row tick box, kept in the table alongside the order data.
            dt.Columns.Add("Selected", typeof(Boolean));
            // Links a line back to a quote detail row; it defaults to 0 below when there is none.
            dt.Columns.Add("itemsQuoteDetailID", typeof(int));
            dt.Columns.Add("PRO_ID", typeof(int));
            dt.Columns.Add("CC", typeof(Boolean));
            dt.Columns.Add("CCMP", typeof(Boolean));
            dt.Columns.Add("itemsCCM", typeof(Boolean));
            dt.Columns.Add("itemsPDB", typeof(Boolean));
            dt.Columns.Add("CA", typeof(Boolean));
            dt.Columns.Add("T", typeof(Boolean));

            // CC, CCMP, CA, T and FAIR are unprefixed Boolean flags with no default set below, so
            // new rows start with DBNull in them.
            dt.Columns.Add("FAIR", typeof(Boolean));
            // Despatched_Qty gets a default of 0 below, but Qty_In_Stock, Qty_In_Production and
            // Custom_Multiplier get none, so they stay DBNull until something fills them.
            dt.Columns.Add("Despatched_Qty", typeof(Double));
            dt.Columns.Add("Qty_In_Stock", typeof(Double));
            dt.Columns.Add("Qty_In_Production", typeof(Double));

            dt.Columns.Add("Custom_Multiplier", typeof(Double));

            // These defaults go into every new row, so the listed columns hold 0, an empty string
            // or false instead of DBNull. Code that reads them can then cast or do arithmetic
            // without null checks. Columns not listed here, such as itemsTBA, itemsDeliveryDate,
            // itemsPOItemNo and PRO_ID, still start as DBNull.
            dt.Columns["itemsItemID"].DefaultValue = 0;
            dt.Columns["itemsItemNo"].DefaultValue = 0;
            dt.Columns["itemsProductCode"].DefaultValue = "";
            dt.Columns["itemsDescription"].DefaultValue = "";
            dt.Columns["itemsIssueLevel"].DefaultValue = "";
            // The default is an int literal on a Double column; DataColumn converts it to the
            // column's type, so new rows hold 0.0.
            dt.Columns["itemsQty"].DefaultValue = 0;
            dt.Columns["itemsUOM"].DefaultValue = "";
            dt.Columns["itemsUnitPrice"].DefaultValue = 0;
            dt.Columns["itemsNetValue"].DefaultValue = 0;
            dt.Columns["itemsBasePrice"].DefaultValue = 0;
            dt.Columns["itemsBaseOrigin"].DefaultValue = 0;
            dt.Columns["itemsDiscount"].DefaultValue = 0;
            dt.Columns["itemsVATAmount"].DefaultValue = 0;
            dt.Columns["itemsVATCode"].DefaultValue = 0;
            dt.Columns["itemsGrossValue"].DefaultValue = 0;
            dt.Columns["itemsInternalNotes"].DefaultValue = "";
            dt.Columns["itemsExternalNotes"].DefaultValue = "";
            dt.Columns["itemsQANotes"].DefaultValue = "";
            dt.Columns["itemsExternalReference"].DefaultValue = "";
            dt.Columns["itemsFreeIssueMaterial"].DefaultValue = false;
            dt.Columns["itemsHide"].DefaultValue = false;
            dt.Columns["itemsCancelled"].DefaultValue = false;
            dt.Columns["itemsNominalID"].DefaultValue = "";
            dt.Columns["itemsNominalDescription"].DefaultValue = "";
            dt.Columns["itemsStatus"].DefaultValue = "";
            dt.Columns["itemsFiles"].DefaultValue = "";
            dt.Columns["itemsSectionHeader"].DefaultValue = "";
            dt.Columns["Selected"].DefaultValue = false;
            dt.Columns["itemsPDB"].DefaultValue = false;
            dt.Columns["itemsQuoteDetailID"].DefaultValue = 0;
            // Despatched_Qty is a Double column, so this 0 is stored as 0.0 and despatched
            // quantities start at zero rather than DBNull.
            dt.Columns["Despatched_Qty"].DefaultValue = 0;

            //Authorisations table
            dtAuths.Columns.Add("Authorisation_ID", typeof(int));
            // Dates here are stored as strings, so the grid shows and sorts them as text, not as
            // dates.
            dtAuths.Columns.Add("authUser", typeof(string));
            dtAuths.Columns.Add("authDate", typeof(string));
            dtAuths.Columns.Add("authAction", typeof(string));
            dtAuths.Columns.Add("authNotes", typeof(string));

            // The key column is named ID here, while the authorisation table uses
            // Authorisation_ID.
            dtTrans.Columns.Add("ID", typeof(int));
            dtTrans.Columns.Add("transUser", typeof(string));
            dtTrans.Columns.Add("transDate", typeof(string));
            dtTrans.Columns.Add("transType", typeof(string));
            dtTrans.Columns.Add("transNotes", typeof(string));

            // The contact IDs are ints, so the combos find the saved contact ID when it is set as SelectedValue.
            dtContacts.Columns.Add("contactID", typeof(int));
            // contactName is added without a type, so it becomes a string column.
            dtContacts.Columns.Add("contactName");
            dtDeliveryContacts.Columns.Add("contactID", typeof(int));
            dtDeliveryContacts.Columns.Add("contactName");

            #endregion
            #region Tag

            // Gives the form a fixed string tag that identifies it.
            this.Tag = "ralvimexSalesOrders";
            #endregion
            #region Load exchange rates
            // Built without passing the form's session, so the collection loads through XPO's
            // default session.
            XPCollection<tblCurrencyTypes> ct = new XPCollection<tblCurrencyTypes>();
            // Only currencies flagged as commonly used are offered in the combo.
            ct.CriteriaString = "Commonly_Used = 1";
            ct.Load();
            // Display and value are both ISO_Abrv, so the combo shows the abbreviation and
            // SelectedValue returns the same string.
            cmbCurrency.DataSource = ct;
            cmbCurrency.DisplayMember = "ISO_Abrv";
            cmbCurrency.ValueMember = "ISO_Abrv";
            #endregion
            #region Show/Hide Tabs on Sales Orders
            // When the setting is true, the QA tab page is taken out of the tab control; the page
            // object and its controls still exist, they are just not shown.
            if (Common.getGlobalSetting("Hide QA tab in Sales Orders").BoolValue == true)
            {
                tabControl1.TabPages.Remove(tabPage1);
            }

            // Checked on its own, so either tab, both or neither can be hidden. Each page is
            // removed by reference, so the order of the two checks does not matter.
            if (Common.getGlobalSetting("Hide SO Checklist tab in Sales Orders").BoolValue == true)
            {
                tabControl1.TabPages.Remove(tabPage2);
            }
            #endregion

            #region Private Sales Orders Permission
            // Runs before the value is read, with the same two keys as the read below.
            Common.checkPermissionsExists("frmSalesOrdersAllowUserPrivateAccess", "frmSalesOrdersAllowUserPrivateAccess", "E", "Allow user to see Private marked Sales Orders.");
            // Stores the user's permission value for this key in allowPrivate.
            allowPrivate = Common.getUserPermissionValue("frmSalesOrdersAllowUserPrivateAccess", "frmSalesOrdersAllowUserPrivateAccess");
            #endregion

            // Set default focus
            btnSearch.Select();

            // Sizes the panels once the controls exist; later size changes go through
            // frmSalesOrders_Resize.
            resizeControls();
        }


    }
}
