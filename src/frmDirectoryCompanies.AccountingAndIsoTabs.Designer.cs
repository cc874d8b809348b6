namespace NORNEREN {
    partial class frmDirectoryCompanies {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.label20.Location = new System.Drawing.Point(199, 20);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(66, 13);
            this.label20.TabIndex = 29;
            this.label20.Text = "Accounts ID";
            // 
            // txtVATRegNo
            // 
            this.txtVATRegNo.ForeColor = System.Drawing.Color.Black;
            this.txtVATRegNo.Location = new System.Drawing.Point(84, 17);
            this.txtVATRegNo.Name = "txtVATRegNo";
            this.txtVATRegNo.Size = new System.Drawing.Size(95, 20);
            this.txtVATRegNo.TabIndex = 14;
            this.txtVATRegNo.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.ForeColor = System.Drawing.Color.Black;
            this.label68.Location = new System.Drawing.Point(6, 20);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(74, 13);
            this.label68.TabIndex = 13;
            this.label68.Text = "VAT Reg. No.";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.txtBACSReference);
            this.groupBox9.Controls.Add(this.label71);
            this.groupBox9.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox9.Location = new System.Drawing.Point(159, 196);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(272, 46);
            this.groupBox9.TabIndex = 8;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Electronic Payments";
            // 
            // txtBACSReference
            // 
            this.txtBACSReference.ForeColor = System.Drawing.Color.Black;
            this.txtBACSReference.Location = new System.Drawing.Point(98, 17);
            this.txtBACSReference.Name = "txtBACSReference";
            this.txtBACSReference.Size = new System.Drawing.Size(168, 20);
            this.txtBACSReference.TabIndex = 14;
            this.txtBACSReference.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.ForeColor = System.Drawing.Color.Black;
            this.label71.Location = new System.Drawing.Point(6, 20);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(88, 13);
            this.label71.TabIndex = 13;
            this.label71.Text = "BACS Reference";
            // 
            // gbBankDetails
            // 
            this.gbBankDetails.Controls.Add(this.txtSupplierBankSortCode);
            this.gbBankDetails.Controls.Add(this.label67);
            this.gbBankDetails.Controls.Add(this.txtSupplierBankAccountNo);
            this.gbBankDetails.Controls.Add(this.label66);
            this.gbBankDetails.Controls.Add(this.txtSupplierBankAccountName);
            this.gbBankDetails.Controls.Add(this.label65);
            this.gbBankDetails.Controls.Add(this.txtSupplierBankRef);
            this.gbBankDetails.Controls.Add(this.label64);
            this.gbBankDetails.ForeColor = System.Drawing.Color.MediumBlue;
            this.gbBankDetails.Location = new System.Drawing.Point(159, 91);
            this.gbBankDetails.Name = "gbBankDetails";
            this.gbBankDetails.Size = new System.Drawing.Size(272, 99);
            this.gbBankDetails.TabIndex = 7;
            this.gbBankDetails.TabStop = false;
            this.gbBankDetails.Text = "Bank Details";
            // 
            // txtSupplierBankSortCode
            // 
            this.txtSupplierBankSortCode.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierBankSortCode.Location = new System.Drawing.Point(215, 71);
            this.txtSupplierBankSortCode.Mask = "00-00-00";
            this.txtSupplierBankSortCode.Name = "txtSupplierBankSortCode";
            this.txtSupplierBankSortCode.Size = new System.Drawing.Size(51, 20);
            this.txtSupplierBankSortCode.TabIndex = 20;
            this.txtSupplierBankSortCode.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.ForeColor = System.Drawing.Color.Black;
            this.label67.Location = new System.Drawing.Point(155, 73);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(54, 13);
            this.label67.TabIndex = 19;
            this.label67.Text = "Sort Code";
            // 
            // txtSupplierBankAccountNo
            // 
            this.txtSupplierBankAccountNo.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierBankAccountNo.Location = new System.Drawing.Point(84, 70);
            this.txtSupplierBankAccountNo.Name = "txtSupplierBankAccountNo";
            this.txtSupplierBankAccountNo.Size = new System.Drawing.Size(65, 20);
            this.txtSupplierBankAccountNo.TabIndex = 18;
            this.txtSupplierBankAccountNo.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.ForeColor = System.Drawing.Color.Black;
            this.label66.Location = new System.Drawing.Point(6, 73);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(67, 13);
            this.label66.TabIndex = 17;
            this.label66.Text = "Account No.";
            // 
            // txtSupplierBankAccountName
            // 
            this.txtSupplierBankAccountName.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierBankAccountName.Location = new System.Drawing.Point(84, 43);
            this.txtSupplierBankAccountName.Name = "txtSupplierBankAccountName";
            this.txtSupplierBankAccountName.Size = new System.Drawing.Size(182, 20);
            this.txtSupplierBankAccountName.TabIndex = 16;
            this.txtSupplierBankAccountName.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.ForeColor = System.Drawing.Color.Black;
            this.label65.Location = new System.Drawing.Point(6, 46);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(78, 13);
            this.label65.TabIndex = 15;
            this.label65.Text = "Account Name";
            // 
            // txtSupplierBankRef
            // 
            this.txtSupplierBankRef.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierBankRef.Location = new System.Drawing.Point(84, 17);
            this.txtSupplierBankRef.Name = "txtSupplierBankRef";
            this.txtSupplierBankRef.Size = new System.Drawing.Size(51, 20);
            this.txtSupplierBankRef.TabIndex = 14;
            this.txtSupplierBankRef.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.ForeColor = System.Drawing.Color.Black;
            this.label64.Location = new System.Drawing.Point(6, 20);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(68, 13);
            this.label64.TabIndex = 13;
            this.label64.Text = "Supplier Ref.";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btnViewSupplierInvoices);
            this.groupBox6.Location = new System.Drawing.Point(8, 196);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(144, 46);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            // 
            // btnViewSupplierInvoices
            // 
            this.btnViewSupplierInvoices.Location = new System.Drawing.Point(6, 15);
            this.btnViewSupplierInvoices.Name = "btnViewSupplierInvoices";
            this.btnViewSupplierInvoices.Size = new System.Drawing.Size(129, 23);
            this.btnViewSupplierInvoices.TabIndex = 0;
            this.btnViewSupplierInvoices.Text = "View Purchase Ledger";
            this.btnViewSupplierInvoices.UseVisualStyleBackColor = true;
            this.btnViewSupplierInvoices.Click += new System.EventHandler(this.btnViewSupplierInvoices_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbSupplierTermsStart);
            this.groupBox3.Controls.Add(this.cmbSupplierTermsType);
            this.groupBox3.Controls.Add(this.label51);
            this.groupBox3.Controls.Add(this.label52);
            this.groupBox3.Controls.Add(this.txtSupplierTermsLength);
            this.groupBox3.Controls.Add(this.label53);
            this.groupBox3.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox3.Location = new System.Drawing.Point(8, 90);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(144, 100);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Supplier Terms";
            // 
            // cmbSupplierTermsStart
            // 
            this.cmbSupplierTermsStart.ForeColor = System.Drawing.Color.Black;
            this.cmbSupplierTermsStart.FormattingEnabled = true;
            this.cmbSupplierTermsStart.Items.AddRange(new object[] {
            "",
            "M",
            "I"});
            this.cmbSupplierTermsStart.Location = new System.Drawing.Point(84, 71);
            this.cmbSupplierTermsStart.Name = "cmbSupplierTermsStart";
            this.cmbSupplierTermsStart.Size = new System.Drawing.Size(51, 21);
            this.cmbSupplierTermsStart.TabIndex = 16;
            this.cmbSupplierTermsStart.SelectedValueChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cmbSupplierTermsType
            // 
            this.cmbSupplierTermsType.ForeColor = System.Drawing.Color.Black;
            this.cmbSupplierTermsType.FormattingEnabled = true;
            this.cmbSupplierTermsType.Items.AddRange(new object[] {
            "",
            "D",
            "M"});
            this.cmbSupplierTermsType.Location = new System.Drawing.Point(84, 44);
            this.cmbSupplierTermsType.Name = "cmbSupplierTermsType";
            this.cmbSupplierTermsType.Size = new System.Drawing.Size(51, 21);
            this.cmbSupplierTermsType.TabIndex = 7;
            this.cmbSupplierTermsType.SelectedValueChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.ForeColor = System.Drawing.Color.Black;
            this.label51.Location = new System.Drawing.Point(6, 74);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(61, 13);
            this.label51.TabIndex = 15;
            this.label51.Text = "Terms Start";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.ForeColor = System.Drawing.Color.Black;
            this.label52.Location = new System.Drawing.Point(6, 47);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(63, 13);
            this.label52.TabIndex = 13;
            this.label52.Text = "Terms Type";
            // 
            // txtSupplierTermsLength
            // 
            this.txtSupplierTermsLength.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierTermsLength.Location = new System.Drawing.Point(84, 18);
            this.txtSupplierTermsLength.Name = "txtSupplierTermsLength";
            this.txtSupplierTermsLength.Size = new System.Drawing.Size(51, 20);
            this.txtSupplierTermsLength.TabIndex = 12;
            this.txtSupplierTermsLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSupplierTermsLength.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.ForeColor = System.Drawing.Color.Black;
            this.label53.Location = new System.Drawing.Point(6, 21);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(72, 13);
            this.label53.TabIndex = 11;
            this.label53.Text = "Terms Length";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnLookupSupplierAccountsContact);
            this.groupBox5.Controls.Add(this.txtSupplierAccountsContact);
            this.groupBox5.Controls.Add(this.label56);
            this.groupBox5.Controls.Add(this.txtSupplierNominalDescription);
            this.groupBox5.Controls.Add(this.btnLookupSupplierDefaultNominalCode);
            this.groupBox5.Controls.Add(this.txtDefaultSupplierNominalID);
            this.groupBox5.Controls.Add(this.label54);
            this.groupBox5.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox5.Location = new System.Drawing.Point(8, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(423, 79);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Defaults";
            // 
            // btnLookupSupplierAccountsContact
            // 
            this.btnLookupSupplierAccountsContact.ForeColor = System.Drawing.Color.Black;
            this.btnLookupSupplierAccountsContact.Location = new System.Drawing.Point(356, 43);
            this.btnLookupSupplierAccountsContact.Name = "btnLookupSupplierAccountsContact";
            this.btnLookupSupplierAccountsContact.Size = new System.Drawing.Size(61, 23);
            this.btnLookupSupplierAccountsContact.TabIndex = 8;
            this.btnLookupSupplierAccountsContact.Text = "Lookup >";
            this.btnLookupSupplierAccountsContact.UseVisualStyleBackColor = true;
            this.btnLookupSupplierAccountsContact.Click += new System.EventHandler(this.btnLookupSupplierAccountsContact_Click);
            // 
            // txtSupplierAccountsContact
            // 
            this.txtSupplierAccountsContact.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierAccountsContact.Location = new System.Drawing.Point(124, 45);
            this.txtSupplierAccountsContact.Name = "txtSupplierAccountsContact";
            this.txtSupplierAccountsContact.ReadOnly = true;
            this.txtSupplierAccountsContact.Size = new System.Drawing.Size(226, 20);
            this.txtSupplierAccountsContact.TabIndex = 7;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.ForeColor = System.Drawing.Color.Black;
            this.label56.Location = new System.Drawing.Point(6, 49);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(112, 13);
            this.label56.TabIndex = 6;
            this.label56.Text = "Our Accounts Contact";
            // 
            // txtSupplierNominalDescription
            // 
            this.txtSupplierNominalDescription.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierNominalDescription.Location = new System.Drawing.Point(151, 19);
            this.txtSupplierNominalDescription.Name = "txtSupplierNominalDescription";
            this.txtSupplierNominalDescription.ReadOnly = true;
            this.txtSupplierNominalDescription.Size = new System.Drawing.Size(199, 20);
            this.txtSupplierNominalDescription.TabIndex = 5;
            // 
            // btnLookupSupplierDefaultNominalCode
            // 
            this.btnLookupSupplierDefaultNominalCode.ForeColor = System.Drawing.Color.Black;
            this.btnLookupSupplierDefaultNominalCode.Location = new System.Drawing.Point(356, 17);
            this.btnLookupSupplierDefaultNominalCode.Name = "btnLookupSupplierDefaultNominalCode";
            this.btnLookupSupplierDefaultNominalCode.Size = new System.Drawing.Size(61, 23);
            this.btnLookupSupplierDefaultNominalCode.TabIndex = 3;
            this.btnLookupSupplierDefaultNominalCode.Text = "Lookup >";
            this.btnLookupSupplierDefaultNominalCode.UseVisualStyleBackColor = true;
            this.btnLookupSupplierDefaultNominalCode.Click += new System.EventHandler(this.btnLookupSupplierDefaultNominalCode_Click);
            // 
            // txtDefaultSupplierNominalID
            // 
            this.txtDefaultSupplierNominalID.ForeColor = System.Drawing.Color.Black;
            this.txtDefaultSupplierNominalID.Location = new System.Drawing.Point(84, 19);
            this.txtDefaultSupplierNominalID.Name = "txtDefaultSupplierNominalID";
            this.txtDefaultSupplierNominalID.ReadOnly = true;
            this.txtDefaultSupplierNominalID.Size = new System.Drawing.Size(68, 20);
            this.txtDefaultSupplierNominalID.TabIndex = 4;
            this.txtDefaultSupplierNominalID.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.ForeColor = System.Drawing.Color.Black;
            this.label54.Location = new System.Drawing.Point(6, 23);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(59, 13);
            this.label54.TabIndex = 3;
            this.label54.Text = "Nominal ID";
            // 
            // tpAccountingCustomer
            // 
            this.tpAccountingCustomer.Controls.Add(this.groupBox17);
            this.tpAccountingCustomer.Controls.Add(this.groupBox15);
            this.tpAccountingCustomer.Controls.Add(this.gbCustomerTerms);
            this.tpAccountingCustomer.Controls.Add(this.gbCustomerAccountingDetails);
            this.tpAccountingCustomer.Controls.Add(this.gbViewCustomerInvoices);
            this.tpAccountingCustomer.Location = new System.Drawing.Point(4, 22);
            this.tpAccountingCustomer.Name = "tpAccountingCustomer";
            this.tpAccountingCustomer.Padding = new System.Windows.Forms.Padding(3);
            this.tpAccountingCustomer.Size = new System.Drawing.Size(1200, 546);
            this.tpAccountingCustomer.TabIndex = 6;
            this.tpAccountingCustomer.Tag = "Customer";
            this.tpAccountingCustomer.Text = "Accounting (Customer)";
            this.tpAccountingCustomer.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.cbConsoldatePOs);
            this.groupBox17.Controls.Add(this.label99);
            this.groupBox17.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox17.Location = new System.Drawing.Point(8, 260);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(295, 51);
            this.groupBox17.TabIndex = 12;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Other";
            // 
            // cbConsoldatePOs
            // 
            this.cbConsoldatePOs.AutoSize = true;
            this.cbConsoldatePOs.Location = new System.Drawing.Point(271, 23);
            this.cbConsoldatePOs.Name = "cbConsoldatePOs";
            this.cbConsoldatePOs.Size = new System.Drawing.Size(15, 14);
            this.cbConsoldatePOs.TabIndex = 16;
            this.cbConsoldatePOs.UseVisualStyleBackColor = true;
            this.cbConsoldatePOs.Click += new System.EventHandler(this.cbConsoldatePOs_Click);
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.ForeColor = System.Drawing.Color.Black;
            this.label99.Location = new System.Drawing.Point(6, 23);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(132, 13);
            this.label99.TabIndex = 15;
            this.label99.Text = "Consolidate Customer POs";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.cmbPreferedMethodStatements);
            this.groupBox15.Controls.Add(this.label89);
            this.groupBox15.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox15.Location = new System.Drawing.Point(8, 203);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(295, 51);
            this.groupBox15.TabIndex = 11;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Preferred Communication Methods";
            // 
            // cmbPreferedMethodStatements
            // 
            this.cmbPreferedMethodStatements.ForeColor = System.Drawing.Color.Black;
            this.cmbPreferedMethodStatements.FormattingEnabled = true;
            this.cmbPreferedMethodStatements.Items.AddRange(new object[] {
            "",
            "Print",
            "Email",
            "Other"});
            this.cmbPreferedMethodStatements.Location = new System.Drawing.Point(84, 21);
            this.cmbPreferedMethodStatements.Name = "cmbPreferedMethodStatements";
            this.cmbPreferedMethodStatements.Size = new System.Drawing.Size(101, 21);
            this.cmbPreferedMethodStatements.TabIndex = 16;
            this.cmbPreferedMethodStatements.SelectedIndexChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.ForeColor = System.Drawing.Color.Black;
            this.label89.Location = new System.Drawing.Point(6, 23);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(60, 13);
            this.label89.TabIndex = 15;
            this.label89.Text = "Statements";
            // 
            // gbCustomerTerms
            // 
            this.gbCustomerTerms.Controls.Add(this.cmbCustomerTermsStart);
            this.gbCustomerTerms.Controls.Add(this.cmbCustomerTermsType);
            this.gbCustomerTerms.Controls.Add(this.label50);
            this.gbCustomerTerms.Controls.Add(this.label49);
            this.gbCustomerTerms.Controls.Add(this.txtCustomerTermsLength);
            this.gbCustomerTerms.Controls.Add(this.label48);
            this.gbCustomerTerms.ForeColor = System.Drawing.Color.MediumBlue;
            this.gbCustomerTerms.Location = new System.Drawing.Point(8, 96);
            this.gbCustomerTerms.Name = "gbCustomerTerms";
            this.gbCustomerTerms.Size = new System.Drawing.Size(144, 100);
            this.gbCustomerTerms.TabIndex = 3;
            this.gbCustomerTerms.TabStop = false;
            this.gbCustomerTerms.Text = "Customer Terms";
            // 
            // cmbCustomerTermsStart
            // 
            this.cmbCustomerTermsStart.ForeColor = System.Drawing.Color.Black;
            this.cmbCustomerTermsStart.FormattingEnabled = true;
            this.cmbCustomerTermsStart.Items.AddRange(new object[] {
            "",
            "M",
            "I"});
            this.cmbCustomerTermsStart.Location = new System.Drawing.Point(84, 71);
            this.cmbCustomerTermsStart.Name = "cmbCustomerTermsStart";
            this.cmbCustomerTermsStart.Size = new System.Drawing.Size(51, 21);
            this.cmbCustomerTermsStart.TabIndex = 18;
            this.cmbCustomerTermsStart.SelectedValueChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cmbCustomerTermsType
            // 
            this.cmbCustomerTermsType.ForeColor = System.Drawing.Color.Black;
            this.cmbCustomerTermsType.FormattingEnabled = true;
            this.cmbCustomerTermsType.Items.AddRange(new object[] {
            "",
            "D",
            "M"});
            this.cmbCustomerTermsType.Location = new System.Drawing.Point(84, 44);
            this.cmbCustomerTermsType.Name = "cmbCustomerTermsType";
            this.cmbCustomerTermsType.Size = new System.Drawing.Size(51, 21);
            this.cmbCustomerTermsType.TabIndex = 17;
            this.cmbCustomerTermsType.SelectedValueChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.ForeColor = System.Drawing.Color.Black;
            this.label50.Location = new System.Drawing.Point(6, 74);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(61, 13);
            this.label50.TabIndex = 15;
            this.label50.Text = "Terms Start";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.ForeColor = System.Drawing.Color.Black;
            this.label49.Location = new System.Drawing.Point(6, 47);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(63, 13);
            this.label49.TabIndex = 13;
            this.label49.Text = "Terms Type";
            // 
            // txtCustomerTermsLength
            // 
            this.txtCustomerTermsLength.ForeColor = System.Drawing.Color.Black;
            this.txtCustomerTermsLength.Location = new System.Drawing.Point(84, 18);
            this.txtCustomerTermsLength.Name = "txtCustomerTermsLength";
            this.txtCustomerTermsLength.Size = new System.Drawing.Size(51, 20);
            this.txtCustomerTermsLength.TabIndex = 12;
            this.txtCustomerTermsLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCustomerTermsLength.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.ForeColor = System.Drawing.Color.Black;
            this.label48.Location = new System.Drawing.Point(6, 21);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(72, 13);
            this.label48.TabIndex = 11;
            this.label48.Text = "Terms Length";
            // 
            // gbCustomerAccountingDetails
            // 
            this.gbCustomerAccountingDetails.Controls.Add(this.btnLookupCustomerAccountsContact);
            this.gbCustomerAccountingDetails.Controls.Add(this.txtCustomerAccountsContact);
            this.gbCustomerAccountingDetails.Controls.Add(this.label57);
            this.gbCustomerAccountingDetails.Controls.Add(this.txtCustomerNominalDescription);
            this.gbCustomerAccountingDetails.Controls.Add(this.btnLookupCustomerNominalCode);
            this.gbCustomerAccountingDetails.Controls.Add(this.txtCustomerNominalCode);
            this.gbCustomerAccountingDetails.Controls.Add(this.label21);
            this.gbCustomerAccountingDetails.ForeColor = System.Drawing.Color.MediumBlue;
            this.gbCustomerAccountingDetails.Location = new System.Drawing.Point(8, 15);
            this.gbCustomerAccountingDetails.Name = "gbCustomerAccountingDetails";
            this.gbCustomerAccountingDetails.Size = new System.Drawing.Size(416, 76);
            this.gbCustomerAccountingDetails.TabIndex = 2;
            this.gbCustomerAccountingDetails.TabStop = false;
            this.gbCustomerAccountingDetails.Text = "Defaults";
            // 
            // btnLookupCustomerAccountsContact
            // 
            this.btnLookupCustomerAccountsContact.ForeColor = System.Drawing.Color.Black;
            this.btnLookupCustomerAccountsContact.Location = new System.Drawing.Point(344, 44);
            this.btnLookupCustomerAccountsContact.Name = "btnLookupCustomerAccountsContact";
            this.btnLookupCustomerAccountsContact.Size = new System.Drawing.Size(61, 23);
            this.btnLookupCustomerAccountsContact.TabIndex = 11;
            this.btnLookupCustomerAccountsContact.Text = "Lookup >";
            this.btnLookupCustomerAccountsContact.UseVisualStyleBackColor = true;
            this.btnLookupCustomerAccountsContact.Click += new System.EventHandler(this.btnLookupCustomerAccountsContact_Click);
            // 
            // txtCustomerAccountsContact
            // 
            this.txtCustomerAccountsContact.ForeColor = System.Drawing.Color.Black;
            this.txtCustomerAccountsContact.Location = new System.Drawing.Point(124, 46);
            this.txtCustomerAccountsContact.Name = "txtCustomerAccountsContact";
            this.txtCustomerAccountsContact.ReadOnly = true;
            this.txtCustomerAccountsContact.Size = new System.Drawing.Size(214, 20);
            this.txtCustomerAccountsContact.TabIndex = 10;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.ForeColor = System.Drawing.Color.Black;
            this.label57.Location = new System.Drawing.Point(6, 50);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(112, 13);
            this.label57.TabIndex = 9;
            this.label57.Text = "Our Accounts Contact";
            // 
            // txtCustomerNominalDescription
            // 
            this.txtCustomerNominalDescription.ForeColor = System.Drawing.Color.Black;
            this.txtCustomerNominalDescription.Location = new System.Drawing.Point(151, 19);
            this.txtCustomerNominalDescription.Name = "txtCustomerNominalDescription";
            this.txtCustomerNominalDescription.ReadOnly = true;
            this.txtCustomerNominalDescription.Size = new System.Drawing.Size(187, 20);
            this.txtCustomerNominalDescription.TabIndex = 6;
            // 
            // btnLookupCustomerNominalCode
            // 
            this.btnLookupCustomerNominalCode.ForeColor = System.Drawing.Color.Black;
            this.btnLookupCustomerNominalCode.Location = new System.Drawing.Point(344, 17);
            this.btnLookupCustomerNominalCode.Name = "btnLookupCustomerNominalCode";
            this.btnLookupCustomerNominalCode.Size = new System.Drawing.Size(61, 23);
            this.btnLookupCustomerNominalCode.TabIndex = 3;
            this.btnLookupCustomerNominalCode.Text = "Lookup >";
            this.btnLookupCustomerNominalCode.UseVisualStyleBackColor = true;
            this.btnLookupCustomerNominalCode.Click += new System.EventHandler(this.btnLookupCustomerNominalCode_Click);
            // 
            // txtCustomerNominalCode
            // 
            this.txtCustomerNominalCode.ForeColor = System.Drawing.Color.Black;
            this.txtCustomerNominalCode.Location = new System.Drawing.Point(84, 19);
            this.txtCustomerNominalCode.Name = "txtCustomerNominalCode";
            this.txtCustomerNominalCode.ReadOnly = true;
            this.txtCustomerNominalCode.Size = new System.Drawing.Size(68, 20);
            this.txtCustomerNominalCode.TabIndex = 4;
            this.txtCustomerNominalCode.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(6, 23);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(59, 13);
            this.label21.TabIndex = 3;
            this.label21.Text = "Nominal ID";
            // 
            // gbViewCustomerInvoices
            // 
            this.gbViewCustomerInvoices.Controls.Add(this.btnViewTurnover);
            this.gbViewCustomerInvoices.Controls.Add(this.btnPrintStatement);
            this.gbViewCustomerInvoices.Controls.Add(this.btnViewCustomerInvoices);
            this.gbViewCustomerInvoices.Location = new System.Drawing.Point(159, 96);
            this.gbViewCustomerInvoices.Name = "gbViewCustomerInvoices";
            this.gbViewCustomerInvoices.Size = new System.Drawing.Size(144, 100);
            this.gbViewCustomerInvoices.TabIndex = 1;
            this.gbViewCustomerInvoices.TabStop = false;
            // 
            // btnViewTurnover
            // 
            this.btnViewTurnover.Location = new System.Drawing.Point(6, 68);
            this.btnViewTurnover.Name = "btnViewTurnover";
            this.btnViewTurnover.Size = new System.Drawing.Size(129, 23);
            this.btnViewTurnover.TabIndex = 2;
            this.btnViewTurnover.Text = "View Turnover";
            this.btnViewTurnover.UseVisualStyleBackColor = true;
            this.btnViewTurnover.Click += new System.EventHandler(this.btnViewTurnover_Click);
            // 
            // btnPrintStatement
            // 
            this.btnPrintStatement.Location = new System.Drawing.Point(6, 39);
            this.btnPrintStatement.Name = "btnPrintStatement";
            this.btnPrintStatement.Size = new System.Drawing.Size(129, 23);
            this.btnPrintStatement.TabIndex = 1;
            this.btnPrintStatement.Text = "Print Statement";
            this.btnPrintStatement.UseVisualStyleBackColor = true;
            this.btnPrintStatement.Click += new System.EventHandler(this.btnPrintStatement_Click);
            // 
            // btnViewCustomerInvoices
            // 
            this.btnViewCustomerInvoices.Location = new System.Drawing.Point(6, 10);
            this.btnViewCustomerInvoices.Name = "btnViewCustomerInvoices";
            this.btnViewCustomerInvoices.Size = new System.Drawing.Size(129, 23);
            this.btnViewCustomerInvoices.TabIndex = 0;
            this.btnViewCustomerInvoices.Text = "View Sales Ledger";
            this.btnViewCustomerInvoices.UseVisualStyleBackColor = true;
            this.btnViewCustomerInvoices.Click += new System.EventHandler(this.btnViewCustomerInvoices_Click);
            // 
            // tpGEN_ISO_Supplier
            // 
            this.tpGEN_ISO_Supplier.Controls.Add(this.groupBox18);
            this.tpGEN_ISO_Supplier.Controls.Add(this.groupBox11);
            this.tpGEN_ISO_Supplier.Location = new System.Drawing.Point(4, 22);
            this.tpGEN_ISO_Supplier.Name = "tpGEN_ISO_Supplier";
            this.tpGEN_ISO_Supplier.Padding = new System.Windows.Forms.Padding(3);
            this.tpGEN_ISO_Supplier.Size = new System.Drawing.Size(1200, 546);
            this.tpGEN_ISO_Supplier.TabIndex = 7;
            this.tpGEN_ISO_Supplier.Tag = "Supplier";
            this.tpGEN_ISO_Supplier.Text = "GEN/ISO (Supplier)";
            this.tpGEN_ISO_Supplier.UseVisualStyleBackColor = true;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.label100);
            this.groupBox18.Controls.Add(this.txtRouteCardNotes);
            this.groupBox18.ForeColor = System.Drawing.Color.Blue;
            this.groupBox18.Location = new System.Drawing.Point(15, 317);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(544, 104);
            this.groupBox18.TabIndex = 24;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Other";
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.ForeColor = System.Drawing.Color.Black;
            this.label100.Location = new System.Drawing.Point(6, 16);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(92, 13);
            this.label100.TabIndex = 22;
            this.label100.Text = "Route Card Notes";
            // 
            // txtRouteCardNotes
            // 
            this.txtRouteCardNotes.ForeColor = System.Drawing.Color.Black;
            this.txtRouteCardNotes.Location = new System.Drawing.Point(7, 32);
            this.txtRouteCardNotes.Multiline = true;
            this.txtRouteCardNotes.Name = "txtRouteCardNotes";
            this.txtRouteCardNotes.Size = new System.Drawing.Size(530, 65);
            this.txtRouteCardNotes.TabIndex = 23;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.cmbSupplerRiskRating);
            this.groupBox11.Controls.Add(this.label96);
            this.groupBox11.Controls.Add(this.cmbApprovalConfirmedBy);
            this.groupBox11.Controls.Add(this.label82);
            this.groupBox11.Controls.Add(this.groupBox12);
            this.groupBox11.Controls.Add(this.dtpSupplierISOApproved);
            this.groupBox11.Controls.Add(this.label80);
            this.groupBox11.Controls.Add(this.dtpSupplierISOPreferred);
            this.groupBox11.Controls.Add(this.label79);
            this.groupBox11.Controls.Add(this.cbSupplierISOApproved);
            this.groupBox11.Controls.Add(this.cbSupplierISOPreferred);
            this.groupBox11.Controls.Add(this.cbOnTrial);
            this.groupBox11.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox11.Location = new System.Drawing.Point(8, 6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(571, 313);
            this.groupBox11.TabIndex = 0;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "ISO Status";
            // 
            // cmbSupplerRiskRating
            // 
            this.cmbSupplerRiskRating.ForeColor = System.Drawing.Color.Black;
            this.cmbSupplerRiskRating.FormattingEnabled = true;
            this.cmbSupplerRiskRating.Items.AddRange(new object[] {
            "Extreme",
            "High",
            "Medium",
            "Low"});
            this.cmbSupplerRiskRating.Location = new System.Drawing.Point(414, 20);
            this.cmbSupplerRiskRating.Name = "cmbSupplerRiskRating";
            this.cmbSupplerRiskRating.Size = new System.Drawing.Size(146, 21);
            this.cmbSupplerRiskRating.TabIndex = 34;
            this.cmbSupplerRiskRating.Text = "Low";
            this.cmbSupplerRiskRating.SelectedIndexChanged += new System.EventHandler(this.cmbSupplerRiskRating_SelectedIndexChanged);
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.ForeColor = System.Drawing.Color.Black;
            this.label96.Location = new System.Drawing.Point(305, 23);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(103, 13);
            this.label96.TabIndex = 33;
            this.label96.Text = "Supplier Risk Rating";
            // 
            // cmbApprovalConfirmedBy
            // 
            this.cmbApprovalConfirmedBy.ForeColor = System.Drawing.Color.Black;
            this.cmbApprovalConfirmedBy.FormattingEnabled = true;
            this.cmbApprovalConfirmedBy.Items.AddRange(new object[] {
            "None",
            "Company Website",
            "Accreditation Body Website",
            "Email",
            "Phone Call"});
            this.cmbApprovalConfirmedBy.Location = new System.Drawing.Point(340, 46);
            this.cmbApprovalConfirmedBy.Name = "cmbApprovalConfirmedBy";
            this.cmbApprovalConfirmedBy.Size = new System.Drawing.Size(220, 21);
            this.cmbApprovalConfirmedBy.TabIndex = 32;
            this.cmbApprovalConfirmedBy.SelectedIndexChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.ForeColor = System.Drawing.Color.Black;
            this.label82.Location = new System.Drawing.Point(220, 51);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(114, 13);
            this.label82.TabIndex = 31;
            this.label82.Text = "Approval Confirmed By";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.cbSupplierISOCertStored);
            this.groupBox12.Controls.Add(this.txtExpiryDate);
            this.groupBox12.Controls.Add(this.btnAddNewSupplierApproval);
            this.groupBox12.Controls.Add(this.btnViewSupplierISODocuments);
            this.groupBox12.Controls.Add(this.label81);
            this.groupBox12.Controls.Add(this.txtSupplierApprovalDateReturned);
            this.groupBox12.Controls.Add(this.txtSupplierApprovalDateSent);
            this.groupBox12.Controls.Add(this.txtSupplierApprovalNotes);
            this.groupBox12.Controls.Add(this.label78);
            this.groupBox12.Controls.Add(this.cbSupplierApprovalQAManualReceived);
            this.groupBox12.Controls.Add(this.txtSupplierApprovalRegistrationNo);
            this.groupBox12.Controls.Add(this.label77);
            this.groupBox12.Controls.Add(this.txtSupplierApprovalBody);
            this.groupBox12.Controls.Add(this.label76);
            this.groupBox12.Controls.Add(this.txtSupplierApprovalOurQualityContact);
            this.groupBox12.Controls.Add(this.label75);
            this.groupBox12.Controls.Add(this.label74);
            this.groupBox12.Controls.Add(this.label73);
            this.groupBox12.Controls.Add(this.txtSupplierApprovalQualityContact);
            this.groupBox12.Controls.Add(this.label72);
            this.groupBox12.Controls.Add(this.txtSupplierApprovalNo);
            this.groupBox12.Controls.Add(this.label70);
            this.groupBox12.Controls.Add(this.txtSupplierApprovalName);
            this.groupBox12.Controls.Add(this.label69);
            this.groupBox12.Controls.Add(this.btnReprintApproval);
            this.groupBox12.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox12.Location = new System.Drawing.Point(12, 83);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(548, 222);
            this.groupBox12.TabIndex = 1;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Approval Details";
            // 
            // cbSupplierISOCertStored
            // 
            this.cbSupplierISOCertStored.AutoSize = true;
            this.cbSupplierISOCertStored.Enabled = false;
            this.cbSupplierISOCertStored.ForeColor = System.Drawing.Color.Black;
            this.cbSupplierISOCertStored.Location = new System.Drawing.Point(248, 21);
            this.cbSupplierISOCertStored.Name = "cbSupplierISOCertStored";
            this.cbSupplierISOCertStored.Size = new System.Drawing.Size(107, 17);
            this.cbSupplierISOCertStored.TabIndex = 29;
            this.cbSupplierISOCertStored.Text = "Certificate Stored";
            this.cbSupplierISOCertStored.UseVisualStyleBackColor = true;
            this.cbSupplierISOCertStored.Visible = false;
            this.cbSupplierISOCertStored.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // txtExpiryDate
            // 
            this.txtExpiryDate.ForeColor = System.Drawing.Color.Black;
            this.txtExpiryDate.Location = new System.Drawing.Point(466, 45);
            this.txtExpiryDate.Mask = "00/00/0000";
            this.txtExpiryDate.Name = "txtExpiryDate";
            this.txtExpiryDate.ReadOnly = true;
            this.txtExpiryDate.Size = new System.Drawing.Size(71, 20);
            this.txtExpiryDate.TabIndex = 31;
            this.txtExpiryDate.ValidatingType = typeof(System.DateTime);
            // 
            // btnAddNewSupplierApproval
            // 
            this.btnAddNewSupplierApproval.ForeColor = System.Drawing.Color.Black;
            this.btnAddNewSupplierApproval.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddNewSupplierApproval.Location = new System.Drawing.Point(64, 43);
            this.btnAddNewSupplierApproval.Name = "btnAddNewSupplierApproval";
            this.btnAddNewSupplierApproval.Size = new System.Drawing.Size(25, 24);
            this.btnAddNewSupplierApproval.TabIndex = 25;
            this.toolTip1.SetToolTip(this.btnAddNewSupplierApproval, "Add New");
            this.btnAddNewSupplierApproval.UseVisualStyleBackColor = true;
            this.btnAddNewSupplierApproval.Click += new System.EventHandler(this.btnAddNewSupplierApproval_Click);
            // 
            // btnViewSupplierISODocuments
            // 
            this.btnViewSupplierISODocuments.ForeColor = System.Drawing.Color.Black;
            this.btnViewSupplierISODocuments.Image = global::NORNEREN.Properties.Resources.paper_clip;
            this.btnViewSupplierISODocuments.Location = new System.Drawing.Point(508, 95);
            this.btnViewSupplierISODocuments.Name = "btnViewSupplierISODocuments";
            this.btnViewSupplierISODocuments.Size = new System.Drawing.Size(30, 24);
            this.btnViewSupplierISODocuments.TabIndex = 30;
            this.btnViewSupplierISODocuments.UseVisualStyleBackColor = true;
            this.btnViewSupplierISODocuments.Click += new System.EventHandler(this.btnViewSupplierISODocuments_Click);
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.ForeColor = System.Drawing.Color.Black;
            this.label81.Location = new System.Drawing.Point(419, 48);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(41, 13);
            this.label81.TabIndex = 27;
            this.label81.Text = "Expires";
            // 
            // txtSupplierApprovalDateReturned
            // 
            this.txtSupplierApprovalDateReturned.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierApprovalDateReturned.Location = new System.Drawing.Point(330, 45);
            this.txtSupplierApprovalDateReturned.Name = "txtSupplierApprovalDateReturned";
            this.txtSupplierApprovalDateReturned.ReadOnly = true;
            this.txtSupplierApprovalDateReturned.Size = new System.Drawing.Size(77, 20);
            this.txtSupplierApprovalDateReturned.TabIndex = 24;
            // 
            // txtSupplierApprovalDateSent
            // 
            this.txtSupplierApprovalDateSent.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierApprovalDateSent.Location = new System.Drawing.Point(156, 45);
            this.txtSupplierApprovalDateSent.Name = "txtSupplierApprovalDateSent";
            this.txtSupplierApprovalDateSent.ReadOnly = true;
            this.txtSupplierApprovalDateSent.Size = new System.Drawing.Size(77, 20);
            this.txtSupplierApprovalDateSent.TabIndex = 23;
            // 
            // txtSupplierApprovalNotes
            // 
            this.txtSupplierApprovalNotes.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierApprovalNotes.Location = new System.Drawing.Point(7, 140);
            this.txtSupplierApprovalNotes.Multiline = true;
            this.txtSupplierApprovalNotes.Name = "txtSupplierApprovalNotes";
            this.txtSupplierApprovalNotes.ReadOnly = true;
            this.txtSupplierApprovalNotes.Size = new System.Drawing.Size(530, 65);
            this.txtSupplierApprovalNotes.TabIndex = 21;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.ForeColor = System.Drawing.Color.Black;
            this.label78.Location = new System.Drawing.Point(6, 124);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(35, 13);
            this.label78.TabIndex = 20;
            this.label78.Text = "Notes";
            // 
            // cbSupplierApprovalQAManualReceived
            // 
            this.cbSupplierApprovalQAManualReceived.AutoSize = true;
            this.cbSupplierApprovalQAManualReceived.Enabled = false;
            this.cbSupplierApprovalQAManualReceived.ForeColor = System.Drawing.Color.Black;
            this.cbSupplierApprovalQAManualReceived.Location = new System.Drawing.Point(414, 123);
            this.cbSupplierApprovalQAManualReceived.Name = "cbSupplierApprovalQAManualReceived";
            this.cbSupplierApprovalQAManualReceived.Size = new System.Drawing.Size(128, 17);
            this.cbSupplierApprovalQAManualReceived.TabIndex = 19;
            this.cbSupplierApprovalQAManualReceived.Text = "QA Manual Received";
            this.cbSupplierApprovalQAManualReceived.UseVisualStyleBackColor = true;
            // 
            // txtSupplierApprovalRegistrationNo
            // 
            this.txtSupplierApprovalRegistrationNo.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierApprovalRegistrationNo.Location = new System.Drawing.Point(330, 97);
            this.txtSupplierApprovalRegistrationNo.Name = "txtSupplierApprovalRegistrationNo";
            this.txtSupplierApprovalRegistrationNo.ReadOnly = true;
            this.txtSupplierApprovalRegistrationNo.Size = new System.Drawing.Size(174, 20);
            this.txtSupplierApprovalRegistrationNo.TabIndex = 18;
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.ForeColor = System.Drawing.Color.Black;
            this.label77.Location = new System.Drawing.Point(245, 100);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(80, 13);
            this.label77.TabIndex = 17;
            this.label77.Text = "Registration No";
            // 
            // txtSupplierApprovalBody
            // 
            this.txtSupplierApprovalBody.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierApprovalBody.Location = new System.Drawing.Point(91, 97);
            this.txtSupplierApprovalBody.Name = "txtSupplierApprovalBody";
            this.txtSupplierApprovalBody.ReadOnly = true;
            this.txtSupplierApprovalBody.Size = new System.Drawing.Size(142, 20);
            this.txtSupplierApprovalBody.TabIndex = 16;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.ForeColor = System.Drawing.Color.Black;
            this.label76.Location = new System.Drawing.Point(6, 100);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(76, 13);
            this.label76.TabIndex = 15;
            this.label76.Text = "Approval Body";
            // 
            // txtSupplierApprovalOurQualityContact
            // 
            this.txtSupplierApprovalOurQualityContact.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierApprovalOurQualityContact.Location = new System.Drawing.Point(350, 71);
            this.txtSupplierApprovalOurQualityContact.Name = "txtSupplierApprovalOurQualityContact";
            this.txtSupplierApprovalOurQualityContact.ReadOnly = true;
            this.txtSupplierApprovalOurQualityContact.Size = new System.Drawing.Size(187, 20);
            this.txtSupplierApprovalOurQualityContact.TabIndex = 12;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.ForeColor = System.Drawing.Color.Black;
            this.label75.Location = new System.Drawing.Point(245, 74);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(99, 13);
            this.label75.TabIndex = 11;
            this.label75.Text = "Our Quality Contact";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.ForeColor = System.Drawing.Color.Black;
            this.label74.Location = new System.Drawing.Point(245, 48);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(77, 13);
            this.label74.TabIndex = 9;
            this.label74.Text = "Date Returned";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.ForeColor = System.Drawing.Color.Black;
            this.label73.Location = new System.Drawing.Point(101, 48);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(55, 13);
            this.label73.TabIndex = 7;
            this.label73.Text = "Date Sent";
            // 
            // txtSupplierApprovalQualityContact
            // 
            this.txtSupplierApprovalQualityContact.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierApprovalQualityContact.Location = new System.Drawing.Point(91, 71);
            this.txtSupplierApprovalQualityContact.Name = "txtSupplierApprovalQualityContact";
            this.txtSupplierApprovalQualityContact.ReadOnly = true;
            this.txtSupplierApprovalQualityContact.Size = new System.Drawing.Size(142, 20);
            this.txtSupplierApprovalQualityContact.TabIndex = 6;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.ForeColor = System.Drawing.Color.Black;
            this.label72.Location = new System.Drawing.Point(6, 74);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(79, 13);
            this.label72.TabIndex = 5;
            this.label72.Text = "Quality Contact";
            // 
            // txtSupplierApprovalNo
            // 
            this.txtSupplierApprovalNo.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierApprovalNo.Location = new System.Drawing.Point(33, 45);
            this.txtSupplierApprovalNo.Name = "txtSupplierApprovalNo";
            this.txtSupplierApprovalNo.ReadOnly = true;
            this.txtSupplierApprovalNo.Size = new System.Drawing.Size(29, 20);
            this.txtSupplierApprovalNo.TabIndex = 4;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.ForeColor = System.Drawing.Color.Black;
            this.label70.Location = new System.Drawing.Point(6, 48);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(21, 13);
            this.label70.TabIndex = 3;
            this.label70.Text = "No";
            // 
            // txtSupplierApprovalName
            // 
            this.txtSupplierApprovalName.ForeColor = System.Drawing.Color.Black;
            this.txtSupplierApprovalName.Location = new System.Drawing.Point(47, 19);
            this.txtSupplierApprovalName.Name = "txtSupplierApprovalName";
            this.txtSupplierApprovalName.ReadOnly = true;
            this.txtSupplierApprovalName.Size = new System.Drawing.Size(186, 20);
            this.txtSupplierApprovalName.TabIndex = 2;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.ForeColor = System.Drawing.Color.Black;
            this.label69.Location = new System.Drawing.Point(6, 22);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(35, 13);
            this.label69.TabIndex = 1;
            this.label69.Text = "Name";
            // 
            // btnReprintApproval
            // 
            this.btnReprintApproval.ForeColor = System.Drawing.Color.Black;
            this.btnReprintApproval.Image = global::NORNEREN.Properties.Resources.Printer;
            this.btnReprintApproval.Location = new System.Drawing.Point(416, 17);
            this.btnReprintApproval.Name = "btnReprintApproval";
            this.btnReprintApproval.Size = new System.Drawing.Size(122, 22);
            this.btnReprintApproval.TabIndex = 0;
            this.btnReprintApproval.Text = "Reprint Approval";
            this.btnReprintApproval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReprintApproval.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReprintApproval.UseVisualStyleBackColor = true;
            // 
            // dtpSupplierISOApproved
            // 
            this.dtpSupplierISOApproved.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpSupplierISOApproved.Location = new System.Drawing.Point(124, 47);
            this.dtpSupplierISOApproved.Name = "dtpSupplierISOApproved";
            this.dtpSupplierISOApproved.Size = new System.Drawing.Size(80, 20);
            this.dtpSupplierISOApproved.TabIndex = 26;
            this.dtpSupplierISOApproved.ValueChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.ForeColor = System.Drawing.Color.Black;
            this.label80.Location = new System.Drawing.Point(91, 51);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(30, 13);
            this.label80.TabIndex = 25;
            this.label80.Text = "Date";
            // 
            // dtpSupplierISOPreferred
            // 
            this.dtpSupplierISOPreferred.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpSupplierISOPreferred.Location = new System.Drawing.Point(208, 19);
            this.dtpSupplierISOPreferred.Name = "dtpSupplierISOPreferred";
            this.dtpSupplierISOPreferred.Size = new System.Drawing.Size(80, 20);
            this.dtpSupplierISOPreferred.TabIndex = 24;
            this.dtpSupplierISOPreferred.ValueChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.ForeColor = System.Drawing.Color.Black;
            this.label79.Location = new System.Drawing.Point(175, 23);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(30, 13);
            this.label79.TabIndex = 23;
            this.label79.Text = "Date";
            // 
            // cbSupplierISOApproved
            // 
            this.cbSupplierISOApproved.AutoSize = true;
            this.cbSupplierISOApproved.ForeColor = System.Drawing.Color.Black;
            this.cbSupplierISOApproved.Location = new System.Drawing.Point(12, 50);
            this.cbSupplierISOApproved.Name = "cbSupplierISOApproved";
            this.cbSupplierISOApproved.Size = new System.Drawing.Size(72, 17);
            this.cbSupplierISOApproved.TabIndex = 22;
            this.cbSupplierISOApproved.Text = "Approved";
            this.cbSupplierISOApproved.UseVisualStyleBackColor = true;
            this.cbSupplierISOApproved.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbSupplierISOPreferred
            // 
            this.cbSupplierISOPreferred.AutoSize = true;
            this.cbSupplierISOPreferred.ForeColor = System.Drawing.Color.Black;
            this.cbSupplierISOPreferred.Location = new System.Drawing.Point(94, 22);
            this.cbSupplierISOPreferred.Name = "cbSupplierISOPreferred";
            this.cbSupplierISOPreferred.Size = new System.Drawing.Size(69, 17);
            this.cbSupplierISOPreferred.TabIndex = 21;
            this.cbSupplierISOPreferred.Text = "Preferred";
            this.cbSupplierISOPreferred.UseVisualStyleBackColor = true;
            this.cbSupplierISOPreferred.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbOnTrial
            // 
            this.cbOnTrial.AutoSize = true;
            this.cbOnTrial.ForeColor = System.Drawing.Color.Black;
            this.cbOnTrial.Location = new System.Drawing.Point(12, 22);
            this.cbOnTrial.Name = "cbOnTrial";
            this.cbOnTrial.Size = new System.Drawing.Size(63, 17);
            this.cbOnTrial.TabIndex = 20;
            this.cbOnTrial.Text = "On Trial";
            this.cbOnTrial.UseVisualStyleBackColor = true;
            this.cbOnTrial.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // tpGEN_ISO_Customer
            // 
            this.tpGEN_ISO_Customer.Controls.Add(this.groupBox13);
            this.tpGEN_ISO_Customer.Controls.Add(this.groupBox8);
            this.tpGEN_ISO_Customer.Controls.Add(this.gbpQuoteISO);
            this.tpGEN_ISO_Customer.Controls.Add(this.groupBox2);
            this.tpGEN_ISO_Customer.Location = new System.Drawing.Point(4, 22);
            this.tpGEN_ISO_Customer.Name = "tpGEN_ISO_Customer";
            this.tpGEN_ISO_Customer.Padding = new System.Windows.Forms.Padding(3);
            this.tpGEN_ISO_Customer.Size = new System.Drawing.Size(1200, 546);
            this.tpGEN_ISO_Customer.TabIndex = 8;
            this.tpGEN_ISO_Customer.Tag = "Customer";
            this.tpGEN_ISO_Customer.Text = "GEN/ISO (Customer)";
            this.tpGEN_ISO_Customer.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.panel30);
            this.groupBox13.Controls.Add(this.label95);
            this.groupBox13.Controls.Add(this.txtOtherRequirements);
            this.groupBox13.Controls.Add(this.cbCoCRequiredOM);
            this.groupBox13.Controls.Add(this.label88);
            this.groupBox13.Controls.Add(this.txtSpecialRequirements);
            this.groupBox13.Controls.Add(this.cbFairRequired);
            this.groupBox13.Controls.Add(this.cbCofARequired);
            this.groupBox13.Controls.Add(this.cbCofCRequired);
            this.groupBox13.Controls.Add(this.cbCoCRequiredOMAP);
            this.groupBox13.Controls.Add(this.cbTestingReq);
            this.groupBox13.Controls.Add(this.cbExternalRefRequired);
            this.groupBox13.ForeColor = System.Drawing.Color.Blue;
            this.groupBox13.Location = new System.Drawing.Point(954, 6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(240, 311);
            this.groupBox13.TabIndex = 5;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "ISO/Quality";
            // 
            // panel30
            // 
            this.panel30.BackColor = System.Drawing.Color.Black;
            this.panel30.Location = new System.Drawing.Point(13, 217);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(197, 1);
            this.panel30.TabIndex = 14;
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.ForeColor = System.Drawing.Color.Black;
            this.label95.Location = new System.Drawing.Point(9, 74);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(101, 13);
            this.label95.TabIndex = 10;
            this.label95.Text = "Other Requirements";
            // 
            // txtOtherRequirements
            // 
            this.txtOtherRequirements.ForeColor = System.Drawing.Color.Black;
            this.txtOtherRequirements.Location = new System.Drawing.Point(12, 90);
            this.txtOtherRequirements.Multiline = true;
            this.txtOtherRequirements.Name = "txtOtherRequirements";
            this.txtOtherRequirements.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOtherRequirements.Size = new System.Drawing.Size(198, 52);
            this.txtOtherRequirements.TabIndex = 9;
            this.txtOtherRequirements.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbCoCRequiredOM
            // 
            this.cbCoCRequiredOM.AutoSize = true;
            this.cbCoCRequiredOM.ForeColor = System.Drawing.Color.Black;
            this.cbCoCRequiredOM.Location = new System.Drawing.Point(13, 241);
            this.cbCoCRequiredOM.Name = "cbCoCRequiredOM";
            this.cbCoCRequiredOM.Size = new System.Drawing.Size(98, 17);
            this.cbCoCRequiredOM.TabIndex = 8;
            this.cbCoCRequiredOM.Text = "CC-M (Material)";
            this.cbCoCRequiredOM.UseVisualStyleBackColor = true;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.ForeColor = System.Drawing.Color.Black;
            this.label88.Location = new System.Drawing.Point(9, 143);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(110, 13);
            this.label88.TabIndex = 7;
            this.label88.Text = "Special Requirements";
            // 
            // txtSpecialRequirements
            // 
            this.txtSpecialRequirements.ForeColor = System.Drawing.Color.Black;
            this.txtSpecialRequirements.Location = new System.Drawing.Point(12, 159);
            this.txtSpecialRequirements.Multiline = true;
            this.txtSpecialRequirements.Name = "txtSpecialRequirements";
            this.txtSpecialRequirements.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSpecialRequirements.Size = new System.Drawing.Size(198, 52);
            this.txtSpecialRequirements.TabIndex = 3;
            this.txtSpecialRequirements.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbFairRequired
            // 
            this.cbFairRequired.AutoSize = true;
            this.cbFairRequired.ForeColor = System.Drawing.Color.Black;
            this.cbFairRequired.Location = new System.Drawing.Point(12, 19);
            this.cbFairRequired.Name = "cbFairRequired";
            this.cbFairRequired.Size = new System.Drawing.Size(50, 17);
            this.cbFairRequired.TabIndex = 5;
            this.cbFairRequired.Text = "FAIR";
            this.cbFairRequired.UseVisualStyleBackColor = true;
            this.cbFairRequired.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbCofARequired
            // 
            this.cbCofARequired.AutoSize = true;
            this.cbCofARequired.ForeColor = System.Drawing.Color.Black;
            this.cbCofARequired.Location = new System.Drawing.Point(13, 224);
            this.cbCofARequired.Name = "cbCofARequired";
            this.cbCofARequired.Size = new System.Drawing.Size(86, 17);
            this.cbCofARequired.TabIndex = 3;
            this.cbCofARequired.Text = "CA (Material)";
            this.cbCofARequired.UseVisualStyleBackColor = true;
            this.cbCofARequired.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbCofCRequired
            // 
            this.cbCofCRequired.AutoSize = true;
            this.cbCofCRequired.ForeColor = System.Drawing.Color.Black;
            this.cbCofCRequired.Location = new System.Drawing.Point(12, 36);
            this.cbCofCRequired.Name = "cbCofCRequired";
            this.cbCofCRequired.Size = new System.Drawing.Size(177, 17);
            this.cbCofCRequired.TabIndex = 1;
            this.cbCofCRequired.Text = "CC (With Despatch Documents)";
            this.cbCofCRequired.UseVisualStyleBackColor = true;
            this.cbCofCRequired.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbCoCRequiredOMAP
            // 
            this.cbCoCRequiredOMAP.AutoSize = true;
            this.cbCoCRequiredOMAP.ForeColor = System.Drawing.Color.Black;
            this.cbCoCRequiredOMAP.Location = new System.Drawing.Point(13, 258);
            this.cbCoCRequiredOMAP.Name = "cbCoCRequiredOMAP";
            this.cbCoCRequiredOMAP.Size = new System.Drawing.Size(154, 17);
            this.cbCoCRequiredOMAP.TabIndex = 2;
            this.cbCoCRequiredOMAP.Text = "CC-MP (Machining + Proc.)";
            this.cbCoCRequiredOMAP.UseVisualStyleBackColor = true;
            this.cbCoCRequiredOMAP.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbTestingReq
            // 
            this.cbTestingReq.AutoSize = true;
            this.cbTestingReq.ForeColor = System.Drawing.Color.Black;
            this.cbTestingReq.Location = new System.Drawing.Point(13, 275);
            this.cbTestingReq.Name = "cbTestingReq";
            this.cbTestingReq.Size = new System.Drawing.Size(61, 17);
            this.cbTestingReq.TabIndex = 4;
            this.cbTestingReq.Text = "Testing";
            this.cbTestingReq.UseVisualStyleBackColor = true;
            this.cbTestingReq.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbExternalRefRequired
            // 
            this.cbExternalRefRequired.AutoSize = true;
            this.cbExternalRefRequired.ForeColor = System.Drawing.Color.Black;
            this.cbExternalRefRequired.Location = new System.Drawing.Point(12, 54);
            this.cbExternalRefRequired.Name = "cbExternalRefRequired";
            this.cbExternalRefRequired.Size = new System.Drawing.Size(117, 17);
            this.cbExternalRefRequired.TabIndex = 0;
            this.cbExternalRefRequired.Text = "External Reference";
            this.cbExternalRefRequired.UseVisualStyleBackColor = true;
            this.cbExternalRefRequired.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.txtDeliveryDays);
            this.groupBox8.Controls.Add(this.label63);
            this.groupBox8.Controls.Add(this.btnLookupEstimator);
            this.groupBox8.Controls.Add(this.txtDefaultEstimator);
            this.groupBox8.Controls.Add(this.label60);
            this.groupBox8.Controls.Add(this.btnLookupSalesRep);
            this.groupBox8.Controls.Add(this.txtDefaultSalesRep);
            this.groupBox8.Controls.Add(this.label59);
            this.groupBox8.ForeColor = System.Drawing.Color.Blue;
            this.groupBox8.Location = new System.Drawing.Point(223, 270);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(440, 102);
            this.groupBox8.TabIndex = 4;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Defaults";
            // 
            // txtDeliveryDays
            // 
            this.txtDeliveryDays.BeepOnError = true;
            this.txtDeliveryDays.ForeColor = System.Drawing.Color.Black;
            this.txtDeliveryDays.Location = new System.Drawing.Point(88, 70);
            this.txtDeliveryDays.Mask = "00";
            this.txtDeliveryDays.Name = "txtDeliveryDays";
            this.txtDeliveryDays.Size = new System.Drawing.Size(21, 20);
            this.txtDeliveryDays.TabIndex = 16;
            this.toolTip1.SetToolTip(this.txtDeliveryDays, "Number of Delivery Days, must be entered in two figures, ie \'02\'");
            this.txtDeliveryDays.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.ForeColor = System.Drawing.Color.Black;
            this.label63.Location = new System.Drawing.Point(6, 73);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(72, 13);
            this.label63.TabIndex = 15;
            this.label63.Text = "Delivery Days";
            // 
            // btnLookupEstimator
            // 
            this.btnLookupEstimator.ForeColor = System.Drawing.Color.Black;
            this.btnLookupEstimator.Location = new System.Drawing.Point(372, 42);
            this.btnLookupEstimator.Name = "btnLookupEstimator";
            this.btnLookupEstimator.Size = new System.Drawing.Size(61, 23);
            this.btnLookupEstimator.TabIndex = 14;
            this.btnLookupEstimator.Text = "Lookup >";
            this.btnLookupEstimator.UseVisualStyleBackColor = true;
            this.btnLookupEstimator.Click += new System.EventHandler(this.btnLookupEstimator_Click);
            // 
            // txtDefaultEstimator
            // 
            this.txtDefaultEstimator.ForeColor = System.Drawing.Color.Black;
            this.txtDefaultEstimator.Location = new System.Drawing.Point(88, 44);
            this.txtDefaultEstimator.Name = "txtDefaultEstimator";
            this.txtDefaultEstimator.ReadOnly = true;
            this.txtDefaultEstimator.Size = new System.Drawing.Size(278, 20);
            this.txtDefaultEstimator.TabIndex = 13;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.ForeColor = System.Drawing.Color.Black;
            this.label60.Location = new System.Drawing.Point(6, 47);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(50, 13);
            this.label60.TabIndex = 12;
            this.label60.Text = "Estimator";
            // 
            // btnLookupSalesRep
            // 
            this.btnLookupSalesRep.ForeColor = System.Drawing.Color.Black;
            this.btnLookupSalesRep.Location = new System.Drawing.Point(372, 16);
            this.btnLookupSalesRep.Name = "btnLookupSalesRep";
            this.btnLookupSalesRep.Size = new System.Drawing.Size(61, 23);
            this.btnLookupSalesRep.TabIndex = 11;
            this.btnLookupSalesRep.Text = "Lookup >";
            this.btnLookupSalesRep.UseVisualStyleBackColor = true;
            this.btnLookupSalesRep.Click += new System.EventHandler(this.btnLookupSalesRep_Click);
            // 
            // txtDefaultSalesRep
            // 
            this.txtDefaultSalesRep.ForeColor = System.Drawing.Color.Black;
            this.txtDefaultSalesRep.Location = new System.Drawing.Point(88, 18);
        }
    }
}
