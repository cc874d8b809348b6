namespace NORNEREN.frmReporting
{
    partial class frmRecoveryPerCustomer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Company = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PRO_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Quoted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.SO_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Item_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PO_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Parent_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Product_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Issue_Level = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FI = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Unit_Price = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Sales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Est_Labour_Hrs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Act_Labour_Hrs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Total_Labour_Cost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.XS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SCP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SCM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Rec_Percent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Date_Completed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Files = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Date_Last_Invoiced = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtRecovery = new System.Windows.Forms.TextBox();
            this.txtRecSales = new System.Windows.Forms.TextBox();
            this.txtTotalSCM = new System.Windows.Forms.TextBox();
            this.txtTotalSCP = new System.Windows.Forms.TextBox();
            this.txtTotalBOM = new System.Windows.Forms.TextBox();
            this.txtTotalXS = new System.Windows.Forms.TextBox();
            this.txtTotalLabour = new System.Windows.Forms.TextBox();
            this.txtActLabourTotal = new System.Windows.Forms.TextBox();
            this.txtEstLabourTotal = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.panel2.SuspendLayout();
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
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit1});
            this.gridControl1.Size = new System.Drawing.Size(1342, 584);
            this.gridControl1.TabIndex = 20;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.gridControl1_Paint);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            this.gridView1.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            this.gridView1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            this.gridView1.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.gridView1.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridView1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView1.Appearance.ViewCaption.Options.UseTextOptions = true;
            this.gridView1.Appearance.ViewCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridView1.ColumnPanelRowHeight = 50;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Company,
            this.PRO_ID,
            this.Quoted,
            this.SO_ID,
            this.Item_No,
            this.PO_No,
            this.Parent_ID,
            this.Qty,
            this.Product_Code,
            this.Issue_Level,
            this.Description,
            this.FI,
            this.Unit_Price,
            this.Sales,
            this.Est_Labour_Hrs,
            this.Act_Labour_Hrs,
            this.Total_Labour_Cost,
            this.XS,
            this.BOM,
            this.SCP,
            this.SCM,
            this.Rec_Percent,
            this.UC,
            this.Date_Completed,
            this.Files,
            this.Date_Last_Invoiced});
            this.gridView1.FooterPanelHeight = 20;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // Company
            // 
            this.Company.Caption = "Company";
            this.Company.FieldName = "Company_Name";
            this.Company.Name = "Company";
            this.Company.Visible = true;
            this.Company.VisibleIndex = 0;
            this.Company.Width = 307;
            // 
            // PRO_ID
            // 
            this.PRO_ID.AppearanceCell.ForeColor = System.Drawing.Color.Black;
            this.PRO_ID.AppearanceCell.Options.UseForeColor = true;
            this.PRO_ID.Caption = "PRO ID(S)";
            this.PRO_ID.FieldName = "PRO_IDS";
            this.PRO_ID.Name = "PRO_ID";
            this.PRO_ID.Visible = true;
            this.PRO_ID.VisibleIndex = 1;
            this.PRO_ID.Width = 431;
            // 
            // Quoted
            // 
            this.Quoted.Caption = "Q";
            this.Quoted.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Quoted.Name = "Quoted";
            this.Quoted.ToolTip = "Quoted";
            this.Quoted.Width = 20;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // SO_ID
            // 
            this.SO_ID.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.SO_ID.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.SO_ID.AppearanceCell.Options.UseFont = true;
            this.SO_ID.AppearanceCell.Options.UseForeColor = true;
            this.SO_ID.Caption = "SO ID";
            this.SO_ID.FieldName = "SO_ID";
            this.SO_ID.Name = "SO_ID";
            // 
            // Item_No
            // 
            this.Item_No.Caption = "I/N";
            this.Item_No.FieldName = "Item_No";
            this.Item_No.Name = "Item_No";
            this.Item_No.Width = 28;
            // 
            // PO_No
            // 
            this.PO_No.Caption = "PO No";
            this.PO_No.FieldName = "PO_No";
            this.PO_No.Name = "PO_No";
            this.PO_No.Width = 135;
            // 
            // Parent_ID
            // 
            this.Parent_ID.Caption = "Parent PRO ID";
            this.Parent_ID.FieldName = "sub_PRO_ID";
            this.Parent_ID.Name = "Parent_ID";
            this.Parent_ID.Width = 65;
            // 
            // Qty
            // 
            this.Qty.Caption = "Qty";
            this.Qty.FieldName = "Man_Qty";
            this.Qty.Name = "Qty";
            this.Qty.Visible = true;
            this.Qty.VisibleIndex = 2;
            this.Qty.Width = 63;
            // 
            // Product_Code
            // 
            this.Product_Code.Caption = "Product Code";
            this.Product_Code.FieldName = "Product_Code";
            this.Product_Code.Name = "Product_Code";
            this.Product_Code.Width = 131;
            // 
            // Issue_Level
            // 
            this.Issue_Level.Caption = "I/L";
            this.Issue_Level.FieldName = "Issue_Level";
            this.Issue_Level.Name = "Issue_Level";
            this.Issue_Level.Width = 32;
            // 
            // Description
            // 
            this.Description.Caption = "Description";
            this.Description.FieldName = "Non_Productive_Description";
            this.Description.Name = "Description";
            this.Description.Width = 281;
            // 
            // FI
            // 
            this.FI.Caption = "FI";
            this.FI.ColumnEdit = this.repositoryItemCheckEdit1;
            this.FI.Name = "FI";
            this.FI.Width = 27;
            // 
            // Unit_Price
            // 
            this.Unit_Price.Caption = "Unit (£)";
            this.Unit_Price.DisplayFormat.FormatString = "N2";
            this.Unit_Price.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Unit_Price.FieldName = "Unit_Price";
            this.Unit_Price.Name = "Unit_Price";
            this.Unit_Price.Width = 63;
            // 
            // Sales
            // 
            this.Sales.Caption = "Rec. Sales (£)";
            this.Sales.DisplayFormat.FormatString = "N2";
            this.Sales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Sales.FieldName = "Sales";
            this.Sales.Name = "Sales";
            this.Sales.Visible = true;
            this.Sales.VisibleIndex = 3;
            this.Sales.Width = 63;
            // 
            // Est_Labour_Hrs
            // 
            this.Est_Labour_Hrs.Caption = "Est. Labour (Hrs)";
            this.Est_Labour_Hrs.DisplayFormat.FormatString = "N2";
            this.Est_Labour_Hrs.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Est_Labour_Hrs.FieldName = "Est_Hrs";
            this.Est_Labour_Hrs.Name = "Est_Labour_Hrs";
            this.Est_Labour_Hrs.Visible = true;
            this.Est_Labour_Hrs.VisibleIndex = 4;
            this.Est_Labour_Hrs.Width = 57;
            // 
            // Act_Labour_Hrs
            // 
            this.Act_Labour_Hrs.Caption = "Act. Labour (Hrs)";
            this.Act_Labour_Hrs.DisplayFormat.FormatString = "N2";
            this.Act_Labour_Hrs.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Act_Labour_Hrs.FieldName = "Act_Hrs";
            this.Act_Labour_Hrs.Name = "Act_Labour_Hrs";
            this.Act_Labour_Hrs.Visible = true;
            this.Act_Labour_Hrs.VisibleIndex = 5;
            this.Act_Labour_Hrs.Width = 53;
            // 
            // Total_Labour_Cost
            // 
            this.Total_Labour_Cost.Caption = "Total Labour (£)";
            this.Total_Labour_Cost.DisplayFormat.FormatString = "N2";
            this.Total_Labour_Cost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Total_Labour_Cost.FieldName = "Act_Cost";
            this.Total_Labour_Cost.Name = "Total_Labour_Cost";
            this.Total_Labour_Cost.Visible = true;
            this.Total_Labour_Cost.VisibleIndex = 6;
            this.Total_Labour_Cost.Width = 56;
            // 
            // XS
            // 
            this.XS.Caption = "XS (£) + M/U";
            this.XS.DisplayFormat.FormatString = "N2";
            this.XS.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.XS.FieldName = "XS";
            this.XS.Name = "XS";
            this.XS.Visible = true;
            this.XS.VisibleIndex = 7;
            this.XS.Width = 51;
            // 
            // BOM
            // 
            this.BOM.Caption = "BOM (£) + M/U";
            this.BOM.DisplayFormat.FormatString = "N2";
            this.BOM.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.BOM.FieldName = "BOM";
            this.BOM.Name = "BOM";
            this.BOM.Visible = true;
            this.BOM.VisibleIndex = 8;
            this.BOM.Width = 58;
            // 
            // SCP
            // 
            this.SCP.Caption = "SCP (£) + M/U";
            this.SCP.DisplayFormat.FormatString = "N2";
            this.SCP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCP.FieldName = "SCP";
            this.SCP.Name = "SCP";
            this.SCP.Visible = true;
            this.SCP.VisibleIndex = 9;
            this.SCP.Width = 59;
            // 
            // SCM
            // 
            this.SCM.Caption = "SCM (£) + M/U";
            this.SCM.DisplayFormat.FormatString = "N2";
            this.SCM.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SCM.FieldName = "SCM";
            this.SCM.Name = "SCM";
            this.SCM.Visible = true;
            this.SCM.VisibleIndex = 10;
            this.SCM.Width = 57;
            // 
            // Rec_Percent
            // 
            this.Rec_Percent.AppearanceCell.ForeColor = System.Drawing.Color.Black;
            this.Rec_Percent.AppearanceCell.Options.UseForeColor = true;
            this.Rec_Percent.Caption = "Rec. (%)";
            this.Rec_Percent.DisplayFormat.FormatString = "N0";
            this.Rec_Percent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Rec_Percent.FieldName = "Rec_Percent";
            this.Rec_Percent.Name = "Rec_Percent";
            this.Rec_Percent.Visible = true;
            this.Rec_Percent.VisibleIndex = 11;
            this.Rec_Percent.Width = 50;
            // 
            // UC
            // 
            this.UC.Caption = "UC";
            this.UC.ColumnEdit = this.repositoryItemCheckEdit1;
            this.UC.FieldName = "Not_Costed";
            this.UC.Name = "UC";
            this.UC.ToolTip = "Un-Costed";
            this.UC.Width = 28;
            // 
            // Date_Completed
            // 
            this.Date_Completed.Caption = "Date Completed";
            this.Date_Completed.DisplayFormat.FormatString = "d";
            this.Date_Completed.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.Date_Completed.FieldName = "Completed_On";
            this.Date_Completed.Name = "Date_Completed";
            // 
            // Files
            // 
            this.Files.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.Files.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.Files.AppearanceCell.Options.UseFont = true;
            this.Files.AppearanceCell.Options.UseForeColor = true;
            this.Files.Caption = "Files";
            this.Files.FieldName = "Files";
            this.Files.Name = "Files";
            // 
            // Date_Last_Invoiced
            // 
            this.Date_Last_Invoiced.Caption = "Date Last Invoiced";
            this.Date_Last_Invoiced.FieldName = "Date_Last_Invoiced";
            this.Date_Last_Invoiced.Name = "Date_Last_Invoiced";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtRecovery);
            this.panel2.Controls.Add(this.txtRecSales);
            this.panel2.Controls.Add(this.txtTotalSCM);
            this.panel2.Controls.Add(this.txtTotalSCP);
            this.panel2.Controls.Add(this.txtTotalBOM);
            this.panel2.Controls.Add(this.txtTotalXS);
            this.panel2.Controls.Add(this.txtTotalLabour);
            this.panel2.Controls.Add(this.txtActLabourTotal);
            this.panel2.Controls.Add(this.txtEstLabourTotal);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 584);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1342, 38);
            this.panel2.TabIndex = 21;
            // 
            // txtRecovery
            // 
            this.txtRecovery.Location = new System.Drawing.Point(955, 6);
            this.txtRecovery.Name = "txtRecovery";
            this.txtRecovery.ReadOnly = true;
            this.txtRecovery.Size = new System.Drawing.Size(73, 20);
            this.txtRecovery.TabIndex = 8;
            this.txtRecovery.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRecSales
            // 
            this.txtRecSales.Location = new System.Drawing.Point(876, 6);
            this.txtRecSales.Name = "txtRecSales";
            this.txtRecSales.ReadOnly = true;
            this.txtRecSales.Size = new System.Drawing.Size(73, 20);
            this.txtRecSales.TabIndex = 7;
            this.txtRecSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalSCM
            // 
            this.txtTotalSCM.Location = new System.Drawing.Point(789, 6);
            this.txtTotalSCM.Name = "txtTotalSCM";
            this.txtTotalSCM.ReadOnly = true;
            this.txtTotalSCM.Size = new System.Drawing.Size(73, 20);
            this.txtTotalSCM.TabIndex = 6;
            this.txtTotalSCM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalSCP
            // 
            this.txtTotalSCP.Location = new System.Drawing.Point(703, 6);
            this.txtTotalSCP.Name = "txtTotalSCP";
            this.txtTotalSCP.ReadOnly = true;
            this.txtTotalSCP.Size = new System.Drawing.Size(73, 20);
            this.txtTotalSCP.TabIndex = 5;
            this.txtTotalSCP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalBOM
            // 
            this.txtTotalBOM.Location = new System.Drawing.Point(617, 6);
            this.txtTotalBOM.Name = "txtTotalBOM";
            this.txtTotalBOM.ReadOnly = true;
            this.txtTotalBOM.Size = new System.Drawing.Size(73, 20);
            this.txtTotalBOM.TabIndex = 4;
            this.txtTotalBOM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalXS
            // 
            this.txtTotalXS.Location = new System.Drawing.Point(538, 6);
            this.txtTotalXS.Name = "txtTotalXS";
            this.txtTotalXS.ReadOnly = true;
            this.txtTotalXS.Size = new System.Drawing.Size(73, 20);
            this.txtTotalXS.TabIndex = 3;
            this.txtTotalXS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalLabour
            // 
            this.txtTotalLabour.Location = new System.Drawing.Point(459, 6);
            this.txtTotalLabour.Name = "txtTotalLabour";
            this.txtTotalLabour.ReadOnly = true;
            this.txtTotalLabour.Size = new System.Drawing.Size(73, 20);
            this.txtTotalLabour.TabIndex = 2;
            this.txtTotalLabour.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtActLabourTotal
            // 
            this.txtActLabourTotal.Location = new System.Drawing.Point(371, 6);
            this.txtActLabourTotal.Name = "txtActLabourTotal";
            this.txtActLabourTotal.ReadOnly = true;
            this.txtActLabourTotal.Size = new System.Drawing.Size(73, 20);
            this.txtActLabourTotal.TabIndex = 1;
            this.txtActLabourTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtEstLabourTotal
            // 
            this.txtEstLabourTotal.Location = new System.Drawing.Point(288, 6);
            this.txtEstLabourTotal.Name = "txtEstLabourTotal";
            this.txtEstLabourTotal.ReadOnly = true;
            this.txtEstLabourTotal.Size = new System.Drawing.Size(73, 20);
            this.txtEstLabourTotal.TabIndex = 0;
            this.txtEstLabourTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frmRecoveryPerCustomer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1342, 622);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel2);
            this.Name = "frmRecoveryPerCustomer";
            this.Text = "frmRecoveryPerCustomer";
            this.Load += new System.EventHandler(this.frmRecoveryPerCustomer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn Company;
        private DevExpress.XtraGrid.Columns.GridColumn PRO_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Quoted;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn SO_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Item_No;
        private DevExpress.XtraGrid.Columns.GridColumn PO_No;
        private DevExpress.XtraGrid.Columns.GridColumn Parent_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Qty;
        private DevExpress.XtraGrid.Columns.GridColumn Product_Code;
        private DevExpress.XtraGrid.Columns.GridColumn Issue_Level;
        private DevExpress.XtraGrid.Columns.GridColumn Description;
        private DevExpress.XtraGrid.Columns.GridColumn FI;
        private DevExpress.XtraGrid.Columns.GridColumn Unit_Price;
        private DevExpress.XtraGrid.Columns.GridColumn Sales;
        private DevExpress.XtraGrid.Columns.GridColumn Est_Labour_Hrs;
        private DevExpress.XtraGrid.Columns.GridColumn Act_Labour_Hrs;
        private DevExpress.XtraGrid.Columns.GridColumn Total_Labour_Cost;
        private DevExpress.XtraGrid.Columns.GridColumn XS;
        private DevExpress.XtraGrid.Columns.GridColumn BOM;
        private DevExpress.XtraGrid.Columns.GridColumn SCP;
        private DevExpress.XtraGrid.Columns.GridColumn SCM;
        private DevExpress.XtraGrid.Columns.GridColumn Rec_Percent;
        private DevExpress.XtraGrid.Columns.GridColumn UC;
        private DevExpress.XtraGrid.Columns.GridColumn Date_Completed;
        private DevExpress.XtraGrid.Columns.GridColumn Files;
        private DevExpress.XtraGrid.Columns.GridColumn Date_Last_Invoiced;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtRecovery;
        private System.Windows.Forms.TextBox txtRecSales;
        private System.Windows.Forms.TextBox txtTotalSCM;
        private System.Windows.Forms.TextBox txtTotalSCP;
        private System.Windows.Forms.TextBox txtTotalBOM;
        private System.Windows.Forms.TextBox txtTotalXS;
        private System.Windows.Forms.TextBox txtTotalLabour;
        private System.Windows.Forms.TextBox txtActLabourTotal;
        private System.Windows.Forms.TextBox txtEstLabourTotal;
    }
}
