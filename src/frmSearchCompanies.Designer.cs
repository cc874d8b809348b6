using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

namespace NORNEREN
{
    partial class frmSearchCompanies
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem setVisableColumnsToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox cbShowOnlyActive;
        private GridControl gridControl1;
        private GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyID;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountsID;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colTown;
        private DevExpress.XtraGrid.Columns.GridColumn colCounty;
        private DevExpress.XtraGrid.Columns.GridColumn colPostcode;
        private DevExpress.XtraGrid.Columns.GridColumn colCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSupplier;
        private DevExpress.XtraGrid.Columns.GridColumn colIsCustomer;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDateActive;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colNotes;
        private DevExpress.XtraGrid.Columns.GridColumn colStandardDeliveryDays;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setVisableColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbShowOnlyActive = new System.Windows.Forms.CheckBox();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCompanyID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountsID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTown = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCounty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsSupplier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsCustomer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDateActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStandardDeliveryDays = new DevExpress.XtraGrid.Columns.GridColumn();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setVisableColumnsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(179, 26);
            // 
            // setVisableColumnsToolStripMenuItem
            // 
            this.setVisableColumnsToolStripMenuItem.Name = "setVisableColumnsToolStripMenuItem";
            this.setVisableColumnsToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.setVisableColumnsToolStripMenuItem.Text = "Set Visible Columns";
            this.setVisableColumnsToolStripMenuItem.Click += new System.EventHandler(this.setVisableColumnsToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Controls.Add(this.cbShowOnlyActive);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 560);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1132, 29);
            this.panel1.TabIndex = 3;
            // 
            // cbShowOnlyActive
            // 
            this.cbShowOnlyActive.AutoSize = true;
            this.cbShowOnlyActive.Checked = true;
            this.cbShowOnlyActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowOnlyActive.Location = new System.Drawing.Point(7, 7);
            this.cbShowOnlyActive.Name = "cbShowOnlyActive";
            this.cbShowOnlyActive.Size = new System.Drawing.Size(169, 17);
            this.cbShowOnlyActive.TabIndex = 0;
            this.cbShowOnlyActive.Text = "Only Show \'Active\' Companies";
            this.cbShowOnlyActive.UseVisualStyleBackColor = true;
            this.cbShowOnlyActive.CheckedChanged += new System.EventHandler(this.cbShowOnlyActive_CheckedChanged);
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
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
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControl1.Size = new System.Drawing.Size(1132, 560);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCompanyID,
            this.colCompanyName,
            this.colAccountsID,
            this.colAddress1,
            this.colAddress2,
            this.colAddress3,
            this.colTown,
            this.colCounty,
            this.colPostcode,
            this.colCountry,
            this.colIsSupplier,
            this.colIsCustomer,
            this.colAccountActive,
            this.colDateActive,
            this.colType,
            this.colNotes,
            this.colStandardDeliveryDays});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
            // 
            // colCompanyID
            // 
            this.colCompanyID.Caption = "Company ID";
            this.colCompanyID.FieldName = "Company_ID";
            this.colCompanyID.Name = "colCompanyID";
            // 
            // colCompanyName
            // 
            this.colCompanyName.Caption = "Company Name";
            this.colCompanyName.FieldName = "Company_Name";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.Visible = true;
            this.colCompanyName.VisibleIndex = 0;
            this.colCompanyName.Width = 220;
            // 
            // colAccountsID
            // 
            this.colAccountsID.Caption = "Acc. ID";
            this.colAccountsID.FieldName = "Accounts_ID";
            this.colAccountsID.Name = "colAccountsID";
            this.colAccountsID.Visible = true;
            this.colAccountsID.VisibleIndex = 1;
            this.colAccountsID.Width = 70;
            // 
            // colAddress1
            // 
            this.colAddress1.Caption = "Address Line 1";
            this.colAddress1.FieldName = "Address_1";
            this.colAddress1.Name = "colAddress1";
            this.colAddress1.Visible = true;
            this.colAddress1.VisibleIndex = 2;
            this.colAddress1.Width = 140;
            // 
            // colAddress2
            // 
            this.colAddress2.Caption = "Address Line 2";
            this.colAddress2.FieldName = "Address_2";
            this.colAddress2.Name = "colAddress2";
            this.colAddress2.Visible = true;
            this.colAddress2.VisibleIndex = 3;
            // 
            // colAddress3
            // 
            this.colAddress3.Caption = "Address Line 3";
            this.colAddress3.FieldName = "Address_3";
            this.colAddress3.Name = "colAddress3";
            this.colAddress3.Visible = true;
            this.colAddress3.VisibleIndex = 4;
            // 
            // colTown
            // 
            this.colTown.Caption = "Town / City";
            this.colTown.FieldName = "Town";
            this.colTown.Name = "colTown";
            this.colTown.Visible = true;
            this.colTown.VisibleIndex = 5;
            // 
            // colCounty
            // 
            this.colCounty.Caption = "County";
            this.colCounty.FieldName = "County";
            this.colCounty.Name = "colCounty";
            this.colCounty.Visible = true;
            this.colCounty.VisibleIndex = 6;
            // 
            // colPostcode
            // 
            this.colPostcode.Caption = "Postcode";
            this.colPostcode.FieldName = "Postcode";
            this.colPostcode.Name = "colPostcode";
            this.colPostcode.Visible = true;
            this.colPostcode.VisibleIndex = 7;
            // 
            // colCountry
            // 
            this.colCountry.Caption = "Country";
            this.colCountry.FieldName = "Country";
            this.colCountry.Name = "colCountry";
            this.colCountry.Visible = true;
            this.colCountry.VisibleIndex = 8;
            // 
            // colIsSupplier
            // 
            this.colIsSupplier.Caption = "Supp";
            this.colIsSupplier.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsSupplier.FieldName = "Is_Supplier";
            this.colIsSupplier.Name = "colIsSupplier";
            this.colIsSupplier.ToolTip = "Supplier";
            this.colIsSupplier.Visible = true;
            this.colIsSupplier.VisibleIndex = 9;
            this.colIsSupplier.Width = 40;
            // 
            // colIsCustomer
            // 
            this.colIsCustomer.Caption = "Cust";
            this.colIsCustomer.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsCustomer.FieldName = "Is_Customer";
            this.colIsCustomer.Name = "colIsCustomer";
            this.colIsCustomer.ToolTip = "Customer";
            this.colIsCustomer.Visible = true;
            this.colIsCustomer.VisibleIndex = 10;
            this.colIsCustomer.Width = 40;
            // 
            // colAccountActive
            // 
            this.colAccountActive.Caption = "Act";
            this.colAccountActive.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colAccountActive.FieldName = "Account_Active";
            this.colAccountActive.Name = "colAccountActive";
            this.colAccountActive.ToolTip = "Active";
            this.colAccountActive.Visible = true;
            this.colAccountActive.VisibleIndex = 11;
            this.colAccountActive.Width = 40;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // colDateActive
            // 
            this.colDateActive.Caption = "Date Active";
            this.colDateActive.DisplayFormat.FormatString = "d";
            this.colDateActive.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDateActive.FieldName = "Date_Account_Active";
            this.colDateActive.Name = "colDateActive";
            this.colDateActive.Visible = true;
            this.colDateActive.VisibleIndex = 12;
            // 
            // colType
            // 
            this.colType.Caption = "Type";
            this.colType.FieldName = "Supplier_Type";
            this.colType.Name = "colType";
            this.colType.Visible = true;
            this.colType.VisibleIndex = 13;
            // 
            // colNotes
            // 
            this.colNotes.Caption = "Notes";
            this.colNotes.FieldName = "Notes";
            this.colNotes.Name = "colNotes";
            this.colNotes.ToolTip = "Notes";
            this.colNotes.Visible = true;
            this.colNotes.VisibleIndex = 14;
            this.colNotes.Width = 184;
            // 
            // colStandardDeliveryDays
            // 
            this.colStandardDeliveryDays.Caption = "Standard Delivery Days";
            this.colStandardDeliveryDays.FieldName = "Standard_Delivery_Days";
            this.colStandardDeliveryDays.Name = "colStandardDeliveryDays";
            // 
            // frmSearchCompanies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1132, 589);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel1);
            this.Name = "frmSearchCompanies";
            this.Text = "Search Companies";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSearchCompanies_FormClosing);
            this.Shown += new System.EventHandler(this.frmSearchCompanies_Shown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
