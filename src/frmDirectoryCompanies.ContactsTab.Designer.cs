using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;


namespace NORNEREN
{
    public partial class frmDirectoryCompanies
      : global::System.Windows.Forms.Form
    {
        void InitializeComponentPart3()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmDirectoryCompanies));
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new global::System.Windows.Forms.DataGridViewCellStyle();
            label13.Size = new global::System.Drawing.Size(58, 13);
            label13.TabIndex = 0;
            label13.Text = "Main Tel #";
            this.tpCompaniesContacts.Controls.Add(this.gbContactList);
            this.tpCompaniesContacts.Controls.Add(this.panel4);
            this.tpCompaniesContacts.Location = new global::System.Drawing.Point(4, 22);
            this.tpCompaniesContacts.Name = "tpCompaniesContacts";
            this.tpCompaniesContacts.Padding = new global::System.Windows.Forms.Padding(8);
            this.tpCompaniesContacts.Size = new global::System.Drawing.Size(1200, 546);
            this.tpCompaniesContacts.TabIndex = 1;
            this.tpCompaniesContacts.Text = "Contacts";
            this.tpCompaniesContacts.UseVisualStyleBackColor = true;
            // 
            // gbContactList
            // 
            this.gbContactList.Controls.Add(this.gridControl1);
            this.gbContactList.Controls.Add(this.panel2);
            this.gbContactList.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.gbContactList.ForeColor = global::System.Drawing.Color.MediumBlue;
            this.gbContactList.Location = new global::System.Drawing.Point(8, 8);
            this.gbContactList.Name = "gbContactList";
            this.gbContactList.Size = new global::System.Drawing.Size(1184, 309);
            this.gbContactList.TabIndex = 0;
            this.gbContactList.TabStop = false;
            this.gbContactList.Text = "Contact List";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Enabled = false;
            this.gridControl1.Location = new global::System.Drawing.Point(3, 47);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit1});
            this.gridControl1.Size = new global::System.Drawing.Size(1178, 259);
            this.gridControl1.TabIndex = 20;
            this.gridControl1.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedRow.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView1.Appearance.FooterPanel.ForeColor = global::System.Drawing.Color.Black;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.FooterPanel.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            this.gridView1.Appearance.SelectedRow.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView1.Columns.AddRange(new global::DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Contacts_Companies,
            this.ID,
            this.Initials,
            this.Contact_Title,
            this.Forenames,
            this.Surname,
            this.Position,
            this.Export_To_Outlook,
            this.Category_1,
            this.Category_2,
            this.T,
            this.M,
            this.E,
            this.N,
            this.MC,
            this.AC,
            this.RC,
            this.SC,
            this.B,
            this.UB,
            this.US,
            this.L,
            this.AN,
            this.IC});
            this.gridView1.FooterPanelHeight = 20;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupFormat = "";
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = global::DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = global::DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.EditorShowMode = global::DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.FocusedRowChanged += new global::DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.Click += new global::System.EventHandler(this.gridView1_Click);
            this.gridView1.DoubleClick += new global::System.EventHandler(this.gridView1_DoubleClick);
            // 
            // Contacts_Companies
            // 
            this.Contacts_Companies.Caption = "Contacts_Companies";
            this.Contacts_Companies.FieldName = "Contacts_Companies";
            this.Contacts_Companies.Name = "Contacts_Companies";
            // 
            // ID
            // 
            this.ID.Caption = "ID";
            this.ID.FieldName = "Contact_ID";
            this.ID.Name = "ID";
            this.ID.Width = 25;
            // 
            // Initials
            // 
            this.Initials.Caption = "Initials";
            this.Initials.FieldName = "Initials";
            this.Initials.Name = "Initials";
            this.Initials.Visible = true;
            this.Initials.VisibleIndex = 2;
            // 
            // Contact_Title
            // 
            this.Contact_Title.Caption = "Title";
            this.Contact_Title.FieldName = "Title";
            this.Contact_Title.Name = "Contact_Title";
            this.Contact_Title.Visible = true;
            this.Contact_Title.VisibleIndex = 0;
            this.Contact_Title.Width = 40;
            // 
            // Forenames
            // 
            this.Forenames.Caption = "Forename(s)";
            this.Forenames.FieldName = "Fornames";
            this.Forenames.Name = "Forenames";
            this.Forenames.Visible = true;
            this.Forenames.VisibleIndex = 1;
            this.Forenames.Width = 123;
            // 
            // Surname
            // 
            this.Surname.Caption = "Surname";
            this.Surname.FieldName = "Surname";
            this.Surname.Name = "Surname";
            this.Surname.Visible = true;
            this.Surname.VisibleIndex = 3;
            this.Surname.Width = 121;
            // 
            // Position
            // 
            this.Position.Caption = "Position";
            this.Position.FieldName = "Position";
            this.Position.Name = "Position";
            this.Position.Visible = true;
            this.Position.VisibleIndex = 4;
            this.Position.Width = 102;
            // 
            // Export_To_Outlook
            // 
            this.Export_To_Outlook.Caption = "ETO";
            this.Export_To_Outlook.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Export_To_Outlook.FieldName = "Export_To_Outlook";
            this.Export_To_Outlook.Name = "Export_To_Outlook";
            this.Export_To_Outlook.Visible = true;
            this.Export_To_Outlook.VisibleIndex = 5;
            this.Export_To_Outlook.Width = 28;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = global::DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // Category_1
            // 
            this.Category_1.Caption = "Category 1";
            this.Category_1.FieldName = "Category_1";
            this.Category_1.Name = "Category_1";
            this.Category_1.Visible = true;
            this.Category_1.VisibleIndex = 6;
            this.Category_1.Width = 101;
            // 
            // Category_2
            // 
            this.Category_2.Caption = "Category 2";
            this.Category_2.FieldName = "Category_2";
            this.Category_2.Name = "Category_2";
            this.Category_2.Visible = true;
            this.Category_2.VisibleIndex = 7;
            this.Category_2.Width = 105;
            // 
            // T
            // 
            this.T.Caption = "T";
            this.T.ColumnEdit = this.repositoryItemCheckEdit1;
            this.T.FieldName = "Tel";
            this.T.Name = "T";
            this.T.ToolTip = "Telephone Number Exists";
            this.T.Visible = true;
            this.T.VisibleIndex = 8;
            this.T.Width = 40;
            // 
            // M
            // 
            this.M.Caption = "M";
            this.M.ColumnEdit = this.repositoryItemCheckEdit1;
            this.M.FieldName = "Mob";
            this.M.Name = "M";
            this.M.ToolTip = "Mobile Number Exists";
            this.M.Visible = true;
            this.M.VisibleIndex = 9;
            this.M.Width = 40;
            // 
            // E
            // 
            this.E.Caption = "E";
            this.E.ColumnEdit = this.repositoryItemCheckEdit1;
            this.E.FieldName = "Email";
            this.E.Name = "E";
            this.E.ToolTip = "Email Address Exists";
            this.E.Visible = true;
            this.E.VisibleIndex = 10;
            this.E.Width = 40;
            // 
            // N
            // 
            this.N.Caption = "N";
            this.N.ColumnEdit = this.repositoryItemCheckEdit1;
            this.N.FieldName = "Notes";
            this.N.Name = "N";
            this.N.ToolTip = "Notes Exist";
            this.N.Visible = true;
            this.N.VisibleIndex = 11;
            this.N.Width = 40;
            // 
            // MC
            // 
            this.MC.Caption = "M.C";
            this.MC.ColumnEdit = this.repositoryItemCheckEdit1;
            this.MC.FieldName = "Main";
            this.MC.Name = "MC";
            this.MC.ToolTip = "Main Contact";
            this.MC.Visible = true;
            this.MC.VisibleIndex = 12;
            this.MC.Width = 40;
            // 
            // AC
            // 
            this.AC.Caption = "A.C";
            this.AC.ColumnEdit = this.repositoryItemCheckEdit1;
            this.AC.FieldName = "Accounts";
            this.AC.Name = "AC";
            this.AC.ToolTip = "Accounts Contact";
            this.AC.Visible = true;
            this.AC.VisibleIndex = 13;
            this.AC.Width = 40;
            // 
            // RC
            // 
            this.RC.Caption = "R.C";
            this.RC.ColumnEdit = this.repositoryItemCheckEdit1;
            this.RC.FieldName = "Remittance";
            this.RC.Name = "RC";
            this.RC.ToolTip = "Remittance Contact";
            this.RC.Visible = true;
            this.RC.VisibleIndex = 14;
            this.RC.Width = 40;
            // 
            // SC
            // 
            this.SC.Caption = "S.C";
            this.SC.ColumnEdit = this.repositoryItemCheckEdit1;
            this.SC.FieldName = "Statement";
            this.SC.Name = "SC";
            this.SC.ToolTip = "Statements Contact";
            this.SC.Visible = true;
            this.SC.VisibleIndex = 15;
            this.SC.Width = 40;
            // 
            // B
            // 
            this.B.Caption = "B";
            this.B.ColumnEdit = this.repositoryItemCheckEdit1;
            this.B.FieldName = "Buyer";
            this.B.Name = "B";
            this.B.ToolTip = "Buyer";
            this.B.Visible = true;
            this.B.VisibleIndex = 16;
            this.B.Width = 40;
            // 
            // UB
            // 
            this.UB.Caption = "U.B";
            this.UB.ColumnEdit = this.repositoryItemCheckEdit1;
            this.UB.FieldName = "Usual_Buyer";
            this.UB.Name = "UB";
            this.UB.ToolTip = "Usual Buyer";
            this.UB.Visible = true;
            this.UB.VisibleIndex = 17;
            this.UB.Width = 40;
            // 
            // US
            // 
            this.US.Caption = "U.S";
            this.US.ColumnEdit = this.repositoryItemCheckEdit1;
            this.US.FieldName = "Seller";
            this.US.Name = "US";
            this.US.Visible = true;
            this.US.VisibleIndex = 18;
            this.US.Width = 40;
            // 
            // L
            // 
            this.L.Caption = "L";
            this.L.ColumnEdit = this.repositoryItemCheckEdit1;
            this.L.FieldName = "Leaver";
            this.L.Name = "L";
            this.L.ToolTip = "Leaver";
            this.L.Visible = true;
            this.L.VisibleIndex = 20;
            this.L.Width = 40;
            // 
            // AN
            // 
            this.AN.Caption = "A.N";
            this.AN.ColumnEdit = this.repositoryItemCheckEdit1;
            this.AN.FieldName = "AdviceNote";
            this.AN.Name = "AN";
            this.AN.ToolTip = "Advice Note Contact";
            this.AN.Visible = true;
            this.AN.VisibleIndex = 21;
            this.AN.Width = 40;
            // 
            // IC
            // 
            this.IC.Caption = "I.C";
            this.IC.ColumnEdit = this.repositoryItemCheckEdit1;
            this.IC.FieldName = "Invoice_Contact";
            this.IC.Name = "IC";
            this.IC.ToolTip = "Invoice Contact";
            this.IC.Visible = true;
            this.IC.VisibleIndex = 19;
            this.IC.Width = 37;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ReadOnly = true;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cbShowLeavers);
            this.panel2.Controls.Add(this.label92);
            this.panel2.Controls.Add(this.btnRemoveContact);
            this.panel2.Controls.Add(this.btnAddContact);
            this.panel2.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new global::System.Drawing.Point(3, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new global::System.Drawing.Size(1178, 31);
            this.panel2.TabIndex = 1;
            // 
            // cbShowLeavers
            // 
            this.cbShowLeavers.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.cbShowLeavers.AutoSize = true;
            this.cbShowLeavers.ForeColor = global::System.Drawing.Color.Black;
            this.cbShowLeavers.Location = new global::System.Drawing.Point(1156, 8);
            this.cbShowLeavers.Name = "cbShowLeavers";
            this.cbShowLeavers.Size = new global::System.Drawing.Size(15, 14);
            this.cbShowLeavers.TabIndex = 79;
            this.cbShowLeavers.UseVisualStyleBackColor = true;
            this.cbShowLeavers.Click += new global::System.EventHandler(this.cbShowLeavers_Click);
            // 
            // label92
            // 
            this.label92.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.label92.AutoSize = true;
            this.label92.ForeColor = global::System.Drawing.Color.Black;
            this.label92.Location = new global::System.Drawing.Point(1078, 8);
            this.label92.Name = "label92";
            this.label92.Size = new global::System.Drawing.Size(75, 13);
            this.label92.TabIndex = 78;
            this.label92.Text = "Show Leavers";
            // 
            // btnRemoveContact
            // 
            this.btnRemoveContact.ForeColor = global::System.Drawing.Color.Black;
            this.btnRemoveContact.Location = new global::System.Drawing.Point(166, 3);
            this.btnRemoveContact.Name = "btnRemoveContact";
            this.btnRemoveContact.Size = new global::System.Drawing.Size(227, 23);
            this.btnRemoveContact.TabIndex = 62;
            this.btnRemoveContact.TabStop = false;
            this.btnRemoveContact.Text = "Remove Selected Contact From Company";
            this.btnRemoveContact.UseVisualStyleBackColor = true;
            this.btnRemoveContact.Click += new global::System.EventHandler(this.btnRemoveContact_Click);
            // 
            // btnAddContact
            // 
            this.btnAddContact.ForeColor = global::System.Drawing.Color.Black;
            this.btnAddContact.Location = new global::System.Drawing.Point(3, 3);
            this.btnAddContact.Name = "btnAddContact";
            this.btnAddContact.Size = new global::System.Drawing.Size(157, 23);
            this.btnAddContact.TabIndex = 61;
            this.btnAddContact.TabStop = false;
            this.btnAddContact.Text = "Add Contact To Company";
            this.btnAddContact.UseVisualStyleBackColor = true;
            this.btnAddContact.Click += new global::System.EventHandler(this.btnAddContact_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tabControl1);
            this.panel4.Controls.Add(this.groupBox1);
            this.panel4.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new global::System.Drawing.Point(8, 317);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new global::System.Windows.Forms.Padding(0, 3, 0, 3);
            this.panel4.Size = new global::System.Drawing.Size(1184, 221);
            this.panel4.TabIndex = 67;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new global::System.Drawing.Point(0, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new global::System.Drawing.Size(984, 215);
            this.tabControl1.TabIndex = 67;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnPrintContactLabel);
            this.tabPage1.Controls.Add(this.cbCofCContact);
            this.tabPage1.Controls.Add(this.label98);
            this.tabPage1.Controls.Add(this.cbAdviceNoteContact);
            this.tabPage1.Controls.Add(this.label97);
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Controls.Add(this.cbInvoiceContact);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.cbMFR);
            this.tabPage1.Controls.Add(this.label91);
            this.tabPage1.Controls.Add(this.label90);
            this.tabPage1.Controls.Add(this.cbBuyer);
            this.tabPage1.Controls.Add(this.label36);
            this.tabPage1.Controls.Add(this.textBox54);
            this.tabPage1.Controls.Add(this.label39);
            this.tabPage1.Controls.Add(this.cbLeaver);
            this.tabPage1.Controls.Add(this.txtContactTelephoneHome);
            this.tabPage1.Controls.Add(this.label62);
            this.tabPage1.Controls.Add(this.label86);
            this.tabPage1.Controls.Add(this.cbUsualBuyer);
            this.tabPage1.Controls.Add(this.label35);
            this.tabPage1.Controls.Add(this.label61);
            this.tabPage1.Controls.Add(this.cbStatementContact);
            this.tabPage1.Controls.Add(this.cbUsualSeller);
            this.tabPage1.Controls.Add(this.txtContactTelephoneMobile);
            this.tabPage1.Controls.Add(this.label58);
            this.tabPage1.Controls.Add(this.label85);
            this.tabPage1.Controls.Add(this.label34);
            this.tabPage1.Controls.Add(this.cbRemittanceContact);
            this.tabPage1.Controls.Add(this.txtContactTelephoneWork);
            this.tabPage1.Controls.Add(this.label33);
            this.tabPage1.Controls.Add(this.txtContactEmailPrivate);
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.txtContactEmailWork);
            this.tabPage1.Controls.Add(this.btnEmailContactPrivate);
            this.tabPage1.Controls.Add(this.btnEmailContactWork);
            this.tabPage1.Controls.Add(this.label47);
            this.tabPage1.Controls.Add(this.btnDialContactHome);
            this.tabPage1.Controls.Add(this.cbMainContact);
            this.tabPage1.Controls.Add(this.btnDialContactWork);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.cbAccountsContact);
            this.tabPage1.Controls.Add(this.btnDialContactMobile);
            this.tabPage1.Location = new global::System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new global::System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new global::System.Drawing.Size(976, 189);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Contact Details";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnPrintContactLabel
            // 
            this.btnPrintContactLabel.ForeColor = global::System.Drawing.Color.Black;
            this.btnPrintContactLabel.Image = global::NORNEREN.Properties.Resources.Printer; // the form's own .resx is not in the repository
            this.btnPrintContactLabel.Location = new global::System.Drawing.Point(900, 159);
            this.btnPrintContactLabel.Name = "btnPrintContactLabel";
            this.btnPrintContactLabel.Size = new global::System.Drawing.Size(68, 23);
            this.btnPrintContactLabel.TabIndex = 93;
            this.btnPrintContactLabel.Text = "Label";
            this.btnPrintContactLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrintContactLabel.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrintContactLabel.UseVisualStyleBackColor = true;
            this.btnPrintContactLabel.Click += new global::System.EventHandler(this.btnPrintContactLabel_Click);
            // 
            // cbCofCContact
            // 
            this.cbCofCContact.AutoSize = true;
            this.cbCofCContact.ForeColor = global::System.Drawing.Color.Black;
            this.cbCofCContact.Location = new global::System.Drawing.Point(858, 132);
            this.cbCofCContact.Name = "cbCofCContact";
            this.cbCofCContact.Size = new global::System.Drawing.Size(15, 14);
            this.cbCofCContact.TabIndex = 92;
            this.cbCofCContact.UseVisualStyleBackColor = true;
            this.cbCofCContact.CheckedChanged += new global::System.EventHandler(this.cbCofCContact_CheckedChanged);
            this.cbCofCContact.Click += new global::System.EventHandler(this.cbCofCContact_Click);
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.ForeColor = global::System.Drawing.Color.Black;
            this.label98.Location = new global::System.Drawing.Point(775, 132);
            this.label98.Name = "label98";
            this.label98.Size = new global::System.Drawing.Size(78, 13);
            this.label98.TabIndex = 91;
            this.label98.Text = "C Of C Contact";
            // 
            // cbAdviceNoteContact
            // 
            this.cbAdviceNoteContact.AutoSize = true;
            this.cbAdviceNoteContact.ForeColor = global::System.Drawing.Color.Black;
            this.cbAdviceNoteContact.Location = new global::System.Drawing.Point(858, 112);
            this.cbAdviceNoteContact.Name = "cbAdviceNoteContact";
            this.cbAdviceNoteContact.Size = new global::System.Drawing.Size(15, 14);
            this.cbAdviceNoteContact.TabIndex = 90;
            this.cbAdviceNoteContact.UseVisualStyleBackColor = true;
            this.cbAdviceNoteContact.CheckedChanged += new global::System.EventHandler(this.cbAdviceNoteContact_CheckedChanged);
            this.cbAdviceNoteContact.Click += new global::System.EventHandler(this.cbAdviceNoteContact_Click);
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.ForeColor = global::System.Drawing.Color.Black;
            this.label97.Location = new global::System.Drawing.Point(747, 112);
            this.label97.Name = "label97";
            this.label97.Size = new global::System.Drawing.Size(106, 13);
            this.label97.TabIndex = 89;
            this.label97.Text = "Advice Note Contact";
            // 
            // panel3
            // 
            this.panel3.BackColor = global::System.Drawing.Color.Black;
            this.panel3.Location = new global::System.Drawing.Point(879, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new global::System.Drawing.Size(1, 162);
            this.panel3.TabIndex = 88;
            // 
            // cbInvoiceContact
            // 
            this.cbInvoiceContact.AutoSize = true;
            this.cbInvoiceContact.ForeColor = global::System.Drawing.Color.Black;
            this.cbInvoiceContact.Location = new global::System.Drawing.Point(858, 92);
            this.cbInvoiceContact.Name = "cbInvoiceContact";
            this.cbInvoiceContact.Size = new global::System.Drawing.Size(15, 14);
            this.cbInvoiceContact.TabIndex = 87;
            this.cbInvoiceContact.UseVisualStyleBackColor = true;
            this.cbInvoiceContact.CheckedChanged += new global::System.EventHandler(this.cbInvoiceContact_CheckedChanged);
            this.cbInvoiceContact.Click += new global::System.EventHandler(this.cbInvoiceContact_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = global::System.Drawing.Color.Black;
            this.label28.Location = new global::System.Drawing.Point(771, 92);
            this.label28.Name = "label28";
            this.label28.Size = new global::System.Drawing.Size(82, 13);
            this.label28.TabIndex = 86;
            this.label28.Text = "Invoice Contact";
            // 
            // cbMFR
            // 
            this.cbMFR.AutoSize = true;
            this.cbMFR.ForeColor = global::System.Drawing.Color.Black;
            this.cbMFR.Location = new global::System.Drawing.Point(720, 12);
            this.cbMFR.Name = "cbMFR";
            this.cbMFR.Size = new global::System.Drawing.Size(15, 14);
            this.cbMFR.TabIndex = 85;
            this.cbMFR.UseVisualStyleBackColor = true;
            this.cbMFR.CheckedChanged += new global::System.EventHandler(this.cbMFR_CheckedChanged);
            this.cbMFR.Click += new global::System.EventHandler(this.cbMFR_Click);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.ForeColor = global::System.Drawing.Color.Black;
            this.label91.Location = new global::System.Drawing.Point(620, 12);
            this.label91.Name = "label91";
            this.label91.Size = new global::System.Drawing.Size(94, 13);
            this.label91.TabIndex = 84;
            this.label91.Text = "Mark For Removal";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.ForeColor = global::System.Drawing.Color.Black;
            this.label90.Location = new global::System.Drawing.Point(903, 12);
            this.label90.Name = "label90";
            this.label90.Size = new global::System.Drawing.Size(45, 13);
            this.label90.TabIndex = 83;
            this.label90.Text = "Buyer(s)";
            // 
            // cbBuyer
            // 
            this.cbBuyer.AutoSize = true;
            this.cbBuyer.ForeColor = global::System.Drawing.Color.Black;
            this.cbBuyer.Location = new global::System.Drawing.Point(955, 12);
            this.cbBuyer.Name = "cbBuyer";
            this.cbBuyer.Size = new global::System.Drawing.Size(15, 14);
            this.cbBuyer.TabIndex = 82;
            this.cbBuyer.UseVisualStyleBackColor = true;
            this.cbBuyer.Click += new global::System.EventHandler(this.cbBuyer_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ForeColor = global::System.Drawing.Color.Black;
            this.label36.Location = new global::System.Drawing.Point(13, 17);
            this.label36.Name = "label36";
            this.label36.Size = new global::System.Drawing.Size(95, 13);
            this.label36.TabIndex = 39;
            this.label36.Text = "Telephone (Home)";
            // 
            // textBox54
            // 
            this.textBox54.ForeColor = global::System.Drawing.Color.Black;
            this.textBox54.Location = new global::System.Drawing.Point(345, 31);
            this.textBox54.Multiline = true;
            this.textBox54.Name = "textBox54";
            this.textBox54.ReadOnly = true;
            this.textBox54.Size = new global::System.Drawing.Size(390, 141);
            this.textBox54.TabIndex = 9;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.ForeColor = global::System.Drawing.Color.Black;
            this.label39.Location = new global::System.Drawing.Point(342, 12);
            this.label39.Name = "label39";
            this.label39.Size = new global::System.Drawing.Size(35, 13);
            this.label39.TabIndex = 58;
            this.label39.Text = "Notes";
            // 
            // cbLeaver
            // 
            this.cbLeaver.AutoSize = true;
            this.cbLeaver.ForeColor = global::System.Drawing.Color.Black;
            this.cbLeaver.Location = new global::System.Drawing.Point(955, 72);
            this.cbLeaver.Name = "cbLeaver";
            this.cbLeaver.Size = new global::System.Drawing.Size(15, 14);
            this.cbLeaver.TabIndex = 77;
            this.cbLeaver.UseVisualStyleBackColor = true;
            this.cbLeaver.CheckedChanged += new global::System.EventHandler(this.cbLeaver_CheckedChanged);
            this.cbLeaver.Click += new global::System.EventHandler(this.cbLeaverContact_Click);
            // 
            // txtContactTelephoneHome
            // 
            this.txtContactTelephoneHome.ForeColor = global::System.Drawing.Color.Black;
            this.txtContactTelephoneHome.Location = new global::System.Drawing.Point(112, 14);
            this.txtContactTelephoneHome.Name = "txtContactTelephoneHome";
            this.txtContactTelephoneHome.ReadOnly = true;
            this.txtContactTelephoneHome.Size = new global::System.Drawing.Size(118, 20);
            this.txtContactTelephoneHome.TabIndex = 3;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.ForeColor = global::System.Drawing.Color.Black;
            this.label62.Location = new global::System.Drawing.Point(899, 72);
            this.label62.Name = "label62";
            this.label62.Size = new global::System.Drawing.Size(51, 13);
            this.label62.TabIndex = 76;
            this.label62.Text = "Leaver(s)";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.ForeColor = global::System.Drawing.Color.Black;
            this.label86.Location = new global::System.Drawing.Point(756, 72);
            this.label86.Name = "label86";
            this.label86.Size = new global::System.Drawing.Size(95, 13);
            this.label86.TabIndex = 81;
            this.label86.Text = "Statement Contact";
            // 
            // cbUsualBuyer
            // 
            this.cbUsualBuyer.AutoSize = true;
            this.cbUsualBuyer.ForeColor = global::System.Drawing.Color.Black;
            this.cbUsualBuyer.Location = new global::System.Drawing.Point(955, 32);
            this.cbUsualBuyer.Name = "cbUsualBuyer";
            this.cbUsualBuyer.Size = new global::System.Drawing.Size(15, 14);
            this.cbUsualBuyer.TabIndex = 75;
            this.cbUsualBuyer.UseVisualStyleBackColor = true;
            this.cbUsualBuyer.Click += new global::System.EventHandler(this.cbUsualBuyer_Clicked);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = global::System.Drawing.Color.Black;
            this.label35.Location = new global::System.Drawing.Point(13, 51);
            this.label35.Name = "label35";
            this.label35.Size = new global::System.Drawing.Size(98, 13);
            this.label35.TabIndex = 41;
            this.label35.Text = "Telephone (Mobile)";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.ForeColor = global::System.Drawing.Color.Black;
            this.label61.Location = new global::System.Drawing.Point(885, 32);
            this.label61.Name = "label61";
            this.label61.Size = new global::System.Drawing.Size(64, 13);
            this.label61.TabIndex = 74;
            this.label61.Text = "Usual Buyer";
            // 
            // cbStatementContact
            // 
            this.cbStatementContact.AutoSize = true;
            this.cbStatementContact.ForeColor = global::System.Drawing.Color.Black;
            this.cbStatementContact.Location = new global::System.Drawing.Point(858, 72);
            this.cbStatementContact.Name = "cbStatementContact";
            this.cbStatementContact.Size = new global::System.Drawing.Size(15, 14);
            this.cbStatementContact.TabIndex = 80;
            this.cbStatementContact.UseVisualStyleBackColor = true;
            this.cbStatementContact.CheckedChanged += new global::System.EventHandler(this.cbStatementContact_CheckedChanged);
            this.cbStatementContact.Click += new global::System.EventHandler(this.cbStatementContact_Click);
            // 
            // cbUsualSeller
            // 
            this.cbUsualSeller.AutoSize = true;
            this.cbUsualSeller.ForeColor = global::System.Drawing.Color.Black;
            this.cbUsualSeller.Location = new global::System.Drawing.Point(955, 52);
            this.cbUsualSeller.Name = "cbUsualSeller";
            this.cbUsualSeller.Size = new global::System.Drawing.Size(15, 14);
            this.cbUsualSeller.TabIndex = 73;
            this.cbUsualSeller.UseVisualStyleBackColor = true;
            this.cbUsualSeller.CheckedChanged += new global::System.EventHandler(this.cbUsualSeller_CheckedChanged);
            this.cbUsualSeller.Click += new global::System.EventHandler(this.cbUsualSeller_Clicked);
            // 
            // txtContactTelephoneMobile
            // 
            this.txtContactTelephoneMobile.ForeColor = global::System.Drawing.Color.Black;
            this.txtContactTelephoneMobile.Location = new global::System.Drawing.Point(112, 48);
            this.txtContactTelephoneMobile.Name = "txtContactTelephoneMobile";
            this.txtContactTelephoneMobile.ReadOnly = true;
            this.txtContactTelephoneMobile.Size = new global::System.Drawing.Size(118, 20);
            this.txtContactTelephoneMobile.TabIndex = 4;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.ForeColor = global::System.Drawing.Color.Black;
            this.label58.Location = new global::System.Drawing.Point(885, 52);
            this.label58.Name = "label58";
            this.label58.Size = new global::System.Drawing.Size(63, 13);
            this.label58.TabIndex = 72;
            this.label58.Text = "Usual Seller";
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.ForeColor = global::System.Drawing.Color.Black;
            this.label85.Location = new global::System.Drawing.Point(748, 52);
            this.label85.Name = "label85";
            this.label85.Size = new global::System.Drawing.Size(101, 13);
            this.label85.TabIndex = 79;
            this.label85.Text = "Remittance Contact";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.ForeColor = global::System.Drawing.Color.Black;
            this.label34.Location = new global::System.Drawing.Point(13, 85);
            this.label34.Name = "label34";
            this.label34.Size = new global::System.Drawing.Size(93, 13);
            this.label34.TabIndex = 43;
            this.label34.Text = "Telephone (Work)";
            // 
            // cbRemittanceContact
            // 
            this.cbRemittanceContact.AutoSize = true;
            this.cbRemittanceContact.ForeColor = global::System.Drawing.Color.Black;
            this.cbRemittanceContact.Location = new global::System.Drawing.Point(858, 52);
            this.cbRemittanceContact.Name = "cbRemittanceContact";
            this.cbRemittanceContact.Size = new global::System.Drawing.Size(15, 14);
            this.cbRemittanceContact.TabIndex = 78;
            this.cbRemittanceContact.UseVisualStyleBackColor = true;
            this.cbRemittanceContact.CheckedChanged += new global::System.EventHandler(this.cbRemittanceContact_CheckedChanged);
            this.cbRemittanceContact.Click += new global::System.EventHandler(this.cbRemittanceContact_Click);
            // 
            // txtContactTelephoneWork
            // 
            this.txtContactTelephoneWork.ForeColor = global::System.Drawing.Color.Black;
            this.txtContactTelephoneWork.Location = new global::System.Drawing.Point(112, 82);
            this.txtContactTelephoneWork.Name = "txtContactTelephoneWork";
            this.txtContactTelephoneWork.ReadOnly = true;
            this.txtContactTelephoneWork.Size = new global::System.Drawing.Size(118, 20);
            this.txtContactTelephoneWork.TabIndex = 5;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = global::System.Drawing.Color.Black;
            this.label33.Location = new global::System.Drawing.Point(13, 118);
            this.label33.Name = "label33";
            this.label33.Size = new global::System.Drawing.Size(74, 13);
            this.label33.TabIndex = 45;
            this.label33.Text = "Email (Private)";
            // 
            // txtContactEmailPrivate
            // 
            this.txtContactEmailPrivate.ForeColor = global::System.Drawing.Color.Black;
            this.txtContactEmailPrivate.Location = new global::System.Drawing.Point(112, 115);
            this.txtContactEmailPrivate.Name = "txtContactEmailPrivate";
            this.txtContactEmailPrivate.ReadOnly = true;
            this.txtContactEmailPrivate.Size = new global::System.Drawing.Size(169, 20);
            this.txtContactEmailPrivate.TabIndex = 6;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = global::System.Drawing.Color.Black;
            this.label32.Location = new global::System.Drawing.Point(13, 151);
            this.label32.Name = "label32";
            this.label32.Size = new global::System.Drawing.Size(67, 13);
            this.label32.TabIndex = 47;
            this.label32.Text = "Email (Work)";
            // 
            // txtContactEmailWork
            // 
            this.txtContactEmailWork.ForeColor = global::System.Drawing.Color.Black;
            this.txtContactEmailWork.Location = new global::System.Drawing.Point(112, 148);
            this.txtContactEmailWork.Name = "txtContactEmailWork";
            this.txtContactEmailWork.ReadOnly = true;
            this.txtContactEmailWork.Size = new global::System.Drawing.Size(169, 20);
            this.txtContactEmailWork.TabIndex = 7;
            // 
            // btnEmailContactPrivate
            // 
            this.btnEmailContactPrivate.ForeColor = global::System.Drawing.Color.Black;
            this.btnEmailContactPrivate.Image = global::NORNEREN.Properties.Resources.mail_send1;
            this.btnEmailContactPrivate.Location = new global::System.Drawing.Point(287, 113);
            this.btnEmailContactPrivate.Name = "btnEmailContactPrivate";
            this.btnEmailContactPrivate.Size = new global::System.Drawing.Size(40, 23);
            this.btnEmailContactPrivate.TabIndex = 63;
            this.btnEmailContactPrivate.TabStop = false;
            this.btnEmailContactPrivate.UseVisualStyleBackColor = true;
            this.btnEmailContactPrivate.Click += new global::System.EventHandler(this.btnEmailContactPrivate_Click);
            // 
            // btnEmailContactWork
            // 
            this.btnEmailContactWork.ForeColor = global::System.Drawing.Color.Black;
            this.btnEmailContactWork.Image = global::NORNEREN.Properties.Resources.mail_send1;
            this.btnEmailContactWork.Location = new global::System.Drawing.Point(287, 146);
            this.btnEmailContactWork.Name = "btnEmailContactWork";
            this.btnEmailContactWork.Size = new global::System.Drawing.Size(40, 23);
            this.btnEmailContactWork.TabIndex = 64;
            this.btnEmailContactWork.TabStop = false;
            this.btnEmailContactWork.UseVisualStyleBackColor = true;
            this.btnEmailContactWork.Click += new global::System.EventHandler(this.btnEmailContactWork_Click);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.ForeColor = global::System.Drawing.Color.Black;
            this.label47.Location = new global::System.Drawing.Point(782, 32);
            this.label47.Name = "label47";
            this.label47.Size = new global::System.Drawing.Size(70, 13);
            this.label47.TabIndex = 68;
            this.label47.Text = "Main Contact";
            this.label47.Click += new global::System.EventHandler(this.label47_Click);
            // 
            // btnDialContactHome
            // 
            this.btnDialContactHome.ForeColor = global::System.Drawing.Color.Black;
            this.btnDialContactHome.Image = global::NORNEREN.Properties.Resources.swyx_icon_smaller;
            this.btnDialContactHome.Location = new global::System.Drawing.Point(231, 12);
            this.btnDialContactHome.Name = "btnDialContactHome";
            this.btnDialContactHome.Size = new global::System.Drawing.Size(34, 23);
            this.btnDialContactHome.TabIndex = 71;
            this.btnDialContactHome.TabStop = false;
            this.btnDialContactHome.UseVisualStyleBackColor = true;
            this.btnDialContactHome.Click += new global::System.EventHandler(this.btnDialContactHome_Click);
            // 
            // cbMainContact
            // 
            this.cbMainContact.AutoSize = true;
            this.cbMainContact.ForeColor = global::System.Drawing.Color.Black;
            this.cbMainContact.Location = new global::System.Drawing.Point(858, 32);
            this.cbMainContact.Name = "cbMainContact";
            this.cbMainContact.Size = new global::System.Drawing.Size(15, 14);
            this.cbMainContact.TabIndex = 67;
            this.cbMainContact.UseVisualStyleBackColor = true;
            this.cbMainContact.CheckedChanged += new global::System.EventHandler(this.cbMainContact_CheckedChanged);
            this.cbMainContact.Click += new global::System.EventHandler(this.cbMainContact_Clicked);
            // 
            // btnDialContactWork
            // 
            this.btnDialContactWork.ForeColor = global::System.Drawing.Color.Black;
            this.btnDialContactWork.Image = global::NORNEREN.Properties.Resources.swyx_icon_smaller;
            this.btnDialContactWork.Location = new global::System.Drawing.Point(231, 80);
            this.btnDialContactWork.Name = "btnDialContactWork";
            this.btnDialContactWork.Size = new global::System.Drawing.Size(34, 23);
            this.btnDialContactWork.TabIndex = 69;
            this.btnDialContactWork.TabStop = false;
            this.btnDialContactWork.UseVisualStyleBackColor = true;
            this.btnDialContactWork.Click += new global::System.EventHandler(this.btnDialContactWork_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = global::System.Drawing.Color.Black;
            this.label29.Location = new global::System.Drawing.Point(750, 12);
            this.label29.Name = "label29";
            this.label29.Size = new global::System.Drawing.Size(103, 13);
            this.label29.TabIndex = 66;
            this.label29.Text = "Accounts Contact(s)";
            // 
            // cbAccountsContact
            // 
            this.cbAccountsContact.AutoSize = true;
            this.cbAccountsContact.ForeColor = global::System.Drawing.Color.Black;
            this.cbAccountsContact.Location = new global::System.Drawing.Point(858, 12);
            this.cbAccountsContact.Name = "cbAccountsContact";
            this.cbAccountsContact.Size = new global::System.Drawing.Size(15, 14);
            this.cbAccountsContact.TabIndex = 65;
            this.cbAccountsContact.UseVisualStyleBackColor = true;
            this.cbAccountsContact.CheckedChanged += new global::System.EventHandler(this.cbAccountsContact_CheckedChanged);
            this.cbAccountsContact.Click += new global::System.EventHandler(this.cbAccountsContact_Click);
            // 
            // btnDialContactMobile
            // 
            this.btnDialContactMobile.ForeColor = global::System.Drawing.Color.Black;
            this.btnDialContactMobile.Image = global::NORNEREN.Properties.Resources.swyx_icon_smaller;
            this.btnDialContactMobile.Location = new global::System.Drawing.Point(231, 46);
            this.btnDialContactMobile.Name = "btnDialContactMobile";
            this.btnDialContactMobile.Size = new global::System.Drawing.Size(34, 23);
            this.btnDialContactMobile.TabIndex = 70;
            this.btnDialContactMobile.TabStop = false;
            this.btnDialContactMobile.UseVisualStyleBackColor = true;
            this.btnDialContactMobile.Click += new global::System.EventHandler(this.btnDialContactMobile_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnImportEmail);
            this.tabPage2.Controls.Add(this.dgvContactCommunications);
            this.tabPage2.Location = new global::System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new global::System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new global::System.Drawing.Size(976, 189);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Contact Communications";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnImportEmail
            // 
            this.btnImportEmail.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.btnImportEmail.Location = new global::System.Drawing.Point(792, 159);
            this.btnImportEmail.Name = "btnImportEmail";
            this.btnImportEmail.Size = new global::System.Drawing.Size(178, 24);
            this.btnImportEmail.TabIndex = 24;
            this.btnImportEmail.TabStop = false;
            this.btnImportEmail.Text = "Import Email (.msg)";
            this.btnImportEmail.UseVisualStyleBackColor = true;
            this.btnImportEmail.Click += new global::System.EventHandler(this.btnImportEmail_Click);
            // 
            // dgvContactCommunications
            // 
            this.dgvContactCommunications.AllowUserToAddRows = false;
            this.dgvContactCommunications.AllowUserToDeleteRows = false;
            dataGridViewCellStyle39.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle39.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle39.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle39.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle39.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle39.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle39.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgvContactCommunications.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle39;
            this.dgvContactCommunications.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvContactCommunications.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.cCommunication_ID,
            this.dataGridViewTextBoxColumn2,
            this.cSending_Object_Type,
            this.cSending_Object_ID,
            this.dataGridViewTextBoxColumn5,
            this.cCommunication_Subject,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.MethodPicture,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewCheckBoxColumn1});
            this.dgvContactCommunications.ContextMenuStrip = this.cmsContactCommunications;
            dataGridViewCellStyle40.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle40.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle40.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle40.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle40.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle40.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle40.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvContactCommunications.DefaultCellStyle = dataGridViewCellStyle40;
            this.dgvContactCommunications.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvContactCommunications.Location = new global::System.Drawing.Point(3, 3);
            this.dgvContactCommunications.Name = "dgvContactCommunications";
            this.dgvContactCommunications.ReadOnly = true;
            dataGridViewCellStyle41.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle41.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle41.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle41.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle41.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle41.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle41.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgvContactCommunications.RowHeadersDefaultCellStyle = dataGridViewCellStyle41;
            this.dgvContactCommunications.RowHeadersWidth = 20;
            this.dgvContactCommunications.RowHeadersWidthSizeMode = global::System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvContactCommunications.Size = new global::System.Drawing.Size(970, 183);
            this.dgvContactCommunications.TabIndex = 1;
            this.dgvContactCommunications.CellDoubleClick += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContactCommunications_CellDoubleClick);
            // 
            // cCommunication_ID
            // 
            this.cCommunication_ID.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cCommunication_ID.DataPropertyName = "Communication_ID";
            dataGridViewCellStyle42.ForeColor = global::System.Drawing.Color.Black;
            this.cCommunication_ID.DefaultCellStyle = dataGridViewCellStyle42;
            this.cCommunication_ID.HeaderText = "Communication_ID";
            this.cCommunication_ID.Name = "cCommunication_ID";
            this.cCommunication_ID.ReadOnly = true;
            this.cCommunication_ID.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Date_Added";
            dataGridViewCellStyle43.ForeColor = global::System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle43;
            this.dataGridViewTextBoxColumn2.HeaderText = "Date / Time";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 120;
            // 
            // cSending_Object_Type
            // 
            this.cSending_Object_Type.DataPropertyName = "Sending_Object_Type";
            dataGridViewCellStyle44.ForeColor = global::System.Drawing.Color.Black;
            this.cSending_Object_Type.DefaultCellStyle = dataGridViewCellStyle44;
            this.cSending_Object_Type.HeaderText = "Type";
            this.cSending_Object_Type.Name = "cSending_Object_Type";
            this.cSending_Object_Type.ReadOnly = true;
            this.cSending_Object_Type.Width = 80;
            // 
            // cSending_Object_ID
            // 
            this.cSending_Object_ID.DataPropertyName = "Sending_Object_ID";
            dataGridViewCellStyle45.ForeColor = global::System.Drawing.Color.Black;
            this.cSending_Object_ID.DefaultCellStyle = dataGridViewCellStyle45;
            this.cSending_Object_ID.HeaderText = "ID";
            this.cSending_Object_ID.Name = "cSending_Object_ID";
            this.cSending_Object_ID.ReadOnly = true;
            this.cSending_Object_ID.Width = 30;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Related_Company";
            dataGridViewCellStyle46.ForeColor = global::System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle46;
            this.dataGridViewTextBoxColumn5.HeaderText = "Company";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // cCommunication_Subject
            // 
            this.cCommunication_Subject.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cCommunication_Subject.DataPropertyName = "Communication_Subject";
            dataGridViewCellStyle47.ForeColor = global::System.Drawing.Color.Black;
            this.cCommunication_Subject.DefaultCellStyle = dataGridViewCellStyle47;
            this.cCommunication_Subject.HeaderText = "Subject";
            this.cCommunication_Subject.Name = "cCommunication_Subject";
            this.cCommunication_Subject.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Related_Contact";
            dataGridViewCellStyle48.ForeColor = global::System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle48;
            this.dataGridViewTextBoxColumn7.HeaderText = "Related_Contact";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Visible = false;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn8.DataPropertyName = "Communication_Content";
            dataGridViewCellStyle49.ForeColor = global::System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle49;
            this.dataGridViewTextBoxColumn8.HeaderText = "Content";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Visible = false;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "Communication_Type";
            dataGridViewCellStyle50.ForeColor = global::System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle50;
            this.dataGridViewTextBoxColumn9.HeaderText = "Method";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Visible = false;
            this.dataGridViewTextBoxColumn9.Width = 90;
            // 
            // MethodPicture
            // 
            this.MethodPicture.DataPropertyName = "Method_Image";
            this.MethodPicture.HeaderText = "M";
            this.MethodPicture.ImageLayout = global::System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.MethodPicture.Name = "MethodPicture";
            this.MethodPicture.ReadOnly = true;
            this.MethodPicture.ToolTipText = "Method";
            this.MethodPicture.Width = 30;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "Communication_By";
            dataGridViewCellStyle51.ForeColor = global::System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle51;
            this.dataGridViewTextBoxColumn10.HeaderText = "Com. By";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 70;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.DataPropertyName = "Communication_Had_Attachment";
            dataGridViewCellStyle53.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle53.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle53.NullValue = false;
            this.dataGridViewCheckBoxColumn1.DefaultCellStyle = dataGridViewCellStyle53;
            this.dataGridViewCheckBoxColumn1.HeaderText = "A";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.ReadOnly = true;
            this.dataGridViewCheckBoxColumn1.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn1.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewCheckBoxColumn1.Width = 30;
            // 
            // cmsContactCommunications
            // 
            this.cmsContactCommunications.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.changeSubjectToolStripMenuItem,
            this.deleteSelectedToolStripMenuItem});
            this.cmsContactCommunications.Name = "cmsContactCommunications";
            this.cmsContactCommunications.Size = new global::System.Drawing.Size(158, 48);
            // 
            // changeSubjectToolStripMenuItem
            // 
            this.changeSubjectToolStripMenuItem.Name = "changeSubjectToolStripMenuItem";
            this.changeSubjectToolStripMenuItem.Size = new global::System.Drawing.Size(157, 22);
            this.changeSubjectToolStripMenuItem.Text = "Change Subject";
            this.changeSubjectToolStripMenuItem.Click += new global::System.EventHandler(this.changeSubjectToolStripMenuItem_Click);
            // 
            // deleteSelectedToolStripMenuItem
            // 
            this.deleteSelectedToolStripMenuItem.Name = "deleteSelectedToolStripMenuItem";
            this.deleteSelectedToolStripMenuItem.Size = new global::System.Drawing.Size(157, 22);
            this.deleteSelectedToolStripMenuItem.Text = "Delete Selected";
            this.deleteSelectedToolStripMenuItem.Click += new global::System.EventHandler(this.deleteSelectedToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCreateContactDocument);
            this.groupBox1.Controls.Add(this.btnSendCustomerSurvey);
            this.groupBox1.Controls.Add(this.btnCreateCommIn);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.btnCreateContactReminder);
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Controls.Add(this.btnCreateContactAppointment);
            this.groupBox1.Controls.Add(this.button8);
            this.groupBox1.Controls.Add(this.btnCreateContactLetter);
            this.groupBox1.Controls.Add(this.button16);
            this.groupBox1.Controls.Add(this.btnCreateContactPhonecall);
            this.groupBox1.Controls.Add(this.button22);
            this.groupBox1.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.groupBox1.ForeColor = global::System.Drawing.Color.MediumBlue;
            this.groupBox1.Location = new global::System.Drawing.Point(984, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new global::System.Drawing.Size(200, 215);
            this.groupBox1.TabIndex = 66;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Company + ContactTasks";
            // 
            // btnCreateContactDocument
            // 
            this.btnCreateContactDocument.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.btnCreateContactDocument.Enabled = false;
            this.btnCreateContactDocument.ForeColor = global::System.Drawing.Color.Black;
            this.btnCreateContactDocument.Image = global::NORNEREN.Properties.Resources.rtf;
            this.btnCreateContactDocument.Location = new global::System.Drawing.Point(12, 15);
            this.btnCreateContactDocument.Name = "btnCreateContactDocument";
            this.btnCreateContactDocument.Size = new global::System.Drawing.Size(178, 26);
            this.btnCreateContactDocument.TabIndex = 61;
            this.btnCreateContactDocument.Text = "Create Com-Document";
            this.btnCreateContactDocument.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.btnCreateContactDocument.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnCreateContactDocument, "Create New Document For Selected Person");
            this.btnCreateContactDocument.UseVisualStyleBackColor = true;
            this.btnCreateContactDocument.Click += new global::System.EventHandler(this.btnCreateContactDocument_Click);
            // 
            // btnSendCustomerSurvey
            // 
            this.btnSendCustomerSurvey.ForeColor = global::System.Drawing.Color.Black;
            this.btnSendCustomerSurvey.Location = new global::System.Drawing.Point(12, 184);
            this.btnSendCustomerSurvey.Name = "btnSendCustomerSurvey";
            this.btnSendCustomerSurvey.Size = new global::System.Drawing.Size(178, 25);
            this.btnSendCustomerSurvey.TabIndex = 60;
            this.btnSendCustomerSurvey.Text = "Send Customer Survey";
            this.btnSendCustomerSurvey.UseVisualStyleBackColor = true;
            this.btnSendCustomerSurvey.Click += new global::System.EventHandler(this.btnSendCustomerSurvey_Click_1);
            // 
            // btnCreateCommIn
            // 
            this.btnCreateCommIn.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.btnCreateCommIn.Location = new global::System.Drawing.Point(12, 156);
            this.btnCreateCommIn.Name = "btnCreateCommIn";
            this.btnCreateCommIn.Size = new global::System.Drawing.Size(126, 25);
            this.btnCreateCommIn.TabIndex = 18;
            this.btnCreateCommIn.TabStop = false;
            this.btnCreateCommIn.Text = "Create Comm-In";
            this.btnCreateCommIn.UseVisualStyleBackColor = true;
            this.btnCreateCommIn.Click += new global::System.EventHandler(this.btnCreateCommIn_Click);
            // 
            // button3
            // 
            this.button3.Enabled = false;
            this.button3.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.button3.Location = new global::System.Drawing.Point(144, 156);
            this.button3.Name = "button3";
            this.button3.Size = new global::System.Drawing.Size(46, 25);
            this.button3.TabIndex = 17;
            this.button3.TabStop = false;
            this.button3.Text = "View";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // btnCreateContactReminder
            // 
            this.btnCreateContactReminder.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.btnCreateContactReminder.Location = new global::System.Drawing.Point(12, 100);
            this.btnCreateContactReminder.Name = "btnCreateContactReminder";
            this.btnCreateContactReminder.Size = new global::System.Drawing.Size(126, 25);
            this.btnCreateContactReminder.TabIndex = 16;
            this.btnCreateContactReminder.TabStop = false;
            this.btnCreateContactReminder.Text = "Add Reminder";
            this.btnCreateContactReminder.UseVisualStyleBackColor = true;
            this.btnCreateContactReminder.Click += new global::System.EventHandler(this.btnCreateContactReminder_Click);
            // 
            // button4
            // 
            this.button4.Enabled = false;
            this.button4.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.button4.Location = new global::System.Drawing.Point(144, 100);
            this.button4.Name = "button4";
            this.button4.Size = new global::System.Drawing.Size(46, 25);
            this.button4.TabIndex = 14;
            this.button4.TabStop = false;
            this.button4.Text = "View";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // btnCreateContactAppointment
            // 
            this.btnCreateContactAppointment.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.btnCreateContactAppointment.Location = new global::System.Drawing.Point(12, 44);
            this.btnCreateContactAppointment.Name = "btnCreateContactAppointment";
            this.btnCreateContactAppointment.Size = new global::System.Drawing.Size(126, 25);
            this.btnCreateContactAppointment.TabIndex = 13;
            this.btnCreateContactAppointment.TabStop = false;
            this.btnCreateContactAppointment.Text = "Create Appointment";
            this.btnCreateContactAppointment.UseVisualStyleBackColor = true;
            this.btnCreateContactAppointment.Click += new global::System.EventHandler(this.btnCreateContactAppointment_Click);
            // 
            // button8
            // 
            this.button8.Enabled = false;
            this.button8.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.button8.Location = new global::System.Drawing.Point(144, 44);
            this.button8.Name = "button8";
            this.button8.Size = new global::System.Drawing.Size(46, 25);
            this.button8.TabIndex = 12;
            this.button8.TabStop = false;
            this.button8.Text = "View";
            this.button8.UseVisualStyleBackColor = true;
            // 
            // btnCreateContactLetter
            // 
            this.btnCreateContactLetter.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.btnCreateContactLetter.Location = new global::System.Drawing.Point(12, 128);
            this.btnCreateContactLetter.Name = "btnCreateContactLetter";
            this.btnCreateContactLetter.Size = new global::System.Drawing.Size(126, 25);
            this.btnCreateContactLetter.TabIndex = 9;
            this.btnCreateContactLetter.TabStop = false;
            this.btnCreateContactLetter.Text = "Attach Document";
            this.btnCreateContactLetter.UseVisualStyleBackColor = true;
            this.btnCreateContactLetter.Click += new global::System.EventHandler(this.btnCreateContactLetter_Click);
            // 
            // button16
            // 
            this.button16.Enabled = false;
            this.button16.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.button16.Location = new global::System.Drawing.Point(144, 128);
            this.button16.Name = "button16";
            this.button16.Size = new global::System.Drawing.Size(46, 25);
            this.button16.TabIndex = 8;
            this.button16.TabStop = false;
            this.button16.Text = "View";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new global::System.EventHandler(this.button16_Click);
            // 
            // btnCreateContactPhonecall
            // 
            this.btnCreateContactPhonecall.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.btnCreateContactPhonecall.Location = new global::System.Drawing.Point(12, 72);
            this.btnCreateContactPhonecall.Name = "btnCreateContactPhonecall";
            this.btnCreateContactPhonecall.Size = new global::System.Drawing.Size(126, 25);
            this.btnCreateContactPhonecall.TabIndex = 7;
            this.btnCreateContactPhonecall.TabStop = false;
            this.btnCreateContactPhonecall.Text = "Create Telephone Call";
            this.btnCreateContactPhonecall.UseVisualStyleBackColor = true;
            this.btnCreateContactPhonecall.Click += new global::System.EventHandler(this.btnCreateContactPhonecall_Click);
            // 
            // button22
            // 
            this.button22.Enabled = false;
            this.button22.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.button22.Location = new global::System.Drawing.Point(144, 72);
            this.button22.Name = "button22";
            this.button22.Size = new global::System.Drawing.Size(46, 25);
            this.button22.TabIndex = 6;
            this.button22.TabStop = false;
            this.button22.Text = "View";
            this.button22.UseVisualStyleBackColor = true;
            // 
            // tpCommunications
            // 
            this.tpCommunications.Controls.Add(this.lblLoadingComms);
            this.tpCommunications.Controls.Add(this.dgvCommunications);
            this.tpCommunications.Location = new global::System.Drawing.Point(4, 22);
            this.tpCommunications.Name = "tpCommunications";
            this.tpCommunications.Padding = new global::System.Windows.Forms.Padding(8);
            this.tpCommunications.Size = new global::System.Drawing.Size(1200, 546);
            this.tpCommunications.TabIndex = 2;
            this.tpCommunications.Text = "Comms.";
            this.tpCommunications.UseVisualStyleBackColor = true;
            // 
            // tpContactMethods
            // 
            this.tpContactMethods.Controls.Add(this.dgvContactMethods);
            this.tpContactMethods.Controls.Add(this.pnlContactMethodButtons);
            this.tpContactMethods.Location = new global::System.Drawing.Point(4, 22);
            this.tpContactMethods.Name = "tpContactMethods";
            this.tpContactMethods.Padding = new global::System.Windows.Forms.Padding(8);
            this.tpContactMethods.Size = new global::System.Drawing.Size(1200, 546);
            this.tpContactMethods.TabIndex = 9;
        }
    }
}
