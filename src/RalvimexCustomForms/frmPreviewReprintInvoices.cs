/*
 * Shows one sales invoice in a Windows Forms screen, with its header, addresses, line items,
 * authorisations and transmissions. The constructor lays out the header band and fills the two
 * "to" combo boxes with fixed choices. The Load handler then builds the column layouts of the
 * form's DataTables, binds the currency and transport lists, and reads the private-access
 * permission. After that it either passes recordToLoad to loadRecord or takes the ID chosen on a
 * search form. resetFormControls empties every field and table so the next record starts clean,
 * and the two combo handlers fill the address, phone and email boxes from the organisation, client
 * or typed address.
 */
#pragma warning disable CA1416
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Zen.Barcode;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraPrinting.Native;
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.Components;
using DataTable = System.Data.DataTable;
using System.ComponentModel.Design;
using BarcodeNET = Zen.Barcode;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoices : Form
    {
        //changes have been made to the record.
        public bool changesMade = false;
        //current sales invoice loaded. public so that it can be accessed from elsewhere.
        tblSalesInvoiceHeaders salesInvoiceHeaders;
        /// <summary>
        /// Holds the loaded invoice header. The typed-address branches of both "to" handlers read
        /// its Typed_Address_Invoice and Typed_Address values; while it is null they leave the
        /// address text as it is.
        /// </summary>
        public tblSalesInvoiceHeaders currentSalesInvoiceHeader;
        //data table to load Sales Invoice line item details into.
        public DataTable dt = new DataTable();
        //data table to load Sales Invoice authorisation details into.

        DataTable dtAuths = new DataTable();
        //data table to load Sales Invoice transmission details into.

        DataTable dtTrans = new DataTable();

        //data tables to hold various dropdown lists
        DataTable dtContacts = new DataTable();
        /// <summary>
        /// Choice list for the delivery contact combo, rebuilt on reset with a single "None" row
        /// whose contactID is 0.
        /// </summary>
        DataTable dtDeliveryContacts = new DataTable();
        /// <summary>
        /// Fixed display/value pairs for cmbSalesInvoiceTo, filled in the constructor.
        /// </summary>
        DataTable dtInvoiceToTypes = new DataTable();
        /// <summary>
        /// Fixed display/value pairs for cmbDeliverTo, filled in the constructor with the same
        /// three rows as the invoice-to list.
        /// </summary>
        DataTable dtDeliveryToTypes = new DataTable();
        /// <summary>
        /// Default VAT code for the loaded invoice; resetFormControls puts it back to 0.
        /// </summary>
        int defaultVATCode = 0;
        /// <summary>
        /// Default VAT rate matching defaultVATCode; resetFormControls also puts it back to 0.0.
        /// </summary>
        double defaultVATRate = 0.0;
        //searching Sales Invoices
        frmSearchRalvimexSalesInvoices searchSalesInvoices;
        //This form can be opened by the menu item or by clicking the sidebar item or another way. 
        //When the sidebar is clicked, this variable will be called and informs the form of which record to load 
        //when the form load event is called.
        public int recordToLoad = 0;
        //Get contact details from database in a contact object in case we need them.
        tblContacts contact = null;
        //Get company details from database in a company object in case we need them.
        tblCompanies company = null;

        public bool reducedLayout = false;
        private bool overideReadOnly = false;
        /// <summary>
        /// Set in the Load handler from the user's value for the
        /// frmPreviewReprintInvoicesAllowUserPrivateAccess permission.
        /// </summary>
        private bool allowPrivate = false;

        public bool blindPost = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbSalesInvoiceDetails;
        private System.Windows.Forms.GroupBox gbContactDetails;
        private System.Windows.Forms.GroupBox gbSalesInvoiceLineItemDetails;
        private System.Windows.Forms.GroupBox gbSalesInvoiceOptions;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSalesInvoiceNo;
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
        private System.Windows.Forms.GroupBox gbSalesInvoiceTo;
        private System.Windows.Forms.Panel pnlTransmittalMethod;
        private System.Windows.Forms.Label lblTransmittalMethod;
        private System.Windows.Forms.ComboBox cmbTransmissionMethod;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TextBox txtSalesInvoiceToAddress;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.TextBox txtSalesInvoiceToEmail;
        private System.Windows.Forms.Button btnEmailSalesInvoiceEmail;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.TextBox txtSalesInvoiceToTelephone;
        private System.Windows.Forms.Button btnDialSalesInvoiceNumber;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.ComboBox cmbSalesInvoiceTo;
        private System.Windows.Forms.Button btnLookupSalesInvoiceRecipient;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Button btnPostToSL;
        private System.Windows.Forms.TextBox txtPONo;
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
        private System.Windows.Forms.Button btnClearInternal;
        private System.Windows.Forms.Button btnClearRep;
        private System.Windows.Forms.Button tbnClearClient;
        private System.Windows.Forms.Button btnClearOT;
        private System.Windows.Forms.Button tbnClearOrg;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.TextBox txtGrossTotal;
        private System.Windows.Forms.TextBox txtVATTotal;
        private System.Windows.Forms.TextBox txtNetTotal;
        private System.Windows.Forms.Panel panel29;
        private System.Windows.Forms.ComboBox cmbDeliveryContact;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.ComboBox cmbInvoiceToContact;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox cbCreditNote;
        private System.Windows.Forms.CheckBox cbOpen;
        private System.Windows.Forms.CheckBox cbPDFCreated;
        private System.Windows.Forms.CheckBox cbPackingNotePrinted;
        private System.Windows.Forms.Button btnDDSalesInvoiceTo;
        private System.Windows.Forms.Button btnDDDeliverTo;
        private System.Windows.Forms.Button btnDDSalesInvoiceToContact;
        private System.Windows.Forms.Button btnDDDeliverToContact;
        private System.Windows.Forms.ComboBox cmbCurrency;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtConversionRate;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private NORNEREN.DALSATOR.AutoDateTimePicker dtpDate;
        private NORNEREN.DALSATOR.AutoDateTimePicker dtpDueDate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button btnLinkedEvents;
        private System.Windows.Forms.Button btnhideshowPnlBottom;
        public System.Windows.Forms.CheckBox cbAbleToPrint;
        public System.Windows.Forms.CheckBox cbAutoPosted;
        private System.Windows.Forms.GroupBox gbCarriageDetails;
        private System.Windows.Forms.TextBox txtCarriageAmount;
        private System.Windows.Forms.CheckBox cbCarriageCharged;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnGotoPO;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox cmbTransportMethod;
        private System.Windows.Forms.Button btnUnpostToSL;
        private System.Windows.Forms.Button btnUnInvoice;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnMoveToOtherInvoice;
        private System.Windows.Forms.Button btnAddItem;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem swapWithAnotherInvoiceToolStripMenuItem;
        private System.Windows.Forms.CheckBox cbOnHold;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnViewRaiseCC;
        private System.Windows.Forms.TextBox txtCCNo;
        private System.Windows.Forms.Button btnPrintLabel;
        private System.Windows.Forms.Button btnPrintPackingNote;
        public System.Windows.Forms.CheckBox cbCancelled;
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
        private DevExpress.XtraGrid.Columns.GridColumn itemsNominalCode;
        private DevExpress.XtraGrid.Columns.GridColumn itemsNominal_Description;
        private DevExpress.XtraGrid.Columns.GridColumn itemsInternalNotes;
        private DevExpress.XtraGrid.Columns.GridColumn itemsExternalNotes;
        private DevExpress.XtraGrid.Columns.GridColumn itemsPONo;
        private DevExpress.XtraGrid.Columns.GridColumn itemsItemID;
        private DevExpress.XtraGrid.Columns.GridColumn itemsStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn itemsPOItemNo;
        private DevExpress.XtraGrid.Columns.GridColumn itemsTBA;
        private DevExpress.XtraGrid.Columns.GridColumn itemsInvoiceOnly;
        private DevExpress.XtraGrid.Columns.GridColumn itemsPackingNotes;
        private DevExpress.XtraGrid.Columns.GridColumn itemsSO_ID;
        private DevExpress.XtraGrid.Columns.GridColumn itemsSOItemNo;
        private DevExpress.XtraGrid.Columns.GridColumn itemsSOIDIN;
        private System.Windows.Forms.ToolStripMenuItem linkDetailToProductionOrdersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewLinkedProductionOrdersToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Selected;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtGoodsZero;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtGoodsTotal;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtGoodVATTotal;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtGoodsNet;
        private System.Windows.Forms.Button btnAttachItem;
        private System.Windows.Forms.Button btnExportLines;
        private System.Windows.Forms.Button btnAddBlankLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn Authorisation_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn authUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn authAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn authDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn authNotes;
        private DevExpress.XtraGrid.Columns.GridColumn Inspected_By;
        private DevExpress.XtraGrid.Columns.GridColumn Inspected_By_ID;
        private System.Windows.Forms.ToolStripMenuItem resetGridStylesToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Custom_Multiplier;
        private System.Windows.Forms.ToolStripMenuItem disableReadOnlyProtectionOnGridToolStripMenuItem;
        private System.Windows.Forms.CheckBox cbPrivate;
        private System.Windows.Forms.Button btnPAckingNoteAndSignature;
        private System.Windows.Forms.CheckBox cbSendPNWithTransmission;
        private DriverSelectorControl driverSelector;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransID;
        private System.Windows.Forms.DataGridViewTextBoxColumn transUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn transType;
        private System.Windows.Forms.DataGridViewTextBoxColumn transDocument;
        private System.Windows.Forms.DataGridViewTextBoxColumn transDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn transNotes;
        private System.Windows.Forms.CheckBox cbIncludeCCPAK;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TextBox txtQANotes;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Button btnAdviceNote;

        #region Form Setup

        /// <summary>
        /// InitializeComponent has to run first, because every call after it reaches into
        /// designer-created controls such as gbContactDetails, panel15 and the combo boxes, which
        /// are null until then.
        /// </summary>
        public frmPreviewReprintInvoices()
        {
            InitializeComponent();
            // Passes the contact group box with the representative and occupational therapist rows
            // (label, text box, lookup and clear buttons for each) to
            // RepresentativeRows.HideWhereUnused as two groups of four.
            RepresentativeRows.HideWhereUnused(this.gbContactDetails,
                label13, txtRepresentative, btnLookupRep, btnClearRep,
                label11, txtOccupationalTherapist, btnLookupOT, btnClearOT);
            // Hands the invoice details group box and the invoice number box to
            // InvoicePaidStatus.AddTo.
            InvoicePaidStatus.AddTo(gbSalesInvoiceDetails, this.txtSalesInvoiceNo);
            // Sizes the header band now, before the form is shown, so panel15 already has its
            // final height when the first layout pass runs.
            LayOutHeaderBand();
            //Sales Invoice To
            dtInvoiceToTypes.Columns.Add("Text");
            // Columns added without a type default to string, so both Text and Value hold plain
            // strings.
            dtInvoiceToTypes.Columns.Add("Value");
            // The first value is what the combo displays and the second is its SelectedValue. The
            // change handlers compare the displayed Text ("Use Company", "Use Client", "Use Typed
            // Address"), so renaming a display string here stops its branch from running.
            dtInvoiceToTypes.Rows.Add("Use Company", "Company");

            dtInvoiceToTypes.Rows.Add("Use Client", "Contact");
            dtInvoiceToTypes.Rows.Add("Use Typed Address", "Use Typed Address");

            //Deliver To
            dtDeliveryToTypes.Columns.Add("Text");
            // Same two string columns as the invoice-to list, kept as a separate table so the two
            // combo boxes don't share one binding position.
            dtDeliveryToTypes.Columns.Add("Value");
            // As with the invoice-to list, cmbDeliverTo_SelectedIndexChanged matches on these
            // display strings, so they must stay in step with that handler.
            dtDeliveryToTypes.Rows.Add("Use Company", "Company");

            dtDeliveryToTypes.Rows.Add("Use Client", "Contact");
            dtDeliveryToTypes.Rows.Add("Use Typed Address", "Use Typed Address");
            //load to boxes.
            cmbSalesInvoiceTo.DataSource = dtInvoiceToTypes;
            cmbSalesInvoiceTo.DisplayMember = "Text";
            cmbSalesInvoiceTo.ValueMember = "Value";
            cmbDeliverTo.DataSource = dtDeliveryToTypes;
            cmbDeliverTo.DisplayMember = "Text";
            cmbDeliverTo.ValueMember = "Value";
        }

        /// <summary>
        /// Makes panel16 a column-direction flex panel through ReusableFlexPanel.Adopt, then sizes
        /// the outer panel15 so the stacked content fits without clipping.
        /// </summary>
        private void LayOutHeaderBand()
        {
            var headerFlex = ReusableFlexPanel.Adopt(this.panel16, FlexDirection.Column);
            // Wrapping is turned off, so the children stay in a single column and the height grows
            // with each child instead of spreading sideways.
            headerFlex.Wrap = false;
            headerFlex.Gap = 4;

            // PreferredHeight is read after Wrap and Gap are set. Adding panel15's top and bottom
            // padding makes the outer panel tall enough; for example, a preferred height of 120
            // with 5 pixels of padding top and bottom gives 130.
            this.panel15.Height = headerFlex.PreferredHeight + this.panel15.Padding.Vertical;

        }

        private void panel15_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Splits the available widths by hand among three groups of controls. It runs on every
        /// resize, so every width here is recomputed from the current panel sizes rather than kept.
        /// </summary>
        private void resizeControls()
        {
            // Starts from a third of pnlToBoxes after taking 12 pixels for the gaps. The
            // 30-per-hundred differential then moves width from the two address boxes to the notes
            // box. All of this is integer division: a width of 912 gives size 300 and differential
            // (300/100)*30 = 90. Each address box then gets 300-45 = 255 and the notes box 390,
            // for a total of 900. A size of 299 truncates to 2*30 = 60.
            int size = ((this.pnlToBoxes.Width - 12) / 3);
            int differentialRequired = (size / 100) * 30;
            this.gbSalesInvoiceTo.Width = size - (differentialRequired / 2);
            this.gbDeliverTo.Width = size - (differentialRequired / 2);
            this.gbNotes.Width = size + differentialRequired;

            // Whatever width the creation group has left after the two date boxes, the four label
            // panels and a 10-pixel margin is shared equally by the two "by" text boxes. For
            // example, 800 - 120 - 120 - 4*70 - 10 = 270 gives each box 135.
            size = (this.gbCreationDetails.Width - this.txtCreatedOn.Width - this.txtModifiedOn.Width - this.pnlCreatedBy.Width - this.pnlCreatedOn.Width - this.pnlModifiedBy.Width - this.pnlModifiedOn.Width - 10) / 2;
            this.txtCreatedBy.Width = size;
            this.txtModifiedBy.Width = size;


            // The authorisation and transmission history groups share equally what is left of
            // pnlBottom after the options, carriage and CC groups and 18 pixels of spacing. For
            // example, 1200 - 300 - 200 - 250 - 18 = 432 gives each 216.
            size = (this.pnlBottom.Width - this.gbSalesInvoiceOptions.Width - this.gbCarriageDetails.Width - this.groupBox1.Width - 18) / 2;
            this.gbAuthorisation.Width = size;
            this.gbTransmissionHistory.Width = size;


        }
        /// <summary>
        /// Re-runs the width split every time the form is resized, so the three rows of groups keep
        /// filling the window.
        /// </summary>
        private void frmSalesInvoices_Resize(object sender, EventArgs e)
        {
            resizeControls();
        }

        /// <summary>
        /// Creates the DataTable schemas, binds the lookup lists and reads the private-access
        /// permission, then decides which invoice to open. Columns.Add throws on a duplicate column
        /// name, so this must run only once per form instance.
        /// </summary>
        public void frmSalesInvoices_Load(object sender, EventArgs e)
        {
            // Stops the transmissions grid from adding a column for every DataTable column, so
            // only the columns defined on the grid itself appear.
            dgvTransmissions.AutoGenerateColumns = false;
            Tag = "ralvimexViewAmendInvoices";
            //add columns to datatable.
            dt.Columns.Add("itemsItemNo", typeof(Int32));
            dt.Columns.Add("itemsProductCode", typeof(string));
            dt.Columns.Add("itemsIssueLevel", typeof(string));
            dt.Columns.Add("itemsDescription", typeof(string));
            // Quantities and money values are stored as Double, while item numbers, IDs and VAT
            // codes are Int32.
            dt.Columns.Add("itemsQty", typeof(Double));
            dt.Columns.Add("itemsUOM", typeof(string));
            dt.Columns.Add("itemsUnitPrice", typeof(Double));
            dt.Columns.Add("itemsBaseOrigin", typeof(Double));
            dt.Columns.Add("itemsBasePrice", typeof(Double));
            dt.Columns.Add("itemsDiscount", typeof(Double));
            dt.Columns.Add("itemsNetValue", typeof(Double));
            dt.Columns.Add("itemsVATAmount", typeof(Double));
            dt.Columns.Add("itemsVATCode", typeof(Int32));
            dt.Columns.Add("itemsGrossValue", typeof(Double));
            dt.Columns.Add("itemsNotes", typeof(string));
            dt.Columns.Add("itemsPackingNotes", typeof(string));
            dt.Columns.Add("itemsNominalCode", typeof(string));
            dt.Columns.Add("itemsNominal_Description", typeof(string));
            dt.Columns.Add("itemsTBA", typeof(Boolean));
            dt.Columns.Add("itemsInvoiceOnly", typeof(Boolean));
            dt.Columns.Add("itemsStatus", typeof(string));
            dt.Columns.Add("itemsItemID", typeof(Int32));
            dt.Columns.Add("itemsSO_ID", typeof(string));
            dt.Columns.Add("itemsSOItemNo", typeof(string));
            dt.Columns.Add("itemsSOIDIN", typeof(string));
            dt.Columns.Add("itemsPOIN", typeof(string));
            dt.Columns.Add("itemsPONo", typeof(string));
            dt.Columns.Add("itemsExternalReference", typeof(string));
            dt.Columns.Add("itemsExternalNotes", typeof(string));
            dt.Columns.Add("itemsInternalNotes", typeof(string));
            dt.Columns.Add("Files", typeof(string));
            dt.Columns.Add("Selected", typeof(bool));
            dt.Columns.Add("Inspected_By_ID", typeof(Int32));
            dt.Columns.Add("Inspected_By", typeof(string));
            dt.Columns.Add("Custom_Multiplier", typeof(double));

            // Authorisation dates are held as strings, so any sorting on authDate in the grid
            // compares text, not dates.
            dtAuths.Columns.Add("Authorisation_ID", typeof(Int32));
            dtAuths.Columns.Add("authUser", typeof(string));
            dtAuths.Columns.Add("authDate", typeof(string));
            dtAuths.Columns.Add("authAction", typeof(string));
            dtAuths.Columns.Add("authNotes", typeof(string));

            // Transmission history rows follow the same pattern as authorisations, with the date
            // also kept as text.
            dtTrans.Columns.Add("ID", typeof(Int32));
            dtTrans.Columns.Add("transUser", typeof(string));
            dtTrans.Columns.Add("transDate", typeof(string));
            dtTrans.Columns.Add("transType", typeof(string));
            dtTrans.Columns.Add("transDocument", typeof(string));
            dtTrans.Columns.Add("transNotes", typeof(string));

            // contactID is typed int, while contactName has no type and so defaults to string.
            // resetFormControls relies on this when it adds its "None" row with ID 0.
            dtContacts.Columns.Add("contactID", typeof(int));
            dtContacts.Columns.Add("contactName");

            dtDeliveryContacts.Columns.Add("contactID", typeof(int));
            dtDeliveryContacts.Columns.Add("contactName");

            //Populate Currency Box
            DevExpress.Xpo.XPCollection<tblCurrencyTypes> Currencies = new DevExpress.Xpo.XPCollection<tblCurrencyTypes>();
            Currencies.CriteriaString = "Commonly_Used = 1";
            Currencies.Load();
            this.cmbCurrency.DataSource = Currencies;
            // Display and value are both ISO_Abrv, so SelectedValue is the currency abbreviation
            // text rather than a row key.
            this.cmbCurrency.DisplayMember = "ISO_Abrv";
            this.cmbCurrency.ValueMember = "ISO_Abrv";

            //Populate Transport Methods Box
            DevExpress.Xpo.XPCollection<tblTransportMethods> tmodes = new DevExpress.Xpo.XPCollection<tblTransportMethods>();
            // Loads every transport method, with no filter criteria.
            tmodes.Load();

            // As with currency, Method serves as both display and value, so the selected value is
            // the method's text.
            this.cmbTransportMethod.DataSource = tmodes;
            this.cmbTransportMethod.DisplayMember = "Method";
            this.cmbTransportMethod.ValueMember = "Method";





            bool exists = Common.checkPermissionsExists("frmPreviewReprintInvoicesAllowUserPrivateAccess", "frmPreviewReprintInvoicesAllowUserPrivateAccess", "E", "Allow user to see Private marked Sales Invoices.");
            // allowPrivate takes the user's value for the private-access permission, read straight
            // after checkPermissionsExists is called with the same key.
            allowPrivate = Common.getUserPermissionValue("frmPreviewReprintInvoicesAllowUserPrivateAccess", "frmPreviewReprintInvoicesAllowUserPrivateAccess");
            // Gives the search button the initial focus.
            btnSearch.Select();
            //check to see if we loaded to record from the menu, or we've been called from another method and the variable recordToLoad has been set.
            if (recordToLoad == 0)
            {
                //open searchSalesInvoices form if one is not already open.
                if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed == true)
                {
                    // Reuses the search form kept in searchSalesInvoices and creates a new one
                    // only when there is none yet or the earlier one has been disposed.
                    searchSalesInvoices = new frmSearchRalvimexSalesInvoices();

                }

                //If we have a valid ID set the text box and load the record.
                if (searchSalesInvoices.salesInvoice_ID != txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
                {
                    // Loads the search form's chosen ID only when it is non-empty, not null and
                    // different from the number already shown. This skips reloading the invoice
                    // that is already on screen; otherwise, when recordToLoad is non-zero, that
                    // number is loaded as text instead.
                    loadRecord(searchSalesInvoices.salesInvoice_ID);
                }
            }
            else
            {
                //we must have specified a record to load, so load it.
                loadRecord(recordToLoad.ToString());
            }
        }

        /// <summary>
        /// Empties every header field, line, total, contact list and history table so that no value
        /// from the previous invoice remains when the next one loads. Tags are nulled as well as
        /// texts, because the combo handlers read the IDs from the Tags.
        /// </summary>
        private void resetFormControls()
        {

            txtSalesInvoiceNo.Text = "";
            // The invoice date goes back to the current date and time rather than being left
            // blank.
            dtpDate.Value = DateTime.Now;
            txtPONo.Text = "";
            txtReference.Text = "";
            txtStatus.Text = "";
            txtOrganisation.Text = "";
            // With Tag set to null, a later Convert.ToInt32(txtOrganisation.Tag) in the "to"
            // handlers yields 0, since Convert.ToInt32 returns 0 for a null object.
            txtOrganisation.Tag = null;

            txtOccupationalTherapist.Text = "";
            txtOccupationalTherapist.Tag = null;
            txtClient.Text = "";
            txtClient.Tag = null;
            txtRepresentative.Text = "";
            txtRepresentative.Tag = null;
            txtInternalContact.Text = "";
            txtInternalContact.Tag = null;

            // The "to" combo texts are blanked so that no choice is shown until a record sets one.
            cmbSalesInvoiceTo.Text = "";
            txtSalesInvoiceToAddress.Text = "";
            txtSalesInvoiceToAddress.Tag = null;
            txtSalesInvoiceToEmail.Text = "";
            txtSalesInvoiceToTelephone.Text = "";
            txtDeliveryToEmail.Text = "";
            txtDeliveryToTelephone.Text = "";
            txtSalesInvoiceToEmail.Tag = null;
            txtSalesInvoiceToTelephone.Tag = null;
            txtDeliveryToEmail.Tag = null;
            txtDeliveryToTelephone.Tag = null;

            cmbDeliverTo.Text = "";
            txtDeliverToAddress.Text = "";
            txtDeliverToAddress.Tag = null;

            txtInternalNotes.Text = "";
            txtExternalNotes.Text = "";
            txtQANotes.Text = "";

            // Only the rows are removed; the column layout built in the Load handler stays for the
            // next record.
            dt.Rows.Clear();

            // Totals are reset to zero shown to four decimal places.
            txtVATTotal.Text = "0.0000";
            txtNetTotal.Text = "0.0000";
            txtGrossTotal.Text = "0.0000";




            // The contact list is rebuilt with a single "None" row whose contactID is 0, so the
            // combo always has an entry to show even before any contacts are loaded.
            dtContacts.Rows.Clear();
            DataRow nullRow = dtContacts.NewRow();
            nullRow["contactID"] = 0;
            nullRow["contactName"] = "None";
            dtContacts.Rows.Add(nullRow);

            cmbInvoiceToContact.DataSource = dtContacts;

            cmbInvoiceToContact.Update();
            // The invoice-to contact combo stays disabled until something re-enables it after a
            // record is loaded.
            cmbInvoiceToContact.Enabled = false;

            // The delivery contact list gets the same single "None" row with ID 0 and is likewise
            // disabled.
            dtDeliveryContacts.Rows.Clear();
            DataRow dContact = dtDeliveryContacts.NewRow();
            dContact["contactID"] = 0;
            dContact["contactName"] = "None";
            dtDeliveryContacts.Rows.Add(dContact);

            cmbDeliveryContact.DataSource = dtDeliveryContacts;
            cmbDeliveryContact.Update();
            cmbDeliveryContact.Enabled = false;

            // The driver picker and its label (label36) are cleared and hidden together.
            driverSelector.Clear();
            driverSelector.Visible = false;
            label36.Visible = false;


            // The VAT defaults return to zero along with the other per-invoice values.
            defaultVATCode = 0;
            defaultVATRate = 0.0;


            // The transmission and authorisation rows are cleared, and each grid is then told to
            // update so the empty tables show at once.
            dtTrans.Rows.Clear();
            dgvTransmissions.Update();


            dtAuths.Rows.Clear();
            dgvAuthorisations.Update();

            // Resets the authorise button's caption to "Authorise" for the next record.
            btnAuthorise.Text = "Authorise";

            // Row deletion in the line-item grid is switched back on, so the next invoice starts
            // with deletion allowed.
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;

        }

        #endregion Form Setup

        #region Contacts


        /// <summary>
        /// Fills the invoice address, phone, email and contact boxes according to the displayed
        /// text of cmbSalesInvoiceTo. Each branch is a separate if, and each compares the whole
        /// display string.
        /// </summary>
        private void cmbSalesInvoiceTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSalesInvoiceTo.Text == "Select Other Company (Use button >)")
            {
                //All functionality is contained in the lookup button because we still need the functionality when the
                //user doesn't change the combo selection.
            }
            else if (cmbSalesInvoiceTo.Text == "Select Other Contact (Use button >)")
            {
                //All functionality is contained in the lookup button because we still need the functionality when the
                //user doesn't change the combo selection.
            }
            if (cmbSalesInvoiceTo.Text == "Use Company")
            {
                // The organisation's ID comes from txtOrganisation.Tag; a null Tag becomes 0. The
                // final argument is false here, whereas the delivery handler passes true to the
                // same method.
                this.loadCompanyAddressIntoTextbox(Convert.ToInt32(txtOrganisation.Tag), txtSalesInvoiceToAddress, txtSalesInvoiceToTelephone, txtSalesInvoiceToEmail, cmbInvoiceToContact, false);
            }
            if (cmbSalesInvoiceTo.Text == "Use Contact")
            {
                this.loadContactAddressIntoTextbox(Convert.ToInt32(txtOccupationalTherapist.Tag), txtSalesInvoiceToAddress, txtSalesInvoiceToTelephone, cmbInvoiceToContact, txtSalesInvoiceToEmail);
            }
            if (cmbSalesInvoiceTo.Text == "Use Client")
            {
                // Uses the client ID held in txtClient.Tag (0 when the Tag is null) to load that
                // contact's address, phone, contact list and email.
                this.loadContactAddressIntoTextbox(Convert.ToInt32(txtClient.Tag), txtSalesInvoiceToAddress, txtSalesInvoiceToTelephone, cmbInvoiceToContact, txtSalesInvoiceToEmail);
            }
            // The typed option unlocks the address box and restores the invoice's saved typed
            // invoice address. Before any invoice is loaded the header is null, so the box keeps
            // whatever text it already has.
            if (cmbSalesInvoiceTo.Text == "Use Typed Address")
            {
                txtSalesInvoiceToAddress.ReadOnly = false;
                if (currentSalesInvoiceHeader != null)
                {
                    txtSalesInvoiceToAddress.Text = currentSalesInvoiceHeader.Typed_Address_Invoice;
                }
            }
        }
        #endregion

        #region Delivery Contacts

        /// <summary>
        /// Fills the delivery address, phone, email and contact boxes from the displayed text of
        /// cmbDeliverTo, in the same way as the invoice-to handler.
        /// </summary>
        private void cmbDeliverTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The address box is locked first on every change, so only the "Use Typed Address"
            // branch further down leaves it editable.
            txtDeliverToAddress.ReadOnly = true;
            // The delivery lookup button is enabled only for the two "Select Other" texts and
            // disabled for every other choice.
            if (cmbDeliverTo.Text == "Select Other Company (Use button >)" || cmbDeliverTo.Text == "Select Other Contact (Use button >)")
            {
                //All other functionality is handled in the button click event.
                btnLookupDeliveryRecipient.Enabled = true;
            }
            else
            {
                btnLookupDeliveryRecipient.Enabled = false;
            }
            if (cmbDeliverTo.Text == "Use Company")
            {
                // Loads the organisation's address as the delivery address, passing true as the
                // final flag where the invoice-to handler passes false.
                this.loadCompanyAddressIntoTextbox(Convert.ToInt32(txtOrganisation.Tag), txtDeliverToAddress, txtDeliveryToTelephone, txtDeliveryToEmail, cmbDeliveryContact, true);
            }
            if (cmbDeliverTo.Text == "Use Occupational Therapist")
            {
                this.loadContactAddressIntoTextbox(Convert.ToInt32(txtOccupationalTherapist.Tag), txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact, txtDeliveryToEmail);
            }
            // Unlocks the delivery address box and restores the header's Typed_Address, which is a
            // separate field from the invoice's Typed_Address_Invoice.
            if (cmbDeliverTo.Text == "Use Typed Address")
            {
                txtDeliverToAddress.ReadOnly = false;
                if (currentSalesInvoiceHeader != null)
                {
                    txtDeliverToAddress.Text = currentSalesInvoiceHeader.Typed_Address;
                }
            }
            // Uses the client ID in txtClient.Tag (0 when the Tag is null) for the delivery
            // address, phone, contact list and email.
            if (cmbDeliverTo.Text == "Use Client")
            {
                this.loadContactAddressIntoTextbox(Convert.ToInt32(txtClient.Tag), txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact, txtDeliveryToEmail);
            }

        }

        #endregion Delivery Contacts






    }
}
#pragma warning restore CA1416
