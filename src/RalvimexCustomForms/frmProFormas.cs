/*
 * Edits a single pro forma document in a Windows Forms window, keeping its line items,
 * authorisations, transmissions and recipient contact choices in in-memory DataTables that are
 * bound to grids and combo boxes. On load it builds those tables, fills the currency list, and
 * then loads either the record given in recordToLoad or the one last chosen in the search form.
 * The "Pro Forma To" and "Deliver To" combos drive loadCompanyAddressIntoTextbox or
 * loadContactAddressIntoTextbox. These fill the address, telephone and email boxes from the
 * organisation or client whose ID is held in a text box's Tag, and refill the matching contact
 * picker. resetFormControls returns every box, table and picker to its empty state, and
 * resizeControls shares out panel widths and lines the totals boxes up under their grid columns.
 * The methods share the company field, the default VAT code and rate, and the two contact tables,
 * so the last company loaded decides their contents.
 */
using NORNEREN.CommonCode;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProFormas : Form
    {
        /// <summary>
        /// Public so the caller can tell whether the user edited anything; Load sets it back to
        /// false at its end so that filling the form with a record is not counted as a change.
        /// </summary>
        public bool changesMade = false;

        /// <summary>
        /// Line-item table, given its columns in Load and bound to dgvLineItems there; its column
        /// names are the same strings resizeControls uses to find grid columns.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// Authorisation and transmission history tables; their dates are stored as strings, and
        /// resetFormControls empties both.
        /// </summary>
        DataTable dtAuths = new DataTable();
        DataTable dtTrans = new DataTable();

        /// <summary>
        /// Contact picker sources for the invoice and delivery sides; after a reset or a company
        /// load each one starts with a "None" row whose contactID is 0.
        /// </summary>
        DataTable dtContacts = new DataTable();
        DataTable dtDeliveryContacts = new DataTable();

        /// <summary>
        /// Text/Value pairs for the two recipient combos; the delivery list has a third choice that
        /// lets the user type the address.
        /// </summary>
        DataTable dtInvoiceToTypes = new DataTable();
        DataTable dtDeliveryToTypes = new DataTable();

        /// <summary>
        /// When set, the "Use Typed Address" delivery choice restores its Typed_Address into the
        /// delivery box.
        /// </summary>
        tblProFormaHeaders currentProFormaHeader;

        /// <summary>
        /// Filled from the company's default VAT code only when its invoice address is loaded, and
        /// set back to 0 by resetFormControls.
        /// </summary>
        int defaultVATCode = 0;
        double defaultVATRate = 0;
        // Set when a line's discount cell takes a new value, so that only a newly entered discount is scaled
        // from a percentage when its edit ends.
        bool discountChanged = false;

        /// <summary>
        /// Gets the default XPO connection string in the constructor and is used for the
        /// contact-to-company queries, whereas company and VAT lookups go through
        /// Session.DefaultSession.
        /// </summary>
        Session session = new Session();
        /// <summary>
        /// Created on demand in Load when it does not exist or has been disposed; its proForma_ID
        /// picks the record to show when recordToLoad is 0.
        /// </summary>
        frmSearchRalvimexProFormas searchProFormas;
        /// <summary>
        /// A non-zero value makes Load open that record directly, skipping the search form.
        /// </summary>
        public int recordToLoad = 0;

        tblContacts contact;
        /// <summary>
        /// Holds the last company read by loadCompanyAddressIntoTextbox and stays set after the
        /// call returns.
        /// </summary>
        tblCompanies company;

        /// <summary>
        /// Controls and grid columns assigned in InitializeComponent; several are looked up or
        /// resized by name in resizeControls.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox gbProFormaDetails;
        private GroupBox gbContactDetails;
        private GroupBox gbProFormaLineItemDetails;
        private GroupBox gbProFormaOptions;
        private TextBox txtQuoteID;
        private Label label9;
        private Label label8;
        private TextBox txtProFormaNo;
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
        private GroupBox gbProFormaTo;
        private Panel panel8;
        private TextBox txtProFormaToAddress;
        private Panel panel9;
        private Panel panel10;
        private TextBox txtProFormaToEmail;
        private Button btnEmailProFormaEmail;
        private Panel panel11;
        private TextBox txtProFormaToTelephone;
        private Button btnDialProFormaNumber;
        private Panel panel12;
        private Label label1;
        private Label label2;
        private Panel panel13;
        private ComboBox cmbProFormaTo;
        private Button btnLookupProFormaRecipient;
        private Panel panel15;
        private Panel panel17;
        private Panel panel16;
        private Panel panel18;
        private Panel panel19;
        private Panel panel20;
        private Button btnConvertToSalesOrder;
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
        private DateTimePicker dtpDate;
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
        private TextBox txtSOStatus;
        private Label label23;
        private Panel panel27;
        private TextBox txtGrossTotal;
        private TextBox txtVATTotal;
        private TextBox txtNetTotal;
        private Panel panel28;
        private ComboBox cmbPFToContact;
        private Panel panel29;
        private ComboBox cmbDeliveryContact;
        private Label label25;
        private Label label24;
        private DataGridViewTextBoxColumn transUser;
        private DataGridViewTextBoxColumn transType;
        private DataGridViewTextBoxColumn transDate;
        private DataGridViewTextBoxColumn transNotes;
        private DataGridViewTextBoxColumn authUser;
        private DataGridViewTextBoxColumn authAction;
        private DataGridViewTextBoxColumn authDate;
        private DataGridViewTextBoxColumn authNotes;
        private ComboBox cmbCurrency;
        private Label label6;
        private Label label3;
        private TextBox txtConversionRate;
        private Button btnhideshowPnlBottom;
        /// <summary>
        /// Line-item grid columns; resizeControls finds itemsNetValue, itemsVATAmount and
        /// itemsGrossValue by name, so renaming them stops the totals boxes from being aligned.
        /// </summary>
        private DataGridViewTextBoxColumn itemsItemID;
        private DataGridViewTextBoxColumn itemsItemNo;
        private DataGridViewTextBoxColumn itemsProductCode;
        private DataGridViewTextBoxColumn itemsIssueLevel;
        private DataGridViewTextBoxColumn itemsDescription;
        private DataGridViewTextBoxColumn itemsQty;
        private DataGridViewTextBoxColumn itemsBaseOrigin;
        private DataGridViewTextBoxColumn itemsBasePrice;
        private DataGridViewTextBoxColumn itemsDiscount;
        private DataGridViewTextBoxColumn itemsUnitPrice;
        private DataGridViewTextBoxColumn itemsUOM;
        private DataGridViewTextBoxColumn itemsNetValue;
        private DataGridViewTextBoxColumn itemsVATCode;
        private DataGridViewTextBoxColumn itemsVATAmount;
        private DataGridViewTextBoxColumn itemsGrossValue;
        private DataGridViewTextBoxColumn itemsExternal_Reference;
        private DataGridViewTextBoxColumn itemsNotes;
        private DataGridViewTextBoxColumn itemsSectionHeader;

        public frmProFormas()
        {
            InitializeComponent();
            Components.RepresentativeRows.HideWhereUnused(gbContactDetails, label13, txtRepresentative, btnLookupRep, btnClearRep, label11, txtOccupationalTherapist, btnLookupOT, btnClearOT);
            // With auto-generation off the grid shows only its own declared columns, not one per
            // column of dt.
            dgvLineItems.AutoGenerateColumns = false;
            // The session must have a connection string before any query runs, so it is set here
            // ahead of Load.
            session.ConnectionString = XpoDefault.ConnectionString;
            dtInvoiceToTypes.Columns.Add("Text");
            dtInvoiceToTypes.Columns.Add("Value");
            // The Value column is what ValueMember returns, while the handlers below compare the
            // displayed Text.
            dtInvoiceToTypes.Rows.Add("Use Company", "Company");
            dtInvoiceToTypes.Rows.Add("Use Client", "Contact");
            
            dtDeliveryToTypes.Columns.Add("Text");
            dtDeliveryToTypes.Columns.Add("Value");
            dtDeliveryToTypes.Rows.Add("Use Company", "Company");
            dtDeliveryToTypes.Rows.Add("Use Client", "Contact");
            dtDeliveryToTypes.Rows.Add("Use Typed Address", "Use Typed Address");
            // Binding happens in the constructor, so the combos already have rows when Load runs.
            cmbProFormaTo.DataSource = dtInvoiceToTypes;
            cmbProFormaTo.DisplayMember = "Text";
            cmbProFormaTo.ValueMember = "Value";

            cmbDeliverTo.DataSource = dtDeliveryToTypes;
            cmbDeliverTo.DisplayMember = "Text";
            cmbDeliverTo.ValueMember = "Value";

        }

        private void panel15_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Shares widths out in three bands (recipient boxes and notes, the created/modified row,
        /// and the bottom grids), then moves each totals box under its grid column.
        /// </summary>
        private void resizeControls()
        {
            int wid, CurrWidth, nextPos;
            // Example: pnlToBoxes 912 wide gives wid = 900 / 3 = 300, then proFormaExtra = (300 /
            // 100) * 30 = 90, so both recipient boxes are 255 and notes is 390, which adds back up
            // to 900.
            wid = (pnlToBoxes.Width - 12) / 3;
            // The division runs first in integer arithmetic, so the extra moves in steps of 30: a
            // wid of 250 gives 60, not 75, and any wid under 100 gives 0.
            int proFormaExtra = ((wid / 100) * 30);
            gbProFormaTo.Width = wid - (proFormaExtra / 2);
            gbDeliverTo.Width = wid - (proFormaExtra / 2);
            gbNotes.Width = wid + proFormaExtra;

            // Takes the two date boxes, the four label panels and a 10-pixel margin off the group
            // width, then splits the rest evenly between the two "by" boxes.
            wid = (gbCreationDetails.Width - txtCreatedOn.Width - txtModifiedOn.Width - (pnlCreatedBy.Width) - (pnlCreatedOn.Width) - (pnlModifiedBy.Width) - (pnlModifiedOn.Width) - 10) / 2;
            txtCreatedBy.Width = wid;
            txtModifiedBy.Width = wid;

            // Whatever width the options box and an 18-pixel margin leave is split evenly between
            // the authorisation and transmission grids.
            wid = (pnlBottom.Width - gbProFormaOptions.Width - 18) / 2;
            gbAuthorisation.Width = wid;
            gbTransmissionHistory.Width = wid;
            // Row 0 is measured for each column's position, so this alignment is skipped while the
            // grid has no rows.
            if (dgvLineItems.RowCount > 0)
            {
                // Net Total needs to be below Net Value Column
                if (dgvLineItems.Columns["itemsNetValue"] != null)
                {
                    int columnID = dgvLineItems.Columns["itemsNetValue"].Index;
                    // If the cell is not on screen (for example, scrolled sideways out of view)
                    // the rectangle comes back empty and its Left is 0, so the totals box moves to
                    // the left edge.
                    Rectangle rect = dgvLineItems.GetCellDisplayRectangle(columnID, 0, true);
                    txtNetTotal.Location = new System.Drawing.Point(rect.Left, txtNetTotal.Location.Y);
                    // Matching the column width keeps the total the same width as the values above
                    // it.
                    txtNetTotal.Width = dgvLineItems.Columns[columnID].Width;
                }
                // Vat Total needs to be below Vat Amount Column
                if (dgvLineItems.Columns["itemsVATAmount"] != null)
                {
                    int columnID = dgvLineItems.Columns["itemsVATAmount"].Index;
                    Rectangle rect = dgvLineItems.GetCellDisplayRectangle(columnID, 0, true);
                    txtVATTotal.Location = new Point(rect.Left, txtVATTotal.Location.Y);
                    txtVATTotal.Width = dgvLineItems.Columns[columnID].Width;
                }
                // Gross Total needs to be below Gross Value Column
                if (dgvLineItems.Columns["itemsGrossValue"] != null)
                {
                    int columnID = dgvLineItems.Columns["itemsGrossValue"].Index;
                    Rectangle rect = dgvLineItems.GetCellDisplayRectangle(columnID, 0, true);
                    txtGrossTotal.Location = new Point(rect.Left, txtGrossTotal.Location.Y);
                    txtGrossTotal.Width = dgvLineItems.Columns[columnID].Width;
                }
            }
        }

        private void frmProFormas_Resize(object sender, EventArgs e)
        {
            resizeControls();
        }

        private void frmProFormas_Load(object sender, EventArgs e)
        {
            // Tags the window with a fixed string that other code can match to find this form.
            Tag = "ralvimexProFormas";

            // Column types set here decide how grid cells are parsed: quantities and money are
            // double, IDs and VAT code are int, and everything else is string.
            dt.Columns.Add("itemsItemID", typeof(int));
            dt.Columns.Add("itemsItemNo", typeof(int));
            dt.Columns.Add("itemsProductCode", typeof(string));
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
            dt.Columns.Add("itemsIssueLevel", typeof(string));
            dt.Columns.Add("itemsExternal_Reference", typeof(string));
            dt.Columns.Add("itemsSectionHeader", typeof(string));

            dtAuths.Columns.Add("authUser", typeof(string));
            dtAuths.Columns.Add("authDate", typeof(string));
            dtAuths.Columns.Add("authAction", typeof(string));
            dtAuths.Columns.Add("authNotes", typeof(string));

            dtTrans.Columns.Add("transUser", typeof(string));
            dtTrans.Columns.Add("transDate", typeof(string));
            dtTrans.Columns.Add("transType", typeof(string));
            dtTrans.Columns.Add("transNotes", typeof(string));

            dtContacts.Columns.Add("contactID", typeof(int));
            dtContacts.Columns.Add("contactName");

            dtDeliveryContacts.Columns.Add("contactID", typeof(int));
            dtDeliveryContacts.Columns.Add("contactName");

            // All currency rows are loaded and bound with ISO_Abrv as both the displayed text and
            // the value.
            XPCollection<tblCurrencyTypes> currencies = new XPCollection<tblCurrencyTypes>();
            currencies.Load();
            this.cmbCurrency.DataSource = currencies;
            this.cmbCurrency.DisplayMember = "ISO_Abrv";
            this.cmbCurrency.ValueMember = "ISO_Abrv";

            // Puts focus on the Search button when the form opens.
            btnSearch.Select();
            // Runs before dt is bound, so only the panel widths are set here and the totals boxes
            // keep their places.
            resizeControls();
            dgvLineItems.DataSource = dt;
            // Zero means no record was asked for, so the search form's current choice is used
            // instead.
            if (recordToLoad == 0)
            {
                if (searchProFormas == null || searchProFormas.IsDisposed)
                {
                    searchProFormas = new frmSearchRalvimexProFormas();
                }
                
                // Loads only when the search form holds a non-empty ID that differs from the
                // number already shown, so the same record is not reloaded.
                if (searchProFormas.proForma_ID != this.txtProFormaNo.Text && searchProFormas.proForma_ID != "" && searchProFormas.proForma_ID != null)
                {
                    loadRecord(searchProFormas.proForma_ID);
                }
            }
            else
            {
                loadRecord(recordToLoad.ToString());
            }
            changesMade = false;
        }

        /// <summary>
        /// The Tags cleared here hold record IDs that the combo handlers read with Convert.ToInt32,
        /// and a null Tag gives 0, so the address helpers then blank the boxes without a lookup.
        /// </summary>
        private void resetFormControls()
        {
            txtProFormaNo.Text = "";
            dtpDate.Value = DateTime.Now;
            txtPONo.Text = "";
            txtReference.Text = "";
            txtQuoteID.Text = "";
            txtQuoteID.Tag = null;
            txtSOStatus.Text = "";
            txtSOStatus.Tag = null;
            txtOrganisation.Text = "";
            txtOrganisation.Tag = null;
            txtOccupationalTherapist.Text = "";
            txtOccupationalTherapist.Tag = null;
            txtClient.Text = "";
            txtClient.Tag = null;
            txtRepresentative.Text = "";
            txtRepresentative.Tag = null;
            txtInternalContact.Text = "";
            txtInternalContact.Tag = null;
            cmbProFormaTo.Text = "";
            txtProFormaToAddress.Text = "";
            txtProFormaToAddress.Tag = null;
            txtProFormaToEmail.Text = "";
            txtProFormaToTelephone.Text = "";
            txtDeliveryToEmail.Text = "";
            txtDeliveryToTelephone.Text = "";
            txtProFormaToEmail.Tag = null;
            txtProFormaToTelephone.Tag = null;
            txtDeliveryToEmail.Tag = null;
            txtDeliveryToTelephone.Tag = null;
            cmbDeliverTo.Text = "";
            txtDeliverToAddress.Text = "";
            txtDeliverToAddress.Tag = null;
            txtInternalNotes.Text = "";
            txtExternalNotes.Text = "";
            // Clearing dt empties the bound line-item grid; the totals are then shown at four
            // decimal places.
            dt.Rows.Clear();
            dgvLineItems.Update();
            txtVATTotal.Text = "0.0000";
            txtNetTotal.Text = "0.0000";
            txtGrossTotal.Text = "0.0000";

            // Each contact picker is left with only the "None" row (ID 0) and disabled until a
            // company load fills it again.
            dtContacts.Rows.Clear();
            DataRow blankRow = dtContacts.NewRow();
            blankRow["contactID"] = 0;
            blankRow["contactName"] = "None";
            dtContacts.Rows.Add(blankRow);
            // Setting DataSource again rebinds the picker to the table just rebuilt.
            cmbPFToContact.DataSource = dtContacts;
            cmbPFToContact.Update();
            cmbPFToContact.Enabled = false;

            dtDeliveryContacts.Rows.Clear();
            DataRow blankRow2 = dtDeliveryContacts.NewRow();
            blankRow2["contactID"] = 0;
            blankRow2["contactName"] = "None";
            dtDeliveryContacts.Rows.Add(blankRow2);
            cmbDeliveryContact.DataSource = dtDeliveryContacts;
            cmbDeliveryContact.Update();
            cmbDeliveryContact.Enabled = false;

            // Zeroing the VAT defaults stops a previous company's rate from carrying over to the
            // next document.
            defaultVATCode = 0;
            defaultVATRate = 0;

            dtTrans.Rows.Clear();
            dgvTransmissions.Update();

            dtAuths.Rows.Clear();
            dgvAuthorisations.Update();
            // Puts the authorise button text and line editing back to their starting state, so a
            // new document can be edited.
            btnAuthorise.Text = "Authorise";
            dgvLineItems.AllowUserToDeleteRows = true;
            dgvLineItems.ReadOnly = false;
        }

        /// <summary>
        /// Chooses by the displayed text, so each branch below runs only when the combo shows
        /// exactly that string.
        /// </summary>
        private void cmbProFormaTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Look up should only be active for select other company or contact
            if (cmbProFormaTo.Text == "Select Other Company (Use button >)" || cmbProFormaTo.Text == "Select Other Contact (Use button >)")
            {
                btnLookupProFormaRecipient.Enabled = true;
            }
            else
            {
                btnLookupProFormaRecipient.Enabled = false;
            }
            // Reads the organisation's ID from its Tag; a cleared Tag converts to 0, which leaves
            // the address boxes empty.
            if (cmbProFormaTo.Text == "Use Company")
            {

                // false selects the invoice address and also sets the default VAT code and rate
                // from this company.
                loadCompanyAddressIntoTextbox(Convert.ToInt32(this.txtOrganisation.Tag), this.txtProFormaToAddress, this.txtProFormaToTelephone, this.txtProFormaToEmail, this.cmbPFToContact, false);

            }
            if (cmbProFormaTo.Text == "Use Occupational Therapist")
            {

                // The contact helper takes the contact picker before the email box, the reverse of
                // the company helper's argument order.
                loadContactAddressIntoTextbox(Convert.ToInt32(this.txtOccupationalTherapist.Tag), this.txtProFormaToAddress, this.txtProFormaToTelephone, cmbPFToContact, this.txtProFormaToEmail);

            }

            if (cmbProFormaTo.Text == "Use Client")
            {

                // Uses the client's ID from its Tag to fill the invoice address, telephone, email
                // and contact picker.
                loadContactAddressIntoTextbox(Convert.ToInt32(this.txtClient.Tag), this.txtProFormaToAddress, this.txtProFormaToTelephone, cmbPFToContact, this.txtProFormaToEmail);

            }
        }

        /// <summary>
        /// Same choices as the invoice side plus a typed address; only the typed choice leaves the
        /// address box editable.
        /// </summary>
        private void cmbDeliverTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Locked on every change so that only the typed-address branch below can unlock it.
            txtDeliverToAddress.ReadOnly = true;
            // Look up should only be active for select other company or contact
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

                // true selects the company's delivery address fields and leaves the default VAT
                // values unchanged.
                loadCompanyAddressIntoTextbox(Convert.ToInt32(this.txtOrganisation.Tag), this.txtDeliverToAddress, this.txtDeliveryToTelephone, this.txtDeliveryToEmail, this.cmbDeliveryContact, true);

            }
            if (cmbDeliverTo.Text == "Use Typed Address")
            {
                txtDeliverToAddress.ReadOnly = false;
                // With no loaded header the box keeps whatever the previous choice put in it,
                // which the user can then edit.
                if (currentProFormaHeader != null)
                {
                    txtDeliverToAddress.Text = currentProFormaHeader.Typed_Address;
                }
            }
            if (cmbDeliverTo.Text == "Use Occupational Therapist")
            {

                loadContactAddressIntoTextbox(Convert.ToInt32(this.txtOccupationalTherapist.Tag), this.txtDeliverToAddress, this.txtDeliveryToTelephone, this.cmbDeliveryContact, this.txtDeliveryToEmail);

            }

            if (cmbDeliverTo.Text == "Use Client")
            {

                loadContactAddressIntoTextbox(Convert.ToInt32(this.txtClient.Tag), this.txtDeliverToAddress, this.txtDeliveryToTelephone, this.cmbDeliveryContact, this.txtDeliveryToEmail);

            }
        }

        /// <summary>
        /// Clears the three boxes first, so a CompanyID of 0 or an unknown company leaves them
        /// empty; in those cases the contact picker is not touched. Otherwise it builds the
        /// address, stores the company ID in the address box's Tag and rebuilds the matching
        /// contact list.
        /// </summary>
        private void loadCompanyAddressIntoTextbox(int CompanyID, TextBox txtAddressBox, TextBox txtTelephone, TextBox txtEmail, ComboBox cmbContact, bool DeliveryAddress)
        {
            txtAddressBox.Text = "";
            txtAddressBox.Tag = null;
            txtTelephone.Text = "";
            txtTelephone.Tag = null;
            txtEmail.Text = "";
            txtEmail.Tag = null;
            if (CompanyID != 0)
            {
                company = null;
                // The true argument makes XPO read the row from the database rather than reuse a
                // copy already held by the session.
                company = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblCompanies>(CompanyID, true);
                if (company != null)
                {
                    if (!DeliveryAddress)
                    {
                        // The address is the company name followed by each non-empty part on its
                        // own line; Country comes last with no trailing newline.
                        txtAddressBox.Text = company.Company_Name + Environment.NewLine;
                        if (company.Address_1 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_1 + Environment.NewLine;
                        }
                        if (company.Address_2 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_2 + Environment.NewLine;
                        }
                        if (company.Address_3 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Address_3 + Environment.NewLine;
                        }
                        if (company.Town != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Town + Environment.NewLine;
                        }
                        if (company.County != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.County + Environment.NewLine;
                        }
                        if (company.Postcode != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Postcode + Environment.NewLine;
                        }
                        if (company.Country != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Country;
                        }
                        // Tag holds the same value as the Text, keeping the value loaded from the
                        // company alongside what is shown.
                        txtTelephone.Text = company.Main_Telephone_No;
                        txtTelephone.Tag = company.Main_Telephone_No;
                        txtEmail.Text = company.Main_Email_Address;
                        txtEmail.Tag = company.Main_Email_Address;
                        // Get Default VAT Details
                        defaultVATCode = company.Default_Vat_Code;
                        // If the company's VAT code has no matching row the rate falls back to 1,
                        // and otherwise it takes that row's Rate.
                        tblVATCodes tblVAT = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblVATCodes>(defaultVATCode, true);
                        if (tblVAT != null)
                        {
                            defaultVATRate = tblVAT.Rate;
                        }
                        else
                        {
                            defaultVATRate = 1;
                        }
                    }
                    else
                    {
                        // Delivery uses the Delivery_ fields in the same order, but the telephone
                        // and email still come from the company's main details.
                        txtAddressBox.Text = company.Company_Name + Environment.NewLine;
                        if (company.Delivery_Address_1 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_1 + Environment.NewLine;
                        }
                        if (company.Delivery_Address_2 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_2 + Environment.NewLine;
                        }
                        if (company.Delivery_Address_3 != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Address_3 + Environment.NewLine;
                        }
                        if (company.Delivery_Town != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Town + Environment.NewLine;
                        }
                        if (company.Delivery_County != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_County + Environment.NewLine;
                        }
                        if (company.Delivery_Postcode != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Postcode + Environment.NewLine;
                        }
                        if (company.Delivery_Country != "")
                        {
                            txtAddressBox.Text = txtAddressBox.Text + company.Delivery_Country;
                        }
                        txtTelephone.Text = company.Main_Telephone_No;
                        txtTelephone.Tag = company.Main_Telephone_No;
                        txtEmail.Text = company.Main_Email_Address;
                        txtEmail.Tag = company.Main_Email_Address;
                    }

                    // Stores the company ID so that code reading the address box later can tell
                    // which company it came from.
                    txtAddressBox.Tag = company.Company_ID;

                    // The table is chosen by comparing combo references: the invoice picker gets
                    // dtContacts, and any other combo passed in gets dtDeliveryContacts.
                    if (cmbContact == cmbPFToContact)
                    {
                        dtContacts.Rows.Clear();
                        // Links without a contact are skipped in the loop below, which gives the
                        // same result as the null check built into the delivery query.
                        var companyContacts = session.Query<tblContacts_Companies>().Where(cc => cc.Company_ID.Company_ID == company.Company_ID).ToList();
                        // The "None" row with ID 0 goes in first, so it is always the first entry
                        // in the list.
                        DataRow blankRow = dtContacts.NewRow();
                        blankRow["contactID"] = 0;
                        blankRow["contactName"] = "None";
                        dtContacts.Rows.Add(blankRow);
                        foreach (tblContacts_Companies tmpContact in companyContacts)
                        {
                            if (tmpContact.Contact_ID == null) continue;
                            DataRow pfRow = dtContacts.NewRow();
                            pfRow["contactID"] = tmpContact.Contact_ID.Contact_ID;
                            // Names shown in the picker come from Common.getFormattedContactName,
                            // while the row keeps the contact's ID as its value.
                            pfRow["contactName"] = Common.getFormattedContactName(tmpContact.Contact_ID.Contact_ID, false, null, "");
                            dtContacts.Rows.Add(pfRow);
                        }
                        // The combo is rebound to the rebuilt table and enabled, since
                        // resetFormControls leaves it disabled.
                        cmbContact.DataSource = dtContacts;
                        cmbContact.Update();
                        cmbContact.Enabled = true;
                    }
                    else
                    {
                        dtDeliveryContacts.Rows.Clear();
                        // Links with no contact are left out by the query itself, so the loop can
                        // read Contact_ID without a null check.
                        var companyContacts = session.Query<tblContacts_Companies>().Where(cc => cc.Company_ID.Company_ID == company.Company_ID && cc.Contact_ID != null).ToList();

                        DataRow blankRow = dtDeliveryContacts.NewRow();
                        blankRow["contactID"] = 0;
                        blankRow["contactName"] = "None";
                        dtDeliveryContacts.Rows.Add(blankRow);

                        foreach (tblContacts_Companies tmpContact in companyContacts)
                        {
                            DataRow deliveryRow = dtDeliveryContacts.NewRow();
                            deliveryRow["contactID"] = tmpContact.Contact_ID.Contact_ID;
                            deliveryRow["contactName"] = Common.getFormattedContactName(tmpContact.Contact_ID.Contact_ID, false, null, "");
                            dtDeliveryContacts.Rows.Add(deliveryRow);
                        }
                        // Binds the delivery picker to its rebuilt list and enables it for
                        // selection.
                        cmbContact.DataSource = dtDeliveryContacts;
                        cmbContact.Update();
                        cmbContact.Enabled = true;
                    }
                }
            }
        }
    }
}
