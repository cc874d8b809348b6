using System;

namespace NORNEREN.RalvimexCustomForms
{
    partial class frmProducts
    {
        private void InitializeComponentPart4()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            // 
            // pSO_ID
            // 
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Blue;
            this.pSO_ID.DefaultCellStyle = dataGridViewCellStyle11;
            this.pSO_ID.HeaderText = "SO ID";
            this.pSO_ID.Name = "pSO_ID";
            this.pSO_ID.ReadOnly = true;
            // 
            // PROD_Date
            // 
            this.PROD_Date.DataPropertyName = "PRO_Date";
            this.PROD_Date.HeaderText = "Date";
            this.PROD_Date.Name = "PROD_Date";
            this.PROD_Date.ReadOnly = true;
            // 
            // pCustomer_Name
            // 
            this.pCustomer_Name.HeaderText = "Customer";
            this.pCustomer_Name.Name = "pCustomer_Name";
            this.pCustomer_Name.ReadOnly = true;
            this.pCustomer_Name.Width = 300;
            // 
            // pQty
            // 
            this.pQty.DataPropertyName = "Man_Qty";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pQty.DefaultCellStyle = dataGridViewCellStyle12;
            this.pQty.HeaderText = "Qty";
            this.pQty.Name = "pQty";
            this.pQty.ReadOnly = true;
            // 
            // pQty_Complete
            // 
            this.pQty_Complete.DataPropertyName = "Qty_Complete";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pQty_Complete.DefaultCellStyle = dataGridViewCellStyle13;
            this.pQty_Complete.HeaderText = "Qty Complete";
            this.pQty_Complete.Name = "pQty_Complete";
            this.pQty_Complete.ReadOnly = true;
            // 
            // pInternal_Notes
            // 
            this.pInternal_Notes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.pInternal_Notes.HeaderText = "Internal Notes";
            this.pInternal_Notes.Name = "pInternal_Notes";
            this.pInternal_Notes.ReadOnly = true;
            // 
            // tpAllocated
            // 
            this.tpAllocated.Controls.Add(this.dgvUsedIn);
            this.tpAllocated.Location = new System.Drawing.Point(4, 22);
            this.tpAllocated.Name = "tpAllocated";
            this.tpAllocated.Padding = new System.Windows.Forms.Padding(3);
            this.tpAllocated.Size = new System.Drawing.Size(1547, 716);
            this.tpAllocated.TabIndex = 11;
            this.tpAllocated.Text = "Used In";
            this.tpAllocated.UseVisualStyleBackColor = true;
            // 
            // dgvUsedIn
            // 
            this.dgvUsedIn.AllowUserToAddRows = false;
            this.dgvUsedIn.AllowUserToDeleteRows = false;
            this.dgvUsedIn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsedIn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn5,
            this.Work_Center_ID,
            this.dataGridViewTextBoxColumn15,
            this.Description,
            this.Stage_Description,
            this.dataGridViewTextBoxColumn18});
            this.dgvUsedIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUsedIn.Location = new System.Drawing.Point(3, 3);
            this.dgvUsedIn.Name = "dgvUsedIn";
            this.dgvUsedIn.ReadOnly = true;
            this.dgvUsedIn.Size = new System.Drawing.Size(1541, 710);
            this.dgvUsedIn.TabIndex = 1;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "PRO_ID";
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Blue;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn1.HeaderText = "PRO ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "SO_ID";
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Blue;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewTextBoxColumn2.HeaderText = "SO ID";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Customer";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            this.dataGridViewTextBoxColumn5.Width = 300;
            // 
            // Work_Center_ID
            // 
            this.Work_Center_ID.DataPropertyName = "Work_Center_ID";
            this.Work_Center_ID.HeaderText = "WC ID";
            this.Work_Center_ID.Name = "Work_Center_ID";
            this.Work_Center_ID.ReadOnly = true;
            this.Work_Center_ID.Width = 80;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.DataPropertyName = "Qty";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn15.DefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewTextBoxColumn15.HeaderText = "Qty";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "Description";
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // Stage_Description
            // 
            this.Stage_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Stage_Description.DataPropertyName = "Stage_Description";
            this.Stage_Description.HeaderText = "Stage Description";
            this.Stage_Description.Name = "Stage_Description";
            this.Stage_Description.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn18.HeaderText = "Internal Notes";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            this.dataGridViewTextBoxColumn18.Visible = false;
            // 
            // tpStandardCosts
            // 
            this.tpStandardCosts.Controls.Add(this.gridControl2);
            this.tpStandardCosts.Location = new System.Drawing.Point(4, 22);
            this.tpStandardCosts.Name = "tpStandardCosts";
            this.tpStandardCosts.Padding = new System.Windows.Forms.Padding(3);
            this.tpStandardCosts.Size = new System.Drawing.Size(1547, 716);
            this.tpStandardCosts.TabIndex = 12;
            this.tpStandardCosts.Text = "Standard Costs (For COS)";
            this.tpStandardCosts.UseVisualStyleBackColor = true;
            // 
            // gridControl2
            // 
            this.gridControl2.ContextMenuStrip = this.contextMenuStrip3;
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Enabled = false;
            this.gridControl2.Location = new System.Drawing.Point(3, 3);
            this.gridControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gridControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2,
            this.repositoryItemButtonEdit2,
            this.repositoryItemComboBox2,
            this.repositoryItemLookUpEdit2,
            this.repositoryItemTextEdit2});
            this.gridControl2.Size = new System.Drawing.Size(1541, 710);
            this.gridControl2.TabIndex = 21;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            this.gridControl2.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridControl2_ProcessGridKey);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copySelectedLinesTo1YearToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(237, 26);
            // 
            // copySelectedLinesTo1YearToolStripMenuItem
            // 
            this.copySelectedLinesTo1YearToolStripMenuItem.Name = "copySelectedLinesTo1YearToolStripMenuItem";
            this.copySelectedLinesTo1YearToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.copySelectedLinesTo1YearToolStripMenuItem.Text = "Copy Selected Lines To +1 Year";
            this.copySelectedLinesTo1YearToolStripMenuItem.Click += new System.EventHandler(this.copySelectedLinesTo1YearToolStripMenuItem_Click);
            // 
            // gridView2
            // 
            this.gridView2.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView2.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView2.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView2.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridView2.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridView2.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            this.gridView2.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            this.gridView2.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            this.gridView2.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView2.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridView2.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView2.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridView2.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView2.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView2.ColumnPanelRowHeight = 40;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Cost_ID,
            this.Anaylsis_Code,
            this.gridColumn3,
            this.gridColumn4,
            this.Use_Custom_Multiplier,
            this.gridColumn5,
            this.gridColumn6,
            this.Use_Custom_Multiplier_As_Qty,
            this.Single_Cost,
            this.UOM});
            this.gridView2.FooterPanelHeight = 20;
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView2.OptionsSelection.MultiSelect = true;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView2_InitNewRow);
            this.gridView2.HiddenEditor += new System.EventHandler(this.gridView2_HiddenEditor);
            this.gridView2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView2_KeyDown);
            this.gridView2.DoubleClick += new System.EventHandler(this.gridView2_DoubleClick);
            // 
            // Cost_ID
            // 
            this.Cost_ID.Caption = "Cost_ID";
            this.Cost_ID.FieldName = "Cost_ID";
            this.Cost_ID.Name = "Cost_ID";
            // 
            // Anaylsis_Code
            // 
            this.Anaylsis_Code.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Anaylsis_Code.AppearanceCell.Options.UseBackColor = true;
            this.Anaylsis_Code.Caption = "Anaylsis Code";
            this.Anaylsis_Code.FieldName = "Anaylsis_Code";
            this.Anaylsis_Code.Name = "Anaylsis_Code";
            this.Anaylsis_Code.OptionsColumn.AllowEdit = false;
            this.Anaylsis_Code.OptionsColumn.ReadOnly = true;
            this.Anaylsis_Code.Visible = true;
            this.Anaylsis_Code.VisibleIndex = 0;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Description";
            this.gridColumn3.FieldName = "Description";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            this.gridColumn3.Width = 538;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Cost";
            this.gridColumn4.DisplayFormat.FormatString = "N2";
            this.gridColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn4.FieldName = "Cost";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 2;
            // 
            // Use_Custom_Multiplier
            // 
            this.Use_Custom_Multiplier.Caption = "Use Custom Multiplier";
            this.Use_Custom_Multiplier.FieldName = "Use_Custom_Multiplier";
            this.Use_Custom_Multiplier.Name = "Use_Custom_Multiplier";
            this.Use_Custom_Multiplier.Visible = true;
            this.Use_Custom_Multiplier.VisibleIndex = 6;
            this.Use_Custom_Multiplier.Width = 72;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Start Date";
            this.gridColumn5.DisplayFormat.FormatString = "d";
            this.gridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn5.FieldName = "Start_Date";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            this.gridColumn5.Width = 92;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "End Date";
            this.gridColumn6.DisplayFormat.FormatString = "d";
            this.gridColumn6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn6.FieldName = "End_Date";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            this.gridColumn6.Width = 93;
            // 
            // Use_Custom_Multiplier_As_Qty
            // 
            this.Use_Custom_Multiplier_As_Qty.Caption = "Use Custom Multiplier As Qty";
            this.Use_Custom_Multiplier_As_Qty.FieldName = "Use_Custom_Multiplier_As_Qty";
            this.Use_Custom_Multiplier_As_Qty.Name = "Use_Custom_Multiplier_As_Qty";
            this.Use_Custom_Multiplier_As_Qty.Visible = true;
            this.Use_Custom_Multiplier_As_Qty.VisibleIndex = 7;
            this.Use_Custom_Multiplier_As_Qty.Width = 88;
            // 
            // Single_Cost
            // 
            this.Single_Cost.Caption = "Single Cost";
            this.Single_Cost.FieldName = "Single_Cost";
            this.Single_Cost.Name = "Single_Cost";
            this.Single_Cost.Visible = true;
            this.Single_Cost.VisibleIndex = 8;
            this.Single_Cost.Width = 65;
            // 
            // UOM
            // 
            this.UOM.Caption = "UOM";
            this.UOM.FieldName = "UOM";
            this.UOM.Name = "UOM";
            this.UOM.Visible = true;
            this.UOM.VisibleIndex = 3;
            this.UOM.Width = 68;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.repositoryItemCheckEdit2.ValueGrayed = false;
            // 
            // repositoryItemButtonEdit2
            // 
            this.repositoryItemButtonEdit2.AutoHeight = false;
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            this.repositoryItemButtonEdit2.ReadOnly = true;
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            this.repositoryItemLookUpEdit2.NullText = "";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // tpFinancialPlanDetails
            // 
            this.tpFinancialPlanDetails.Controls.Add(this.gcFinancialPlan);
            this.tpFinancialPlanDetails.Controls.Add(this.panel1);
            this.tpFinancialPlanDetails.Location = new System.Drawing.Point(4, 22);
            this.tpFinancialPlanDetails.Name = "tpFinancialPlanDetails";
            this.tpFinancialPlanDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpFinancialPlanDetails.Size = new System.Drawing.Size(1547, 716);
            this.tpFinancialPlanDetails.TabIndex = 13;
            this.tpFinancialPlanDetails.Text = "Financial Plan Details";
            this.tpFinancialPlanDetails.UseVisualStyleBackColor = true;
            // 
            // gcFinancialPlan
            // 
            this.gcFinancialPlan.ContextMenuStrip = this.contextMenuStrip3;
            this.gcFinancialPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcFinancialPlan.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gcFinancialPlan.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gcFinancialPlan.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gcFinancialPlan.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.gcFinancialPlan.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.gcFinancialPlan.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.gcFinancialPlan.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.gcFinancialPlan.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.gcFinancialPlan.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.gcFinancialPlan.EmbeddedNavigator.Enabled = false;
            this.gcFinancialPlan.Location = new System.Drawing.Point(3, 43);
            this.gcFinancialPlan.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gcFinancialPlan.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcFinancialPlan.MainView = this.gvFinacialPlan;
            this.gcFinancialPlan.Name = "gcFinancialPlan";
            this.gcFinancialPlan.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemButtonEdit3,
            this.repositoryItemComboBox3,
            this.repositoryItemLookUpEdit3,
            this.repositoryItemTextEdit3});
            this.gcFinancialPlan.Size = new System.Drawing.Size(1541, 670);
            this.gcFinancialPlan.TabIndex = 22;
            this.gcFinancialPlan.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFinacialPlan});
            // 
            // gvFinacialPlan
            // 
            this.gvFinacialPlan.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gvFinacialPlan.Appearance.FocusedRow.Options.UseFont = true;
            this.gvFinacialPlan.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gvFinacialPlan.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvFinacialPlan.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gvFinacialPlan.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gvFinacialPlan.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            this.gvFinacialPlan.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            this.gvFinacialPlan.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(239)))), ((int)(((byte)(250)))));
            this.gvFinacialPlan.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvFinacialPlan.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvFinacialPlan.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvFinacialPlan.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gvFinacialPlan.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gvFinacialPlan.Appearance.SelectedRow.Options.UseFont = true;
            this.gvFinacialPlan.ColumnPanelRowHeight = 40;
            this.gvFinacialPlan.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Period_ID,
            this.Period_No,
            this.Period_Start,
            this.Period_End,
            this.Period_Sales,
            this.Period_Unit_Sales_Value,
            this.Period_Unit_Cost,
            this.Period_Labour,
            this.Period_Total_Sales,
            this.Period_Total_Cost,
            this.Period_Total_Hours,
            this.Period_Total});
            this.gvFinacialPlan.FooterPanelHeight = 20;
            this.gvFinacialPlan.GridControl = this.gcFinancialPlan;
            this.gvFinacialPlan.Name = "gvFinacialPlan";
            this.gvFinacialPlan.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gvFinacialPlan.OptionsDetail.EnableMasterViewMode = false;
            this.gvFinacialPlan.OptionsDetail.ShowDetailTabs = false;
            this.gvFinacialPlan.OptionsSelection.MultiSelect = true;
            this.gvFinacialPlan.OptionsView.ColumnAutoWidth = false;
            this.gvFinacialPlan.OptionsView.ShowGroupPanel = false;
            this.gvFinacialPlan.HiddenEditor += new System.EventHandler(this.gvFinacialPlan_HiddenEditor);
            // 
            // Period_ID
            // 
            this.Period_ID.Caption = "Period_ID";
            this.Period_ID.FieldName = "Period.Period_ID";
            this.Period_ID.Name = "Period_ID";
            // 
            // Period_No
            // 
            this.Period_No.AppearanceCell.BackColor = System.Drawing.Color.Gainsboro;
            this.Period_No.AppearanceCell.Options.UseBackColor = true;
            this.Period_No.Caption = "Period";
            this.Period_No.FieldName = "Period.Period";
            this.Period_No.Name = "Period_No";
            this.Period_No.OptionsColumn.AllowEdit = false;
            this.Period_No.OptionsColumn.ReadOnly = true;
            this.Period_No.Visible = true;
            this.Period_No.VisibleIndex = 0;
            this.Period_No.Width = 39;
            // 
            // Period_Start
            // 
            this.Period_Start.AppearanceCell.BackColor = System.Drawing.Color.Gainsboro;
            this.Period_Start.AppearanceCell.Options.UseBackColor = true;
            this.Period_Start.Caption = "Start Date";
            this.Period_Start.DisplayFormat.FormatString = "d";
            this.Period_Start.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.Period_Start.FieldName = "Period.Period_Start";
            this.Period_Start.Name = "Period_Start";
            this.Period_Start.OptionsColumn.AllowEdit = false;
            this.Period_Start.OptionsColumn.ReadOnly = true;
            this.Period_Start.Visible = true;
            this.Period_Start.VisibleIndex = 1;
            this.Period_Start.Width = 90;
            // 
            // Period_End
            // 
            this.Period_End.AppearanceCell.BackColor = System.Drawing.Color.Gainsboro;
            this.Period_End.AppearanceCell.Options.UseBackColor = true;
            this.Period_End.Caption = "End Date";
            this.Period_End.DisplayFormat.FormatString = "d";
            this.Period_End.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.Period_End.FieldName = "Period.Period_End";
            this.Period_End.Name = "Period_End";
            this.Period_End.OptionsColumn.AllowEdit = false;
            this.Period_End.OptionsColumn.ReadOnly = true;
            this.Period_End.Visible = true;
            this.Period_End.VisibleIndex = 2;
            this.Period_End.Width = 84;
            // 
            // Period_Sales
            // 
            this.Period_Sales.Caption = "No. Of Sales";
            this.Period_Sales.FieldName = "No_Of_Sales";
            this.Period_Sales.Name = "Period_Sales";
            this.Period_Sales.ToolTip = "The predicted number of sales in this period.";
            this.Period_Sales.Visible = true;
            this.Period_Sales.VisibleIndex = 3;
            // 
            // Period_Unit_Sales_Value
            // 
            this.Period_Unit_Sales_Value.Caption = "Unit Sales Value (£)";
            this.Period_Unit_Sales_Value.DisplayFormat.FormatString = "N2";
            this.Period_Unit_Sales_Value.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Period_Unit_Sales_Value.FieldName = "Unit_Sales_Value";
            this.Period_Unit_Sales_Value.Name = "Period_Unit_Sales_Value";
            this.Period_Unit_Sales_Value.Visible = true;
            this.Period_Unit_Sales_Value.VisibleIndex = 4;
            // 
            // Period_Unit_Cost
            // 
            this.Period_Unit_Cost.Caption = "Unit Cost (£)";
            this.Period_Unit_Cost.DisplayFormat.FormatString = "N2";
            this.Period_Unit_Cost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Period_Unit_Cost.FieldName = "Unit_Cost";
            this.Period_Unit_Cost.Name = "Period_Unit_Cost";
            this.Period_Unit_Cost.ToolTip = "The unit cost to the business for this period.";
            this.Period_Unit_Cost.Visible = true;
            this.Period_Unit_Cost.VisibleIndex = 5;
            // 
            // Period_Labour
            // 
            this.Period_Labour.Caption = "Unit Labour (Hrs)";
            this.Period_Labour.DisplayFormat.FormatString = "N2";
            this.Period_Labour.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Period_Labour.FieldName = "Labour_Hours";
            this.Period_Labour.Name = "Period_Labour";
            this.Period_Labour.ToolTip = "The number of labour hours per unit in this period.";
            this.Period_Labour.Visible = true;
            this.Period_Labour.VisibleIndex = 9;
            this.Period_Labour.Width = 65;
            // 
            // Period_Total_Sales
            // 
            this.Period_Total_Sales.AppearanceCell.BackColor = System.Drawing.Color.Gainsboro;
            this.Period_Total_Sales.AppearanceCell.Options.UseBackColor = true;
            this.Period_Total_Sales.Caption = "Total Sales (£)";
            this.Period_Total_Sales.DisplayFormat.FormatString = "N2";
            this.Period_Total_Sales.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Period_Total_Sales.FieldName = "TotalSales";
            this.Period_Total_Sales.Name = "Period_Total_Sales";
            this.Period_Total_Sales.OptionsColumn.AllowEdit = false;
            this.Period_Total_Sales.OptionsColumn.ReadOnly = true;
            this.Period_Total_Sales.ToolTip = "The total sales value for period.";
            this.Period_Total_Sales.Visible = true;
            this.Period_Total_Sales.VisibleIndex = 6;
            this.Period_Total_Sales.Width = 79;
            // 
            // Period_Total_Cost
            // 
            this.Period_Total_Cost.AppearanceCell.BackColor = System.Drawing.Color.Gainsboro;
            this.Period_Total_Cost.AppearanceCell.Options.UseBackColor = true;
            this.Period_Total_Cost.Caption = "Total Cost (£)";
            this.Period_Total_Cost.DisplayFormat.FormatString = "N2";
            this.Period_Total_Cost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Period_Total_Cost.FieldName = "TotalCost";
            this.Period_Total_Cost.Name = "Period_Total_Cost";
            this.Period_Total_Cost.OptionsColumn.AllowEdit = false;
            this.Period_Total_Cost.OptionsColumn.ReadOnly = true;
            this.Period_Total_Cost.Visible = true;
            this.Period_Total_Cost.VisibleIndex = 7;
            // 
            // Period_Total_Hours
            // 
            this.Period_Total_Hours.AppearanceCell.BackColor = System.Drawing.Color.Gainsboro;
            this.Period_Total_Hours.AppearanceCell.Options.UseBackColor = true;
            this.Period_Total_Hours.Caption = "Total Labour (Hrs)";
            this.Period_Total_Hours.DisplayFormat.FormatString = "N2";
            this.Period_Total_Hours.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Period_Total_Hours.FieldName = "TotalHours";
            this.Period_Total_Hours.Name = "Period_Total_Hours";
            this.Period_Total_Hours.OptionsColumn.AllowEdit = false;
            this.Period_Total_Hours.OptionsColumn.ReadOnly = true;
            this.Period_Total_Hours.ToolTip = "The total number of hours for the period.";
            this.Period_Total_Hours.Visible = true;
            this.Period_Total_Hours.VisibleIndex = 10;
            this.Period_Total_Hours.Width = 79;
            // 
            // Period_Total
            // 
            this.Period_Total.AppearanceCell.BackColor = System.Drawing.Color.Gainsboro;
            this.Period_Total.AppearanceCell.Options.UseBackColor = true;
            this.Period_Total.Caption = "Period Total (£)";
            this.Period_Total.DisplayFormat.FormatString = "N2";
            this.Period_Total.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Period_Total.FieldName = "PeriodTotal";
            this.Period_Total.Name = "Period_Total";
            this.Period_Total.OptionsColumn.AllowEdit = false;
            this.Period_Total.OptionsColumn.ReadOnly = true;
            this.Period_Total.Visible = true;
            this.Period_Total.VisibleIndex = 8;
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.repositoryItemCheckEdit3.ValueGrayed = false;
            // 
            // repositoryItemButtonEdit3
            // 
            this.repositoryItemButtonEdit3.AutoHeight = false;
            this.repositoryItemButtonEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit3.Name = "repositoryItemButtonEdit3";
            this.repositoryItemButtonEdit3.ReadOnly = true;
            // 
            // repositoryItemComboBox3
            // 
            this.repositoryItemComboBox3.AutoHeight = false;
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            // 
            // repositoryItemLookUpEdit3
            // 
            this.repositoryItemLookUpEdit3.AutoHeight = false;
            this.repositoryItemLookUpEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit3.Name = "repositoryItemLookUpEdit3";
            this.repositoryItemLookUpEdit3.NullText = "";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label36);
            this.panel1.Controls.Add(this.cmbapAccoutingYear);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.ForeColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1541, 40);
            this.panel1.TabIndex = 19;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(14, 13);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(29, 13);
            this.label36.TabIndex = 1;
            this.label36.Text = "Year";
            // 
            // cmbapAccoutingYear
            // 
            this.cmbapAccoutingYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbapAccoutingYear.FormattingEnabled = true;
            this.cmbapAccoutingYear.Location = new System.Drawing.Point(49, 9);
            this.cmbapAccoutingYear.Name = "cmbapAccoutingYear";
            this.cmbapAccoutingYear.Size = new System.Drawing.Size(121, 21);
            this.cmbapAccoutingYear.TabIndex = 2;
            this.cmbapAccoutingYear.SelectionChangeCommitted += new System.EventHandler(this.cmbapAccoutingYear_SelectionChangeCommitted);
            // 
            // cbInternalManufacture
            // 
            this.cbInternalManufacture.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cbInternalManufacture.AutoSize = true;
            this.cbInternalManufacture.ForeColor = System.Drawing.Color.Black;
            this.cbInternalManufacture.Location = new System.Drawing.Point(1083, 8);
            this.cbInternalManufacture.Name = "cbInternalManufacture";
            this.cbInternalManufacture.Size = new System.Drawing.Size(119, 17);
            this.cbInternalManufacture.TabIndex = 18;
            this.cbInternalManufacture.Text = "Internal Build (MFR)";
            this.cbInternalManufacture.UseVisualStyleBackColor = true;
            this.cbInternalManufacture.CheckedChanged += new System.EventHandler(this.cbInternalManufacture_CheckedChanged);
            // 
            // cbComponent
            // 
            this.cbComponent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cbComponent.AutoSize = true;
            this.cbComponent.ForeColor = System.Drawing.Color.Black;
            this.cbComponent.Location = new System.Drawing.Point(997, 8);
            this.cbComponent.Name = "cbComponent";
            this.cbComponent.Size = new System.Drawing.Size(80, 17);
            this.cbComponent.TabIndex = 30;
            this.cbComponent.Text = "Component";
            this.cbComponent.UseVisualStyleBackColor = true;
            this.cbComponent.CheckedChanged += new System.EventHandler(this.setChangesMade);
            // 
            // cbObsolete
            // 
            this.cbObsolete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cbObsolete.AutoSize = true;
            this.cbObsolete.ForeColor = System.Drawing.Color.Black;
            this.cbObsolete.Location = new System.Drawing.Point(921, 8);
            this.cbObsolete.Name = "cbObsolete";
            this.cbObsolete.Size = new System.Drawing.Size(68, 17);
            this.cbObsolete.TabIndex = 19;
            this.cbObsolete.Text = "Obsolete";
            this.cbObsolete.UseVisualStyleBackColor = true;
            this.cbObsolete.CheckedChanged += new System.EventHandler(this.setChangesMade);
            // 
            // ttPictureBox
            // 
            this.ttPictureBox.AutoPopDelay = 5000;
            this.ttPictureBox.InitialDelay = 200;
            this.ttPictureBox.ReshowDelay = 100;
            // 
            // btnSearchTop
            // 
            this.btnSearchTop.ForeColor = System.Drawing.Color.Black;
            this.btnSearchTop.Image = global::NORNEREN.Properties.Resources.magnifier_left;
            this.btnSearchTop.Location = new System.Drawing.Point(429, 5);
            this.btnSearchTop.Name = "btnSearchTop";
            this.btnSearchTop.Size = new System.Drawing.Size(34, 22);
            this.btnSearchTop.TabIndex = 30;
            this.btnSearchTop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearchTop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ttPictureBox.SetToolTip(this.btnSearchTop, "Search");
            this.btnSearchTop.UseVisualStyleBackColor = true;
            this.btnSearchTop.Click += new System.EventHandler(this.btnSearchTop_Click);
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel17.Controls.Add(this.cbFinacialPlanProduct);
			this.panel17.Controls.Add(this.btnCancelUpdate);
			this.panel17.Controls.Add(this.cbTopLevelAssembly);
            this.panel17.Controls.Add(this.cbMasterRouting);
            this.panel17.Controls.Add(this.btnDelete);
            this.panel17.Controls.Add(this.btnSearchTop);
            this.panel17.Controls.Add(this.label26);
            this.panel17.Controls.Add(this.txtIssueLevelTop);
            this.panel17.Controls.Add(this.txtProductCodeTop);
            this.panel17.Controls.Add(this.label27);
            this.panel17.Controls.Add(this.cbInternalManufacture);
            this.panel17.Controls.Add(this.cbObsolete);
            this.panel17.Controls.Add(this.cbComponent);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel17.Location = new System.Drawing.Point(6, 6);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(1555, 32);
            this.panel17.TabIndex = 1;
            // 
            // cbFinacialPlanProduct
            // 
            this.cbFinacialPlanProduct.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cbFinacialPlanProduct.AutoSize = true;
            this.cbFinacialPlanProduct.ForeColor = System.Drawing.Color.Black;
            this.cbFinacialPlanProduct.Location = new System.Drawing.Point(784, 8);
            this.cbFinacialPlanProduct.Name = "cbFinacialPlanProduct";
            this.cbFinacialPlanProduct.Size = new System.Drawing.Size(132, 17);
            this.cbFinacialPlanProduct.TabIndex = 37;
            this.cbFinacialPlanProduct.Text = "Financial Plan Product";
            this.cbFinacialPlanProduct.UseVisualStyleBackColor = true;
            this.cbFinacialPlanProduct.CheckedChanged += new System.EventHandler(this.cbFinancialPlanProduct_CheckedChanged);
            // 
			// btnCancelUpdate
            // 
			this.btnCancelUpdate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancelUpdate.Image = global::NORNEREN.Properties.Resources.cross;
			this.btnCancelUpdate.Location = new System.Drawing.Point(563, 5);
			this.btnCancelUpdate.Name = "btnCancelUpdate";
			this.btnCancelUpdate.Size = new System.Drawing.Size(157, 23);
			this.btnCancelUpdate.TabIndex = 36;
			this.btnCancelUpdate.Text = "CANCEL UPDATE";
			this.btnCancelUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnCancelUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCancelUpdate.UseVisualStyleBackColor = true;
            this.btnCancelUpdate.Visible = false;
			this.btnCancelUpdate.Click += new System.EventHandler(this.btnCancelUpdate_Click);
            // 
            // cbTopLevelAssembly
            // 
            this.cbTopLevelAssembly.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cbTopLevelAssembly.AutoSize = true;
            this.cbTopLevelAssembly.ForeColor = System.Drawing.Color.Black;
            this.cbTopLevelAssembly.Location = new System.Drawing.Point(1208, 8);
            this.cbTopLevelAssembly.Name = "cbTopLevelAssembly";
            this.cbTopLevelAssembly.Size = new System.Drawing.Size(121, 17);
            this.cbTopLevelAssembly.TabIndex = 35;
            this.cbTopLevelAssembly.Text = "Top Level Assembly";
            this.cbTopLevelAssembly.UseVisualStyleBackColor = true;
            this.cbTopLevelAssembly.Click += new System.EventHandler(this.setChangesMade);
            // 
            // cbMasterRouting
            // 
            this.cbMasterRouting.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cbMasterRouting.AutoSize = true;
            this.cbMasterRouting.ForeColor = System.Drawing.Color.Black;
            this.cbMasterRouting.Location = new System.Drawing.Point(1335, 8);
            this.cbMasterRouting.Name = "cbMasterRouting";
            this.cbMasterRouting.Size = new System.Drawing.Size(98, 17);
            this.cbMasterRouting.TabIndex = 34;
            this.cbMasterRouting.Text = "Master Routing";
            this.cbMasterRouting.UseVisualStyleBackColor = true;
            this.cbMasterRouting.Click += new System.EventHandler(this.setChangesMade);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDelete.Image = global::NORNEREN.Properties.Resources.cross;
            this.btnDelete.Location = new System.Drawing.Point(1439, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(109, 23);
            this.btnDelete.TabIndex = 33;
            this.btnDelete.Text = "Delete Product";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(4, 9);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(72, 13);
            this.label26.TabIndex = 28;
            this.label26.Text = "Product Code";
            // 
            // txtIssueLevelTop
            // 
            this.txtIssueLevelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtIssueLevelTop.Location = new System.Drawing.Point(381, 6);
            this.txtIssueLevelTop.Name = "txtIssueLevelTop";
            this.txtIssueLevelTop.ReadOnly = true;
            this.txtIssueLevelTop.Size = new System.Drawing.Size(42, 20);
            this.txtIssueLevelTop.TabIndex = 32;
            // 
            // txtProductCodeTop
            // 
            this.txtProductCodeTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtProductCodeTop.Location = new System.Drawing.Point(81, 6);
            this.txtProductCodeTop.Name = "txtProductCodeTop";
            this.txtProductCodeTop.ReadOnly = true;
            this.txtProductCodeTop.Size = new System.Drawing.Size(256, 20);
            this.txtProductCodeTop.TabIndex = 29;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(343, 9);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(32, 13);
            this.label27.TabIndex = 31;
            this.label27.Text = "Issue";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 200;
            this.toolTip1.AutoPopDelay = 8000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.ReshowDelay = 40;
            this.toolTip1.ToolTipTitle = "Information";
            // 
            // soDate
            // 
            this.soDate.DataPropertyName = "SO_Date";
            dataGridViewCellStyle17.Format = "d";
            this.soDate.DefaultCellStyle = dataGridViewCellStyle17;
            this.soDate.HeaderText = "Date";
            this.soDate.Name = "soDate";
            this.soDate.ReadOnly = true;
            this.soDate.Width = 80;
            // 
            // SO_ID
            // 
            this.SO_ID.DataPropertyName = "SO_ID";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.Blue;
            this.SO_ID.DefaultCellStyle = dataGridViewCellStyle18;
            this.SO_ID.HeaderText = "SO ID";
            this.SO_ID.Name = "SO_ID";
            this.SO_ID.ReadOnly = true;
            this.SO_ID.Width = 60;
            // 
            // soCustomer
            // 
            this.soCustomer.DataPropertyName = "Company_Name";
            this.soCustomer.HeaderText = "Customer";
            this.soCustomer.Name = "soCustomer";
            this.soCustomer.ReadOnly = true;
            this.soCustomer.Width = 120;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Line_No";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn4.HeaderText = "I/N";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 40;
            // 
            // SO_Qty
            // 
            this.SO_Qty.DataPropertyName = "Qty";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SO_Qty.DefaultCellStyle = dataGridViewCellStyle20;
            this.SO_Qty.HeaderText = "Qty";
            this.SO_Qty.Name = "SO_Qty";
            this.SO_Qty.ReadOnly = true;
            this.SO_Qty.Width = 60;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "UOM";
            this.dataGridViewTextBoxColumn6.HeaderText = "UOM";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 70;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Base_Price";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "N2";
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn7.HeaderText = "Base (£)";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewTextBoxColumn8.HeaderText = "M/U (%)";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 40;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "Unit_Price";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "N2";
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridViewTextBoxColumn9.HeaderText = "Unit (£)";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "Net_Price";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "N2";
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn10.HeaderText = "Net (£)";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn11.DataPropertyName = "Internal_Notes";
            this.dataGridViewTextBoxColumn11.HeaderText = "Internal Notes";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            // 
            // soExternal_Notes
            // 
            this.soExternal_Notes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.soExternal_Notes.DataPropertyName = "External_Notes";
            this.soExternal_Notes.HeaderText = "External Notes";
            this.soExternal_Notes.Name = "soExternal_Notes";
            this.soExternal_Notes.ReadOnly = true;
            // 
            // soCompanyID
            // 
            this.soCompanyID.HeaderText = "Company_ID";
            this.soCompanyID.Name = "soCompanyID";
            this.soCompanyID.ReadOnly = true;
            this.soCompanyID.Visible = false;
            // 
            // soCCP
            // 
            this.soCCP.HeaderText = "CCP";
            this.soCCP.Name = "soCCP";
            this.soCCP.ReadOnly = true;
            this.soCCP.Visible = false;
            // 
            // soDetail_ID
            // 
            this.soDetail_ID.DataPropertyName = "Detail_ID";
            this.soDetail_ID.HeaderText = "Detail_ID";
            this.soDetail_ID.Name = "soDetail_ID";
            this.soDetail_ID.ReadOnly = true;
            this.soDetail_ID.Visible = false;
            // 
            // soPRO_ID
            // 
            this.soPRO_ID.DataPropertyName = "PRO_ID";
            this.soPRO_ID.HeaderText = "PRO ID";
            this.soPRO_ID.Name = "soPRO_ID";
            this.soPRO_ID.ReadOnly = true;
            // 
            // Linked_Pro_By_Product_Code_Count
            // 
            this.Linked_Pro_By_Product_Code_Count.DataPropertyName = "Linked_Pro_By_Product_Code_Count";
            this.Linked_Pro_By_Product_Code_Count.HeaderText = "PRO ID\'s Linked By Product Code Count";
            this.Linked_Pro_By_Product_Code_Count.Name = "Linked_Pro_By_Product_Code_Count";
            this.Linked_Pro_By_Product_Code_Count.ReadOnly = true;
            this.Linked_Pro_By_Product_Code_Count.Width = 80;
            // 
            // frmProducts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1567, 786);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel17);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(10, 10);
            this.Name = "frmProducts";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Stock - Products";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProducts_FormClosing);
            this.Load += new System.EventHandler(this.frmProducts_Load);
            this.Shown += new System.EventHandler(this.frmProducts_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmProducts_KeyUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.frmProducts_PreviewKeyDown);
            this.Resize += new System.EventHandler(this.frmProducts_Resize);
            this.tabControl1.ResumeLayout(false);
            this.tpProductDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbProductImage)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductSuppliers)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.pnlRightInnerMiddle.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.pnlLeftInnerMiddle.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.cmsChangeProdcutCodes.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tpStockInfo.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStockTransactions)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.gbStockDetails.ResumeLayout(false);
            this.gbStockDetails.PerformLayout();
            this.tpManufactureProcess.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.pnlMiddle2.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.pnlTLA.ResumeLayout(false);
            this.pnlTLA.PerformLayout();
            this.tpSalesOrderHistory.ResumeLayout(false);
            this.tpSalesOrderHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesOrderHistory)).EndInit();
            this.tpSalesHistory.ResumeLayout(false);
            this.tpSalesHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesHistory)).EndInit();
            this.tpPurchaseHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurchaseHistory)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuoteHistory)).EndInit();
            this.tpPRoductionHistory.ResumeLayout(false);
            this.tpPRoductionHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductionHistory)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductionOrderHistory)).EndInit();
            this.tpAllocated.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsedIn)).EndInit();
            this.tpStandardCosts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            this.contextMenuStrip3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            this.tpFinancialPlanDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcFinancialPlan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFinacialPlan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
