/*
 * Provides a Windows Forms editor for a single quote. The constructor binds the line-item table
 * `dt` to `gridControl1` and fills the "quote to" and "deliver to" choice lists. `frmQuotes_Load`
 * then defines the columns of the line-item, authorisation, transmission and contact tables, loads
 * the commonly used currencies, restores the saved grid layout and calls `loadRecord`. It loads
 * `recordToLoad` when that is non-zero, and otherwise the ID held by a `frmSearchRalvimexQuotes`
 * instance. `resetFormControls` blanks every field and puts back the placeholder "None" contact
 * rows. The two combo handlers fill the address, phone, email and contact boxes from the company
 * or contact whose ID is kept in a textbox `Tag`.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.Components;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NORNEREN.Common_Code;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid;
using DevExpress.Xpo;
using DevExpress.XtraSplashScreen;
using System.Linq;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmQuotes : Form
    {
        /// <summary>
        /// Public flag that code outside this class can read. Nothing shown here sets it.
        /// </summary>
        public bool changesMade = false;
        public bool supressEditor = false; //used when loading a record to ensure no events trigger.

        /// <summary>
        /// XPO session for this form. The constructor points it at the application's default XPO
        /// connection string before any other use.
        /// </summary>
        private DevExpress.Xpo.Session session = new DevExpress.Xpo.Session();

        /// <summary>
        /// `currentQuoteHeader` is the loaded header record. `cmbDeliverTo_SelectedIndexChanged`
        /// reads its `Typed_Address`, so it stays null until a quote has been loaded.
        /// </summary>
        tblQuoteHeaders quoteHeaders;
        tblQuoteHeaders currentQuoteHeader;

        /// <summary>
        /// Line-item rows shown in `gridControl1`. Its columns and default values are defined in
        /// `frmQuotes_Load`, not at construction.
        /// </summary>
        DataTable dt = new DataTable();
        DataTable dtAuths = new DataTable();
        DataTable dtTrans = new DataTable();
        DataTable dtContacts = new DataTable();
        DataTable dtDeliveryContacts = new DataTable();

        /// <summary>
        /// VAT code and rate used as defaults for the current quote. `resetFormControls` sets them
        /// back to 0 and 0.0.
        /// </summary>
        int defaultVATCode = 0;
        double defaultVATRate = 0.0;

        /// <summary>
        /// Two-column (Text, Value) lists that feed the `cmbQuoteTo` and `cmbDeliverTo` combos.
        /// They are filled once in the constructor.
        /// </summary>
        DataTable dtInvoiceToTypes = new DataTable();
        DataTable dtDeliveryToTypes = new DataTable();

        /// <summary>
        /// Search window whose `quote_ID` `frmQuotes_Load` uses when no `recordToLoad` was given.
        /// </summary>
        frmSearchRalvimexQuotes searchQuotes;
        /// <summary>
        /// A caller sets this before the form loads. Any non-zero value is passed to `loadRecord`
        /// as a string in place of the search window's selection.
        /// </summary>
        public int recordToLoad = 0;

        tblContacts contact;
        tblCompanies company;

        bool supressEndEdit = false; //Used to prevent repeated saving of edit events when changing grid layout
        bool supressGridViewCellEdit = false; //Used to prevent repeated sum recalcs each time the edit behind events fo the master and Qauntity grid
        bool afterGridDC = false; //Used after a grid does delete or copy, must maintain selection between funtions.
        bool upperCase = false;

        string companyNominalCode = "";

        /// <summary>
        /// Passed straight to `loadGridViewLayout` in `frmQuotes_Load`, so it has to be set before
        /// the form loads to have any effect.
        /// </summary>
        public bool overideLayoutLoading = false;

        private void panel15_Paint(object sender, PaintEventArgs e)
        {

        }

        #region Formatting controls

        /// <summary>
        /// Sizes the three address panels and the two history boxes from the current widths of
        /// their parent panels. It runs when the form loads and on every resize.
        /// </summary>
        private void resizeControls()
        {

            // Splits the width left after a 12 px margin into thirds. All the sizes here use
            // integer division, so any fractions are dropped.
            int wholePanel = (pnlToBoxes.Width - 12) / 3;
            // Takes 30% of a third, but divides by 100 first, so the result is always a multiple
            // of 30. For example, a third of 350 gives 3 * 30 = 90. Any third under 100 gives 0,
            // and then the three panels get equal widths.
            int gb = (wholePanel / 100) * 30;
            // Each address box gives up half of `gb`, and `panel4` gains all of it, so the three
            // widths still add up to three thirds. With a third of 350, the boxes get 305 each and
            // `panel4` gets 440, for a total of 1050.
            gbQuoteTo.Width = wholePanel - gb / 2;
            gbDeliverTo.Width = wholePanel - gb / 2;
            panel4.Width = wholePanel + gb;

            // The authorisation and transmission boxes share equally whatever width is left once
            // the quote options box, `groupBox1` and an 18 px margin are taken out.
            int AuthTrans = (pnlBottom.Width - gbQuoteOptions.Width - groupBox1.Width - 18) / 2;
            gbAuthorisation.Width = AuthTrans;
            gbTransmissionHistory.Width = AuthTrans;

        }

        private void frmQuotes_Resize(object sender, EventArgs e)
        {
            resizeControls();
        }
        #endregion

        /// <summary>
        /// Sets up the pieces that do not depend on a loaded record: the XPO connection, the grid
        /// binding and the two address-source lists.
        /// </summary>
        public frmQuotes()
        {
            InitializeComponent();

            // Calls `HideWhereUnused` on the contact details group, passing the representative and
            // occupational therapist labels, textboxes and buttons.
            gbContactDetails.HideWhereUnused(label13, txtRepresentative, btnLookupRep, btnClearRep, label11, txtOccupationalTherapist, btnLookupOT, btnClearOT);

            this.Tag = "ralvimexQuotes";

            session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            // Binds the grid to `dt` while the table still has no columns. The columns are added
            // later, in `frmQuotes_Load`.
            gridControl1.DataSource = dt;

            dtInvoiceToTypes.Columns.Add("Text");
            dtInvoiceToTypes.Columns.Add("Value");
            // Each row shows the text in the combo and stores the value as `ValueMember`. The
            // selection handlers compare the displayed text, such as "Use Company", not these
            // values.
            dtInvoiceToTypes.Rows.Add("Use Company", "Company");
            dtInvoiceToTypes.Rows.Add("Use Client", "Contact");

            dtDeliveryToTypes.Columns.Add("Text");
            dtDeliveryToTypes.Columns.Add("Value");
            dtDeliveryToTypes.Rows.Add("Use Company", "Company");
            dtDeliveryToTypes.Rows.Add("Use Client", "Contact");
            // Only the delivery list has the typed address choice. Choosing it makes
            // `txtDeliverToAddress` editable in `cmbDeliverTo_SelectedIndexChanged`.
            dtDeliveryToTypes.Rows.Add("Use Typed Address", "Use Typed Address");

            cmbQuoteTo.DataSource = dtInvoiceToTypes;
            cmbQuoteTo.DisplayMember = "Text";
            cmbQuoteTo.ValueMember = "Value";

            cmbDeliverTo.DataSource = dtDeliveryToTypes;
            cmbDeliverTo.DisplayMember = "Text";
            cmbDeliverTo.ValueMember = "Value";
        }

        private void frmQuotes_Load(object sender, EventArgs e)
        {
            dgvTransmissions.AutoGenerateColumns = false; //Needs to be set to false in order to load detail tables in to suitbale datagrid

            // Sets the same tag the constructor already set.
            this.Tag = "ralvimexQuotes";

            // Applies the shared character casing setting to `repositoryItemTextEdit1`.
            CommonCode.Common.setCharactorCasing(repositoryItemTextEdit1);

            // Colours the status legend labels from the seven colours held on `frmShell`.
            // `lblNotStarted` is not coloured here.
            lblStarted.BackColor = frmShell.color1;
            lblMasterRouting.BackColor = frmShell.color2;
            lblComplete.BackColor = frmShell.color3;
            lblConvertedToSO.BackColor = frmShell.color4;
            lblUnsuccessful.BackColor = frmShell.color5;
            lblDTQ.BackColor = frmShell.color6;
            lblOnHold.BackColor = frmShell.color7;

            #region DataTable definition

            // The column names match the `GridColumn` field names declared below, such as
            // `itemsQty` and `itemsFER`.
            dt.Columns.Add("itemsItemID", typeof(int));
            dt.Columns.Add("itemsItemNo", typeof(int));
            dt.Columns.Add("itemsProductCode", typeof(string));
            dt.Columns.Add("itemsDescription", typeof(string));
            dt.Columns.Add("itemsIssueLevel", typeof(string));
            dt.Columns.Add("itemsQty", typeof(double));
            dt.Columns.Add("itemsManQty", typeof(double));
            dt.Columns.Add("itemsUOM", typeof(string));
            dt.Columns.Add("itemsUnitPrice", typeof(double));
            dt.Columns.Add("itemsNetValue", typeof(double));
            dt.Columns.Add("itemsBasePrice", typeof(double));
            dt.Columns.Add("itemsBaseOrigin", typeof(double));
            dt.Columns.Add("itemsDiscount", typeof(double));
            dt.Columns.Add("itemsVATAmount", typeof(double));
            dt.Columns.Add("itemsVATCode", typeof(int));
            dt.Columns.Add("itemsGrossValue", typeof(double));
            dt.Columns.Add("itemsInternalNotes", typeof(string));
            dt.Columns.Add("itemsExternalNotes", typeof(string));
            dt.Columns.Add("itemsSectionHeader", typeof(string));
            dt.Columns.Add("itemsQANotes", typeof(string));
            dt.Columns.Add("itemsExternalReference", typeof(string));
            dt.Columns.Add("itemsFreeIssueMaterial", typeof(bool));
            dt.Columns.Add("itemsHide", typeof(bool));
            dt.Columns.Add("itemsNominalID", typeof(string));
            dt.Columns.Add("itemsNominalDescription", typeof(string));
            dt.Columns.Add("Status", typeof(string));
            dt.Columns.Add("itemsFiles", typeof(string));
            dt.Columns.Add("Selected", typeof(bool));
            dt.Columns.Add("BQE", typeof(bool));
            dt.Columns.Add("itemsCC", typeof(bool));
            dt.Columns.Add("itemsCCMP", typeof(bool));
            dt.Columns.Add("itemsCCM", typeof(bool));
            dt.Columns.Add("itemsCA", typeof(bool));
            dt.Columns.Add("itemsT", typeof(bool));
            dt.Columns.Add("itemsFAIR", typeof(bool));
            dt.Columns.Add("SO_IDs", typeof(string));
            dt.Columns.Add("itemsPDB", typeof(bool));
            dt.Columns.Add("itemsFER", typeof(string));

            // New rows pick up these defaults. `itemsManQty`, `itemsCC`, `itemsCCMP`, `itemsCCM`,
            // `itemsCA`, `itemsT` and `itemsFAIR` get no default, so those cells start as
            // `DBNull`. The integer 0 given to the double columns is converted to 0.0.
            dt.Columns["itemsItemID"].DefaultValue = 0;
            dt.Columns["itemsItemNo"].DefaultValue = 0;
            dt.Columns["itemsProductCode"].DefaultValue = "";
            dt.Columns["itemsDescription"].DefaultValue = "";
            dt.Columns["itemsIssueLevel"].DefaultValue = "";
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
            dt.Columns["itemsSectionHeader"].DefaultValue = "";
            dt.Columns["itemsQANotes"].DefaultValue = "";
            dt.Columns["itemsExternalReference"].DefaultValue = "";
            dt.Columns["itemsFreeIssueMaterial"].DefaultValue = false;
            dt.Columns["itemsHide"].DefaultValue = false;
            dt.Columns["itemsNominalID"].DefaultValue = "";
            dt.Columns["itemsNominalDescription"].DefaultValue = "";
            dt.Columns["Status"].DefaultValue = "";
            dt.Columns["itemsFiles"].DefaultValue = "";
            dt.Columns["Selected"].DefaultValue = false;
            dt.Columns["BQE"].DefaultValue = false;
            dt.Columns["itemsPDB"].DefaultValue = false;
            // `SO_IDs` starts as the text "View" and not as an ID list.
            dt.Columns["SO_IDs"].DefaultValue = "View";
            dt.Columns["itemsFER"].DefaultValue = "";

            // Dates in the authorisation and transmission tables are stored as strings, so they
            // sort and display as text, not as `DateTime` values.
            dtAuths.Columns.Add("authID", typeof(int));
            dtAuths.Columns.Add("authUser", typeof(string));
            dtAuths.Columns.Add("authDate", typeof(string));
            dtAuths.Columns.Add("authAction", typeof(string));
            dtAuths.Columns.Add("authNotes", typeof(string));

            dtTrans.Columns.Add("ID", typeof(int));
            dtTrans.Columns.Add("transUser", typeof(string));
            dtTrans.Columns.Add("transDate", typeof(string));
            dtTrans.Columns.Add("transType", typeof(string));
            dtTrans.Columns.Add("transNotes", typeof(string));

            // contactID holds the int contact IDs that SelectedValue is set to.
            dtContacts.Columns.Add("contactID", typeof(int));
            // A column added without a type becomes a string column.
            dtContacts.Columns.Add("contactName");

            // The delivery combo gets its own table with the same two columns, so the quote-to and
            // delivery contact lists can hold different rows.
            dtDeliveryContacts.Columns.Add("contactID", typeof(int));
            dtDeliveryContacts.Columns.Add("contactName");
            #endregion
            #region currencyTypes
            // Loads only the currencies flagged `Commonly_Used = 1`. The collection is created
            // without a session, so it uses XPO's default session, not the form's `session` field.
            XPCollection<tblCurrencyTypes> cc = new XPCollection<tblCurrencyTypes>();
            cc.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("Commonly_Used = 1");
            cc.Load();
            cmbCurrency.DataSource = cc;
            // The ISO abbreviation is both the shown text and the value, so
            // `cmbCurrency.SelectedValue` is the abbreviation string.
            cmbCurrency.DisplayMember = "ISO_Abrv";
            cmbCurrency.ValueMember = "ISO_Abrv";
            #endregion
            btnSearch.Select(); //As window opens, ensure focus is a a control which triggers nothing.

            // Sizes the panels once as the form opens, without waiting for a resize event.
            resizeControls();

            // Restores `gridView1`'s saved layout, found by the view's name and the form's name.
            Common_Code.DataGridViewFunctions.loadGridViewLayout(this.gridView1.Name, this.Name, gridView1, false, overideLayoutLoading);

            if (recordToLoad == 0)
            {
                //load the record selected in the search window.
                if (searchQuotes == null || searchQuotes.IsDisposed)
                {
                    // Replaces the search window when it was never made or has been disposed. The
                    // `false` argument is passed straight to its constructor.
                    searchQuotes = new frmSearchRalvimexQuotes(false);
                }
                // Loads a quote only when the search window holds a non-empty ID that differs from
                // the quote number already shown. An unchanged selection therefore does not reload
                // the same record.
                if (searchQuotes.quote_ID != txtQuoteNo.Text && searchQuotes.quote_ID != "" && searchQuotes.quote_ID != null)
                {
                    loadRecord(searchQuotes.quote_ID);
                }
            }
            else
            {
                // `loadRecord` takes the ID as a string, so the numeric ID is converted here.
                loadRecord(recordToLoad.ToString());
            }


        }


        /// <summary>
        /// Returns every header, contact, address, note and history control to its empty state. It
        /// also clears the line items and enables the grid.
        /// </summary>
        private void resetFormControls()
        {
            txtQuoteNo.Text = "";
            dtpDate.Value = DateTime.Now;
            txtReference.Text = "";
            // The return-by date defaults to midnight three days from today.
            dtpReturnByDate.Value = DateTime.Now.Date.AddDays(3);

            txtCreatedBy.Text = "";
            // Textbox `Tag`s hold record IDs for the selected people and organisation. When a
            // `Tag` is cleared to null, a later `Convert.ToInt32(Tag)` in the combo handlers
            // yields 0.
            txtCreatedBy.Tag = null;

            txtModifiedBy.Text = "";
            txtModifiedBy.Tag = null;

            txtCreatedOn.Text = "";
            txtModifiedOn.Text = "";

            cbrCoCRequiredOMAP.Checked = false;
            cbrCofARequired.Checked = false;
            cbrCofCRequired.Checked = false;
            cbrExternalRefRequired.Checked = false;
            cbrFairRequired.Checked = false;
            cbrTestingReq.Checked = false;
            txtSpecialRequirements.Text = "";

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

            cmbQuoteTo.Text = "";
            txtQuoteToAddress.Text = "";
            txtQuoteToAddress.Tag = null;
            txtQuoteToEmail.Text = "";
            txtQuoteToTelephone.Text = "";
            txtDeliveryToEmail.Text = "";
            txtDeliveryToTelephone.Text = "";
            txtQuoteToEmail.Tag = null;
            txtQuoteToTelephone.Tag = null;
            txtDeliveryToEmail.Tag = null;
            txtDeliveryToTelephone.Tag = null;

            cmbDeliverTo.Text = "";
            txtDeliverToAddress.Text = "";
            txtDeliverToAddress.Tag = null;


            txtInternalNotes.Text = "";
            txtExternalNotes.Text = "";

            dt.Rows.Clear();

            // Rebuilds the contact list as a single "None" row with ID 0 and disables the combo,
            // so `SelectedValue` is 0 until contacts are loaded again.
            dtContacts.Rows.Clear();
            DataRow newContactRow = dtContacts.NewRow();
            newContactRow["contactID"] = 0;
            newContactRow["contactName"] = "None";
            dtContacts.Rows.Add(newContactRow);
            cmbQuoteToContact.DataSource = dtContacts;
            cmbQuoteToContact.Update();
            cmbQuoteToContact.Enabled = false;

            // The delivery contact list gets the same single "None" row with ID 0, and its combo
            // is disabled too.
            dtDeliveryContacts.Rows.Clear();
            DataRow newDeliveryContactRow = dtDeliveryContacts.NewRow();
            newDeliveryContactRow["contactID"] = 0;
            newDeliveryContactRow["contactName"] = "None";
            dtDeliveryContacts.Rows.Add(newDeliveryContactRow);
            cmbDeliveryContact.DataSource = dtDeliveryContacts;
            cmbDeliveryContact.Update();
            cmbDeliveryContact.Enabled = false;

            defaultVATCode = 0;
            defaultVATRate = 0.0;

            // Empties the transmission and authorisation histories, then calls `Update` on their
            // grids.
            dtTrans.Rows.Clear();
            dgvTransmissions.Update();
            dtAuths.Rows.Clear();
            dgvAuthorisations.Update();
            // Puts back the button caption and grid state that a loaded quote may have changed.
            // The conversion buttons stay off until something enables them again.
            btnAuthorise.Text = "Authorise";
            gridControl1.Enabled = true;

            btnConvertToProForma.Enabled = false;
            btnConvertToSalesOrder.Enabled = false;
        }


        /// <summary>
        /// Fills the quote-to address, telephone, email and contact combo from the record named by
        /// the chosen source. The ID comes from the matching textbox `Tag`, and a null `Tag` gives
        /// ID 0.
        /// </summary>
        private void cmbQuoteTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbQuoteTo.Text == "Use Company")
            {
                // The company loader takes the email box before the contact combo and ends with a
                // flag. This call passes `false`, while the delivery handler passes `true`.
                loadCompanyAddressIntoTextbox(Convert.ToInt32(txtOrganisation.Tag), txtQuoteToAddress, txtQuoteToTelephone, txtQuoteToEmail, cmbQuoteToContact, false);
            }
            if (cmbQuoteTo.Text == "Use Occupational Therapist")
            {
                // The contact loader takes its arguments in a different order from the company
                // loader: the combo comes before the email box.
                loadContactAddressIntoTextbox(Convert.ToInt32(txtOccupationalTherapist.Tag), txtQuoteToAddress, txtQuoteToTelephone, cmbQuoteToContact, txtQuoteToEmail);
            }
            if (cmbQuoteTo.Text == "Use Client")
            {
                loadContactAddressIntoTextbox(Convert.ToInt32(txtClient.Tag), txtQuoteToAddress, txtQuoteToTelephone, cmbQuoteToContact, txtQuoteToEmail);
            }
        }

        private void cmbDeliverTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Makes the address read-only again first, so that only the typed address branch below
            // leaves it editable after the selection changes.
            txtDeliverToAddress.ReadOnly = true;
            // Enables the filter button only when the combo text is one of the two "Select Other…"
            // entries.
            if (cmbDeliverTo.Text == "Select Other Company (Use button >)" || cmbDeliverTo.Text == "Select Other Contact (Use button >)")
            {
                btnFilterDeliveryAddress.Enabled = true;
            }
            else
            {
                btnFilterDeliveryAddress.Enabled = false;
            }
            if(cmbDeliverTo.Text == "Use Company")
            {
                loadCompanyAddressIntoTextbox(Convert.ToInt32(txtOrganisation.Tag), txtDeliverToAddress, txtDeliveryToTelephone, txtDeliveryToEmail, cmbDeliveryContact, true);
            }

            if(cmbDeliverTo.Text == "Use Typed Address")
            {
                txtDeliverToAddress.ReadOnly = false;
                // The typed address comes from the loaded header. With no header loaded, the
                // textbox keeps whatever text it already had.
                if(currentQuoteHeader != null)
                {
                    txtDeliverToAddress.Text = currentQuoteHeader.Typed_Address;
                }
            }
            if (cmbDeliverTo.Text == "Use Occupational Therapist")
            {
                loadContactAddressIntoTextbox(Convert.ToInt32(txtOccupationalTherapist.Tag), txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact, txtDeliveryToEmail);
            }
            if (cmbDeliverTo.Text == "Use Client")
            {
                loadContactAddressIntoTextbox(Convert.ToInt32(txtClient.Tag), txtDeliverToAddress, txtDeliveryToTelephone, cmbDeliveryContact, txtDeliveryToEmail);
            }
        }

        #region Controls

        /// <summary>
        /// Control fields used by the handlers above. `gridControl1`/`gridView1` show `dt`, while
        /// `dgvTransmissions` and `dgvAuthorisations` are the history grids cleared in
        /// `resetFormControls`.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox gbQuoteDetails;
        private GroupBox gbContactDetails;
        private GroupBox gbQuoteLineItemDetails;
        private GroupBox gbQuoteOptions;
        private Label label8;
        private TextBox txtQuoteNo;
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
        private Button btnFilterDeliveryAddress;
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
        private GroupBox gbQuoteTo;
        private Panel panel8;
        private TextBox txtQuoteToAddress;
        private Panel panel9;
        private Panel panel10;
        private TextBox txtQuoteToEmail;
        private Button btnEmailQuoteEmail;
        private Panel panel11;
        private TextBox txtQuoteToTelephone;
        private Button btnDialQuoteNumber;
        private Panel panel12;
        private Label label1;
        private Label label2;
        private Panel panel13;
        private ComboBox cmbQuoteTo;
        private Button btnFilterInvoiceAddress;
        private Panel panel15;
        private Panel panel17;
        private Panel panel16;
        private Panel panel18;
        private Panel panel19;
        private Button btnConvertToProForma;
        private Button btnConvertToSalesOrder;
        private GroupBox groupBox3;
        private Button btnSearch;
        private Panel panel21;
        private Panel panel23;
        private Panel pnlToBoxes;
        private DateTimePicker dtpDate;
        private Panel pnlBottom;
        private Panel panel26;
        private GroupBox gbTransmissionHistory;
        private DataGridView dgvTransmissions;
        private Panel panel25;
        private GroupBox gbAuthorisation;
        private DataGridView dgvAuthorisations;
        private Panel panel24;
        private Button btnAuthorise;
        private TextBox txtReference;
        private Label label22;
        private Button btnClearInternal;
        private Button btnClearRep;
        private Button tbnClearClient;
        private Button btnClearOT;
        private Button tbnClearOrg;
        private Panel panel27;
        private Panel panel29;
        /// <summary>
        /// `cmbDeliveryContact` and `cmbQuoteToContact` are bound to `dtDeliveryContacts` and
        /// `dtContacts` by `resetFormControls`, which leaves both disabled.
        /// </summary>
        private ComboBox cmbDeliveryContact;
        private Panel panel28;
        private ComboBox cmbQuoteToContact;
        private Label label25;
        private Label label24;
        private Button btnDDQuoteToContact;
        private Button btnDDDeliverToContact;
        private Button btnDDDeliverTo;
        private Button btnDDQuoteTo;
        private ToolTip toolTip1;
        private DateTimePicker dtpReturnByDate;
        private Label label3;
        private ComboBox cmbCurrency;
        private Label label6;
        private Button btnBatchQtys;
        private Button btnAttachments;
        private ContextMenuStrip cmsDGVLineItems;
        private Label label15;
        private TextBox txtConversionRate;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem showProductSalesHistoryToolStripMenuItem;
        private Button btnEstimateProjectSFL;
        private Button btnImport;
        private GroupBox groupBox1;
        private Label lblOnHold;
        private Label lblDTQ;
        private Label lblUnsuccessful;
        private Label lblMasterRouting;
        private Label lblStarted;
        private Label lblNotStarted;
        private Label lblComplete;
        private Panel panel4;
        private GroupBox gbCreationDetails;
        private Label label19;
        private Panel pnlCreatedBy;
        private Label label16;
        private GroupBox gbNotes;
        private SplitContainer splitContainer1;
        private TextBox txtInternalNotes;
        private Label label17;
        private TextBox txtExternalNotes;
        private Label label21;
        private Panel panel14;
        private TextBox txtModifiedOn;
        private TextBox txtModifiedBy;
        private Panel panel20;
        private TextBox txtCreatedOn;
        private TextBox txtCreatedBy;
        private Button btnDeslectAll;
        private Button btnSelectAll;
        private Label lblConvertedToSO;
        private Button btnLinkedEvents;
        private Button btnhideshowPnlBottom;
        private Button btnCopyLineItems;
        private ToolStripMenuItem gotoProductToolStripMenuItem;
        private PictureBox pbOnStop;
        private PictureBox pbCeased;
        private PictureBox pbNotApproved;
        private PictureBox pbCreditLimit;
        /// <summary>
        /// The grid view's columns share their names with the `dt` columns defined in
        /// `frmQuotes_Load`.
        /// </summary>
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn Selected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridColumn itemsItemNo;
        private GridColumn itemsProductCode;
        private GridColumn itemsIssueLevel;
        private GridColumn itemsFiles;
        private GridColumn itemsDescription;
        private GridColumn itemsQty;
        private GridColumn itemsUOM;
        private GridColumn itemsBaseOrigin;
        private GridColumn itemsBasePrice;
        private GridColumn itemsDiscount;
        private GridColumn itemsUnitPrice;
        private GridColumn itemsNetValue;
        private GridColumn itemsVATCode;
        private GridColumn itemsVATAmount;
        private GridColumn itemsGrossValue;
        private GridColumn itemsExternalReference;
        private GridColumn itemsFreeIssueMaterial;
        private GridColumn itemsHide;
        private GridColumn itemsNominalID;
        private GridColumn itemsNominalDescription;
        private GridColumn itemsInternalNotes;
        private GridColumn itemsExternalNotes;
        private GridColumn itemsSectionHeader;
        private GridColumn itemsQANotes;
        private GridColumn itemsItemID;
        private GridColumn Status;
        private Panel panel22;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private TextBox txtTotalTotal;
        private TextBox txtVATTotal;
        private TextBox txtNetTotal;
        private Button btnGotoPO;
        /// <summary>
        /// Column for the `SO_IDs` field, whose new-row default is the text "View".
        /// </summary>
        private GridColumn SO_IDs;
        private GroupBox groupBox13;
        private CheckBox cbrFairRequired;
        private CheckBox cbrTestingReq;
        private CheckBox cbrCofARequired;
        private CheckBox cbrCoCRequiredOMAP;
        private CheckBox cbrCofCRequired;
        private CheckBox cbrExternalRefRequired;
        private GridColumn itemsCC;
        private GridColumn itemsCCMP;
        private GridColumn itemsCA;
        private GridColumn itemsT;
        private Label label26;
        private TextBox txtSpecialRequirements;
        private GridColumn itemsCCM;
        private CheckBox cbrCofCRequiredMat;
        private GridColumn itemsFAIR;
        /// <summary>
        /// Hand-defined columns for `dgvTransmissions`, which has `AutoGenerateColumns` turned off
        /// in `frmQuotes_Load`.
        /// </summary>
        private DataGridViewTextBoxColumn TransID;
        private DataGridViewTextBoxColumn transUser;
        private DataGridViewTextBoxColumn transType;
        private DataGridViewTextBoxColumn transDate;
        private DataGridViewTextBoxColumn transNotes;
        /// <summary>
        /// Hand-defined columns for the authorisation history grid, `dgvAuthorisations`.
        /// </summary>
        private DataGridViewTextBoxColumn Authorisation_ID;
        private DataGridViewTextBoxColumn authUser;
        private DataGridViewTextBoxColumn authAction;
        private DataGridViewTextBoxColumn authDate;
        private DataGridViewTextBoxColumn authNotes;
        private Button btnCopyContactToDelivery;
        private ToolStripMenuItem resetGridStylesToolStripMenuItem;
        private GridColumn itemsPDB;
        private ToolStripMenuItem addProductToDBToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private Button btnEmailAttachments;
        private Label lblLoadingRecord;
        private ToolStripMenuItem markSelectedLinesAsRejectedToolStripMenuItem;
        private ToolStripMenuItem markSelectionDTQToolStripMenuItem;
        private Panel panel30;
        private Label label9;
        private TextBox textBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private Label lblBuildingRouting;
        private Button button1;
        private Button btnShowNotQuotedEstimated;
        private Button btnBOMReport;
        /// <summary>
        /// Grid column for the `itemsFER` string field. It defaults to an empty string in `dt`.
        /// </summary>
        private GridColumn itemsFER;

        #endregion
    }
}
