using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.Common_Code;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using NORNEREN.frmStock;

namespace NORNEREN.RalvimexCustomForms
{
    partial class frmAlternativeBOMs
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
            this.dgvProductBOM = new NORNEREN.Common_Code.BoundDataGridView();
            this.dgvBestWorkCentreCalcs = new System.Windows.Forms.DataGridView();
            this.calcQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel13 = new System.Windows.Forms.Panel();
            this.btnCombiRaisePE = new System.Windows.Forms.Button();
            this.BOM_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BOMProduct_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Routing_Stage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Eco_Qty_Low = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eco_Qty_High = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bomWorkCentre = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Req_Product_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Issue_Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Req_Product_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UOM_Length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Component_Length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RO_Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Product_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Supplier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Supplier_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PEIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PE_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CofC = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CofA = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Testing = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Set_Batch_Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cost_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Percent_Mark_Up = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Other_Costs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Carriage_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Use = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductBOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBestWorkCentreCalcs)).BeginInit();
            this.panel13.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvProductBOM
            // 
            this.dgvProductBOM.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(211, 239, 250);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductBOM.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProductBOM.ColumnHeadersHeight = 34;
            this.dgvProductBOM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BOM_ID,
            this.BOMProduct_Code,
            this.Routing_Stage,
            this.Selected,
            this.Eco_Qty_Low,
            this.Eco_Qty_High,
            this.bomWorkCentre,
            this.Req_Product_Code,
            this.Issue_Level,
            this.Req_Product_Qty,
            this.UOM,
            this.UOM_Length,
            this.Component_Length,
            this.RO_Qty,
            this.Product_Description,
            this.Notes,
            this.Supplier,
            this.Supplier_ID,
            this.PEIN,
            this.PE_ID,
            this.CofC,
            this.CofA,
            this.Testing,
            this.Set_Batch_Cost,
            this.Cost_Price,
            this.Percent_Mark_Up,
            this.Other_Costs,
            this.Carriage_Price,
            this.Total_Price,
            this.Use});
            this.dgvProductBOM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProductBOM.EnableHeadersVisualStyles = false;
            this.dgvProductBOM.Location = new System.Drawing.Point(0, 0);
            this.dgvProductBOM.Name = "dgvProductBOM";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductBOM.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProductBOM.RowHeadersWidth = 30;
            this.dgvProductBOM.Size = new System.Drawing.Size(1361, 365);
            this.dgvProductBOM.TabIndex = 2;
            this.dgvProductBOM.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductBOM_CellContentClick);
            this.dgvProductBOM.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductBOM_CellDoubleClick);
            this.dgvProductBOM.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductBOM_CellEndEdit);
            this.dgvProductBOM.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductBOM_CellValueChanged);
            this.dgvProductBOM.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvProductBOM_UserAddedRow);
            this.dgvProductBOM.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvProductBOM_UserDeletingRow);
            this.dgvProductBOM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProductBOM_KeyDown);
            this.dgvProductBOM.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvProductBOM_KeyUp);
            // 
            // dgvBestWorkCentreCalcs
            // 
            this.dgvBestWorkCentreCalcs.AllowUserToAddRows = false;
            this.dgvBestWorkCentreCalcs.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(211, 239, 250);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBestWorkCentreCalcs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvBestWorkCentreCalcs.ColumnHeadersHeight = 34;
            this.dgvBestWorkCentreCalcs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.calcQty});
            this.dgvBestWorkCentreCalcs.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvBestWorkCentreCalcs.EnableHeadersVisualStyles = false;
            this.dgvBestWorkCentreCalcs.Location = new System.Drawing.Point(0, 394);
            this.dgvBestWorkCentreCalcs.Name = "dgvBestWorkCentreCalcs";
            this.dgvBestWorkCentreCalcs.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBestWorkCentreCalcs.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvBestWorkCentreCalcs.RowHeadersWidth = 30;
            this.dgvBestWorkCentreCalcs.Size = new System.Drawing.Size(1361, 199);
            this.dgvBestWorkCentreCalcs.TabIndex = 5;
            this.dgvBestWorkCentreCalcs.Visible = false;
            // 
            // calcQty
            // 
            this.calcQty.DataPropertyName = "Qty";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.NullValue = "0";
            this.calcQty.DefaultCellStyle = dataGridViewCellStyle5;
            this.calcQty.HeaderText = "Qty";
            this.calcQty.Name = "calcQty";
            this.calcQty.ReadOnly = true;
            this.calcQty.Width = 60;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel13.Controls.Add(this.btnCombiRaisePE);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel13.Location = new System.Drawing.Point(0, 365);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(1361, 29);
            this.panel13.TabIndex = 6;
            // 
            // btnCombiRaisePE
            // 
            this.btnCombiRaisePE.ForeColor = System.Drawing.Color.Black;
            this.btnCombiRaisePE.Location = new System.Drawing.Point(8, 3);
            this.btnCombiRaisePE.Name = "btnCombiRaisePE";
            this.btnCombiRaisePE.Size = new System.Drawing.Size(154, 23);
            this.btnCombiRaisePE.TabIndex = 0;
            this.btnCombiRaisePE.Text = "Raise Purchase Enquiries";
            this.btnCombiRaisePE.UseVisualStyleBackColor = true;
            this.btnCombiRaisePE.Click += new System.EventHandler(this.btnCombiRaisePE_Click);
            // 
            // BOM_ID
            // 
            this.BOM_ID.DataPropertyName = "BOM_ID";
            this.BOM_ID.HeaderText = "BOM ID";
            this.BOM_ID.Name = "BOM_ID";
            this.BOM_ID.ReadOnly = true;
            this.BOM_ID.Visible = false;
            // 
            // BOMProduct_Code
            // 
            this.BOMProduct_Code.DataPropertyName = "Product_Code";
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            this.BOMProduct_Code.DefaultCellStyle = dataGridViewCellStyle6;
            this.BOMProduct_Code.HeaderText = "Product ID";
            this.BOMProduct_Code.Name = "BOMProduct_Code";
            this.BOMProduct_Code.ReadOnly = true;
            this.BOMProduct_Code.Visible = false;
            // 
            // Routing_Stage
            // 
            this.Routing_Stage.DataPropertyName = "Routing_Stage";
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            this.Routing_Stage.DefaultCellStyle = dataGridViewCellStyle7;
            this.Routing_Stage.HeaderText = "Stage";
            this.Routing_Stage.Name = "Routing_Stage";
            this.Routing_Stage.ToolTipText = "Hidden";
            this.Routing_Stage.Visible = false;
            this.Routing_Stage.Width = 50;
            // 
            // Selected
            // 
            this.Selected.HeaderText = "S";
            this.Selected.Name = "Selected";
            this.Selected.ToolTipText = "Hidden";
            this.Selected.Visible = false;
            this.Selected.Width = 30;
            // 
            // Eco_Qty_Low
            // 
            this.Eco_Qty_Low.DataPropertyName = "Eco_Qty_Low";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.NullValue = "0";
            this.Eco_Qty_Low.DefaultCellStyle = dataGridViewCellStyle8;
            this.Eco_Qty_Low.HeaderText = "Eco Qty Low";
            this.Eco_Qty_Low.Name = "Eco_Qty_Low";
            this.Eco_Qty_Low.Width = 60;
            // 
            // Eco_Qty_High
            // 
            this.Eco_Qty_High.DataPropertyName = "Eco_Qty_High";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.NullValue = "0";
            this.Eco_Qty_High.DefaultCellStyle = dataGridViewCellStyle9;
            this.Eco_Qty_High.HeaderText = "Eco Qty High";
            this.Eco_Qty_High.Name = "Eco_Qty_High";
            this.Eco_Qty_High.Width = 60;
            // 
            // bomWorkCentre
            // 
            this.bomWorkCentre.DataPropertyName = "Work_Centre";
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            this.bomWorkCentre.DefaultCellStyle = dataGridViewCellStyle10;
            this.bomWorkCentre.DropDownWidth = 200;
            this.bomWorkCentre.HeaderText = "Work Centre";
            this.bomWorkCentre.Name = "bomWorkCentre";
            this.bomWorkCentre.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.bomWorkCentre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.bomWorkCentre.Width = 70;
            // 
            // Req_Product_Code
            // 
            this.Req_Product_Code.DataPropertyName = "Req_Product_Code";
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            this.Req_Product_Code.DefaultCellStyle = dataGridViewCellStyle11;
            this.Req_Product_Code.HeaderText = "Product Code";
            this.Req_Product_Code.Name = "Req_Product_Code";
            this.Req_Product_Code.Width = 80;
            // 
            // Issue_Level
            // 
            this.Issue_Level.DataPropertyName = "Issue_Level";
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            this.Issue_Level.DefaultCellStyle = dataGridViewCellStyle12;
            this.Issue_Level.HeaderText = "I/L";
            this.Issue_Level.Name = "Issue_Level";
            this.Issue_Level.Width = 30;
            // 
            // Req_Product_Qty
            // 
            this.Req_Product_Qty.DataPropertyName = "Req_Product_Qty";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            this.Req_Product_Qty.DefaultCellStyle = dataGridViewCellStyle13;
            this.Req_Product_Qty.HeaderText = "Qty";
            this.Req_Product_Qty.Name = "Req_Product_Qty";
            this.Req_Product_Qty.Width = 50;
            // 
            // UOM
            // 
            this.UOM.DataPropertyName = "UOM";
            this.UOM.HeaderText = "UOM";
            this.UOM.Name = "UOM";
            this.UOM.Width = 40;
            // 
            // UOM_Length
            // 
            this.UOM_Length.DataPropertyName = "UOM_Length";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            this.UOM_Length.DefaultCellStyle = dataGridViewCellStyle14;
            this.UOM_Length.HeaderText = "UOML";
            this.UOM_Length.Name = "UOM_Length";
            this.UOM_Length.Width = 50;
            // 
            // Component_Length
            // 
            this.Component_Length.DataPropertyName = "Component_Length";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            this.Component_Length.DefaultCellStyle = dataGridViewCellStyle15;
            this.Component_Length.HeaderText = "CL";
            this.Component_Length.Name = "Component_Length";
            this.Component_Length.Width = 50;
            // 
            // RO_Qty
            // 
            this.RO_Qty.DataPropertyName = "RO_Qty";
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
            this.RO_Qty.DefaultCellStyle = dataGridViewCellStyle16;
            this.RO_Qty.HeaderText = "RO Qty";
            this.RO_Qty.Name = "RO_Qty";
            this.RO_Qty.ReadOnly = true;
            this.RO_Qty.Width = 50;
            // 
            // Product_Description
            // 
            this.Product_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Product_Description.DataPropertyName = "Product_Description";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Black;
            this.Product_Description.DefaultCellStyle = dataGridViewCellStyle17;
            this.Product_Description.HeaderText = "Product Description";
            this.Product_Description.Name = "Product_Description";
            // 
            // Notes
            // 
            this.Notes.DataPropertyName = "Notes";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.Black;
            this.Notes.DefaultCellStyle = dataGridViewCellStyle18;
            this.Notes.HeaderText = "Notes";
            this.Notes.Name = "Notes";
            this.Notes.Width = 50;
            // 
            // Supplier
            // 
            this.Supplier.DataPropertyName = "Supplier";
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle19.ForeColor = System.Drawing.Color.Black;
            this.Supplier.DefaultCellStyle = dataGridViewCellStyle19;
            this.Supplier.HeaderText = "Supplier";
            this.Supplier.Name = "Supplier";
            this.Supplier.ReadOnly = true;
            this.Supplier.Width = 80;
            // 
            // Supplier_ID
            // 
            this.Supplier_ID.DataPropertyName = "Supplier_ID";
            dataGridViewCellStyle20.ForeColor = System.Drawing.Color.Black;
            this.Supplier_ID.DefaultCellStyle = dataGridViewCellStyle20;
            this.Supplier_ID.HeaderText = "Supplier_ID";
            this.Supplier_ID.Name = "Supplier_ID";
            this.Supplier_ID.Visible = false;
            // 
            // PEIN
            // 
            this.PEIN.DataPropertyName = "PEIN";
            dataGridViewCellStyle21.ForeColor = System.Drawing.Color.Black;
            this.PEIN.DefaultCellStyle = dataGridViewCellStyle21;
            this.PEIN.HeaderText = "PE/IN";
            this.PEIN.Name = "PEIN";
            this.PEIN.ReadOnly = true;
            this.PEIN.Width = 50;
            // 
            // PE_ID
            // 
            this.PE_ID.DataPropertyName = "PE_ID";
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.Black;
            this.PE_ID.DefaultCellStyle = dataGridViewCellStyle22;
            this.PE_ID.HeaderText = "PE_ID";
            this.PE_ID.Name = "PE_ID";
            this.PE_ID.ReadOnly = true;
            this.PE_ID.Visible = false;
            // 
            // CofC
            // 
            this.CofC.DataPropertyName = "CofC";
            this.CofC.HeaderText = "C/C";
            this.CofC.Name = "CofC";
            this.CofC.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CofC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.CofC.Width = 34;
            // 
            // CofA
            // 
            this.CofA.DataPropertyName = "CofA";
            this.CofA.HeaderText = "C/A";
            this.CofA.Name = "CofA";
            this.CofA.Width = 34;
            // 
            // Testing
            // 
            this.Testing.DataPropertyName = "Testing";
            this.Testing.HeaderText = "T";
            this.Testing.Name = "Testing";
            this.Testing.Width = 30;
            // 
            // Set_Batch_Cost
            // 
            this.Set_Batch_Cost.DataPropertyName = "Set_Batch_Cost";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle23.Format = "N2";
            dataGridViewCellStyle23.NullValue = "0.00";
            this.Set_Batch_Cost.DefaultCellStyle = dataGridViewCellStyle23;
            this.Set_Batch_Cost.HeaderText = "Set/Batch Cost (£)";
            this.Set_Batch_Cost.Name = "Set_Batch_Cost";
            this.Set_Batch_Cost.Width = 70;
            // 
            // Cost_Price
            // 
            this.Cost_Price.DataPropertyName = "Cost_Price";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle24.Format = "N2";
            dataGridViewCellStyle24.NullValue = "0.00";
            this.Cost_Price.DefaultCellStyle = dataGridViewCellStyle24;
            this.Cost_Price.HeaderText = "Unit Cost (£)";
            this.Cost_Price.Name = "Cost_Price";
            this.Cost_Price.Width = 70;
            // 
            // Percent_Mark_Up
            // 
            this.Percent_Mark_Up.DataPropertyName = "Percent_Mark_Up";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle25.NullValue = "0";
            this.Percent_Mark_Up.DefaultCellStyle = dataGridViewCellStyle25;
            this.Percent_Mark_Up.HeaderText = "MU +/-";
            this.Percent_Mark_Up.Name = "Percent_Mark_Up";
            this.Percent_Mark_Up.Width = 40;
            // 
            // Other_Costs
            // 
            this.Other_Costs.DataPropertyName = "Other_Costs";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "N2";
            this.Other_Costs.DefaultCellStyle = dataGridViewCellStyle26;
            this.Other_Costs.HeaderText = "Other Costs (£)";
            this.Other_Costs.Name = "Other_Costs";
            // 
            // Carriage_Price
            // 
            this.Carriage_Price.DataPropertyName = "Carriage_Price";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle27.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle27.Format = "N2";
            dataGridViewCellStyle27.NullValue = "0.00";
            this.Carriage_Price.DefaultCellStyle = dataGridViewCellStyle27;
            this.Carriage_Price.HeaderText = "Carriage (£)";
            this.Carriage_Price.Name = "Carriage_Price";
            this.Carriage_Price.Width = 70;
            // 
            // Total_Price
            // 
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle28.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle28.Format = "N2";
            dataGridViewCellStyle28.NullValue = "0.00";
            this.Total_Price.DefaultCellStyle = dataGridViewCellStyle28;
            this.Total_Price.HeaderText = "Total (£)";
            this.Total_Price.Name = "Total_Price";
            this.Total_Price.ReadOnly = true;
            this.Total_Price.Width = 70;
            // 
            // Use
            // 
            this.Use.HeaderText = "Use";
            this.Use.Name = "Use";
            this.Use.Text = "Use";
            this.Use.UseColumnTextForButtonValue = true;
            this.Use.Width = 50;
            // 
            // frmAlternativeBOMs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1361, 593);
            this.Controls.Add(this.dgvProductBOM);
            this.Controls.Add(this.panel13);
            this.Controls.Add(this.dgvBestWorkCentreCalcs);
            this.Name = "frmAlternativeBOMs";
            this.Text = "Estimation - Alternative Materials/Services";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEstimatingAlternativeBOMs_FormClosing);
            this.Load += new System.EventHandler(this.frmEstimatingAlternativeBOMs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBestWorkCentreCalcs)).EndInit();
            this.panel13.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DataTable dtBOM = new DataTable();
        private DataTable dtCalcGrid = new DataTable();
        private DataGridView dgvProductBOM;
        private DataGridView dgvBestWorkCentreCalcs;
        private DataGridViewTextBoxColumn calcQty;
        private Panel panel13;
        private Button btnCombiRaisePE;
        private DataGridViewTextBoxColumn BOM_ID;
        private DataGridViewTextBoxColumn BOMProduct_Code;
        private DataGridViewTextBoxColumn Routing_Stage;
        private DataGridViewCheckBoxColumn Selected;
        private DataGridViewTextBoxColumn Eco_Qty_Low;
        private DataGridViewTextBoxColumn Eco_Qty_High;
        private DataGridViewComboBoxColumn bomWorkCentre;
        private DataGridViewTextBoxColumn Req_Product_Code;
        private DataGridViewTextBoxColumn Issue_Level;
        private DataGridViewTextBoxColumn Req_Product_Qty;
        private DataGridViewTextBoxColumn UOM;
        private DataGridViewTextBoxColumn UOM_Length;
        private DataGridViewTextBoxColumn Component_Length;
        private DataGridViewTextBoxColumn RO_Qty;
        private DataGridViewTextBoxColumn Product_Description;
        private DataGridViewTextBoxColumn Notes;
        private DataGridViewTextBoxColumn Supplier;
        private DataGridViewTextBoxColumn Supplier_ID;
        private DataGridViewTextBoxColumn PEIN;
        private DataGridViewTextBoxColumn PE_ID;
        private DataGridViewCheckBoxColumn CofC;
        private DataGridViewCheckBoxColumn CofA;
        private DataGridViewCheckBoxColumn Testing;
        private DataGridViewTextBoxColumn Set_Batch_Cost;
        private DataGridViewTextBoxColumn Cost_Price;
        private DataGridViewTextBoxColumn Percent_Mark_Up;
        private DataGridViewTextBoxColumn Other_Costs;
        private DataGridViewTextBoxColumn Carriage_Price;
        private DataGridViewTextBoxColumn Total_Price;
        private DataGridViewButtonColumn Use;
    }
}
