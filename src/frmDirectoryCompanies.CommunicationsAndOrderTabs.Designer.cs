using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;
using System.Drawing.Text;

namespace NORNEREN
{
    public partial class frmDirectoryCompanies : Form
    {
        /// <summary>
        /// Lays out the contact, communications, quote, order and supplier accounting tabs; each
        /// AddRange array sets its grid's column order.
        /// </summary>
        private void InitializeComponentPart4()
        {
            // Contact Methods tab
            this.tpContactMethods.Text = "Contact Methods";
            this.tpContactMethods.UseVisualStyleBackColor = true;

            this.dgvContactMethods.AllowUserToAddRows = false;
            this.dgvContactMethods.AllowUserToDeleteRows = false;
            this.dgvContactMethods.AllowUserToResizeRows = false;
            this.dgvContactMethods.AutoGenerateColumns = false;
            this.dgvContactMethods.BackgroundColor = System.Drawing.Color.White;
            this.dgvContactMethods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvContactMethods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cmMethod_ID, this.cmFavourite, this.cmType, this.cmDepartment, this.cmValue, this.cmExtension, this.cmAction});
            this.dgvContactMethods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvContactMethods.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvContactMethods.Location = new System.Drawing.Point(8, 8);
            this.dgvContactMethods.Name = "dgvContactMethods";
            this.dgvContactMethods.RowHeadersWidth = 24;
            this.dgvContactMethods.AlternatingRowsDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { BackColor = System.Drawing.Color.FromArgb(246, 248, 251) };
            this.dgvContactMethods.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvContactMethods.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvContactMethods.MultiSelect = false;
            this.dgvContactMethods.Size = new System.Drawing.Size(1184, 496);
            this.dgvContactMethods.TabIndex = 0;
            this.dgvContactMethods.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContactMethods_CellContentClick);
            this.dgvContactMethods.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContactMethods_CellValueChanged);
            this.dgvContactMethods.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvContactMethods_CurrentCellDirtyStateChanged);
            this.dgvContactMethods.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvContactMethods_DataError);

            this.pnlContactMethodButtons.Controls.Add(this.btnAddMethod);
            this.pnlContactMethodButtons.Controls.Add(this.btnDeleteMethod);
            this.pnlContactMethodButtons.Controls.Add(this.btnMethodUp);
            this.pnlContactMethodButtons.Controls.Add(this.btnMethodDown);
            this.pnlContactMethodButtons.Controls.Add(this.lblContactMethodsNote);
            this.pnlContactMethodButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlContactMethodButtons.Location = new System.Drawing.Point(8, 504);
            this.pnlContactMethodButtons.Name = "pnlContactMethodButtons";
            this.pnlContactMethodButtons.Size = new System.Drawing.Size(1184, 34);
            this.pnlContactMethodButtons.TabIndex = 1;

            this.btnAddMethod.Location = new System.Drawing.Point(0, 4);
            this.btnAddMethod.Name = "btnAddMethod";
            this.btnAddMethod.Size = new System.Drawing.Size(90, 25);
            this.btnAddMethod.TabIndex = 0;
            this.btnAddMethod.Text = "Add Entry";
            this.btnAddMethod.UseVisualStyleBackColor = true;
            this.btnAddMethod.Click += new System.EventHandler(this.btnAddMethod_Click);

            this.btnDeleteMethod.Location = new System.Drawing.Point(96, 4);
            this.btnDeleteMethod.Name = "btnDeleteMethod";
            this.btnDeleteMethod.Size = new System.Drawing.Size(90, 25);
            this.btnDeleteMethod.TabIndex = 1;
            this.btnDeleteMethod.Text = "Delete Entry";
            this.btnDeleteMethod.UseVisualStyleBackColor = true;
            this.btnDeleteMethod.Click += new System.EventHandler(this.btnDeleteMethod_Click);

            this.btnMethodUp.Location = new System.Drawing.Point(198, 4);
            this.btnMethodUp.Name = "btnMethodUp";
            this.btnMethodUp.Size = new System.Drawing.Size(80, 25);
            this.btnMethodUp.TabIndex = 2;
            this.btnMethodUp.Text = "Move Up";
            this.btnMethodUp.UseVisualStyleBackColor = true;
            this.btnMethodUp.Click += new System.EventHandler(this.btnMethodUp_Click);

            this.btnMethodDown.Location = new System.Drawing.Point(284, 4);
            this.btnMethodDown.Name = "btnMethodDown";
            this.btnMethodDown.Size = new System.Drawing.Size(80, 25);
            this.btnMethodDown.TabIndex = 3;
            this.btnMethodDown.Text = "Move Down";
            this.btnMethodDown.UseVisualStyleBackColor = true;
            this.btnMethodDown.Click += new System.EventHandler(this.btnMethodDown_Click);

            this.lblContactMethodsNote.AutoSize = true;
            this.lblContactMethodsNote.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblContactMethodsNote.Location = new System.Drawing.Point(378, 10);
            this.lblContactMethodsNote.Name = "lblContactMethodsNote";
            this.lblContactMethodsNote.Size = new System.Drawing.Size(500, 13);
            this.lblContactMethodsNote.TabIndex = 4;
            this.lblContactMethodsNote.Text = "The first telephone, email and website in this list are the ones used on documents and letters.";

            // dgv columns
            this.cmMethod_ID.DataPropertyName = "Method_ID";
            this.cmMethod_ID.HeaderText = "ID";
            this.cmMethod_ID.Name = "cmMethod_ID";
            this.cmMethod_ID.Visible = false;

            this.cmType.DataPropertyName = "Comm_Type";
            this.cmType.HeaderText = "Type";
            this.cmType.Name = "cmType";
            this.cmType.Width = 110;

            this.cmDepartment.DataPropertyName = "Contact_Department";
            this.cmDepartment.HeaderText = "Contact / Department";
            this.cmDepartment.Name = "cmDepartment";
            this.cmDepartment.ToolTipText = "Whose line or inbox this is - Main Office, Accounts, Sales, Orders";
            this.cmDepartment.Width = 200;

            this.cmValue.DataPropertyName = "Comm_Value";
            this.cmValue.HeaderText = "Number / Email / Website";
            this.cmValue.Name = "cmValue";
            this.cmValue.Width = 340;

            this.cmExtension.DataPropertyName = "Extension";
            this.cmExtension.HeaderText = "Extension";
            this.cmExtension.Name = "cmExtension";
            this.cmExtension.Width = 90;

            this.cmFavourite.HeaderText = "";
            this.cmFavourite.Name = "cmFavourite";
            this.cmFavourite.Text = "";
            this.cmFavourite.ToolTipText = "Put this number on your speed dial";
            this.cmFavourite.UseColumnTextForButtonValue = false;
            this.cmFavourite.FlatStyle = FlatStyle.Flat;
            this.cmFavourite.Width = 36;

            this.cmAction.HeaderText = "";
            this.cmAction.Name = "cmAction";
            this.cmAction.Text = "";
            this.cmAction.UseColumnTextForButtonValue = false;
            this.cmAction.Width = 70;
            //
            // lblLoadingComms
            //
            lblLoadingComms.Anchor = AnchorStyles.None;
            lblLoadingComms.AutoSize = true;
            lblLoadingComms.BackColor = Color.FromArgb(64, 64, 64);
            lblLoadingComms.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblLoadingComms.ForeColor = Color.White;
            lblLoadingComms.Location = new Point(468, 263);
            lblLoadingComms.Margin = new Padding(2, 0, 2, 0);
            lblLoadingComms.Name = "lblLoadingComms";
            lblLoadingComms.Size = new Size(265, 20);
            lblLoadingComms.TabIndex = 7;
            lblLoadingComms.Text = "Loading Records, Please Wait...";
            // 
            // dgvCommunications
            // 
            dgvCommunications.AllowUserToAddRows = false;
            dgvCommunications.AllowUserToDeleteRows = false;
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = SystemColors.Control;
            dataGridViewCellStyle11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle11.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.True;
            dgvCommunications.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            dgvCommunications.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvCommunications.Columns.AddRange(new DataGridViewColumn[] { Date_Added, Sending_Object_Type, Sending_Object_ID, Related_Contact, Communication_Subject, Related_Company, Communication_Content, Communication_Type, MethodImage, Communication_By, Communication_Had_Attachment, Communication_ID });
            dgvCommunications.ContextMenuStrip = cmsCommunications;
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = SystemColors.Window;
            dataGridViewCellStyle12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle12.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.False;
            dgvCommunications.DefaultCellStyle = dataGridViewCellStyle12;
            dgvCommunications.Dock = DockStyle.Fill;
            dgvCommunications.Location = new Point(8, 8);
            dgvCommunications.Name = "dgvCommunications";
            dgvCommunications.ReadOnly = true;
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = SystemColors.Control;
            dataGridViewCellStyle13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle13.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = DataGridViewTriState.True;
            dgvCommunications.RowHeadersDefaultCellStyle = dataGridViewCellStyle13;
            dgvCommunications.Size = new Size(1184, 530);
            dgvCommunications.TabIndex = 0;
            dgvCommunications.CellContentClick += new DataGridViewCellEventHandler(dgvCommunications_CellContentClick);
            dgvCommunications.CellDoubleClick += new DataGridViewCellEventHandler(dgvCommunications_CellDoubleClick);
            // 
            // Date_Added
            // 
            Date_Added.DataPropertyName = "Date_Added";
            Date_Added.HeaderText = "Date / Time";
            Date_Added.Name = "Date_Added";
            Date_Added.ReadOnly = true;
            Date_Added.Width = 120;
            // 
            // Sending_Object_Type
            // 
            Sending_Object_Type.DataPropertyName = "Sending_Object_Type";
            Sending_Object_Type.HeaderText = "Type";
            Sending_Object_Type.Name = "Sending_Object_Type";
            Sending_Object_Type.ReadOnly = true;
            Sending_Object_Type.Width = 80;
            // 
            // Sending_Object_ID
            // 
            Sending_Object_ID.DataPropertyName = "Sending_Object_ID";
            Sending_Object_ID.HeaderText = "ID";
            Sending_Object_ID.Name = "Sending_Object_ID";
            Sending_Object_ID.ReadOnly = true;
            Sending_Object_ID.Width = 30;
            // 
            // Related_Contact
            // 
            Related_Contact.DataPropertyName = "Related_Contact";
            Related_Contact.HeaderText = "Contact";
            Related_Contact.Name = "Related_Contact";
            Related_Contact.ReadOnly = true;
            // 
            // Communication_Subject
            // 
            Communication_Subject.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Communication_Subject.DataPropertyName = "Communication_Subject";
            Communication_Subject.HeaderText = "Subject";
            Communication_Subject.Name = "Communication_Subject";
            Communication_Subject.ReadOnly = true;
            // 
            // Related_Company
            // 
            Related_Company.DataPropertyName = "Related_Company";
            Related_Company.HeaderText = "Related_Company";
            Related_Company.Name = "Related_Company";
            Related_Company.ReadOnly = true;
            Related_Company.Visible = false;
            // 
            // Communication_Content
            // 
            Communication_Content.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Communication_Content.DataPropertyName = "Communication_Content";
            Communication_Content.HeaderText = "Content";
            Communication_Content.Name = "Communication_Content";
            Communication_Content.ReadOnly = true;
            Communication_Content.Visible = false;
            // 
            // Communication_Type
            // 
            Communication_Type.DataPropertyName = "Communication_Type";
            Communication_Type.HeaderText = "Method";
            Communication_Type.Name = "Communication_Type";
            Communication_Type.ReadOnly = true;
            Communication_Type.Visible = false;
            Communication_Type.Width = 90;
            // 
            // MethodImage
            // 
            MethodImage.DataPropertyName = "Method_Image";
            MethodImage.HeaderText = "M";
            MethodImage.ImageLayout = DataGridViewImageCellLayout.Zoom;
            MethodImage.Name = "MethodImage";
            MethodImage.ReadOnly = true;
            MethodImage.Width = 30;
            // 
            // Communication_By
            // 
            Communication_By.DataPropertyName = "Communication_By";
            Communication_By.HeaderText = "Com. By";
            Communication_By.Name = "Communication_By";
            Communication_By.ReadOnly = true;
            Communication_By.Width = 70;
            // 
            // Communication_Had_Attachment
            // 
            Communication_Had_Attachment.DataPropertyName = "Communication_Had_Attachment";
            Communication_Had_Attachment.HeaderText = "A";
            Communication_Had_Attachment.Name = "Communication_Had_Attachment";
            Communication_Had_Attachment.ReadOnly = true;
            Communication_Had_Attachment.Resizable = DataGridViewTriState.True;
            Communication_Had_Attachment.SortMode = DataGridViewColumnSortMode.Automatic;
            Communication_Had_Attachment.Width = 30;
            // 
            // Communication_ID
            // 
            Communication_ID.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Communication_ID.DataPropertyName = "Communication_ID";
            Communication_ID.HeaderText = "Communication_ID";
            Communication_ID.Name = "Communication_ID";
            Communication_ID.ReadOnly = true;
            Communication_ID.Visible = false;
            // 
            // cmsCommunications
            // 
            cmsCommunications.ImageScalingSize = new Size(24, 24);
            cmsCommunications.Items.AddRange(new ToolStripItem[] { changeSubjectToolStripMenuItem1, editToolStripMenuItem, deleteToolStripMenuItem });
            cmsCommunications.Name = "cmsCommunications";
            cmsCommunications.Size = new Size(158, 70);
            // 
            // changeSubjectToolStripMenuItem1
            // 
            changeSubjectToolStripMenuItem1.Name = "changeSubjectToolStripMenuItem1";
            changeSubjectToolStripMenuItem1.Size = new Size(157, 22);
            changeSubjectToolStripMenuItem1.Text = "Change Subject";
            changeSubjectToolStripMenuItem1.Click += new EventHandler(changeSubjectToolStripMenuItem1_Click);
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Size = new Size(157, 22);
            editToolStripMenuItem.Text = "Edit";
            editToolStripMenuItem.Click += new EventHandler(editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Size = new Size(157, 22);
            deleteToolStripMenuItem.Text = "Delete";
            deleteToolStripMenuItem.Click += new EventHandler(deleteToolStripMenuItem_Click);
            //
            // tpQuotes
            //
            this.tpQuotes.Controls.Add(this.pnlQuotes);
            this.tpQuotes.Location = new System.Drawing.Point(4, 22);
            this.tpQuotes.Name = "tpQuotes";
            this.tpQuotes.Padding = new Padding(3);
            this.tpQuotes.Size = new System.Drawing.Size(1200, 546);
            this.tpQuotes.TabIndex = 12;
            this.tpQuotes.Tag = "Customer";
            this.tpQuotes.Text = "Quotes";
            this.tpQuotes.UseVisualStyleBackColor = true;
            //
            // pnlQuotes
            //
            this.pnlQuotes.Controls.Add(this.lblQuotes);
            this.pnlQuotes.Controls.Add(this.btnExportQuotesGridCSV);
            this.pnlQuotes.Controls.Add(this.dgvQuotes);
            this.pnlQuotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuotes.Location = new System.Drawing.Point(3, 3);
            this.pnlQuotes.Name = "pnlQuotes";
            this.pnlQuotes.Padding = new Padding(10, 44, 10, 10);
            this.pnlQuotes.Size = new System.Drawing.Size(1194, 540);
            this.pnlQuotes.TabIndex = 0;
            //
            // lblQuotes
            //
            this.lblQuotes.Anchor = AnchorStyles.None;
            this.lblQuotes.AutoSize = true;
            this.lblQuotes.BackColor = Color.FromArgb(64, 64, 64);
            this.lblQuotes.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblQuotes.ForeColor = Color.White;
            this.lblQuotes.Location = new System.Drawing.Point(465, 260);
            this.lblQuotes.Margin = new Padding(2, 0, 2, 0);
            this.lblQuotes.Name = "lblQuotes";
            this.lblQuotes.Size = new System.Drawing.Size(265, 20);
            this.lblQuotes.TabIndex = 8;
            this.lblQuotes.Text = "Loading Records, Please Wait...";
            //
            // btnExportQuotesGridCSV
            //
            this.btnExportQuotesGridCSV.Image = global::NORNEREN.Properties.Resources.excel1;
            this.btnExportQuotesGridCSV.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.btnExportQuotesGridCSV.Location = new System.Drawing.Point(1148, 10);
            this.btnExportQuotesGridCSV.Name = "btnExportQuotesGridCSV";
            this.btnExportQuotesGridCSV.Size = new System.Drawing.Size(36, 28);
            this.btnExportQuotesGridCSV.TabIndex = 1;
            this.btnExportQuotesGridCSV.UseVisualStyleBackColor = true;
            this.btnExportQuotesGridCSV.Click += new System.EventHandler(this.btnExportQuotesGridCSV_Click);
            //
            // dgvQuotes
            //
            this.dgvQuotes.AllowUserToAddRows = false;
            this.dgvQuotes.AllowUserToDeleteRows = false;
            this.dgvQuotes.AllowUserToOrderColumns = true;
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = SystemColors.Control;
            dataGridViewCellStyle21.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle21.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle21.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle21.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle21.WrapMode = DataGridViewTriState.True;
            this.dgvQuotes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.dgvQuotes.ColumnHeadersHeight = 34;
            this.dgvQuotes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvQuotes.Columns.AddRange(new DataGridViewColumn[] {
            this.QQuote_ID, this.QDate, this.QPO_No, this.QReference, this.QLine_No, this.QProduct_Code, this.QIssue_Level, this.QDescription, this.QQty, this.Batch_Qtys, this.QBase_Price, this.QMarkUp, this.QNet_Price, this.QUnit_Price, this.QUOM, this.QVAT_Code, this.QVAT_Amount, this.QGross_Value, this.QExternal_Reference, this.QNotes, this.QInternal_Notes, this.QExternalNotes, this.QQA_Notes, this.QFree_Issue, this.QStatus});
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = SystemColors.Window;
            dataGridViewCellStyle22.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle22.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle22.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = DataGridViewTriState.False;
            this.dgvQuotes.DefaultCellStyle = dataGridViewCellStyle22;
            this.dgvQuotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQuotes.Location = new System.Drawing.Point(10, 44);
            this.dgvQuotes.Name = "dgvQuotes";
            this.dgvQuotes.ReadOnly = true;
            DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
            dataGridViewCellStyle23.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = SystemColors.Control;
            dataGridViewCellStyle23.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle23.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = DataGridViewTriState.True;
            this.dgvQuotes.RowHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.dgvQuotes.Size = new System.Drawing.Size(1174, 486);
            this.dgvQuotes.TabIndex = 0;
            this.dgvQuotes.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvQuotes_CellDoubleClick);
            this.dgvQuotes.DataError += new DataGridViewDataErrorEventHandler(this.dgvQuotes_DataError);
            //
            // QQuote_ID
            //
            this.QQuote_ID.DataPropertyName = "Quote_ID";
            DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
            dataGridViewCellStyle24.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle24.ForeColor = Color.Blue;
            this.QQuote_ID.DefaultCellStyle = dataGridViewCellStyle24;
            this.QQuote_ID.HeaderText = "Quote ID";
            this.QQuote_ID.Name = "QQuote_ID";
            this.QQuote_ID.ReadOnly = true;
            this.QQuote_ID.Width = 40;
            //
            // QDate
            //
            this.QDate.DataPropertyName = "Quote_Date";
            DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
            dataGridViewCellStyle25.Format = "d";
            this.QDate.DefaultCellStyle = dataGridViewCellStyle25;
            this.QDate.HeaderText = "Date";
            this.QDate.Name = "QDate";
            this.QDate.ReadOnly = true;
            this.QDate.Width = 70;
            //
            // QPO_No
            //
            this.QPO_No.DataPropertyName = "PO_No";
            this.QPO_No.HeaderText = "PO No";
            this.QPO_No.Name = "QPO_No";
            this.QPO_No.ReadOnly = true;
            this.QPO_No.ToolTipText = "Hidden";
            this.QPO_No.Visible = false;
            //
            // QReference
            //
            this.QReference.DataPropertyName = "Reference";
            this.QReference.HeaderText = "Reference";
            this.QReference.Name = "QReference";
            this.QReference.ReadOnly = true;
            //
            // QLine_No
            //
            this.QLine_No.DataPropertyName = "Line_No";
            DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
            dataGridViewCellStyle26.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.QLine_No.DefaultCellStyle = dataGridViewCellStyle26;
            this.QLine_No.HeaderText = "I/N";
            this.QLine_No.Name = "QLine_No";
            this.QLine_No.ReadOnly = true;
            this.QLine_No.ToolTipText = "Item No.";
            this.QLine_No.Width = 30;
            //
            // QProduct_Code
            //
            this.QProduct_Code.DataPropertyName = "Product_Code";
            this.QProduct_Code.HeaderText = "Product Code";
            this.QProduct_Code.Name = "QProduct_Code";
            this.QProduct_Code.ReadOnly = true;
            this.QProduct_Code.Width = 90;
            //
            // QIssue_Level
            //
            this.QIssue_Level.DataPropertyName = "Issue_Level";
            this.QIssue_Level.HeaderText = "I/L";
            this.QIssue_Level.Name = "QIssue_Level";
            this.QIssue_Level.ReadOnly = true;
            this.QIssue_Level.ToolTipText = "Issue Level";
            this.QIssue_Level.Width = 40;
            //
            // QDescription
            //
            this.QDescription.DataPropertyName = "Description";
            this.QDescription.HeaderText = "Description";
            this.QDescription.Name = "QDescription";
            this.QDescription.ReadOnly = true;
            //
            // QQty
            //
            this.QQty.DataPropertyName = "Qty";
            DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
            dataGridViewCellStyle27.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.QQty.DefaultCellStyle = dataGridViewCellStyle27;
            this.QQty.HeaderText = "Qty";
            this.QQty.Name = "QQty";
            this.QQty.ReadOnly = true;
            this.QQty.Width = 40;
            //
            // Batch_Qtys
            //
            this.Batch_Qtys.DataPropertyName = "Batch_Qtys";
            this.Batch_Qtys.HeaderText = "Batch Qty's";
            this.Batch_Qtys.Name = "Batch_Qtys";
            this.Batch_Qtys.ReadOnly = true;
            //
            // QBase_Price
            //
            this.QBase_Price.DataPropertyName = "Base_Price";
            DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();
            dataGridViewCellStyle28.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.Format = "N2";
            this.QBase_Price.DefaultCellStyle = dataGridViewCellStyle28;
            this.QBase_Price.HeaderText = "Base (£)";
            this.QBase_Price.Name = "QBase_Price";
            this.QBase_Price.ReadOnly = true;
            this.QBase_Price.Width = 60;
            //
            // QMarkUp
            //
            this.QMarkUp.DataPropertyName = "Discount";
            DataGridViewCellStyle dataGridViewCellStyle29 = new DataGridViewCellStyle();
            dataGridViewCellStyle29.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.NullValue = "0";
            this.QMarkUp.DefaultCellStyle = dataGridViewCellStyle29;
            this.QMarkUp.HeaderText = "M/U (%)";
            this.QMarkUp.Name = "QMarkUp";
            this.QMarkUp.ReadOnly = true;
            this.QMarkUp.Width = 40;
            //
            // QNet_Price
            //
            this.QNet_Price.DataPropertyName = "Net_Price";
            DataGridViewCellStyle dataGridViewCellStyle30 = new DataGridViewCellStyle();
            dataGridViewCellStyle30.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle30.Format = "N2";
            dataGridViewCellStyle30.NullValue = "0";
            this.QNet_Price.DefaultCellStyle = dataGridViewCellStyle30;
            this.QNet_Price.HeaderText = "Net (£)";
            this.QNet_Price.Name = "QNet_Price";
            this.QNet_Price.ReadOnly = true;
            this.QNet_Price.Width = 60;
            //
            // QUnit_Price
            //
            this.QUnit_Price.DataPropertyName = "Unit_Price";
            DataGridViewCellStyle dataGridViewCellStyle31 = new DataGridViewCellStyle();
            dataGridViewCellStyle31.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle31.Format = "N2";
            dataGridViewCellStyle31.NullValue = "0";
            this.QUnit_Price.DefaultCellStyle = dataGridViewCellStyle31;
            this.QUnit_Price.HeaderText = "Unit (£)";
            this.QUnit_Price.Name = "QUnit_Price";
            this.QUnit_Price.ReadOnly = true;
            this.QUnit_Price.Width = 60;
            //
            // QUOM
            //
            this.QUOM.DataPropertyName = "UOM";
            this.QUOM.HeaderText = "UOM";
            this.QUOM.Name = "QUOM";
            this.QUOM.ReadOnly = true;
            this.QUOM.Width = 60;
            //
            // QVAT_Code
            //
            this.QVAT_Code.DataPropertyName = "VAT_Code";
            DataGridViewCellStyle dataGridViewCellStyle32 = new DataGridViewCellStyle();
            dataGridViewCellStyle32.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.QVAT_Code.DefaultCellStyle = dataGridViewCellStyle32;
            this.QVAT_Code.HeaderText = "VC";
            this.QVAT_Code.Name = "QVAT_Code";
            this.QVAT_Code.ReadOnly = true;
            this.QVAT_Code.Width = 40;
            //
            // QVAT_Amount
            //
            this.QVAT_Amount.DataPropertyName = "VAT_Amount";
            DataGridViewCellStyle dataGridViewCellStyle33 = new DataGridViewCellStyle();
            dataGridViewCellStyle33.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle33.Format = "N2";
            dataGridViewCellStyle33.NullValue = "0";
            this.QVAT_Amount.DefaultCellStyle = dataGridViewCellStyle33;
            this.QVAT_Amount.HeaderText = "VAT (£)";
            this.QVAT_Amount.Name = "QVAT_Amount";
            this.QVAT_Amount.ReadOnly = true;
            this.QVAT_Amount.Width = 60;
            //
            // QGross_Value
            //
            this.QGross_Value.DataPropertyName = "Gross_Value";
            DataGridViewCellStyle dataGridViewCellStyle34 = new DataGridViewCellStyle();
            dataGridViewCellStyle34.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle34.Format = "N2";
            dataGridViewCellStyle34.NullValue = "0";
            this.QGross_Value.DefaultCellStyle = dataGridViewCellStyle34;
            this.QGross_Value.HeaderText = "Gross (£)";
            this.QGross_Value.Name = "QGross_Value";
            this.QGross_Value.ReadOnly = true;
            this.QGross_Value.Width = 70;
            //
            // QExternal_Reference
            //
            this.QExternal_Reference.DataPropertyName = "External_Reference";
            this.QExternal_Reference.HeaderText = "Ext. Ref.";
            this.QExternal_Reference.Name = "QExternal_Reference";
            this.QExternal_Reference.ReadOnly = true;
            //
            // QNotes
            //
            this.QNotes.DataPropertyName = "Notes";
            this.QNotes.HeaderText = "I/Notes";
            this.QNotes.Name = "QNotes";
            this.QNotes.ReadOnly = true;
            //
            // QInternal_Notes
            //
            this.QInternal_Notes.DataPropertyName = "Internal_Notes";
            this.QInternal_Notes.HeaderText = "Int. Notes";
            this.QInternal_Notes.Name = "QInternal_Notes";
            this.QInternal_Notes.ReadOnly = true;
            //
            // QExternalNotes
            //
            this.QExternalNotes.DataPropertyName = "External_Notes";
            this.QExternalNotes.HeaderText = "Ext. Notes";
            this.QExternalNotes.Name = "QExternalNotes";
            this.QExternalNotes.ReadOnly = true;
            //
            // QQA_Notes
            //
            this.QQA_Notes.DataPropertyName = "QA_Notes";
            this.QQA_Notes.HeaderText = "QA. Notes";
            this.QQA_Notes.Name = "QQA_Notes";
            this.QQA_Notes.ReadOnly = true;
            //
            // QFree_Issue
            //
            this.QFree_Issue.DataPropertyName = "Free_Issue";
            this.QFree_Issue.HeaderText = "FI";
            this.QFree_Issue.Name = "QFree_Issue";
            this.QFree_Issue.ReadOnly = true;
            this.QFree_Issue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.QFree_Issue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.QFree_Issue.ToolTipText = "Free Issue Material";
            this.QFree_Issue.Width = 30;
            //
            // QStatus
            //
            this.QStatus.DataPropertyName = "Status";
            this.QStatus.HeaderText = "QStatus";
            this.QStatus.Name = "QStatus";
            this.QStatus.ReadOnly = true;
            this.QStatus.Visible = false;
            //
            // tpSalesOrders
            //
            this.tpSalesOrders.Controls.Add(this.pnlSalesOrders);
            this.tpSalesOrders.Location = new System.Drawing.Point(4, 22);
            this.tpSalesOrders.Name = "tpSalesOrders";
            this.tpSalesOrders.Padding = new System.Windows.Forms.Padding(3);
            this.tpSalesOrders.Size = new System.Drawing.Size(1200, 546);
            this.tpSalesOrders.TabIndex = 3;
            this.tpSalesOrders.Tag = "Customer";
            this.tpSalesOrders.Text = "Sales Orders";
            this.tpSalesOrders.UseVisualStyleBackColor = true;
            //
            // pnlSalesOrders
            //
            this.pnlSalesOrders.Controls.Add(this.lblSalesOrders);
            this.pnlSalesOrders.Controls.Add(this.btnCSVSalesOrders);
            this.pnlSalesOrders.Controls.Add(this.dgvSalesOrders);
            this.pnlSalesOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSalesOrders.Location = new System.Drawing.Point(3, 3);
            this.pnlSalesOrders.Name = "pnlSalesOrders";
            this.pnlSalesOrders.Padding = new Padding(10, 44, 10, 10);
            this.pnlSalesOrders.Size = new System.Drawing.Size(1194, 540);
            this.pnlSalesOrders.TabIndex = 0;
            //
            // lblSalesOrders
            //
            this.lblSalesOrders.Anchor = AnchorStyles.None;
            this.lblSalesOrders.AutoSize = true;
            this.lblSalesOrders.BackColor = Color.FromArgb(64, 64, 64);
            this.lblSalesOrders.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblSalesOrders.ForeColor = Color.White;
            this.lblSalesOrders.Location = new System.Drawing.Point(465, 260);
            this.lblSalesOrders.Margin = new Padding(2, 0, 2, 0);
            this.lblSalesOrders.Name = "lblSalesOrders";
            this.lblSalesOrders.Size = new System.Drawing.Size(265, 20);
            this.lblSalesOrders.TabIndex = 8;
            this.lblSalesOrders.Text = "Loading Records, Please Wait...";
            this.lblSalesOrders.Click += new System.EventHandler(this.lblSalesOrders_Click);
            //
            // btnCSVSalesOrders
            //
            this.btnCSVSalesOrders.Image = global::NORNEREN.Properties.Resources.excel1;
            this.btnCSVSalesOrders.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.btnCSVSalesOrders.Location = new System.Drawing.Point(1148, 10);
            this.btnCSVSalesOrders.Name = "btnCSVSalesOrders";
            this.btnCSVSalesOrders.Size = new System.Drawing.Size(36, 28);
            this.btnCSVSalesOrders.TabIndex = 2;
            this.btnCSVSalesOrders.UseVisualStyleBackColor = true;
            this.btnCSVSalesOrders.Click += new System.EventHandler(this.btnCSVSalesOrders_Click);
            //
            // dgvSalesOrders
            //
            this.dgvSalesOrders.AllowUserToAddRows = false;
            this.dgvSalesOrders.AllowUserToDeleteRows = false;
            this.dgvSalesOrders.AllowUserToOrderColumns = true;
            DataGridViewCellStyle dataGridViewCellStyle35 = new DataGridViewCellStyle();
            dataGridViewCellStyle35.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle35.BackColor = SystemColors.Control;
            dataGridViewCellStyle35.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle35.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle35.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle35.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle35.WrapMode = DataGridViewTriState.True;
            this.dgvSalesOrders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle35;
            this.dgvSalesOrders.ColumnHeadersHeight = 34;
            this.dgvSalesOrders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSalesOrders.Columns.AddRange(new DataGridViewColumn[] {
            this.SOSO_ID, this.SOSO_Date, this.SOPO_No, this.SOReference, this.SOLine_No, this.SOProduct_Code, this.SOIssue_Level, this.SODescription, this.SOQty, this.SODespatch_Qty, this.SOBase_Price, this.SOMarkUp, this.SOUnit_Price, this.SOUOM, this.SOVAT_Code, this.SONet_Price, this.SOVAT_Amount, this.SOGross_Value, this.SOTBA, this.SOCancelled, this.Required_Deliveries, this.SODate_Cancelled, this.SONotes, this.SOExternal_Reference, this.SOFree_Issue_Material, this.SOInternal_Notes, this.SOExternal_Notes, this.SOQA_Notes, this.SOStatus});
            DataGridViewCellStyle dataGridViewCellStyle36 = new DataGridViewCellStyle();
            dataGridViewCellStyle36.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle36.BackColor = SystemColors.Window;
            dataGridViewCellStyle36.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle36.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle36.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle36.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle36.WrapMode = DataGridViewTriState.False;
            this.dgvSalesOrders.DefaultCellStyle = dataGridViewCellStyle36;
            this.dgvSalesOrders.Dock = DockStyle.Fill;
            this.dgvSalesOrders.Location = new Point(10, 44);
            this.dgvSalesOrders.Name = "dgvSalesOrders";
            this.dgvSalesOrders.ReadOnly = true;
            DataGridViewCellStyle dataGridViewCellStyle37 = new DataGridViewCellStyle();
            dataGridViewCellStyle37.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle37.BackColor = SystemColors.Control;
            dataGridViewCellStyle37.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle37.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle37.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle37.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle37.WrapMode = DataGridViewTriState.True;
            this.dgvSalesOrders.RowHeadersDefaultCellStyle = dataGridViewCellStyle37;
            this.dgvSalesOrders.Size = new Size(1174, 486);
            this.dgvSalesOrders.TabIndex = 0;
            this.dgvSalesOrders.CellContentClick += new DataGridViewCellEventHandler(this.dgvSalesOrders_CellContentClick);
            this.dgvSalesOrders.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvSalesOrders_CellDoubleClick);
            //
            // SOSO_ID
            //
            this.SOSO_ID.DataPropertyName = "SO_ID";
            DataGridViewCellStyle dataGridViewCellStyle38 = new DataGridViewCellStyle();
            dataGridViewCellStyle38.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle38.ForeColor = Color.Blue;
            this.SOSO_ID.DefaultCellStyle = dataGridViewCellStyle38;
            this.SOSO_ID.HeaderText = "SO ID";
            this.SOSO_ID.Name = "SOSO_ID";
            this.SOSO_ID.ReadOnly = true;
            this.SOSO_ID.Width = 50;
            //
            // SOSO_Date
            //
            this.SOSO_Date.DataPropertyName = "SO_Date";
            DataGridViewCellStyle dataGridViewCellStyle39 = new DataGridViewCellStyle();
            dataGridViewCellStyle39.Format = "d";
            this.SOSO_Date.DefaultCellStyle = dataGridViewCellStyle39;
            this.SOSO_Date.HeaderText = "Date";
            this.SOSO_Date.Name = "SOSO_Date";
            this.SOSO_Date.ReadOnly = true;
            this.SOSO_Date.Width = 70;
            //
            // SOPO_No
            //
            this.SOPO_No.DataPropertyName = "PO_No";
            this.SOPO_No.HeaderText = "PO No";
            this.SOPO_No.Name = "SOPO_No";
            this.SOPO_No.ReadOnly = true;
            //
            // SOReference
            //
            this.SOReference.DataPropertyName = "Reference";
            this.SOReference.HeaderText = "Reference";
            this.SOReference.Name = "SOReference";
            this.SOReference.ReadOnly = true;
            //
            // SOLine_No
            //
            this.SOLine_No.DataPropertyName = "Line_No";
            DataGridViewCellStyle dataGridViewCellStyle40 = new DataGridViewCellStyle();
            dataGridViewCellStyle40.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.SOLine_No.DefaultCellStyle = dataGridViewCellStyle40;
            this.SOLine_No.HeaderText = "I/N";
            this.SOLine_No.Name = "SOLine_No";
            this.SOLine_No.ReadOnly = true;
            this.SOLine_No.Width = 40;
            //
            // SOProduct_Code
            //
            this.SOProduct_Code.DataPropertyName = "Product_Code";
            this.SOProduct_Code.HeaderText = "Product Code";
            this.SOProduct_Code.Name = "SOProduct_Code";
            this.SOProduct_Code.ReadOnly = true;
            //
            // SOIssue_Level
            //
            this.SOIssue_Level.DataPropertyName = "Issue_Level";
            this.SOIssue_Level.HeaderText = "I/L";
            this.SOIssue_Level.Name = "SOIssue_Level";
            this.SOIssue_Level.ReadOnly = true;
            this.SOIssue_Level.Width = 40;
            //
            // SODescription
            //
            this.SODescription.DataPropertyName = "Description";
            this.SODescription.HeaderText = "Description";
            this.SODescription.Name = "SODescription";
            this.SODescription.ReadOnly = true;
            //
            // SOQty
            //
            this.SOQty.DataPropertyName = "Qty";
            DataGridViewCellStyle dataGridViewCellStyle41 = new DataGridViewCellStyle();
            dataGridViewCellStyle41.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle41.NullValue = "0";
            this.SOQty.DefaultCellStyle = dataGridViewCellStyle41;
            this.SOQty.HeaderText = "Qty";
            this.SOQty.Name = "SOQty";
            this.SOQty.ReadOnly = true;
            this.SOQty.Width = 40;
            //
            // SODespatch_Qty
            //
            this.SODespatch_Qty.DataPropertyName = "Despatch_Qty";
            DataGridViewCellStyle dataGridViewCellStyle42 = new DataGridViewCellStyle();
            dataGridViewCellStyle42.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle42.NullValue = "0";
            this.SODespatch_Qty.DefaultCellStyle = dataGridViewCellStyle42;
            this.SODespatch_Qty.HeaderText = "Desp. Qty";
            this.SODespatch_Qty.Name = "SODespatch_Qty";
            this.SODespatch_Qty.ReadOnly = true;
            this.SODespatch_Qty.Width = 40;
            //
            // SOBase_Price
            //
            this.SOBase_Price.DataPropertyName = "Base_Price";
            DataGridViewCellStyle dataGridViewCellStyle43 = new DataGridViewCellStyle();
            dataGridViewCellStyle43.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle43.Format = "N2";
            this.SOBase_Price.DefaultCellStyle = dataGridViewCellStyle43;
            this.SOBase_Price.HeaderText = "Base (£)";
            this.SOBase_Price.Name = "SOBase_Price";
            this.SOBase_Price.ReadOnly = true;
            this.SOBase_Price.Width = 60;
            //
            // SOMarkUp
            //
            this.SOMarkUp.DataPropertyName = "Discount";
            DataGridViewCellStyle dataGridViewCellStyle44 = new DataGridViewCellStyle();
            dataGridViewCellStyle44.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle44.NullValue = "0";
            this.SOMarkUp.DefaultCellStyle = dataGridViewCellStyle44;
            this.SOMarkUp.HeaderText = "M/U (%)";
            this.SOMarkUp.Name = "SOMarkUp";
            this.SOMarkUp.ReadOnly = true;
            this.SOMarkUp.Width = 50;
            //
            // SOUnit_Price
            //
            this.SOUnit_Price.DataPropertyName = "Unit_Price";
            DataGridViewCellStyle dataGridViewCellStyle45 = new DataGridViewCellStyle();
            dataGridViewCellStyle45.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle45.Format = "N2";
            this.SOUnit_Price.DefaultCellStyle = dataGridViewCellStyle45;
            this.SOUnit_Price.HeaderText = "Unit (£)";
            this.SOUnit_Price.Name = "SOUnit_Price";
            this.SOUnit_Price.ReadOnly = true;
            this.SOUnit_Price.Width = 60;
            //
            // SOUOM
            //
            this.SOUOM.DataPropertyName = "UOM";
            this.SOUOM.HeaderText = "UOM";
            this.SOUOM.Name = "SOUOM";
            this.SOUOM.ReadOnly = true;
            this.SOUOM.Width = 50;
            //
            // SOVAT_Code
            //
            this.SOVAT_Code.DataPropertyName = "VAT_Code";
            DataGridViewCellStyle dataGridViewCellStyle46 = new DataGridViewCellStyle();
            dataGridViewCellStyle46.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.SOVAT_Code.DefaultCellStyle = dataGridViewCellStyle46;
            this.SOVAT_Code.HeaderText = "VC";
            this.SOVAT_Code.Name = "SOVAT_Code";
            this.SOVAT_Code.ReadOnly = true;
            this.SOVAT_Code.Width = 40;
            //
            // SONet_Price
            //
            this.SONet_Price.DataPropertyName = "Net_Price";
            DataGridViewCellStyle dataGridViewCellStyle47 = new DataGridViewCellStyle();
            dataGridViewCellStyle47.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle47.Format = "N2";
            this.SONet_Price.DefaultCellStyle = dataGridViewCellStyle47;
            this.SONet_Price.HeaderText = "Net (£)";
            this.SONet_Price.Name = "SONet_Price";
            this.SONet_Price.ReadOnly = true;
            this.SONet_Price.Width = 60;
            //
            // SOVAT_Amount
            //
            this.SOVAT_Amount.DataPropertyName = "VAT_Amount";
            DataGridViewCellStyle dataGridViewCellStyle48 = new DataGridViewCellStyle();
            dataGridViewCellStyle48.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle48.Format = "N2";
            this.SOVAT_Amount.DefaultCellStyle = dataGridViewCellStyle48;
            this.SOVAT_Amount.HeaderText = "VAT (£)";
            this.SOVAT_Amount.Name = "SOVAT_Amount";
            this.SOVAT_Amount.ReadOnly = true;
            this.SOVAT_Amount.Width = 60;
            //
            // SOGross_Value
            //
            this.SOGross_Value.DataPropertyName = "Gross_Value";
            DataGridViewCellStyle dataGridViewCellStyle49 = new DataGridViewCellStyle();
            dataGridViewCellStyle49.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle49.Format = "N2";
            this.SOGross_Value.DefaultCellStyle = dataGridViewCellStyle49;
            this.SOGross_Value.HeaderText = "Gross (£)";
            this.SOGross_Value.Name = "SOGross_Value";
            this.SOGross_Value.ReadOnly = true;
            this.SOGross_Value.Width = 70;
            //
            // SOTBA
            //
            this.SOTBA.DataPropertyName = "TBA";
            this.SOTBA.HeaderText = "TBA";
            this.SOTBA.Name = "SOTBA";
            this.SOTBA.ReadOnly = true;
            this.SOTBA.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SOTBA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SOTBA.Width = 30;
            //
            // SOCancelled
            //
            this.SOCancelled.DataPropertyName = "Cancelled";
            this.SOCancelled.HeaderText = "C";
            this.SOCancelled.Name = "SOCancelled";
            this.SOCancelled.ReadOnly = true;
            this.SOCancelled.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SOCancelled.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SOCancelled.ToolTipText = "Cancelled";
            this.SOCancelled.Width = 30;
            //
            // Required_Deliveries
            //
            this.Required_Deliveries.DataPropertyName = "Delivery_Dates";
            this.Required_Deliveries.HeaderText = "Delivery Date(s)";
            this.Required_Deliveries.Name = "Required_Deliveries";
            this.Required_Deliveries.ReadOnly = true;
            this.Required_Deliveries.ToolTipText = "Click to view/edit delivery dates for this line.";
            //
            // SODate_Cancelled
            //
            this.SODate_Cancelled.DataPropertyName = "Date_Cancelled";
            this.SODate_Cancelled.HeaderText = "Date C.";
            this.SODate_Cancelled.Name = "SODate_Cancelled";
            this.SODate_Cancelled.ReadOnly = true;
            this.SODate_Cancelled.ToolTipText = "Date Cancelled";
            this.SODate_Cancelled.Width = 70;
            //
            // SONotes
            //
            this.SONotes.DataPropertyName = "Notes";
            this.SONotes.HeaderText = "Notes";
            this.SONotes.Name = "SONotes";
            this.SONotes.ReadOnly = true;
            //
            // SOExternal_Reference
            //
            this.SOExternal_Reference.DataPropertyName = "External_Reference";
            this.SOExternal_Reference.HeaderText = "Ext. Ref";
            this.SOExternal_Reference.Name = "SOExternal_Reference";
            this.SOExternal_Reference.ReadOnly = true;
            //
            // SOFree_Issue_Material
            //
            this.SOFree_Issue_Material.DataPropertyName = "Free_Issue_Material";
            this.SOFree_Issue_Material.HeaderText = "FI";
            this.SOFree_Issue_Material.Name = "SOFree_Issue_Material";
            this.SOFree_Issue_Material.ReadOnly = true;
            this.SOFree_Issue_Material.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SOFree_Issue_Material.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SOFree_Issue_Material.ToolTipText = "Free Issue Material";
            this.SOFree_Issue_Material.Width = 30;
            //
            // SOInternal_Notes
            //
            this.SOInternal_Notes.DataPropertyName = "Internal_Notes";
            this.SOInternal_Notes.HeaderText = "Int. Notes";
            this.SOInternal_Notes.Name = "SOInternal_Notes";
            this.SOInternal_Notes.ReadOnly = true;
            //
            // SOExternal_Notes
            //
            this.SOExternal_Notes.DataPropertyName = "External_Notes";
            this.SOExternal_Notes.HeaderText = "Ext. Notes";
            this.SOExternal_Notes.Name = "SOExternal_Notes";
            this.SOExternal_Notes.ReadOnly = true;
            //
            // SOQA_Notes
            //
            this.SOQA_Notes.DataPropertyName = "QA_Notes";
            this.SOQA_Notes.HeaderText = "QA. Notes";
            this.SOQA_Notes.Name = "SOQA_Notes";
            this.SOQA_Notes.ReadOnly = true;
            //
            // SOStatus
            //
            this.SOStatus.DataPropertyName = "Status";
            this.SOStatus.HeaderText = "Status";
            this.SOStatus.Name = "SOStatus";
            this.SOStatus.ReadOnly = true;
            //
            // tpPurchaseOrders           
            //
            this.tpPurchaseOrders.Controls.Add(this.lblPurchaseOrders);
            this.tpPurchaseOrders.Controls.Add(this.dgvPurchaseOrders);
            this.tpPurchaseOrders.Location = new System.Drawing.Point(4, 22);
            this.tpPurchaseOrders.Name = "tpPurchaseOrders";
            this.tpPurchaseOrders.Padding = new System.Windows.Forms.Padding(3);
            this.tpPurchaseOrders.Size = new System.Drawing.Size(1200, 546);
            this.tpPurchaseOrders.TabIndex = 4;
            this.tpPurchaseOrders.Tag = "Supplier";
            this.tpPurchaseOrders.Text = "Purchase Orders";
            this.tpPurchaseOrders.UseVisualStyleBackColor = true;
            //
            // lblPurchaseOrders
            //
            this.lblPurchaseOrders.Anchor = AnchorStyles.None;
            this.lblPurchaseOrders.AutoSize = true;
            this.lblPurchaseOrders.BackColor = Color.FromArgb(64, 64, 64);
            this.lblPurchaseOrders.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblPurchaseOrders.ForeColor = Color.White;
            this.lblPurchaseOrders.Location = new System.Drawing.Point(468, 263);
            this.lblPurchaseOrders.Margin = new Padding(2, 0, 2, 0);
            this.lblPurchaseOrders.Name = "lblPurchaseOrders";
            this.lblPurchaseOrders.Size = new System.Drawing.Size(265, 20);
            this.lblPurchaseOrders.TabIndex = 8;
            this.lblPurchaseOrders.Text = "Loading Records, Please Wait...";
            //
            // dgvPurchaseOrders
            //
            this.dgvPurchaseOrders.AllowUserToAddRows = false;
            this.dgvPurchaseOrders.AllowUserToDeleteRows = false;
            this.dgvPurchaseOrders.AllowUserToOrderColumns = true;
            DataGridViewCellStyle dataGridViewCellStyle53 = new DataGridViewCellStyle();
            dataGridViewCellStyle53.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle53.BackColor = SystemColors.Control;
            dataGridViewCellStyle53.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle53.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle53.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle53.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle53.WrapMode = DataGridViewTriState.True;
            this.dgvPurchaseOrders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle53;
            this.dgvPurchaseOrders.ColumnHeadersHeight = 34;
            this.dgvPurchaseOrders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPurchaseOrders.Columns.AddRange(new DataGridViewColumn[] {
            this.PO_ID, this.dataGridViewTextBoxColumn12, this.dataGridViewTextBoxColumn14, this.dataGridViewTextBoxColumn15, this.dataGridViewTextBoxColumn16, this.dataGridViewTextBoxColumn17, this.dataGridViewTextBoxColumn18, this.dataGridViewTextBoxColumn19, this.dataGridViewTextBoxColumn23, this.dataGridViewTextBoxColumn24, this.dataGridViewTextBoxColumn25, this.dataGridViewTextBoxColumn27, this.dataGridViewTextBoxColumn28, this.dataGridViewTextBoxColumn30, this.dataGridViewTextBoxColumn31});
            DataGridViewCellStyle dataGridViewCellStyle54 = new DataGridViewCellStyle();
            dataGridViewCellStyle54.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle54.BackColor = SystemColors.Window;
            dataGridViewCellStyle54.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle54.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle54.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle54.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle54.WrapMode = DataGridViewTriState.False;
            this.dgvPurchaseOrders.DefaultCellStyle = dataGridViewCellStyle54;
            this.dgvPurchaseOrders.Dock = DockStyle.Fill;
            this.dgvPurchaseOrders.Location = new Point(3, 3);
            this.dgvPurchaseOrders.Name = "dgvPurchaseOrders";
            this.dgvPurchaseOrders.ReadOnly = true;
            DataGridViewCellStyle dataGridViewCellStyle55 = new DataGridViewCellStyle();
            dataGridViewCellStyle55.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle55.BackColor = SystemColors.Control;
            dataGridViewCellStyle55.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle55.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle55.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle55.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle55.WrapMode = DataGridViewTriState.True;
            this.dgvPurchaseOrders.RowHeadersDefaultCellStyle = dataGridViewCellStyle55;
            this.dgvPurchaseOrders.Size = new Size(1194, 540);
            this.dgvPurchaseOrders.TabIndex = 1;
            this.dgvPurchaseOrders.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvPurchaseOrders_CellDoubleClick);
            //
            // PO_ID
            //
            this.PO_ID.DataPropertyName = "PO_ID";
            DataGridViewCellStyle dataGridViewCellStyle56 = new DataGridViewCellStyle();
            dataGridViewCellStyle56.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle56.ForeColor = Color.Blue;
            this.PO_ID.DefaultCellStyle = dataGridViewCellStyle56;
            this.PO_ID.HeaderText = "PO ID";
            this.PO_ID.Name = "PO_ID";
            this.PO_ID.ReadOnly = true;
            this.PO_ID.Width = 50;
            //
            // dataGridViewTextBoxColumn12
            //
            this.dataGridViewTextBoxColumn12.DataPropertyName = "Purchase_Order_Date";
            DataGridViewCellStyle dataGridViewCellStyle57 = new DataGridViewCellStyle();
            dataGridViewCellStyle57.Format = "d";
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle57;
            this.dataGridViewTextBoxColumn12.HeaderText = "Date";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Width = 70;
            //
            // dataGridViewTextBoxColumn14
            //
            this.dataGridViewTextBoxColumn14.DataPropertyName = "Purchase_Order_No";
            this.dataGridViewTextBoxColumn14.HeaderText = "Reference";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            //
            // dataGridViewTextBoxColumn15
            //
            this.dataGridViewTextBoxColumn15.DataPropertyName = "Item_No";
            DataGridViewCellStyle dataGridViewCellStyle58 = new DataGridViewCellStyle();
            dataGridViewCellStyle58.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn15.DefaultCellStyle = dataGridViewCellStyle58;
            this.dataGridViewTextBoxColumn15.HeaderText = "I/N";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.Width = 40;
            //
            // dataGridViewTextBoxColumn16
            //
            this.dataGridViewTextBoxColumn16.DataPropertyName = "Product_ID";
            this.dataGridViewTextBoxColumn16.HeaderText = "Product Code";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            //
            // dataGridViewTextBoxColumn17
            //
            this.dataGridViewTextBoxColumn17.DataPropertyName = "Issue_Level";
            this.dataGridViewTextBoxColumn17.HeaderText = "I/L";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.Width = 40;
            //
            // dataGridViewTextBoxColumn18
            //
            this.dataGridViewTextBoxColumn18.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn18.DataPropertyName = "Non_Stock_Part_Description";
            this.dataGridViewTextBoxColumn18.HeaderText = "Description";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            //
            // dataGridViewTextBoxColumn19
            //
            this.dataGridViewTextBoxColumn19.DataPropertyName = "Order_Qty";
            DataGridViewCellStyle dataGridViewCellStyle59 = new DataGridViewCellStyle();
            dataGridViewCellStyle59.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle59.NullValue = "0";
            this.dataGridViewTextBoxColumn19.DefaultCellStyle = dataGridViewCellStyle59;
            this.dataGridViewTextBoxColumn19.HeaderText = "Qty";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn19.Width = 40;
            //
            // dataGridViewTextBoxColumn23
            //
            this.dataGridViewTextBoxColumn23.DataPropertyName = "Unit_Price";
            DataGridViewCellStyle dataGridViewCellStyle60 = new DataGridViewCellStyle();
            dataGridViewCellStyle60.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle60.Format = "N2";
            this.dataGridViewTextBoxColumn23.DefaultCellStyle = dataGridViewCellStyle60;
            this.dataGridViewTextBoxColumn23.HeaderText = "Unit (£)";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            this.dataGridViewTextBoxColumn23.Width = 60;
            //
            // dataGridViewTextBoxColumn24
            //
            this.dataGridViewTextBoxColumn24.DataPropertyName = "Order_UOM";
            this.dataGridViewTextBoxColumn24.HeaderText = "UOM";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.ReadOnly = true;
            this.dataGridViewTextBoxColumn24.Width = 50;
            //
            // dataGridViewTextBoxColumn25
            //
            this.dataGridViewTextBoxColumn25.DataPropertyName = "VAT_Code";
            DataGridViewCellStyle dataGridViewCellStyle61 = new DataGridViewCellStyle();
            dataGridViewCellStyle61.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn25.DefaultCellStyle = dataGridViewCellStyle61;
            this.dataGridViewTextBoxColumn25.HeaderText = "VC";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            this.dataGridViewTextBoxColumn25.Width = 40;
            //
            // dataGridViewTextBoxColumn27
            //
            this.dataGridViewTextBoxColumn27.DataPropertyName = "Net_Price";
            DataGridViewCellStyle dataGridViewCellStyle62 = new DataGridViewCellStyle();
            dataGridViewCellStyle62.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle62.Format = "N2";
            this.dataGridViewTextBoxColumn27.DefaultCellStyle = dataGridViewCellStyle62;
            this.dataGridViewTextBoxColumn27.HeaderText = "Net (£)";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.ReadOnly = true;
            this.dataGridViewTextBoxColumn27.Visible = false;
            this.dataGridViewTextBoxColumn27.Width = 60;
            //
            // dataGridViewTextBoxColumn28
            //
            this.dataGridViewTextBoxColumn28.DataPropertyName = "Gross_Value";
            DataGridViewCellStyle dataGridViewCellStyle63 = new DataGridViewCellStyle();
            dataGridViewCellStyle63.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle63.Format = "N2";
            this.dataGridViewTextBoxColumn28.DefaultCellStyle = dataGridViewCellStyle63;
            this.dataGridViewTextBoxColumn28.HeaderText = "Gross (£)";
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            this.dataGridViewTextBoxColumn28.ReadOnly = true;
            this.dataGridViewTextBoxColumn28.Visible = false;
            this.dataGridViewTextBoxColumn28.Width = 70;
            //
            // dataGridViewTextBoxColumn30
            //
            this.dataGridViewTextBoxColumn30.DataPropertyName = "Internal_Notes";
            this.dataGridViewTextBoxColumn30.HeaderText = "Notes";
            this.dataGridViewTextBoxColumn30.Name = "dataGridViewTextBoxColumn30";
            this.dataGridViewTextBoxColumn30.ReadOnly = true;
            this.dataGridViewTextBoxColumn30.Width = 200;
            //
            // dataGridViewTextBoxColumn31
            //
            this.dataGridViewTextBoxColumn31.DataPropertyName = "Non_Stock_Part_Number";
            this.dataGridViewTextBoxColumn31.HeaderText = "Ext. Ref";
            this.dataGridViewTextBoxColumn31.Name = "dataGridViewTextBoxColumn31";
            this.dataGridViewTextBoxColumn31.ReadOnly = true;

            this.tpAccountingSupplier.Controls.Add(this.groupBox14);
            this.tpAccountingSupplier.Controls.Add(this.groupBox10);
            this.tpAccountingSupplier.Controls.Add(this.groupBox9);
            this.tpAccountingSupplier.Controls.Add(this.gbBankDetails);
            this.tpAccountingSupplier.Controls.Add(this.groupBox6);
            this.tpAccountingSupplier.Controls.Add(this.groupBox3);
            this.tpAccountingSupplier.Controls.Add(this.groupBox5);
            this.tpAccountingSupplier.Location = new System.Drawing.Point(4, 22);
            this.tpAccountingSupplier.Name = "tpAccountingSupplier";
            this.tpAccountingSupplier.Padding = new Padding(3);
            this.tpAccountingSupplier.Size = new System.Drawing.Size(1200, 546);
            this.tpAccountingSupplier.TabIndex = 5;
            this.tpAccountingSupplier.Tag = "Supplier";
            this.tpAccountingSupplier.Text = "Accounting (Supplier)";
            this.tpAccountingSupplier.UseVisualStyleBackColor = true;
            //
            // groupBox14
            //
            this.groupBox14.Controls.Add(this.cmbPreferedMethodRemittances);
            this.groupBox14.Controls.Add(this.label87);
            this.groupBox14.ForeColor = Color.MediumBlue;
            this.groupBox14.Location = new Point(8, 301);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(423, 48);
            this.groupBox14.TabIndex = 10;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Preferred Communication Methods";
            //
            // cmbPreferedMethodRemittances
            //
            this.cmbPreferedMethodRemittances.ForeColor = Color.Black;
            this.cmbPreferedMethodRemittances.FormattingEnabled = true;
            this.cmbPreferedMethodRemittances.Items.AddRange(new object[] {
            "",
            "Print",
            "Email",
            "Other"});
            this.cmbPreferedMethodRemittances.Location = new Point(77, 18);
            this.cmbPreferedMethodRemittances.Name = "cmbPreferedMethodRemittances";
            this.cmbPreferedMethodRemittances.Size = new System.Drawing.Size(101, 21);
            this.cmbPreferedMethodRemittances.TabIndex = 14;
            //
            // label87
            //
            this.label87.AutoSize = true;
            this.label87.ForeColor = Color.Black;
            this.label87.Location = new Point(6, 20);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(66, 13);
            this.label87.TabIndex = 13;
            this.label87.Text = "Remittances";
            //
            // groupBox10
            //
            this.groupBox10.Controls.Add(this.txtAccountNo);
            this.groupBox10.Controls.Add(this.label20);
            this.groupBox10.Controls.Add(this.txtVATRegNo);
            this.groupBox10.Controls.Add(this.label68);
            this.groupBox10.ForeColor = Color.MediumBlue;
            this.groupBox10.Location = new Point(8, 248);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(423, 46);
            this.groupBox10.TabIndex = 9;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Other";
            //
            // txtAccountNo
            //
            this.txtAccountNo.BorderStyle = BorderStyle.FixedSingle;
            this.txtAccountNo.ForeColor = Color.Black;
            this.txtAccountNo.Location = new Point(264, 17);
            this.txtAccountNo.Name = "txtAccountNo";
            this.txtAccountNo.Size = new System.Drawing.Size(87, 20);
            this.txtAccountNo.TabIndex = 30;
            this.txtAccountNo.TextChanged += new System.EventHandler(this.txtAccountNo_TextChanged);
            //
            // label20
            //
            this.label20.AutoSize = true;
            this.label20.ForeColor = Color.Black;
        }
    }
}
