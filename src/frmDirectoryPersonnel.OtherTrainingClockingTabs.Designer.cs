namespace NORNEREN
{
	public partial class frmDirectoryPersonnel : System.Windows.Forms.Form
	{
		private void InitializeComponentPart3()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDirectoryPersonnel));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();

			this.dgvPayHistory.Location = new System.Drawing.Point(3, 16);
			this.dgvPayHistory.Name = "dgvPayHistory";
			this.dgvPayHistory.RowHeadersWidth = 40;
			this.dgvPayHistory.Size = new System.Drawing.Size(920, 289);
			this.dgvPayHistory.TabIndex = 9;
			this.dgvPayHistory.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPayHistory_CellContentClick);
			this.dgvPayHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPayHistory_CellDoubleClick);
			this.dgvPayHistory.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPayHistory_CellEndEdit);
			this.dgvPayHistory.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPayHistory_CellValueChanged);
			this.dgvPayHistory.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvPayHistory_DataError);
			this.dgvPayHistory.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvPayHistory_RowsAdded);
			this.dgvPayHistory.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvPayHistory_UserAddedRow);
			this.dgvPayHistory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPayHistory_KeyDown);
			// 
			// Detail_ID
			// 
			this.Detail_ID.DataPropertyName = "Detail_ID";
			this.Detail_ID.HeaderText = "Detail_ID";
			this.Detail_ID.Name = "Detail_ID";
			this.Detail_ID.Visible = false;
			// 
			// Personnel_ID
			// 
			this.Personnel_ID.DataPropertyName = "Personnel_ID";
			this.Personnel_ID.HeaderText = "Personnel_ID";
			this.Personnel_ID.Name = "Personnel_ID";
			this.Personnel_ID.Visible = false;
			// 
			// From_Date
			// 
			this.From_Date.DataPropertyName = "From_Date";
			dataGridViewCellStyle24.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle24.Format = "d";
			dataGridViewCellStyle24.NullValue = null;
			this.From_Date.DefaultCellStyle = dataGridViewCellStyle24;
			this.From_Date.HeaderText = "From";
			this.From_Date.Name = "From_Date";
			this.From_Date.Width = 80;
			// 
			// Until_Date
			// 
			this.Until_Date.DataPropertyName = "Until_Date";
			dataGridViewCellStyle25.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle25.Format = "d";
			this.Until_Date.DefaultCellStyle = dataGridViewCellStyle25;
			this.Until_Date.HeaderText = "Until";
			this.Until_Date.Name = "Until_Date";
			this.Until_Date.Width = 80;
			// 
			// Amount
			// 
			this.Amount.DataPropertyName = "Amount";
			dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle26.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle26.Format = "N4";
			this.Amount.DefaultCellStyle = dataGridViewCellStyle26;
			this.Amount.HeaderText = "Rate (£)";
			this.Amount.Name = "Amount";
			this.Amount.Width = 40;
			// 
			// Per
			// 
			this.Per.DataPropertyName = "Per";
			dataGridViewCellStyle27.ForeColor = System.Drawing.Color.Black;
			this.Per.DefaultCellStyle = dataGridViewCellStyle27;
			this.Per.HeaderText = "Per";
			this.Per.Items.AddRange(new object[] {
			"/Hour",
			"/Week",
			"/Month",
			"/Annum"});
			this.Per.Name = "Per";
			this.Per.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Per.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Per.Width = 60;
			// 
			// Contracted_Hrs
			// 
			this.Contracted_Hrs.DataPropertyName = "Contracted_Hrs";
			dataGridViewCellStyle28.ForeColor = System.Drawing.Color.Black;
			this.Contracted_Hrs.DefaultCellStyle = dataGridViewCellStyle28;
			this.Contracted_Hrs.HeaderText = "Cont. Hours";
			this.Contracted_Hrs.Name = "Contracted_Hrs";
			this.Contracted_Hrs.Width = 40;
			// 
			// PayrollFrequency
			// 
			this.PayrollFrequency.DataPropertyName = "Payroll_Frequency";
			dataGridViewCellStyle29.ForeColor = System.Drawing.Color.Black;
			this.PayrollFrequency.DefaultCellStyle = dataGridViewCellStyle29;
			this.PayrollFrequency.HeaderText = "Payroll Frequency";
			this.PayrollFrequency.Items.AddRange(new object[] {
			"Weekly",
			"Weekly (No Holiday)",
			"Fortnightly",
			"4 Weekly",
			"4 Weekly Paid Weekly",
			"Monthly",
			"Salary"});
			this.PayrollFrequency.Name = "PayrollFrequency";
			this.PayrollFrequency.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.PayrollFrequency.Width = 60;
			// 
			// Annual_Salary_Calc
			// 
			this.Annual_Salary_Calc.DataPropertyName = "Annual_Salary_Calc";
			dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle30.BackColor = System.Drawing.Color.Gainsboro;
			dataGridViewCellStyle30.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle30.Format = "N2";
			this.Annual_Salary_Calc.DefaultCellStyle = dataGridViewCellStyle30;
			this.Annual_Salary_Calc.HeaderText = "Annual Salary";
			this.Annual_Salary_Calc.Name = "Annual_Salary_Calc";
			this.Annual_Salary_Calc.ReadOnly = true;
			this.Annual_Salary_Calc.Width = 120;
			// 
			// OT1M
			// 
			this.OT1M.DataPropertyName = "OT_1_Multipier";
			dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle31.ForeColor = System.Drawing.Color.Black;
			this.OT1M.DefaultCellStyle = dataGridViewCellStyle31;
			this.OT1M.HeaderText = "OT1 Multiplier";
			this.OT1M.Name = "OT1M";
			this.OT1M.Width = 50;
			// 
			// OT2M
			// 
			this.OT2M.DataPropertyName = "OT_2_Multipier";
			dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle32.ForeColor = System.Drawing.Color.Black;
			this.OT2M.DefaultCellStyle = dataGridViewCellStyle32;
			this.OT2M.HeaderText = "OT2 Multiplier";
			this.OT2M.Name = "OT2M";
			this.OT2M.Width = 50;
			// 
			// Job_Description
			// 
			this.Job_Description.DataPropertyName = "Job_Description";
			dataGridViewCellStyle33.ForeColor = System.Drawing.Color.Black;
			this.Job_Description.DefaultCellStyle = dataGridViewCellStyle33;
			this.Job_Description.HeaderText = "Job Description";
			this.Job_Description.Name = "Job_Description";
			// 
			// Department
			// 
			this.Department.DataPropertyName = "Department";
			dataGridViewCellStyle34.ForeColor = System.Drawing.Color.Black;
			this.Department.DefaultCellStyle = dataGridViewCellStyle34;
			this.Department.HeaderText = "Department";
			this.Department.Items.AddRange(new object[] {
			"Accounts/Admin",
			"Engineering",
			"Management",
			"Production",
			"Quality",
			"Sales",
			"Services"});
			this.Department.Name = "Department";
			this.Department.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Department.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Department.Width = 80;
			// 
			// Reason_For_Change
			// 
			this.Reason_For_Change.DataPropertyName = "Reason_For_Change";
			dataGridViewCellStyle35.ForeColor = System.Drawing.Color.Black;
			this.Reason_For_Change.DefaultCellStyle = dataGridViewCellStyle35;
			this.Reason_For_Change.HeaderText = "Reason For Change";
			this.Reason_For_Change.Name = "Reason_For_Change";
			// 
			// UpdateRate
			// 
			this.UpdateRate.HeaderText = "";
			this.UpdateRate.Name = "UpdateRate";
			this.UpdateRate.Text = "Update Records";
			this.UpdateRate.UseColumnTextForButtonValue = true;

			this.gbPayrollDetails.Controls.Add(this.cbUseUsualWorkCentre);
			this.gbPayrollDetails.Controls.Add(this.btnCreateHoliday);
			this.gbPayrollDetails.Controls.Add(this.cmbPayrollFrequency);
			this.gbPayrollDetails.Controls.Add(this.txtNINo);
			this.gbPayrollDetails.Controls.Add(this.cmbUsualWorkCentre);
			this.gbPayrollDetails.Controls.Add(this.cbPaidSickness);
			this.gbPayrollDetails.Controls.Add(this.cbJoinedPensionScheme);
			this.gbPayrollDetails.Controls.Add(this.label45);
			this.gbPayrollDetails.Controls.Add(this.txtDepartment);
			this.gbPayrollDetails.Controls.Add(this.label47);
			this.gbPayrollDetails.Controls.Add(this.txtHourlyChargeOutRate);
			this.gbPayrollDetails.Controls.Add(this.label48);
			this.gbPayrollDetails.Controls.Add(this.txtHourlyCostRate);
			this.gbPayrollDetails.Controls.Add(this.label49);
			this.gbPayrollDetails.Controls.Add(this.txtHourlyPayRate);
			this.gbPayrollDetails.Controls.Add(this.label50);
			this.gbPayrollDetails.Controls.Add(this.txtCurrentAnnualSalary);
			this.gbPayrollDetails.Controls.Add(this.label51);
			this.gbPayrollDetails.Controls.Add(this.txtContractedHoursOfWork);
			this.gbPayrollDetails.Controls.Add(this.label52);
			this.gbPayrollDetails.Controls.Add(this.label53);
			this.gbPayrollDetails.Controls.Add(this.label54);
			this.gbPayrollDetails.ForeColor = System.Drawing.Color.FromArgb(0,0,192);
			this.gbPayrollDetails.Location = new System.Drawing.Point(11, 12);
			this.gbPayrollDetails.Name = "gbPayrollDetails";
			this.gbPayrollDetails.Size = new System.Drawing.Size(247, 599);
			this.gbPayrollDetails.TabIndex = 2;
			this.gbPayrollDetails.TabStop = false;
			this.gbPayrollDetails.Text = "Payroll Details";
			this.cbUseUsualWorkCentre.AutoSize = true;
			this.cbUseUsualWorkCentre.ForeColor = System.Drawing.Color.Black;
			this.cbUseUsualWorkCentre.Location = new System.Drawing.Point(10, 74);
			this.cbUseUsualWorkCentre.Name = "cbUseUsualWorkCentre";
			this.cbUseUsualWorkCentre.Size = new System.Drawing.Size(233, 17);
			this.cbUseUsualWorkCentre.TabIndex = 33;
			this.cbUseUsualWorkCentre.Text = "Use Usual Work Centre On SFDC Bookings";
			this.cbUseUsualWorkCentre.UseVisualStyleBackColor = true;
			this.cbUseUsualWorkCentre.Click += new System.EventHandler(this.setChangesMadeAsTrue);
			this.btnCreateHoliday.ForeColor = System.Drawing.Color.Black;
			this.btnCreateHoliday.Location = new System.Drawing.Point(6, 565);
			this.btnCreateHoliday.Name = "btnCreateHoliday";
			this.btnCreateHoliday.Size = new System.Drawing.Size(235, 26);
			this.btnCreateHoliday.TabIndex = 32;
			this.btnCreateHoliday.Text = "Create Bank + Shutdown Holiday Records";
			this.btnCreateHoliday.UseVisualStyleBackColor = true;
			this.btnCreateHoliday.Click += new System.EventHandler(this.btnCreateHoliday_Click);
			this.cmbPayrollFrequency.ForeColor = System.Drawing.Color.Black;
			this.cmbPayrollFrequency.Location = new System.Drawing.Point(108, 272);
			this.cmbPayrollFrequency.Name = "cmbPayrollFrequency";
			this.cmbPayrollFrequency.ReadOnly = true;
			this.cmbPayrollFrequency.Size = new System.Drawing.Size(129, 20);
			this.cmbPayrollFrequency.TabIndex = 31;
			this.cmbPayrollFrequency.TabStop = false;
			this.txtNINo.Location = new System.Drawing.Point(41, 18);
			this.txtNINo.Mask = "AA 00 00 00 A";
			this.txtNINo.Name = "txtNINo";
			this.txtNINo.Size = new System.Drawing.Size(93, 20);
			this.txtNINo.TabIndex = 2;
			this.txtNINo.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.cmbUsualWorkCentre.ForeColor = System.Drawing.Color.Black;
			this.cmbUsualWorkCentre.FormattingEnabled = true;
			this.cmbUsualWorkCentre.Location = new System.Drawing.Point(110, 48);
			this.cmbUsualWorkCentre.Name = "cmbUsualWorkCentre";
			this.cmbUsualWorkCentre.Size = new System.Drawing.Size(127, 21);
			this.cmbUsualWorkCentre.TabIndex = 4;
			this.cmbUsualWorkCentre.SelectedIndexChanged += new System.EventHandler(this.cmbUsualWorkCentre_SelectedIndexChanged);
			this.cmbUsualWorkCentre.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.cbPaidSickness.AutoSize = true;
			this.cbPaidSickness.ForeColor = System.Drawing.Color.Black;
			this.cbPaidSickness.Location = new System.Drawing.Point(144, 20);
			this.cbPaidSickness.Name = "cbPaidSickness";
			this.cbPaidSickness.Size = new System.Drawing.Size(93, 17);
			this.cbPaidSickness.TabIndex = 3;
			this.cbPaidSickness.Text = "Paid Sickness";
			this.cbPaidSickness.UseVisualStyleBackColor = true;
			this.cbPaidSickness.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.cbJoinedPensionScheme.AutoSize = true;
			this.cbJoinedPensionScheme.ForeColor = System.Drawing.Color.Black;
			this.cbJoinedPensionScheme.Location = new System.Drawing.Point(10, 334);
			this.cbJoinedPensionScheme.Name = "cbJoinedPensionScheme";
			this.cbJoinedPensionScheme.Size = new System.Drawing.Size(140, 17);
			this.cbJoinedPensionScheme.TabIndex = 8;
			this.cbJoinedPensionScheme.Text = "Joined Pension Scheme";
			this.cbJoinedPensionScheme.UseVisualStyleBackColor = true;
			this.cbJoinedPensionScheme.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.label45.AutoSize = true;
			this.label45.ForeColor = System.Drawing.Color.Black;
			this.label45.Location = new System.Drawing.Point(7, 244);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(120, 13);
			this.label45.TabIndex = 30;
			this.label45.Text = "Hourly Charge Out Rate";
			this.txtDepartment.ForeColor = System.Drawing.Color.Black;
			this.txtDepartment.Location = new System.Drawing.Point(108, 302);
			this.txtDepartment.Name = "txtDepartment";
			this.txtDepartment.ReadOnly = true;
			this.txtDepartment.Size = new System.Drawing.Size(129, 20);
			this.txtDepartment.TabIndex = 27;
			this.txtDepartment.TabStop = false;
			this.txtDepartment.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.label47.AutoSize = true;
			this.label47.ForeColor = System.Drawing.Color.Black;
			this.label47.Location = new System.Drawing.Point(7, 305);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(62, 13);
			this.label47.TabIndex = 26;
			this.label47.Text = "Department";
			this.txtHourlyChargeOutRate.ForeColor = System.Drawing.Color.Black;
			this.txtHourlyChargeOutRate.Location = new System.Drawing.Point(144, 241);
			this.txtHourlyChargeOutRate.Name = "txtHourlyChargeOutRate";
			this.txtHourlyChargeOutRate.Size = new System.Drawing.Size(93, 20);
			this.txtHourlyChargeOutRate.TabIndex = 6;
			this.txtHourlyChargeOutRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtHourlyChargeOutRate.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.label48.AutoSize = true;
			this.label48.ForeColor = System.Drawing.Color.Black;
			this.label48.Location = new System.Drawing.Point(7, 275);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(62, 13);
			this.label48.TabIndex = 24;
			this.label48.Text = "Payroll Freq";
			this.txtHourlyCostRate.ForeColor = System.Drawing.Color.Black;
			this.txtHourlyCostRate.Location = new System.Drawing.Point(144, 211);
			this.txtHourlyCostRate.Name = "txtHourlyCostRate";
			this.txtHourlyCostRate.Size = new System.Drawing.Size(93, 20);
			this.txtHourlyCostRate.TabIndex = 5;
			this.txtHourlyCostRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtHourlyCostRate.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.label49.AutoSize = true;
			this.label49.ForeColor = System.Drawing.Color.Black;
			this.label49.Location = new System.Drawing.Point(7, 214);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(87, 13);
			this.label49.TabIndex = 22;
			this.label49.Text = "Hourly Cost Rate";
			this.txtHourlyPayRate.ForeColor = System.Drawing.Color.Black;
			this.txtHourlyPayRate.Location = new System.Drawing.Point(144, 181);
			this.txtHourlyPayRate.Name = "txtHourlyPayRate";
			this.txtHourlyPayRate.ReadOnly = true;
			this.txtHourlyPayRate.Size = new System.Drawing.Size(93, 20);
			this.txtHourlyPayRate.TabIndex = 21;
			this.txtHourlyPayRate.TabStop = false;
			this.txtHourlyPayRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtHourlyPayRate.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.label50.AutoSize = true;
			this.label50.ForeColor = System.Drawing.Color.Black;
			this.label50.Location = new System.Drawing.Point(7, 184);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(84, 13);
			this.label50.TabIndex = 20;
			this.label50.Text = "Hourly Pay Rate";
			this.txtCurrentAnnualSalary.ForeColor = System.Drawing.Color.Black;
			this.txtCurrentAnnualSalary.Location = new System.Drawing.Point(144, 151);
			this.txtCurrentAnnualSalary.Name = "txtCurrentAnnualSalary";
			this.txtCurrentAnnualSalary.ReadOnly = true;
			this.txtCurrentAnnualSalary.Size = new System.Drawing.Size(93, 20);
			this.txtCurrentAnnualSalary.TabIndex = 19;
			this.txtCurrentAnnualSalary.TabStop = false;
			this.txtCurrentAnnualSalary.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCurrentAnnualSalary.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.label51.AutoSize = true;
			this.label51.ForeColor = System.Drawing.Color.Black;
			this.label51.Location = new System.Drawing.Point(7, 154);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(124, 13);
			this.label51.TabIndex = 18;
			this.label51.Text = "Current Annual Salary (£)";
			this.txtContractedHoursOfWork.ForeColor = System.Drawing.Color.Black;
			this.txtContractedHoursOfWork.Location = new System.Drawing.Point(144, 121);
			this.txtContractedHoursOfWork.Name = "txtContractedHoursOfWork";
			this.txtContractedHoursOfWork.ReadOnly = true;
			this.txtContractedHoursOfWork.Size = new System.Drawing.Size(93, 20);
			this.txtContractedHoursOfWork.TabIndex = 17;
			this.txtContractedHoursOfWork.TabStop = false;
			this.txtContractedHoursOfWork.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtContractedHoursOfWork.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.label52.AutoSize = true;
			this.label52.ForeColor = System.Drawing.Color.Black;
			this.label52.Location = new System.Drawing.Point(7, 124);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(131, 13);
			this.label52.TabIndex = 16;
			this.label52.Text = "Contracted Hours of Work";
			this.label53.AutoSize = true;
			this.label53.ForeColor = System.Drawing.Color.Black;
			this.label53.Location = new System.Drawing.Point(7, 51);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(97, 13);
			this.label53.TabIndex = 14;
			this.label53.Text = "Usual Work Centre";
			this.label54.AutoSize = true;
			this.label54.ForeColor = System.Drawing.Color.Black;
			this.label54.Location = new System.Drawing.Point(7, 21);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(28, 13);
			this.label54.TabIndex = 12;
			this.label54.Text = "NI #";
			this.tpOther.Controls.Add(this.groupBox3);
			this.tpOther.Controls.Add(this.gbEmailSignature);
			this.tpOther.Controls.Add(this.gbPersonnelNotes);
			this.tpOther.Controls.Add(this.gbSFDCTAOptions);
			this.tpOther.Controls.Add(this.gbNextOfKinDetails);
			this.tpOther.Location = new System.Drawing.Point(4, 22);
			this.tpOther.Name = "tpOther";
			this.tpOther.Padding = new System.Windows.Forms.Padding(3);
			this.tpOther.Size = new System.Drawing.Size(1200, 617);
			this.tpOther.TabIndex = 3;
			this.tpOther.Text = "Other";
			this.tpOther.UseVisualStyleBackColor = true;
			this.groupBox3.Controls.Add(this.txtEmailURL);
			this.groupBox3.ForeColor = System.Drawing.Color.FromArgb(0,0,192);
			this.groupBox3.Location = new System.Drawing.Point(11, 252);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(341, 46);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Email URL (Webmail)";
			this.txtEmailURL.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.txtEmailURL.Location = new System.Drawing.Point(15, 18);
			this.txtEmailURL.Name = "txtEmailURL";
			this.txtEmailURL.Size = new System.Drawing.Size(309, 20);
			this.txtEmailURL.TabIndex = 2;
			this.txtEmailURL.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.gbEmailSignature.ForeColor = System.Drawing.Color.FromArgb(0,0,192);
			this.gbEmailSignature.Location = new System.Drawing.Point(358, 15);
			this.gbEmailSignature.Name = "gbEmailSignature";
			this.gbEmailSignature.Size = new System.Drawing.Size(832, 596);
			this.gbEmailSignature.TabIndex = 6;
			this.gbEmailSignature.TabStop = false;
			this.gbEmailSignature.Text = "Email Signature";
			this.gbPersonnelNotes.Controls.Add(this.txtNotes);
			this.gbPersonnelNotes.ForeColor = System.Drawing.Color.FromArgb(0,0,192);
			this.gbPersonnelNotes.Location = new System.Drawing.Point(11, 15);
			this.gbPersonnelNotes.Name = "gbPersonnelNotes";
			this.gbPersonnelNotes.Size = new System.Drawing.Size(341, 231);
			this.gbPersonnelNotes.TabIndex = 5;
			this.gbPersonnelNotes.TabStop = false;
			this.gbPersonnelNotes.Text = "Personnel Notes";
			this.txtNotes.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.txtNotes.Location = new System.Drawing.Point(15, 21);
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Size = new System.Drawing.Size(309, 199);
			this.txtNotes.TabIndex = 1;
			this.txtNotes.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);

			this.gbSFDCTAOptions.Controls.Add(this.btnClearTeamLeader);
			this.gbSFDCTAOptions.Controls.Add(this.btnLookupTeamLeader);
			this.gbSFDCTAOptions.Controls.Add(this.txtTeamLeaderName);
			this.gbSFDCTAOptions.Controls.Add(this.label82);
			this.gbSFDCTAOptions.Controls.Add(this.cmbDefaultNonProductionCode);
			this.gbSFDCTAOptions.Controls.Add(this.label80);
			this.gbSFDCTAOptions.Controls.Add(this.cbAssumedClockings);
			this.gbSFDCTAOptions.Controls.Add(this.cbBackFillSFDC);
			this.gbSFDCTAOptions.Controls.Add(this.cbManualTimesheet);
			this.gbSFDCTAOptions.Controls.Add(this.cbTA);
			this.gbSFDCTAOptions.Controls.Add(this.cbSFDC);
			this.gbSFDCTAOptions.ForeColor = System.Drawing.Color.FromArgb(0,0,192);
			this.gbSFDCTAOptions.Location = new System.Drawing.Point(11, 438);
			this.gbSFDCTAOptions.Name = "gbSFDCTAOptions";
			this.gbSFDCTAOptions.Size = new System.Drawing.Size(341, 173);
			this.gbSFDCTAOptions.TabIndex = 4;
			this.gbSFDCTAOptions.TabStop = false;
			this.gbSFDCTAOptions.Text = "SFDC / TA Options";
			this.btnClearTeamLeader.ForeColor = System.Drawing.Color.Black;
			this.btnClearTeamLeader.Image = global::NORNEREN.Properties.Resources.cross;
			this.btnClearTeamLeader.Location = new System.Drawing.Point(306, 97);
			this.btnClearTeamLeader.Name = "btnClearTeamLeader";
			this.btnClearTeamLeader.Size = new System.Drawing.Size(29, 23);
			this.btnClearTeamLeader.TabIndex = 1912;
			this.btnClearTeamLeader.UseVisualStyleBackColor = true;
			this.btnClearTeamLeader.Click += new System.EventHandler(this.btnClearTeamLeader_Click);
			this.btnLookupTeamLeader.ForeColor = System.Drawing.Color.Black;
			this.btnLookupTeamLeader.Location = new System.Drawing.Point(277, 97);
			this.btnLookupTeamLeader.Name = "btnLookupTeamLeader";
			this.btnLookupTeamLeader.Size = new System.Drawing.Size(29, 23);
			this.btnLookupTeamLeader.TabIndex = 1911;
			this.btnLookupTeamLeader.Text = "...";
			this.btnLookupTeamLeader.UseVisualStyleBackColor = true;
			this.btnLookupTeamLeader.Click += new System.EventHandler(this.btnLookupTeamLeader_Click);
			this.txtTeamLeaderName.ForeColor = System.Drawing.Color.Black;
			this.txtTeamLeaderName.Location = new System.Drawing.Point(123, 99);
			this.txtTeamLeaderName.Name = "txtTeamLeaderName";
			this.txtTeamLeaderName.ReadOnly = true;
			this.txtTeamLeaderName.Size = new System.Drawing.Size(152, 20);
			this.txtTeamLeaderName.TabIndex = 36;
			this.label82.AutoSize = true;
			this.label82.ForeColor = System.Drawing.Color.Black;
			this.label82.Location = new System.Drawing.Point(5, 102);
			this.label82.Name = "label82";
			this.label82.Size = new System.Drawing.Size(117, 13);
			this.label82.TabIndex = 35;
			this.label82.Text = "Team Leader/Manager";
			this.cmbDefaultNonProductionCode.DropDownHeight = 200;
			this.cmbDefaultNonProductionCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDefaultNonProductionCode.DropDownWidth = 250;
			this.cmbDefaultNonProductionCode.FormattingEnabled = true;
			this.cmbDefaultNonProductionCode.IntegralHeight = false;
			this.cmbDefaultNonProductionCode.Location = new System.Drawing.Point(157, 69);
			this.cmbDefaultNonProductionCode.Name = "cmbDefaultNonProductionCode";
			this.cmbDefaultNonProductionCode.Size = new System.Drawing.Size(178, 21);
			this.cmbDefaultNonProductionCode.TabIndex = 34;
			this.cmbDefaultNonProductionCode.SelectionChangeCommitted += new System.EventHandler(this.cmbDefaultNonProductionCode_SelectionChangeCommitted);
			this.label80.AutoSize = true;
			this.label80.ForeColor = System.Drawing.Color.Black;
			this.label80.Location = new System.Drawing.Point(5, 72);
			this.label80.Name = "label80";
			this.label80.Size = new System.Drawing.Size(146, 13);
			this.label80.TabIndex = 33;
			this.label80.Text = "Default Non-Productive Code";
			this.cbAssumedClockings.AutoSize = true;
			this.cbAssumedClockings.ForeColor = System.Drawing.Color.Black;
			this.cbAssumedClockings.Location = new System.Drawing.Point(115, 42);
			this.cbAssumedClockings.Name = "cbAssumedClockings";
			this.cbAssumedClockings.Size = new System.Drawing.Size(118, 17);
			this.cbAssumedClockings.TabIndex = 31;
			this.cbAssumedClockings.Text = "Assumed Clockings";
			this.cbAssumedClockings.UseVisualStyleBackColor = true;
			this.cbAssumedClockings.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.cbBackFillSFDC.AutoSize = true;
			this.cbBackFillSFDC.ForeColor = System.Drawing.Color.Black;
			this.cbBackFillSFDC.Location = new System.Drawing.Point(9, 42);
			this.cbBackFillSFDC.Name = "cbBackFillSFDC";
			this.cbBackFillSFDC.Size = new System.Drawing.Size(97, 17);
			this.cbBackFillSFDC.TabIndex = 30;
			this.cbBackFillSFDC.Text = "Back Fill SFDC";
			this.cbBackFillSFDC.UseVisualStyleBackColor = true;
			this.cbBackFillSFDC.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.cbManualTimesheet.AutoSize = true;
			this.cbManualTimesheet.ForeColor = System.Drawing.Color.Black;
			this.cbManualTimesheet.Location = new System.Drawing.Point(115, 21);
			this.cbManualTimesheet.Name = "cbManualTimesheet";
			this.cbManualTimesheet.Size = new System.Drawing.Size(113, 17);
			this.cbManualTimesheet.TabIndex = 29;
			this.cbManualTimesheet.Text = "Manual Timesheet";
			this.cbManualTimesheet.UseVisualStyleBackColor = true;
			this.cbManualTimesheet.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.cbTA.AutoSize = true;
			this.cbTA.ForeColor = System.Drawing.Color.Black;
			this.cbTA.Location = new System.Drawing.Point(69, 21);
			this.cbTA.Name = "cbTA";
			this.cbTA.Size = new System.Drawing.Size(40, 17);
			this.cbTA.TabIndex = 28;
			this.cbTA.Text = "TA";
			this.cbTA.UseVisualStyleBackColor = true;
			this.cbTA.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.cbSFDC.AutoSize = true;
			this.cbSFDC.ForeColor = System.Drawing.Color.Black;
			this.cbSFDC.Location = new System.Drawing.Point(9, 21);
			this.cbSFDC.Name = "cbSFDC";
			this.cbSFDC.Size = new System.Drawing.Size(54, 17);
			this.cbSFDC.TabIndex = 27;
			this.cbSFDC.Text = "SFDC";
			this.cbSFDC.UseVisualStyleBackColor = true;
			this.cbSFDC.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.gbNextOfKinDetails.Controls.Add(this.txtNOKRelationship);
			this.gbNextOfKinDetails.Controls.Add(this.txtNOKTelephone);
			this.gbNextOfKinDetails.Controls.Add(this.label56);
			this.gbNextOfKinDetails.Controls.Add(this.txtNOKName);
			this.gbNextOfKinDetails.Controls.Add(this.label57);
			this.gbNextOfKinDetails.Controls.Add(this.label58);
			this.gbNextOfKinDetails.ForeColor = System.Drawing.Color.FromArgb(0,0,192);
			this.gbNextOfKinDetails.Location = new System.Drawing.Point(11, 303);
			this.gbNextOfKinDetails.Name = "gbNextOfKinDetails";
			this.gbNextOfKinDetails.Size = new System.Drawing.Size(341, 129);
			this.gbNextOfKinDetails.TabIndex = 3;
			this.gbNextOfKinDetails.TabStop = false;
			this.gbNextOfKinDetails.Text = "Next of Kin Details";
			this.txtNOKRelationship.ForeColor = System.Drawing.Color.Black;
			this.txtNOKRelationship.Location = new System.Drawing.Point(92, 59);
			this.txtNOKRelationship.Name = "txtNOKRelationship";
			this.txtNOKRelationship.Size = new System.Drawing.Size(232, 20);
			this.txtNOKRelationship.TabIndex = 4;
			this.txtNOKRelationship.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.txtNOKTelephone.ForeColor = System.Drawing.Color.Black;
			this.txtNOKTelephone.Location = new System.Drawing.Point(92, 89);
			this.txtNOKTelephone.Name = "txtNOKTelephone";
			this.txtNOKTelephone.Size = new System.Drawing.Size(232, 20);
			this.txtNOKTelephone.TabIndex = 5;
			this.txtNOKTelephone.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.label56.AutoSize = true;
			this.label56.ForeColor = System.Drawing.Color.Black;
			this.label56.Location = new System.Drawing.Point(19, 92);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(58, 13);
			this.label56.TabIndex = 18;
			this.label56.Text = "Telephone";
			this.txtNOKName.ForeColor = System.Drawing.Color.Black;
			this.txtNOKName.Location = new System.Drawing.Point(92, 29);
			this.txtNOKName.Name = "txtNOKName";
			this.txtNOKName.Size = new System.Drawing.Size(232, 20);
			this.txtNOKName.TabIndex = 3;
			this.txtNOKName.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.label57.AutoSize = true;
			this.label57.ForeColor = System.Drawing.Color.Black;
			this.label57.Location = new System.Drawing.Point(19, 62);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(65, 13);
			this.label57.TabIndex = 16;
			this.label57.Text = "Relationship";
			this.label58.AutoSize = true;
			this.label58.ForeColor = System.Drawing.Color.Black;
			this.label58.Location = new System.Drawing.Point(19, 32);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(35, 13);
			this.label58.TabIndex = 14;
			this.label58.Text = "Name";
			this.tpTraining.Controls.Add(this.btnAddTraining);
			this.tpTraining.Controls.Add(this.dgvTraning);
			this.tpTraining.Location = new System.Drawing.Point(4, 22);
			this.tpTraining.Name = "tpTraining";
			this.tpTraining.Padding = new System.Windows.Forms.Padding(3);
			this.tpTraining.Size = new System.Drawing.Size(1200, 617);
			this.tpTraining.TabIndex = 4;
			this.tpTraining.Text = "Training";
			this.tpTraining.UseVisualStyleBackColor = true;
			this.btnAddTraining.Image = global::NORNEREN.Properties.Resources.plus;
			this.btnAddTraining.Location = new System.Drawing.Point(6, 6);
			this.btnAddTraining.Name = "btnAddTraining";
			this.btnAddTraining.Size = new System.Drawing.Size(36, 29);
			this.btnAddTraining.TabIndex = 3;
			this.toolTip1.SetToolTip(this.btnAddTraining, "Add Record");
			this.btnAddTraining.UseVisualStyleBackColor = true;
			this.btnAddTraining.Click += new System.EventHandler(this.btnAddTraining_Click);
			this.dgvTraning.AllowUserToAddRows = false;
			this.dgvTraning.AllowUserToDeleteRows = false;
			this.dgvTraning.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvTraning.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.TrDate,
			this.TrCourse,
			this.TrVenue,
			this.TrEventID});
			this.dgvTraning.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvTraning.Location = new System.Drawing.Point(3, 3);
			this.dgvTraning.Name = "dgvTraning";
			this.dgvTraning.ReadOnly = true;
			this.dgvTraning.Size = new System.Drawing.Size(1194, 611);
			this.dgvTraning.TabIndex = 1;
			this.dgvTraning.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTraning_CellContentDoubleClick);
			this.dgvTraning.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTraning_CellDoubleClick);
			// 
			// TrDate
			// 
			this.TrDate.DataPropertyName = "Date";
			this.TrDate.HeaderText = "Training Date";
			this.TrDate.Name = "TrDate";
			this.TrDate.ReadOnly = true;
			this.TrDate.Width = 80;
			// 
			// TrCourse
			// 
			this.TrCourse.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.TrCourse.DataPropertyName = "Event_Subject";
			this.TrCourse.HeaderText = "Course";
			this.TrCourse.Name = "TrCourse";
			this.TrCourse.ReadOnly = true;
			// 
			// TrVenue
			// 
			this.TrVenue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.TrVenue.DataPropertyName = "Event_Details";
			this.TrVenue.HeaderText = "Venue / Details";
			this.TrVenue.Name = "TrVenue";
			this.TrVenue.ReadOnly = true;
			// 
			// TrEventID
			// 
			this.TrEventID.DataPropertyName = "Event_ID";
			this.TrEventID.HeaderText = "TrEventID";
			this.TrEventID.Name = "TrEventID";
			this.TrEventID.ReadOnly = true;
			this.TrEventID.Visible = false;
			this.tpClockingPatterns.Controls.Add(this.btnClearClockingPattern);
			this.tpClockingPatterns.Controls.Add(this.groupBox6);
			this.tpClockingPatterns.Controls.Add(this.groupBox5);
			this.tpClockingPatterns.Controls.Add(this.groupBox2);
			this.tpClockingPatterns.Controls.Add(this.btnViewCorrectClockings);
			this.tpClockingPatterns.Controls.Add(this.dgvCP);
			this.tpClockingPatterns.Controls.Add(this.label69);
			this.tpClockingPatterns.Controls.Add(this.txtClockingPatternsInfo);
			this.tpClockingPatterns.Controls.Add(this.btnSelectCreateNewCP);
			this.tpClockingPatterns.Location = new System.Drawing.Point(4, 22);
			this.tpClockingPatterns.Name = "tpClockingPatterns";
			this.tpClockingPatterns.Padding = new System.Windows.Forms.Padding(3);
			this.tpClockingPatterns.Size = new System.Drawing.Size(1200, 617);
			this.tpClockingPatterns.TabIndex = 5;
			this.tpClockingPatterns.Text = "Clocking Patterns";
			this.tpClockingPatterns.UseVisualStyleBackColor = true;
			this.btnClearClockingPattern.Image = global::NORNEREN.Properties.Resources.cross;
			this.btnClearClockingPattern.Location = new System.Drawing.Point(701, 18);
			this.btnClearClockingPattern.Name = "btnClearClockingPattern";
			this.btnClearClockingPattern.Size = new System.Drawing.Size(71, 23);
			this.btnClearClockingPattern.TabIndex = 103;
			this.btnClearClockingPattern.Text = "Clear";
			this.btnClearClockingPattern.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnClearClockingPattern.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnClearClockingPattern, "Remove clocking pattern from this person.");
			this.btnClearClockingPattern.UseVisualStyleBackColor = true;
			this.btnClearClockingPattern.Click += new System.EventHandler(this.btnClearClockingPattern_Click);
			this.groupBox6.Controls.Add(this.txtAECM);
			this.groupBox6.Controls.Add(this.label74);
			this.groupBox6.Location = new System.Drawing.Point(32, 468);
			this.groupBox6.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox6.Size = new System.Drawing.Size(426, 84);
			this.groupBox6.TabIndex = 102;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Allowable Early Clock-In Minutes";
			this.txtAECM.Location = new System.Drawing.Point(369, 58);
			this.txtAECM.Name = "txtAECM";
			this.txtAECM.Size = new System.Drawing.Size(46, 20);
			this.txtAECM.TabIndex = 100;
			this.txtAECM.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.label74.AutoSize = true;
			this.label74.Location = new System.Drawing.Point(15, 24);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(383, 39);
			this.label74.TabIndex = 99;
			this.label74.Text = resources.GetString("label74.Text");
			this.groupBox5.Controls.Add(this.txtRoundingInterval);
			this.groupBox5.Controls.Add(this.label73);
			this.groupBox5.Location = new System.Drawing.Point(472, 468);
			this.groupBox5.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox5.Size = new System.Drawing.Size(424, 84);
			this.groupBox5.TabIndex = 101;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Clocking Rounding Interval (Mins)";
			this.txtRoundingInterval.Location = new System.Drawing.Point(363, 43);
			this.txtRoundingInterval.Name = "txtRoundingInterval";
			this.txtRoundingInterval.Size = new System.Drawing.Size(46, 20);
			this.txtRoundingInterval.TabIndex = 100;
			this.txtRoundingInterval.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
			this.label73.AutoSize = true;
			this.label73.Location = new System.Drawing.Point(15, 16);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(315, 52);
			this.label73.TabIndex = 99;
			this.label73.Text = resources.GetString("label73.Text");
			this.groupBox2.Controls.Add(this.textBox1);
			this.groupBox2.Controls.Add(this.textBox2);
			this.groupBox2.Controls.Add(this.txtDaysTotal);
			this.groupBox2.Controls.Add(this.textBox20);
			this.groupBox2.Controls.Add(this.textBox21);
			this.groupBox2.Controls.Add(this.txtSaturdayTotal);
			this.groupBox2.Controls.Add(this.label62);
			this.groupBox2.Controls.Add(this.textBox17);
			this.groupBox2.Controls.Add(this.textBox18);
			this.groupBox2.Controls.Add(this.lblClockingPatternsInfo);
			this.groupBox2.Controls.Add(this.txtFridayTotal);
			this.groupBox2.Controls.Add(this.label61);
			this.groupBox2.Controls.Add(this.textBox14);
			this.groupBox2.Controls.Add(this.textBox15);
			this.groupBox2.Controls.Add(this.txtThursdayTotal);
			this.groupBox2.Controls.Add(this.label60);
			this.groupBox2.Controls.Add(this.textBox11);
			this.groupBox2.Controls.Add(this.textBox12);
			this.groupBox2.Controls.Add(this.txtWednesdayTotal);
			this.groupBox2.Controls.Add(this.label59);
			this.groupBox2.Controls.Add(this.textBox8);
			this.groupBox2.Controls.Add(this.textBox9);
			this.groupBox2.Controls.Add(this.txtTuesdayTotal);
			this.groupBox2.Controls.Add(this.label55);
			this.groupBox2.Controls.Add(this.textBox5);
			this.groupBox2.Controls.Add(this.textBox6);
			this.groupBox2.Controls.Add(this.txtMondayTotal);
			this.groupBox2.Controls.Add(this.label46);
			this.groupBox2.Controls.Add(this.textBox4);
			this.groupBox2.Controls.Add(this.textBox3);
			this.groupBox2.Controls.Add(this.txtSundayTotal);
			this.groupBox2.Controls.Add(this.label44);
			this.groupBox2.Controls.Add(this.label43);
			this.groupBox2.Controls.Add(this.label35);
			this.groupBox2.Controls.Add(this.label26);
			this.groupBox2.Location = new System.Drawing.Point(472, 56);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(424, 406);
			this.groupBox2.TabIndex = 71;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Day Totals";
			this.textBox1.Location = new System.Drawing.Point(254, 219);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(46, 20);
			this.textBox1.TabIndex = 103;
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox2.Location = new System.Drawing.Point(190, 219);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(46, 20);
			this.textBox2.TabIndex = 102;
			this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtDaysTotal.Location = new System.Drawing.Point(126, 219);
			this.txtDaysTotal.Name = "txtDaysTotal";
			this.txtDaysTotal.ReadOnly = true;
			this.txtDaysTotal.Size = new System.Drawing.Size(46, 20);
			this.txtDaysTotal.TabIndex = 101;
			this.txtDaysTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox20.Location = new System.Drawing.Point(254, 194);
			this.textBox20.Name = "textBox20";
			this.textBox20.ReadOnly = true;
			this.textBox20.Size = new System.Drawing.Size(46, 20);
			this.textBox20.TabIndex = 100;
			this.textBox20.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox21.Location = new System.Drawing.Point(190, 194);
			this.textBox21.Name = "textBox21";
			this.textBox21.ReadOnly = true;
			this.textBox21.Size = new System.Drawing.Size(46, 20);
			this.textBox21.TabIndex = 99;
			this.textBox21.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtSaturdayTotal.Location = new System.Drawing.Point(126, 194);
			this.txtSaturdayTotal.Name = "txtSaturdayTotal";
			this.txtSaturdayTotal.ReadOnly = true;
			this.txtSaturdayTotal.Size = new System.Drawing.Size(46, 20);
			this.txtSaturdayTotal.TabIndex = 98;
			this.txtSaturdayTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.label62.AutoSize = true;
			this.label62.Location = new System.Drawing.Point(15, 197);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(49, 13);
			this.label62.TabIndex = 97;
			this.label62.Text = "Saturday";
			this.textBox17.Location = new System.Drawing.Point(254, 168);
			this.textBox17.Name = "textBox17";
			this.textBox17.ReadOnly = true;
			this.textBox17.Size = new System.Drawing.Size(46, 20);
			this.textBox17.TabIndex = 96;
			this.textBox17.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox18.Location = new System.Drawing.Point(190, 168);
			this.textBox18.Name = "textBox18";
			this.textBox18.ReadOnly = true;
			this.textBox18.Size = new System.Drawing.Size(46, 20);
			this.textBox18.TabIndex = 95;
			this.textBox18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.lblClockingPatternsInfo.BackColor = System.Drawing.SystemColors.Window;
			this.lblClockingPatternsInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblClockingPatternsInfo.Location = new System.Drawing.Point(18, 255);
			this.lblClockingPatternsInfo.Multiline = true;
			this.lblClockingPatternsInfo.Name = "lblClockingPatternsInfo";
			this.lblClockingPatternsInfo.ReadOnly = true;
			this.lblClockingPatternsInfo.Size = new System.Drawing.Size(391, 144);
			this.lblClockingPatternsInfo.TabIndex = 0;
			this.lblClockingPatternsInfo.Text = resources.GetString("lblClockingPatternsInfo.Text");
			this.txtFridayTotal.Location = new System.Drawing.Point(126, 168);
			this.txtFridayTotal.Name = "txtFridayTotal";
			this.txtFridayTotal.ReadOnly = true;
			this.txtFridayTotal.Size = new System.Drawing.Size(46, 20);
			this.txtFridayTotal.TabIndex = 94;
			this.txtFridayTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.label61.AutoSize = true;
			this.label61.Location = new System.Drawing.Point(15, 171);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(35, 13);
			this.label61.TabIndex = 93;
			this.label61.Text = "Friday";
			this.textBox14.Location = new System.Drawing.Point(254, 142);
			this.textBox14.Name = "textBox14";
			this.textBox14.ReadOnly = true;
			this.textBox14.Size = new System.Drawing.Size(46, 20);
			this.textBox14.TabIndex = 92;
			this.textBox14.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox15.Location = new System.Drawing.Point(190, 142);
			this.textBox15.Name = "textBox15";
			this.textBox15.ReadOnly = true;
			this.textBox15.Size = new System.Drawing.Size(46, 20);
			this.textBox15.TabIndex = 91;
			this.textBox15.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtThursdayTotal.Location = new System.Drawing.Point(126, 142);
			this.txtThursdayTotal.Name = "txtThursdayTotal";
			this.txtThursdayTotal.ReadOnly = true;
			this.txtThursdayTotal.Size = new System.Drawing.Size(46, 20);
			this.txtThursdayTotal.TabIndex = 90;
			this.txtThursdayTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.label60.AutoSize = true;
			this.label60.Location = new System.Drawing.Point(15, 145);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(51, 13);
			this.label60.TabIndex = 89;
			this.label60.Text = "Thursday";
			this.textBox11.Location = new System.Drawing.Point(254, 116);
			this.textBox11.Name = "textBox11";
			this.textBox11.ReadOnly = true;
			this.textBox11.Size = new System.Drawing.Size(46, 20);
			this.textBox11.TabIndex = 88;
			this.textBox11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox12.Location = new System.Drawing.Point(190, 116);
			this.textBox12.Name = "textBox12";
			this.textBox12.ReadOnly = true;
			this.textBox12.Size = new System.Drawing.Size(46, 20);
			this.textBox12.TabIndex = 87;
			this.textBox12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtWednesdayTotal.Location = new System.Drawing.Point(126, 116);
			this.txtWednesdayTotal.Name = "txtWednesdayTotal";
			this.txtWednesdayTotal.ReadOnly = true;
			this.txtWednesdayTotal.Size = new System.Drawing.Size(46, 20);
			this.txtWednesdayTotal.TabIndex = 86;
			this.txtWednesdayTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.label59.AutoSize = true;
			this.label59.Location = new System.Drawing.Point(15, 119);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(64, 13);
			this.label59.TabIndex = 85;
			this.label59.Text = "Wednesday";
			this.textBox8.Location = new System.Drawing.Point(254, 90);
			this.textBox8.Name = "textBox8";
			this.textBox8.ReadOnly = true;
			this.textBox8.Size = new System.Drawing.Size(46, 20);
			this.textBox8.TabIndex = 84;
			this.textBox8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox9.Location = new System.Drawing.Point(190, 90);
			this.textBox9.Name = "textBox9";
			this.textBox9.ReadOnly = true;
			this.textBox9.Size = new System.Drawing.Size(46, 20);
			this.textBox9.TabIndex = 83;
			this.textBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTuesdayTotal.Location = new System.Drawing.Point(126, 90);
			this.txtTuesdayTotal.Name = "txtTuesdayTotal";
			this.txtTuesdayTotal.ReadOnly = true;
			this.txtTuesdayTotal.Size = new System.Drawing.Size(46, 20);
			this.txtTuesdayTotal.TabIndex = 82;
			this.txtTuesdayTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.label55.AutoSize = true;
			this.label55.Location = new System.Drawing.Point(15, 93);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(48, 13);
			this.label55.TabIndex = 81;
			this.label55.Text = "Tuesday";
			this.textBox5.Location = new System.Drawing.Point(254, 64);
			this.textBox5.Name = "textBox5";
			this.textBox5.ReadOnly = true;
			this.textBox5.Size = new System.Drawing.Size(46, 20);
			this.textBox5.TabIndex = 80;
			this.textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox6.Location = new System.Drawing.Point(190, 64);
			this.textBox6.Name = "textBox6";
			this.textBox6.ReadOnly = true;
			this.textBox6.Size = new System.Drawing.Size(46, 20);
			this.textBox6.TabIndex = 79;
			this.textBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMondayTotal.Location = new System.Drawing.Point(126, 64);
			this.txtMondayTotal.Name = "txtMondayTotal";
			this.txtMondayTotal.ReadOnly = true;
			this.txtMondayTotal.Size = new System.Drawing.Size(46, 20);
			this.txtMondayTotal.TabIndex = 78;
			this.txtMondayTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(15, 67);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(45, 13);
			this.label46.TabIndex = 77;
			this.label46.Text = "Monday";
			this.textBox4.Location = new System.Drawing.Point(254, 38);
			this.textBox4.Name = "textBox4";
			this.textBox4.ReadOnly = true;
			this.textBox4.Size = new System.Drawing.Size(46, 20);
			this.textBox4.TabIndex = 76;
			this.textBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox3.Location = new System.Drawing.Point(190, 38);
			this.textBox3.Name = "textBox3";
			this.textBox3.ReadOnly = true;
			this.textBox3.Size = new System.Drawing.Size(46, 20);
			this.textBox3.TabIndex = 75;
			this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtSundayTotal.Location = new System.Drawing.Point(126, 38);
			this.txtSundayTotal.Name = "txtSundayTotal";
			this.txtSundayTotal.ReadOnly = true;
			this.txtSundayTotal.Size = new System.Drawing.Size(46, 20);
			this.txtSundayTotal.TabIndex = 74;
			this.txtSundayTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.label44.AutoSize = true;
			this.label44.Location = new System.Drawing.Point(123, 16);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(31, 13);
			this.label44.TabIndex = 73;
			this.label44.Text = "Total";
			this.label43.AutoSize = true;
			this.label43.Location = new System.Drawing.Point(251, 16);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(41, 13);
			this.label43.TabIndex = 72;
			this.label43.Text = "Band 2";
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(187, 16);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(41, 13);
			this.label35.TabIndex = 71;
			this.label35.Text = "Band 1";
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(15, 41);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(43, 13);
			this.label26.TabIndex = 70;
			this.label26.Text = "Sunday";
			this.btnViewCorrectClockings.Location = new System.Drawing.Point(775, 18);
			this.btnViewCorrectClockings.Name = "btnViewCorrectClockings";
			this.btnViewCorrectClockings.Size = new System.Drawing.Size(141, 23);
			this.btnViewCorrectClockings.TabIndex = 69;
			this.btnViewCorrectClockings.Text = "View / Correct Clockings";
			this.btnViewCorrectClockings.UseVisualStyleBackColor = true;
			this.btnViewCorrectClockings.Click += new System.EventHandler(this.btnEditCP_Click);
			this.dgvCP.AllowUserToAddRows = false;
			this.dgvCP.AllowUserToDeleteRows = false;
			this.dgvCP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvCP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Day,
			this.CP_Code,
			this.Description2,
			this.Clock_In_Time,
			this.Clock_Out_Time,
			this.Hrs});
			this.dgvCP.Location = new System.Drawing.Point(32, 56);
			this.dgvCP.Name = "dgvCP";
			this.dgvCP.ReadOnly = true;
			this.dgvCP.Size = new System.Drawing.Size(426, 406);
			this.dgvCP.TabIndex = 68;
			// 
			// Day
			// 
			this.Day.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Day.DataPropertyName = "Day";
			this.Day.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
			this.Day.HeaderText = "Day";
			this.Day.Name = "Day";
			this.Day.ReadOnly = true;
			this.Day.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// CP_Code
			// 
			this.CP_Code.DataPropertyName = "CP_Code";
			this.CP_Code.HeaderText = "CP_Code";
			this.CP_Code.Name = "CP_Code";
			this.CP_Code.ReadOnly = true;
			this.CP_Code.Visible = false;
			// 
			// Description2
			// 
			this.Description2.DataPropertyName = "Description";
			this.Description2.HeaderText = "Description2";
			this.Description2.Name = "Description2";
			this.Description2.ReadOnly = true;
			this.Description2.Visible = false;
			// 
			// Clock_In_Time
			// 
			this.Clock_In_Time.DataPropertyName = "Clock_In_Time";
			dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle38.Format = "t";
			this.Clock_In_Time.DefaultCellStyle = dataGridViewCellStyle38;
			this.Clock_In_Time.HeaderText = "Clock-In Time";
			this.Clock_In_Time.Name = "Clock_In_Time";
			this.Clock_In_Time.ReadOnly = true;
			this.Clock_In_Time.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Clock_In_Time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Clock_Out_Time
			// 
			this.Clock_Out_Time.DataPropertyName = "Clock_Out_Time";
			dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle39.Format = "t";
			this.Clock_Out_Time.DefaultCellStyle = dataGridViewCellStyle39;
			this.Clock_Out_Time.HeaderText = "Clock-Out Time";
			this.Clock_Out_Time.Name = "Clock_Out_Time";
			this.Clock_Out_Time.ReadOnly = true;
			this.Clock_Out_Time.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Clock_Out_Time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Hrs
			// 
			this.Hrs.DataPropertyName = "Hrs";
			dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle40.Format = "N2";
			this.Hrs.DefaultCellStyle = dataGridViewCellStyle40;
			this.Hrs.HeaderText = "Hours";
			this.Hrs.Name = "Hrs";
			this.Hrs.ReadOnly = true;
			this.Hrs.Width = 60;
			this.label69.AutoSize = true;
			this.label69.Location = new System.Drawing.Point(29, 23);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(122, 13);
			this.label69.TabIndex = 67;
			this.label69.Text = "Current Clocking Pattern";
			this.txtClockingPatternsInfo.Location = new System.Drawing.Point(156, 20);
			this.txtClockingPatternsInfo.Name = "txtClockingPatternsInfo";
			this.txtClockingPatternsInfo.ReadOnly = true;
			this.txtClockingPatternsInfo.Size = new System.Drawing.Size(302, 20);
			this.txtClockingPatternsInfo.TabIndex = 66;
			this.txtClockingPatternsInfo.Text = "0 - No Clocking Patterns Exist";
			this.btnSelectCreateNewCP.Location = new System.Drawing.Point(472, 18);
			this.btnSelectCreateNewCP.Name = "btnSelectCreateNewCP";
			this.btnSelectCreateNewCP.Size = new System.Drawing.Size(226, 23);
			this.btnSelectCreateNewCP.TabIndex = 65;
			this.btnSelectCreateNewCP.Text = "Select / Create New Clocking Pattern";
			this.btnSelectCreateNewCP.UseVisualStyleBackColor = true;
			this.btnSelectCreateNewCP.Click += new System.EventHandler(this.btnSelectCreateNewCP_Click);
			this.tpInternalCommunications.Controls.Add(this.dgvDocuments);
			this.tpInternalCommunications.Controls.Add(this.dgvInternalCommunications);
			this.tpInternalCommunications.Location = new System.Drawing.Point(4, 22);
			this.tpInternalCommunications.Name = "tpInternalCommunications";
			this.tpInternalCommunications.Padding = new System.Windows.Forms.Padding(3);
			this.tpInternalCommunications.Size = new System.Drawing.Size(1200, 617);
			this.tpInternalCommunications.TabIndex = 10;
			this.tpInternalCommunications.Text = "Comm. Docs.";
			this.tpInternalCommunications.UseVisualStyleBackColor = true;
			this.dgvDocuments.AllowUserToAddRows = false;
			this.dgvDocuments.AllowUserToDeleteRows = false;
			this.dgvDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Document_ID,
			this.Document_Date,
			this.Template_Type,
			this.Identifier,
			this.dataGridViewTextBoxColumn24,
			this.Created_By,
			this.Filename});
			this.dgvDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvDocuments.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
			this.dgvDocuments.Location = new System.Drawing.Point(3, 3);
			this.dgvDocuments.Name = "dgvDocuments";
			this.dgvDocuments.RowHeadersWidth = 5;
			this.dgvDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvDocuments.Size = new System.Drawing.Size(1194, 611);
			this.dgvDocuments.TabIndex = 5;
			this.dgvDocuments.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocuments_CellDoubleClick);
			this.dgvDocuments.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocuments_CellEndEdit);
			// 
			// Document_ID
			// 
			this.Document_ID.DataPropertyName = "Document_ID";
			this.Document_ID.HeaderText = "Document_ID";
			this.Document_ID.Name = "Document_ID";
			this.Document_ID.ReadOnly = true;
			this.Document_ID.Visible = false;
			// 
			// Document_Date
			// 
			this.Document_Date.DataPropertyName = "Date_Created";
			dataGridViewCellStyle41.Format = "d";
			this.Document_Date.DefaultCellStyle = dataGridViewCellStyle41;
			this.Document_Date.HeaderText = "Date";
			this.Document_Date.ReadOnly = true;
			this.Document_Date.Name = "Document_Date";
			// 
			// Template_Type
			// 
			this.Template_Type.DataPropertyName = "Template_Type";
			this.Template_Type.HeaderText = "Type";
			this.Template_Type.ReadOnly = true;
			this.Template_Type.Name = "Template_Type";
			this.Template_Type.Width = 60;
			// 
			// Identifier
			// 
			this.Identifier.DataPropertyName = "Identifier";
		}
	}
}
