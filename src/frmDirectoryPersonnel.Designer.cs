#pragma warning disable CS8981

namespace NORNEREN;

public partial class frmDirectoryPersonnel : System.Windows.Forms.Form
{
    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.lblName = new System.Windows.Forms.Label();
        this.txtName = new System.Windows.Forms.TextBox();
        this.pnlHeader = new System.Windows.Forms.Panel();
        this.btnAddCommunication = new System.Windows.Forms.Button();
        this.btnCreateDocument = new System.Windows.Forms.Button();
        this.btnSearch = new System.Windows.Forms.Button();
        this.txtLogonName = new System.Windows.Forms.TextBox();
        this.label67 = new System.Windows.Forms.Label();
        this.pnlFooter = new System.Windows.Forms.Panel();
        this.btnAnonymizeFormerEmployee = new System.Windows.Forms.Button();
        this.btnInformationHeld = new System.Windows.Forms.Button();
        this.pnlCreatedBy = new System.Windows.Forms.Panel();
        this.label64 = new System.Windows.Forms.Label();
        this.txtModifiedOn = new System.Windows.Forms.TextBox();
        this.label63 = new System.Windows.Forms.Label();
        this.txtCreatedOn = new System.Windows.Forms.TextBox();
        this.label68 = new System.Windows.Forms.Label();
        this.txtModifiedBy = new System.Windows.Forms.TextBox();
        this.lblCreatedBy = new System.Windows.Forms.Label();
        this.txtCreatedBy = new System.Windows.Forms.TextBox();
        this.pnlBody = new System.Windows.Forms.Panel();
        this.tcPersonnel = new System.Windows.Forms.TabControl();
        this.tpGeneral = new System.Windows.Forms.TabPage();
        this.groupBox7 = new System.Windows.Forms.GroupBox();
        this.gcGroups = new DevExpress.XtraGrid.GridControl();
        this.gvGroups = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.gridColumn68 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumn69 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumn71 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemCheckEdit14 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        this.repositoryItemButtonEdit13 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.repositoryItemTextEdit13 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.btnAddToGroup = new System.Windows.Forms.Button();
        this.btnManageGroups = new System.Windows.Forms.Button();
        this.gbDrivingLicenceDetails = new System.Windows.Forms.GroupBox();
        this.cbCheckedThisYear = new System.Windows.Forms.CheckBox();
        this.btnCheckedThisYear = new System.Windows.Forms.Button();
        this.btnDVLAAttachments = new System.Windows.Forms.Button();
        this.txtStartDate = new DALSATOR.DateTextBox();
        this.label29 = new System.Windows.Forms.Label();
        this.cmbLicenceType = new System.Windows.Forms.ComboBox();
        this.label28 = new System.Windows.Forms.Label();
        this.txtLicenceNo = new System.Windows.Forms.TextBox();
        this.label27 = new System.Windows.Forms.Label();
        this.gbPhotograph = new System.Windows.Forms.GroupBox();
        this.btnDeletePhoto = new System.Windows.Forms.Button();
        this.btnPastePhoto = new System.Windows.Forms.Button();
        this.pbPhotograph = new System.Windows.Forms.PictureBox();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.btnKeyPermissions = new System.Windows.Forms.Button();
        this.cbDriver = new System.Windows.Forms.CheckBox();
        this.btnSetNonProductiveOptions = new System.Windows.Forms.Button();
        this.cbOutWorker = new System.Windows.Forms.CheckBox();
        this.cbGoodsIn = new System.Windows.Forms.CheckBox();
        this.cbQuality = new System.Windows.Forms.CheckBox();
        this.cbProduction = new System.Windows.Forms.CheckBox();
        this.cbSalesRep = new System.Windows.Forms.CheckBox();
        this.cbSending = new System.Windows.Forms.CheckBox();
        this.cbEstimating = new System.Windows.Forms.CheckBox();
        this.cbAdminAccounts = new System.Windows.Forms.CheckBox();
        this.cbInspecting = new System.Windows.Forms.CheckBox();
        this.cbBuying = new System.Windows.Forms.CheckBox();
        this.cbTeamLeader = new System.Windows.Forms.CheckBox();
        this.gbSignatureDetails = new System.Windows.Forms.GroupBox();
        this.btnDeleteSignature = new System.Windows.Forms.Button();
        this.btnPasteSignature = new System.Windows.Forms.Button();
        this.pbFullSignature = new System.Windows.Forms.PictureBox();
        this.label25 = new System.Windows.Forms.Label();
        this.gbAddressDetails = new System.Windows.Forms.GroupBox();
        this.btnDialWork = new System.Windows.Forms.Button();
        this.btnDailMobile = new System.Windows.Forms.Button();
        this.btnDialHome = new System.Windows.Forms.Button();
        this.btnEmailWork = new System.Windows.Forms.Button();
        this.btnEmailPrivate = new System.Windows.Forms.Button();
        this.txtFaxDirect = new System.Windows.Forms.TextBox();
        this.label24 = new System.Windows.Forms.Label();
        this.txtEmailWork = new System.Windows.Forms.TextBox();
        this.label23 = new System.Windows.Forms.Label();
        this.txtEmailPrivate = new System.Windows.Forms.TextBox();
        this.label22 = new System.Windows.Forms.Label();
        this.cmbCountry = new System.Windows.Forms.ComboBox();
        this.label21 = new System.Windows.Forms.Label();
        this.txtTelephoneWork = new System.Windows.Forms.TextBox();
        this.label20 = new System.Windows.Forms.Label();
        this.txtTelephoneMobile = new System.Windows.Forms.TextBox();
        this.label19 = new System.Windows.Forms.Label();
        this.txtTelephoneHome = new System.Windows.Forms.TextBox();
        this.label18 = new System.Windows.Forms.Label();
        this.txtPostcode = new System.Windows.Forms.TextBox();
        this.label17 = new System.Windows.Forms.Label();
        this.txtCounty = new System.Windows.Forms.TextBox();
        this.label16 = new System.Windows.Forms.Label();
        this.txtTownCity = new System.Windows.Forms.TextBox();
        this.label15 = new System.Windows.Forms.Label();
        this.txtAddress3 = new System.Windows.Forms.TextBox();
        this.label14 = new System.Windows.Forms.Label();
        this.txtAddress2 = new System.Windows.Forms.TextBox();
        this.label13 = new System.Windows.Forms.Label();
        this.txtAddress1 = new System.Windows.Forms.TextBox();
        this.label12 = new System.Windows.Forms.Label();
        this.gbGeneralDetails = new System.Windows.Forms.GroupBox();
        this.btnPrintClockCard = new System.Windows.Forms.Button();
        this.txtSageNo = new System.Windows.Forms.TextBox();
        this.label81 = new System.Windows.Forms.Label();
        this.btnGetNextClockNumber = new System.Windows.Forms.Button();
        this.txtLeavingDate = new System.Windows.Forms.MaskedTextBox();
        this.txtStartingDateT = new System.Windows.Forms.MaskedTextBox();
        this.txtStartingDateP = new System.Windows.Forms.MaskedTextBox();
        this.txtDOB = new System.Windows.Forms.MaskedTextBox();
        this.cbExportToOutlook = new System.Windows.Forms.CheckBox();
        this.cbPotentialEmployee = new System.Windows.Forms.CheckBox();
        this.cbLeaver = new System.Windows.Forms.CheckBox();
        this.cbNonPersonnel = new System.Windows.Forms.CheckBox();
        this.label11 = new System.Windows.Forms.Label();
        this.label10 = new System.Windows.Forms.Label();
        this.cmbMaritalStatus = new System.Windows.Forms.ComboBox();
        this.label9 = new System.Windows.Forms.Label();
        this.txtAge = new System.Windows.Forms.TextBox();
        this.label8 = new System.Windows.Forms.Label();
        this.label7 = new System.Windows.Forms.Label();
        this.cmbSex = new System.Windows.Forms.ComboBox();
        this.label6 = new System.Windows.Forms.Label();
        this.txtSurname = new System.Windows.Forms.TextBox();
        this.label5 = new System.Windows.Forms.Label();
        this.txtSalutation = new System.Windows.Forms.TextBox();
        this.label4 = new System.Windows.Forms.Label();
        this.txtForenames = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.txtInitials = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.cmbTitle = new System.Windows.Forms.ComboBox();
        this.label1 = new System.Windows.Forms.Label();
        this.txtClockNo = new System.Windows.Forms.TextBox();
        this.lblClockNo = new System.Windows.Forms.Label();
        this.txtPersonnelNo = new System.Windows.Forms.TextBox();
        this.lblPersonnelNo = new System.Windows.Forms.Label();
        this.tpBank = new System.Windows.Forms.TabPage();
        this.gbBankDetails = new System.Windows.Forms.GroupBox();
        this.txtBankName = new System.Windows.Forms.TextBox();
        this.label34 = new System.Windows.Forms.Label();
        this.txtBankSortCode = new System.Windows.Forms.TextBox();
        this.label30 = new System.Windows.Forms.Label();
        this.txtBankAccountNo = new System.Windows.Forms.TextBox();
        this.label31 = new System.Windows.Forms.Label();
        this.txtBankAccountName = new System.Windows.Forms.TextBox();
        this.label32 = new System.Windows.Forms.Label();
        this.cmbBankCountry = new System.Windows.Forms.ComboBox();
        this.label33 = new System.Windows.Forms.Label();
        this.txtBankTelephone = new System.Windows.Forms.TextBox();
        this.label36 = new System.Windows.Forms.Label();
        this.txtBankPostcode = new System.Windows.Forms.TextBox();
        this.label37 = new System.Windows.Forms.Label();
        this.txtBankCounty = new System.Windows.Forms.TextBox();
        this.label38 = new System.Windows.Forms.Label();
        this.txtBankTown = new System.Windows.Forms.TextBox();
        this.label39 = new System.Windows.Forms.Label();
        this.txtBankAddress3 = new System.Windows.Forms.TextBox();
        this.label40 = new System.Windows.Forms.Label();
        this.txtBankAddress2 = new System.Windows.Forms.TextBox();
        this.label41 = new System.Windows.Forms.Label();
        this.txtBankAddress1 = new System.Windows.Forms.TextBox();
        this.label42 = new System.Windows.Forms.Label();
        this.tpPayroll = new System.Windows.Forms.TabPage();
        this.groupBox4 = new System.Windows.Forms.GroupBox();
        this.btnAddHolidayRow = new System.Windows.Forms.Button();
        this.dgvHolidayInformation = new NORNEREN.Common_Code.BoundDataGridView();
        this.Holiday_Detail_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Holiday_Year = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Holiday_Brought_Forward = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Holiday_Annual_Entitlement = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Holiday_Adjustment = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Taken_Booked = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Carried_Forward = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Holiday_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.gbPayHistory = new System.Windows.Forms.GroupBox();
        this.btnAddPayHistoryRow = new System.Windows.Forms.Button();
        this.dgvPayHistory = new System.Windows.Forms.DataGridView();
        this.Detail_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Personnel_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.From_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Until_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Per = new System.Windows.Forms.DataGridViewComboBoxColumn();
        this.Contracted_Hrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.PayrollFrequency = new System.Windows.Forms.DataGridViewComboBoxColumn();
        this.Annual_Salary_Calc = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.OT1M = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.OT2M = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Job_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Department = new System.Windows.Forms.DataGridViewComboBoxColumn();
        this.Reason_For_Change = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.UpdateRate = new System.Windows.Forms.DataGridViewButtonColumn();
        this.gbPayrollDetails = new System.Windows.Forms.GroupBox();
        this.cbUseUsualWorkCentre = new System.Windows.Forms.CheckBox();
        this.btnCreateHoliday = new System.Windows.Forms.Button();
        this.cmbPayrollFrequency = new System.Windows.Forms.TextBox();
        this.txtNINo = new System.Windows.Forms.MaskedTextBox();
        this.cmbUsualWorkCentre = new System.Windows.Forms.ComboBox();
        this.cbPaidSickness = new System.Windows.Forms.CheckBox();
        this.cbJoinedPensionScheme = new System.Windows.Forms.CheckBox();
        this.label45 = new System.Windows.Forms.Label();
        this.txtDepartment = new System.Windows.Forms.TextBox();
        this.label47 = new System.Windows.Forms.Label();
        this.txtHourlyChargeOutRate = new System.Windows.Forms.TextBox();
        this.label48 = new System.Windows.Forms.Label();
        this.txtHourlyCostRate = new System.Windows.Forms.TextBox();
        this.label49 = new System.Windows.Forms.Label();
        this.txtHourlyPayRate = new System.Windows.Forms.TextBox();
        this.label50 = new System.Windows.Forms.Label();
        this.txtCurrentAnnualSalary = new System.Windows.Forms.TextBox();
        this.label51 = new System.Windows.Forms.Label();
        this.txtContractedHoursOfWork = new System.Windows.Forms.TextBox();
        this.label52 = new System.Windows.Forms.Label();
        this.label53 = new System.Windows.Forms.Label();
        this.label54 = new System.Windows.Forms.Label();
        this.tpOther = new System.Windows.Forms.TabPage();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.txtEmailURL = new System.Windows.Forms.TextBox();
        this.gbEmailSignature = new System.Windows.Forms.GroupBox();
        this.gbPersonnelNotes = new System.Windows.Forms.GroupBox();
        this.txtNotes = new System.Windows.Forms.TextBox();
        this.gbSFDCTAOptions = new System.Windows.Forms.GroupBox();
        this.btnClearTeamLeader = new System.Windows.Forms.Button();
        this.btnLookupTeamLeader = new System.Windows.Forms.Button();
        this.txtTeamLeaderName = new System.Windows.Forms.TextBox();
        this.label82 = new System.Windows.Forms.Label();
        this.cmbDefaultNonProductionCode = new System.Windows.Forms.ComboBox();
        this.label80 = new System.Windows.Forms.Label();
        this.cbAssumedClockings = new System.Windows.Forms.CheckBox();
        this.cbBackFillSFDC = new System.Windows.Forms.CheckBox();
        this.cbManualTimesheet = new System.Windows.Forms.CheckBox();
        this.cbTA = new System.Windows.Forms.CheckBox();
        this.cbSFDC = new System.Windows.Forms.CheckBox();
        this.gbNextOfKinDetails = new System.Windows.Forms.GroupBox();
        this.txtNOKRelationship = new System.Windows.Forms.TextBox();
        this.txtNOKTelephone = new System.Windows.Forms.TextBox();
        this.label56 = new System.Windows.Forms.Label();
        this.txtNOKName = new System.Windows.Forms.TextBox();
        this.label57 = new System.Windows.Forms.Label();
        this.label58 = new System.Windows.Forms.Label();
        this.tpTraining = new System.Windows.Forms.TabPage();
        this.btnAddTraining = new System.Windows.Forms.Button();
        this.dgvTraning = new System.Windows.Forms.DataGridView();
        this.TrDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.TrCourse = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.TrVenue = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.TrEventID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.tpClockingPatterns = new System.Windows.Forms.TabPage();
        this.btnClearClockingPattern = new System.Windows.Forms.Button();
        this.groupBox6 = new System.Windows.Forms.GroupBox();
        this.txtAECM = new System.Windows.Forms.TextBox();
        this.label74 = new System.Windows.Forms.Label();
        this.groupBox5 = new System.Windows.Forms.GroupBox();
        this.txtRoundingInterval = new System.Windows.Forms.TextBox();
        this.label73 = new System.Windows.Forms.Label();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.textBox1 = new System.Windows.Forms.TextBox();
        this.textBox2 = new System.Windows.Forms.TextBox();
        this.txtDaysTotal = new System.Windows.Forms.TextBox();
        this.textBox20 = new System.Windows.Forms.TextBox();
        this.textBox21 = new System.Windows.Forms.TextBox();
        this.txtSaturdayTotal = new System.Windows.Forms.TextBox();
        this.label62 = new System.Windows.Forms.Label();
        this.textBox17 = new System.Windows.Forms.TextBox();
        this.textBox18 = new System.Windows.Forms.TextBox();
        this.lblClockingPatternsInfo = new System.Windows.Forms.TextBox();
        this.txtFridayTotal = new System.Windows.Forms.TextBox();
        this.label61 = new System.Windows.Forms.Label();
        this.textBox14 = new System.Windows.Forms.TextBox();
        this.textBox15 = new System.Windows.Forms.TextBox();
        this.txtThursdayTotal = new System.Windows.Forms.TextBox();
        this.label60 = new System.Windows.Forms.Label();
        this.textBox11 = new System.Windows.Forms.TextBox();
        this.textBox12 = new System.Windows.Forms.TextBox();
        this.txtWednesdayTotal = new System.Windows.Forms.TextBox();
        this.label59 = new System.Windows.Forms.Label();
        this.textBox8 = new System.Windows.Forms.TextBox();
        this.textBox9 = new System.Windows.Forms.TextBox();
        this.txtTuesdayTotal = new System.Windows.Forms.TextBox();
        this.label55 = new System.Windows.Forms.Label();
        this.textBox5 = new System.Windows.Forms.TextBox();
        this.textBox6 = new System.Windows.Forms.TextBox();
        this.txtMondayTotal = new System.Windows.Forms.TextBox();
        this.label46 = new System.Windows.Forms.Label();
        this.textBox4 = new System.Windows.Forms.TextBox();
        this.textBox3 = new System.Windows.Forms.TextBox();
        this.txtSundayTotal = new System.Windows.Forms.TextBox();
        this.label44 = new System.Windows.Forms.Label();
        this.label43 = new System.Windows.Forms.Label();
        this.label35 = new System.Windows.Forms.Label();
        this.label26 = new System.Windows.Forms.Label();
        this.btnViewCorrectClockings = new System.Windows.Forms.Button();
        this.dgvCP = new System.Windows.Forms.DataGridView();
        this.Day = new System.Windows.Forms.DataGridViewComboBoxColumn();
        this.CP_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Description2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Clock_In_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Clock_Out_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Hrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.label69 = new System.Windows.Forms.Label();
        this.txtClockingPatternsInfo = new System.Windows.Forms.TextBox();
        this.btnSelectCreateNewCP = new System.Windows.Forms.Button();
        this.tpInternalCommunications = new System.Windows.Forms.TabPage();
        this.dgvDocuments = new System.Windows.Forms.DataGridView();
        this.Document_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Document_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Template_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Identifier = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Created_By = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dgvInternalCommunications = new System.Windows.Forms.DataGridView();
        this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.tabPage2 = new System.Windows.Forms.TabPage();
        this.dgvIntComms = new System.Windows.Forms.DataGridView();
        this.icCommunication_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Related_Personnel = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewCheckBoxColumn3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.tpCommunications = new System.Windows.Forms.TabPage();
        this.dgvCommunications = new System.Windows.Forms.DataGridView();
        this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Related_Personnel2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.tpAbsense = new System.Windows.Forms.TabPage();
        this.txtHolidayHours = new System.Windows.Forms.TextBox();
        this.txtShutdownHours = new System.Windows.Forms.TextBox();
        this.txtBankHolidayHours = new System.Windows.Forms.TextBox();
        this.txtAbsenceHours = new System.Windows.Forms.TextBox();
        this.txtSicknessHours = new System.Windows.Forms.TextBox();
        this.dgvAbsence = new System.Windows.Forms.DataGridView();
        this.AbEvent_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.AbDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.AbTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.AbDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.AbHolidayHrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.AbSicknessHrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.AbBankHolHrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.AbShutdownHrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.AbAbsenceHrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.AbAbsenceReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Private_Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.AbPaid = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.pnlAbsence = new System.Windows.Forms.Panel();
        this.label75 = new System.Windows.Forms.Label();
        this.button1 = new System.Windows.Forms.Button();
        this.txtBalance = new System.Windows.Forms.TextBox();
        this.cmbAbsenceYear = new Common_Code.YearComboBox();
        this.label76 = new System.Windows.Forms.Label();
        this.label65 = new System.Windows.Forms.Label();
        this.txtTaken = new System.Windows.Forms.TextBox();
        this.label78 = new System.Windows.Forms.Label();
        this.label77 = new System.Windows.Forms.Label();
        this.txtEnt = new System.Windows.Forms.TextBox();
        this.txtBFHours = new System.Windows.Forms.TextBox();
        this.btnAddAbsenceRecord = new System.Windows.Forms.Button();
        this.tpDisiplineNotes = new System.Windows.Forms.TabPage();
        this.btnAddDiscipline = new System.Windows.Forms.Button();
        this.dgvDiscipline = new System.Windows.Forms.DataGridView();
        this.DisID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.DisDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.DisTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.DisNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.DisWhoPresent = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.DisTerm = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.DisExpiryDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.DisSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.DisHide = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.tpAccidents = new System.Windows.Forms.TabPage();
        this.tpSecurity = new System.Windows.Forms.TabPage();
        this.btnCopyPermissionsFrom = new System.Windows.Forms.Button();
        this.txtLockTimeout = new System.Windows.Forms.TextBox();
        this.label79 = new System.Windows.Forms.Label();
        this.label66 = new System.Windows.Forms.Label();
        this.cmbPSL = new System.Windows.Forms.ComboBox();
        this.cbShowPassword = new System.Windows.Forms.CheckBox();
        this.panel1 = new System.Windows.Forms.Panel();
        this.dgvUnusedPermissions = new System.Windows.Forms.DataGridView();
        this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
        this.label72 = new System.Windows.Forms.Label();
        this.dgvPermissions = new NORNEREN.Common_Code.BoundDataGridView();
        this.Permission_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Object_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.PermissionDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Setting = new System.Windows.Forms.DataGridViewComboBoxColumn();
        this.lblUserPermissions = new System.Windows.Forms.Label();
        this.txtPassword = new System.Windows.Forms.TextBox();
        this.label71 = new System.Windows.Forms.Label();
        this.txtUsername = new System.Windows.Forms.TextBox();
        this.label70 = new System.Windows.Forms.Label();
        this.tabPage1 = new System.Windows.Forms.TabPage();
        this.btnAddCustomFeild = new System.Windows.Forms.Button();
        this.dgvCustomFields = new System.Windows.Forms.DataGridView();
        this.Field = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.StringValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.DateValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.IntValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.DoubleValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.BoolValue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.Field_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.pnlHeader.SuspendLayout();
        this.pnlFooter.SuspendLayout();
        this.pnlCreatedBy.SuspendLayout();
        this.pnlBody.SuspendLayout();
        this.tcPersonnel.SuspendLayout();
        this.tpGeneral.SuspendLayout();
        this.groupBox7.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gcGroups)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvGroups)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit14)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit13)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit13)).BeginInit();
        this.gbDrivingLicenceDetails.SuspendLayout();
        this.gbPhotograph.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbPhotograph)).BeginInit();
        this.groupBox1.SuspendLayout();
        this.gbSignatureDetails.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbFullSignature)).BeginInit();
        this.gbAddressDetails.SuspendLayout();
        this.gbGeneralDetails.SuspendLayout();
        this.tpBank.SuspendLayout();
        this.gbBankDetails.SuspendLayout();
        this.tpPayroll.SuspendLayout();
        this.groupBox4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvHolidayInformation)).BeginInit();
        this.gbPayHistory.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvPayHistory)).BeginInit();
        this.gbPayrollDetails.SuspendLayout();
        this.tpOther.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.gbPersonnelNotes.SuspendLayout();
        this.gbSFDCTAOptions.SuspendLayout();
        this.gbNextOfKinDetails.SuspendLayout();
        this.tpTraining.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvTraning)).BeginInit();
        this.tpClockingPatterns.SuspendLayout();
        this.groupBox6.SuspendLayout();
        this.groupBox5.SuspendLayout();
        this.groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvCP)).BeginInit();
        this.tpInternalCommunications.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvInternalCommunications)).BeginInit();
        this.tabPage2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvIntComms)).BeginInit();
        this.tpCommunications.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvCommunications)).BeginInit();
        this.tpAbsense.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvAbsence)).BeginInit();
        this.pnlAbsence.SuspendLayout();
        this.tpDisiplineNotes.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvDiscipline)).BeginInit();
        this.tpSecurity.SuspendLayout();
        this.panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvUnusedPermissions)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvPermissions)).BeginInit();
        this.tabPage1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvCustomFields)).BeginInit();
        this.SuspendLayout();
        // 
        // lblName
        // 
        this.lblName.AutoSize = true;
        this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblName.Location = new System.Drawing.Point(12, 16);
        this.lblName.Name = "lblName";
        this.lblName.Size = new System.Drawing.Size(51, 20);
        this.lblName.TabIndex = 0;
        this.lblName.Text = "Name";
        // 
        // txtName
        // 
        this.txtName.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
        this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtName.Location = new System.Drawing.Point(69, 13);
        this.txtName.Name = "txtName";
        this.txtName.ReadOnly = true;
        this.txtName.Size = new System.Drawing.Size(268, 26);
        this.txtName.TabIndex = 1;
        // 
        // pnlHeader
        // 
        this.pnlHeader.Controls.Add(this.btnAddCommunication);
        this.pnlHeader.Controls.Add(this.btnCreateDocument);
        this.pnlHeader.Controls.Add(this.btnSearch);
        this.pnlHeader.Controls.Add(this.lblName);
        this.pnlHeader.Controls.Add(this.txtName);
        this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlHeader.Location = new System.Drawing.Point(0, 0);
        this.pnlHeader.Name = "pnlHeader";
        this.pnlHeader.Size = new System.Drawing.Size(1208, 51);
        this.pnlHeader.TabIndex = 3;
        this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeader_Paint);
        // 
        // btnAddCommunication
        // 
        this.btnAddCommunication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnAddCommunication.Image = global::NORNEREN.Properties.Resources.mobile_phone__arrow;
        this.btnAddCommunication.Location = new System.Drawing.Point(931, 13);
        this.btnAddCommunication.Name = "btnAddCommunication";
        this.btnAddCommunication.Size = new System.Drawing.Size(133, 26);
        this.btnAddCommunication.TabIndex = 4;
        this.btnAddCommunication.Text = "Add Communication";
        this.btnAddCommunication.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.toolTip1.SetToolTip(this.btnAddCommunication, "Create New Document For Selected Person");
        this.btnAddCommunication.UseVisualStyleBackColor = true;
        this.btnAddCommunication.Click += new System.EventHandler(this.btnAddCommunication_Click);
        // 
        // btnCreateDocument
        // 
        this.btnCreateDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCreateDocument.Enabled = false;
        this.btnCreateDocument.Image = global::NORNEREN.Properties.Resources.rtf;
        this.btnCreateDocument.Location = new System.Drawing.Point(1072, 13);
        this.btnCreateDocument.Name = "btnCreateDocument";
        this.btnCreateDocument.Size = new System.Drawing.Size(122, 26);
        this.btnCreateDocument.TabIndex = 3;
        this.btnCreateDocument.Text = "Create Document";
        this.btnCreateDocument.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.toolTip1.SetToolTip(this.btnCreateDocument, "Create New Document For Selected Person");
        this.btnCreateDocument.UseVisualStyleBackColor = true;
        this.btnCreateDocument.Click += new System.EventHandler(this.btnCreateDocument_Click);
        // 
        // btnSearch
        // 
        this.btnSearch.Image = global::NORNEREN.Properties.Resources.magnifier_left;
        this.btnSearch.Location = new System.Drawing.Point(343, 12);
        this.btnSearch.Name = "btnSearch";
        this.btnSearch.Size = new System.Drawing.Size(30, 28);
        this.btnSearch.TabIndex = 2;
        this.toolTip1.SetToolTip(this.btnSearch, "Search Personnel");
        this.btnSearch.UseVisualStyleBackColor = true;
        this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
        // 
        // txtLogonName
        // 
        this.txtLogonName.Location = new System.Drawing.Point(625, 11);
        this.txtLogonName.Name = "txtLogonName";
        this.txtLogonName.Size = new System.Drawing.Size(191, 20);
        this.txtLogonName.TabIndex = 27;
        this.txtLogonName.Leave += new System.EventHandler(this.txtLogonName_Leave);
        // 
        // label67
        // 
        this.label67.AutoSize = true;
        this.label67.ForeColor = System.Drawing.Color.Black;
        this.label67.Location = new System.Drawing.Point(558, 15);
        this.label67.Name = "label67";
        this.label67.Size = new System.Drawing.Size(68, 13);
        this.label67.TabIndex = 26;
        this.label67.Text = "Logon Name";
        // 
        // pnlFooter
        // 
        this.pnlFooter.Controls.Add(this.btnInformationHeld);
        this.pnlFooter.Controls.Add(this.btnAnonymizeFormerEmployee);
        this.pnlFooter.Controls.Add(this.pnlCreatedBy);
        this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlFooter.Location = new System.Drawing.Point(0, 694);
        this.pnlFooter.Name = "pnlFooter";
        this.pnlFooter.Size = new System.Drawing.Size(1208, 41);
        this.pnlFooter.TabIndex = 4;
        // 
        // btnAnonymizeFormerEmployee
        // 
        this.btnAnonymizeFormerEmployee.ForeColor = System.Drawing.Color.Black;
        this.btnAnonymizeFormerEmployee.Location = new System.Drawing.Point(198, 8);
        this.btnAnonymizeFormerEmployee.Name = "btnAnonymizeFormerEmployee";
        this.btnAnonymizeFormerEmployee.Size = new System.Drawing.Size(180, 25);
        this.btnAnonymizeFormerEmployee.TabIndex = 5;
        this.btnAnonymizeFormerEmployee.Text = "Anonymize Former Employee";
        this.btnAnonymizeFormerEmployee.UseVisualStyleBackColor = true;
        this.btnAnonymizeFormerEmployee.Visible = false;
        this.btnAnonymizeFormerEmployee.Click += new System.EventHandler(this.btnAnonymizeFormerEmployee_Click);
        // 
        // btnInformationHeld
        // 
        this.btnInformationHeld.ForeColor = System.Drawing.Color.Black;
        this.btnInformationHeld.Location = new System.Drawing.Point(12, 8);
        this.btnInformationHeld.Name = "btnInformationHeld";
        this.btnInformationHeld.Size = new System.Drawing.Size(180, 25);
        this.btnInformationHeld.TabIndex = 6;
        this.btnInformationHeld.Text = "Information We Hold";
        this.btnInformationHeld.UseVisualStyleBackColor = true;
        this.btnInformationHeld.Visible = false;
        this.btnInformationHeld.Click += new System.EventHandler(this.btnInformationHeld_Click);
        // 
        // pnlCreatedBy
        // 
        this.pnlCreatedBy.Controls.Add(this.label64);
        this.pnlCreatedBy.Controls.Add(this.txtModifiedOn);
        this.pnlCreatedBy.Controls.Add(this.label63);
        this.pnlCreatedBy.Controls.Add(this.txtCreatedOn);
        this.pnlCreatedBy.Controls.Add(this.label68);
        this.pnlCreatedBy.Controls.Add(this.txtModifiedBy);
        this.pnlCreatedBy.Controls.Add(this.lblCreatedBy);
        this.pnlCreatedBy.Controls.Add(this.txtCreatedBy);
        this.pnlCreatedBy.Dock = System.Windows.Forms.DockStyle.Right;
        this.pnlCreatedBy.Location = new System.Drawing.Point(481, 0);
        this.pnlCreatedBy.Name = "pnlCreatedBy";
        this.pnlCreatedBy.Size = new System.Drawing.Size(727, 41);
        this.pnlCreatedBy.TabIndex = 4;
        this.pnlCreatedBy.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCreatedBy_Paint);
        // 
        // label64
        // 
        this.label64.AutoSize = true;
        this.label64.Location = new System.Drawing.Point(555, 13);
        this.label64.Name = "label64";
        this.label64.Size = new System.Drawing.Size(87, 13);
        this.label64.TabIndex = 8;
        this.label64.Text = "Last Modified On";
        // 
        // txtModifiedOn
        // 
        this.txtModifiedOn.Location = new System.Drawing.Point(646, 10);
        this.txtModifiedOn.Name = "txtModifiedOn";
        this.txtModifiedOn.ReadOnly = true;
        this.txtModifiedOn.Size = new System.Drawing.Size(68, 20);
        this.txtModifiedOn.TabIndex = 9;
        this.txtModifiedOn.TabStop = false;
        // 
        // label63
        // 
        this.label63.AutoSize = true;
        this.label63.Location = new System.Drawing.Point(198, 13);
        this.label63.Name = "label63";
        this.label63.Size = new System.Drawing.Size(61, 13);
        this.label63.TabIndex = 6;
        this.label63.Text = "Created On";
        // 
        // txtCreatedOn
        // 
        this.txtCreatedOn.Location = new System.Drawing.Point(263, 10);
        this.txtCreatedOn.Name = "txtCreatedOn";
        this.txtCreatedOn.ReadOnly = true;
        this.txtCreatedOn.Size = new System.Drawing.Size(67, 20);
        this.txtCreatedOn.TabIndex = 7;
        this.txtCreatedOn.TabStop = false;
        // 
        // label68
        // 
        this.label68.AutoSize = true;
        this.label68.Location = new System.Drawing.Point(336, 13);
        this.label68.Name = "label68";
        this.label68.Size = new System.Drawing.Size(85, 13);
        this.label68.TabIndex = 4;
        this.label68.Text = "Last Modified By";
        // 
        // txtModifiedBy
        // 
        this.txtModifiedBy.Location = new System.Drawing.Point(427, 10);
        this.txtModifiedBy.Name = "txtModifiedBy";
        this.txtModifiedBy.ReadOnly = true;
        this.txtModifiedBy.Size = new System.Drawing.Size(120, 20);
        this.txtModifiedBy.TabIndex = 5;
        this.txtModifiedBy.TabStop = false;
        // 
        // lblCreatedBy
        // 
        this.lblCreatedBy.AutoSize = true;
        this.lblCreatedBy.Location = new System.Drawing.Point(9, 13);
        this.lblCreatedBy.Name = "lblCreatedBy";
        this.lblCreatedBy.Size = new System.Drawing.Size(59, 13);
        this.lblCreatedBy.TabIndex = 2;
        this.lblCreatedBy.Text = "Created By";
        // 
        // txtCreatedBy
        // 
        this.txtCreatedBy.Location = new System.Drawing.Point(72, 10);
        this.txtCreatedBy.Name = "txtCreatedBy";
        this.txtCreatedBy.ReadOnly = true;
        this.txtCreatedBy.Size = new System.Drawing.Size(120, 20);
        this.txtCreatedBy.TabIndex = 3;
        this.txtCreatedBy.TabStop = false;
        // 
        // pnlBody
        // 
        this.pnlBody.Controls.Add(this.tcPersonnel);
        this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlBody.Location = new System.Drawing.Point(0, 51);
        this.pnlBody.Name = "pnlBody";
        this.pnlBody.Size = new System.Drawing.Size(1208, 643);
        this.pnlBody.TabIndex = 5;
        // 
        // tcPersonnel
        // 
        this.tcPersonnel.Controls.Add(this.tpGeneral);
        this.tcPersonnel.Controls.Add(this.tpBank);
        this.tcPersonnel.Controls.Add(this.tpPayroll);
        this.tcPersonnel.Controls.Add(this.tpOther);
        this.tcPersonnel.Controls.Add(this.tpTraining);
        this.tcPersonnel.Controls.Add(this.tpClockingPatterns);
        this.tcPersonnel.Controls.Add(this.tpInternalCommunications);
        this.tcPersonnel.Controls.Add(this.tabPage2);
        this.tcPersonnel.Controls.Add(this.tpCommunications);
        this.tcPersonnel.Controls.Add(this.tpAbsense);
        this.tcPersonnel.Controls.Add(this.tpDisiplineNotes);
        this.tcPersonnel.Controls.Add(this.tpAccidents);
        this.tcPersonnel.Controls.Add(this.tpSecurity);
        this.tcPersonnel.Controls.Add(this.tabPage1);
        this.tcPersonnel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tcPersonnel.Location = new System.Drawing.Point(0, 0);
        this.tcPersonnel.Name = "tcPersonnel";
        this.tcPersonnel.SelectedIndex = 0;
        this.tcPersonnel.Size = new System.Drawing.Size(1208, 643);
        this.tcPersonnel.TabIndex = 0;
        this.tcPersonnel.SelectedIndexChanged += new System.EventHandler(this.tcPersonnel_SelectedIndexChanged);
        // 
        // tpGeneral
        // 
        this.tpGeneral.Controls.Add(this.groupBox7);
        this.tpGeneral.Controls.Add(this.gbDrivingLicenceDetails);
        this.tpGeneral.Controls.Add(this.gbPhotograph);
        this.tpGeneral.Controls.Add(this.groupBox1);
        this.tpGeneral.Controls.Add(this.gbSignatureDetails);
        this.tpGeneral.Controls.Add(this.gbAddressDetails);
        this.tpGeneral.Controls.Add(this.gbGeneralDetails);
        this.tpGeneral.Location = new System.Drawing.Point(4, 22);
        this.tpGeneral.Name = "tpGeneral";
        this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
        this.tpGeneral.Size = new System.Drawing.Size(1200, 617);
        this.tpGeneral.TabIndex = 0;
        this.tpGeneral.Text = "General";
        this.tpGeneral.UseVisualStyleBackColor = true;
        // 
        // groupBox7
        // 
        this.groupBox7.Controls.Add(this.gcGroups);
        this.groupBox7.Controls.Add(this.btnAddToGroup);
        this.groupBox7.Controls.Add(this.btnManageGroups);
        this.groupBox7.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
        this.groupBox7.Location = new System.Drawing.Point(905, 246);
        this.groupBox7.Name = "groupBox7";
        this.groupBox7.Size = new System.Drawing.Size(287, 363);
        this.groupBox7.TabIndex = 6;
        this.groupBox7.TabStop = false;
        this.groupBox7.Text = "Personnel Member Groups";
        // 
        // gcGroups
        // 
        this.gcGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gcGroups.EmbeddedNavigator.Buttons.Append.Enabled = false;
        this.gcGroups.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
        this.gcGroups.EmbeddedNavigator.Buttons.Edit.Enabled = false;
        this.gcGroups.EmbeddedNavigator.Buttons.First.Enabled = false;
        this.gcGroups.EmbeddedNavigator.Buttons.Last.Enabled = false;
        this.gcGroups.EmbeddedNavigator.Buttons.Next.Enabled = false;
        this.gcGroups.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
        this.gcGroups.EmbeddedNavigator.Buttons.Prev.Enabled = false;
        this.gcGroups.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
        this.gcGroups.EmbeddedNavigator.Enabled = false;
        this.gcGroups.Location = new System.Drawing.Point(9, 45);
        this.gcGroups.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        this.gcGroups.LookAndFeel.UseDefaultLookAndFeel = false;
        this.gcGroups.MainView = this.gvGroups;
        this.gcGroups.Name = "gcGroups";
        this.gcGroups.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit14,
            this.repositoryItemButtonEdit13,
            this.repositoryItemTextEdit13});
        this.gcGroups.Size = new System.Drawing.Size(280, 308);
        this.gcGroups.TabIndex = 56;
        this.gcGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvGroups});
        // 
        // gvGroups
        // 
        this.gvGroups.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        this.gvGroups.Appearance.FocusedRow.Options.UseFont = true;
        this.gvGroups.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
        this.gvGroups.Appearance.FooterPanel.Options.UseForeColor = true;
        this.gvGroups.Appearance.FooterPanel.Options.UseTextOptions = true;
        this.gvGroups.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
        this.gvGroups.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        this.gvGroups.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
        this.gvGroups.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
        this.gvGroups.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F);
        this.gvGroups.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
        this.gvGroups.Appearance.HeaderPanel.Options.UseBackColor = true;
        this.gvGroups.Appearance.HeaderPanel.Options.UseBorderColor = true;
        this.gvGroups.Appearance.HeaderPanel.Options.UseFont = true;
        this.gvGroups.Appearance.HeaderPanel.Options.UseForeColor = true;
        this.gvGroups.Appearance.HeaderPanel.Options.UseTextOptions = true;
        this.gvGroups.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.gvGroups.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        this.gvGroups.Appearance.SelectedRow.Options.UseFont = true;
        this.gvGroups.ColumnPanelRowHeight = 30;
        this.gvGroups.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn68,
            this.gridColumn69,
            this.gridColumn71});
        this.gvGroups.FooterPanelHeight = 20;
        this.gvGroups.GridControl = this.gcGroups;
        this.gvGroups.Name = "gvGroups";
        this.gvGroups.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
        this.gvGroups.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
        this.gvGroups.OptionsBehavior.Editable = false;
        this.gvGroups.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
        this.gvGroups.OptionsBehavior.ReadOnly = true;
        this.gvGroups.OptionsSelection.MultiSelect = true;
        this.gvGroups.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
        this.gvGroups.OptionsView.ShowGroupedColumns = true;
        this.gvGroups.OptionsView.ShowGroupPanel = false;
        // 
        // gridColumn68
        // 
        this.gridColumn68.Caption = "Group_ID";
        this.gridColumn68.FieldName = "Group_ID";
        this.gridColumn68.Name = "gridColumn68";
        this.gridColumn68.OptionsColumn.FixedWidth = true;
        this.gridColumn68.Width = 100;
        // 
        // gridColumn69
        // 
        this.gridColumn69.Caption = "Group Name";
        this.gridColumn69.FieldName = "Group_Name";
        this.gridColumn69.Name = "gridColumn69";
        this.gridColumn69.OptionsColumn.FixedWidth = true;
        this.gridColumn69.Visible = true;
        this.gridColumn69.VisibleIndex = 0;
        this.gridColumn69.Width = 113;
        // 
        // gridColumn71
        // 
        this.gridColumn71.Caption = "Description";
        this.gridColumn71.FieldName = "Group_Description";
        this.gridColumn71.Name = "gridColumn71";
        this.gridColumn71.Visible = true;
        this.gridColumn71.VisibleIndex = 1;
        this.gridColumn71.Width = 1553;
        // 
        // repositoryItemCheckEdit14
        // 
        this.repositoryItemCheckEdit14.AutoHeight = false;
        this.repositoryItemCheckEdit14.Name = "repositoryItemCheckEdit14";
        this.repositoryItemCheckEdit14.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
        this.repositoryItemCheckEdit14.ValueGrayed = false;
        // 
        // repositoryItemButtonEdit13
        // 
        this.repositoryItemButtonEdit13.AutoHeight = false;
        this.repositoryItemButtonEdit13.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.repositoryItemButtonEdit13.Name = "repositoryItemButtonEdit13";
        this.repositoryItemButtonEdit13.ReadOnly = true;
        // 
        // repositoryItemTextEdit13
        // 
        this.repositoryItemTextEdit13.AutoHeight = false;
        this.repositoryItemTextEdit13.Name = "repositoryItemTextEdit13";
        // 
        // btnAddToGroup
        // 
        this.btnAddToGroup.ForeColor = System.Drawing.Color.Black;
        this.btnAddToGroup.Location = new System.Drawing.Point(86, 15);
        this.btnAddToGroup.Name = "btnAddToGroup";
        this.btnAddToGroup.Size = new System.Drawing.Size(99, 23);
        this.btnAddToGroup.TabIndex = 55;
        this.btnAddToGroup.TabStop = false;
        this.btnAddToGroup.Text = "Add To Group...";
        this.btnAddToGroup.UseVisualStyleBackColor = true;
        this.btnAddToGroup.Visible = false;
        this.btnAddToGroup.Click += new System.EventHandler(this.btnAddToGroup_Click);
        // 
        // btnManageGroups
        // 
        this.btnManageGroups.ForeColor = System.Drawing.Color.Black;
        this.btnManageGroups.Location = new System.Drawing.Point(188, 15);
        this.btnManageGroups.Name = "btnManageGroups";
        this.btnManageGroups.Size = new System.Drawing.Size(99, 23);
        this.btnManageGroups.TabIndex = 54;
        this.btnManageGroups.TabStop = false;
        this.btnManageGroups.Text = "Manage Groups";
        this.btnManageGroups.UseVisualStyleBackColor = true;
        this.btnManageGroups.Click += new System.EventHandler(this.btnManageGroups_Click);
        // 
        // gbDrivingLicenceDetails
        // 
        this.gbDrivingLicenceDetails.Controls.Add(this.cbCheckedThisYear);
        this.gbDrivingLicenceDetails.Controls.Add(this.btnCheckedThisYear);
        this.gbDrivingLicenceDetails.Controls.Add(this.btnDVLAAttachments);
        this.gbDrivingLicenceDetails.Controls.Add(this.txtStartDate);
        this.gbDrivingLicenceDetails.Controls.Add(this.label29);
        this.gbDrivingLicenceDetails.Controls.Add(this.cmbLicenceType);
        this.gbDrivingLicenceDetails.Controls.Add(this.label28);
        this.gbDrivingLicenceDetails.Controls.Add(this.txtLicenceNo);
        this.gbDrivingLicenceDetails.Controls.Add(this.label27);
        this.gbDrivingLicenceDetails.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
        this.gbDrivingLicenceDetails.Location = new System.Drawing.Point(491, 474);
        this.gbDrivingLicenceDetails.Name = "gbDrivingLicenceDetails";
        this.gbDrivingLicenceDetails.Size = new System.Drawing.Size(408, 135);
        this.gbDrivingLicenceDetails.TabIndex = 5;
        this.gbDrivingLicenceDetails.TabStop = false;
        this.gbDrivingLicenceDetails.Text = "Driving Licence Details";
        // 
        // cbCheckedThisYear
        // 
        this.cbCheckedThisYear.AutoSize = true;
        this.cbCheckedThisYear.Enabled = false;
        this.cbCheckedThisYear.ForeColor = System.Drawing.Color.Black;
        this.cbCheckedThisYear.Location = new System.Drawing.Point(186, 79);
        this.cbCheckedThisYear.Name = "cbCheckedThisYear";
        this.cbCheckedThisYear.Size = new System.Drawing.Size(117, 17);
        this.cbCheckedThisYear.TabIndex = 55;
        this.cbCheckedThisYear.Text = "Checked This Year";
        this.cbCheckedThisYear.UseVisualStyleBackColor = true;
        // 
        // btnCheckedThisYear
        // 
        this.btnCheckedThisYear.ForeColor = System.Drawing.Color.Black;
        this.btnCheckedThisYear.Location = new System.Drawing.Point(134, 102);
        this.btnCheckedThisYear.Name = "btnCheckedThisYear";
        this.btnCheckedThisYear.Size = new System.Drawing.Size(127, 23);
        this.btnCheckedThisYear.TabIndex = 54;
        this.btnCheckedThisYear.TabStop = false;
        this.btnCheckedThisYear.Text = "Check History / Details";
        this.btnCheckedThisYear.UseVisualStyleBackColor = true;
        this.btnCheckedThisYear.Click += new System.EventHandler(this.btnCheckedThisYear_Click);
        // 
        // btnDVLAAttachments
        // 
        this.btnDVLAAttachments.ForeColor = System.Drawing.Color.Black;
        this.btnDVLAAttachments.Location = new System.Drawing.Point(267, 102);
        this.btnDVLAAttachments.Name = "btnDVLAAttachments";
        this.btnDVLAAttachments.Size = new System.Drawing.Size(127, 23);
        this.btnDVLAAttachments.TabIndex = 43;
        this.btnDVLAAttachments.TabStop = false;
        this.btnDVLAAttachments.Text = "Paper Copies";
        this.btnDVLAAttachments.UseVisualStyleBackColor = true;
        this.btnDVLAAttachments.Click += new System.EventHandler(this.btnDVLAAttachments_Click);
        // 
        // txtStartDate
        // 
        this.txtStartDate.Location = new System.Drawing.Point(91, 77);
        this.txtStartDate.Name = "txtStartDate";
        this.txtStartDate.Size = new System.Drawing.Size(80, 20);
        this.txtStartDate.TabIndex = 53;
        this.txtStartDate.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
        // 
        // label29
        // 
        this.label29.AutoSize = true;
        this.label29.ForeColor = System.Drawing.Color.Black;
        this.label29.Location = new System.Drawing.Point(11, 80);
        this.label29.Name = "label29";
        this.label29.Size = new System.Drawing.Size(64, 13);
        this.label29.TabIndex = 41;
        this.label29.Text = "Date Issued";
        // 
        // cmbLicenceType
        // 
        this.cmbLicenceType.FormattingEnabled = true;
        this.cmbLicenceType.Items.AddRange(new object[] {
            "None",
            "Provisional",
            "Full Car",
            "HGV",
            "Other"});
        this.cmbLicenceType.Location = new System.Drawing.Point(91, 49);
        this.cmbLicenceType.Name = "cmbLicenceType";
        this.cmbLicenceType.Size = new System.Drawing.Size(303, 21);
        this.cmbLicenceType.TabIndex = 52;
        this.cmbLicenceType.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
        // 
        // label28
        // 
        this.label28.AutoSize = true;
        this.label28.ForeColor = System.Drawing.Color.Black;
        this.label28.Location = new System.Drawing.Point(11, 52);
        this.label28.Name = "label28";
        this.label28.Size = new System.Drawing.Size(72, 13);
        this.label28.TabIndex = 38;
        this.label28.Text = "Licence Type";
        // 
        // txtLicenceNo
        // 
        this.txtLicenceNo.Location = new System.Drawing.Point(91, 21);
        this.txtLicenceNo.Name = "txtLicenceNo";
        this.txtLicenceNo.Size = new System.Drawing.Size(303, 20);
        this.txtLicenceNo.TabIndex = 51;
        this.txtLicenceNo.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
        // 
        // label27
        // 
        this.label27.AutoSize = true;
        this.label27.ForeColor = System.Drawing.Color.Black;
        this.label27.Location = new System.Drawing.Point(11, 24);
        this.label27.Name = "label27";
        this.label27.Size = new System.Drawing.Size(55, 13);
        this.label27.TabIndex = 36;
        this.label27.Text = "Licence #";
        // 
        // gbPhotograph
        // 
        this.gbPhotograph.Controls.Add(this.btnDeletePhoto);
        this.gbPhotograph.Controls.Add(this.btnPastePhoto);
        this.gbPhotograph.Controls.Add(this.pbPhotograph);
        this.gbPhotograph.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
        this.gbPhotograph.Location = new System.Drawing.Point(905, 6);
        this.gbPhotograph.Name = "gbPhotograph";
        this.gbPhotograph.Size = new System.Drawing.Size(287, 234);
        this.gbPhotograph.TabIndex = 4;
        this.gbPhotograph.TabStop = false;
        this.gbPhotograph.Text = "Photograph";
        // 
        // btnDeletePhoto
        // 
        this.btnDeletePhoto.ForeColor = System.Drawing.Color.Black;
        this.btnDeletePhoto.Image = global::NORNEREN.Properties.Resources.cross;
        this.btnDeletePhoto.Location = new System.Drawing.Point(260, 48);
        this.btnDeletePhoto.Name = "btnDeletePhoto";
        this.btnDeletePhoto.Size = new System.Drawing.Size(21, 23);
        this.btnDeletePhoto.TabIndex = 5;
        this.btnDeletePhoto.TabStop = false;
        this.toolTip1.SetToolTip(this.btnDeletePhoto, "Delete / Clear");
        this.btnDeletePhoto.UseVisualStyleBackColor = true;
        this.btnDeletePhoto.Click += new System.EventHandler(this.btnDeletePhoto_Click);
        // 
        // btnPastePhoto
        // 
        this.btnPastePhoto.ForeColor = System.Drawing.Color.Black;
        this.btnPastePhoto.Image = global::NORNEREN.Properties.Resources.clipboard_sign;
        this.btnPastePhoto.Location = new System.Drawing.Point(260, 20);
        this.btnPastePhoto.Name = "btnPastePhoto";
        this.btnPastePhoto.Size = new System.Drawing.Size(21, 23);
        this.btnPastePhoto.TabIndex = 4;
        this.btnPastePhoto.TabStop = false;
        this.toolTip1.SetToolTip(this.btnPastePhoto, "Paste Image From Clipboard\r\n\r\nUse paint to capture the image of the clipboard, th" +
        "en use this button to paste it into here.\r\n");
        this.btnPastePhoto.UseVisualStyleBackColor = true;
        this.btnPastePhoto.Click += new System.EventHandler(this.btnPastePhoto_Click);
        // 
        // pbPhotograph
        // 
        this.pbPhotograph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pbPhotograph.Location = new System.Drawing.Point(9, 21);
        this.pbPhotograph.Name = "pbPhotograph";
        this.pbPhotograph.Size = new System.Drawing.Size(245, 207);
        this.pbPhotograph.TabIndex = 3;
        this.pbPhotograph.TabStop = false;
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.btnKeyPermissions);
        this.groupBox1.Controls.Add(this.cbDriver);
        this.groupBox1.Controls.Add(this.btnSetNonProductiveOptions);
        this.groupBox1.Controls.Add(this.cbOutWorker);
        this.groupBox1.Controls.Add(this.cbGoodsIn);
        this.groupBox1.Controls.Add(this.cbQuality);
        this.groupBox1.Controls.Add(this.cbProduction);
        this.groupBox1.Controls.Add(this.cbSalesRep);
        this.groupBox1.Controls.Add(this.cbSending);
        this.groupBox1.Controls.Add(this.cbEstimating);
        this.groupBox1.Controls.Add(this.cbAdminAccounts);
        this.groupBox1.Controls.Add(this.cbInspecting);
        this.groupBox1.Controls.Add(this.cbBuying);
        this.groupBox1.Controls.Add(this.cbTeamLeader);
        this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
        this.groupBox1.Location = new System.Drawing.Point(723, 6);
        this.InitializeComponentPart2();
        this.InitializeComponentPart3();
        this.InitializeComponentPart4();
    }
}
