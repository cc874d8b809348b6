namespace NORNEREN.frmPurchasing
{
    partial class frmPurchasingPurchaseEnquiriesList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Selected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.Detail_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PE_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Date = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Item_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Product_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.Issue_Level = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.For_Product_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Quote_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Internal_Notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.easySQLSearchStringBuilder1 = new EasySQLSearchControl.EasySQLSearchStringBuilder();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStripGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.resetGridStylesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.contextMenuStripGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.gridControl1.Location = new System.Drawing.Point(0, 55);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit1});
            this.gridControl1.Size = new System.Drawing.Size(1541, 931);
            this.gridControl1.TabIndex = 23;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridView1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView1.ColumnPanelRowHeight = 50;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Selected,
            this.Detail_ID,
            this.PE_ID,
            this.Date,
            this.Item_No,
            this.Product_Code,
            this.Issue_Level,
            this.Description,
            this.For_Product_Code,
            this.Quote_ID,
            this.Internal_Notes});
            this.gridView1.FooterPanelHeight = 20;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // Selected
            // 
            this.Selected.Caption = "S";
            this.Selected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Selected.FieldName = "Selected";
            this.Selected.Name = "Selected";
            this.Selected.ToolTip = "Selected";
            this.Selected.Visible = true;
            this.Selected.VisibleIndex = 0;
            this.Selected.Width = 22;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // Detail_ID
            // 
            this.Detail_ID.Caption = "Detail_ID";
            this.Detail_ID.FieldName = "Detail_ID";
            this.Detail_ID.Name = "Detail_ID";
            this.Detail_ID.OptionsColumn.AllowEdit = false;
            this.Detail_ID.OptionsColumn.ReadOnly = true;
            // 
            // PE_ID
            // 
            this.PE_ID.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.PE_ID.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.PE_ID.AppearanceCell.Options.UseFont = true;
            this.PE_ID.AppearanceCell.Options.UseForeColor = true;
            this.PE_ID.Caption = "PE ID";
            this.PE_ID.FieldName = "PE_ID";
            this.PE_ID.Name = "PE_ID";
            this.PE_ID.OptionsColumn.AllowEdit = false;
            this.PE_ID.OptionsColumn.ReadOnly = true;
            this.PE_ID.Visible = true;
            this.PE_ID.VisibleIndex = 1;
            this.PE_ID.Width = 59;
            // 
            // Date
            // 
            this.Date.Caption = "Date";
            this.Date.FieldName = "PE_Date";
            this.Date.Name = "Date";
            this.Date.OptionsColumn.AllowEdit = false;
            this.Date.OptionsColumn.ReadOnly = true;
            this.Date.Visible = true;
            this.Date.VisibleIndex = 2;
            // 
            // Item_No
            // 
            this.Item_No.Caption = "I/N";
            this.Item_No.FieldName = "Item_No";
            this.Item_No.Name = "Item_No";
            this.Item_No.OptionsColumn.AllowEdit = false;
            this.Item_No.OptionsColumn.ReadOnly = true;
            this.Item_No.Visible = true;
            this.Item_No.VisibleIndex = 3;
            this.Item_No.Width = 33;
            // 
            // Product_Code
            // 
            this.Product_Code.Caption = "Product Code";
            this.Product_Code.ColumnEdit = this.repositoryItemTextEdit1;
            this.Product_Code.FieldName = "Product_Code";
            this.Product_Code.Name = "Product_Code";
            this.Product_Code.OptionsColumn.AllowEdit = false;
            this.Product_Code.OptionsColumn.ReadOnly = true;
            this.Product_Code.Visible = true;
            this.Product_Code.VisibleIndex = 4;
            this.Product_Code.Width = 154;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // Issue_Level
            // 
            this.Issue_Level.Caption = "I/L";
            this.Issue_Level.FieldName = "Issue_Level";
            this.Issue_Level.Name = "Issue_Level";
            this.Issue_Level.OptionsColumn.AllowEdit = false;
            this.Issue_Level.OptionsColumn.ReadOnly = true;
            this.Issue_Level.ToolTip = "Issue Level";
            this.Issue_Level.Visible = true;
            this.Issue_Level.VisibleIndex = 5;
            this.Issue_Level.Width = 51;
            // 
            // Description
            // 
            this.Description.Caption = "Description";
            this.Description.ColumnEdit = this.repositoryItemTextEdit1;
            this.Description.FieldName = "Description";
            this.Description.Name = "Description";
            this.Description.OptionsColumn.AllowEdit = false;
            this.Description.OptionsColumn.ReadOnly = true;
            this.Description.Visible = true;
            this.Description.VisibleIndex = 6;
            this.Description.Width = 513;
            // 
            // For_Product_Code
            // 
            this.For_Product_Code.Caption = "For Product Code";
            this.For_Product_Code.FieldName = "For_Product_Code";
            this.For_Product_Code.Name = "For_Product_Code";
            this.For_Product_Code.Visible = true;
            this.For_Product_Code.VisibleIndex = 7;
            this.For_Product_Code.Width = 600;
            // 
            // Quote_ID
            // 
            this.Quote_ID.Caption = "Quote ID";
            this.Quote_ID.FieldName = "Quote_ID_String";
            this.Quote_ID.Name = "Quote_ID";
            this.Quote_ID.Visible = true;
            this.Quote_ID.VisibleIndex = 8;
            this.Quote_ID.Width = 83;
            // 
            // Internal_Notes
            // 
            this.Internal_Notes.Caption = "Internal Notes";
            this.Internal_Notes.FieldName = "Internal_Notes";
            this.Internal_Notes.Name = "Internal_Notes";
            this.Internal_Notes.OptionsColumn.AllowEdit = false;
            this.Internal_Notes.OptionsColumn.ReadOnly = true;
            this.Internal_Notes.Visible = true;
            this.Internal_Notes.VisibleIndex = 9;
            this.Internal_Notes.Width = 481;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ReadOnly = true;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Image = global::NORNEREN.Properties.Resources.refresh_icon2;
            this.btnRefresh.Location = new System.Drawing.Point(0, 23);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(1541, 32);
            this.btnRefresh.TabIndex = 22;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // easySQLSearchStringBuilder1
            // 
            this.easySQLSearchStringBuilder1.Dock = System.Windows.Forms.DockStyle.Top;
            this.easySQLSearchStringBuilder1.Location = new System.Drawing.Point(0, 0);
            this.easySQLSearchStringBuilder1.Margin = new System.Windows.Forms.Padding(10);
            this.easySQLSearchStringBuilder1.Name = "easySQLSearchStringBuilder1";
            this.easySQLSearchStringBuilder1.Size = new System.Drawing.Size(1541, 23);
            this.easySQLSearchStringBuilder1.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(624, 475);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(265, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "Loading Records, Please Wait...";
            this.label1.Visible = false;
            // 
            // contextMenuStripGrid
            // 
            this.contextMenuStripGrid.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStripGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetGridStylesToolStripMenuItem});
            this.contextMenuStripGrid.Name = "contextMenuStripGrid";
            this.contextMenuStripGrid.Size = new System.Drawing.Size(165, 76);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(161, 6);
            // 
            // resetGridStylesToolStripMenuItem
            // 
            this.resetGridStylesToolStripMenuItem.Name = "resetGridStylesToolStripMenuItem";
            this.resetGridStylesToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.resetGridStylesToolStripMenuItem.Text = "Reopen with Simplified Layout";
            this.resetGridStylesToolStripMenuItem.Click += new System.EventHandler(this.resetGridStylesToolStripMenuItem_Click);
            // 
            // frmPurchasingPurchaseEnquiriesList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1541, 986);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.easySQLSearchStringBuilder1);
            this.Name = "frmPurchasingPurchaseEnquiriesList";
            this.Text = "Quoting - Purchase Enquiries List";
            this.Load += new System.EventHandler(this.frmPurchasingPurchaseEnquiriesList_Load);
            this.Shown += new System.EventHandler(this.frmPurchasingPurchaseEnquiriesList_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.contextMenuStripGrid.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn Selected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn Detail_ID;
        private DevExpress.XtraGrid.Columns.GridColumn PE_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Date;
        private DevExpress.XtraGrid.Columns.GridColumn Item_No;
        private DevExpress.XtraGrid.Columns.GridColumn Product_Code;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn Issue_Level;
        private DevExpress.XtraGrid.Columns.GridColumn Description;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn Internal_Notes;
        private System.Windows.Forms.Button btnRefresh;
        private EasySQLSearchControl.EasySQLSearchStringBuilder easySQLSearchStringBuilder1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGrid;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem resetGridStylesToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn For_Product_Code;
        private DevExpress.XtraGrid.Columns.GridColumn Quote_ID;
    }
}
