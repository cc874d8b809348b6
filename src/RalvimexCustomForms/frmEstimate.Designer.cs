using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmEstimate : System.Windows.Forms.Form
    {
        /// <summary>
        /// Docked panels are added with the fill panel before the splitter, bottom and top panels
        /// so it takes the remaining space; lblLoading is added first so it stays on top.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlTop = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            panel5 = new System.Windows.Forms.Panel();
            txtQANotes = new System.Windows.Forms.TextBox();
            label11 = new System.Windows.Forms.Label();
            panel3 = new System.Windows.Forms.Panel();
            txtExternalNotes = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            panel6 = new System.Windows.Forms.Panel();
            txtInternalNotes = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            pnlTopSubLevel = new System.Windows.Forms.Panel();
            txtSubCopiedFrom = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            btnSubLevelReselctRoutingSource = new System.Windows.Forms.Button();
            btnSaveRoutingBack = new System.Windows.Forms.Button();
            subLevelAttachments = new System.Windows.Forms.Button();
            txtSubLevelIssueLevel = new System.Windows.Forms.TextBox();
            label19 = new System.Windows.Forms.Label();
            txtSubLevelDescription = new System.Windows.Forms.TextBox();
            txtSubLevelProductCode = new System.Windows.Forms.TextBox();
            label21 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            cbCCRequired = new System.Windows.Forms.CheckBox();
            cbFairRequired = new System.Windows.Forms.CheckBox();
            txtCopiedFrom = new System.Windows.Forms.TextBox();
            label16 = new System.Windows.Forms.Label();
            btnReselectRoutingSource = new System.Windows.Forms.Button();
            btnUpdateProductRouting = new System.Windows.Forms.Button();
            btnAttachments = new System.Windows.Forms.Button();
            txtIssueLevel = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            txtEstimationNo = new System.Windows.Forms.TextBox();
            txtDescription = new System.Windows.Forms.TextBox();
            txtPartNo = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            txtManQty = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            txtReqQty = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            rawMaterialProductCodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            linkCurrentLineToPurchaseEnquiryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            removeSupplierNonRoutingLinesOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exportGridToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            addProductToDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            viewProductHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            updateWorkCentreRatesForAllLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            correctUpdateRoutingToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            restoreDeletedLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            resetGridStylesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            pnlBottom = new System.Windows.Forms.Panel();
            panel12 = new System.Windows.Forms.Panel();
            btnRefreshBatchQty = new System.Windows.Forms.Button();
            panel11 = new System.Windows.Forms.Panel();
            btnViewChangeHistory = new System.Windows.Forms.Button();
            btnPrint = new System.Windows.Forms.Button();
            btnAddFreeIssue = new System.Windows.Forms.Button();
            btnAddFinal = new System.Windows.Forms.Button();
            btnLookupInternal = new System.Windows.Forms.Button();
            txtInternalContact = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            cbComplete = new System.Windows.Forms.CheckBox();
            panel8 = new System.Windows.Forms.Panel();
            txtMUValue = new System.Windows.Forms.TextBox();
            btnSummary = new System.Windows.Forms.Button();
            label12 = new System.Windows.Forms.Label();
            txtUnitPrice = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            txtMarkup = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            txtBasePrice = new System.Windows.Forms.TextBox();
            label13 = new System.Windows.Forms.Label();
            txtEstimationTotal = new System.Windows.Forms.TextBox();
            txtTotalManufactureTime = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            splitter1 = new System.Windows.Forms.Splitter();
            pnlMiddle2 = new System.Windows.Forms.Panel();
            groupBox3 = new System.Windows.Forms.GroupBox();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            combiID = new DevExpress.XtraGrid.Columns.GridColumn();
            combiCurrentType = new DevExpress.XtraGrid.Columns.GridColumn();
            combiProductCode = new DevExpress.XtraGrid.Columns.GridColumn();
            combiStage = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            combiSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            combiRouting = new DevExpress.XtraGrid.Columns.GridColumn();
            combiWorkCentre = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            combiHourlyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            combiRequiredProductCode = new DevExpress.XtraGrid.Columns.GridColumn();
            combiRequiredProductCodeID = new DevExpress.XtraGrid.Columns.GridColumn();
            combiIssueLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            Product_Type_Abb = new DevExpress.XtraGrid.Columns.GridColumn();
            combiDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            combiSupplierName = new DevExpress.XtraGrid.Columns.GridColumn();
            combiSupplierID = new DevExpress.XtraGrid.Columns.GridColumn();
            combiPEIN = new DevExpress.XtraGrid.Columns.GridColumn();
            combiPEID = new DevExpress.XtraGrid.Columns.GridColumn();
            combiCC = new DevExpress.XtraGrid.Columns.GridColumn();
            combiCA = new DevExpress.XtraGrid.Columns.GridColumn();
            combiCCM = new DevExpress.XtraGrid.Columns.GridColumn();
            combiTesting = new DevExpress.XtraGrid.Columns.GridColumn();
            combiQty = new DevExpress.XtraGrid.Columns.GridColumn();
            combiUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            UOM_Length = new DevExpress.XtraGrid.Columns.GridColumn();
            Component_Length = new DevExpress.XtraGrid.Columns.GridColumn();
            Total_Size = new DevExpress.XtraGrid.Columns.GridColumn();
            RO_Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            combiSetBatchCost = new DevExpress.XtraGrid.Columns.GridColumn();
            Other_Costs = new DevExpress.XtraGrid.Columns.GridColumn();
            combiMFROrderQty = new DevExpress.XtraGrid.Columns.GridColumn();
            combiRMCost = new DevExpress.XtraGrid.Columns.GridColumn();
            combiUnitCost = new DevExpress.XtraGrid.Columns.GridColumn();
            combiDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            combiCarriage = new DevExpress.XtraGrid.Columns.GridColumn();
            combiToolNo = new DevExpress.XtraGrid.Columns.GridColumn();
            combiProgNo = new DevExpress.XtraGrid.Columns.GridColumn();
            combiProgMins = new DevExpress.XtraGrid.Columns.GridColumn();
            combiSetMins = new DevExpress.XtraGrid.Columns.GridColumn();
            combiRunMins = new DevExpress.XtraGrid.Columns.GridColumn();
            combiTotalHours = new DevExpress.XtraGrid.Columns.GridColumn();
            combiTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            combiInternalNotes = new DevExpress.XtraGrid.Columns.GridColumn();
            combiExternalNotes = new DevExpress.XtraGrid.Columns.GridColumn();
            combiFiles = new DevExpress.XtraGrid.Columns.GridColumn();
            combiDays = new DevExpress.XtraGrid.Columns.GridColumn();
            combiUse = new DevExpress.XtraGrid.Columns.GridColumn();
            combiProgHours = new DevExpress.XtraGrid.Columns.GridColumn();
            combiSetHours = new DevExpress.XtraGrid.Columns.GridColumn();
            combiRunHours = new DevExpress.XtraGrid.Columns.GridColumn();
            Nominal_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            Nominal_Description = new DevExpress.XtraGrid.Columns.GridColumn();
            SLC = new DevExpress.XtraGrid.Columns.GridColumn();
            Quoted = new DevExpress.XtraGrid.Columns.GridColumn();
            combiSRE = new DevExpress.XtraGrid.Columns.GridColumn();
            combiPDB = new DevExpress.XtraGrid.Columns.GridColumn();
            SPE_RN = new DevExpress.XtraGrid.Columns.GridColumn();
            Minimum_Order_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            Supplier_Part_No = new DevExpress.XtraGrid.Columns.GridColumn();
            Quoted_Estimated = new DevExpress.XtraGrid.Columns.GridColumn();
            Run_As_Second_MC = new DevExpress.XtraGrid.Columns.GridColumn();
            Inspection_Required = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            panel13 = new System.Windows.Forms.Panel();
            btnUpdateWCRates = new System.Windows.Forms.Button();
            btnGenerateAlternativeLives = new System.Windows.Forms.Button();
            btnImport = new System.Windows.Forms.Button();
            txtCombiSetBatchTotal = new System.Windows.Forms.TextBox();
            txtCombiCariageTotal = new System.Windows.Forms.TextBox();
            txtCombiUnitCostTotal = new System.Windows.Forms.TextBox();
            txtCombiTotalHoursTotal = new System.Windows.Forms.TextBox();
            txtCombiRunMinsTotal = new System.Windows.Forms.TextBox();
            txtCombiProgMinsTotal = new System.Windows.Forms.TextBox();
            txtCombiSetMinsTotal = new System.Windows.Forms.TextBox();
            txtCombiTotal = new System.Windows.Forms.TextBox();
            btnCombiRaisePE = new System.Windows.Forms.Button();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            lblLoading = new System.Windows.Forms.Label();
            pnlTop.SuspendLayout();
            panel2.SuspendLayout();
            panel5.SuspendLayout();
            panel3.SuspendLayout();
            panel6.SuspendLayout();
            pnlTopSubLevel.SuspendLayout();
            panel1.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            pnlBottom.SuspendLayout();
            panel12.SuspendLayout();
            panel11.SuspendLayout();
            panel8.SuspendLayout();
            pnlMiddle2.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox1).BeginInit();
            panel13.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(panel2);
            pnlTop.Controls.Add(pnlTopSubLevel);
            pnlTop.Controls.Add(panel1);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            pnlTop.Size = new System.Drawing.Size(1738, 123);
            pnlTop.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.Controls.Add(panel5);
            panel2.Controls.Add(panel3);
            panel2.Controls.Add(panel6);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 34);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1738, 54);
            panel2.TabIndex = 23;
            // 
            // panel5
            // 
            panel5.Controls.Add(txtQANotes);
            panel5.Controls.Add(label11);
            panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            panel5.Location = new System.Drawing.Point(780, 0);
            panel5.Name = "panel5";
            panel5.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            panel5.Size = new System.Drawing.Size(958, 54);
            panel5.TabIndex = 21;
            // 
            // txtQANotes
            // 
            txtQANotes.Dock = System.Windows.Forms.DockStyle.Fill;
            txtQANotes.Location = new System.Drawing.Point(10, 13);
            txtQANotes.Multiline = true;
            txtQANotes.Name = "txtQANotes";
            txtQANotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtQANotes.Size = new System.Drawing.Size(938, 41);
            txtQANotes.TabIndex = 19;
            txtQANotes.TextChanged += txtExternalNotes_TextChanged;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Dock = System.Windows.Forms.DockStyle.Top;
            label11.Location = new System.Drawing.Point(10, 0);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(53, 13);
            label11.TabIndex = 18;
            label11.Text = "QA Notes";
            // 
            // panel3
            // 
            panel3.Controls.Add(txtExternalNotes);
            panel3.Controls.Add(label10);
            panel3.Dock = System.Windows.Forms.DockStyle.Left;
            panel3.Location = new System.Drawing.Point(390, 0);
            panel3.Name = "panel3";
            panel3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            panel3.Size = new System.Drawing.Size(390, 54);
            panel3.TabIndex = 20;
            // 
            // txtExternalNotes
            // 
            txtExternalNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            txtExternalNotes.Location = new System.Drawing.Point(10, 13);
            txtExternalNotes.Multiline = true;
            txtExternalNotes.Name = "txtExternalNotes";
            txtExternalNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtExternalNotes.Size = new System.Drawing.Size(380, 41);
            txtExternalNotes.TabIndex = 19;
            txtExternalNotes.TextChanged += txtExternalNotes_TextChanged;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Dock = System.Windows.Forms.DockStyle.Top;
            label10.Location = new System.Drawing.Point(10, 0);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(76, 13);
            label10.TabIndex = 16;
            label10.Text = "External Notes";
            // 
            // panel6
            // 
            panel6.Controls.Add(txtInternalNotes);
            panel6.Controls.Add(label2);
            panel6.Dock = System.Windows.Forms.DockStyle.Left;
            panel6.Location = new System.Drawing.Point(0, 0);
            panel6.Name = "panel6";
            panel6.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            panel6.Size = new System.Drawing.Size(390, 54);
            panel6.TabIndex = 22;
            // 
            // txtInternalNotes
            // 
            txtInternalNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            txtInternalNotes.Location = new System.Drawing.Point(14, 13);
            txtInternalNotes.Multiline = true;
            txtInternalNotes.Name = "txtInternalNotes";
            txtInternalNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtInternalNotes.Size = new System.Drawing.Size(376, 41);
            txtInternalNotes.TabIndex = 19;
            txtInternalNotes.TextChanged += txtExternalNotes_TextChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Top;
            label2.Location = new System.Drawing.Point(14, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(73, 13);
            label2.TabIndex = 18;
            label2.Text = "Internal Notes";
            // 
            // pnlTopSubLevel
            // 
            pnlTopSubLevel.Controls.Add(txtSubCopiedFrom);
            pnlTopSubLevel.Controls.Add(label17);
            pnlTopSubLevel.Controls.Add(btnSubLevelReselctRoutingSource);
            pnlTopSubLevel.Controls.Add(btnSaveRoutingBack);
            pnlTopSubLevel.Controls.Add(subLevelAttachments);
            pnlTopSubLevel.Controls.Add(txtSubLevelIssueLevel);
            pnlTopSubLevel.Controls.Add(label19);
            pnlTopSubLevel.Controls.Add(txtSubLevelDescription);
            pnlTopSubLevel.Controls.Add(txtSubLevelProductCode);
            pnlTopSubLevel.Controls.Add(label21);
            pnlTopSubLevel.Controls.Add(label22);
            pnlTopSubLevel.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlTopSubLevel.Location = new System.Drawing.Point(0, 88);
            pnlTopSubLevel.Name = "pnlTopSubLevel";
            pnlTopSubLevel.Size = new System.Drawing.Size(1738, 31);
            pnlTopSubLevel.TabIndex = 24;
            pnlTopSubLevel.Visible = false;
            // 
            // txtSubCopiedFrom
            // 
            txtSubCopiedFrom.Location = new System.Drawing.Point(770, 8);
            txtSubCopiedFrom.Name = "txtSubCopiedFrom";
            txtSubCopiedFrom.ReadOnly = true;
            txtSubCopiedFrom.Size = new System.Drawing.Size(84, 20);
            txtSubCopiedFrom.TabIndex = 1909;
            txtSubCopiedFrom.TabStop = false;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(700, 11);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(66, 13);
            label17.TabIndex = 1908;
            label17.Text = "Copied From";
            // 
            // btnSubLevelReselctRoutingSource
            // 
            btnSubLevelReselctRoutingSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnSubLevelReselctRoutingSource.ForeColor = System.Drawing.Color.Black;
            btnSubLevelReselctRoutingSource.Image = Properties.Resources.navigate_down_icon_s;
            btnSubLevelReselctRoutingSource.Location = new System.Drawing.Point(310, 4);
            btnSubLevelReselctRoutingSource.Name = "btnSubLevelReselctRoutingSource";
            btnSubLevelReselctRoutingSource.Size = new System.Drawing.Size(29, 26);
            btnSubLevelReselctRoutingSource.TabIndex = 1905;
            toolTip1.SetToolTip(btnSubLevelReselctRoutingSource, "Re-Select Routing Source");
            btnSubLevelReselctRoutingSource.UseVisualStyleBackColor = true;
            btnSubLevelReselctRoutingSource.Click += btnSubLevelReselctRoutingSource_Click;
            // 
            // btnSaveRoutingBack
            // 
            btnSaveRoutingBack.BackgroundImage = Properties.Resources.MasterRouting2;
            btnSaveRoutingBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btnSaveRoutingBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnSaveRoutingBack.ForeColor = System.Drawing.Color.Black;
            btnSaveRoutingBack.Location = new System.Drawing.Point(338, 4);
            btnSaveRoutingBack.Name = "btnSaveRoutingBack";
            btnSaveRoutingBack.Size = new System.Drawing.Size(29, 26);
            btnSaveRoutingBack.TabIndex = 1904;
            toolTip1.SetToolTip(btnSaveRoutingBack, "Save Current Routing Back As Default For Product");
            btnSaveRoutingBack.UseVisualStyleBackColor = true;
            btnSaveRoutingBack.Click += button2_Click;
            // 
            // subLevelAttachments
            // 
            subLevelAttachments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            subLevelAttachments.ForeColor = System.Drawing.Color.Black;
            subLevelAttachments.Image = Properties.Resources.paper_clip;
            subLevelAttachments.Location = new System.Drawing.Point(282, 4);
            subLevelAttachments.Name = "subLevelAttachments";
            subLevelAttachments.Size = new System.Drawing.Size(29, 26);
            subLevelAttachments.TabIndex = 1903;
            toolTip1.SetToolTip(subLevelAttachments, "View Product Attachments");
            subLevelAttachments.UseVisualStyleBackColor = true;
            subLevelAttachments.Click += subLevelAttachments_Click;
            // 
            // txtSubLevelIssueLevel
            // 
            txtSubLevelIssueLevel.ForeColor = System.Drawing.Color.Black;
            txtSubLevelIssueLevel.Location = new System.Drawing.Point(244, 8);
            txtSubLevelIssueLevel.Name = "txtSubLevelIssueLevel";
            txtSubLevelIssueLevel.ReadOnly = true;
            txtSubLevelIssueLevel.Size = new System.Drawing.Size(35, 20);
            txtSubLevelIssueLevel.TabIndex = 17;
            txtSubLevelIssueLevel.TabStop = false;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.ForeColor = System.Drawing.Color.Black;
            label19.Location = new System.Drawing.Point(218, 11);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(21, 13);
            label19.TabIndex = 16;
            label19.Text = "I/L";
            // 
            // txtSubLevelDescription
            // 
            txtSubLevelDescription.ForeColor = System.Drawing.Color.Black;
            txtSubLevelDescription.Location = new System.Drawing.Point(434, 8);
            txtSubLevelDescription.Name = "txtSubLevelDescription";
            txtSubLevelDescription.ReadOnly = true;
            txtSubLevelDescription.Size = new System.Drawing.Size(252, 20);
            txtSubLevelDescription.TabIndex = 3;
            txtSubLevelDescription.TabStop = false;
            // 
            // txtSubLevelProductCode
            // 
            txtSubLevelProductCode.ForeColor = System.Drawing.Color.Black;
            txtSubLevelProductCode.Location = new System.Drawing.Point(130, 8);
            txtSubLevelProductCode.Name = "txtSubLevelProductCode";
            txtSubLevelProductCode.ReadOnly = true;
            txtSubLevelProductCode.Size = new System.Drawing.Size(84, 20);
            txtSubLevelProductCode.TabIndex = 15;
            txtSubLevelProductCode.TabStop = false;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.ForeColor = System.Drawing.Color.Black;
            label21.Location = new System.Drawing.Point(374, 11);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(60, 13);
            label21.TabIndex = 2;
            label21.Text = "Description";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.ForeColor = System.Drawing.Color.Black;
            label22.Location = new System.Drawing.Point(11, 11);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(111, 13);
            label22.TabIndex = 14;
            label22.Text = "Sub-Level Prod. Code";
            // 
            // panel1
            // 
            panel1.Controls.Add(cbCCRequired);
            panel1.Controls.Add(cbFairRequired);
            panel1.Controls.Add(txtCopiedFrom);
            panel1.Controls.Add(label16);
            panel1.Controls.Add(btnReselectRoutingSource);
            panel1.Controls.Add(btnUpdateProductRouting);
            panel1.Controls.Add(btnAttachments);
            panel1.Controls.Add(txtIssueLevel);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtEstimationNo);
            panel1.Controls.Add(txtDescription);
            panel1.Controls.Add(txtPartNo);
            panel1.Controls.Add(label9);
            panel1.Controls.Add(label8);
            panel1.Controls.Add(txtManQty);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(txtReqQty);
            panel1.Controls.Add(label6);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1738, 34);
            panel1.TabIndex = 22;
            panel1.Paint += panel1_Paint;
            // 
            // cbCCRequired
            // 
            cbCCRequired.AutoSize = true;
            cbCCRequired.Location = new System.Drawing.Point(1176, 9);
            cbCCRequired.Name = "cbCCRequired";
            cbCCRequired.Size = new System.Drawing.Size(86, 17);
            cbCCRequired.TabIndex = 1909;
            cbCCRequired.Text = "CC Required";
            cbCCRequired.UseVisualStyleBackColor = true;
            cbCCRequired.CheckedChanged += cbCCRequired_CheckedChanged;
            cbCCRequired.Click += cbCCRequired_Click;
            // 
            // cbFairRequired
            // 
            cbFairRequired.AutoSize = true;
            cbFairRequired.Location = new System.Drawing.Point(1074, 9);
            cbFairRequired.Name = "cbFairRequired";
            cbFairRequired.Size = new System.Drawing.Size(96, 17);
            cbFairRequired.TabIndex = 1908;
            cbFairRequired.Text = "FAIR Required";
            cbFairRequired.UseVisualStyleBackColor = true;
            cbFairRequired.Click += cbFairRequired_Click;
            // 
            // txtCopiedFrom
            // 
            txtCopiedFrom.Location = new System.Drawing.Point(937, 6);
            txtCopiedFrom.Name = "txtCopiedFrom";
            txtCopiedFrom.ReadOnly = true;
            txtCopiedFrom.Size = new System.Drawing.Size(131, 20);
            txtCopiedFrom.TabIndex = 1907;
            txtCopiedFrom.TabStop = false;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(867, 9);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(66, 13);
            label16.TabIndex = 1906;
            label16.Text = "Copied From";
            // 
            // btnReselectRoutingSource
            // 
            btnReselectRoutingSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnReselectRoutingSource.ForeColor = System.Drawing.Color.Black;
            btnReselectRoutingSource.Image = Properties.Resources.navigate_down_icon_s;
            btnReselectRoutingSource.Location = new System.Drawing.Point(474, 3);
            btnReselectRoutingSource.Name = "btnReselectRoutingSource";
            btnReselectRoutingSource.Size = new System.Drawing.Size(29, 26);
            btnReselectRoutingSource.TabIndex = 1905;
            toolTip1.SetToolTip(btnReselectRoutingSource, "Re-Select Routing Source");
            btnReselectRoutingSource.UseVisualStyleBackColor = true;
            btnReselectRoutingSource.Click += btnReselectRoutingSource_Click;
            // 
            // btnUpdateProductRouting
            // 
            btnUpdateProductRouting.BackgroundImage = Properties.Resources.MasterRouting2;
            btnUpdateProductRouting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            btnUpdateProductRouting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnUpdateProductRouting.ForeColor = System.Drawing.Color.Black;
            btnUpdateProductRouting.Location = new System.Drawing.Point(502, 3);
            btnUpdateProductRouting.Name = "btnUpdateProductRouting";
            btnUpdateProductRouting.Size = new System.Drawing.Size(29, 26);
            btnUpdateProductRouting.TabIndex = 1904;
            toolTip1.SetToolTip(btnUpdateProductRouting, "Save Current Routing Back To Product (With Option To Set As Master Routing)");
            btnUpdateProductRouting.UseVisualStyleBackColor = true;
            btnUpdateProductRouting.Click += btnUpdateProductRouting_Click;
            // 
            // btnAttachments
            // 
            btnAttachments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnAttachments.ForeColor = System.Drawing.Color.Black;
            btnAttachments.Image = Properties.Resources.paper_clip;
            btnAttachments.Location = new System.Drawing.Point(446, 3);
            btnAttachments.Name = "btnAttachments";
            btnAttachments.Size = new System.Drawing.Size(29, 26);
            btnAttachments.TabIndex = 1903;
            toolTip1.SetToolTip(btnAttachments, "View Product Attachments");
            btnAttachments.UseVisualStyleBackColor = true;
            btnAttachments.Click += btnAttachments_Click;
            // 
            // txtIssueLevel
            // 
            txtIssueLevel.Location = new System.Drawing.Point(408, 6);
            txtIssueLevel.Name = "txtIssueLevel";
            txtIssueLevel.ReadOnly = true;
            txtIssueLevel.Size = new System.Drawing.Size(35, 20);
            txtIssueLevel.TabIndex = 17;
            txtIssueLevel.TabStop = false;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(382, 9);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(21, 13);
            label3.TabIndex = 16;
            label3.Text = "I/L";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(11, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(71, 13);
            label1.TabIndex = 0;
            label1.Text = "Enq. No. / IN";
            // 
            // txtEstimationNo
            // 
            txtEstimationNo.Location = new System.Drawing.Point(88, 6);
            txtEstimationNo.Name = "txtEstimationNo";
            txtEstimationNo.ReadOnly = true;
            txtEstimationNo.Size = new System.Drawing.Size(66, 20);
            txtEstimationNo.TabIndex = 1;
            txtEstimationNo.TabStop = false;
            // 
            // txtDescription
            // 
            txtDescription.Location = new System.Drawing.Point(602, 6);
            txtDescription.Name = "txtDescription";
            txtDescription.ReadOnly = true;
            txtDescription.Size = new System.Drawing.Size(252, 20);
            txtDescription.TabIndex = 3;
            txtDescription.TabStop = false;
            // 
            // txtPartNo
            // 
            txtPartNo.Location = new System.Drawing.Point(226, 6);
            txtPartNo.Name = "txtPartNo";
            txtPartNo.ReadOnly = true;
            txtPartNo.Size = new System.Drawing.Size(150, 20);
            txtPartNo.TabIndex = 15;
            txtPartNo.TabStop = false;
            txtPartNo.TextChanged += txtPartNo_TextChanged;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(542, 9);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(60, 13);
            label9.TabIndex = 2;
            label9.Text = "Description";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(164, 9);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(60, 13);
            label8.TabIndex = 14;
            label8.Text = "Prod. Code";
            // 
            // txtManQty
            // 
            txtManQty.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtManQty.Location = new System.Drawing.Point(1644, 6);
            txtManQty.Name = "txtManQty";
            txtManQty.ReadOnly = true;
            txtManQty.Size = new System.Drawing.Size(84, 20);
            txtManQty.TabIndex = 13;
            txtManQty.TextChanged += txtManQty_TextChanged;
            // 
            // label7
            // 
            label7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(1587, 9);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(50, 13);
            label7.TabIndex = 12;
            label7.Text = "Man. Qty";
            // 
            // txtReqQty
            // 
            txtReqQty.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtReqQty.Location = new System.Drawing.Point(1494, 6);
            txtReqQty.Name = "txtReqQty";
            txtReqQty.ReadOnly = true;
            txtReqQty.Size = new System.Drawing.Size(84, 20);
            txtReqQty.TabIndex = 11;
            txtReqQty.TabStop = false;
            // 
            // label6
            // 
            label6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(1440, 9);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(49, 13);
            label6.TabIndex = 10;
            label6.Text = "Req. Qty";
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { rawMaterialProductCodesToolStripMenuItem, linkCurrentLineToPurchaseEnquiryToolStripMenuItem, removeSupplierNonRoutingLinesOnlyToolStripMenuItem, exportGridToCSVToolStripMenuItem, addProductToDBToolStripMenuItem, viewProductHistoryToolStripMenuItem, updateWorkCentreRatesForAllLinesToolStripMenuItem, toolStripSeparator1, correctUpdateRoutingToolToolStripMenuItem, toolStripSeparator2, restoreDeletedLinesToolStripMenuItem, resetGridStylesToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(303, 280);
            // 
            // rawMaterialProductCodesToolStripMenuItem
            // 
            rawMaterialProductCodesToolStripMenuItem.Name = "rawMaterialProductCodesToolStripMenuItem";
            rawMaterialProductCodesToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            rawMaterialProductCodesToolStripMenuItem.Text = "Raw Material Product Codes";
            // 
            // linkCurrentLineToPurchaseEnquiryToolStripMenuItem
            // 
            linkCurrentLineToPurchaseEnquiryToolStripMenuItem.Name = "linkCurrentLineToPurchaseEnquiryToolStripMenuItem";
            linkCurrentLineToPurchaseEnquiryToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            linkCurrentLineToPurchaseEnquiryToolStripMenuItem.Text = "Link Current Line To Purchase Enquiry";
            linkCurrentLineToPurchaseEnquiryToolStripMenuItem.Click += linkCurrentLineToPurchaseEnquiryToolStripMenuItem_Click;
            // 
            // removeSupplierNonRoutingLinesOnlyToolStripMenuItem
            // 
            removeSupplierNonRoutingLinesOnlyToolStripMenuItem.Name = "removeSupplierNonRoutingLinesOnlyToolStripMenuItem";
            removeSupplierNonRoutingLinesOnlyToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            removeSupplierNonRoutingLinesOnlyToolStripMenuItem.Text = "Remove Supplier (Non-Routing Lines Only)";
            removeSupplierNonRoutingLinesOnlyToolStripMenuItem.Click += removeSupplierNonRoutingLinesOnlyToolStripMenuItem_Click;
            // 
            // exportGridToCSVToolStripMenuItem
            // 
            exportGridToCSVToolStripMenuItem.Name = "exportGridToCSVToolStripMenuItem";
            exportGridToCSVToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            exportGridToCSVToolStripMenuItem.Text = "Export Grid To Excel";
            exportGridToCSVToolStripMenuItem.Click += exportGridToCSVToolStripMenuItem_Click;
            // 
            // addProductToDBToolStripMenuItem
            // 
            addProductToDBToolStripMenuItem.Name = "addProductToDBToolStripMenuItem";
            addProductToDBToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            addProductToDBToolStripMenuItem.Text = "Add Product To DB";
            addProductToDBToolStripMenuItem.Click += addProductToDBToolStripMenuItem_Click;
            // 
            // viewProductHistoryToolStripMenuItem
            // 
            viewProductHistoryToolStripMenuItem.Name = "viewProductHistoryToolStripMenuItem";
            viewProductHistoryToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            viewProductHistoryToolStripMenuItem.Text = "View Product History";
            viewProductHistoryToolStripMenuItem.Click += viewProductHistoryToolStripMenuItem_Click;
            // 
            // updateWorkCentreRatesForAllLinesToolStripMenuItem
            // 
            updateWorkCentreRatesForAllLinesToolStripMenuItem.Name = "updateWorkCentreRatesForAllLinesToolStripMenuItem";
            updateWorkCentreRatesForAllLinesToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            updateWorkCentreRatesForAllLinesToolStripMenuItem.Text = "Update Work Centre Rates For All Lines";
            updateWorkCentreRatesForAllLinesToolStripMenuItem.Click += updateWorkCentreRatesForAllLinesToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(299, 6);
            // 
            // correctUpdateRoutingToolToolStripMenuItem
            // 
            correctUpdateRoutingToolToolStripMenuItem.Name = "correctUpdateRoutingToolToolStripMenuItem";
            correctUpdateRoutingToolToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            correctUpdateRoutingToolToolStripMenuItem.Text = "Correct / Update Routing Tool";
            correctUpdateRoutingToolToolStripMenuItem.Click += correctUpdateRoutingToolToolStripMenuItem_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(299, 6);
            // 
            // restoreDeletedLinesToolStripMenuItem
            // 
            restoreDeletedLinesToolStripMenuItem.Name = "restoreDeletedLinesToolStripMenuItem";
            restoreDeletedLinesToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            restoreDeletedLinesToolStripMenuItem.Text = "Restore Deleted Lines";
            restoreDeletedLinesToolStripMenuItem.Click += restoreDeletedLinesToolStripMenuItem_Click;
            // 
            // resetGridStylesToolStripMenuItem
            // 
            resetGridStylesToolStripMenuItem.Name = "resetGridStylesToolStripMenuItem";
            resetGridStylesToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            resetGridStylesToolStripMenuItem.Text = "Reopen with Simplified Layout";
            resetGridStylesToolStripMenuItem.Click += resetGridStylesToolStripMenuItem_Click;
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(panel12);
            pnlBottom.Controls.Add(panel11);
            pnlBottom.Controls.Add(panel8);
            pnlBottom.Controls.Add(txtTotalManufactureTime);
            pnlBottom.Controls.Add(label15);
            pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlBottom.Location = new System.Drawing.Point(0, 524);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new System.Drawing.Size(1738, 123);
            pnlBottom.TabIndex = 2;
            // 
            // panel12
            // 
            panel12.Controls.Add(btnRefreshBatchQty);
            panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            panel12.Location = new System.Drawing.Point(0, 0);
            panel12.Name = "panel12";
            panel12.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            panel12.Size = new System.Drawing.Size(1518, 90);
            panel12.TabIndex = 23;
            panel12.Visible = false;
            // 
            // btnRefreshBatchQty
            // 
            btnRefreshBatchQty.Image = Properties.Resources.refresh_icon3;
            btnRefreshBatchQty.Location = new System.Drawing.Point(16, 18);
            btnRefreshBatchQty.Name = "btnRefreshBatchQty";
            btnRefreshBatchQty.Size = new System.Drawing.Size(36, 33);
            btnRefreshBatchQty.TabIndex = 0;
            btnRefreshBatchQty.UseVisualStyleBackColor = true;
            btnRefreshBatchQty.Click += btnRefreshBatchQty_Click;
            // 
            // panel11
            // 
            panel11.Controls.Add(btnViewChangeHistory);
            panel11.Controls.Add(btnPrint);
            panel11.Controls.Add(btnAddFreeIssue);
            panel11.Controls.Add(btnAddFinal);
            panel11.Controls.Add(btnLookupInternal);
            panel11.Controls.Add(txtInternalContact);
            panel11.Controls.Add(label14);
            panel11.Controls.Add(cbComplete);
            panel11.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel11.Location = new System.Drawing.Point(0, 90);
            panel11.Name = "panel11";
            panel11.Size = new System.Drawing.Size(1518, 33);
            panel11.TabIndex = 22;
            // 
            // btnViewChangeHistory
            // 
            btnViewChangeHistory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnViewChangeHistory.ForeColor = System.Drawing.Color.Black;
            btnViewChangeHistory.Image = Properties.Resources.text;
            btnViewChangeHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnViewChangeHistory.Location = new System.Drawing.Point(946, 4);
            btnViewChangeHistory.Name = "btnViewChangeHistory";
            btnViewChangeHistory.Size = new System.Drawing.Size(105, 23);
            btnViewChangeHistory.TabIndex = 1912;
            btnViewChangeHistory.Text = "View Changes";
            btnViewChangeHistory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnViewChangeHistory, "Mark All Stage/Ops Complete");
            btnViewChangeHistory.UseVisualStyleBackColor = true;
            btnViewChangeHistory.Click += btnViewChangeHistory_Click;
            // 
            // btnPrint
            // 
            btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnPrint.Location = new System.Drawing.Point(1057, 4);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(69, 23);
            btnPrint.TabIndex = 1911;
            btnPrint.Text = "Print Grid";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += btnPrint_Click;
            // 
            // btnAddFreeIssue
            // 
            btnAddFreeIssue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnAddFreeIssue.Location = new System.Drawing.Point(1129, 4);
            btnAddFreeIssue.Name = "btnAddFreeIssue";
            btnAddFreeIssue.Size = new System.Drawing.Size(133, 23);
            btnAddFreeIssue.TabIndex = 1910;
            btnAddFreeIssue.Text = "Add Free Issue Material";
            btnAddFreeIssue.UseVisualStyleBackColor = true;
            btnAddFreeIssue.Click += btnAddFreeIssue_Click;
            // 
            // btnAddFinal
            // 
            btnAddFinal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnAddFinal.Location = new System.Drawing.Point(1265, 4);
            btnAddFinal.Name = "btnAddFinal";
            btnAddFinal.Size = new System.Drawing.Size(111, 23);
            btnAddFinal.TabIndex = 1909;
            btnAddFinal.Text = "Add Final Inspection";
            btnAddFinal.UseVisualStyleBackColor = true;
            btnAddFinal.Click += btnAddFinal_Click;
            // 
            // btnLookupInternal
            // 
            btnLookupInternal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnLookupInternal.ForeColor = System.Drawing.Color.Black;
            btnLookupInternal.Location = new System.Drawing.Point(228, 2);
            btnLookupInternal.Name = "btnLookupInternal";
            btnLookupInternal.Size = new System.Drawing.Size(24, 23);
            btnLookupInternal.TabIndex = 1906;
            btnLookupInternal.Text = "...";
            btnLookupInternal.UseVisualStyleBackColor = true;
            btnLookupInternal.Click += btnLookupInternal_Click;
            // 
            // txtInternalContact
            // 
            txtInternalContact.BackColor = System.Drawing.Color.WhiteSmoke;
            txtInternalContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtInternalContact.Location = new System.Drawing.Point(72, 4);
            txtInternalContact.Name = "txtInternalContact";
            txtInternalContact.ReadOnly = true;
            txtInternalContact.Size = new System.Drawing.Size(150, 21);
            txtInternalContact.TabIndex = 1908;
            txtInternalContact.TabStop = false;
            toolTip1.SetToolTip(txtInternalContact, "Our Contact");
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label14.ForeColor = System.Drawing.Color.Black;
            label14.Location = new System.Drawing.Point(11, 7);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(59, 15);
            label14.TabIndex = 1907;
            label14.Text = "Estimator";
            // 
            // cbComplete
            // 
            cbComplete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cbComplete.AutoSize = true;
            cbComplete.ForeColor = System.Drawing.Color.Red;
            cbComplete.Location = new System.Drawing.Point(1399, 8);
            cbComplete.Name = "cbComplete";
            cbComplete.Size = new System.Drawing.Size(113, 17);
            cbComplete.TabIndex = 21;
            cbComplete.Text = "Estimate Complete";
            cbComplete.UseVisualStyleBackColor = true;
            cbComplete.CheckedChanged += cbComplete_CheckedChanged;
            // 
            // panel8
            // 
            panel8.Controls.Add(txtMUValue);
            panel8.Controls.Add(btnSummary);
            panel8.Controls.Add(label12);
            panel8.Controls.Add(txtUnitPrice);
            panel8.Controls.Add(label5);
            panel8.Controls.Add(txtMarkup);
            panel8.Controls.Add(label4);
            panel8.Controls.Add(txtBasePrice);
            panel8.Controls.Add(label13);
            panel8.Controls.Add(txtEstimationTotal);
            panel8.Dock = System.Windows.Forms.DockStyle.Right;
            panel8.Location = new System.Drawing.Point(1518, 0);
            panel8.Name = "panel8";
            panel8.Size = new System.Drawing.Size(220, 123);
            panel8.TabIndex = 20;
            // 
            // txtMUValue
            // 
            txtMUValue.Location = new System.Drawing.Point(149, 69);
            txtMUValue.Name = "txtMUValue";
            txtMUValue.ReadOnly = true;
            txtMUValue.Size = new System.Drawing.Size(60, 20);
            txtMUValue.TabIndex = 23;
            txtMUValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnSummary
            // 
            btnSummary.Location = new System.Drawing.Point(13, 94);
            btnSummary.Name = "btnSummary";
            btnSummary.Size = new System.Drawing.Size(75, 23);
            btnSummary.TabIndex = 22;
            btnSummary.Text = "Summary";
            btnSummary.UseVisualStyleBackColor = true;
            btnSummary.Click += btnSummary_Click;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(108, 99);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(41, 13);
            label12.TabIndex = 20;
            label12.Text = "Unit (£)";
            // 
            // txtUnitPrice
            // 
            txtUnitPrice.Location = new System.Drawing.Point(149, 96);
            txtUnitPrice.Name = "txtUnitPrice";
            txtUnitPrice.Size = new System.Drawing.Size(60, 20);
            txtUnitPrice.TabIndex = 21;
            txtUnitPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtUnitPrice.Leave += txtUnitPrice_Leave;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(10, 72);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(70, 13);
            label5.TabIndex = 18;
            label5.Text = "MU +/- [%][£]";
            // 
            // txtMarkup
            // 
            txtMarkup.Location = new System.Drawing.Point(83, 69);
            txtMarkup.Name = "txtMarkup";
            txtMarkup.Size = new System.Drawing.Size(60, 20);
            txtMarkup.TabIndex = 19;
            txtMarkup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtMarkup.TextChanged += txtMarkup_TextChanged;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(103, 45);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(46, 13);
            label4.TabIndex = 16;
            label4.Text = "Base (£)";
            // 
            // txtBasePrice
            // 
            txtBasePrice.Location = new System.Drawing.Point(149, 42);
            txtBasePrice.Name = "txtBasePrice";
            txtBasePrice.ReadOnly = true;
            txtBasePrice.Size = new System.Drawing.Size(60, 20);
            txtBasePrice.TabIndex = 17;
            txtBasePrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(52, 18);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(97, 13);
            label13.TabIndex = 14;
            label13.Text = "Estimation Total (£)";
            // 
            // txtEstimationTotal
            // 
            txtEstimationTotal.Location = new System.Drawing.Point(149, 15);
            txtEstimationTotal.Name = "txtEstimationTotal";
            txtEstimationTotal.ReadOnly = true;
            txtEstimationTotal.Size = new System.Drawing.Size(60, 20);
            txtEstimationTotal.TabIndex = 15;
            txtEstimationTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalManufactureTime
            // 
            txtTotalManufactureTime.Location = new System.Drawing.Point(158, 12);
            txtTotalManufactureTime.Name = "txtTotalManufactureTime";
            txtTotalManufactureTime.ReadOnly = true;
            txtTotalManufactureTime.Size = new System.Drawing.Size(69, 20);
            txtTotalManufactureTime.TabIndex = 19;
            txtTotalManufactureTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTotalManufactureTime.Visible = false;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(11, 15);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(145, 13);
            label15.TabIndex = 18;
            label15.Text = "Total Manufacture Time (Hrs)\r\n";
            label15.Visible = false;
            // 
            // splitter1
            // 
            splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            splitter1.Location = new System.Drawing.Point(0, 521);
            splitter1.Name = "splitter1";
            splitter1.Size = new System.Drawing.Size(1738, 3);
            splitter1.TabIndex = 3;
            splitter1.TabStop = false;
            // 
            // pnlMiddle2
            // 
            pnlMiddle2.Controls.Add(groupBox3);
            pnlMiddle2.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMiddle2.Location = new System.Drawing.Point(0, 123);
            pnlMiddle2.Name = "pnlMiddle2";
            pnlMiddle2.Size = new System.Drawing.Size(1738, 398);
            pnlMiddle2.TabIndex = 4;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(gridControl1);
            groupBox3.Controls.Add(panel13);
            groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            groupBox3.Location = new System.Drawing.Point(0, 0);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(1738, 398);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Text = "Combi-Grid (Required Materials / Services / Routings)";
            // 
            // gridControl1
            // 
            gridControl1.ContextMenuStrip = contextMenuStrip1;
            gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl1.EmbeddedNavigator.Buttons.Append.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.First.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.Last.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.Next.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            gridControl1.EmbeddedNavigator.Enabled = false;
            gridControl1.Location = new System.Drawing.Point(3, 16);
            gridControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1, repositoryItemButtonEdit1, repositoryItemComboBox1, repositoryItemLookUpEdit1, repositoryItemTextEdit1 });
            gridControl1.Size = new System.Drawing.Size(1732, 350);
            gridControl1.TabIndex = 18;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            gridControl1.ProcessGridKey += gridControl1_ProcessGridKey;
            gridControl1.Paint += gridControl1_Paint;
            // 
            // gridView1
            // 
            gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            gridView1.Appearance.FocusedRow.Options.UseFont = true;
            gridView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            gridView1.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(211, 239, 250);
            gridView1.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(211, 239, 250);
            gridView1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(211, 239, 250);
            gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            gridView1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            gridView1.Appearance.SelectedRow.Options.UseFont = true;
            gridView1.ColumnPanelRowHeight = 60;
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { combiID, combiCurrentType, combiProductCode, combiStage, combiSelected, combiRouting, combiWorkCentre, combiHourlyRate, combiRequiredProductCode, combiRequiredProductCodeID, combiIssueLevel, Product_Type_Abb, combiDescription, combiSupplierName, combiSupplierID, combiPEIN, combiPEID, combiCC, combiCA, combiCCM, combiTesting, combiQty, combiUOM, UOM_Length, Component_Length, Total_Size, RO_Qty, combiSetBatchCost, Other_Costs, combiMFROrderQty, combiRMCost, combiUnitCost, combiDiscount, combiCarriage, combiToolNo, combiProgNo, combiProgMins, combiSetMins, combiRunMins, combiTotalHours, combiTotal, combiInternalNotes, combiExternalNotes, combiFiles, combiDays, combiUse, combiProgHours, combiSetHours, combiRunHours, Nominal_ID, Nominal_Description, SLC, Quoted, combiSRE, combiPDB, SPE_RN, Minimum_Order_Value, Supplier_Part_No, Quoted_Estimated, Run_As_Second_MC, Inspection_Required });
            gridView1.FooterPanelHeight = 20;
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.RowCellStyle += gridView1_RowCellStyle;
            gridView1.RowStyle += gridView1_RowStyle;
            gridView1.ShowingEditor += gridView1_ShowingEditor;
            gridView1.InitNewRow += gridView1_InitNewRow;
            gridView1.HiddenEditor += gridView1_HiddenEditor;
            gridView1.KeyDown += gridView1_KeyDown;
            gridView1.DoubleClick += gridView1_DoubleClick;
            // 
            // combiID
            // 
            combiID.Caption = "ID";
            combiID.FieldName = "ID";
            combiID.Name = "combiID";
            // 
            // combiCurrentType
            // 
            combiCurrentType.Caption = "combiCurrentType";
            combiCurrentType.FieldName = "combiCurrentType";
            combiCurrentType.Name = "combiCurrentType";
            // 
            // combiProductCode
            // 
            combiProductCode.Caption = "Product ID";
            combiProductCode.FieldName = "Product_Code";
            combiProductCode.Name = "combiProductCode";
            // 
            // combiStage
            // 
            combiStage.Caption = "Stage/Op";
            combiStage.ColumnEdit = repositoryItemTextEdit1;
            combiStage.FieldName = "Stage";
            combiStage.Name = "combiStage";
            combiStage.Visible = true;
            combiStage.VisibleIndex = 0;
            combiStage.Width = 62;
            // 
            // repositoryItemTextEdit1
            // 
            repositoryItemTextEdit1.AutoHeight = false;
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            repositoryItemTextEdit1.DoubleClick += repositoryItemTextEdit1_DoubleClick;
            // 
            // combiSelected
            // 
            combiSelected.Caption = "S";
            combiSelected.ColumnEdit = repositoryItemCheckEdit1;
            combiSelected.FieldName = "Selected";
            combiSelected.Name = "combiSelected";
            combiSelected.ToolTip = "Selected";
            combiSelected.Visible = true;
            combiSelected.VisibleIndex = 1;
            combiSelected.Width = 24;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // combiRouting
            // 
            combiRouting.Caption = "R";
            combiRouting.ColumnEdit = repositoryItemCheckEdit1;
            combiRouting.FieldName = "Routing";
            combiRouting.Name = "combiRouting";
            combiRouting.ToolTip = "Is Routing";
            combiRouting.Visible = true;
            combiRouting.VisibleIndex = 2;
            combiRouting.Width = 20;
            // 
            // combiWorkCentre
            // 
            combiWorkCentre.Caption = "Work Centre";
            combiWorkCentre.ColumnEdit = repositoryItemLookUpEdit1;
            combiWorkCentre.FieldName = "Work_Centre";
            combiWorkCentre.Name = "combiWorkCentre";
            combiWorkCentre.Visible = true;
            combiWorkCentre.VisibleIndex = 3;
            // 
            // repositoryItemLookUpEdit1
            // 
            repositoryItemLookUpEdit1.AutoHeight = false;
            repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            repositoryItemLookUpEdit1.NullText = "";
            // 
            // combiHourlyRate
            // 
            combiHourlyRate.AppearanceCell.Options.UseTextOptions = true;
            combiHourlyRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            combiHourlyRate.Caption = "Hourly Rate (£)";
            combiHourlyRate.DisplayFormat.FormatString = "N2";
            combiHourlyRate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            combiHourlyRate.FieldName = "Hourly_Rate";
            combiHourlyRate.Name = "combiHourlyRate";
            combiHourlyRate.Visible = true;
            combiHourlyRate.VisibleIndex = 5;
            combiHourlyRate.Width = 69;
            // 
            // combiRequiredProductCode
            // 
            combiRequiredProductCode.Caption = "Product Code";
            combiRequiredProductCode.ColumnEdit = repositoryItemTextEdit1;
            combiRequiredProductCode.FieldName = "Req_Product_Code";
            combiRequiredProductCode.Name = "combiRequiredProductCode";
            combiRequiredProductCode.Visible = true;
            combiRequiredProductCode.VisibleIndex = 6;
            // 
            // combiRequiredProductCodeID
            // 
            combiRequiredProductCodeID.Caption = "Req_ProductCode_ID";
            combiRequiredProductCodeID.Name = "combiRequiredProductCodeID";
            // 
            // combiIssueLevel
            // 
            combiIssueLevel.Caption = "I/L";
            combiIssueLevel.FieldName = "Issue_Level";
            combiIssueLevel.Name = "combiIssueLevel";
            combiIssueLevel.ToolTip = "Issue Level";
            combiIssueLevel.Visible = true;
            combiIssueLevel.VisibleIndex = 7;
            combiIssueLevel.Width = 34;
            // 
            // Product_Type_Abb
            // 
            Product_Type_Abb.AppearanceCell.BackColor = System.Drawing.Color.Gainsboro;
            Product_Type_Abb.AppearanceCell.Options.UseBackColor = true;
            Product_Type_Abb.Caption = "Product Type";
            Product_Type_Abb.FieldName = "Product_Type_Abb";
            Product_Type_Abb.Name = "Product_Type_Abb";
            Product_Type_Abb.OptionsColumn.AllowEdit = false;
            Product_Type_Abb.OptionsColumn.ReadOnly = true;
            Product_Type_Abb.Visible = true;
            Product_Type_Abb.VisibleIndex = 13;
            // 
            // combiDescription
            // 
            combiDescription.Caption = "Description";
            combiDescription.ColumnEdit = repositoryItemTextEdit1;
            combiDescription.FieldName = "Description";
            combiDescription.Name = "combiDescription";
            combiDescription.Visible = true;
            combiDescription.VisibleIndex = 8;
            combiDescription.Width = 196;
            // 
            // combiSupplierName
            // 
            combiSupplierName.Caption = "Supplier";
            combiSupplierName.FieldName = "Supplier";
            combiSupplierName.Name = "combiSupplierName";
            combiSupplierName.Visible = true;
            combiSupplierName.VisibleIndex = 9;
            // 
            // combiSupplierID
            // 
            combiSupplierID.Caption = "Supplier_ID";
            combiSupplierID.FieldName = "Supplier_ID";
            combiSupplierID.Name = "combiSupplierID";
            // 
            // combiPEIN
            // 
            combiPEIN.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            combiPEIN.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            combiPEIN.AppearanceCell.Options.UseFont = true;
            combiPEIN.AppearanceCell.Options.UseForeColor = true;
            combiPEIN.Caption = "PE/IN";
            combiPEIN.FieldName = "PEIN";
            combiPEIN.Name = "combiPEIN";
            combiPEIN.ToolTip = "Purchase Enquiry / Item No";
            combiPEIN.Visible = true;
            combiPEIN.VisibleIndex = 10;
            combiPEIN.Width = 57;
            // 
            // combiPEID
            // 
            combiPEID.Caption = "PE_ID";
            combiPEID.FieldName = "PE_ID";
            combiPEID.Name = "combiPEID";
            // 
            // combiCC
            // 
            combiCC.Caption = "CC-M";
            combiCC.ColumnEdit = repositoryItemCheckEdit1;
            combiCC.FieldName = "CofC";
            combiCC.Name = "combiCC";
            combiCC.ToolTip = "Certificate Of Conformity (Material) Required";
            combiCC.Visible = true;
            combiCC.VisibleIndex = 12;
            combiCC.Width = 31;
            // 
            // combiCA
            // 
            combiCA.Caption = "CA";
            combiCA.ColumnEdit = repositoryItemCheckEdit1;
            combiCA.FieldName = "CofA";
            combiCA.Name = "combiCA";
            combiCA.ToolTip = "Certificate Of Analysis Required";
            combiCA.Visible = true;
            combiCA.VisibleIndex = 14;
            combiCA.Width = 31;
            // 
            // combiCCM
            // 
            combiCCM.Caption = "CC-MP";
            combiCCM.ColumnEdit = repositoryItemCheckEdit1;
            combiCCM.FieldName = "CofCMP";
            combiCCM.Name = "combiCCM";
            combiCCM.ToolTip = "Certificate Of Conformity (Machining/Process) Required";
            combiCCM.Visible = true;
            combiCCM.VisibleIndex = 15;
            combiCCM.Width = 39;
            // 
            // combiTesting
            // 
            combiTesting.Caption = "T";
            combiTesting.ColumnEdit = repositoryItemCheckEdit1;
            combiTesting.FieldName = "Testing";
            combiTesting.Name = "combiTesting";
            combiTesting.ToolTip = "Testing Required";
            combiTesting.Visible = true;
            combiTesting.VisibleIndex = 16;
            combiTesting.Width = 23;
            // 
            // combiQty
            // 
            combiQty.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            combiQty.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            combiQty.AppearanceHeader.Options.UseBackColor = true;
            combiQty.AppearanceHeader.Options.UseFont = true;
            combiQty.Caption = "Qty Per MFR Unit (RM / UOMs)";
            combiQty.FieldName = "Req_Product_Qty";
            combiQty.Name = "combiQty";
            combiQty.ToolTip = "Required UOM Qty per MFR Unit - if using the GREEN columns, this value is set for you based on other columns values.";
            combiQty.Visible = true;
            combiQty.VisibleIndex = 24;
            combiQty.Width = 56;
            // 
            // combiUOM
            // 
            combiUOM.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            combiUOM.AppearanceHeader.Options.UseBackColor = true;
            combiUOM.Caption = "UOM";
            combiUOM.FieldName = "UOM";
            combiUOM.Name = "combiUOM";
            combiUOM.ToolTip = "Unit Of Measure";
            combiUOM.Visible = true;
            combiUOM.VisibleIndex = 17;
            combiUOM.Width = 44;
            // 
            // UOM_Length
            // 
            UOM_Length.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            UOM_Length.AppearanceHeader.Options.UseBackColor = true;
            UOM_Length.Caption = "UOM / RM Size (min)";
            UOM_Length.DisplayFormat.FormatString = "N0";
            UOM_Length.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            UOM_Length.FieldName = "UOM_Length";
            UOM_Length.Name = "UOM_Length";
            UOM_Length.ToolTip = "Raw Material Size";
            UOM_Length.Visible = true;
            UOM_Length.VisibleIndex = 18;
            // 
            // Component_Length
            // 
            Component_Length.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            Component_Length.AppearanceHeader.Options.UseBackColor = true;
            Component_Length.Caption = "Part Size / Qty (Max)";
            Component_Length.DisplayFormat.FormatString = "N0";
            Component_Length.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Component_Length.FieldName = "Component_Length";
            Component_Length.Name = "Component_Length";
            Component_Length.Visible = true;
            Component_Length.VisibleIndex = 20;
            // 
            // Total_Size
            // 
            Total_Size.AppearanceCell.BackColor = System.Drawing.Color.LightGray;
            Total_Size.AppearanceCell.Options.UseBackColor = true;
            Total_Size.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            Total_Size.AppearanceHeader.Options.UseBackColor = true;
            Total_Size.Caption = "MFR Total Size / Qty";
            Total_Size.DisplayFormat.FormatString = "N2";
            Total_Size.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Total_Size.FieldName = "Total_Size";
            Total_Size.Name = "Total_Size";
            Total_Size.Visible = true;
            Total_Size.VisibleIndex = 21;
            Total_Size.Width = 63;
            // 
            // RO_Qty
            // 
            RO_Qty.AppearanceCell.BackColor = System.Drawing.Color.LightGray;
            RO_Qty.AppearanceCell.Options.UseBackColor = true;
            RO_Qty.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            RO_Qty.AppearanceHeader.Options.UseBackColor = true;
            RO_Qty.Caption = "MFR RO Qty (min.)";
            RO_Qty.DisplayFormat.FormatString = "N2";
            RO_Qty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            RO_Qty.FieldName = "RO_Qty";
            RO_Qty.Name = "RO_Qty";
            RO_Qty.OptionsColumn.AllowEdit = false;
            RO_Qty.OptionsColumn.ReadOnly = true;
            RO_Qty.ToolTip = "Recommended Order Qty";
            RO_Qty.Visible = true;
            RO_Qty.VisibleIndex = 22;
            // 
            // combiSetBatchCost
            // 
            combiSetBatchCost.Caption = "Set/Batch Cost (£)";
            combiSetBatchCost.DisplayFormat.FormatString = "N2";
            combiSetBatchCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            combiSetBatchCost.FieldName = "Set_Batch_Cost";
            combiSetBatchCost.Name = "combiSetBatchCost";
            combiSetBatchCost.Visible = true;
            combiSetBatchCost.VisibleIndex = 26;
            combiSetBatchCost.Width = 63;
            // 
            // Other_Costs
            // 
            Other_Costs.Caption = "Other Costs (£)";
            Other_Costs.DisplayFormat.FormatString = "N2";
            Other_Costs.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Other_Costs.FieldName = "Other_Costs";
            Other_Costs.Name = "Other_Costs";
            Other_Costs.Visible = true;
            Other_Costs.VisibleIndex = 27;
            // 
            // combiMFROrderQty
            // 
            combiMFROrderQty.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            combiMFROrderQty.AppearanceHeader.Options.UseBackColor = true;
            combiMFROrderQty.Caption = "MFR RM Order Qty";
            combiMFROrderQty.FieldName = "combiMFROrderQty";
            combiMFROrderQty.Name = "combiMFROrderQty";
            combiMFROrderQty.ToolTip = "Actual Order Qty of the Raw Material or Packets required for the full MFR Qty (i.e 1 pack of bolts)";
            combiMFROrderQty.Visible = true;
            combiMFROrderQty.VisibleIndex = 23;
            combiMFROrderQty.Width = 61;
            // 
            // combiRMCost
            // 
            combiRMCost.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            combiRMCost.AppearanceHeader.Options.UseBackColor = true;
            combiRMCost.Caption = "RM Cost (£)";
            combiRMCost.DisplayFormat.FormatString = "N2";
            combiRMCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            combiRMCost.FieldName = "combiRMCost";
            combiRMCost.Name = "combiRMCost";
            combiRMCost.ToolTip = "The cost per RM as sold.";
            combiRMCost.Visible = true;
            combiRMCost.VisibleIndex = 19;
            combiRMCost.Width = 58;
            // 
            // combiUnitCost
            // 
            combiUnitCost.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            combiUnitCost.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            combiUnitCost.AppearanceHeader.Options.UseBackColor = true;
            combiUnitCost.AppearanceHeader.Options.UseFont = true;
            combiUnitCost.Caption = "(RM) Unit Cost (£)";
            combiUnitCost.DisplayFormat.FormatString = "N4";
            combiUnitCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            combiUnitCost.FieldName = "Cost_Price";
            combiUnitCost.Name = "combiUnitCost";
            combiUnitCost.Visible = true;
            combiUnitCost.VisibleIndex = 25;
            // 
            // combiDiscount
            // 
            combiDiscount.Caption = "MU +/-";
            combiDiscount.DisplayFormat.FormatString = "N2";
            combiDiscount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            combiDiscount.FieldName = "Percent_Mark_Up";
            combiDiscount.Name = "combiDiscount";
            combiDiscount.Visible = true;
            combiDiscount.VisibleIndex = 28;
            combiDiscount.Width = 50;
            // 
            // combiCarriage
            // 
            combiCarriage.Caption = "Carriage (£)";
            combiCarriage.DisplayFormat.FormatString = "N2";
            combiCarriage.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            combiCarriage.FieldName = "Carriage_Price";
            combiCarriage.Name = "combiCarriage";
            combiCarriage.Visible = true;
            combiCarriage.VisibleIndex = 29;
            combiCarriage.Width = 71;
            // 
            // combiToolNo
            // 
            combiToolNo.Caption = "Tool No.";
            combiToolNo.FieldName = "Tool_No";
            combiToolNo.Name = "combiToolNo";
            combiToolNo.Visible = true;
            combiToolNo.VisibleIndex = 30;
            combiToolNo.Width = 57;
            // 
            // combiProgNo
            // 
            combiProgNo.Caption = "Prog. No.";
            combiProgNo.FieldName = "Prog_No";
            combiProgNo.Name = "combiProgNo";
            combiProgNo.Visible = true;
            combiProgNo.VisibleIndex = 31;
            combiProgNo.Width = 68;
            // 
            // combiProgMins
            // 
            combiProgMins.Caption = "Prog. (Mins)";
            combiProgMins.FieldName = "Prog_Minutes";
            combiProgMins.Name = "combiProgMins";
            combiProgMins.Visible = true;
            combiProgMins.VisibleIndex = 32;
            // 
            // combiSetMins
            // 
            combiSetMins.Caption = "Set (Mins)";
            combiSetMins.FieldName = "Set_Minutes";
            combiSetMins.Name = "combiSetMins";
            combiSetMins.Visible = true;
            combiSetMins.VisibleIndex = 33;
            // 
            // combiRunMins
            // 
            combiRunMins.Caption = "Run (Mins)";
            combiRunMins.FieldName = "Run_Minutes";
            combiRunMins.Name = "combiRunMins";
            combiRunMins.Visible = true;
            combiRunMins.VisibleIndex = 34;
            // 
            // combiTotalHours
            // 
            combiTotalHours.AppearanceCell.BackColor = System.Drawing.Color.Gainsboro;
            combiTotalHours.AppearanceCell.Options.UseBackColor = true;
            combiTotalHours.Caption = "Total Hours";
            combiTotalHours.DisplayFormat.FormatString = "N2";
            combiTotalHours.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            combiTotalHours.FieldName = "Total_Hours";
            combiTotalHours.Name = "combiTotalHours";
            combiTotalHours.OptionsColumn.ReadOnly = true;
            combiTotalHours.Visible = true;
            combiTotalHours.VisibleIndex = 35;
            // 
            // combiTotal
            // 
            combiTotal.AppearanceCell.BackColor = System.Drawing.Color.Gainsboro;
            combiTotal.AppearanceCell.Options.UseBackColor = true;
            combiTotal.Caption = "Total (£)";
            combiTotal.DisplayFormat.FormatString = "N2";
            combiTotal.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            combiTotal.FieldName = "Total_Cost";
            combiTotal.Name = "combiTotal";
            combiTotal.OptionsColumn.ReadOnly = true;
            combiTotal.Visible = true;
            combiTotal.VisibleIndex = 36;
            // 
            // combiInternalNotes
            // 
            combiInternalNotes.Caption = "Int. Notes";
            combiInternalNotes.ColumnEdit = repositoryItemTextEdit1;
            combiInternalNotes.FieldName = "Notes";
            combiInternalNotes.Name = "combiInternalNotes";
            combiInternalNotes.Visible = true;
            combiInternalNotes.VisibleIndex = 37;
            // 
            // combiExternalNotes
            // 
            combiExternalNotes.Caption = "Ext. Notes";
            combiExternalNotes.ColumnEdit = repositoryItemTextEdit1;
            combiExternalNotes.FieldName = "External_Notes";
            combiExternalNotes.Name = "combiExternalNotes";
            combiExternalNotes.Visible = true;
            combiExternalNotes.VisibleIndex = 38;
            // 
            // combiFiles
            // 
            combiFiles.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            combiFiles.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            combiFiles.AppearanceCell.Options.UseFont = true;
            combiFiles.AppearanceCell.Options.UseForeColor = true;
            combiFiles.Caption = "Files";
            combiFiles.FieldName = "combiFiles";
            combiFiles.Name = "combiFiles";
            combiFiles.OptionsColumn.ReadOnly = true;
            combiFiles.Visible = true;
            combiFiles.VisibleIndex = 39;
            // 
            // combiDays
            // 
            combiDays.Caption = "Days";
            combiDays.FieldName = "Days";
            combiDays.Name = "combiDays";
            combiDays.Visible = true;
            combiDays.VisibleIndex = 40;
            // 
            // combiUse
            // 
            combiUse.Caption = "Use";
            combiUse.FieldName = "Use";
            combiUse.Name = "combiUse";
            // 
            // combiProgHours
            // 
            combiProgHours.Caption = "Prog Hrs (Input Only)";
            combiProgHours.FieldName = "Prog_Hours";
            combiProgHours.Name = "combiProgHours";
            combiProgHours.Visible = true;
            combiProgHours.VisibleIndex = 41;
            // 
            // combiSetHours
            // 
            combiSetHours.Caption = "Set Hrs (Input Only) ";
            combiSetHours.FieldName = "Set_Hours";
            combiSetHours.Name = "combiSetHours";
            combiSetHours.Visible = true;
            combiSetHours.VisibleIndex = 42;
            // 
            // combiRunHours
            // 
            combiRunHours.Caption = "Run Hrs (Input Only)";
            combiRunHours.FieldName = "Run_Hours";
            combiRunHours.Name = "combiRunHours";
            combiRunHours.Visible = true;
            combiRunHours.VisibleIndex = 43;
            // 
            // Nominal_ID
            // 
            Nominal_ID.Caption = "Nominal ID";
            Nominal_ID.ColumnEdit = repositoryItemTextEdit1;
            Nominal_ID.FieldName = "Nominal_ID";
            Nominal_ID.Name = "Nominal_ID";
            Nominal_ID.Visible = true;
            Nominal_ID.VisibleIndex = 44;
            // 
            // Nominal_Description
            // 
            Nominal_Description.Caption = "Nominal Description";
            Nominal_Description.FieldName = "Nominal_Description";
            Nominal_Description.Name = "Nominal_Description";
            Nominal_Description.OptionsColumn.AllowEdit = false;
            Nominal_Description.OptionsColumn.ReadOnly = true;
            Nominal_Description.Visible = true;
            Nominal_Description.VisibleIndex = 48;
            // 
            // SLC
            // 
            SLC.Caption = "SLC";
            SLC.ColumnEdit = repositoryItemCheckEdit1;
            SLC.FieldName = "SLC";
            SLC.Name = "SLC";
            SLC.OptionsColumn.ReadOnly = true;
            SLC.ToolTip = "Sub Level Routing Complete";
            SLC.Visible = true;
            SLC.VisibleIndex = 45;
            // 
            // Quoted
            // 
            Quoted.Caption = "PE-Q";
            Quoted.ColumnEdit = repositoryItemCheckEdit1;
            Quoted.FieldName = "Quoted";
            Quoted.Name = "Quoted";
            Quoted.OptionsColumn.ReadOnly = true;
            Quoted.ToolTip = "Purchase Enquiry Quoted";
            Quoted.Visible = true;
            Quoted.VisibleIndex = 46;
            // 
            // combiSRE
            // 
            combiSRE.Caption = "SRE";
            combiSRE.ColumnEdit = repositoryItemCheckEdit1;
            combiSRE.FieldName = "Sub_Routings_Exists";
            combiSRE.Name = "combiSRE";
            combiSRE.OptionsColumn.AllowEdit = false;
            combiSRE.OptionsColumn.ReadOnly = true;
            combiSRE.ToolTip = "Sub Routing Exists";
            combiSRE.Visible = true;
            combiSRE.VisibleIndex = 47;
            combiSRE.Width = 43;
            // 
            // combiPDB
            // 
            combiPDB.Caption = "PDB";
            combiPDB.FieldName = "PDB";
            combiPDB.Name = "combiPDB";
            combiPDB.OptionsColumn.AllowEdit = false;
            combiPDB.OptionsColumn.ReadOnly = true;
            combiPDB.ToolTip = "Product Is In DB";
            combiPDB.Visible = true;
            combiPDB.VisibleIndex = 49;
            // 
            // SPE_RN
            // 
            SPE_RN.Caption = "SPE-RN";
            SPE_RN.FieldName = "SPE_RN";
            SPE_RN.Name = "SPE_RN";
            SPE_RN.ToolTip = "Supplier Purchase Enquiry Return Notes";
            SPE_RN.Visible = true;
            SPE_RN.VisibleIndex = 50;
            // 
            // Minimum_Order_Value
            // 
            Minimum_Order_Value.Caption = "Min. Order Value (£)";
            Minimum_Order_Value.DisplayFormat.FormatString = "N2";
            Minimum_Order_Value.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Minimum_Order_Value.FieldName = "Minimum_Order_Value";
            Minimum_Order_Value.Name = "Minimum_Order_Value";
            Minimum_Order_Value.Visible = true;
            Minimum_Order_Value.VisibleIndex = 51;
            // 
            // Supplier_Part_No
            // 
            Supplier_Part_No.Caption = "Supplier Part No";
            Supplier_Part_No.FieldName = "Supplier_Part_No";
            Supplier_Part_No.Name = "Supplier_Part_No";
            Supplier_Part_No.Visible = true;
            Supplier_Part_No.VisibleIndex = 52;
            // 
            // Quoted_Estimated
            // 
            Quoted_Estimated.Caption = "Q/E";
            Quoted_Estimated.ColumnEdit = repositoryItemCheckEdit1;
            Quoted_Estimated.FieldName = "Quoted_Estimated";
            Quoted_Estimated.Name = "Quoted_Estimated";
            Quoted_Estimated.ToolTip = "Quoted / Estimated";
            Quoted_Estimated.Visible = true;
            Quoted_Estimated.VisibleIndex = 11;
            Quoted_Estimated.Width = 28;
            // 
            // Run_As_Second_MC
            // 
            Run_As_Second_MC.Caption = "RA2M";
            Run_As_Second_MC.ColumnEdit = repositoryItemCheckEdit1;
            Run_As_Second_MC.FieldName = "Run_As_Second_MC";
            Run_As_Second_MC.Name = "Run_As_Second_MC";
            Run_As_Second_MC.ToolTip = "Run As Second MC";
            Run_As_Second_MC.Visible = true;
            Run_As_Second_MC.VisibleIndex = 53;
            Run_As_Second_MC.Width = 48;
            // 
            // Inspection_Required
            // 
            Inspection_Required.Caption = "IR";
            Inspection_Required.ColumnEdit = repositoryItemCheckEdit1;
            Inspection_Required.FieldName = "Inspection_Required";
            Inspection_Required.Name = "Inspection_Required";
            Inspection_Required.ToolTip = "Inspection Required";
            Inspection_Required.Visible = true;
            Inspection_Required.VisibleIndex = 4;
            Inspection_Required.Width = 26;
            // 
            // repositoryItemButtonEdit1
            // 
            repositoryItemButtonEdit1.AutoHeight = false;
            repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            repositoryItemButtonEdit1.ReadOnly = true;
            // 
            // repositoryItemComboBox1
            // 
            repositoryItemComboBox1.AutoHeight = false;
            repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // panel13
            // 
            panel13.BackColor = System.Drawing.SystemColors.ControlLight;
            panel13.Controls.Add(btnUpdateWCRates);
            panel13.Controls.Add(btnGenerateAlternativeLives);
            panel13.Controls.Add(btnImport);
            panel13.Controls.Add(txtCombiSetBatchTotal);
            panel13.Controls.Add(txtCombiCariageTotal);
            panel13.Controls.Add(txtCombiUnitCostTotal);
            panel13.Controls.Add(txtCombiTotalHoursTotal);
            panel13.Controls.Add(txtCombiRunMinsTotal);
            panel13.Controls.Add(txtCombiProgMinsTotal);
            panel13.Controls.Add(txtCombiSetMinsTotal);
            panel13.Controls.Add(txtCombiTotal);
            panel13.Controls.Add(btnCombiRaisePE);
            panel13.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel13.Location = new System.Drawing.Point(3, 366);
            panel13.Name = "panel13";
            panel13.Size = new System.Drawing.Size(1732, 29);
            panel13.TabIndex = 4;
            // 
            // btnUpdateWCRates
            // 
            btnUpdateWCRates.ForeColor = System.Drawing.Color.Black;
            btnUpdateWCRates.Location = new System.Drawing.Point(227, 3);
            btnUpdateWCRates.Name = "btnUpdateWCRates";
            btnUpdateWCRates.Size = new System.Drawing.Size(113, 23);
            btnUpdateWCRates.TabIndex = 29;
            btnUpdateWCRates.Text = "Update WC Rates";
            btnUpdateWCRates.UseVisualStyleBackColor = true;
            btnUpdateWCRates.Click += btnUpdateWCRates_Click;
            // 
            // btnGenerateAlternativeLives
            // 
            btnGenerateAlternativeLives.ForeColor = System.Drawing.Color.Black;
            btnGenerateAlternativeLives.Location = new System.Drawing.Point(344, 3);
            btnGenerateAlternativeLives.Name = "btnGenerateAlternativeLives";
            btnGenerateAlternativeLives.Size = new System.Drawing.Size(154, 23);
            btnGenerateAlternativeLives.TabIndex = 28;
            btnGenerateAlternativeLives.Text = "Generate Alt. Lines (B.Qty)";
            btnGenerateAlternativeLives.UseVisualStyleBackColor = true;
            btnGenerateAlternativeLives.Visible = false;
            btnGenerateAlternativeLives.Click += btnGenerateAlternativeLives_Click;
            // 
            // btnImport
            // 
            btnImport.ForeColor = System.Drawing.Color.Black;
            btnImport.Location = new System.Drawing.Point(3, 3);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(65, 22);
            btnImport.TabIndex = 27;
            btnImport.Text = "Import";
            btnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnImport.UseVisualStyleBackColor = true;
            btnImport.Click += btnImport_Click;
            // 
            // txtCombiSetBatchTotal
            // 
            txtCombiSetBatchTotal.ForeColor = System.Drawing.Color.Black;
            txtCombiSetBatchTotal.Location = new System.Drawing.Point(533, 5);
            txtCombiSetBatchTotal.Name = "txtCombiSetBatchTotal";
            txtCombiSetBatchTotal.ReadOnly = true;
            txtCombiSetBatchTotal.Size = new System.Drawing.Size(27, 20);
            txtCombiSetBatchTotal.TabIndex = 26;
            txtCombiSetBatchTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCombiCariageTotal
            // 
            txtCombiCariageTotal.ForeColor = System.Drawing.Color.Black;
            txtCombiCariageTotal.Location = new System.Drawing.Point(501, 5);
            txtCombiCariageTotal.Name = "txtCombiCariageTotal";
            txtCombiCariageTotal.ReadOnly = true;
            txtCombiCariageTotal.Size = new System.Drawing.Size(27, 20);
            txtCombiCariageTotal.TabIndex = 25;
            txtCombiCariageTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCombiUnitCostTotal
            // 
            txtCombiUnitCostTotal.ForeColor = System.Drawing.Color.Black;
            txtCombiUnitCostTotal.Location = new System.Drawing.Point(468, 5);
            txtCombiUnitCostTotal.Name = "txtCombiUnitCostTotal";
            txtCombiUnitCostTotal.ReadOnly = true;
            txtCombiUnitCostTotal.Size = new System.Drawing.Size(27, 20);
            txtCombiUnitCostTotal.TabIndex = 24;
            txtCombiUnitCostTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCombiTotalHoursTotal
            // 
            txtCombiTotalHoursTotal.ForeColor = System.Drawing.Color.Black;
            txtCombiTotalHoursTotal.Location = new System.Drawing.Point(435, 5);
            txtCombiTotalHoursTotal.Name = "txtCombiTotalHoursTotal";
            txtCombiTotalHoursTotal.ReadOnly = true;
            txtCombiTotalHoursTotal.Size = new System.Drawing.Size(27, 20);
            txtCombiTotalHoursTotal.TabIndex = 23;
            txtCombiTotalHoursTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCombiRunMinsTotal
            // 
            txtCombiRunMinsTotal.ForeColor = System.Drawing.Color.Black;
            txtCombiRunMinsTotal.Location = new System.Drawing.Point(402, 5);
            txtCombiRunMinsTotal.Name = "txtCombiRunMinsTotal";
            txtCombiRunMinsTotal.ReadOnly = true;
            txtCombiRunMinsTotal.Size = new System.Drawing.Size(27, 20);
            txtCombiRunMinsTotal.TabIndex = 22;
            txtCombiRunMinsTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCombiProgMinsTotal
            // 
            txtCombiProgMinsTotal.ForeColor = System.Drawing.Color.Black;
            txtCombiProgMinsTotal.Location = new System.Drawing.Point(340, 5);
            txtCombiProgMinsTotal.Name = "txtCombiProgMinsTotal";
            txtCombiProgMinsTotal.ReadOnly = true;
            txtCombiProgMinsTotal.Size = new System.Drawing.Size(26, 20);
            txtCombiProgMinsTotal.TabIndex = 21;
            txtCombiProgMinsTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCombiSetMinsTotal
            // 
            txtCombiSetMinsTotal.ForeColor = System.Drawing.Color.Black;
            txtCombiSetMinsTotal.Location = new System.Drawing.Point(369, 5);
            txtCombiSetMinsTotal.Name = "txtCombiSetMinsTotal";
            txtCombiSetMinsTotal.ReadOnly = true;
            txtCombiSetMinsTotal.Size = new System.Drawing.Size(27, 20);
            txtCombiSetMinsTotal.TabIndex = 18;
            txtCombiSetMinsTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCombiTotal
            // 
            txtCombiTotal.ForeColor = System.Drawing.Color.Black;
            txtCombiTotal.Location = new System.Drawing.Point(585, 5);
            txtCombiTotal.Name = "txtCombiTotal";
            txtCombiTotal.ReadOnly = true;
            txtCombiTotal.Size = new System.Drawing.Size(66, 20);
            txtCombiTotal.TabIndex = 17;
            txtCombiTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnCombiRaisePE
            // 
            btnCombiRaisePE.ForeColor = System.Drawing.Color.Black;
            btnCombiRaisePE.Location = new System.Drawing.Point(70, 3);
            btnCombiRaisePE.Name = "btnCombiRaisePE";
            btnCombiRaisePE.Size = new System.Drawing.Size(154, 23);
            btnCombiRaisePE.TabIndex = 0;
            btnCombiRaisePE.Text = "Raise Purchase Enquiries";
            btnCombiRaisePE.UseVisualStyleBackColor = true;
            btnCombiRaisePE.Click += btnCombiRaisePE_Click;
            // 
            // lblLoading
            // 
            lblLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblLoading.AutoSize = true;
            lblLoading.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            lblLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblLoading.ForeColor = System.Drawing.Color.White;
            lblLoading.Location = new System.Drawing.Point(737, 313);
            lblLoading.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblLoading.Name = "lblLoading";
            lblLoading.Size = new System.Drawing.Size(261, 20);
            lblLoading.TabIndex = 22;
            lblLoading.Text = "Building Routing, Please Wait...";
            lblLoading.Visible = false;
            //
            // frmEstimate
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1738, 647);
            Controls.Add(this.lblLoading);
            Controls.Add(pnlMiddle2);
            Controls.Add(splitter1);
            Controls.Add(pnlBottom);
            Controls.Add(pnlTop);
            Name = "frmEstimate";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = " Quoting - Sales Enquiries/Quotes - Estimate";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += frmEstimate_FormClosing;
            Load += frmEstimate_Load;
            pnlTop.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            pnlTopSubLevel.ResumeLayout(false);
            pnlTopSubLevel.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            pnlBottom.ResumeLayout(false);
            pnlBottom.PerformLayout();
            panel12.ResumeLayout(false);
            panel11.ResumeLayout(false);
            panel11.PerformLayout();
            panel8.ResumeLayout(false);
            panel8.PerformLayout();
            pnlMiddle2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox1).EndInit();
            panel13.ResumeLayout(false);
            panel13.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
