/*
 * Shows one sales invoice in a Windows Forms screen, with its header, addresses, line items,
 * authorisations and transmission history. The constructor fills the two address-source combo
 * boxes. Load builds the schemas of the form's DataTables and fills the currency and transport
 * lists. It then loads a record, either the one in recordToLoad or the one chosen on the search
 * form. resetFormControls returns every field to a blank state, and resizeControls lays the group
 * boxes out in proportion to the window. The two SelectedIndexChanged handlers match the combo box
 * display text to pick which company or contact fills the address boxes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.DALSATOR;
using NORNEREN.Components;
using DataTable = System.Data.DataTable;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmPreviewReprintInvoicesCopy : Form
    {
        public bool changesMade = false;
        /// <summary>
        /// currentSalesInvoiceHeader is the loaded invoice; the deliver-to handler reads its
        /// Typed_Address when the typed option is chosen.
        /// </summary>
        private tblSalesInvoiceHeaders salesInvoiceHeaders;
        private tblSalesInvoiceHeaders currentSalesInvoiceHeader;
        /// <summary>
        /// Default VAT code and rate; resetFormControls sets both back to zero before another
        /// record is loaded.
        /// </summary>
        private int defaultVATCode;
        private double defaultVATRate;
        /// <summary>
        /// Search form kept between loads; Load creates a new one only when this is null or the
        /// previous one has been disposed.
        /// </summary>
        private frmSearchRalvimexSalesInvoices searchSalesInvoices;
        /// <summary>
        /// A non-zero value makes Load open this invoice number directly instead of consulting the
        /// search form.
        /// </summary>
        public int recordToLoad = 0;

        private IContainer components;
        private GroupBox gbSalesInvoiceDetails;
        private GroupBox gbContactDetails;
        private GroupBox gbSalesInvoiceLineItemDetails;
        private GroupBox gbSalesInvoiceOptions;
        private TextBox txtStatus;
        private Label label9;
        private Label label8;
        private TextBox txtSalesInvoiceNo;
        private Label label7;
        private Button btnLookupOT;
        private TextBox txtOccupationalTherapist;
        private Label label11;
        private Button btnLookupOrganisation;
        private TextBox txtOrganisation;
        private Label label10;
        private GroupBox gbDeliverTo;
        private Button btnDialDeliveryNumber;
        private TextBox txtDeliveryToTelephone;
        private Label label4;
        private Label label5;
        private TextBox txtDeliverToAddress;
        private Button btnLookupDeliveryRecipient;
        private ComboBox cmbDeliverTo;
        private Button btnLookupInternal;
        private TextBox txtInternalContact;
        private Label label14;
        private Button btnLookupRep;
        private TextBox txtRepresentative;
        private Label label13;
        private Button btnLookupClient;
        private TextBox txtClient;
        private Label label12;
        private Panel panel2;
        private Panel panel3;
        private Panel panel7;
        private TextBox txtDeliveryToEmail;
        private Button btnEmailDeliveryEmail;
        private Panel panel6;
        private Panel panel5;
        private Panel panel1;
        private GroupBox gbSalesInvoiceTo;
        private Panel panel8;
        private TextBox txtSalesInvoiceToAddress;
        private Panel panel9;
        private Panel panel10;
        private TextBox txtSalesInvoiceToEmail;
        private Button btnEmailSalesInvoiceEmail;
        private Panel panel11;
        private TextBox txtSalesInvoiceToTelephone;
        private Button btnDialSalesInvoiceNumber;
        private Panel panel12;
        private Label label1;
        private Label label2;
        private Panel panel13;
        private ComboBox cmbSalesInvoiceTo;
        private Button btnLookupSalesInvoiceRecipient;
        private Panel panel15;
        private Panel panel17;
        private Panel panel16;
        private Panel panel18;
        private Panel panel19;
        private Panel panel20;
        private Button btnPostToSL;
        private TextBox txtPONo;
        private Label label15;
        private GroupBox groupBox3;
        private Button btnSearch;
        private Panel panel21;
        private DataGridView dgvLineItems;
        private Panel panel23;
        private Panel pnlToBoxes;
        private Panel panel22;
        private GroupBox gbCreationDetails;
        private TextBox txtModifiedOn;
        private Panel pnlModifiedOn;
        private Label label20;
        private TextBox txtModifiedBy;
        private Panel pnlModifiedBy;
        private Label label19;
        private TextBox txtCreatedOn;
        private Panel pnlCreatedOn;
        private Label label18;
        private TextBox txtCreatedBy;
        private Panel pnlCreatedBy;
        private Label label16;
        private Panel pnlBottom;
        private Panel panel26;
        private GroupBox gbTransmissionHistory;
        private DataGridView dgvTransmissions;
        private Panel panel25;
        private GroupBox gbAuthorisation;
        private DataGridView dgvAuthorisations;
        private GroupBox gbNotes;
        private Panel panel24;
        private Button btnAuthorise;
        private SplitContainer splitContainer1;
        private TextBox txtInternalNotes;
        private Label label17;
        private TextBox txtExternalNotes;
        private Label label21;
        private TextBox txtReference;
        private Label label22;
        private Button btnClearInternal;
        private Button btnClearRep;
        private Button tbnClearClient;
        private Button btnClearOT;
        private Button tbnClearOrg;
        private Panel panel27;
        private TextBox txtGrossTotal;
        private TextBox txtVATTotal;
        private TextBox txtNetTotal;
        private Panel panel29;
        private ComboBox cmbDeliveryContact;
        private Panel panel28;
        private ComboBox cmbInvoiceToContact;
        private Label label23;
        private Label label24;
        private CheckBox cbCreditNote;
        private CheckBox cbOpen;
        private CheckBox cbPDFCreated;
        private CheckBox cbPackingNotePrinted;
        private Button btnDDSalesInvoiceTo;
        private Button btnDDDeliverTo;
        private Button btnDDSalesInvoiceToContact;
        private Button btnDDDeliverToContact;
        private ComboBox cmbCurrency;
        private Label label6;
        private Label label3;
        private TextBox txtConversionRate;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem setVisableColumnsToolStripMenuItem;
        private AutoDateTimePicker dtpDate;
        private AutoDateTimePicker dtpDueDate;
        private Label label25;
        private Button btnLinkedEvents;
        private Button btnhideshowPnlBottom;
        public CheckBox cbAbleToPrint;
        public CheckBox cbAutoPosted;
        private GroupBox gbCarriageDetails;
        private TextBox txtCarriageAmount;
        private CheckBox cbCarriageCharged;
        private Label label26;
        private Button btnGotoPO;
        private Label label27;
        private ComboBox cmbTransportMethod;
        private Button btnUnpostToSL;
        private Button btnUnInvoice;
        private ToolTip toolTip1;
        private Button btnMoveToOtherInvoice;
        private Button btnAddItem;
        private Label label32;
        private Label label31;
        private Label label30;
        private Label label29;
        private Label label28;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem swapWithAnotherInvoiceToolStripMenuItem;
        private CheckBox cbOnHold;
        private Label label33;
        private GroupBox groupBox1;
        private Button btnViewRaiseCC;
        private TextBox txtCCNo;
        private DataGridViewTextBoxColumn Authorisation_ID;
        private DataGridViewTextBoxColumn authUser;
        private DataGridViewTextBoxColumn authAction;
        private DataGridViewTextBoxColumn authDate;
        private DataGridViewTextBoxColumn authNotes;
        private Button btnPrintLabel;
        private Button btnPrintPackingNote;
        public CheckBox cbCancelled;
        private DataGridViewTextBoxColumn transUser;
        private DataGridViewTextBoxColumn transType;
        private DataGridViewTextBoxColumn transDocument;
        private DataGridViewTextBoxColumn transDate;
        private DataGridViewTextBoxColumn transNotes;
        private DataGridViewTextBoxColumn itemsItemNo;
        private DataGridViewTextBoxColumn itemsQty;
        private DataGridViewTextBoxColumn itemsProductCode;
        private DataGridViewTextBoxColumn itemsIssueLevel;
        private DataGridViewTextBoxColumn Files;
        private DataGridViewTextBoxColumn itemsDescription;
        private DataGridViewTextBoxColumn itemsBaseOrigin;
        private DataGridViewTextBoxColumn itemsBasePrice;
        private DataGridViewTextBoxColumn itemsDiscount;
        private DataGridViewTextBoxColumn itemsUnitPrice;
        private DataGridViewTextBoxColumn itemsUOM;
        private DataGridViewTextBoxColumn itemsNetValue;
        private DataGridViewTextBoxColumn itemsVATCode;
        private DataGridViewTextBoxColumn itemsVATAmount;
        private DataGridViewTextBoxColumn itemsGrossValue;
        private DataGridViewTextBoxColumn itemsNominalCode;
        private DataGridViewTextBoxColumn itemsNominal_Description;
        private DataGridViewTextBoxColumn itemsNotes;
        private DataGridViewTextBoxColumn itemsExternalNotes;
        private DataGridViewTextBoxColumn itemsPackingNotes;
        private DataGridViewCheckBoxColumn itemsTBA;
        private DataGridViewTextBoxColumn itemsExternalReference;
        private DataGridViewTextBoxColumn itemsStatus;
        private DataGridViewTextBoxColumn itemsSO_ID;
        private DataGridViewTextBoxColumn itemsSOItemNo;
        private DataGridViewTextBoxColumn itemsPONo;
        private DataGridViewTextBoxColumn itemsPOIN;
        private DataGridViewTextBoxColumn itemsSOIDIN;
        private DataGridViewTextBoxColumn itemsItemID;

        /// <summary>
        /// Builds the designer controls, then binds each address combo box to a small table of
        /// choices. The line-item grid uses only its designer columns, so fields in the bound table
        /// that have no matching column are not shown.
        /// </summary>
        public frmPreviewReprintInvoicesCopy()
        {
            InitializeComponent();
            // Passes the representative and occupational therapist rows (label, text box, lookup
            // and clear buttons) to RepresentativeRows.HideWhereUnused.
            RepresentativeRows.HideWhereUnused(gbContactDetails, label13, txtRepresentative, btnLookupRep, btnClearRep, label11, txtOccupationalTherapist, btnLookupOT, btnClearOT);
            dgvLineItems.AutoGenerateColumns = false;

            // Field initialisers run before the constructor body, so dtInvoiceToTypes and
            // dtDeliveryToTypes already exist here even though they are declared further down.
            dtInvoiceToTypes.Columns.Add("Text");
            dtInvoiceToTypes.Columns.Add("Value");
            // The first column is the display text and the second the value; for example, "Use
            // Client" shows on screen while SelectedValue is "Contact".
            dtInvoiceToTypes.Rows.Add("Use Company", "Company");
            dtInvoiceToTypes.Rows.Add("Use Client", "Contact");

            dtDeliveryToTypes.Columns.Add("Text");
            dtDeliveryToTypes.Columns.Add("Value");
            dtDeliveryToTypes.Rows.Add("Use Company", "Company");
            dtDeliveryToTypes.Rows.Add("Use Client", "Contact");
            // Only the deliver-to list offers a typed address; its display text and value are the
            // same string.
            dtDeliveryToTypes.Rows.Add("Use Typed Address", "Use Typed Address");

            // DisplayMember is "Text", so the SelectedIndexChanged handlers compare
            // cmbSalesInvoiceTo.Text against these display strings. Renaming a display string
            // would stop the matching branch from running.
            this.cmbSalesInvoiceTo.DataSource = dtInvoiceToTypes;
            this.cmbSalesInvoiceTo.DisplayMember = "Text";
            this.cmbSalesInvoiceTo.ValueMember = "Value";

            this.cmbDeliverTo.DataSource = dtDeliveryToTypes;
            this.cmbDeliverTo.DisplayMember = "Text";
            this.cmbDeliverTo.ValueMember = "Value";
        }

        /// <summary>
        /// Line-item rows for dgvLineItems; Load adds the columns and resetFormControls clears the
        /// rows but keeps the schema.
        /// </summary>
        private DataTable dt = new DataTable();
        private DataTable dtAuths = new DataTable();
        private DataTable dtTrans = new DataTable();

        /// <summary>
        /// contactID/contactName pairs for the two contact combo boxes. The columns are added
        /// without a type and so hold strings. After a reset each table holds a single "None" row
        /// with ID 0.
        /// </summary>
        private DataTable dtContacts = new DataTable();
        private DataTable dtDeliveryContacts = new DataTable();

        /// <summary>
        /// Choice tables behind cmbSalesInvoiceTo and cmbDeliverTo, filled once in the constructor.
        /// </summary>
        private DataTable dtInvoiceToTypes = new DataTable();
        private DataTable dtDeliveryToTypes = new DataTable();
        tblCompanies company;
        tblContacts contact;

        private void panel15_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Splits pnlToBoxes among the invoice-to, deliver-to and notes boxes, fits the
        /// creation-detail and bottom panels, then lines the three total boxes up under their grid
        /// columns.
        /// </summary>
        private void resizeControls()
        {
            // Example: a 912-pixel panel gives controlWidth (912-12)/3 = 300. Integer division
            // makes 300/100 = 3, so buttonwidth = 90. The address boxes get 255 each and notes
            // gets 390, which still adds up to 900. Widths step in units of 30 because the
            // division truncates before the multiply.
            int controlWidth = (pnlToBoxes.Width - 12) / 3;
            int buttonwidth = ((controlWidth / 100) * 30);

            gbSalesInvoiceTo.Width = controlWidth - (buttonwidth / 2);
            gbDeliverTo.Width = controlWidth - (buttonwidth / 2);
            gbNotes.Width = controlWidth + buttonwidth;

            // The space left after the two date boxes, the four label panels and a 10-pixel margin
            // is shared equally between the created-by and modified-by boxes.
            controlWidth = (gbCreationDetails.Width - txtCreatedOn.Width - txtModifiedOn.Width-pnlCreatedBy.Width-pnlCreatedOn.Width-pnlModifiedBy.Width-pnlModifiedOn.Width - 10)/2;
            
            txtCreatedBy.Width = controlWidth;
            txtModifiedBy.Width = controlWidth;

            // The options, carriage and groupBox1 boxes keep their widths, and the authorisation
            // and transmission grids split the remainder less 18 pixels.
            controlWidth = (pnlBottom.Width - gbSalesInvoiceOptions.Width - gbCarriageDetails.Width - groupBox1.Width - 18) / 2;
            gbAuthorisation.Width = controlWidth;
            gbTransmissionHistory.Width = controlWidth;

            // Alignment reads the on-screen rectangle of a cell in row 0, so it is skipped when
            // the grid has no rows.
            if (dgvLineItems.RowCount > 0)
            {
                if (dgvLineItems.Columns["itemsNetValue"] != null)
                {
                    int columnID = dgvLineItems.Columns["itemsNetValue"].Index;
                    // With cutOverflow true, a column scrolled out of view gives Rectangle.Empty,
                    // and the total box then moves to the grid's left edge at x = 0.
                    Rectangle rect = dgvLineItems.GetCellDisplayRectangle(columnID, 0, true);
                    txtNetTotal.Location = new Point(rect.Left, txtNetTotal.Location.Y);
                    txtNetTotal.Width = dgvLineItems.Columns[columnID].Width;
                }

                if (dgvLineItems.Columns["itemsVATAmount"] != null)
                {
                    int columnID = dgvLineItems.Columns["itemsVATAmount"].Index;
                    Rectangle rect = dgvLineItems.GetCellDisplayRectangle(columnID, 0, true);
                    txtVATTotal.Location = new Point(rect.Left, txtVATTotal.Location.Y);
                    txtVATTotal.Width = dgvLineItems.Columns[columnID].Width;
                }

                if (dgvLineItems.Columns["itemsGrossValue"] != null)
                {
                    int columnID = dgvLineItems.Columns["itemsGrossValue"].Index;
                    Rectangle rect = dgvLineItems.GetCellDisplayRectangle(columnID, 0, true);
                    txtGrossTotal.Location = new Point(rect.Left, txtGrossTotal.Location.Y);
                    txtGrossTotal.Width = dgvLineItems.Columns[columnID].Width;
                }
            }
        }

        /// <summary>
        /// Each resize re-runs the layout, so the proportions and total-box alignment follow the
        /// window size.
        /// </summary>
        private void frmSalesInvoices_Resize(object sender, EventArgs e)
        {
            resizeControls();
        }

        /// <summary>
        /// Builds the table schemas, binds the lookup lists, then picks which invoice to show.
        /// Adding a column name a table already has throws, so this expects to run once per form
        /// instance.
        /// </summary>
        public void frmSalesInvoices_Load(object sender, EventArgs e)
        {
            dgvTransmissions.AutoGenerateColumns = false;

            // The form's Tag is set to a fixed string.
            this.Tag = "ralvimexViewAmendInvoices";

            // Line-item schema; its column names are the same strings that resizeControls looks up
            // for the net, VAT and gross columns.
            dt.Columns.Add("itemsItemNo", typeof(int));
            dt.Columns.Add("itemsProductCode", typeof(string));
            dt.Columns.Add("itemsIssueLevel", typeof(string));
            dt.Columns.Add("itemsDescription", typeof(string));
            dt.Columns.Add("itemsQty", typeof(double));
            dt.Columns.Add("itemsUOM", typeof(string));
            dt.Columns.Add("itemsUnitPrice", typeof(double));
            dt.Columns.Add("itemsBaseOrigin", typeof(double));
            dt.Columns.Add("itemsBasePrice", typeof(double));
            dt.Columns.Add("itemsDiscount", typeof(double));
            dt.Columns.Add("itemsNetValue", typeof(double));
            dt.Columns.Add("itemsVATAmount", typeof(double));
            dt.Columns.Add("itemsVATCode", typeof(int));
            dt.Columns.Add("itemsGrossValue", typeof(double));
            dt.Columns.Add("itemsNotes", typeof(string));
            dt.Columns.Add("itemsPackingNotes", typeof(string));
            dt.Columns.Add("itemsNominalCode", typeof(string));
            dt.Columns.Add("itemsNominal_Description", typeof(string));
            dt.Columns.Add("itemsTBA", typeof(bool));
            dt.Columns.Add("itemsStatus", typeof(string));
            dt.Columns.Add("itemsItemID", typeof(int));
            dt.Columns.Add("itemsSO_ID", typeof(string));
            dt.Columns.Add("itemsSOItemNo", typeof(string));
            dt.Columns.Add("itemsSOIDIN", typeof(string));
            dt.Columns.Add("itemsPOIN", typeof(string));
            dt.Columns.Add("itemsPONo", typeof(string));
            dt.Columns.Add("itemsExternalReference", typeof(string));
            dt.Columns.Add("itemsExternalNotes", typeof(string));
            dt.Columns.Add("Files", typeof(string));

            // Authorisation and transmission histories keep their dates as strings, so grid
            // sorting on those columns is textual.
            dtAuths.Columns.Add("ID", typeof(int));
            dtAuths.Columns.Add("authUser", typeof(string));
            dtAuths.Columns.Add("authDate", typeof(string));
            dtAuths.Columns.Add("authAction", typeof(string));
            dtAuths.Columns.Add("authNotes", typeof(string));

            dtTrans.Columns.Add("ID", typeof(int));
            dtTrans.Columns.Add("transUser", typeof(string));
            dtTrans.Columns.Add("transDate", typeof(string));
            dtTrans.Columns.Add("transType", typeof(string));
            dtTrans.Columns.Add("transDocument", typeof(string));
            dtTrans.Columns.Add("transNotes", typeof(string));

            dtContacts.Columns.Add("contactID");
            dtContacts.Columns.Add("contactName");

            dtDeliveryContacts.Columns.Add("contactID");
            dtDeliveryContacts.Columns.Add("contactName");

            // Only currencies whose Commonly_Used field equals 1 are loaded. Display and value are
            // both ISO_Abrv, so the selected value is the abbreviation text itself.
            XPCollection<tblCurrencyTypes> currencyTypes = new XPCollection<tblCurrencyTypes>();
            currencyTypes.CriteriaString = "Commonly_Used = 1";
            currencyTypes.Load();
            cmbCurrency.DataSource = currencyTypes;
            cmbCurrency.DisplayMember = "ISO_Abrv";
            cmbCurrency.ValueMember = "ISO_Abrv";

            // Every transport method is loaded with no criteria, and the Method text is both shown
            // and returned as the value.
            XPCollection<tblTransportMethods> transportMethods = new XPCollection<tblTransportMethods>();   
            transportMethods.Load();
            cmbTransportMethod.DataSource = transportMethods;
            cmbTransportMethod.DisplayMember = "Method";
            cmbTransportMethod.ValueMember = "Method";

            // Gives the search button focus at startup.
            btnSearch.Select();

            // Layout runs once before any record loads; at this point the grid usually has no
            // rows, so the total boxes are not yet aligned.
            resizeControls();
            if (recordToLoad == 0)
            {

                if (searchSalesInvoices == null || searchSalesInvoices.IsDisposed)
                {
                    searchSalesInvoices = new frmSearchRalvimexSalesInvoices();
                }

                // A record is loaded only when the search form's salesInvoice_ID is neither null
                // nor empty and differs from the number already shown. This avoids reloading the
                // displayed invoice.
                if (searchSalesInvoices.salesInvoice_ID != txtSalesInvoiceNo.Text && searchSalesInvoices.salesInvoice_ID != "" && searchSalesInvoices.salesInvoice_ID != null)
                {
                    loadRecord(searchSalesInvoices.salesInvoice_ID);
                }
            }
            else
            {
                // Record numbers are passed to loadRecord as strings, so the integer is converted
                // here.
                loadRecord(recordToLoad.ToString());
            }
        }

        /// <summary>
        /// Clears every header, address and note field and empties the line-item, authorisation and
        /// transmission rows. It restores the contact lists to a single "None" entry and zeroes the
        /// VAT defaults.
        /// </summary>
        private void resetFormControls()
        {
            txtSalesInvoiceNo.Text = "";
            dtpDate.Value = DateTime.Now;
            txtPONo.Text = "";
            txtReference.Text = "";
            txtStatus.Text = "";

            txtOrganisation.Text = "";
            // Each lookup text box keeps its record ID in Tag. After this, Convert.ToInt32 on the
            // null Tag gives 0 in the address handlers.
            txtOrganisation.Tag = null;

            txtOccupationalTherapist.Text = "";
            txtOccupationalTherapist.Tag = null;

            txtClient.Text = "";            
            txtClient.Tag = null;

            txtRepresentative.Text = "";
            txtRepresentative.Tag = null;

            txtInternalContact.Text = "";
            txtInternalContact.Tag = null;

            // Clearing the Text of the combo boxes leaves their bound choice tables untouched.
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

            // Clearing rows rather than the table keeps the columns that Load created.
            dt.Rows.Clear();
            dgvLineItems.Update();

            // Totals reset to four decimal places, the same format used for the zero state.
            txtVATTotal.Text = "0.0000";
            txtNetTotal.Text = "0.0000";
            txtGrossTotal.Text = "0.0000";

            // The contact table is rebuilt with one row, ID 0 "None", and the combo box is
            // disabled until an address load supplies real contacts.
            dtContacts.Rows.Clear();
            DataRow contactsRow = dtContacts.NewRow();
            contactsRow["contactID"] = 0;
            contactsRow["contactName"] = "None";
            dtContacts.Rows.Add(contactsRow);

            // DataSource is assigned again each reset, so the combo box rebinds to the refreshed
            // table.
            cmbInvoiceToContact.DataSource = dtContacts;
            cmbInvoiceToContact.Update();
            cmbInvoiceToContact.Enabled = false;

            dtDeliveryContacts.Rows.Clear();
            DataRow deliveryContactsRow = dtDeliveryContacts.NewRow();
            deliveryContactsRow["contactID"] = 0;
            deliveryContactsRow["contactName"] = "None";
            dtDeliveryContacts.Rows.Add(deliveryContactsRow);

            cmbDeliveryContact.DataSource = dtDeliveryContacts;
            cmbDeliveryContact.Update();
            cmbDeliveryContact.Enabled = false;

            defaultVATCode = 0;
            defaultVATRate = 0;

            dtTrans.Rows.Clear();
            dgvTransmissions.Update();

            dtAuths.Rows.Clear();
            dgvAuthorisations.Update();
            // The authorise button text returns to "Authorise" for the next record.
            btnAuthorise.Text = "Authorise";

            // Row deletion on the line-item grid is switched back on for each new record.
            dgvLineItems.AllowUserToDeleteRows = true;
        }

        /// <summary>
        /// Fills the invoice-to address, telephone, email and contact list from the record chosen
        /// by the display text. The company comes from txtOrganisation.Tag and the client from
        /// txtClient.Tag. An empty Tag converts to ID 0.
        /// </summary>
        private void cmbSalesInvoiceTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSalesInvoiceTo.Text == "Use Company")
            {
                // The company loader gets false as its last argument here, while the deliver-to
                // handler passes true for the same call.
                loadCompanyAddressIntoTextbox(Convert.ToInt32(txtOrganisation.Tag), txtSalesInvoiceToAddress, txtSalesInvoiceToTelephone, txtSalesInvoiceToEmail, cmbInvoiceToContact, false);
            }
            if (cmbSalesInvoiceTo.Text == "Use Contact")
            {
                loadContactAddressIntoTextbox(Convert.ToInt32(txtOccupationalTherapist.Tag), txtSalesInvoiceToAddress, txtSalesInvoiceToTelephone, cmbInvoiceToContact, txtSalesInvoiceToEmail);
            }

            if (cmbSalesInvoiceTo.Text == "Use Client")
            {
                loadContactAddressIntoTextbox(Convert.ToInt32(txtClient.Tag), txtSalesInvoiceToAddress, txtSalesInvoiceToTelephone, cmbInvoiceToContact, txtSalesInvoiceToEmail);
            }
        }

        /// <summary>
        /// Updates the deliver-to address from the chosen source. Company, contact and client
        /// entries load from lookups; only the typed option leaves the address box editable.
        /// </summary>
        private void cmbDeliverTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Locks the address first so every choice except the typed address ends up read-only,
            // even when no branch below matches.
            txtDeliverToAddress.ReadOnly = true;

            // The lookup button is enabled only for the two "Select Other" display strings; any
            // other choice disables it.
            if (cmbDeliverTo.Text == "Select Other Company (Use button >)" || cmbDeliverTo.Text == "Select Other Contact (Use button >)")
            {
                btnLookupDeliveryRecipient.Enabled = true;
            }
            else
            {
                btnLookupDeliveryRecipient.Enabled = false;
            }

            if (cmbDeliverTo.Text == "Use Company")
            {
                loadCompanyAddressIntoTextbox(Convert.ToInt32(txtOrganisation.Tag), txtDeliverToAddress, txtDeliveryToTelephone, txtDeliveryToEmail, cmbDeliveryContact, true);
            }
            if (cmbDeliverTo.Text == "Use Occupational Therapist")
            {
                loadContactAddressIntoTextbox(Convert.ToInt32(txtOccupationalTherapist.Tag), txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact, txtDeliveryToEmail);
            }

            if (cmbDeliverTo.Text == "Use Typed Address")
            {
                // The typed address becomes editable and is filled from the loaded header. With no
                // header loaded, the existing text is kept.
                txtDeliverToAddress.ReadOnly = false;
                if (currentSalesInvoiceHeader != null)
                {
                    txtDeliverToAddress.Text = currentSalesInvoiceHeader.Typed_Address;
 

                }
            }
            // Client delivery uses the ID in txtClient.Tag with the same contact loader as the
            // invoice-to side, writing into the delivery boxes.
            if (cmbDeliverTo.Text == "Use Client")
            {
                loadContactAddressIntoTextbox(Convert.ToInt32(txtClient.Tag), txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact, txtDeliveryToEmail);
            }
        }
    }
}
