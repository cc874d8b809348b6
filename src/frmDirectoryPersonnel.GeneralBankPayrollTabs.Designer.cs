namespace NORNEREN
{
    partial class frmDirectoryPersonnel
    {
        private void InitializeComponentPart2()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(176, 462);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "User Tasks";
            // 
            // btnKeyPermissions
            // 
            this.btnKeyPermissions.ForeColor = System.Drawing.Color.Black;
            this.btnKeyPermissions.Location = new System.Drawing.Point(15, 399);
            this.btnKeyPermissions.Name = "btnKeyPermissions";
            this.btnKeyPermissions.Size = new System.Drawing.Size(149, 23);
            this.btnKeyPermissions.TabIndex = 57;
            this.btnKeyPermissions.TabStop = false;
            this.btnKeyPermissions.Text = "Set Key Permissions";
            this.btnKeyPermissions.UseVisualStyleBackColor = true;
            this.btnKeyPermissions.Click += new System.EventHandler(this.btnKeyPermissions_Click);
            // 
            // cbDriver
            // 
            this.cbDriver.AutoSize = true;
            this.cbDriver.ForeColor = System.Drawing.Color.Black;
            this.cbDriver.Location = new System.Drawing.Point(15, 347);
            this.cbDriver.Name = "cbDriver";
            this.cbDriver.Size = new System.Drawing.Size(54, 17);
            this.cbDriver.TabIndex = 56;
            this.cbDriver.Text = "Driver";
            this.cbDriver.UseVisualStyleBackColor = true;
            this.cbDriver.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // btnSetNonProductiveOptions
            // 
            this.btnSetNonProductiveOptions.ForeColor = System.Drawing.Color.Black;
            this.btnSetNonProductiveOptions.Location = new System.Drawing.Point(15, 428);
            this.btnSetNonProductiveOptions.Name = "btnSetNonProductiveOptions";
            this.btnSetNonProductiveOptions.Size = new System.Drawing.Size(149, 23);
            this.btnSetNonProductiveOptions.TabIndex = 55;
            this.btnSetNonProductiveOptions.TabStop = false;
            this.btnSetNonProductiveOptions.Text = "Set Non-Productive Options";
            this.btnSetNonProductiveOptions.UseVisualStyleBackColor = true;
            this.btnSetNonProductiveOptions.Click += new System.EventHandler(this.btnSetNonProductiveOptions_Click);
            // 
            // cbOutWorker
            // 
            this.cbOutWorker.AutoSize = true;
            this.cbOutWorker.ForeColor = System.Drawing.Color.Black;
            this.cbOutWorker.Location = new System.Drawing.Point(15, 291);
            this.cbOutWorker.Name = "cbOutWorker";
            this.cbOutWorker.Size = new System.Drawing.Size(81, 17);
            this.cbOutWorker.TabIndex = 49;
            this.cbOutWorker.Text = "Out-Worker";
            this.cbOutWorker.UseVisualStyleBackColor = true;
            this.cbOutWorker.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbGoodsIn
            // 
            this.cbGoodsIn.AutoSize = true;
            this.cbGoodsIn.ForeColor = System.Drawing.Color.Black;
            this.cbGoodsIn.Location = new System.Drawing.Point(15, 261);
            this.cbGoodsIn.Name = "cbGoodsIn";
            this.cbGoodsIn.Size = new System.Drawing.Size(69, 17);
            this.cbGoodsIn.TabIndex = 48;
            this.cbGoodsIn.Text = "Goods In";
            this.cbGoodsIn.UseVisualStyleBackColor = true;
            this.cbGoodsIn.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbQuality
            // 
            this.cbQuality.AutoSize = true;
            this.cbQuality.ForeColor = System.Drawing.Color.Black;
            this.cbQuality.Location = new System.Drawing.Point(15, 231);
            this.cbQuality.Name = "cbQuality";
            this.cbQuality.Size = new System.Drawing.Size(58, 17);
            this.cbQuality.TabIndex = 47;
            this.cbQuality.Text = "Quality";
            this.cbQuality.UseVisualStyleBackColor = true;
            this.cbQuality.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbProduction
            // 
            this.cbProduction.AutoSize = true;
            this.cbProduction.ForeColor = System.Drawing.Color.Black;
            this.cbProduction.Location = new System.Drawing.Point(15, 200);
            this.cbProduction.Name = "cbProduction";
            this.cbProduction.Size = new System.Drawing.Size(77, 17);
            this.cbProduction.TabIndex = 46;
            this.cbProduction.Text = "Production";
            this.cbProduction.UseVisualStyleBackColor = true;
            this.cbProduction.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbSalesRep
            // 
            this.cbSalesRep.AutoSize = true;
            this.cbSalesRep.ForeColor = System.Drawing.Color.Black;
            this.cbSalesRep.Location = new System.Drawing.Point(15, 170);
            this.cbSalesRep.Name = "cbSalesRep";
            this.cbSalesRep.Size = new System.Drawing.Size(75, 17);
            this.cbSalesRep.TabIndex = 45;
            this.cbSalesRep.Text = "Sales Rep";
            this.cbSalesRep.UseVisualStyleBackColor = true;
            this.cbSalesRep.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbSending
            // 
            this.cbSending.AutoSize = true;
            this.cbSending.ForeColor = System.Drawing.Color.Black;
            this.cbSending.Location = new System.Drawing.Point(15, 140);
            this.cbSending.Name = "cbSending";
            this.cbSending.Size = new System.Drawing.Size(65, 17);
            this.cbSending.TabIndex = 44;
            this.cbSending.Text = "Sending";
            this.cbSending.UseVisualStyleBackColor = true;
            this.cbSending.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbEstimating
            // 
            this.cbEstimating.AutoSize = true;
            this.cbEstimating.ForeColor = System.Drawing.Color.Black;
            this.cbEstimating.Location = new System.Drawing.Point(15, 110);
            this.cbEstimating.Name = "cbEstimating";
            this.cbEstimating.Size = new System.Drawing.Size(74, 17);
            this.cbEstimating.TabIndex = 43;
            this.cbEstimating.Text = "Estimating";
            this.cbEstimating.UseVisualStyleBackColor = true;
            this.cbEstimating.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbAdminAccounts
            // 
            this.cbAdminAccounts.AutoSize = true;
            this.cbAdminAccounts.ForeColor = System.Drawing.Color.Black;
            this.cbAdminAccounts.Location = new System.Drawing.Point(15, 80);
            this.cbAdminAccounts.Name = "cbAdminAccounts";
            this.cbAdminAccounts.Size = new System.Drawing.Size(111, 17);
            this.cbAdminAccounts.TabIndex = 42;
            this.cbAdminAccounts.Text = "Admin / Accounts";
            this.cbAdminAccounts.UseVisualStyleBackColor = true;
            this.cbAdminAccounts.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbInspecting
            // 
            this.cbInspecting.AutoSize = true;
            this.cbInspecting.ForeColor = System.Drawing.Color.Black;
            this.cbInspecting.Location = new System.Drawing.Point(15, 52);
            this.cbInspecting.Name = "cbInspecting";
            this.cbInspecting.Size = new System.Drawing.Size(75, 17);
            this.cbInspecting.TabIndex = 41;
            this.cbInspecting.Text = "Inspecting";
            this.cbInspecting.UseVisualStyleBackColor = true;
            this.cbInspecting.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbBuying
            // 
            this.cbBuying.AutoSize = true;
            this.cbBuying.ForeColor = System.Drawing.Color.Black;
            this.cbBuying.Location = new System.Drawing.Point(15, 20);
            this.cbBuying.Name = "cbBuying";
            this.cbBuying.Size = new System.Drawing.Size(58, 17);
            this.cbBuying.TabIndex = 40;
            this.cbBuying.Text = "Buying";
            this.cbBuying.UseVisualStyleBackColor = true;
            this.cbBuying.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbTeamLeader
            // 
            this.cbTeamLeader.AutoSize = true;
            this.cbTeamLeader.ForeColor = System.Drawing.Color.Black;
            this.cbTeamLeader.Location = new System.Drawing.Point(15, 320);
            this.cbTeamLeader.Name = "cbTeamLeader";
            this.cbTeamLeader.Size = new System.Drawing.Size(89, 17);
            this.cbTeamLeader.TabIndex = 40;
            this.cbTeamLeader.Text = "Team Leader";
            this.cbTeamLeader.UseVisualStyleBackColor = true;
            this.cbTeamLeader.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // gbSignatureDetails
            // 
            this.gbSignatureDetails.Controls.Add(this.btnDeleteSignature);
            this.gbSignatureDetails.Controls.Add(this.btnPasteSignature);
            this.gbSignatureDetails.Controls.Add(this.pbFullSignature);
            this.gbSignatureDetails.Controls.Add(this.label25);
            this.gbSignatureDetails.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.gbSignatureDetails.Location = new System.Drawing.Point(11, 474);
            this.gbSignatureDetails.Name = "gbSignatureDetails";
            this.gbSignatureDetails.Size = new System.Drawing.Size(474, 135);
            this.gbSignatureDetails.TabIndex = 2;
            this.gbSignatureDetails.TabStop = false;
            this.gbSignatureDetails.Text = "Signature Details";
            // 
            // btnDeleteSignature
            // 
            this.btnDeleteSignature.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteSignature.Image = global::NORNEREN.Properties.Resources.cross;
            this.btnDeleteSignature.Location = new System.Drawing.Point(444, 48);
            this.btnDeleteSignature.Name = "btnDeleteSignature";
            this.btnDeleteSignature.Size = new System.Drawing.Size(21, 23);
            this.btnDeleteSignature.TabIndex = 7;
            this.btnDeleteSignature.TabStop = false;
            this.toolTip1.SetToolTip(this.btnDeleteSignature, "Delete / Clear");
            this.btnDeleteSignature.UseVisualStyleBackColor = true;
            this.btnDeleteSignature.Click += new System.EventHandler(this.btnDeleteSignature_Click);
            // 
            // btnPasteSignature
            // 
            this.btnPasteSignature.ForeColor = System.Drawing.Color.Black;
            this.btnPasteSignature.Image = global::NORNEREN.Properties.Resources.clipboard_sign;
            this.btnPasteSignature.Location = new System.Drawing.Point(444, 21);
            this.btnPasteSignature.Name = "btnPasteSignature";
            this.btnPasteSignature.Size = new System.Drawing.Size(21, 23);
            this.btnPasteSignature.TabIndex = 6;
            this.btnPasteSignature.TabStop = false;
            this.toolTip1.SetToolTip(this.btnPasteSignature, "Paste Image From Clipboard\r\n\r\nUse paint to capture the image of the clipboard, " +
        "then use this button to paste it into here.");
            this.btnPasteSignature.UseVisualStyleBackColor = true;
            this.btnPasteSignature.Click += new System.EventHandler(this.btnPasteSignature_Click);
            // 
            // pbFullSignature
            // 
            this.pbFullSignature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbFullSignature.Location = new System.Drawing.Point(41, 21);
            this.pbFullSignature.Name = "pbFullSignature";
            this.pbFullSignature.Size = new System.Drawing.Size(397, 104);
            this.pbFullSignature.TabIndex = 2;
            this.pbFullSignature.TabStop = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(8, 21);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(23, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Full";
            // 
            // gbAddressDetails
            // 
            this.gbAddressDetails.Controls.Add(this.btnDialWork);
            this.gbAddressDetails.Controls.Add(this.btnDailMobile);
            this.gbAddressDetails.Controls.Add(this.btnDialHome);
            this.gbAddressDetails.Controls.Add(this.btnEmailWork);
            this.gbAddressDetails.Controls.Add(this.btnEmailPrivate);
            this.gbAddressDetails.Controls.Add(this.txtFaxDirect);
            this.gbAddressDetails.Controls.Add(this.label24);
            this.gbAddressDetails.Controls.Add(this.txtEmailWork);
            this.gbAddressDetails.Controls.Add(this.label23);
            this.gbAddressDetails.Controls.Add(this.txtEmailPrivate);
            this.gbAddressDetails.Controls.Add(this.label22);
            this.gbAddressDetails.Controls.Add(this.cmbCountry);
            this.gbAddressDetails.Controls.Add(this.label21);
            this.gbAddressDetails.Controls.Add(this.txtTelephoneWork);
            this.gbAddressDetails.Controls.Add(this.label20);
            this.gbAddressDetails.Controls.Add(this.txtTelephoneMobile);
            this.gbAddressDetails.Controls.Add(this.label19);
            this.gbAddressDetails.Controls.Add(this.txtTelephoneHome);
            this.gbAddressDetails.Controls.Add(this.label18);
            this.gbAddressDetails.Controls.Add(this.txtPostcode);
            this.gbAddressDetails.Controls.Add(this.label17);
            this.gbAddressDetails.Controls.Add(this.txtCounty);
            this.gbAddressDetails.Controls.Add(this.label16);
            this.gbAddressDetails.Controls.Add(this.txtTownCity);
            this.gbAddressDetails.Controls.Add(this.label15);
            this.gbAddressDetails.Controls.Add(this.txtAddress3);
            this.gbAddressDetails.Controls.Add(this.label14);
            this.gbAddressDetails.Controls.Add(this.txtAddress2);
            this.gbAddressDetails.Controls.Add(this.label13);
            this.gbAddressDetails.Controls.Add(this.txtAddress1);
            this.gbAddressDetails.Controls.Add(this.label12);
            this.gbAddressDetails.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.gbAddressDetails.Location = new System.Drawing.Point(323, 6);
            this.gbAddressDetails.Name = "gbAddressDetails";
            this.gbAddressDetails.Size = new System.Drawing.Size(394, 462);
            this.gbAddressDetails.TabIndex = 1;
            this.gbAddressDetails.TabStop = false;
            this.gbAddressDetails.Text = "Address Details";
            // 
            // btnDialWork
            // 
            this.btnDialWork.ForeColor = System.Drawing.Color.Black;
            this.btnDialWork.Image = global::NORNEREN.Properties.Resources.swyx_icon_smaller;
            this.btnDialWork.Location = new System.Drawing.Point(277, 287);
            this.btnDialWork.Name = "btnDialWork";
            this.btnDialWork.Size = new System.Drawing.Size(28, 23);
            this.btnDialWork.TabIndex = 43;
            this.btnDialWork.TabStop = false;
            this.toolTip1.SetToolTip(this.btnDialWork, "Dial Number");
            this.btnDialWork.UseVisualStyleBackColor = true;
            this.btnDialWork.Click += new System.EventHandler(this.btnDialWork_Click);
            // 
            // btnDailMobile
            // 
            this.btnDailMobile.ForeColor = System.Drawing.Color.Black;
            this.btnDailMobile.Image = global::NORNEREN.Properties.Resources.swyx_icon_smaller;
            this.btnDailMobile.Location = new System.Drawing.Point(277, 257);
            this.btnDailMobile.Name = "btnDailMobile";
            this.btnDailMobile.Size = new System.Drawing.Size(28, 23);
            this.btnDailMobile.TabIndex = 42;
            this.btnDailMobile.TabStop = false;
            this.toolTip1.SetToolTip(this.btnDailMobile, "Dial Number");
            this.btnDailMobile.UseVisualStyleBackColor = true;
            this.btnDailMobile.Click += new System.EventHandler(this.btnDailMobile_Click);
            // 
            // btnDialHome
            // 
            this.btnDialHome.ForeColor = System.Drawing.Color.Black;
            this.btnDialHome.Image = global::NORNEREN.Properties.Resources.swyx_icon_smaller;
            this.btnDialHome.Location = new System.Drawing.Point(277, 227);
            this.btnDialHome.Name = "btnDialHome";
            this.btnDialHome.Size = new System.Drawing.Size(28, 23);
            this.btnDialHome.TabIndex = 41;
            this.btnDialHome.TabStop = false;
            this.toolTip1.SetToolTip(this.btnDialHome, "Dial Number");
            this.btnDialHome.UseVisualStyleBackColor = true;
            this.btnDialHome.Click += new System.EventHandler(this.btnDialHome_Click);
            // 
            // btnEmailWork
            // 
            this.btnEmailWork.ForeColor = System.Drawing.Color.Black;
            this.btnEmailWork.Image = global::NORNEREN.Properties.Resources.mail_send;
            this.btnEmailWork.Location = new System.Drawing.Point(335, 347);
            this.btnEmailWork.Name = "btnEmailWork";
            this.btnEmailWork.Size = new System.Drawing.Size(42, 23);
            this.btnEmailWork.TabIndex = 40;
            this.btnEmailWork.TabStop = false;
            this.toolTip1.SetToolTip(this.btnEmailWork, "Email");
            this.btnEmailWork.UseVisualStyleBackColor = true;
            this.btnEmailWork.Click += new System.EventHandler(this.btnEmailWork_Click);
            // 
            // btnEmailPrivate
            // 
            this.btnEmailPrivate.ForeColor = System.Drawing.Color.Black;
            this.btnEmailPrivate.Image = global::NORNEREN.Properties.Resources.mail_send;
            this.btnEmailPrivate.Location = new System.Drawing.Point(335, 317);
            this.btnEmailPrivate.Name = "btnEmailPrivate";
            this.btnEmailPrivate.Size = new System.Drawing.Size(42, 23);
            this.btnEmailPrivate.TabIndex = 39;
            this.btnEmailPrivate.TabStop = false;
            this.toolTip1.SetToolTip(this.btnEmailPrivate, "Email");
            this.btnEmailPrivate.UseVisualStyleBackColor = true;
            this.btnEmailPrivate.Click += new System.EventHandler(this.btnEmailPrivate_Click);
            // 
            // txtFaxDirect
            // 
            this.txtFaxDirect.Location = new System.Drawing.Point(120, 379);
            this.txtFaxDirect.Name = "txtFaxDirect";
            this.txtFaxDirect.Size = new System.Drawing.Size(151, 20);
            this.txtFaxDirect.TabIndex = 37;
            this.txtFaxDirect.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(19, 382);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(61, 13);
            this.label24.TabIndex = 36;
            this.label24.Text = "Fax (Direct)";
            // 
            // txtEmailWork
            // 
            this.txtEmailWork.Location = new System.Drawing.Point(120, 349);
            this.txtEmailWork.Name = "txtEmailWork";
            this.txtEmailWork.Size = new System.Drawing.Size(209, 20);
            this.txtEmailWork.TabIndex = 35;
            this.txtEmailWork.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            this.txtEmailWork.Leave += new System.EventHandler(this.txtEmailWork_Leave);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(19, 352);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(67, 13);
            this.label23.TabIndex = 34;
            this.label23.Text = "Email (Work)";
            // 
            // txtEmailPrivate
            // 
            this.txtEmailPrivate.Location = new System.Drawing.Point(120, 319);
            this.txtEmailPrivate.Name = "txtEmailPrivate";
            this.txtEmailPrivate.Size = new System.Drawing.Size(209, 20);
            this.txtEmailPrivate.TabIndex = 34;
            this.txtEmailPrivate.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            this.txtEmailPrivate.Leave += new System.EventHandler(this.txtEmailPrivate_Leave);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(19, 322);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(74, 13);
            this.label22.TabIndex = 32;
            this.label22.Text = "Email (Private)";
            // 
            // cmbCountry
            // 
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.Location = new System.Drawing.Point(87, 198);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Size = new System.Drawing.Size(105, 21);
            this.cmbCountry.TabIndex = 30;
            this.cmbCountry.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(19, 201);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(43, 13);
            this.label21.TabIndex = 30;
            this.label21.Text = "Country";
            // 
            // txtTelephoneWork
            // 
            this.txtTelephoneWork.Location = new System.Drawing.Point(120, 289);
            this.txtTelephoneWork.Name = "txtTelephoneWork";
            this.txtTelephoneWork.Size = new System.Drawing.Size(151, 20);
            this.txtTelephoneWork.TabIndex = 33;
            this.txtTelephoneWork.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(19, 292);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(93, 13);
            this.label20.TabIndex = 28;
            this.label20.Text = "Telephone (Work)";
            // 
            // txtTelephoneMobile
            // 
            this.txtTelephoneMobile.Location = new System.Drawing.Point(120, 259);
            this.txtTelephoneMobile.Name = "txtTelephoneMobile";
            this.txtTelephoneMobile.Size = new System.Drawing.Size(151, 20);
            this.txtTelephoneMobile.TabIndex = 32;
            this.txtTelephoneMobile.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(19, 262);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(98, 13);
            this.label19.TabIndex = 26;
            this.label19.Text = "Telephone (Mobile)";
            // 
            // txtTelephoneHome
            // 
            this.txtTelephoneHome.Location = new System.Drawing.Point(120, 229);
            this.txtTelephoneHome.Name = "txtTelephoneHome";
            this.txtTelephoneHome.Size = new System.Drawing.Size(151, 20);
            this.txtTelephoneHome.TabIndex = 31;
            this.txtTelephoneHome.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(19, 232);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(95, 13);
            this.label18.TabIndex = 24;
            this.label18.Text = "Telephone (Home)";
            // 
            // txtPostcode
            // 
            this.txtPostcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPostcode.Location = new System.Drawing.Point(87, 168);
            this.txtPostcode.Name = "txtPostcode";
            this.txtPostcode.Size = new System.Drawing.Size(105, 20);
            this.txtPostcode.TabIndex = 29;
            this.txtPostcode.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(19, 171);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(52, 13);
            this.label17.TabIndex = 22;
            this.label17.Text = "Postcode";
            // 
            // txtCounty
            // 
            this.txtCounty.Location = new System.Drawing.Point(87, 138);
            this.txtCounty.Name = "txtCounty";
            this.txtCounty.Size = new System.Drawing.Size(290, 20);
            this.txtCounty.TabIndex = 28;
            this.txtCounty.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(19, 141);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(40, 13);
            this.label16.TabIndex = 20;
            this.label16.Text = "County";
            // 
            // txtTownCity
            // 
            this.txtTownCity.Location = new System.Drawing.Point(87, 108);
            this.txtTownCity.Name = "txtTownCity";
            this.txtTownCity.Size = new System.Drawing.Size(290, 20);
            this.txtTownCity.TabIndex = 27;
            this.txtTownCity.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(19, 111);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(62, 13);
            this.label15.TabIndex = 18;
            this.label15.Text = "Town / City";
            // 
            // txtAddress3
            // 
            this.txtAddress3.Location = new System.Drawing.Point(87, 78);
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(290, 20);
            this.txtAddress3.TabIndex = 26;
            this.txtAddress3.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(19, 81);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(54, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "Address 3";
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(87, 48);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(290, 20);
            this.txtAddress2.TabIndex = 25;
            this.txtAddress2.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(19, 51);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(54, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "Address 2";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(87, 18);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(290, 20);
            this.txtAddress1.TabIndex = 24;
            this.txtAddress1.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(19, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(54, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = "Address 1";
            // 
            // gbGeneralDetails
            // 
            this.gbGeneralDetails.Controls.Add(this.btnPrintClockCard);
            this.gbGeneralDetails.Controls.Add(this.txtSageNo);
            this.gbGeneralDetails.Controls.Add(this.label81);
            this.gbGeneralDetails.Controls.Add(this.btnGetNextClockNumber);
            this.gbGeneralDetails.Controls.Add(this.txtLeavingDate);
            this.gbGeneralDetails.Controls.Add(this.txtStartingDateT);
            this.gbGeneralDetails.Controls.Add(this.txtStartingDateP);
            this.gbGeneralDetails.Controls.Add(this.txtDOB);
            this.gbGeneralDetails.Controls.Add(this.cbExportToOutlook);
            this.gbGeneralDetails.Controls.Add(this.cbPotentialEmployee);
            this.gbGeneralDetails.Controls.Add(this.cbLeaver);
            this.gbGeneralDetails.Controls.Add(this.cbNonPersonnel);
            this.gbGeneralDetails.Controls.Add(this.label11);
            this.gbGeneralDetails.Controls.Add(this.label10);
            this.gbGeneralDetails.Controls.Add(this.cmbMaritalStatus);
            this.gbGeneralDetails.Controls.Add(this.label9);
            this.gbGeneralDetails.Controls.Add(this.txtAge);
            this.gbGeneralDetails.Controls.Add(this.label8);
            this.gbGeneralDetails.Controls.Add(this.label7);
            this.gbGeneralDetails.Controls.Add(this.cmbSex);
            this.gbGeneralDetails.Controls.Add(this.label6);
            this.gbGeneralDetails.Controls.Add(this.txtSurname);
            this.gbGeneralDetails.Controls.Add(this.label5);
            this.gbGeneralDetails.Controls.Add(this.txtSalutation);
            this.gbGeneralDetails.Controls.Add(this.label4);
            this.gbGeneralDetails.Controls.Add(this.txtForenames);
            this.gbGeneralDetails.Controls.Add(this.label3);
            this.gbGeneralDetails.Controls.Add(this.txtInitials);
            this.gbGeneralDetails.Controls.Add(this.label2);
            this.gbGeneralDetails.Controls.Add(this.cmbTitle);
            this.gbGeneralDetails.Controls.Add(this.label1);
            this.gbGeneralDetails.Controls.Add(this.txtClockNo);
            this.gbGeneralDetails.Controls.Add(this.lblClockNo);
            this.gbGeneralDetails.Controls.Add(this.txtPersonnelNo);
            this.gbGeneralDetails.Controls.Add(this.lblPersonnelNo);
            this.gbGeneralDetails.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.gbGeneralDetails.Location = new System.Drawing.Point(11, 6);
            this.gbGeneralDetails.Name = "gbGeneralDetails";
            this.gbGeneralDetails.Size = new System.Drawing.Size(306, 462);
            this.gbGeneralDetails.TabIndex = 0;
            this.gbGeneralDetails.TabStop = false;
            this.gbGeneralDetails.Text = "Personnel Details";
            // 
            // btnPrintClockCard
            // 
            this.btnPrintClockCard.Image = global::NORNEREN.Properties.Resources.Printer;
            this.btnPrintClockCard.Location = new System.Drawing.Point(260, 16);
            this.btnPrintClockCard.Name = "btnPrintClockCard";
            this.btnPrintClockCard.Size = new System.Drawing.Size(28, 23);
            this.btnPrintClockCard.TabIndex = 28;
            this.toolTip1.SetToolTip(this.btnPrintClockCard, "Print Clock Card");
            this.btnPrintClockCard.UseVisualStyleBackColor = true;
            this.btnPrintClockCard.Click += new System.EventHandler(this.btnPrintClockCard_Click);
            // 
            // txtSageNo
            // 
            this.txtSageNo.Location = new System.Drawing.Point(252, 229);
            this.txtSageNo.Name = "txtSageNo";
            this.txtSageNo.Size = new System.Drawing.Size(36, 20);
            this.txtSageNo.TabIndex = 27;
            this.txtSageNo.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.ForeColor = System.Drawing.Color.Black;
            this.label81.Location = new System.Drawing.Point(205, 232);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(42, 13);
            this.label81.TabIndex = 26;
            this.label81.Text = "Sage #";
            // 
            // btnGetNextClockNumber
            // 
            this.btnGetNextClockNumber.Image = global::NORNEREN.Properties.Resources.application_dock;
            this.btnGetNextClockNumber.Location = new System.Drawing.Point(232, 16);
            this.btnGetNextClockNumber.Name = "btnGetNextClockNumber";
            this.btnGetNextClockNumber.Size = new System.Drawing.Size(25, 23);
            this.btnGetNextClockNumber.TabIndex = 25;
            this.toolTip1.SetToolTip(this.btnGetNextClockNumber, "Get Next Clock Number");
            this.btnGetNextClockNumber.UseVisualStyleBackColor = true;
            this.btnGetNextClockNumber.Click += new System.EventHandler(this.btnGetNextClockNumber_Click);
            // 
            // txtLeavingDate
            // 
            this.txtLeavingDate.Location = new System.Drawing.Point(99, 289);
            this.txtLeavingDate.Mask = "00/00/0000";
            this.txtLeavingDate.Name = "txtLeavingDate";
            this.txtLeavingDate.Size = new System.Drawing.Size(71, 20);
            this.txtLeavingDate.TabIndex = 21;
            this.txtLeavingDate.ValidatingType = typeof(System.DateTime);
            this.txtLeavingDate.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // txtStartingDateT
            // 
            this.txtStartingDateT.Location = new System.Drawing.Point(99, 259);
            this.txtStartingDateT.Mask = "00/00/0000";
            this.txtStartingDateT.Name = "txtStartingDateT";
            this.txtStartingDateT.Size = new System.Drawing.Size(71, 20);
            this.txtStartingDateT.TabIndex = 19;
            this.txtStartingDateT.ValidatingType = typeof(System.DateTime);
            this.txtStartingDateT.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // txtStartingDateP
            // 
            this.txtStartingDateP.Location = new System.Drawing.Point(99, 229);
            this.txtStartingDateP.Mask = "00/00/0000";
            this.txtStartingDateP.Name = "txtStartingDateP";
            this.txtStartingDateP.Size = new System.Drawing.Size(71, 20);
            this.txtStartingDateP.TabIndex = 18;
            this.txtStartingDateP.ValidatingType = typeof(System.DateTime);
            this.txtStartingDateP.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // txtDOB
            // 
            this.txtDOB.Location = new System.Drawing.Point(135, 168);
            this.txtDOB.Mask = "00/00/0000";
            this.txtDOB.Name = "txtDOB";
            this.txtDOB.Size = new System.Drawing.Size(71, 20);
            this.txtDOB.TabIndex = 16;
            this.txtDOB.ValidatingType = typeof(System.DateTime);
            this.txtDOB.TextChanged += new System.EventHandler(this.txtDOB_TextChanged);
            // 
            // cbExportToOutlook
            // 
            this.cbExportToOutlook.AutoSize = true;
            this.cbExportToOutlook.ForeColor = System.Drawing.Color.Black;
            this.cbExportToOutlook.Location = new System.Drawing.Point(11, 381);
            this.cbExportToOutlook.Name = "cbExportToOutlook";
            this.cbExportToOutlook.Size = new System.Drawing.Size(153, 17);
            this.cbExportToOutlook.TabIndex = 23;
            this.cbExportToOutlook.Text = "Export to Outlook Contacts";
            this.cbExportToOutlook.UseVisualStyleBackColor = true;
            this.cbExportToOutlook.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbPotentialEmployee
            // 
            this.cbPotentialEmployee.AutoSize = true;
            this.cbPotentialEmployee.ForeColor = System.Drawing.Color.Black;
            this.cbPotentialEmployee.Location = new System.Drawing.Point(11, 351);
            this.cbPotentialEmployee.Name = "cbPotentialEmployee";
            this.cbPotentialEmployee.Size = new System.Drawing.Size(116, 17);
            this.cbPotentialEmployee.TabIndex = 22;
            this.cbPotentialEmployee.Text = "Potential Employee";
            this.cbPotentialEmployee.UseVisualStyleBackColor = true;
            this.cbPotentialEmployee.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // cbLeaver
            // 
            this.cbLeaver.AutoSize = true;
            this.cbLeaver.ForeColor = System.Drawing.Color.Black;
            this.cbLeaver.Location = new System.Drawing.Point(11, 291);
            this.cbLeaver.Name = "cbLeaver";
            this.cbLeaver.Size = new System.Drawing.Size(59, 17);
            this.cbLeaver.TabIndex = 20;
            this.cbLeaver.Text = "Leaver";
            this.cbNonPersonnel.AutoSize = true;
            this.cbNonPersonnel.Location = new System.Drawing.Point(11, 321);
            this.cbNonPersonnel.Name = "cbNonPersonnel";
            this.cbNonPersonnel.Size = new System.Drawing.Size(88, 17);
            this.cbNonPersonnel.TabIndex = 205;
            this.cbNonPersonnel.Text = "Not a person";
            this.cbNonPersonnel.UseVisualStyleBackColor = true;
            this.cbLeaver.UseVisualStyleBackColor = true;
            this.cbLeaver.CheckedChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(8, 262);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(85, 13);
            this.label11.TabIndex = 24;
            this.label11.Text = "Starting Date (T)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(8, 232);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(85, 13);
            this.label10.TabIndex = 22;
            this.label10.Text = "Starting Date (P)";
            // 
            // cmbMaritalStatus
            // 
            this.cmbMaritalStatus.FormattingEnabled = true;
            this.cmbMaritalStatus.Items.AddRange(new object[] {
            "N/A",
            "Single",
            "Co-habiting",
            "Common Law Partner",
            "Married",
            "Divorced",
            ""});
            this.cmbMaritalStatus.Location = new System.Drawing.Point(85, 198);
            this.cmbMaritalStatus.Name = "cmbMaritalStatus";
            this.cmbMaritalStatus.Size = new System.Drawing.Size(203, 21);
            this.cmbMaritalStatus.TabIndex = 17;
            this.cmbMaritalStatus.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(8, 201);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "Marital Status";
            // 
            // txtAge
            // 
            this.txtAge.Location = new System.Drawing.Point(245, 168);
            this.txtAge.Name = "txtAge";
            this.txtAge.ReadOnly = true;
            this.txtAge.Size = new System.Drawing.Size(43, 20);
            this.txtAge.TabIndex = 19;
            this.txtAge.TabStop = false;
            this.txtAge.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(214, 171);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "Age";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(104, 171);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "DOB";
            // 
            // cmbSex
            // 
            this.cmbSex.FormattingEnabled = true;
            this.cmbSex.Items.AddRange(new object[] {
            "Male",
            "Female",
            "N/A"});
            this.cmbSex.Location = new System.Drawing.Point(41, 168);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new System.Drawing.Size(57, 21);
            this.cmbSex.TabIndex = 15;
            this.cmbSex.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(8, 171);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Sex";
            // 
            // txtSurname
            // 
            this.txtSurname.Location = new System.Drawing.Point(75, 138);
            this.txtSurname.Name = "txtSurname";
            this.txtSurname.Size = new System.Drawing.Size(213, 20);
            this.txtSurname.TabIndex = 13;
            this.txtSurname.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(8, 141);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Surname";
            // 
            // txtSalutation
            // 
            this.txtSalutation.Location = new System.Drawing.Point(75, 108);
            this.txtSalutation.Name = "txtSalutation";
            this.txtSalutation.Size = new System.Drawing.Size(213, 20);
            this.txtSalutation.TabIndex = 11;
            this.txtSalutation.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(8, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Salutation";
            // 
            // txtForenames
            // 
            this.txtForenames.Location = new System.Drawing.Point(75, 78);
            this.txtForenames.Name = "txtForenames";
            this.txtForenames.Size = new System.Drawing.Size(213, 20);
            this.txtForenames.TabIndex = 9;
            this.txtForenames.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(8, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Forename(s)";
            // 
            // txtInitials
            // 
            this.txtInitials.Location = new System.Drawing.Point(195, 48);
            this.txtInitials.Name = "txtInitials";
            this.txtInitials.Size = new System.Drawing.Size(93, 20);
            this.txtInitials.TabIndex = 6;
            this.txtInitials.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(151, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Initials";
            // 
            // cmbTitle
            // 
            this.cmbTitle.FormattingEnabled = true;
            this.cmbTitle.Items.AddRange(new object[] {
            "Mr.",
            "Mrs.",
            "Ms.",
            "Miss.",
            "Dr.",
            "Master."});
            this.cmbTitle.Location = new System.Drawing.Point(75, 48);
            this.cmbTitle.Name = "cmbTitle";
            this.cmbTitle.Size = new System.Drawing.Size(71, 21);
            this.cmbTitle.TabIndex = 5;
            this.cmbTitle.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(8, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Title";
            // 
            // txtClockNo
            // 
            this.txtClockNo.Location = new System.Drawing.Point(195, 18);
            this.txtClockNo.Name = "txtClockNo";
            this.txtClockNo.Size = new System.Drawing.Size(36, 20);
            this.txtClockNo.TabIndex = 3;
            this.txtClockNo.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // lblClockNo
            // 
            this.lblClockNo.AutoSize = true;
            this.lblClockNo.ForeColor = System.Drawing.Color.Black;
            this.lblClockNo.Location = new System.Drawing.Point(151, 21);
            this.lblClockNo.Name = "lblClockNo";
            this.lblClockNo.Size = new System.Drawing.Size(44, 13);
            this.lblClockNo.TabIndex = 2;
            this.lblClockNo.Text = "Clock #";
            // 
            // txtPersonnelNo
            // 
            this.txtPersonnelNo.Location = new System.Drawing.Point(75, 18);
            this.txtPersonnelNo.Name = "txtPersonnelNo";
            this.txtPersonnelNo.ReadOnly = true;
            this.txtPersonnelNo.Size = new System.Drawing.Size(71, 20);
            this.txtPersonnelNo.TabIndex = 1;
            this.txtPersonnelNo.TabStop = false;
            // 
            // lblPersonnelNo
            // 
            this.lblPersonnelNo.AutoSize = true;
            this.lblPersonnelNo.ForeColor = System.Drawing.Color.Black;
            this.lblPersonnelNo.Location = new System.Drawing.Point(8, 21);
            this.lblPersonnelNo.Name = "lblPersonnelNo";
            this.lblPersonnelNo.Size = new System.Drawing.Size(64, 13);
            this.lblPersonnelNo.TabIndex = 0;
            this.lblPersonnelNo.Text = "Personnel #";

            // 
            // tpBank
            // 
            this.tpBank.Controls.Add(this.gbBankDetails);
            this.tpBank.Location = new System.Drawing.Point(4, 22);
            this.tpBank.Name = "tpBank";
            this.tpBank.Padding = new System.Windows.Forms.Padding(3);
            this.tpBank.Size = new System.Drawing.Size(1200, 617);
            this.tpBank.TabIndex = 1;
            this.tpBank.Text = "Bank";
            this.tpBank.UseVisualStyleBackColor = true;
            // 
            // gbBankDetails
            // 
            this.gbBankDetails.Controls.Add(this.txtBankName);
            this.gbBankDetails.Controls.Add(this.label34);
            this.gbBankDetails.Controls.Add(this.txtBankSortCode);
            this.gbBankDetails.Controls.Add(this.label30);
            this.gbBankDetails.Controls.Add(this.txtBankAccountNo);
            this.gbBankDetails.Controls.Add(this.label31);
            this.gbBankDetails.Controls.Add(this.txtBankAccountName);
            this.gbBankDetails.Controls.Add(this.label32);
            this.gbBankDetails.Controls.Add(this.cmbBankCountry);
            this.gbBankDetails.Controls.Add(this.label33);
            this.gbBankDetails.Controls.Add(this.txtBankTelephone);
            this.gbBankDetails.Controls.Add(this.label36);
            this.gbBankDetails.Controls.Add(this.txtBankPostcode);
            this.gbBankDetails.Controls.Add(this.label37);
            this.gbBankDetails.Controls.Add(this.txtBankCounty);
            this.gbBankDetails.Controls.Add(this.label38);
            this.gbBankDetails.Controls.Add(this.txtBankTown);
            this.gbBankDetails.Controls.Add(this.label39);
            this.gbBankDetails.Controls.Add(this.txtBankAddress3);
            this.gbBankDetails.Controls.Add(this.label40);
            this.gbBankDetails.Controls.Add(this.txtBankAddress2);
            this.gbBankDetails.Controls.Add(this.label41);
            this.gbBankDetails.Controls.Add(this.txtBankAddress1);
            this.gbBankDetails.Controls.Add(this.label42);
            this.gbBankDetails.ForeColor = System.Drawing.Color.Black;
            this.gbBankDetails.Location = new System.Drawing.Point(10, 8);
            this.gbBankDetails.Name = "gbBankDetails";
            this.gbBankDetails.Size = new System.Drawing.Size(775, 309);
            this.gbBankDetails.TabIndex = 2;
            this.gbBankDetails.TabStop = false;
            this.gbBankDetails.Text = "Bank Details";
            // 
            // txtBankName
            // 
            this.txtBankName.ForeColor = System.Drawing.Color.Black;
            this.txtBankName.Location = new System.Drawing.Point(466, 24);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(290, 20);
            this.txtBankName.TabIndex = 5;
            this.txtBankName.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.Black;
            this.label34.Location = new System.Drawing.Point(398, 27);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(63, 13);
            this.label34.TabIndex = 39;
            this.label34.Text = "Bank Name";
            // 
            // txtBankSortCode
            // 
            this.txtBankSortCode.ForeColor = System.Drawing.Color.Black;
            this.txtBankSortCode.Location = new System.Drawing.Point(115, 84);
            this.txtBankSortCode.Name = "txtBankSortCode";
            this.txtBankSortCode.Size = new System.Drawing.Size(151, 20);
            this.txtBankSortCode.TabIndex = 4;
            this.txtBankSortCode.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(14, 87);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(54, 13);
            this.label30.TabIndex = 36;
            this.label30.Text = "Sort Code";
            // 
            // txtBankAccountNo
            // 
            this.txtBankAccountNo.ForeColor = System.Drawing.Color.Black;
            this.txtBankAccountNo.Location = new System.Drawing.Point(115, 54);
            this.txtBankAccountNo.Name = "txtBankAccountNo";
            this.txtBankAccountNo.Size = new System.Drawing.Size(257, 20);
            this.txtBankAccountNo.TabIndex = 3;
            this.txtBankAccountNo.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(14, 57);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(57, 13);
            this.label31.TabIndex = 34;
            this.label31.Text = "Account #";
            // 
            // txtBankAccountName
            // 
            this.txtBankAccountName.ForeColor = System.Drawing.Color.Black;
            this.txtBankAccountName.Location = new System.Drawing.Point(115, 24);
            this.txtBankAccountName.Name = "txtBankAccountName";
            this.txtBankAccountName.Size = new System.Drawing.Size(257, 20);
            this.txtBankAccountName.TabIndex = 2;
            this.txtBankAccountName.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.Color.Black;
            this.label32.Location = new System.Drawing.Point(14, 27);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(78, 13);
            this.label32.TabIndex = 32;
            this.label32.Text = "Account Name";
            // 
            // cmbBankCountry
            // 
            this.cmbBankCountry.ForeColor = System.Drawing.Color.Black;
            this.cmbBankCountry.FormattingEnabled = true;
            this.cmbBankCountry.Location = new System.Drawing.Point(466, 234);
            this.cmbBankCountry.Name = "cmbBankCountry";
            this.cmbBankCountry.Size = new System.Drawing.Size(105, 21);
            this.cmbBankCountry.TabIndex = 12;
            this.cmbBankCountry.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(398, 237);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(43, 13);
            this.label33.TabIndex = 30;
            this.label33.Text = "Country";
            // 
            // txtBankTelephone
            // 
            this.txtBankTelephone.ForeColor = System.Drawing.Color.Black;
            this.txtBankTelephone.Location = new System.Drawing.Point(466, 265);
            this.txtBankTelephone.Name = "txtBankTelephone";
            this.txtBankTelephone.Size = new System.Drawing.Size(151, 20);
            this.txtBankTelephone.TabIndex = 13;
            this.txtBankTelephone.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ForeColor = System.Drawing.Color.Black;
            this.label36.Location = new System.Drawing.Point(398, 268);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(58, 13);
            this.label36.TabIndex = 24;
            this.label36.Text = "Telephone";
            // 
            // txtBankPostcode
            // 
            this.txtBankPostcode.ForeColor = System.Drawing.Color.Black;
            this.txtBankPostcode.Location = new System.Drawing.Point(466, 204);
            this.txtBankPostcode.Name = "txtBankPostcode";
            this.txtBankPostcode.Size = new System.Drawing.Size(105, 20);
            this.txtBankPostcode.TabIndex = 11;
            this.txtBankPostcode.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.ForeColor = System.Drawing.Color.Black;
            this.label37.Location = new System.Drawing.Point(398, 207);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(52, 13);
            this.label37.TabIndex = 22;
            this.label37.Text = "Postcode";
            // 
            // txtBankCounty
            // 
            this.txtBankCounty.ForeColor = System.Drawing.Color.Black;
            this.txtBankCounty.Location = new System.Drawing.Point(466, 174);
            this.txtBankCounty.Name = "txtBankCounty";
            this.txtBankCounty.Size = new System.Drawing.Size(290, 20);
            this.txtBankCounty.TabIndex = 10;
            this.txtBankCounty.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.ForeColor = System.Drawing.Color.Black;
            this.label38.Location = new System.Drawing.Point(398, 177);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(40, 13);
            this.label38.TabIndex = 20;
            this.label38.Text = "County";
            // 
            // txtBankTown
            // 
            this.txtBankTown.ForeColor = System.Drawing.Color.Black;
            this.txtBankTown.Location = new System.Drawing.Point(466, 144);
            this.txtBankTown.Name = "txtBankTown";
            this.txtBankTown.Size = new System.Drawing.Size(290, 20);
            this.txtBankTown.TabIndex = 9;
            this.txtBankTown.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.ForeColor = System.Drawing.Color.Black;
            this.label39.Location = new System.Drawing.Point(398, 147);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(62, 13);
            this.label39.TabIndex = 18;
            this.label39.Text = "Town / City";
            // 
            // txtBankAddress3
            // 
            this.txtBankAddress3.ForeColor = System.Drawing.Color.Black;
            this.txtBankAddress3.Location = new System.Drawing.Point(466, 114);
            this.txtBankAddress3.Name = "txtBankAddress3";
            this.txtBankAddress3.Size = new System.Drawing.Size(290, 20);
            this.txtBankAddress3.TabIndex = 8;
            this.txtBankAddress3.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.ForeColor = System.Drawing.Color.Black;
            this.label40.Location = new System.Drawing.Point(398, 117);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(54, 13);
            this.label40.TabIndex = 16;
            this.label40.Text = "Address 3";
            // 
            // txtBankAddress2
            // 
            this.txtBankAddress2.ForeColor = System.Drawing.Color.Black;
            this.txtBankAddress2.Location = new System.Drawing.Point(466, 84);
            this.txtBankAddress2.Name = "txtBankAddress2";
            this.txtBankAddress2.Size = new System.Drawing.Size(290, 20);
            this.txtBankAddress2.TabIndex = 7;
            this.txtBankAddress2.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.ForeColor = System.Drawing.Color.Black;
            this.label41.Location = new System.Drawing.Point(398, 87);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(54, 13);
            this.label41.TabIndex = 14;
            this.label41.Text = "Address 2";
            // 
            // txtBankAddress1
            // 
            this.txtBankAddress1.ForeColor = System.Drawing.Color.Black;
            this.txtBankAddress1.Location = new System.Drawing.Point(466, 54);
            this.txtBankAddress1.Name = "txtBankAddress1";
            this.txtBankAddress1.Size = new System.Drawing.Size(290, 20);
            this.txtBankAddress1.TabIndex = 6;
            this.txtBankAddress1.TextChanged += new System.EventHandler(this.setChangesMadeAsTrue);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.ForeColor = System.Drawing.Color.Black;
            this.label42.Location = new System.Drawing.Point(398, 57);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(54, 13);
            this.label42.TabIndex = 12;
            this.label42.Text = "Address 1";


            // 
            // tpPayroll
            // 
            this.tpPayroll.Controls.Add(this.groupBox4);
            this.tpPayroll.Controls.Add(this.gbPayHistory);
            this.tpPayroll.Controls.Add(this.gbPayrollDetails);
            this.tpPayroll.Location = new System.Drawing.Point(4, 22);
            this.tpPayroll.Name = "tpPayroll";
            this.tpPayroll.Padding = new System.Windows.Forms.Padding(3);
            this.tpPayroll.Size = new System.Drawing.Size(1200, 617);
            this.tpPayroll.TabIndex = 2;
            this.tpPayroll.Text = "Payroll";
            this.tpPayroll.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnAddHolidayRow);
            this.groupBox4.Controls.Add(this.dgvHolidayInformation);
            this.groupBox4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.groupBox4.Location = new System.Drawing.Point(264, 326);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(926, 284);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Holiday (Hours)";
            // 
            // btnAddHolidayRow
            // 
            this.btnAddHolidayRow.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddHolidayRow.Location = new System.Drawing.Point(9, 20);
            this.btnAddHolidayRow.Name = "btnAddHolidayRow";
            this.btnAddHolidayRow.Size = new System.Drawing.Size(30, 28);
            this.btnAddHolidayRow.TabIndex = 11;
            this.toolTip1.SetToolTip(this.btnAddHolidayRow, "Add Holiday Row");
            this.btnAddHolidayRow.UseVisualStyleBackColor = true;
            this.btnAddHolidayRow.Click += new System.EventHandler(this.btnAddHolidayRow_Click);
            // 
            // dgvHolidayInformation
            // 
            this.dgvHolidayInformation.AllowUserToAddRows = false;
            this.dgvHolidayInformation.AllowUserToOrderColumns = true;
            this.dgvHolidayInformation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHolidayInformation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Holiday_Detail_ID,
            this.dataGridViewTextBoxColumn25,
            this.Holiday_Year,
            this.Holiday_Brought_Forward,
            this.Holiday_Annual_Entitlement,
            this.Holiday_Adjustment,
            this.Taken_Booked,
            this.Carried_Forward,
            this.Holiday_Notes});
            this.dgvHolidayInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHolidayInformation.Location = new System.Drawing.Point(3, 16);
            this.dgvHolidayInformation.Name = "dgvHolidayInformation";
            this.dgvHolidayInformation.RowHeadersWidth = 40;
            this.dgvHolidayInformation.Size = new System.Drawing.Size(920, 265);
            this.dgvHolidayInformation.TabIndex = 9;
            this.dgvHolidayInformation.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvHolidayInformation_CellEndEdit);
            this.dgvHolidayInformation.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvHolidayInformation_UserDeletingRow);
            // 
            // Holiday_Detail_ID
            // 
            this.Holiday_Detail_ID.DataPropertyName = "Detail_ID";
            this.Holiday_Detail_ID.HeaderText = "Detail_ID";
            this.Holiday_Detail_ID.Name = "Holiday_Detail_ID";
            this.Holiday_Detail_ID.Visible = false;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.DataPropertyName = "Personnel_ID";
            this.dataGridViewTextBoxColumn25.HeaderText = "Personnel_ID";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.Visible = false;
            // 
            // Holiday_Year
            // 
            this.Holiday_Year.DataPropertyName = "Year";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.Holiday_Year.DefaultCellStyle = dataGridViewCellStyle1;
            this.Holiday_Year.HeaderText = "Year";
            this.Holiday_Year.Name = "Holiday_Year";
            this.Holiday_Year.Width = 70;
            // 
            // Holiday_Brought_Forward
            // 
            this.Holiday_Brought_Forward.DataPropertyName = "Brought_Forward";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Format = "N2";
            this.Holiday_Brought_Forward.DefaultCellStyle = dataGridViewCellStyle2;
            this.Holiday_Brought_Forward.HeaderText = "Brought Forward";
            this.Holiday_Brought_Forward.Name = "Holiday_Brought_Forward";
            this.Holiday_Brought_Forward.ReadOnly = true;
            this.Holiday_Brought_Forward.Width = 70;
            // 
            // Holiday_Annual_Entitlement
            // 
            this.Holiday_Annual_Entitlement.DataPropertyName = "Annual_Entitlement";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Format = "N2";
            this.Holiday_Annual_Entitlement.DefaultCellStyle = dataGridViewCellStyle3;
            this.Holiday_Annual_Entitlement.HeaderText = "Annual Entitlement";
            this.Holiday_Annual_Entitlement.Name = "Holiday_Annual_Entitlement";
            this.Holiday_Annual_Entitlement.Width = 70;
            // 
            // Holiday_Adjustment
            // 
            this.Holiday_Adjustment.DataPropertyName = "Adjustment";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.Format = "N2";
            this.Holiday_Adjustment.DefaultCellStyle = dataGridViewCellStyle4;
            this.Holiday_Adjustment.HeaderText = "Adj.";
            this.Holiday_Adjustment.Name = "Holiday_Adjustment";
            this.Holiday_Adjustment.Width = 60;
            // 
            // Taken_Booked
            // 
            this.Taken_Booked.DataPropertyName = "Taken_Booked";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.Format = "N2";
            this.Taken_Booked.DefaultCellStyle = dataGridViewCellStyle5;
            this.Taken_Booked.HeaderText = "Taken / Booked";
            this.Taken_Booked.Name = "Taken_Booked";
            this.Taken_Booked.ReadOnly = true;
            this.Taken_Booked.Width = 70;
            // 
            // Carried_Forward
            // 
            this.Carried_Forward.DataPropertyName = "Carried_Forward";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.Format = "N2";
            this.Carried_Forward.DefaultCellStyle = dataGridViewCellStyle6;
            this.Carried_Forward.HeaderText = "Carried Forward";
            this.Carried_Forward.Name = "Carried_Forward";
            this.Carried_Forward.ReadOnly = true;
            this.Carried_Forward.Width = 70;
            // 
            // Holiday_Notes
            // 
            this.Holiday_Notes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Holiday_Notes.DataPropertyName = "Notes";
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            this.Holiday_Notes.DefaultCellStyle = dataGridViewCellStyle7;
            this.Holiday_Notes.HeaderText = "Notes";
            this.Holiday_Notes.Name = "Holiday_Notes";
            // 
            // gbPayHistory
            // 
            this.gbPayHistory.Controls.Add(this.btnAddPayHistoryRow);
            this.gbPayHistory.Controls.Add(this.dgvPayHistory);
            this.gbPayHistory.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.gbPayHistory.Location = new System.Drawing.Point(264, 12);
            this.gbPayHistory.Name = "gbPayHistory";
            this.gbPayHistory.Size = new System.Drawing.Size(926, 308);
            this.gbPayHistory.TabIndex = 3;
            this.gbPayHistory.TabStop = false;
            this.gbPayHistory.Text = "Pay History";
            // 
            // btnAddPayHistoryRow
            // 
            this.btnAddPayHistoryRow.Image = global::NORNEREN.Properties.Resources.plus;
            this.btnAddPayHistoryRow.Location = new System.Drawing.Point(9, 20);
            this.btnAddPayHistoryRow.Name = "btnAddPayHistoryRow";
            this.btnAddPayHistoryRow.Size = new System.Drawing.Size(30, 28);
            this.btnAddPayHistoryRow.TabIndex = 10;
            this.toolTip1.SetToolTip(this.btnAddPayHistoryRow, "Add Pay History Row");
            this.btnAddPayHistoryRow.UseVisualStyleBackColor = true;
            this.btnAddPayHistoryRow.Click += new System.EventHandler(this.btnAddPayHistoryRow_Click);
            // 
            // dgvPayHistory
            // 
            this.dgvPayHistory.AllowUserToAddRows = false;
            this.dgvPayHistory.AllowUserToOrderColumns = true;
            this.dgvPayHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPayHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Detail_ID,
            this.Personnel_ID,
            this.From_Date,
            this.Until_Date,
            this.Amount,
            this.Per,
            this.Contracted_Hrs,
            this.PayrollFrequency,
            this.Annual_Salary_Calc,
            this.OT1M,
            this.OT2M,
            this.Job_Description,
            this.Department,
            this.Reason_For_Change,
            this.UpdateRate});
            this.dgvPayHistory.Dock = System.Windows.Forms.DockStyle.Fill;
        }
    }
}
