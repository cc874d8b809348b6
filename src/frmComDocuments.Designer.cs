namespace NORNEREN
{
    partial class frmComDocuments
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvCategories = new System.Windows.Forms.DataGridView();
            this.Category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Category_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBLeft = new System.Windows.Forms.Panel();
            this.btnMergeCodes = new System.Windows.Forms.Button();
            this.pnlMiddle = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvTypes = new System.Windows.Forms.DataGridView();
            this.Template_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Template_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Identifier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Template_Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBMiddle = new System.Windows.Forms.Panel();
            this.btnDeleteTemplateTypes = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.btnNewTemplateDirectory = new System.Windows.Forms.Button();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgvDocuments = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.makeDocumentPrivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeFromPrivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBRight = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnDeleteDocumentTemplate = new System.Windows.Forms.Button();
            this.btnNewDocumentTemplate = new System.Windows.Forms.Button();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Document_Template_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Document_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Document_Reference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Document_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Creator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Recipient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Private = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlLeft.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).BeginInit();
            this.pnlBLeft.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTypes)).BeginInit();
            this.pnlBMiddle.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.pnlBRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.groupBox1);
            this.pnlLeft.Controls.Add(this.pnlBLeft);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(8);
            this.pnlLeft.Size = new System.Drawing.Size(200, 760);
            this.pnlLeft.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvCategories);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(184, 710);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Categories";
            // 
            // dgvCategories
            // 
            this.dgvCategories.AllowUserToDeleteRows = false;
            this.dgvCategories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCategories.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Category,
            this.Category_ID});
            this.dgvCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCategories.Location = new System.Drawing.Point(3, 16);
            this.dgvCategories.Name = "dgvCategories";
            this.dgvCategories.ReadOnly = true;
            this.dgvCategories.RowHeadersWidth = 5;
            this.dgvCategories.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCategories.Size = new System.Drawing.Size(178, 691);
            this.dgvCategories.TabIndex = 1;
            this.dgvCategories.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCategories_CellClick);
            this.dgvCategories.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCategories_CellDoubleClick);
            this.dgvCategories.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCategories_KeyDown);
            // 
            // Category
            // 
            this.Category.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Category.DataPropertyName = "Category";
            this.Category.HeaderText = "Category";
            this.Category.Name = "Category";
            this.Category.ReadOnly = true;
            // 
            // Category_ID
            // 
            this.Category_ID.DataPropertyName = "Category_ID";
            this.Category_ID.HeaderText = "Category_ID";
            this.Category_ID.Name = "Category_ID";
            this.Category_ID.ReadOnly = true;
            this.Category_ID.Visible = false;
            // 
            // pnlBLeft
            // 
            this.pnlBLeft.Controls.Add(this.btnMergeCodes);
            this.pnlBLeft.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBLeft.Location = new System.Drawing.Point(8, 718);
            this.pnlBLeft.Name = "pnlBLeft";
            this.pnlBLeft.Size = new System.Drawing.Size(184, 34);
            this.pnlBLeft.TabIndex = 3;
            // 
            // btnMergeCodes
            // 
            this.btnMergeCodes.Enabled = false;
            this.btnMergeCodes.Location = new System.Drawing.Point(4, 6);
            this.btnMergeCodes.Name = "btnMergeCodes";
            this.btnMergeCodes.Size = new System.Drawing.Size(103, 23);
            this.btnMergeCodes.TabIndex = 1;
            this.btnMergeCodes.Text = "# Merge Codes";
            this.btnMergeCodes.UseVisualStyleBackColor = true;
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Controls.Add(this.groupBox2);
            this.pnlMiddle.Controls.Add(this.pnlBMiddle);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(200, 0);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Padding = new System.Windows.Forms.Padding(8);
            this.pnlMiddle.Size = new System.Drawing.Size(918, 760);
            this.pnlMiddle.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvTypes);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(902, 710);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Selected Category Templates (F2 to Edit)";
            // 
            // dgvTypes
            // 
            this.dgvTypes.AllowUserToAddRows = false;
            this.dgvTypes.AllowUserToDeleteRows = false;
            this.dgvTypes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTypes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Template_ID,
            this.Template_Type,
            this.Identifier,
            this.Description,
            this.Template_Filename});
            this.dgvTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTypes.Location = new System.Drawing.Point(3, 16);
            this.dgvTypes.Name = "dgvTypes";
            this.dgvTypes.ReadOnly = true;
            this.dgvTypes.RowHeadersWidth = 5;
            this.dgvTypes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTypes.Size = new System.Drawing.Size(896, 691);
            this.dgvTypes.TabIndex = 0;
            this.dgvTypes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTypes_CellClick);
            this.dgvTypes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTypes_CellDoubleClick);
            this.dgvTypes.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTypes_CellEndEdit);
            this.dgvTypes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTypes_KeyDown);
            // 
            // Template_ID
            // 
            this.Template_ID.DataPropertyName = "Template_ID";
            this.Template_ID.HeaderText = "Template_ID";
            this.Template_ID.Name = "Template_ID";
            this.Template_ID.ReadOnly = true;
            this.Template_ID.Visible = false;
            // 
            // Template_Type
            // 
            this.Template_Type.DataPropertyName = "Template_Type";
            this.Template_Type.HeaderText = "Type";
            this.Template_Type.Name = "Template_Type";
            this.Template_Type.ReadOnly = true;
            this.Template_Type.Width = 60;
            // 
            // Identifier
            // 
            this.Identifier.DataPropertyName = "Identifier";
            this.Identifier.HeaderText = "Identifier";
            this.Identifier.Name = "Identifier";
            this.Identifier.ReadOnly = true;
            this.Identifier.Width = 60;
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            this.Description.Width = 300;
            // 
            // Template_Filename
            // 
            this.Template_Filename.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Template_Filename.DataPropertyName = "Filename";
            this.Template_Filename.HeaderText = "Filename";
            this.Template_Filename.Name = "Template_Filename";
            this.Template_Filename.ReadOnly = true;
            // 
            // pnlBMiddle
            // 
            this.pnlBMiddle.Controls.Add(this.btnDeleteTemplateTypes);
            this.pnlBMiddle.Controls.Add(this.button3);
            this.pnlBMiddle.Controls.Add(this.btnNewTemplateDirectory);
            this.pnlBMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBMiddle.Location = new System.Drawing.Point(8, 718);
            this.pnlBMiddle.Name = "pnlBMiddle";
            this.pnlBMiddle.Size = new System.Drawing.Size(902, 34);
            this.pnlBMiddle.TabIndex = 2;
            // 
            // btnDeleteTemplateTypes
            // 
            this.btnDeleteTemplateTypes.Location = new System.Drawing.Point(165, 6);
            this.btnDeleteTemplateTypes.Name = "btnDeleteTemplateTypes";
            this.btnDeleteTemplateTypes.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteTemplateTypes.TabIndex = 3;
            this.btnDeleteTemplateTypes.Text = "Delete";
            this.btnDeleteTemplateTypes.UseVisualStyleBackColor = true;
            this.btnDeleteTemplateTypes.Click += new System.EventHandler(this.btnDeleteTemplateTypes_Click);
            // 
            // button3
            // 
            this.button3.Enabled = false;
            this.button3.Location = new System.Drawing.Point(84, 6);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "Copy";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // btnNewTemplateDirectory
            // 
            this.btnNewTemplateDirectory.Location = new System.Drawing.Point(3, 6);
            this.btnNewTemplateDirectory.Name = "btnNewTemplateDirectory";
            this.btnNewTemplateDirectory.Size = new System.Drawing.Size(75, 23);
            this.btnNewTemplateDirectory.TabIndex = 0;
            this.btnNewTemplateDirectory.Text = "New";
            this.btnNewTemplateDirectory.UseVisualStyleBackColor = true;
            this.btnNewTemplateDirectory.Click += new System.EventHandler(this.btnNewTemplateDirectory_Click);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.groupBox3);
            this.pnlRight.Controls.Add(this.pnlBRight);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(1118, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Padding = new System.Windows.Forms.Padding(8);
            this.pnlRight.Size = new System.Drawing.Size(618, 760);
            this.pnlRight.TabIndex = 2;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgvDocuments);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(8, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(602, 710);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Rendered Documents (Double-Click to Open)";
            // 
            // dgvDocuments
            // 
            this.dgvDocuments.AllowUserToAddRows = false;
            this.dgvDocuments.AllowUserToDeleteRows = false;
            this.dgvDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Date,
            this.Document_Template_ID,
            this.Document_Description,
            this.Document_Reference,
            this.Filename,
            this.Document_ID,
            this.Creator,
            this.Recipient,
            this.Private});
            this.dgvDocuments.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDocuments.Location = new System.Drawing.Point(3, 16);
            this.dgvDocuments.Name = "dgvDocuments";
            this.dgvDocuments.RowHeadersWidth = 5;
            this.dgvDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocuments.Size = new System.Drawing.Size(596, 691);
            this.dgvDocuments.TabIndex = 1;
            this.dgvDocuments.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocuments_CellDoubleClick);
            this.dgvDocuments.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvDocuments_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.makeDocumentPrivateToolStripMenuItem,
            this.removeFromPrivateToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(265, 70);
            // 
            // makeDocumentPrivateToolStripMenuItem
            // 
            this.makeDocumentPrivateToolStripMenuItem.Name = "makeDocumentPrivateToolStripMenuItem";
            this.makeDocumentPrivateToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
            this.makeDocumentPrivateToolStripMenuItem.Text = "Make Document Private";
            this.makeDocumentPrivateToolStripMenuItem.Click += new System.EventHandler(this.makeDocumentPrivateToolStripMenuItem_Click);
            // 
            // removeFromPrivateToolStripMenuItem
            // 
            this.removeFromPrivateToolStripMenuItem.Name = "removeFromPrivateToolStripMenuItem";
            this.removeFromPrivateToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
            this.removeFromPrivateToolStripMenuItem.Text = "Remove From Private (Make Visible)";
            this.removeFromPrivateToolStripMenuItem.Click += new System.EventHandler(this.removeFromPrivateToolStripMenuItem_Click);
            // 
            // pnlBRight
            // 
            this.pnlBRight.Controls.Add(this.checkBox1);
            this.pnlBRight.Controls.Add(this.btnDeleteDocumentTemplate);
            this.pnlBRight.Controls.Add(this.btnNewDocumentTemplate);
            this.pnlBRight.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBRight.Location = new System.Drawing.Point(8, 718);
            this.pnlBRight.Name = "pnlBRight";
            this.pnlBRight.Size = new System.Drawing.Size(602, 34);
            this.pnlBRight.TabIndex = 3;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(170, 10);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(67, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Show All";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // btnDeleteDocumentTemplate
            // 
            this.btnDeleteDocumentTemplate.Location = new System.Drawing.Point(84, 6);
            this.btnDeleteDocumentTemplate.Name = "btnDeleteDocumentTemplate";
            this.btnDeleteDocumentTemplate.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteDocumentTemplate.TabIndex = 2;
            this.btnDeleteDocumentTemplate.Text = "Delete";
            this.btnDeleteDocumentTemplate.UseVisualStyleBackColor = true;
            this.btnDeleteDocumentTemplate.Click += new System.EventHandler(this.btnDeleteDocumentTemplate_Click);
            // 
            // btnNewDocumentTemplate
            // 
            this.btnNewDocumentTemplate.Location = new System.Drawing.Point(3, 6);
            this.btnNewDocumentTemplate.Name = "btnNewDocumentTemplate";
            this.btnNewDocumentTemplate.Size = new System.Drawing.Size(75, 23);
            this.btnNewDocumentTemplate.TabIndex = 1;
            this.btnNewDocumentTemplate.Text = "New";
            this.btnNewDocumentTemplate.UseVisualStyleBackColor = true;
            this.btnNewDocumentTemplate.Click += new System.EventHandler(this.btnNewDocumentTemplate_Click);
            // 
            // Date
            // 
            this.Date.DataPropertyName = "Date_Created";
            dataGridViewCellStyle1.Format = "d";
            this.Date.DefaultCellStyle = dataGridViewCellStyle1;
            this.Date.HeaderText = "Date";
            this.Date.Name = "Date";
            this.Date.Width = 65;
            // 
            // Document_Template_ID
            // 
            this.Document_Template_ID.DataPropertyName = "Template_ID";
            this.Document_Template_ID.HeaderText = "Document_Template_ID";
            this.Document_Template_ID.Name = "Document_Template_ID";
            this.Document_Template_ID.ReadOnly = true;
            this.Document_Template_ID.Visible = false;
            // 
            // Document_Description
            // 
            this.Document_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Document_Description.DataPropertyName = "Description";
            this.Document_Description.FillWeight = 60F;
            this.Document_Description.HeaderText = "Description";
            this.Document_Description.Name = "Document_Description";
            // 
            // Document_Reference
            // 
            this.Document_Reference.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Document_Reference.DataPropertyName = "Reference";
            this.Document_Reference.FillWeight = 40F;
            this.Document_Reference.HeaderText = "Reference";
            this.Document_Reference.Name = "Document_Reference";
            this.Document_Reference.ReadOnly = true;
            // 
            // Filename
            // 
            this.Filename.DataPropertyName = "Filename";
            this.Filename.HeaderText = "Filename";
            this.Filename.Name = "Filename";
            this.Filename.Visible = false;
            // 
            // Document_ID
            // 
            this.Document_ID.DataPropertyName = "Document_ID";
            this.Document_ID.HeaderText = "Document_ID";
            this.Document_ID.Name = "Document_ID";
            this.Document_ID.ReadOnly = true;
            this.Document_ID.Visible = false;
            // 
            // Creator
            // 
            this.Creator.DataPropertyName = "Creator";
            this.Creator.HeaderText = "Creator";
            this.Creator.Name = "Creator";
            this.Creator.ReadOnly = true;
            // 
            // Recipient
            // 
            this.Recipient.DataPropertyName = "Recipient";
            this.Recipient.HeaderText = "Recipient";
            this.Recipient.Name = "Recipient";
            this.Recipient.ReadOnly = true;
            // 
            // Private
            // 
            this.Private.DataPropertyName = "Private";
            this.Private.HeaderText = "P";
            this.Private.Name = "Private";
            this.Private.ReadOnly = true;
            this.Private.ToolTipText = "Private - Records marked as Private are only visible to the creator.";
            this.Private.Width = 30;
            // 
            // frmComDocuments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1736, 760);
            this.Controls.Add(this.pnlMiddle);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Name = "frmComDocuments";
            this.Text = "Mail - Common Documents (Edit on F2)";
            this.Load += new System.EventHandler(this.frmComDocuments_Load);
            this.pnlLeft.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).EndInit();
            this.pnlBLeft.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTypes)).EndInit();
            this.pnlBMiddle.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.pnlBRight.ResumeLayout(false);
            this.pnlBRight.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvCategories;
        private System.Windows.Forms.Panel pnlBLeft;
        private System.Windows.Forms.Panel pnlMiddle;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgvTypes;
        private System.Windows.Forms.Panel pnlBMiddle;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView dgvDocuments;
        private System.Windows.Forms.Panel pnlBRight;
        private System.Windows.Forms.Button btnDeleteTemplateTypes;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button btnNewTemplateDirectory;
        private System.Windows.Forms.Button btnDeleteDocumentTemplate;
        private System.Windows.Forms.Button btnNewDocumentTemplate;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btnMergeCodes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Category;
        private System.Windows.Forms.DataGridViewTextBoxColumn Category_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Template_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Template_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Identifier;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Template_Filename;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem makeDocumentPrivateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeFromPrivateToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Document_Template_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Document_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Document_Reference;
        private System.Windows.Forms.DataGridViewTextBoxColumn Filename;
        private System.Windows.Forms.DataGridViewTextBoxColumn Document_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Creator;
        private System.Windows.Forms.DataGridViewTextBoxColumn Recipient;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Private;
    }
}
