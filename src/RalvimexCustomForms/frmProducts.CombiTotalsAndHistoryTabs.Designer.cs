using NORNEREN.RalvimexCustomForms;
using System;
using System.Windows.Forms;
using Zen.Barcode;
using System.Collections.Generic;
using System.Data.SqlClient;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraEditors.Repository;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProducts : Form
    {
        private void InitializeComponentPart3()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            Nominal_ID.Visible = true;
            Nominal_ID.VisibleIndex = 39;
            Nominal_ID.Width = 68;            
            Nominal_Description.AppearanceCell.BackColor = System.Drawing.Color.Gainsboro;
            Nominal_Description.AppearanceCell.Options.UseBackColor = true;
            Nominal_Description.Caption = "NL Description";
            Nominal_Description.FieldName = "Nominal_Description";
            Nominal_Description.Name = "Nominal_Description";
            Nominal_Description.OptionsColumn.AllowEdit = false;            
            Nominal_Description.Visible = true;
            Nominal_Description.VisibleIndex = 40;
            Nominal_Description.Width = 259;
            combiPDB.Caption = "PDB";
            combiPDB.ColumnEdit = this.repositoryItemCheckEdit1;
            combiPDB.FieldName = "PDB";
            combiPDB.Name = "combiPDB";
            combiPDB.ToolTip = "Product In Database?";
            combiPDB.Visible = true;
            combiPDB.VisibleIndex = 41;
            UOM_Length.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192) ) ) ) );
            UOM_Length.AppearanceHeader.Options.UseBackColor = true;
            UOM_Length.Caption = "UOM / RM Size (min.)";
            UOM_Length.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            UOM_Length.FieldName = "UOM_Length";
            UOM_Length.Name = "UOM_Length";
            UOM_Length.ToolTip = "Raw Material Length";
            UOM_Length.Visible = true;
            UOM_Length.VisibleIndex = 17;
            UOM_Length.Width = 66;
            Component_Length.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192) ) ) ) );
            Component_Length.AppearanceHeader.Options.UseBackColor = true;
            Component_Length.Caption = "Part Size / Qty (max)";
            Component_Length.DisplayFormat.FormatString = "N2";
            Component_Length.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Component_Length.FieldName = "Component_Length";
            Component_Length.Name = "Component_Length";
            Component_Length.Visible = true;
            Component_Length.VisibleIndex = 19;
            Component_Length.Width = 62;
            RO_Qty.AppearanceCell.BackColor = System.Drawing.Color.LightGray;
            RO_Qty.AppearanceCell.Options.UseBackColor = true;
            RO_Qty.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192) ) ) ) );
            RO_Qty.AppearanceHeader.Options.UseBackColor = true;
            RO_Qty.Caption = "RO Qty (min.)";
            RO_Qty.DisplayFormat.FormatString = "N2";
            RO_Qty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            RO_Qty.FieldName = "RO_Qty";
            RO_Qty.Name = "RO_Qty";
            RO_Qty.OptionsColumn.AllowEdit = false;
            RO_Qty.OptionsColumn.ReadOnly = true;
            RO_Qty.ToolTip = "Recomended Order Qty";
            RO_Qty.Visible = true;
            RO_Qty.VisibleIndex = 21;
            RO_Qty.Width = 61;
            Supplier_Part_No.Caption = "Supplier Part No";
            Supplier_Part_No.FieldName = "Supplier_Part_No";
            Supplier_Part_No.Name = "Supplier_Part_No";
            Supplier_Part_No.Visible = true;
            Supplier_Part_No.VisibleIndex = 42;
            Total_Size.AppearanceCell.BackColor = System.Drawing.Color.LightGray;
            Total_Size.AppearanceCell.Options.UseBackColor = true;
            Total_Size.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 192 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192) ) ) ) );
            Total_Size.AppearanceHeader.Options.UseBackColor = true;
            Total_Size.Caption = "Total Size / Qty";
            Total_Size.FieldName = "Total_Size";
            Total_Size.Name = "Total_Size";
            Total_Size.OptionsColumn.AllowEdit = false;
            Total_Size.OptionsColumn.ReadOnly = true;
            Total_Size.Visible = true;
            Total_Size.VisibleIndex = 20;
            Total_Size.Width = 65;
            Run_As_Second_MC.Caption = "RA2M";
            Run_As_Second_MC.ColumnEdit = this.repositoryItemCheckEdit1;
            Run_As_Second_MC.FieldName = "Run_As_Second_MC";
            Run_As_Second_MC.Name = "Run_As_Second_MC";
            Run_As_Second_MC.ToolTip = "Run As Second MC";
            Run_As_Second_MC.Visible = true;
            Run_As_Second_MC.VisibleIndex = 43;
            Inspection_Required.Caption = "IR";
            Inspection_Required.ColumnEdit = this.repositoryItemCheckEdit1;
            Inspection_Required.FieldName = "Inspection_Required";
            Inspection_Required.Name = "Inspection_Required";
            Inspection_Required.ToolTip = "Inspection Required";
            Inspection_Required.Visible = true;
            Inspection_Required.VisibleIndex = 4;
            Inspection_Required.Width = 25;
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ReadOnly = true;
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            //
            // panel18
            //
            this.panel18.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel18.Controls.Add(this.txtCombiSetBatchTotal);
            this.panel18.Controls.Add(this.txtCombiCariageTotal);
            this.panel18.Controls.Add(this.txtCombiUnitCostTotal);
            this.panel18.Controls.Add(this.txtCombiTotalHoursTotal);
            this.panel18.Controls.Add(this.txtCombiRunMinsTotal);
            this.panel18.Controls.Add(this.txtCombiProgMinsTotal);
            this.panel18.Controls.Add(this.txtCombiSetMinsTotal);
            this.panel18.Controls.Add(this.txtCombiTotal);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel18.Location = new System.Drawing.Point(3, 609);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(1505, 29);
            this.panel18.TabIndex = 4;
            //
            // txtCombiSetBatchTotal
            //
            this.txtCombiSetBatchTotal.ForeColor = System.Drawing.Color.Black;
            this.txtCombiSetBatchTotal.Location = new System.Drawing.Point(533, 5);
            this.txtCombiSetBatchTotal.Name = "txtCombiSetBatchTotal";
            this.txtCombiSetBatchTotal.ReadOnly = true;
            this.txtCombiSetBatchTotal.Size = new System.Drawing.Size(27, 20);
            this.txtCombiSetBatchTotal.TabIndex = 26;
            this.txtCombiSetBatchTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtCombiCariageTotal
            //
            this.txtCombiCariageTotal.ForeColor = System.Drawing.Color.Black;
            this.txtCombiCariageTotal.Location = new System.Drawing.Point(501, 5);
            this.txtCombiCariageTotal.Name = "txtCombiCariageTotal";
            this.txtCombiCariageTotal.ReadOnly = true;
            this.txtCombiCariageTotal.Size = new System.Drawing.Size(27, 20);
            this.txtCombiCariageTotal.TabIndex = 25;
            this.txtCombiCariageTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtCombiUnitCostTotal
            //
            this.txtCombiUnitCostTotal.ForeColor = System.Drawing.Color.Black;
            this.txtCombiUnitCostTotal.Location = new System.Drawing.Point(468, 5);
            this.txtCombiUnitCostTotal.Name = "txtCombiUnitCostTotal";
            this.txtCombiUnitCostTotal.ReadOnly = true;
            this.txtCombiUnitCostTotal.Size = new System.Drawing.Size(27, 20);
            this.txtCombiUnitCostTotal.TabIndex = 24;
            this.txtCombiUnitCostTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtCombiTotalHoursTotal
            //
            this.txtCombiTotalHoursTotal.ForeColor = System.Drawing.Color.Black;
            this.txtCombiTotalHoursTotal.Location = new System.Drawing.Point(435, 5);
            this.txtCombiTotalHoursTotal.Name = "txtCombiTotalHoursTotal";
            this.txtCombiTotalHoursTotal.ReadOnly = true;
            this.txtCombiTotalHoursTotal.Size = new System.Drawing.Size(27, 20);
            this.txtCombiTotalHoursTotal.TabIndex = 23;
            this.txtCombiTotalHoursTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtCombiRunMinsTotal
            //
            this.txtCombiRunMinsTotal.ForeColor = System.Drawing.Color.Black;
            this.txtCombiRunMinsTotal.Location = new System.Drawing.Point(402, 5);
            this.txtCombiRunMinsTotal.Name = "txtCombiRunMinsTotal";
            this.txtCombiRunMinsTotal.ReadOnly = true;
            this.txtCombiRunMinsTotal.Size = new System.Drawing.Size(27, 20);
            this.txtCombiRunMinsTotal.TabIndex = 22;
            this.txtCombiRunMinsTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtCombiProgMinsTotal
            //
            this.txtCombiProgMinsTotal.ForeColor = System.Drawing.Color.Black;
            this.txtCombiProgMinsTotal.Location = new System.Drawing.Point(340, 5);
            this.txtCombiProgMinsTotal.Name = "txtCombiProgMinsTotal";
            this.txtCombiProgMinsTotal.ReadOnly = true;
            this.txtCombiProgMinsTotal.Size = new System.Drawing.Size(26, 20);
            this.txtCombiProgMinsTotal.TabIndex = 21;
            this.txtCombiProgMinsTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtCombiSetMinsTotal
            //
            this.txtCombiSetMinsTotal.ForeColor = System.Drawing.Color.Black;
            this.txtCombiSetMinsTotal.Location = new System.Drawing.Point(369, 5);
            this.txtCombiSetMinsTotal.Name = "txtCombiSetMinsTotal";
            this.txtCombiSetMinsTotal.ReadOnly = true;
            this.txtCombiSetMinsTotal.Size = new System.Drawing.Size(27, 20);
            this.txtCombiSetMinsTotal.TabIndex = 18;
            this.txtCombiSetMinsTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtCombiTotal
            //
            this.txtCombiTotal.ForeColor = System.Drawing.Color.Black;
            this.txtCombiTotal.Location = new System.Drawing.Point(585, 5);
            this.txtCombiTotal.Name = "txtCombiTotal";
            this.txtCombiTotal.ReadOnly = true;
            this.txtCombiTotal.Size = new System.Drawing.Size(66, 20);
            this.txtCombiTotal.TabIndex = 17;
            this.txtCombiTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // panel16
            //
            this.panel16.Controls.Add(this.pnlTLA);
            this.panel16.Controls.Add(this.lblloading);
            this.panel16.Controls.Add(this.button5);
            this.panel16.Controls.Add(this.btnCalcSubPrices);
            this.panel16.Controls.Add(this.txtDateRoutingUpdated);
            this.panel16.Controls.Add(this.label33);
            this.panel16.Controls.Add(this.btnViewChangeHistory);
            this.panel16.Controls.Add(this.txtCopiedFrom);
            this.panel16.Controls.Add(this.button2);
            this.panel16.Controls.Add(this.label13);
            this.panel16.Controls.Add(this.btnImport);
            this.panel16.Controls.Add(this.txtTotal);
            this.panel16.Controls.Add(this.txtQty);
            this.panel16.Controls.Add(this.label19);
            this.panel16.Controls.Add(this.label18);
            this.panel16.Controls.Add(this.btnCombiRaisePE);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel16.Location = new System.Drawing.Point(10, 641);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(1511, 59);
            this.panel16.TabIndex = 4;
            //
            // pnlTLA
            //
            this.pnlTLA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTLA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTLA.Controls.Add(this.cbTLAChecked);
            this.pnlTLA.Controls.Add(this.txtTLACheckedBy);
            this.pnlTLA.Controls.Add(this.label35);
            this.pnlTLA.Controls.Add(this.txtTLACheckedOn);
            this.pnlTLA.Controls.Add(this.label34);
            this.pnlTLA.Location = new System.Drawing.Point(1009, 27);
            this.pnlTLA.Name = "pnlTLA";
            this.pnlTLA.Size = new System.Drawing.Size(495, 26);
            this.pnlTLA.TabIndex = 41;
            this.pnlTLA.Visible = false;
            //
            // cbTLAChecked
            //
            this.cbTLAChecked.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTLAChecked.AutoSize = true;
            this.cbTLAChecked.Location = new System.Drawing.Point(3, 4);
            this.cbTLAChecked.Name = "cbTLAChecked";
            this.cbTLAChecked.Size = new System.Drawing.Size(92, 17);
            this.cbTLAChecked.TabIndex = 43;
            this.cbTLAChecked.Text = "TLA Checked";
            this.cbTLAChecked.UseVisualStyleBackColor = true;
            this.cbTLAChecked.Click += new System.EventHandler(this.cbTLAChecked_Click);
            //
            // txtTLACheckedBy
            //
            this.txtTLACheckedBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTLACheckedBy.Location = new System.Drawing.Point(126, 2);
            this.txtTLACheckedBy.Name = "txtTLACheckedBy";
            this.txtTLACheckedBy.ReadOnly = true;
            this.txtTLACheckedBy.Size = new System.Drawing.Size(215, 20);
            this.txtTLACheckedBy.TabIndex = 42;
            //
            // label35
            //
            this.label35.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(106, 5);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(19, 13);
            this.label35.TabIndex = 41;
            this.label35.Text = "By";
            //
            // txtTLACheckedOn
            //
            this.txtTLACheckedOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTLACheckedOn.Location = new System.Drawing.Point(374, 2);
            this.txtTLACheckedOn.Name = "txtTLACheckedOn";
            this.txtTLACheckedOn.ReadOnly = true;
            this.txtTLACheckedOn.Size = new System.Drawing.Size(116, 20);
            this.txtTLACheckedOn.TabIndex = 40;
            //
            // label34
            //
            this.label34.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.Black;
            this.label34.Location = new System.Drawing.Point(347, 5);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(21, 13);
            this.label34.TabIndex = 39;
            this.label34.Text = "On";
            //
            // lblloading
            //
            this.lblloading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblloading.AutoSize = true;
            this.lblloading.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblloading.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblloading.ForeColor = System.Drawing.Color.White;
            this.lblloading.Location = new System.Drawing.Point(179, 29);
            this.lblloading.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblloading.Name = "lblloading";
            this.lblloading.Size = new System.Drawing.Size(119, 20);
            this.lblloading.TabIndex = 30;
            this.lblloading.Text = "Please Wait...";
            this.lblloading.Visible = false;
            //
            // button5
            //
            this.button5.ForeColor = System.Drawing.Color.Black;
            this.button5.Location = new System.Drawing.Point(928, 3);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(233, 23);
            this.button5.TabIndex = 40;
            this.button5.Text = "Calculate Prices For Stock Allocated XS Lines";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            //
            // btnCalcSubPrices
            //
            this.btnCalcSubPrices.ForeColor = System.Drawing.Color.Black;
            this.btnCalcSubPrices.Location = new System.Drawing.Point(3, 27);
            this.btnCalcSubPrices.Name = "btnCalcSubPrices";
            this.btnCalcSubPrices.Size = new System.Drawing.Size(171, 23);
            this.btnCalcSubPrices.TabIndex = 39;
            this.btnCalcSubPrices.Text = "Calculate Prices For MFR Lines";
            this.btnCalcSubPrices.UseVisualStyleBackColor = true;
            this.btnCalcSubPrices.Click += new System.EventHandler(this.btnCalcSubPrices_Click);
            //
            // txtDateRoutingUpdated
            //
            this.txtDateRoutingUpdated.Location = new System.Drawing.Point(820, 3);
            this.txtDateRoutingUpdated.Name = "txtDateRoutingUpdated";
            this.txtDateRoutingUpdated.ReadOnly = true;
            this.txtDateRoutingUpdated.Size = new System.Drawing.Size(102, 20);
            this.txtDateRoutingUpdated.TabIndex = 38;
            //
            // label33
            //
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(747, 6);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(71, 13);
            this.label33.TabIndex = 37;
            this.label33.Text = "Last Updated";
            //
            // btnViewChangeHistory
            //
            this.btnViewChangeHistory.ForeColor = System.Drawing.Color.Black;
            this.btnViewChangeHistory.Image = global::NORNEREN.Properties.Resources.text;
            this.btnViewChangeHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnViewChangeHistory.Location = new System.Drawing.Point(626, 1);
            this.btnViewChangeHistory.Name = "btnViewChangeHistory";
            this.btnViewChangeHistory.Size = new System.Drawing.Size(105, 23);
            this.btnViewChangeHistory.TabIndex = 36;
            this.btnViewChangeHistory.Text = "View Changes";
            this.btnViewChangeHistory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnViewChangeHistory.UseVisualStyleBackColor = true;
            this.btnViewChangeHistory.Click += new System.EventHandler(this.btnViewChangeHistory_Click);
            //
            // txtCopiedFrom
            //
            this.txtCopiedFrom.Location = new System.Drawing.Point(518, 3);
            this.txtCopiedFrom.Name = "txtCopiedFrom";
            this.txtCopiedFrom.ReadOnly = true;
            this.txtCopiedFrom.Size = new System.Drawing.Size(102, 20);
            this.txtCopiedFrom.TabIndex = 28;
            //
            // button2
            //
            this.button2.Location = new System.Drawing.Point(288, 1);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(150, 23);
            this.button2.TabIndex = 29;
            this.button2.Text = "Raise Production Order";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btnRaiseProductionOrder_Click);
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(453, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(66, 13);
            this.label13.TabIndex = 27;
            this.label13.Text = "Copied From";
            //
            // btnImport
            //
            this.btnImport.ForeColor = System.Drawing.Color.Black;
            this.btnImport.Image = global::NORNEREN.Properties.Resources.clipboard_sign;
            this.btnImport.Location = new System.Drawing.Point(3, 1);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(65, 22);
            this.btnImport.TabIndex = 28;
            this.btnImport.Text = "Import";
            this.btnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            //
            // txtTotal
            //
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotal.Location = new System.Drawing.Point(1439, 3);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(65, 20);
            this.txtTotal.TabIndex = 3;
            this.txtTotal.Text = "1";
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtQty
            //
            this.txtQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtQty.Location = new System.Drawing.Point(1369, 3);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(39, 20);
            this.txtQty.TabIndex = 1;
            this.txtQty.Text = "1";
            this.txtQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQty.TextChanged += new System.EventHandler(this.txtQty_TextChanged);
            //
            // label19
            //
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(1411, 6);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(25, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "(£) :";
            //
            // label18
            //
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(1251, 6);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(116, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Total Cost For A Qty Of";
            //
            // btnCombiRaisePE
            //
            this.btnCombiRaisePE.ForeColor = System.Drawing.Color.Black;
            this.btnCombiRaisePE.Location = new System.Drawing.Point(71, 0);
            this.btnCombiRaisePE.Name = "btnCombiRaisePE";
            this.btnCombiRaisePE.Size = new System.Drawing.Size(213, 23);
            this.btnCombiRaisePE.TabIndex = 0;
            this.btnCombiRaisePE.Text = "Raise Purchase Enquiries For Marked (S)";
            this.btnCombiRaisePE.UseVisualStyleBackColor = true;
            this.btnCombiRaisePE.Click += new System.EventHandler(this.btnCombiRaisePE_Click);
            //
            // tpSalesOrderHistory
            //
            this.tpSalesOrderHistory.Controls.Add(this.txtSalesOrderHistoryTotal);
            this.tpSalesOrderHistory.Controls.Add(this.dgvSalesOrderHistory);
            this.tpSalesOrderHistory.Location = new System.Drawing.Point(4, 22);
            this.tpSalesOrderHistory.Name = "tpSalesOrderHistory";
            this.tpSalesOrderHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tpSalesOrderHistory.Size = new System.Drawing.Size(1547, 716);
            this.tpSalesOrderHistory.TabIndex = 7;
            this.tpSalesOrderHistory.Text = "Sales Order History";
            this.tpSalesOrderHistory.UseVisualStyleBackColor = true;
            //
            // txtSalesOrderHistoryTotal
            //
            this.txtSalesOrderHistoryTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSalesOrderHistoryTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSalesOrderHistoryTotal.Location = new System.Drawing.Point(489, 690);
            this.txtSalesOrderHistoryTotal.Name = "txtSalesOrderHistoryTotal";
            this.txtSalesOrderHistoryTotal.ReadOnly = true;
            this.txtSalesOrderHistoryTotal.Size = new System.Drawing.Size(67, 20);
            this.txtSalesOrderHistoryTotal.TabIndex = 10;
            this.txtSalesOrderHistoryTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // dgvSalesOrderHistory
            //
            this.dgvSalesOrderHistory.AllowUserToAddRows = false;
            this.dgvSalesOrderHistory.AllowUserToDeleteRows = false;
            this.dgvSalesOrderHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSalesOrderHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSalesOrderHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSalesOrderHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.soDate,
            this.SO_ID,
            this.soCustomer,
            this.dataGridViewTextBoxColumn4,
            this.SO_Qty,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.soExternal_Notes,
            this.soCompanyID,
            this.soCCP,
            this.soDetail_ID,
            this.soPRO_ID,
            this.Linked_Pro_By_Product_Code_Count});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSalesOrderHistory.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSalesOrderHistory.Location = new System.Drawing.Point(3, 3);
            this.dgvSalesOrderHistory.Name = "dgvSalesOrderHistory";
            this.dgvSalesOrderHistory.ReadOnly = true;
            this.dgvSalesOrderHistory.Size = new System.Drawing.Size(1538, 681);
            this.dgvSalesOrderHistory.TabIndex = 1;
            this.dgvSalesOrderHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesOrderHistory_CellDoubleClick);
            this.dgvSalesOrderHistory.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvSalesOrderHistory_DataBindingComplete);
            //
            // tpSalesHistory
            //
            this.tpSalesHistory.Controls.Add(this.txtSalesInvoiceTotal);
            this.tpSalesHistory.Controls.Add(this.dgvSalesHistory);
            this.tpSalesHistory.Location = new System.Drawing.Point(4, 22);
            this.tpSalesHistory.Name = "tpSalesHistory";
            this.tpSalesHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tpSalesHistory.Size = new System.Drawing.Size(1547, 716);
            this.tpSalesHistory.TabIndex = 5;
            this.tpSalesHistory.Text = "Sales Invoice History";
            this.tpSalesHistory.UseVisualStyleBackColor = true;
            //
            // txtSalesInvoiceTotal
            //
            this.txtSalesInvoiceTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSalesInvoiceTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSalesInvoiceTotal.Location = new System.Drawing.Point(367, 690);
            this.txtSalesInvoiceTotal.Name = "txtSalesInvoiceTotal";
            this.txtSalesInvoiceTotal.ReadOnly = true;
            this.txtSalesInvoiceTotal.Size = new System.Drawing.Size(66, 20);
            this.txtSalesInvoiceTotal.TabIndex = 10;
            this.txtSalesInvoiceTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // dgvSalesHistory
            //
            this.dgvSalesHistory.AllowUserToAddRows = false;
            this.dgvSalesHistory.AllowUserToDeleteRows = false;
            this.dgvSalesHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSalesHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSalesHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSalesHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SI_Date,
            this.SI_ID,
            this.Customer_Name,
            this.Line_No,
            this.SI_Qty,
            this.SI_UOM,
            this.Base_Price,
            this.SI_Mark_Up,
            this.Unit_Price,
            this.Net_Price,
            this.SI_Notes,
            this.Company_ID,
            this.siDetail_ID});
            this.dgvSalesHistory.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSalesHistory.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSalesHistory.Location = new System.Drawing.Point(3, 3);
            this.dgvSalesHistory.Name = "dgvSalesHistory";
            this.dgvSalesHistory.ReadOnly = true;
            this.dgvSalesHistory.Size = new System.Drawing.Size(1538, 681);
            this.dgvSalesHistory.TabIndex = 0;
            this.dgvSalesHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesHistory_CellDoubleClick);
            this.dgvSalesHistory.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvSalesHistory_DataBindingComplete);
            // 
            // SI_Date
            // 
            this.SI_Date.DataPropertyName = "SI_Date";
            dataGridViewCellStyle5.Format = "d";
            this.SI_Date.DefaultCellStyle = dataGridViewCellStyle5;
            this.SI_Date.HeaderText = "Date";
            this.SI_Date.Name = "SI_Date";
            this.SI_Date.ReadOnly = true;
            this.SI_Date.Width = 80;
            // 
            // SI_ID
            // 
            this.SI_ID.DataPropertyName = "SI_ID";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Blue;
            this.SI_ID.DefaultCellStyle = dataGridViewCellStyle6;
            this.SI_ID.HeaderText = "SI ID";
            this.SI_ID.Name = "SI_ID";
            this.SI_ID.ReadOnly = true;
            this.SI_ID.Width = 60;
            // 
            // Customer_Name
            // 
            this.Customer_Name.DataPropertyName = "Company_Name";
            this.Customer_Name.HeaderText = "Customer";
            this.Customer_Name.Name = "Customer_Name";
            this.Customer_Name.ReadOnly = true;
            this.Customer_Name.Width = 120;
            // 
            // Line_No
            // 
            this.Line_No.DataPropertyName = "Line_No";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Line_No.DefaultCellStyle = dataGridViewCellStyle7;
            this.Line_No.HeaderText = "I/N";
            this.Line_No.Name = "Line_No";
            this.Line_No.ReadOnly = true;
            this.Line_No.Width = 40;
            // 
            // SI_Qty
            // 
            this.SI_Qty.DataPropertyName = "Qty";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SI_Qty.DefaultCellStyle = dataGridViewCellStyle8;
            this.SI_Qty.HeaderText = "Qty";
            this.SI_Qty.Name = "SI_Qty";
            this.SI_Qty.ReadOnly = true;
            this.SI_Qty.Width = 60;
            // 
            // SI_UOM
            // 
            this.SI_UOM.DataPropertyName = "UOM";
            this.SI_UOM.HeaderText = "UOM";
            this.SI_UOM.Name = "SI_UOM";
            this.SI_UOM.ReadOnly = true;
            this.SI_UOM.Width = 70;
            // 
            // Base_Price
            // 
            this.Base_Price.DataPropertyName = "Base_Price";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N2";
            this.Base_Price.DefaultCellStyle = dataGridViewCellStyle9;
            this.Base_Price.HeaderText = "Base (£)";
            this.Base_Price.Name = "Base_Price";
            this.Base_Price.ReadOnly = true;
            // 
            // SI_Mark_Up
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SI_Mark_Up.DefaultCellStyle = dataGridViewCellStyle10;
            this.SI_Mark_Up.HeaderText = "M/U (%)";
            this.SI_Mark_Up.Name = "SI_Mark_Up";
            this.SI_Mark_Up.ReadOnly = true;
            this.SI_Mark_Up.Width = 40;
            // 
            // Unit_Price
            // 
            this.Unit_Price.DataPropertyName = "Unit_Price";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N2";
            this.Unit_Price.DefaultCellStyle = dataGridViewCellStyle11;
            this.Unit_Price.HeaderText = "Unit (£)";
            this.Unit_Price.Name = "Unit_Price";
            this.Unit_Price.ReadOnly = true;
            // 
            // Net_Price
            // 
            this.Net_Price.DataPropertyName = "Net_Price";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N2";
            this.Net_Price.DefaultCellStyle = dataGridViewCellStyle12;
            this.Net_Price.HeaderText = "Net (£)";
            this.Net_Price.Name = "Net_Price";
            this.Net_Price.ReadOnly = true;
            // 
            // SI_Notes
            // 
            this.SI_Notes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SI_Notes.DataPropertyName = "Notes";
            this.SI_Notes.HeaderText = "Notes";
            this.SI_Notes.Name = "SI_Notes";
            this.SI_Notes.ReadOnly = true;
            // 
            // Company_ID
            // 
            this.Company_ID.HeaderText = "Company_ID";
            this.Company_ID.Name = "Company_ID";
            this.Company_ID.ReadOnly = true;
            this.Company_ID.Visible = false;
            // 
            // siDetail_ID
            // 
            this.siDetail_ID.DataPropertyName = "Detail_ID";
            this.siDetail_ID.HeaderText = "Detail_ID";
            this.siDetail_ID.Name = "siDetail_ID";
            this.siDetail_ID.ReadOnly = true;
            this.siDetail_ID.Visible = false;
            // 
            // tpPurchaseHistory
            // 
            this.tpPurchaseHistory.Controls.Add(this.dgvPurchaseHistory);
            this.tpPurchaseHistory.Location = new System.Drawing.Point(4, 22);
            this.tpPurchaseHistory.Name = "tpPurchaseHistory";
            this.tpPurchaseHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tpPurchaseHistory.Size = new System.Drawing.Size(1547, 716);
            this.tpPurchaseHistory.TabIndex = 6;
            this.tpPurchaseHistory.Text = "Purchase History";
            this.tpPurchaseHistory.UseVisualStyleBackColor = true;
            // 
            // dgvPurchaseHistory
            // 
            this.dgvPurchaseHistory.AllowUserToAddRows = false;
            this.dgvPurchaseHistory.AllowUserToDeleteRows = false;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPurchaseHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvPurchaseHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPurchaseHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PO_Date,
            this.PO_ID,
            this.PO_Supplier,
            this.Item_No,
            this.Order_Qty,
            this.Order_UOM,
            this.phBase_Price,
            this.PO_Mark_Up,
            this.Order_Price_Per_UOM,
            this.PO_Net,
            this.poNotes,
            this.pDetail_ID});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPurchaseHistory.DefaultCellStyle = dataGridViewCellStyle14;
            this.dgvPurchaseHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPurchaseHistory.Location = new System.Drawing.Point(3, 3);
            this.dgvPurchaseHistory.Name = "dgvPurchaseHistory";
            this.dgvPurchaseHistory.ReadOnly = true;
            this.dgvPurchaseHistory.Size = new System.Drawing.Size(1541, 710);
            this.dgvPurchaseHistory.TabIndex = 1;
            this.dgvPurchaseHistory.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPurchaseHistory_CellContentClick);
            this.dgvPurchaseHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPurchaseHistory_CellDoubleClick);
            this.dgvPurchaseHistory.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvPurchaseHistory_DataBindingComplete);
            // 
            // PO_Date
            // 
            dataGridViewCellStyle15.Format = "d";
            this.PO_Date.DefaultCellStyle = dataGridViewCellStyle15;
            this.PO_Date.HeaderText = "Date";
            this.PO_Date.Name = "PO_Date";
            this.PO_Date.ReadOnly = true;
            this.PO_Date.Width = 80;
            // 
            // PO_ID
            // 
            this.PO_ID.DataPropertyName = "PO_ID";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Blue;
            this.PO_ID.DefaultCellStyle = dataGridViewCellStyle16;
            this.PO_ID.HeaderText = "PO ID";
            this.PO_ID.Name = "PO_ID";
            this.PO_ID.ReadOnly = true;
            this.PO_ID.Width = 60;
            // 
            // PO_Supplier
            // 
            this.PO_Supplier.HeaderText = "Supplier";
            this.PO_Supplier.Name = "PO_Supplier";
            this.PO_Supplier.ReadOnly = true;
            this.PO_Supplier.Width = 120;
            // 
            // Item_No
            // 
            this.Item_No.DataPropertyName = "Item_No";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Item_No.DefaultCellStyle = dataGridViewCellStyle17;
            this.Item_No.HeaderText = "I/N";
            this.Item_No.Name = "Item_No";
            this.Item_No.ReadOnly = true;
            this.Item_No.Width = 50;
            // 
            // Order_Qty
            // 
            this.Order_Qty.DataPropertyName = "Order_Qty";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Order_Qty.DefaultCellStyle = dataGridViewCellStyle18;
            this.Order_Qty.HeaderText = "Qty";
            this.Order_Qty.Name = "Order_Qty";
            this.Order_Qty.ReadOnly = true;
            this.Order_Qty.Width = 40;
            // 
            // Order_UOM
            // 
            this.Order_UOM.DataPropertyName = "Order_UOM";
            this.Order_UOM.HeaderText = "UOM";
            this.Order_UOM.Name = "Order_UOM";
            this.Order_UOM.ReadOnly = true;
            this.Order_UOM.Width = 60;
            // 
            // phBase_Price
            // 
            this.phBase_Price.DataPropertyName = "Base_Price";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Format = "N2";
            this.phBase_Price.DefaultCellStyle = dataGridViewCellStyle19;
            this.phBase_Price.HeaderText = "Base (£)";
            this.phBase_Price.Name = "phBase_Price";
            this.phBase_Price.ReadOnly = true;
            // 
            // PO_Mark_Up
            // 
            this.PO_Mark_Up.DataPropertyName = "Discount_Rate";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PO_Mark_Up.DefaultCellStyle = dataGridViewCellStyle20;
            this.PO_Mark_Up.HeaderText = "M/U (%)";
            this.PO_Mark_Up.Name = "PO_Mark_Up";
            this.PO_Mark_Up.ReadOnly = true;
            this.PO_Mark_Up.Width = 40;
            // 
            // Order_Price_Per_UOM
            // 
            this.Order_Price_Per_UOM.DataPropertyName = "Unit_Price";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "N2";
            this.Order_Price_Per_UOM.DefaultCellStyle = dataGridViewCellStyle21;
            this.Order_Price_Per_UOM.HeaderText = "Unit (£)";
            this.Order_Price_Per_UOM.Name = "Order_Price_Per_UOM";
            this.Order_Price_Per_UOM.ReadOnly = true;
            // 
            // PO_Net
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "N2";
            this.PO_Net.DefaultCellStyle = dataGridViewCellStyle22;
            this.PO_Net.HeaderText = "Net (£)";
            this.PO_Net.Name = "PO_Net";
            this.PO_Net.ReadOnly = true;
            // 
            // poNotes
            // 
            this.poNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.poNotes.DataPropertyName = "Instructional_Notes";
            this.poNotes.HeaderText = "Notes";
            this.poNotes.Name = "poNotes";
            this.poNotes.ReadOnly = true;
            // 
            // pDetail_ID
            // 
            this.pDetail_ID.DataPropertyName = "Detail_ID";
            this.pDetail_ID.HeaderText = "Detail_ID";
            this.pDetail_ID.Name = "pDetail_ID";
            this.pDetail_ID.ReadOnly = true;
            this.pDetail_ID.Visible = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvQuoteHistory);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1547, 716);
            this.tabPage1.TabIndex = 8;
            this.tabPage1.Text = "Quote History";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvQuoteHistory
            // 
            this.dgvQuoteHistory.AllowUserToAddRows = false;
            this.dgvQuoteHistory.AllowUserToDeleteRows = false;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvQuoteHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.dgvQuoteHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQuoteHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Quote_Date,
            this.Quote_ID,
            this.qCustomer_Name,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.qBase_Price,
            this.q_Mark_Up,
            this.qUnit_Price,
            this.qNet_Price,
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20,
            this.Detail_ID});
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvQuoteHistory.DefaultCellStyle = dataGridViewCellStyle24;
            this.dgvQuoteHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQuoteHistory.Location = new System.Drawing.Point(3, 3);
            this.dgvQuoteHistory.Name = "dgvQuoteHistory";
            this.dgvQuoteHistory.ReadOnly = true;
            this.dgvQuoteHistory.Size = new System.Drawing.Size(1541, 710);
            this.dgvQuoteHistory.TabIndex = 1;
            this.dgvQuoteHistory.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQuoteHistory_CellContentClick);
            this.dgvQuoteHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQuoteHistory_CellDoubleClick);
            this.dgvQuoteHistory.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvQuoteHistory_DataBindingComplete);
            // 
            // Quote_Date
            // 
            dataGridViewCellStyle25.Format = "d";
            this.Quote_Date.DefaultCellStyle = dataGridViewCellStyle25;
            this.Quote_Date.HeaderText = "Date";
            this.Quote_Date.Name = "Quote_Date";
            this.Quote_Date.ReadOnly = true;
            this.Quote_Date.Width = 80;
            // 
            // Quote_ID
            // 
            this.Quote_ID.DataPropertyName = "Quote_ID";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.Color.Blue;
            this.Quote_ID.DefaultCellStyle = dataGridViewCellStyle26;
            this.Quote_ID.HeaderText = "Quote ID";
            this.Quote_ID.Name = "Quote_ID";
            this.Quote_ID.ReadOnly = true;
            this.Quote_ID.Width = 60;
            // 
            // qCustomer_Name
            // 
            this.qCustomer_Name.DataPropertyName = "Customer";
            this.qCustomer_Name.HeaderText = "Customer";
            this.qCustomer_Name.Name = "qCustomer_Name";
            this.qCustomer_Name.ReadOnly = true;
            this.qCustomer_Name.Width = 120;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "Line_No";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewTextBoxColumn12.HeaderText = "I/N";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Width = 40;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.DataPropertyName = "Qty";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn13.DefaultCellStyle = dataGridViewCellStyle28;
            this.dataGridViewTextBoxColumn13.HeaderText = "Qty";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.Width = 60;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DataPropertyName = "UOM";
            this.dataGridViewTextBoxColumn14.HeaderText = "UOM";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.Width = 70;
            // 
            // qBase_Price
            // 
            this.qBase_Price.DataPropertyName = "Base_Price";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.Format = "N2";
            this.qBase_Price.DefaultCellStyle = dataGridViewCellStyle29;
            this.qBase_Price.HeaderText = "Base (£)";
            this.qBase_Price.Name = "qBase_Price";
            this.qBase_Price.ReadOnly = true;
            // 
            // q_Mark_Up
            // 
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.q_Mark_Up.DefaultCellStyle = dataGridViewCellStyle30;
            this.q_Mark_Up.HeaderText = "M/U (%)";
            this.q_Mark_Up.Name = "q_Mark_Up";
            this.q_Mark_Up.ReadOnly = true;
            this.q_Mark_Up.Width = 40;
            // 
            // qUnit_Price
            // 
            this.qUnit_Price.DataPropertyName = "Unit_Price";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle31.Format = "N2";
            this.qUnit_Price.DefaultCellStyle = dataGridViewCellStyle31;
            this.qUnit_Price.HeaderText = "Unit (£)";
            this.qUnit_Price.Name = "qUnit_Price";
            this.qUnit_Price.ReadOnly = true;
            // 
            // qNet_Price
            // 
            this.qNet_Price.DataPropertyName = "Net_Price";
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle32.Format = "N2";
            this.qNet_Price.DefaultCellStyle = dataGridViewCellStyle32;
            this.qNet_Price.HeaderText = "Net (£)";
            this.qNet_Price.Name = "qNet_Price";
            this.qNet_Price.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn19.DataPropertyName = "Notes";
            this.dataGridViewTextBoxColumn19.HeaderText = "Notes";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.HeaderText = "Company_ID";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            this.dataGridViewTextBoxColumn20.Visible = false;
            // 
            // Detail_ID
            // 
            this.Detail_ID.DataPropertyName = "Detail_ID";
            this.Detail_ID.HeaderText = "Detail_ID";
            this.Detail_ID.Name = "Detail_ID";
            this.Detail_ID.ReadOnly = true;
            this.Detail_ID.Visible = false;
            // 
            // tpPRoductionHistory
            // 
            this.tpPRoductionHistory.Controls.Add(this.txtProductionOrderManTotal);
            this.tpPRoductionHistory.Controls.Add(this.txtProductionOrdersTotal);
            this.tpPRoductionHistory.Controls.Add(this.dgvProductionHistory);
            this.tpPRoductionHistory.Location = new System.Drawing.Point(4, 22);
            this.tpPRoductionHistory.Name = "tpPRoductionHistory";
            this.tpPRoductionHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tpPRoductionHistory.Size = new System.Drawing.Size(1547, 716);
            this.tpPRoductionHistory.TabIndex = 10;
            this.tpPRoductionHistory.Text = "Production History";
            this.tpPRoductionHistory.UseVisualStyleBackColor = true;
            // 
            // txtProductionOrderManTotal
            // 
            this.txtProductionOrderManTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtProductionOrderManTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProductionOrderManTotal.Location = new System.Drawing.Point(631, 690);
            this.txtProductionOrderManTotal.Name = "txtProductionOrderManTotal";
            this.txtProductionOrderManTotal.ReadOnly = true;
            this.txtProductionOrderManTotal.Size = new System.Drawing.Size(102, 20);
            this.txtProductionOrderManTotal.TabIndex = 10;
            this.txtProductionOrderManTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtProductionOrdersTotal
            // 
            this.txtProductionOrdersTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtProductionOrdersTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProductionOrdersTotal.Location = new System.Drawing.Point(739, 690);
            this.txtProductionOrdersTotal.Name = "txtProductionOrdersTotal";
            this.txtProductionOrdersTotal.ReadOnly = true;
            this.txtProductionOrdersTotal.Size = new System.Drawing.Size(102, 20);
            this.txtProductionOrdersTotal.TabIndex = 9;
            this.txtProductionOrdersTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dgvProductionHistory
            // 
            this.dgvProductionHistory.AllowUserToAddRows = false;
            this.dgvProductionHistory.AllowUserToDeleteRows = false;
            this.dgvProductionHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProductionHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProductionHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PRO_ID,
            this.phSOID,
            this.PRO_Date,
            this.dataGridViewTextBoxColumn3,
            this.PRO_Qty,
            this.PRO_Qty_Complete,
            this.dataGridViewTextBoxColumn17,
            this.PRO_Date_Completed});
            this.dgvProductionHistory.Location = new System.Drawing.Point(3, 3);
            this.dgvProductionHistory.Name = "dgvProductionHistory";
            this.dgvProductionHistory.ReadOnly = true;
            this.dgvProductionHistory.Size = new System.Drawing.Size(1538, 681);
            this.dgvProductionHistory.TabIndex = 1;
            this.dgvProductionHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductionHistory_CellDoubleClick);
            this.dgvProductionHistory.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvProductionHistory_Paint);
            // 
            // PRO_ID
            // 
            this.PRO_ID.DataPropertyName = "PRO_ID";
            dataGridViewCellStyle33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle33.ForeColor = System.Drawing.Color.Blue;
            this.PRO_ID.DefaultCellStyle = dataGridViewCellStyle33;
            this.PRO_ID.HeaderText = "PRO ID";
            this.PRO_ID.Name = "PRO_ID";
            this.PRO_ID.ReadOnly = true;
            // 
            // phSOID
            // 
            this.phSOID.DataPropertyName = "SO_ID";
            dataGridViewCellStyle34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle34.ForeColor = System.Drawing.Color.Blue;
            this.phSOID.DefaultCellStyle = dataGridViewCellStyle34;
            this.phSOID.HeaderText = "SO ID";
            this.phSOID.Name = "phSOID";
            this.phSOID.ReadOnly = true;
            // 
            // PRO_Date
            // 
            this.PRO_Date.DataPropertyName = "PRO_Date";
            dataGridViewCellStyle35.Format = "d";
            this.PRO_Date.DefaultCellStyle = dataGridViewCellStyle35;
            this.PRO_Date.HeaderText = "Date";
            this.PRO_Date.Name = "PRO_Date";
            this.PRO_Date.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Company_Name";
            this.dataGridViewTextBoxColumn3.HeaderText = "Customer";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 300;
            // 
            // PRO_Qty
            // 
            this.PRO_Qty.DataPropertyName = "Man_Qty";
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PRO_Qty.DefaultCellStyle = dataGridViewCellStyle36;
            this.PRO_Qty.HeaderText = "Man. Qty";
            this.PRO_Qty.Name = "PRO_Qty";
            this.PRO_Qty.ReadOnly = true;
            this.PRO_Qty.ToolTipText = "Original Manufacture Qty";
            // 
            // PRO_Qty_Complete
            // 
            this.PRO_Qty_Complete.DataPropertyName = "Qty_Complete";
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PRO_Qty_Complete.DefaultCellStyle = dataGridViewCellStyle37;
            this.PRO_Qty_Complete.HeaderText = "Qty Complete";
            this.PRO_Qty_Complete.Name = "PRO_Qty_Complete";
            this.PRO_Qty_Complete.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn17.HeaderText = "Internal Notes";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            // 
            // PRO_Date_Completed
            // 
            this.PRO_Date_Completed.DataPropertyName = "Completed_On";
            dataGridViewCellStyle38.Format = "d";
            this.PRO_Date_Completed.DefaultCellStyle = dataGridViewCellStyle38;
            this.PRO_Date_Completed.HeaderText = "Date Completed";
            this.PRO_Date_Completed.Name = "PRO_Date_Completed";
            this.PRO_Date_Completed.ReadOnly = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvProductionOrderHistory);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1547, 716);
            this.tabPage2.TabIndex = 9;
            this.tabPage2.Text = "Currently In Production";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvProductionOrderHistory
            // 
            this.dgvProductionOrderHistory.AllowUserToAddRows = false;
            this.dgvProductionOrderHistory.AllowUserToDeleteRows = false;
            this.dgvProductionOrderHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProductionOrderHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PROD_ID,
            this.pSO_ID,
            this.PROD_Date,
            this.pCustomer_Name,
            this.pQty,
            this.pQty_Complete,
            this.pInternal_Notes});
            this.dgvProductionOrderHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProductionOrderHistory.Location = new System.Drawing.Point(3, 3);
            this.dgvProductionOrderHistory.Name = "dgvProductionOrderHistory";
            this.dgvProductionOrderHistory.ReadOnly = true;
            this.dgvProductionOrderHistory.Size = new System.Drawing.Size(1541, 710);
            this.dgvProductionOrderHistory.TabIndex = 0;
            this.dgvProductionOrderHistory.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductionOrderHistory_CellContentClick);
            this.dgvProductionOrderHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductionOrderHistory_CellDoubleClick);
            this.dgvProductionOrderHistory.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvProductionOrderHistory_DataBindingComplete);
            // 
            // PROD_ID
            // 
            this.PROD_ID.DataPropertyName = "PRO_ID";
            dataGridViewCellStyle39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle39.ForeColor = System.Drawing.Color.Blue;
            this.PROD_ID.DefaultCellStyle = dataGridViewCellStyle39;
            this.PROD_ID.HeaderText = "PRO ID";
            this.PROD_ID.Name = "PROD_ID";
            this.PROD_ID.ReadOnly = true;
            // 
            // pSO_ID
            // 
            this.pSO_ID.DataPropertyName = "SO_ID";
        }
    }
}
