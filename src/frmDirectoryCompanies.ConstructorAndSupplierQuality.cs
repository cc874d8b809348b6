/*
 * Sets up the company directory window: its in-memory tables, its lookup combo boxes, and two
 * supplier ISO/quality sections built in code rather than in the designer. One section holds what
 * a supplier must provide for all work. The other, the flow-down section, holds what it must
 * provide for work for one customer. Every tick box and note in both sections feeds
 * SupplierQualityChanged, which sets changesMade and rewrites the summary labels.
 * LoadSupplierQuality finds the flow-down customer before it matches stored rows by
 * For_Company_ID, SaveSupplierQuality writes the rows back through companySession once the company
 * has an ID, and ClearSupplierQuality blanks both sections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.frmDirectory;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using static NORNEREN.frmShell;

namespace NORNEREN
{
    public partial class frmDirectoryCompanies : Form
    {
        /// <summary>
        /// Defaults to "All" and is replaced only by a non-null constructor argument. It becomes
        /// part of the window title.
        /// </summary>
        private string searchType = "All";
        DataTable dtComms = new DataTable();
        DataTable dtContactComms = new DataTable();
        DataTable dtIndustries = new DataTable();
        DataTable dtCustomFields = new DataTable();
        DataTable companySalesCategories = new DataTable();
        DataTable dtContacts = new DataTable();
        /// <summary>
        /// The XPO session used to read and save the quality rows and to look up flow-down
        /// candidates. The constructor copies its connection string from the XPO default, and rows
        /// loaded through it are saved back through it.
        /// </summary>
        DevExpress.Xpo.Session companySession = new DevExpress.Xpo.Session();

        private readonly DataTable dtContactMethods = new DataTable();
        private readonly List<int> removedMethodIds = new List<int>();

        public frmDirectoryCompanies(string searchTypeIn)
        {
            InitializeComponent();
            // Runs straight after InitializeComponent because it adds group boxes to
            // tpGEN_ISO_Supplier, which must already exist.
            BuildSupplierQualitySections();
            companySession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            if (searchTypeIn != null)
                searchType = searchTypeIn;

            dgvCommunications.Tag = "";
            dgvQuotes.Tag = "";
            dgvProFormas.Tag = "";
            dgvSalesOrders.Tag = "";
            dgvSalesInvoices.Tag = "";
            dgvPurchaseOrders.Tag = "";
            // With AutoGenerateColumns off, each grid shows only its designer-defined columns
            // instead of one column for every DataTable column.
            dgvCommunications.AutoGenerateColumns = false;
            dgvContactCommunications.AutoGenerateColumns = false;
            dgvCustomFields.AutoGenerateColumns = false;
            dgvSalesCategories.AutoGenerateColumns = false;
            dgvQuotes.AutoGenerateColumns = false;
            dgvSalesOrders.AutoGenerateColumns = false;
            dgvProFormas.AutoGenerateColumns = false;
            dgvSalesInvoices.AutoGenerateColumns = false;
            dgvSalesCategories.DataSource = companySalesCategories;

            // The first eight columns hold the contact's ID and text fields. Every column after
            // them is a boolean, one per flag.
            dtContacts.Columns.Add("Contact_ID", typeof(int));
            dtContacts.Columns.Add("Title", typeof(string));
            dtContacts.Columns.Add("Initials", typeof(string));
            dtContacts.Columns.Add("Fornames", typeof(string));
            dtContacts.Columns.Add("Surname", typeof(string));
            dtContacts.Columns.Add("Position", typeof(string));
            dtContacts.Columns.Add("Category_1", typeof(string));
            dtContacts.Columns.Add("Category_2", typeof(string));

            dtContacts.Columns.Add("Tel", typeof(bool));
            dtContacts.Columns.Add("Mob", typeof(bool));
            dtContacts.Columns.Add("Email", typeof(bool));
            dtContacts.Columns.Add("Notes", typeof(bool));

            dtContacts.Columns.Add("Main", typeof(bool));
            dtContacts.Columns.Add("Accounts", typeof(bool));
            dtContacts.Columns.Add("Usual_Buyer", typeof(bool));
            dtContacts.Columns.Add("Invoice_Contact", typeof(bool));
            dtContacts.Columns.Add("Seller", typeof(bool));
            dtContacts.Columns.Add("Leaver", typeof(bool));
            dtContacts.Columns.Add("Buyer", typeof(bool));
            dtContacts.Columns.Add("Remittance", typeof(bool));
            dtContacts.Columns.Add("Statement", typeof(bool));
            dtContacts.Columns.Add("AdviceNote", typeof(bool));

            // The column layout mirrors dtContactComms except for the types of the related
            // columns: here Related_Company is an int and Related_Contact a string, and
            // dtContactComms has them the other way round.
            dtComms.Columns.Add("Communication_ID", typeof(int));
            dtComms.Columns.Add("Sending_Object_Type", typeof(string));
            dtComms.Columns.Add("Sending_Object_ID", typeof(int));
            dtComms.Columns.Add("Related_Company", typeof(int));
            dtComms.Columns.Add("Related_Contact", typeof(string));
            dtComms.Columns.Add("Communication_Subject", typeof(string));
            dtComms.Columns.Add("Communication_Content", typeof(string));
            dtComms.Columns.Add("Communication_Type", typeof(string));
            dtComms.Columns.Add("Method_Image", typeof(Image));
            dtComms.Columns.Add("Date_Added", typeof(DateTime));
            dtComms.Columns.Add("Communication_Had_Attachment", typeof(bool));
            dtComms.Columns.Add("Communication_By", typeof(string));

            dtContactComms.Columns.Add("Communication_ID", typeof(int));
            dtContactComms.Columns.Add("Sending_Object_Type", typeof(string));
            dtContactComms.Columns.Add("Sending_Object_ID", typeof(int));
            dtContactComms.Columns.Add("Related_Company", typeof(string));
            dtContactComms.Columns.Add("Related_Contact", typeof(int));
            dtContactComms.Columns.Add("Communication_Subject", typeof(string));
            dtContactComms.Columns.Add("Communication_Content", typeof(string));
            dtContactComms.Columns.Add("Communication_Type", typeof(string));
            dtContactComms.Columns.Add("Method_Image", typeof(Image));
            dtContactComms.Columns.Add("Date_Added", typeof(DateTime));
            dtContactComms.Columns.Add("Communication_Had_Attachment", typeof(bool));
            dtContactComms.Columns.Add("Communication_By", typeof(string));

            // Replaces the empty table from the field initializer with the one CreateDataTable
            // builds, so the grid must be bound after this assignment and not before.
            dtCustomFields = NORNEREN.frmDirectory.CompanyCustomFields.CreateDataTable();
            dgvCustomFields.DataSource = dtCustomFields;

            // Each row links one company to one sales category by ID.
            companySalesCategories.Columns.Add("Link_ID", typeof(int));
            companySalesCategories.Columns.Add("Company_ID", typeof(int));
            companySalesCategories.Columns.Add("Category_ID", typeof(int));
            dgvSalesCategories.DataSource = companySalesCategories;

            // The parameterless XPCollection constructor uses the XPO default session, not
            // companySession, so these lookup lists are independent of the quality rows.
            var industries = new XPCollection<tblIndustries>();
            industries.Load();
            cmbIndustry.DataSource = industries;
            cmbIndustry.DisplayMember = "Name";
            cmbIndustry.ValueMember = "Name";

            var regions = new XPCollection<tblRegions>();
            regions.Load();
            cmbRegion.DataSource = regions;
            cmbRegion.DisplayMember = "Region";
            cmbRegion.ValueMember = "Region";

            var types = new XPCollection<tblCompanyTypes>();
            types.Load();
            cmbType.DataSource = types;
            cmbType.DisplayMember = "Type";
            cmbType.ValueMember = "Type";

            var contactMethods = new XPCollection<tblContactMethods>();
            contactMethods.Load();
            cmbContactMethod.DataSource = contactMethods;
            cmbContactMethod.DisplayMember = "Method";
            cmbContactMethod.ValueMember = "Method";

            var vatCodes = new XPCollection<tblVATCodes>();
            vatCodes.Load();
            cmbDefaultVATCode.DataSource = vatCodes;
            cmbDefaultVATCode.DisplayMember = "Description";
            // Unlike the other combos, the VAT code combo shows Description but takes No as its
            // value.
            cmbDefaultVATCode.ValueMember = "No";

            var currencies = new XPCollection<tblCurrencyTypes>();
            // The criteria must be set before Load. It limits the list to currencies flagged
            // Commonly_Used = 1.
            currencies.CriteriaString = "Commonly_Used = 1";
            currencies.Load();
            cmbCurrency.DataSource = currencies;
            cmbCurrency.DisplayMember = "ISO_Abrv";
            cmbCurrency.ValueMember = "ISO_Abrv";

            var categories = new XPCollection<tblSalesCategories>();
            categories.Load();
            cmbSalesCategories.DataSource = categories;
            cmbSalesCategories.DisplayMember = "Category";
            cmbSalesCategories.ValueMember = "Category_ID";

            this.Text = "Directory - " + searchType;
            // The comparison ignores case. "all" gives "Directory - all Companies", while
            // "Suppliers" gives just "Directory - Suppliers".
            if (searchType.ToUpper() == "ALL")
                this.Text = this.Text + " Companies";

            //Load communications in datatable here - This will save us 2 seconds for each new form opened...hopefully....
            Communications.refrshContactsInDatatable("");
            Communications.refrshCommunicationsInDatatable("");
            Communications.refrshEmailsInDatatable("");
            // Filling the lists above raised the combos' change handlers; the user has changed nothing yet.
            changesMade = false;
        }

        private void frmFileCompanies_Load(object sender, EventArgs e)
        {
            // The shell shows its record commands for this Tag when the window is activated, before any record loads.
            this.Tag = "directoryAllCompanies";
            // Hide create document if not permitted.
            if (Common.getUserPermissionValue("comDocumentsToolStripMenuItem", "subMenuItemMap"))
            {
                // The buttons are enabled only when the permission lookup returns true. Otherwise
                // they keep their designer state.
                btnCreateCompanyComDocument.Enabled = true;
                btnCreateContactDocument.Enabled = true;
            }
        }

        /// <summary>
        /// The two quality sections on the supplier tab - what this supplier has to provide
        /// for all work, and what it has to provide for work for Telbenia.
        /// </summary>
        private void BuildSupplierQualitySections()
        {
            // Both sections start with ForCompanyId 0. The flow-down section gets its customer ID
            // only when LoadSupplierQuality runs FindFlowDownCustomer.
            supplierQualityAllWork = BuildQualityBox(
                "ISO/Quality - all work from this supplier", QualityBoxAllWorkLeft, 0);
            supplierQualityFlowDown = BuildQualityBox(
                "ISO/Quality - work for Telbenia", QualityBoxFlowDownLeft, 0);
            // Marks the second box as the flow-down one, so the two sections can be told apart.
            supplierQualityFlowDown.IsFlowDown = true;
            tpGEN_ISO_Supplier.Controls.Add(supplierQualityAllWork.Box);
            tpGEN_ISO_Supplier.Controls.Add(supplierQualityFlowDown.Box);
        }

        /// <summary>
        /// One set of sections - the tick boxes with the notes under them, with a line
        /// under them saying what the section asks for.
        /// </summary>
        private QualityBox BuildQualityBox(string caption, int left, int forCompanyId)
        {
            // Tick boxes sit 22 px apart from y 22 to 176. Each note block takes a 16 px label
            // plus a 52 px text box, and the blocks are 74 px apart (204 and 278). The summary
            // label follows at 354, inside the fixed QualityBoxHeight.
            QualityBox _box = new QualityBox();
            _box.ForCompanyId = forCompanyId;
            _box.Box = new GroupBox
            {
                Text = caption,
                ForeColor = Color.Blue,
                Location = new Point(left, 6),
                Size = new Size(QualityBoxWidth, QualityBoxHeight),
                TabStop = false
            };

            _box.CertificateOfConformity = AddTick(_box.Box, "CC (With Despatch Documents)", 22);
            _box.CertificateOfAnalysisMaterial = AddTick(_box.Box, "CA (Material)", 44);
            _box.MaterialTestCertificate = AddTick(_box.Box, "MTC (Material Test Cert.)", 66);
            _box.CertificateOfConformityMaterial = AddTick(_box.Box, "CC-M (Material)", 88);
            _box.CertificateOfConformityMachiningAndProcessing = AddTick(_box.Box, "CC-MP (Machining + Proc.)", 110);
            _box.FirstArticleInspectionReport = AddTick(_box.Box, "FAIR", 132);
            _box.Testing = AddTick(_box.Box, "Testing", 154);
            _box.ExternalReference = AddTick(_box.Box, "External Reference", 176);

            _box.SpecialRequirements = AddNote(_box.Box, "Special Requirements", 204);
            _box.OtherRequirements = AddNote(_box.Box, "Other Requirements", 278);

            _box.Summary = new Label
            {
                Location = new Point(12, 354),
                Size = new Size(266, 72),
                ForeColor = Color.DimGray,
                Text = ""
            };
            _box.Box.Controls.Add(_box.Summary);
            return _box;
        }

        /// <summary>
        /// Creates a tick box at the given top position in the group, wires it to
        /// SupplierQualityChanged and returns it for the QualityBox to hold.
        /// </summary>
        private CheckBox AddTick(GroupBox box, string caption, int top)
        {
            CheckBox _tick = new CheckBox
            {
                Text = caption,
                ForeColor = Color.Black,
                Location = new Point(12, top),
                Size = new Size(266, 20)
            };
            // This fires for changes made in code too, so every Checked assignment in Show and
            // Blank also sets changesMade and refreshes the summaries.
            _tick.CheckedChanged += SupplierQualityChanged;
            box.Controls.Add(_tick);
            return _tick;
        }

        /// <summary>
        /// Adds a caption label and, 16 px below it, a scrolling multiline text box. Only the text
        /// box is returned, because only its Text is read and written later.
        /// </summary>
        private TextBox AddNote(GroupBox box, string caption, int top)
        {
            Label _label = new Label
            {
                Text = caption,
                ForeColor = Color.Black,
                Location = new Point(12, top),
                Size = new Size(266, 15)
            };
            TextBox _note = new TextBox
            {
                Multiline = true,
                ScrollBars = ScrollBars.Vertical,
                ForeColor = Color.Black,
                Location = new Point(12, top + 16),
                Size = new Size(266, 52)
            };
            // As with the tick boxes, assigning Text from Show or Blank raises this handler.
            _note.TextChanged += SupplierQualityChanged;
            box.Controls.Add(_label);
            box.Controls.Add(_note);
            return _note;
        }

        /// <summary>Any change marks the company as changed and refreshes the summaries.</summary>
        private void SupplierQualityChanged(object sender, EventArgs e)
        {
            // changesMade is the form-wide dirty flag, which the constructor resets after the
            // combo fills.
            changesMade = true;
            ShowSupplierQualitySummaries();
        }

        /// <summary>
        /// What each set of sections asks for, and how the flow down one differs from
        /// the all-work one.
        /// </summary>
        private void ShowSupplierQualitySummaries()
        {
            // Returns early when the sections have not been built, as when a handler fires during
            // construction.
            if (supplierQualityAllWork == null) return;
            Common_Code.SupplierQuality.Requirements _allWork = Read(supplierQualityAllWork);
            supplierQualityAllWork.Summary.Text = Common_Code.SupplierQuality.Describe(_allWork);
            // The flow-down summary is rewritten only when that section applies, and it is worded
            // against the all-work requirements through HowItDiffers. When the section does not
            // apply, its label keeps its earlier text, but the box itself is hidden by
            // LoadSupplierQuality.
            if (supplierQualityFlowDown != null && supplierQualityFlowDown.Applies)
                supplierQualityFlowDown.Summary.Text = Common_Code.SupplierQuality
                    .HowItDiffers(_allWork, Read(supplierQualityFlowDown));
        }

        /// <summary>
        /// Fill both sets of sections for a supplier. The flow down customer is found
        /// first, so its row can be told apart from the all-work row.
        /// </summary>
        private void LoadSupplierQuality(int companyId)
        {
            try
            {
                if (supplierQualityAllWork == null) return;
                // The customer must be known before the rows are scanned, since flow-down rows are
                // matched against this ID.
                supplierQualityFlowDown.ForCompanyId = FindFlowDownCustomer();
                supplierQualityFlowDown.Box.Visible = supplierQualityFlowDown.Applies;
                // Clearing both rows first stops a previous company's rows from carrying over when
                // this company has none.
                supplierQualityAllWork.Row = null;
                supplierQualityFlowDown.Row = null;
                foreach (tblSupplierQualityRequirements _q in new XPCollection<tblSupplierQualityRequirements>(
                    companySession,
                    new BinaryOperator("Company_ID", companyId)))
                {
                    // A row with For_Company_ID 0 is the all-work row. A row for the current
                    // flow-down customer fills that section, and rows for any other customer are
                    // ignored. If several rows match, the last one read wins.
                    if (_q.For_Company_ID == 0) supplierQualityAllWork.Row = _q;
                    else if (_q.For_Company_ID == supplierQualityFlowDown.ForCompanyId) supplierQualityFlowDown.Row = _q;
                }
                // Show blanks a section that found no row, so the controls always reflect this
                // company alone.
                Show(supplierQualityAllWork);
                Show(supplierQualityFlowDown);
                ShowSupplierQualitySummaries();
            }
            catch (Exception _ex)
            {
                // A read failure is only passed to the relaunch notes, and the sections keep
                // whatever state they had reached.
                UpdateRelaunchNote("The supplier ISO/Quality sections could not be read for company "
                    + companyId + ": " + _ex.Message);
            }
        }

        /// <summary>
        /// Update/create both sets under the company, right after it is saved - a new row
        /// only where something is asked for.
        /// </summary>
        private void SaveSupplierQuality(int companyId)
        {
            try
            {
                // A companyId of 0 or less means the company has no saved ID yet, so nothing is
                // stored.
                if (supplierQualityAllWork == null || companyId <= 0) return;
                Store(supplierQualityAllWork, companyId);
                // The flow-down section is written only when it applies, so no row is created for
                // it while it is hidden.
                if (supplierQualityFlowDown.Applies) Store(supplierQualityFlowDown, companyId);
            }
            catch (Exception _ex)
            {
                // The company row is already saved at this point, so only the quality rows are
                // reported as lost.
                MessageBox.Show("The company was saved, but its supplier ISO/Quality sections were not:"
                    + Environment.NewLine + Environment.NewLine + _ex.Message,
                    "Supplier ISO/Quality");
            }
        }

        private void Store(QualityBox box, int companyId)
        {
            // Reads the controls, then either updates the box's existing row or creates one under
            // companyId, and saves it at once.
            Common_Code.SupplierQuality.Requirements _r = Read(box);
            if (box.Row == null)
            {
                // No row is created when nothing is ticked or written. An existing row is still
                // updated even if every requirement has been cleared.
                if (Common_Code.SupplierQuality.NothingAsked(_r)) return;
                // The new row is created in companySession and keyed by ForCompanyId: 0 for the
                // all-work section, or the customer's ID for the flow-down section. It is kept on
                // box.Row, so a second save updates it rather than adding another.
                box.Row = new tblSupplierQualityRequirements(companySession)
                {
                    Company_ID = companyId,
                    For_Company_ID = box.ForCompanyId,
                    Created_On = DateTime.Now,
                    Created_By = UserId()
                };
            }
            else
            {
                // Only the modified stamps change on an update. The created stamps stay as first
                // written.
                box.Row.Modified_On = DateTime.Now;
                box.Row.Modified_By = UserId();
            }
            box.Row.C_of_C_Required = _r.CertificateOfConformity;
            box.Row.C_of_A_Reqd_Mat = _r.CertificateOfAnalysisMaterial;
            box.Row.MTC_Required = _r.MaterialTestCertificate;
            box.Row.C_of_C_Reqd_Mat = _r.CertificateOfConformityMaterial;
            box.Row.C_of_C_Reqd_Mach_Proc = _r.CertificateOfConformityMachiningAndProcessing;
            box.Row.FAIR_Reqd = _r.FirstArticleInspectionReport;
            box.Row.Testing_Required = _r.Testing;
            box.Row.External_Ref_Required = _r.ExternalReference;
            box.Row.Special_Requirements = _r.SpecialRequirements;
            box.Row.Other_Requirements = _r.OtherRequirements;
            // Saving through the session writes the row immediately, apart from any save of the
            // company itself.
            companySession.Save(box.Row);
        }

        /// <summary>
        /// The shell's user as a number, or null when it is not one.
        /// </summary>
        private static int? UserId()
        {
            // Convert.ToInt32 throws on a value that is not a number, which becomes null. For
            // example, "42" gives 42 and "abc" gives null, so Created_By or Modified_By is left
            // empty.
            try { return Convert.ToInt32(User_ID); }
            catch { return null; }
        }

        /// <summary>
        /// Passes a line to the update/relaunch notes, ignoring any failure to do so.
        /// </summary>
        private static void UpdateRelaunchNote(string line)
        {
            // Any exception is swallowed, so a failed note never interrupts loading.
            try { Common_Code.UpdateRelaunch.Note(line); }
            catch { }
        }

        /// <summary>
        /// Put a blank form back.
        /// </summary>
        private void ClearSupplierQuality()
        {
            // Does nothing until the sections exist. After blanking, the summaries are redrawn so
            // the labels match the empty controls.
            if (supplierQualityAllWork == null) return;
            Blank(supplierQualityAllWork);
            Blank(supplierQualityFlowDown);
            ShowSupplierQualitySummaries();
        }

        private void Blank(QualityBox box)
        {
            // Dropping the row means the next Store creates a new row instead of overwriting the
            // one from the previous company.
            box.Row = null;
            box.CertificateOfConformity.Checked = false;
            box.CertificateOfAnalysisMaterial.Checked = false;
            box.MaterialTestCertificate.Checked = false;
            box.CertificateOfConformityMaterial.Checked = false;
            box.CertificateOfConformityMachiningAndProcessing.Checked = false;
            box.FirstArticleInspectionReport.Checked = false;
            box.Testing.Checked = false;
            box.ExternalReference.Checked = false;
            box.SpecialRequirements.Text = "";
            box.OtherRequirements.Text = "";
        }

        private void Show(QualityBox box)
        {
            // With no stored row, the section shows as blank rather than keeping old values.
            if (box.Row == null) { Blank(box); return; }
            box.CertificateOfConformity.Checked = box.Row.C_of_C_Required;
            box.CertificateOfAnalysisMaterial.Checked = box.Row.C_of_A_Reqd_Mat;
            box.MaterialTestCertificate.Checked = box.Row.MTC_Required;
            box.CertificateOfConformityMaterial.Checked = box.Row.C_of_C_Reqd_Mat;
            box.CertificateOfConformityMachiningAndProcessing.Checked = box.Row.C_of_C_Reqd_Mach_Proc;
            box.FirstArticleInspectionReport.Checked = box.Row.FAIR_Reqd;
            box.Testing.Checked = box.Row.Testing_Required;
            box.ExternalReference.Checked = box.Row.External_Ref_Required;
            // Null notes from the database are shown as empty text.
            box.SpecialRequirements.Text = box.Row.Special_Requirements ?? "";
            box.OtherRequirements.Text = box.Row.Other_Requirements ?? "";
        }

        /// <summary>
        /// Takes a snapshot of the section's controls as a Requirements value. Store, the summaries
        /// and the difference check all work from this snapshot rather than the controls.
        /// </summary>
        private static Common_Code.SupplierQuality.Requirements Read(QualityBox box)
        {
            return new Common_Code.SupplierQuality.Requirements
            {
                CertificateOfConformity = box.CertificateOfConformity.Checked,
                CertificateOfAnalysisMaterial = box.CertificateOfAnalysisMaterial.Checked,
                MaterialTestCertificate = box.MaterialTestCertificate.Checked,
                CertificateOfConformityMaterial = box.CertificateOfConformityMaterial.Checked,
                CertificateOfConformityMachiningAndProcessing = box.CertificateOfConformityMachiningAndProcessing.Checked,
                FirstArticleInspectionReport = box.FirstArticleInspectionReport.Checked,
                Testing = box.Testing.Checked,
                ExternalReference = box.ExternalReference.Checked,
                SpecialRequirements = box.SpecialRequirements.Text,
                OtherRequirements = box.OtherRequirements.Text
            };
        }

        /// <summary>
        /// The customer the flow down section is for - every company whose name contains
        /// Telbenia is offered, and the choice is left to SupplierQuality.ChooseFlowDownCustomer.
        /// Returns 0 when none is found or the lookup fails.
        /// </summary>
        private int FindFlowDownCustomer()
        {
            // Any failure during the lookup or the choice returns 0, the same value as finding no
            // customer.
            try
            {
                List<Common_Code.SupplierQuality.Candidate> _candidates =
                    new List<Common_Code.SupplierQuality.Candidate>();
                // The name is matched with LIKE and % on both sides, so any company with Telbenia
                // anywhere in its name becomes a candidate, customer or not.
                foreach (tblCompanies _c in new XPCollection<tblCompanies>(
                    companySession,
                    new BinaryOperator("Company_Name", "%Telbenia%", BinaryOperatorType.Like)))
                {
                    // Each matching company is passed on with its ID, name and customer flag,
                    // whether or not it is a customer.
                    _candidates.Add(new Common_Code.SupplierQuality.Candidate
                    {
                        CompanyId = _c.Company_ID,
                        Name = _c.Company_Name,
                        IsCustomer = _c.Is_Customer
                    });
                }
                // The list may be empty. Picking among several candidates, and what to return for
                // none, is left to ChooseFlowDownCustomer.
                return Common_Code.SupplierQuality.ChooseFlowDownCustomer(_candidates);
            }
            catch { return 0; }
        }
    }
}
