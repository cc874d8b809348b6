namespace NORNEREN.frmReporting
{
    partial class frmPayrollDetails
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
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.Personnel_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Clock_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Personnel_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Tax_Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Tax_Basis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.NI_Category = new DevExpress.XtraGrid.Columns.GridColumn();
            this.NI_No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Starter_Declaration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Director_NI_Method = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Student_Loan_Plan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Pension_Status = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Pension_Status_From = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Pension_Contribution_Method = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Pension_Employee_Percent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Pension_Employee_Amount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Pension_Employer_Percent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Pension_Additional_Amount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Holiday_Paid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Holiday_Enhancement = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Flexible_Hours = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Flexible_Hours_From = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Hourly_Cost_Rate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(6, 6);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControl1.Size = new System.Drawing.Size(1252, 640);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            this.gridView1.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.gridView1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Personnel_ID,
            this.Clock_No,
            this.Personnel_Name,
            this.Tax_Code,
            this.Tax_Basis,
            this.NI_Category,
            this.NI_No,
            this.Starter_Declaration,
            this.Director_NI_Method,
            this.Student_Loan_Plan,
            this.Pension_Status,
            this.Pension_Status_From,
            this.Pension_Contribution_Method,
            this.Pension_Employee_Percent,
            this.Pension_Employee_Amount,
            this.Pension_Employer_Percent,
            this.Pension_Additional_Amount,
            this.Holiday_Paid,
            this.Holiday_Enhancement,
            this.Flexible_Hours,
            this.Flexible_Hours_From,
            this.Hourly_Cost_Rate});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsFind.AlwaysVisible = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // Personnel_ID
            // 
            this.Personnel_ID.Caption = "Personnel ID";
            this.Personnel_ID.FieldName = "Personnel_ID";
            this.Personnel_ID.Name = "Personnel_ID";
            // 
            // Clock_No
            // 
            this.Clock_No.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Clock_No.AppearanceCell.Options.UseBackColor = true;
            this.Clock_No.Caption = "Clock No";
            this.Clock_No.FieldName = "Clock_No";
            this.Clock_No.Name = "Clock_No";
            this.Clock_No.Visible = true;
            this.Clock_No.VisibleIndex = 0;
            this.Clock_No.Width = 62;
            // 
            // Personnel_Name
            // 
            this.Personnel_Name.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Personnel_Name.AppearanceCell.Options.UseBackColor = true;
            this.Personnel_Name.Caption = "Name";
            this.Personnel_Name.FieldName = "Personnel_Name";
            this.Personnel_Name.Name = "Personnel_Name";
            this.Personnel_Name.Visible = true;
            this.Personnel_Name.VisibleIndex = 1;
            this.Personnel_Name.Width = 170;
            // 
            // Tax_Code
            // 
            this.Tax_Code.Caption = "Tax — Code";
            this.Tax_Code.FieldName = "Tax_Code";
            this.Tax_Code.Name = "Tax_Code";
            this.Tax_Code.Visible = true;
            this.Tax_Code.VisibleIndex = 2;
            this.Tax_Code.Width = 80;
            // 
            // Tax_Basis
            // 
            this.Tax_Basis.Caption = "Tax — Basis";
            this.Tax_Basis.FieldName = "Tax_Basis";
            this.Tax_Basis.Name = "Tax_Basis";
            this.Tax_Basis.Visible = true;
            this.Tax_Basis.VisibleIndex = 3;
            this.Tax_Basis.Width = 80;
            // 
            // NI_Category
            // 
            this.NI_Category.Caption = "NI — Category";
            this.NI_Category.FieldName = "NI_Category";
            this.NI_Category.Name = "NI_Category";
            this.NI_Category.Visible = true;
            this.NI_Category.VisibleIndex = 4;
            this.NI_Category.Width = 85;
            // 
            // NI_No
            // 
            this.NI_No.Caption = "NI — Number";
            this.NI_No.FieldName = "NI_No";
            this.NI_No.Name = "NI_No";
            this.NI_No.Visible = true;
            this.NI_No.VisibleIndex = 5;
            this.NI_No.Width = 100;
            // 
            // Starter_Declaration
            // 
            this.Starter_Declaration.Caption = "Tax — Starter Declaration";
            this.Starter_Declaration.FieldName = "Starter_Declaration";
            this.Starter_Declaration.Name = "Starter_Declaration";
            this.Starter_Declaration.Visible = true;
            this.Starter_Declaration.VisibleIndex = 6;
            this.Starter_Declaration.Width = 110;
            // 
            // Director_NI_Method
            // 
            this.Director_NI_Method.Caption = "NI — Director Method";
            this.Director_NI_Method.FieldName = "Director_NI_Method";
            this.Director_NI_Method.Name = "Director_NI_Method";
            this.Director_NI_Method.Visible = true;
            this.Director_NI_Method.VisibleIndex = 7;
            this.Director_NI_Method.Width = 105;
            // 
            // Student_Loan_Plan
            // 
            this.Student_Loan_Plan.Caption = "Tax — Student Loan";
            this.Student_Loan_Plan.FieldName = "Student_Loan_Plan";
            this.Student_Loan_Plan.Name = "Student_Loan_Plan";
            this.Student_Loan_Plan.Visible = true;
            this.Student_Loan_Plan.VisibleIndex = 8;
            this.Student_Loan_Plan.Width = 100;
            // 
            // Pension_Status
            // 
            this.Pension_Status.Caption = "Pension — Status";
            this.Pension_Status.FieldName = "Pension_Status";
            this.Pension_Status.Name = "Pension_Status";
            this.Pension_Status.Visible = true;
            this.Pension_Status.VisibleIndex = 9;
            this.Pension_Status.Width = 100;
            // 
            // Pension_Status_From
            // 
            this.Pension_Status_From.Caption = "Pension — Status From";
            this.Pension_Status_From.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.Pension_Status_From.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.Pension_Status_From.FieldName = "Pension_Status_From";
            this.Pension_Status_From.Name = "Pension_Status_From";
            this.Pension_Status_From.Visible = true;
            this.Pension_Status_From.VisibleIndex = 10;
            this.Pension_Status_From.Width = 100;
            // 
            // Pension_Contribution_Method
            // 
            this.Pension_Contribution_Method.Caption = "Pension — Contribution Method";
            this.Pension_Contribution_Method.FieldName = "Pension_Contribution_Method";
            this.Pension_Contribution_Method.Name = "Pension_Contribution_Method";
            this.Pension_Contribution_Method.Visible = true;
            this.Pension_Contribution_Method.VisibleIndex = 11;
            this.Pension_Contribution_Method.Width = 130;
            // 
            // Pension_Employee_Percent
            // 
            this.Pension_Employee_Percent.Caption = "Pension — Employee %";
            this.Pension_Employee_Percent.DisplayFormat.FormatString = "n2";
            this.Pension_Employee_Percent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Pension_Employee_Percent.FieldName = "Pension_Employee_Percent";
            this.Pension_Employee_Percent.Name = "Pension_Employee_Percent";
            this.Pension_Employee_Percent.Visible = true;
            this.Pension_Employee_Percent.VisibleIndex = 12;
            this.Pension_Employee_Percent.Width = 100;
            // 
            // Pension_Employee_Amount
            // 
            this.Pension_Employee_Amount.Caption = "Pension — Employee £";
            this.Pension_Employee_Amount.DisplayFormat.FormatString = "n2";
            this.Pension_Employee_Amount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Pension_Employee_Amount.FieldName = "Pension_Employee_Amount";
            this.Pension_Employee_Amount.Name = "Pension_Employee_Amount";
            this.Pension_Employee_Amount.Visible = true;
            this.Pension_Employee_Amount.VisibleIndex = 13;
            this.Pension_Employee_Amount.Width = 100;
            // 
            // Pension_Employer_Percent
            // 
            this.Pension_Employer_Percent.Caption = "Pension — Employer %";
            this.Pension_Employer_Percent.DisplayFormat.FormatString = "n2";
            this.Pension_Employer_Percent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Pension_Employer_Percent.FieldName = "Pension_Employer_Percent";
            this.Pension_Employer_Percent.Name = "Pension_Employer_Percent";
            this.Pension_Employer_Percent.Visible = true;
            this.Pension_Employer_Percent.VisibleIndex = 14;
            this.Pension_Employer_Percent.Width = 100;
            // 
            // Pension_Additional_Amount
            // 
            this.Pension_Additional_Amount.Caption = "Pension — Additional £";
            this.Pension_Additional_Amount.DisplayFormat.FormatString = "n2";
            this.Pension_Additional_Amount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Pension_Additional_Amount.FieldName = "Pension_Additional_Amount";
            this.Pension_Additional_Amount.Name = "Pension_Additional_Amount";
            this.Pension_Additional_Amount.Visible = true;
            this.Pension_Additional_Amount.VisibleIndex = 15;
            this.Pension_Additional_Amount.Width = 100;
            // 
            // Holiday_Paid
            // 
            this.Holiday_Paid.Caption = "Holiday — Paid";
            this.Holiday_Paid.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Holiday_Paid.FieldName = "Holiday_Paid";
            this.Holiday_Paid.Name = "Holiday_Paid";
            this.Holiday_Paid.Visible = true;
            this.Holiday_Paid.VisibleIndex = 16;
            this.Holiday_Paid.Width = 85;
            // 
            // Holiday_Enhancement
            // 
            this.Holiday_Enhancement.Caption = "Holiday — Enhancement";
            this.Holiday_Enhancement.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Holiday_Enhancement.FieldName = "Holiday_Enhancement";
            this.Holiday_Enhancement.Name = "Holiday_Enhancement";
            this.Holiday_Enhancement.Visible = true;
            this.Holiday_Enhancement.VisibleIndex = 17;
            this.Holiday_Enhancement.Width = 105;
            // 
            // Flexible_Hours
            // 
            this.Flexible_Hours.Caption = "Hours — Flexible";
            this.Flexible_Hours.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Flexible_Hours.FieldName = "Flexible_Hours";
            this.Flexible_Hours.Name = "Flexible_Hours";
            this.Flexible_Hours.Visible = true;
            this.Flexible_Hours.VisibleIndex = 18;
            this.Flexible_Hours.Width = 85;
            // 
            // Flexible_Hours_From
            // 
            this.Flexible_Hours_From.Caption = "Hours — Flexible From";
            this.Flexible_Hours_From.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.Flexible_Hours_From.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.Flexible_Hours_From.FieldName = "Flexible_Hours_From";
            this.Flexible_Hours_From.Name = "Flexible_Hours_From";
            this.Flexible_Hours_From.Visible = true;
            this.Flexible_Hours_From.VisibleIndex = 19;
            this.Flexible_Hours_From.Width = 100;
            // 
            // Hourly_Cost_Rate
            // 
            this.Hourly_Cost_Rate.Caption = "Rates — Hourly Cost";
            this.Hourly_Cost_Rate.DisplayFormat.FormatString = "n2";
            this.Hourly_Cost_Rate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Hourly_Cost_Rate.FieldName = "Hourly_Cost_Rate";
            this.Hourly_Cost_Rate.Name = "Hourly_Cost_Rate";
            this.Hourly_Cost_Rate.Visible = true;
            this.Hourly_Cost_Rate.VisibleIndex = 20;
            this.Hourly_Cost_Rate.Width = 100;
            // 
            // frmPayrollDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 652);
            this.Controls.Add(this.gridControl1);
            this.Name = "frmPayrollDetails";
            this.Text = "Payroll";
            this.Load += new System.EventHandler(this.frmPayrollDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn Personnel_ID;
        private DevExpress.XtraGrid.Columns.GridColumn Clock_No;
        private DevExpress.XtraGrid.Columns.GridColumn Personnel_Name;
        private DevExpress.XtraGrid.Columns.GridColumn Tax_Code;
        private DevExpress.XtraGrid.Columns.GridColumn Tax_Basis;
        private DevExpress.XtraGrid.Columns.GridColumn NI_Category;
        private DevExpress.XtraGrid.Columns.GridColumn NI_No;
        private DevExpress.XtraGrid.Columns.GridColumn Starter_Declaration;
        private DevExpress.XtraGrid.Columns.GridColumn Director_NI_Method;
        private DevExpress.XtraGrid.Columns.GridColumn Student_Loan_Plan;
        private DevExpress.XtraGrid.Columns.GridColumn Pension_Status;
        private DevExpress.XtraGrid.Columns.GridColumn Pension_Status_From;
        private DevExpress.XtraGrid.Columns.GridColumn Pension_Contribution_Method;
        private DevExpress.XtraGrid.Columns.GridColumn Pension_Employee_Percent;
        private DevExpress.XtraGrid.Columns.GridColumn Pension_Employee_Amount;
        private DevExpress.XtraGrid.Columns.GridColumn Pension_Employer_Percent;
        private DevExpress.XtraGrid.Columns.GridColumn Pension_Additional_Amount;
        private DevExpress.XtraGrid.Columns.GridColumn Holiday_Paid;
        private DevExpress.XtraGrid.Columns.GridColumn Holiday_Enhancement;
        private DevExpress.XtraGrid.Columns.GridColumn Flexible_Hours;
        private DevExpress.XtraGrid.Columns.GridColumn Flexible_Hours_From;
        private DevExpress.XtraGrid.Columns.GridColumn Hourly_Cost_Rate;
    }
}
