using System;
using System.Windows.Forms;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProducts : Form
    {
        private Button btnCalcSubProductPrices;
        private Button btnRaiseCombiPO;
        private ToolStripMenuItem createTheoreticalStockMovementOnlyToolStripMenuItem;
        private ToolStripMenuItem addXSAllocationsRunOncePerProductToolStripMenuItem;
        private DataGridViewTextBoxColumn Sending_Object_Parent_ID;

        /// <summary>
        /// Places, names and wires what InitializeComponent creates for the product header's right-hand panel,
        /// the Stock Info tab (stock figures and stock transactions) and the Manufacture Process tab (the combi
        /// grid), with their context menus.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.btnCalcSubProductPrices = new System.Windows.Forms.Button();
            this.btnRaiseCombiPO = new System.Windows.Forms.Button();
            this.createTheoreticalStockMovementOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addXSAllocationsRunOncePerProductToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Sending_Object_Parent_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            // 
            // btnClone
            // 
            this.btnClone.Image = Properties.Resources.document_attribute_c;
            this.btnClone.Location = new System.Drawing.Point(156, 0);
            this.btnClone.Name = "btnClone";
            this.btnClone.Size = new System.Drawing.Size(34, 22);
            this.btnClone.TabIndex = 34;
            this.ttPictureBox.SetToolTip(this.btnClone, "Clone");
            this.btnClone.UseVisualStyleBackColor = true;
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            // 
            // btnChangeProductCode
            // 
            this.btnChangeProductCode.ContextMenuStrip = this.cmsChangeProdcutCodes;
            this.btnChangeProductCode.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnChangeProductCode.ForeColor = System.Drawing.Color.Black;
            this.btnChangeProductCode.Location = new System.Drawing.Point(190, 0);
            this.btnChangeProductCode.Name = "btnChangeProductCode";
            this.btnChangeProductCode.Size = new System.Drawing.Size(34, 22);
            this.btnChangeProductCode.TabIndex = 35;
            this.btnChangeProductCode.Tag = "false";
            this.btnChangeProductCode.Text = "PC";
            this.ttPictureBox.SetToolTip(this.btnChangeProductCode, "Change Product Code (enable with the right click)");
            this.btnChangeProductCode.UseVisualStyleBackColor = true;
            this.btnChangeProductCode.Click += new System.EventHandler(this.btnChangeProductCode_Click);
            // 
            // cmsChangeProdcutCodes
            // 
            this.cmsChangeProdcutCodes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enabledChangeProductCodesButtonToolStripMenuItem});
            this.cmsChangeProdcutCodes.Name = "cmsChangeProdcutCodes";
            this.cmsChangeProdcutCodes.Size = new System.Drawing.Size(270, 26);
            // 
            // enabledChangeProductCodesButtonToolStripMenuItem
            // 
            this.enabledChangeProductCodesButtonToolStripMenuItem.Name = "enabledChangeProductCodesButtonToolStripMenuItem";
            this.enabledChangeProductCodesButtonToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.enabledChangeProductCodesButtonToolStripMenuItem.Text = "Enable Change Product Codes Button";
            this.enabledChangeProductCodesButtonToolStripMenuItem.Click += new System.EventHandler(this.enabledChangeProductCodesButtonToolStripMenuItem_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.cmbProductType);
            this.panel7.Controls.Add(this.label30);
            this.panel7.Controls.Add(this.txtBarcodeNo);
            this.panel7.Controls.Add(this.label15);
            this.panel7.Controls.Add(this.txtBrand);
            this.panel7.Controls.Add(this.label31);
            this.panel7.Controls.Add(this.txtEOQ);
            this.panel7.Controls.Add(this.label28);
            this.panel7.Controls.Add(this.txtEMQ);
            this.panel7.Controls.Add(this.label29);
            this.panel7.Controls.Add(this.txtReOrderLevel);
            this.panel7.Controls.Add(this.label32);
            this.panel7.Controls.Add(this.txtQTYInStock);
            this.panel7.Controls.Add(this.label17);
            this.panel7.Controls.Add(this.txtOriginalProductCode);
            this.panel7.Controls.Add(this.label12);
            this.panel7.Controls.Add(this.txtOriginalIssue);
            this.panel7.Controls.Add(this.label20);
            this.panel7.Controls.Add(this.btnViewOriginalProduct);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(882, 16);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(365, 148);
            this.panel7.TabIndex = 2;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(3, 6);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(71, 13);
            this.label30.Text = "Product Type";
            // 
            // cmbProductType
            // 
            this.cmbProductType.FormattingEnabled = true;
            this.cmbProductType.Location = new System.Drawing.Point(90, 3);
            this.cmbProductType.Name = "cmbProductType";
            this.cmbProductType.Size = new System.Drawing.Size(267, 21);
            this.cmbProductType.TabIndex = 3;
            this.cmbProductType.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(3, 32);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(47, 13);
            this.label15.Text = "Barcode";
            // 
            // txtBarcodeNo
            // 
            this.txtBarcodeNo.Location = new System.Drawing.Point(90, 29);
            this.txtBarcodeNo.Name = "txtBarcodeNo";
            this.txtBarcodeNo.Size = new System.Drawing.Size(95, 20);
            this.txtBarcodeNo.TabIndex = 4;
            this.txtBarcodeNo.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(190, 32);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(35, 13);
            this.label31.Text = "Brand";
            // 
            // txtBrand
            // 
            this.txtBrand.Location = new System.Drawing.Point(262, 29);
            this.txtBrand.Name = "txtBrand";
            this.txtBrand.Size = new System.Drawing.Size(95, 20);
            this.txtBrand.TabIndex = 5;
            this.txtBrand.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(3, 56);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(29, 13);
            this.label28.Text = "EOQ";
            this.toolTip1.SetToolTip(this.label28, "Economic Order Qty");
            // 
            // txtEOQ
            // 
            this.txtEOQ.Location = new System.Drawing.Point(90, 53);
            this.txtEOQ.Name = "txtEOQ";
            this.txtEOQ.Size = new System.Drawing.Size(95, 20);
            this.txtEOQ.TabIndex = 6;
            this.txtEOQ.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(190, 56);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(30, 13);
            this.label29.Text = "EMQ";
            this.toolTip1.SetToolTip(this.label29, "Economic Manufacture Qty");
            // 
            // txtEMQ
            // 
            this.txtEMQ.Location = new System.Drawing.Point(262, 53);
            this.txtEMQ.Name = "txtEMQ";
            this.txtEMQ.Size = new System.Drawing.Size(95, 20);
            this.txtEMQ.TabIndex = 7;
            this.txtEMQ.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(3, 80);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(81, 13);
            this.label32.Text = "Re-Order Level";
            // 
            // txtReOrderLevel
            // 
            this.txtReOrderLevel.Location = new System.Drawing.Point(90, 77);
            this.txtReOrderLevel.Name = "txtReOrderLevel";
            this.txtReOrderLevel.Size = new System.Drawing.Size(95, 20);
            this.txtReOrderLevel.TabIndex = 8;
            this.txtReOrderLevel.TextChanged += new System.EventHandler(this.setChangesMade);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(190, 80);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(66, 13);
            this.label17.Text = "Qty In Stock";
            // 
            // txtQTYInStock
            // 
            this.txtQTYInStock.Location = new System.Drawing.Point(262, 77);
            this.txtQTYInStock.Name = "txtQTYInStock";
            this.txtQTYInStock.ReadOnly = true;
            this.txtQTYInStock.Size = new System.Drawing.Size(95, 20);
            this.txtQTYInStock.TabIndex = 9;
            this.txtQTYInStock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 104);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 13);
            this.label12.Text = "Original Code";
            // 
            // txtOriginalProductCode
            // 
            this.txtOriginalProductCode.Location = new System.Drawing.Point(90, 101);
            this.txtOriginalProductCode.Name = "txtOriginalProductCode";
            this.txtOriginalProductCode.ReadOnly = true;
            this.txtOriginalProductCode.Size = new System.Drawing.Size(135, 20);
            this.txtOriginalProductCode.TabIndex = 10;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(230, 104);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(26, 13);
            this.label20.Text = "Iss.";
            // 
            // txtOriginalIssue
            // 
            this.txtOriginalIssue.Location = new System.Drawing.Point(262, 101);
            this.txtOriginalIssue.Name = "txtOriginalIssue";
            this.txtOriginalIssue.ReadOnly = true;
            this.txtOriginalIssue.Size = new System.Drawing.Size(40, 20);
            this.txtOriginalIssue.TabIndex = 11;
            // 
            // btnViewOriginalProduct
            // 
            this.btnViewOriginalProduct.Location = new System.Drawing.Point(307, 99);
            this.btnViewOriginalProduct.Name = "btnViewOriginalProduct";
            this.btnViewOriginalProduct.Size = new System.Drawing.Size(50, 23);
            this.btnViewOriginalProduct.TabIndex = 12;
            this.btnViewOriginalProduct.Text = "View";
            this.ttPictureBox.SetToolTip(this.btnViewOriginalProduct, "View Original Product");
            this.btnViewOriginalProduct.UseVisualStyleBackColor = true;
            this.btnViewOriginalProduct.Click += new System.EventHandler(this.btnViewOriginalProduct_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(3, 16);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(108, 148);
            this.panel4.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.Text = "Product Code";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.Text = "Description";
            // 
            // tpStockInfo
            // 
            this.tpStockInfo.Controls.Add(this.groupBox9);
            this.tpStockInfo.Controls.Add(this.gbStockDetails);
            this.tpStockInfo.Location = new System.Drawing.Point(4, 22);
            this.tpStockInfo.Name = "tpStockInfo";
            this.tpStockInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpStockInfo.Size = new System.Drawing.Size(1547, 716);
            this.tpStockInfo.TabIndex = 1;
            this.tpStockInfo.Text = "Stock Info";
            this.tpStockInfo.UseVisualStyleBackColor = true;
            // 
            // gbStockDetails
            // 
            this.gbStockDetails.Controls.Add(this.label21);
            this.gbStockDetails.Controls.Add(this.txtInStock);
            this.gbStockDetails.Controls.Add(this.label22);
            this.gbStockDetails.Controls.Add(this.txtAllocated);
            this.gbStockDetails.Controls.Add(this.label23);
            this.gbStockDetails.Controls.Add(this.txtOnOrder);
            this.gbStockDetails.Controls.Add(this.label24);
            this.gbStockDetails.Controls.Add(this.txtTheo);
            this.gbStockDetails.Controls.Add(this.label25);
            this.gbStockDetails.Controls.Add(this.txtWIP);
            this.gbStockDetails.Controls.Add(this.lblTotalUOM);
            this.gbStockDetails.Controls.Add(this.txtTotalUOM);
            this.gbStockDetails.Controls.Add(this.btnAdjustStock);
            this.gbStockDetails.Controls.Add(this.button1);
            this.gbStockDetails.Controls.Add(this.btnRaiseProductionOrder);
            this.gbStockDetails.Controls.Add(this.cbIndividual_Stock_Transactions);
            this.gbStockDetails.Controls.Add(this.cbLockStock);
            this.gbStockDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbStockDetails.Location = new System.Drawing.Point(3, 3);
            this.gbStockDetails.Name = "gbStockDetails";
            this.gbStockDetails.Size = new System.Drawing.Size(1541, 82);
            this.gbStockDetails.TabIndex = 0;
            this.gbStockDetails.TabStop = false;
            this.gbStockDetails.Text = "Stock Details";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 22);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 13);
            this.label21.Text = "In Stock";
            // 
            // txtInStock
            // 
            this.txtInStock.Location = new System.Drawing.Point(70, 19);
            this.txtInStock.Name = "txtInStock";
            this.txtInStock.ReadOnly = true;
            this.txtInStock.Size = new System.Drawing.Size(80, 20);
            this.txtInStock.TabIndex = 0;
            this.txtInStock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(165, 22);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(51, 13);
            this.label22.Text = "Allocated";
            // 
            // txtAllocated
            // 
            this.txtAllocated.Location = new System.Drawing.Point(225, 19);
            this.txtAllocated.Name = "txtAllocated";
            this.txtAllocated.ReadOnly = true;
            this.txtAllocated.Size = new System.Drawing.Size(80, 20);
            this.txtAllocated.TabIndex = 1;
            this.txtAllocated.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(320, 22);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(50, 13);
            this.label23.Text = "On Order";
            // 
            // txtOnOrder
            // 
            this.txtOnOrder.Location = new System.Drawing.Point(380, 19);
            this.txtOnOrder.Name = "txtOnOrder";
            this.txtOnOrder.ReadOnly = true;
            this.txtOnOrder.Size = new System.Drawing.Size(80, 20);
            this.txtOnOrder.TabIndex = 2;
            this.txtOnOrder.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(475, 22);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(62, 13);
            this.label24.Text = "Theoretical";
            // 
            // txtTheo
            // 
            this.txtTheo.Location = new System.Drawing.Point(545, 19);
            this.txtTheo.Name = "txtTheo";
            this.txtTheo.ReadOnly = true;
            this.txtTheo.Size = new System.Drawing.Size(80, 20);
            this.txtTheo.TabIndex = 3;
            this.txtTheo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(640, 22);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(31, 13);
            this.label25.Text = "WIP";
            // 
            // txtWIP
            // 
            this.txtWIP.Location = new System.Drawing.Point(680, 19);
            this.txtWIP.Name = "txtWIP";
            this.txtWIP.ReadOnly = true;
            this.txtWIP.Size = new System.Drawing.Size(80, 20);
            this.txtWIP.TabIndex = 4;
            this.txtWIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalUOM
            // 
            this.lblTotalUOM.AutoSize = true;
            this.lblTotalUOM.Location = new System.Drawing.Point(775, 22);
            this.lblTotalUOM.Name = "lblTotalUOM";
            this.lblTotalUOM.Size = new System.Drawing.Size(59, 13);
            this.lblTotalUOM.Text = "Total UOM";
            this.lblTotalUOM.Visible = false;
            // 
            // txtTotalUOM
            // 
            this.txtTotalUOM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTotalUOM.Location = new System.Drawing.Point(840, 19);
            this.txtTotalUOM.Name = "txtTotalUOM";
            this.txtTotalUOM.ReadOnly = true;
            this.txtTotalUOM.Size = new System.Drawing.Size(80, 20);
            this.txtTotalUOM.TabIndex = 5;
            this.txtTotalUOM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalUOM.Visible = false;
            // 
            // btnAdjustStock
            // 
            this.btnAdjustStock.Location = new System.Drawing.Point(6, 48);
            this.btnAdjustStock.Name = "btnAdjustStock";
            this.btnAdjustStock.Size = new System.Drawing.Size(110, 23);
            this.btnAdjustStock.TabIndex = 6;
            this.btnAdjustStock.Text = "Adjust Stock";
            this.btnAdjustStock.UseVisualStyleBackColor = true;
            this.btnAdjustStock.Click += new System.EventHandler(this.btnAdjustStock_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(122, 48);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Set Allocated Qty";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnRaiseProductionOrder
            // 
            this.btnRaiseProductionOrder.Location = new System.Drawing.Point(248, 48);
            this.btnRaiseProductionOrder.Name = "btnRaiseProductionOrder";
            this.btnRaiseProductionOrder.Size = new System.Drawing.Size(150, 23);
            this.btnRaiseProductionOrder.TabIndex = 8;
            this.btnRaiseProductionOrder.Text = "Raise Production Order";
            this.btnRaiseProductionOrder.UseVisualStyleBackColor = true;
            this.btnRaiseProductionOrder.Click += new System.EventHandler(this.btnRaiseProductionOrder_Click);
            // 
            // cbIndividual_Stock_Transactions
            // 
            this.cbIndividual_Stock_Transactions.AutoSize = true;
            this.cbIndividual_Stock_Transactions.Location = new System.Drawing.Point(415, 52);
            this.cbIndividual_Stock_Transactions.Name = "cbIndividual_Stock_Transactions";
            this.cbIndividual_Stock_Transactions.Size = new System.Drawing.Size(168, 17);
            this.cbIndividual_Stock_Transactions.TabIndex = 9;
            this.cbIndividual_Stock_Transactions.Text = "Individual Stock Transactions";
            this.cbIndividual_Stock_Transactions.UseVisualStyleBackColor = true;
            this.cbIndividual_Stock_Transactions.Click += new System.EventHandler(this.setChangesMade);
            // 
            // cbLockStock
            // 
            this.cbLockStock.AutoSize = true;
            this.cbLockStock.Location = new System.Drawing.Point(600, 52);
            this.cbLockStock.Name = "cbLockStock";
            this.cbLockStock.Size = new System.Drawing.Size(135, 17);
            this.cbLockStock.TabIndex = 10;
            this.cbLockStock.Text = "Lock Stock Rebuilding";
            this.cbLockStock.UseVisualStyleBackColor = true;
            this.cbLockStock.Click += new System.EventHandler(this.setChangesMade);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.dgvStockTransactions);
            this.groupBox9.Controls.Add(this.txtStockTotal);
            this.groupBox9.Controls.Add(this.txtQtyUsedTotal);
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox9.Location = new System.Drawing.Point(3, 85);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(1541, 628);
            this.groupBox9.TabIndex = 1;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Stock Transactions";
            // 
            // dgvStockTransactions
            // 
            this.dgvStockTransactions.AllowUserToAddRows = false;
            this.dgvStockTransactions.AllowUserToDeleteRows = false;
            this.dgvStockTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvStockTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStockTransactions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Transaction_ID,
            this.Product_Key,
            this.ST_Date,
            this.Transaction_Type,
            this.Qty,
            this.Sending_Object_Type,
            this.Sending_Object_ID,
            this.Sending_Object_Parent_ID,
            this.State,
            this.Transaction_Allocations,
            this.Rolling_stock,
            this.Theo_Rolling,
            this.Notes2});
            this.dgvStockTransactions.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvStockTransactions.Location = new System.Drawing.Point(6, 19);
            this.dgvStockTransactions.Name = "dgvStockTransactions";
            this.dgvStockTransactions.ReadOnly = true;
            this.dgvStockTransactions.RowHeadersWidth = 25;
            this.dgvStockTransactions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvStockTransactions.Size = new System.Drawing.Size(1529, 577);
            this.dgvStockTransactions.TabIndex = 0;
            this.dgvStockTransactions.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStockTransactions_CellDoubleClick);
            this.dgvStockTransactions.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvStockTransactions_DataBindingComplete);
            // 
            // Transaction_ID
            // 
            this.Transaction_ID.DataPropertyName = "Transaction_ID";
            this.Transaction_ID.HeaderText = "ID";
            this.Transaction_ID.Name = "Transaction_ID";
            this.Transaction_ID.ReadOnly = true;
            this.Transaction_ID.Width = 60;
            // 
            // Product_Key
            // 
            this.Product_Key.DataPropertyName = "Product_Key";
            this.Product_Key.HeaderText = "Product Key";
            this.Product_Key.Name = "Product_Key";
            this.Product_Key.ReadOnly = true;
            this.Product_Key.Visible = false;
            // 
            // ST_Date
            // 
            this.ST_Date.DataPropertyName = "Date";
            this.ST_Date.HeaderText = "Date";
            this.ST_Date.Name = "ST_Date";
            this.ST_Date.ReadOnly = true;
            this.ST_Date.Width = 110;
            // 
            // Transaction_Type
            // 
            this.Transaction_Type.DataPropertyName = "Transaction_Type";
            this.Transaction_Type.HeaderText = "Type";
            this.Transaction_Type.Name = "Transaction_Type";
            this.Transaction_Type.ReadOnly = true;
            this.Transaction_Type.Width = 60;
            // 
            // Qty
            // 
            this.Qty.DataPropertyName = "Qty";
            this.Qty.HeaderText = "Qty";
            this.Qty.Name = "Qty";
            this.Qty.ReadOnly = true;
            this.Qty.Width = 70;
            // 
            // Sending_Object_Type
            // 
            this.Sending_Object_Type.DataPropertyName = "Sending_Object_Type";
            this.Sending_Object_Type.HeaderText = "Source";
            this.Sending_Object_Type.Name = "Sending_Object_Type";
            this.Sending_Object_Type.ReadOnly = true;
            this.Sending_Object_Type.Width = 170;
            // 
            // Sending_Object_ID
            // 
            this.Sending_Object_ID.DataPropertyName = "Sending_Object_ID";
            this.Sending_Object_ID.HeaderText = "Source ID";
            this.Sending_Object_ID.Name = "Sending_Object_ID";
            this.Sending_Object_ID.ReadOnly = true;
            this.Sending_Object_ID.Width = 70;
            // 
            // Sending_Object_Parent_ID
            // 
            this.Sending_Object_Parent_ID.DataPropertyName = "Sending_Object_Parent_ID";
            this.Sending_Object_Parent_ID.HeaderText = "Parent ID";
            this.Sending_Object_Parent_ID.Name = "Sending_Object_Parent_ID";
            this.Sending_Object_Parent_ID.ReadOnly = true;
            this.Sending_Object_Parent_ID.Width = 70;
            // 
            // State
            // 
            this.State.DataPropertyName = "State";
            this.State.HeaderText = "State";
            this.State.Name = "State";
            this.State.ReadOnly = true;
            this.State.Width = 70;
            // 
            // Transaction_Allocations
            // 
            this.Transaction_Allocations.DataPropertyName = "Qty_Allocated";
            this.Transaction_Allocations.HeaderText = "Allocated";
            this.Transaction_Allocations.Name = "Transaction_Allocations";
            this.Transaction_Allocations.ReadOnly = true;
            this.Transaction_Allocations.ToolTipText = "Double-click for the allocation details";
            this.Transaction_Allocations.Width = 70;
            // 
            // Rolling_stock
            // 
            this.Rolling_stock.DataPropertyName = "Stock_Rolling";
            this.Rolling_stock.HeaderText = "Stock";
            this.Rolling_stock.Name = "Rolling_stock";
            this.Rolling_stock.ReadOnly = true;
            this.Rolling_stock.Width = 70;
            // 
            // Theo_Rolling
            // 
            this.Theo_Rolling.DataPropertyName = "Theo_Rolling";
            this.Theo_Rolling.HeaderText = "Theoretical";
            this.Theo_Rolling.Name = "Theo_Rolling";
            this.Theo_Rolling.ReadOnly = true;
            this.Theo_Rolling.Width = 70;
            // 
            // Notes2
            // 
            this.Notes2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Notes2.DataPropertyName = "Notes";
            this.Notes2.HeaderText = "Notes";
            this.Notes2.Name = "Notes2";
            this.Notes2.ReadOnly = true;
            this.Notes2.ToolTipText = "Double-click to edit the notes";
            // 
            // txtStockTotal
            // 
            this.txtStockTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtStockTotal.Location = new System.Drawing.Point(756, 602);
            this.txtStockTotal.Name = "txtStockTotal";
            this.txtStockTotal.ReadOnly = true;
            this.txtStockTotal.Size = new System.Drawing.Size(70, 20);
            this.txtStockTotal.TabIndex = 1;
            this.txtStockTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtStockTotal, "Stock Total");
            // 
            // txtQtyUsedTotal
            // 
            this.txtQtyUsedTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtQtyUsedTotal.Location = new System.Drawing.Point(686, 602);
            this.txtQtyUsedTotal.Name = "txtQtyUsedTotal";
            this.txtQtyUsedTotal.ReadOnly = true;
            this.txtQtyUsedTotal.Size = new System.Drawing.Size(70, 20);
            this.txtQtyUsedTotal.TabIndex = 2;
            this.txtQtyUsedTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtQtyUsedTotal, "Qty Allocated Total");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeProductionOrderQtyCompleteToolStripMenuItem,
            this.toolStripSeparator4,
            this.createStockMovementsToolStripMenuItem,
            this.createTheoreticalStockMovementOnlyToolStripMenuItem,
            this.addXSAllocationsRunOncePerProductToolStripMenuItem,
            this.bestGuessAllocationsToolStripMenuItem,
            this.toolStripSeparator1,
            this.deleteSelectedRowsToolStripMenuItem,
            this.toolStripSeparator2,
            this.viewAllRoutingsForProductCodeToolStripMenuItem,
            this.toolStripSeparator3,
            this.runFullStockUpdatesForAllFilteredProductsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(330, 204);
            // 
            // changeProductionOrderQtyCompleteToolStripMenuItem
            // 
            this.changeProductionOrderQtyCompleteToolStripMenuItem.Name = "changeProductionOrderQtyCompleteToolStripMenuItem";
            this.changeProductionOrderQtyCompleteToolStripMenuItem.Size = new System.Drawing.Size(329, 22);
            this.changeProductionOrderQtyCompleteToolStripMenuItem.Text = "Change Production Order Date / Qty Complete";
            this.changeProductionOrderQtyCompleteToolStripMenuItem.Click += new System.EventHandler(this.changeProductionOrderQtyCompleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(326, 6);
            // 
            // createStockMovementsToolStripMenuItem
            // 
            this.createStockMovementsToolStripMenuItem.Name = "createStockMovementsToolStripMenuItem";
            this.createStockMovementsToolStripMenuItem.Size = new System.Drawing.Size(329, 22);
            this.createStockMovementsToolStripMenuItem.Text = "Create Stock Movements";
            this.createStockMovementsToolStripMenuItem.Click += new System.EventHandler(this.createStockMovementsToolStripMenuItem_Click);
            // 
            // createTheoreticalStockMovementOnlyToolStripMenuItem
            // 
            this.createTheoreticalStockMovementOnlyToolStripMenuItem.Name = "createTheoreticalStockMovementOnlyToolStripMenuItem";
            this.createTheoreticalStockMovementOnlyToolStripMenuItem.Size = new System.Drawing.Size(329, 22);
            this.createTheoreticalStockMovementOnlyToolStripMenuItem.Text = "Create Theoretical Stock Movement Only";
            this.createTheoreticalStockMovementOnlyToolStripMenuItem.Click += new System.EventHandler(this.createTheoreticalStockMovementOnlyToolStripMenuItem_Click);
            // 
            // addXSAllocationsRunOncePerProductToolStripMenuItem
            // 
            this.addXSAllocationsRunOncePerProductToolStripMenuItem.Name = "addXSAllocationsRunOncePerProductToolStripMenuItem";
            this.addXSAllocationsRunOncePerProductToolStripMenuItem.Size = new System.Drawing.Size(329, 22);
            this.addXSAllocationsRunOncePerProductToolStripMenuItem.Text = "Add XS Allocations (Run Once Per Product)";
            this.addXSAllocationsRunOncePerProductToolStripMenuItem.Click += new System.EventHandler(this.addXSAllocationsRunOncePerProductToolStripMenuItem_Click);
            // 
            // bestGuessAllocationsToolStripMenuItem
            // 
            this.bestGuessAllocationsToolStripMenuItem.Name = "bestGuessAllocationsToolStripMenuItem";
            this.bestGuessAllocationsToolStripMenuItem.Size = new System.Drawing.Size(329, 22);
            this.bestGuessAllocationsToolStripMenuItem.Text = "Best Guess Allocations";
            this.bestGuessAllocationsToolStripMenuItem.Click += new System.EventHandler(this.bestGuessAllocationsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(326, 6);
            // 
            // deleteSelectedRowsToolStripMenuItem
            // 
            this.deleteSelectedRowsToolStripMenuItem.Name = "deleteSelectedRowsToolStripMenuItem";
            this.deleteSelectedRowsToolStripMenuItem.Size = new System.Drawing.Size(329, 22);
            this.deleteSelectedRowsToolStripMenuItem.Text = "Delete Selected Rows";
            this.deleteSelectedRowsToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedRowsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(326, 6);
            // 
            // viewAllRoutingsForProductCodeToolStripMenuItem
            // 
            this.viewAllRoutingsForProductCodeToolStripMenuItem.Name = "viewAllRoutingsForProductCodeToolStripMenuItem";
            this.viewAllRoutingsForProductCodeToolStripMenuItem.Size = new System.Drawing.Size(329, 22);
            this.viewAllRoutingsForProductCodeToolStripMenuItem.Text = "View All Routings For Product Code";
            this.viewAllRoutingsForProductCodeToolStripMenuItem.Click += new System.EventHandler(this.viewAllRoutingsForProductCodeToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(326, 6);
            // 
            // runFullStockUpdatesForAllFilteredProductsToolStripMenuItem
            // 
            this.runFullStockUpdatesForAllFilteredProductsToolStripMenuItem.Name = "runFullStockUpdatesForAllFilteredProductsToolStripMenuItem";
            this.runFullStockUpdatesForAllFilteredProductsToolStripMenuItem.Size = new System.Drawing.Size(329, 22);
            this.runFullStockUpdatesForAllFilteredProductsToolStripMenuItem.Text = "Run Full Stock Updates For All Filtered Products";
            this.runFullStockUpdatesForAllFilteredProductsToolStripMenuItem.Click += new System.EventHandler(this.runFullStockUpdatesForAllFilteredProductsToolStripMenuItem_Click);
            // 
            // tpManufactureProcess
            // 
            this.tpManufactureProcess.Controls.Add(this.panel11);
            this.tpManufactureProcess.Controls.Add(this.panel16);
            this.tpManufactureProcess.Location = new System.Drawing.Point(4, 22);
            this.tpManufactureProcess.Name = "tpManufactureProcess";
            this.tpManufactureProcess.Padding = new System.Windows.Forms.Padding(10, 10, 10, 3);
            this.tpManufactureProcess.Size = new System.Drawing.Size(1547, 716);
            this.tpManufactureProcess.TabIndex = 2;
            this.tpManufactureProcess.Text = "Manufacture Process";
            this.tpManufactureProcess.UseVisualStyleBackColor = true;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.pnlMiddle2);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(10, 10);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(1527, 631);
            this.panel11.TabIndex = 0;
            // 
            // pnlMiddle2
            // 
            this.pnlMiddle2.Controls.Add(this.groupBox8);
            this.pnlMiddle2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle2.Location = new System.Drawing.Point(0, 0);
            this.pnlMiddle2.Name = "pnlMiddle2";
            this.pnlMiddle2.Size = new System.Drawing.Size(1527, 631);
            this.pnlMiddle2.TabIndex = 0;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.gridControl1);
            this.groupBox8.Controls.Add(this.panel18);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox8.Location = new System.Drawing.Point(0, 0);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(3);
            this.groupBox8.Size = new System.Drawing.Size(1527, 631);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Routing And Bill Of Materials";
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip2;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(3, 16);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemButtonEdit1,
            this.repositoryItemComboBox1});
            this.gridControl1.Size = new System.Drawing.Size(1521, 593);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.gridControl1_Paint);
            this.gridControl1.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridControl1_ProcessGridKey);
            this.gridControl1.VisibleChanged += new System.EventHandler(this.dgvCombiGrid_VisibleChanged);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rawMaterialProductCodesToolStripMenuItem,
            this.viewProductHistoryToolStripMenuItem,
            this.addProductToDatabaseToolStripMenuItem,
            this.resetGridStylesToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(230, 92);
            // 
            // rawMaterialProductCodesToolStripMenuItem
            // 
            this.rawMaterialProductCodesToolStripMenuItem.Name = "rawMaterialProductCodesToolStripMenuItem";
            this.rawMaterialProductCodesToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.rawMaterialProductCodesToolStripMenuItem.Text = "Product Codes";
            // 
            // viewProductHistoryToolStripMenuItem
            // 
            this.viewProductHistoryToolStripMenuItem.Name = "viewProductHistoryToolStripMenuItem";
            this.viewProductHistoryToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.viewProductHistoryToolStripMenuItem.Text = "View Product History";
            this.viewProductHistoryToolStripMenuItem.Click += new System.EventHandler(this.viewProductHistoryToolStripMenuItem_Click);
            // 
            // addProductToDatabaseToolStripMenuItem
            // 
            this.addProductToDatabaseToolStripMenuItem.Name = "addProductToDatabaseToolStripMenuItem";
            this.addProductToDatabaseToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.addProductToDatabaseToolStripMenuItem.Text = "Add Product To Database";
            this.addProductToDatabaseToolStripMenuItem.Click += new System.EventHandler(this.addProductToDatabaseToolStripMenuItem_Click);
            // 
            // resetGridStylesToolStripMenuItem
            // 
            this.resetGridStylesToolStripMenuItem.Name = "resetGridStylesToolStripMenuItem";
            this.resetGridStylesToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.resetGridStylesToolStripMenuItem.Text = "Reset Grid Styles";
            this.resetGridStylesToolStripMenuItem.Click += new System.EventHandler(this.resetGridStylesToolStripMenuItem_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.combiSelected,
            this.combiID,
            this.combiStage,
            this.combiWorkCentre,
            this.combiRouting,
            this.combiCurrentType,
            this.combiProductCode,
            this.combiUse,
            this.combiRequiredProductCode,
            this.combiRequiredProductCodeID,
            this.combiIssueLevel,
            this.Product_Type_Abb,
            this.combiDescription,
            this.combiProgNo,
            this.combiToolNo,
            this.combiProgMins,
            this.combiSetMins,
            this.combiRunMins,
            this.combiTotalHours,
            this.combiHourlyRate,
            this.combiQty,
            this.UOM_Length,
            this.combiUOM,
            this.Component_Length,
            this.Total_Size,
            this.RO_Qty,
            this.combiRMCost,
            this.combiMFROrderQty,
            this.combiUnitCost,
            this.combiDiscount,
            this.combiSetBatchCost,
            this.combiCarriage,
            this.combiTotal,
            this.combiDays,
            this.combiSupplierID,
            this.combiSupplierName,
            this.combiPEID,
            this.combiPEIN,
            this.combiCC,
            this.combiCCMP,
            this.combiCA,
            this.combiTesting,
            this.combiInternalNotes,
            this.combiExternalNotes,
            this.combiFiles,
            this.Nominal_ID,
            this.Nominal_Description,
            this.combiPDB,
            this.Supplier_Part_No,
            this.Run_As_Second_MC,
            this.Inspection_Required});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView1_InitNewRow);
            this.gridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
            this.gridView1.HiddenEditor += new System.EventHandler(this.gridView1_HiddenEditor);
            this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // combiSelected
            // 
            this.combiSelected.Caption = "S";
            this.combiSelected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.combiSelected.FieldName = "combiSelected";
            this.combiSelected.Name = "combiSelected";
            this.combiSelected.ToolTip = "Selected";
            this.combiSelected.Visible = true;
            this.combiSelected.VisibleIndex = 0;
            this.combiSelected.Width = 25;
            // 
            // combiID
            // 
            this.combiID.Caption = "ID";
            this.combiID.FieldName = "ID";
            this.combiID.Name = "combiID";
            this.combiID.Width = 40;
            // 
            // combiStage
            // 
            this.combiStage.Caption = "Stage";
            this.combiStage.FieldName = "Stage";
            this.combiStage.Name = "combiStage";
            this.combiStage.Visible = true;
            this.combiStage.VisibleIndex = 1;
            this.combiStage.Width = 40;
            // 
            // combiWorkCentre
            // 
            this.combiWorkCentre.Caption = "Work Centre";
            this.combiWorkCentre.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.combiWorkCentre.FieldName = "Work_Centre";
            this.combiWorkCentre.Name = "combiWorkCentre";
            this.combiWorkCentre.Visible = true;
            this.combiWorkCentre.VisibleIndex = 2;
            this.combiWorkCentre.Width = 120;
            // 
            // combiRouting
            // 
            this.combiRouting.Caption = "Routing";
            this.combiRouting.ColumnEdit = this.repositoryItemCheckEdit1;
            this.combiRouting.FieldName = "Routing";
            this.combiRouting.Name = "combiRouting";
            this.combiRouting.Width = 40;
            // 
            // combiCurrentType
            // 
            this.combiCurrentType.Caption = "Type";
            this.combiCurrentType.FieldName = "combiCurrentType";
            this.combiCurrentType.Name = "combiCurrentType";
            this.combiCurrentType.Width = 40;
            // 
            // combiProductCode
            // 
            this.combiProductCode.Caption = "Product Code";
            this.combiProductCode.FieldName = "Product_Code";
            this.combiProductCode.Name = "combiProductCode";
            this.combiProductCode.Width = 80;
            // 
            // combiUse
            // 
            this.combiUse.Caption = "Use";
            this.combiUse.ColumnEdit = this.repositoryItemCheckEdit1;
            this.combiUse.FieldName = "Use";
            this.combiUse.Name = "combiUse";
            this.combiUse.Visible = true;
            this.combiUse.VisibleIndex = 3;
            this.combiUse.Width = 30;
            // 
            // combiRequiredProductCode
            // 
            this.combiRequiredProductCode.Caption = "Req. Product Code";
            this.combiRequiredProductCode.ColumnEdit = this.repositoryItemTextEdit1;
            this.combiRequiredProductCode.FieldName = "Req_Product_Code";
            this.combiRequiredProductCode.Name = "combiRequiredProductCode";
            this.combiRequiredProductCode.Visible = true;
            this.combiRequiredProductCode.VisibleIndex = 5;
            this.combiRequiredProductCode.Width = 120;
            // 
            // combiRequiredProductCodeID
            // 
            this.combiRequiredProductCodeID.Caption = "Req. Product ID";
            this.combiRequiredProductCodeID.FieldName = "Req_Product_ID";
            this.combiRequiredProductCodeID.Name = "combiRequiredProductCodeID";
            this.combiRequiredProductCodeID.Width = 80;
            // 
            // combiIssueLevel
            // 
            this.combiIssueLevel.Caption = "Iss.";
            this.combiIssueLevel.FieldName = "Issue_Level";
            this.combiIssueLevel.Name = "combiIssueLevel";
            this.combiIssueLevel.Visible = true;
            this.combiIssueLevel.VisibleIndex = 6;
            this.combiIssueLevel.Width = 35;
            // 
            // Product_Type_Abb
            // 
            this.Product_Type_Abb.Caption = "PT";
            this.Product_Type_Abb.FieldName = "Product_Type_Abb";
            this.Product_Type_Abb.Name = "Product_Type_Abb";
            this.Product_Type_Abb.OptionsColumn.AllowEdit = false;
            this.Product_Type_Abb.Visible = true;
            this.Product_Type_Abb.VisibleIndex = 7;
            this.Product_Type_Abb.Width = 35;
            // 
            // combiDescription
            // 
            this.combiDescription.Caption = "Description";
            this.combiDescription.FieldName = "Description";
            this.combiDescription.Name = "combiDescription";
            this.combiDescription.Visible = true;
            this.combiDescription.VisibleIndex = 8;
            this.combiDescription.Width = 220;
            // 
            // combiProgNo
            // 
            this.combiProgNo.Caption = "Prog No";
            this.combiProgNo.FieldName = "Prog_No";
            this.combiProgNo.Name = "combiProgNo";
            this.combiProgNo.Visible = true;
            this.combiProgNo.VisibleIndex = 9;
            this.combiProgNo.Width = 60;
            // 
            // combiToolNo
            // 
            this.combiToolNo.Caption = "Tool No";
            this.combiToolNo.FieldName = "Tool_No";
            this.combiToolNo.Name = "combiToolNo";
            this.combiToolNo.Visible = true;
            this.combiToolNo.VisibleIndex = 10;
            this.combiToolNo.Width = 60;
            // 
            // combiProgMins
            // 
            this.combiProgMins.Caption = "Prog Mins";
            this.combiProgMins.FieldName = "Prog_Minutes";
            this.combiProgMins.Name = "combiProgMins";
            this.combiProgMins.Visible = true;
            this.combiProgMins.VisibleIndex = 11;
            this.combiProgMins.Width = 50;
            // 
            // combiSetMins
            // 
            this.combiSetMins.Caption = "Set Mins";
            this.combiSetMins.FieldName = "Set_Minutes";
            this.combiSetMins.Name = "combiSetMins";
            this.combiSetMins.Visible = true;
            this.combiSetMins.VisibleIndex = 12;
            this.combiSetMins.Width = 50;
            // 
            // combiRunMins
            // 
            this.combiRunMins.Caption = "Run Mins";
            this.combiRunMins.FieldName = "Run_Minutes";
            this.combiRunMins.Name = "combiRunMins";
            this.combiRunMins.Visible = true;
            this.combiRunMins.VisibleIndex = 13;
            this.combiRunMins.Width = 50;
            // 
            // combiTotalHours
            // 
            this.combiTotalHours.Caption = "Total Hours";
            this.combiTotalHours.FieldName = "Total_Hours";
            this.combiTotalHours.Name = "combiTotalHours";
            this.combiTotalHours.OptionsColumn.AllowEdit = false;
            this.combiTotalHours.Visible = true;
            this.combiTotalHours.VisibleIndex = 14;
            this.combiTotalHours.Width = 55;
            // 
            // combiHourlyRate
            // 
            this.combiHourlyRate.Caption = "Hourly Rate";
            this.combiHourlyRate.FieldName = "Hourly_Rate";
            this.combiHourlyRate.Name = "combiHourlyRate";
            this.combiHourlyRate.Visible = true;
            this.combiHourlyRate.VisibleIndex = 15;
            this.combiHourlyRate.Width = 55;
            // 
            // combiQty
            // 
            this.combiQty.Caption = "Qty";
            this.combiQty.FieldName = "Req_Product_Qty";
            this.combiQty.Name = "combiQty";
            this.combiQty.Visible = true;
            this.combiQty.VisibleIndex = 16;
            this.combiQty.Width = 50;
            // 
            // combiUOM
            // 
            this.combiUOM.Caption = "UOM";
            this.combiUOM.FieldName = "UOM";
            this.combiUOM.Name = "combiUOM";
            this.combiUOM.Visible = true;
            this.combiUOM.VisibleIndex = 18;
            this.combiUOM.Width = 45;
            // 
            // combiRMCost
            // 
            this.combiRMCost.Caption = "RM Cost";
            this.combiRMCost.FieldName = "combiRMCost";
            this.combiRMCost.Name = "combiRMCost";
            this.combiRMCost.Visible = true;
            this.combiRMCost.VisibleIndex = 22;
            this.combiRMCost.Width = 60;
            // 
            // combiMFROrderQty
            // 
            this.combiMFROrderQty.Caption = "MFR Order Qty";
            this.combiMFROrderQty.FieldName = "combiMFROrderQty";
            this.combiMFROrderQty.Name = "combiMFROrderQty";
            this.combiMFROrderQty.Visible = true;
            this.combiMFROrderQty.VisibleIndex = 23;
            this.combiMFROrderQty.Width = 60;
            // 
            // combiUnitCost
            // 
            this.combiUnitCost.Caption = "Unit Cost";
            this.combiUnitCost.FieldName = "Cost_Price";
            this.combiUnitCost.Name = "combiUnitCost";
            this.combiUnitCost.Visible = true;
            this.combiUnitCost.VisibleIndex = 24;
            this.combiUnitCost.Width = 65;
            // 
            // combiDiscount
            // 
            this.combiDiscount.Caption = "Mark Up %";
            this.combiDiscount.FieldName = "Percent_Mark_Up";
            this.combiDiscount.Name = "combiDiscount";
            this.combiDiscount.Visible = true;
            this.combiDiscount.VisibleIndex = 25;
            this.combiDiscount.Width = 55;
            // 
            // combiSetBatchCost
            // 
            this.combiSetBatchCost.Caption = "Set / Batch Cost";
            this.combiSetBatchCost.FieldName = "Set_Batch_Cost";
            this.combiSetBatchCost.Name = "combiSetBatchCost";
            this.combiSetBatchCost.Visible = true;
            this.combiSetBatchCost.VisibleIndex = 26;
            this.combiSetBatchCost.Width = 65;
            // 
            // combiCarriage
            // 
            this.combiCarriage.Caption = "Carriage";
            this.combiCarriage.FieldName = "Carriage_Price";
            this.combiCarriage.Name = "combiCarriage";
            this.combiCarriage.Visible = true;
            this.combiCarriage.VisibleIndex = 27;
            this.combiCarriage.Width = 60;
            // 
            // combiTotal
            // 
            this.combiTotal.Caption = "Total";
            this.combiTotal.FieldName = "Total_Cost";
            this.combiTotal.Name = "combiTotal";
            this.combiTotal.OptionsColumn.AllowEdit = false;
            this.combiTotal.Visible = true;
            this.combiTotal.VisibleIndex = 28;
            this.combiTotal.Width = 70;
            // 
            // combiDays
            // 
            this.combiDays.Caption = "Days";
            this.combiDays.FieldName = "Days";
            this.combiDays.Name = "combiDays";
            this.combiDays.Visible = true;
            this.combiDays.VisibleIndex = 29;
            this.combiDays.Width = 40;
            // 
            // combiSupplierID
            // 
            this.combiSupplierID.Caption = "Supplier ID";
            this.combiSupplierID.FieldName = "Supplier_ID";
            this.combiSupplierID.Name = "combiSupplierID";
            this.combiSupplierID.Width = 50;
            // 
            // combiSupplierName
            // 
            this.combiSupplierName.Caption = "Supplier";
            this.combiSupplierName.FieldName = "Supplier";
            this.combiSupplierName.Name = "combiSupplierName";
            this.combiSupplierName.OptionsColumn.AllowEdit = false;
            this.combiSupplierName.Visible = true;
            this.combiSupplierName.VisibleIndex = 30;
            this.combiSupplierName.Width = 150;
            // 
            // combiPEID
            // 
            this.combiPEID.Caption = "PE ID";
            this.combiPEID.FieldName = "PE_ID";
            this.combiPEID.Name = "combiPEID";
            this.combiPEID.Width = 40;
            // 
            // combiPEIN
            // 
            this.combiPEIN.Caption = "PE IN";
            this.combiPEIN.FieldName = "PEIN";
            this.combiPEIN.Name = "combiPEIN";
            this.combiPEIN.OptionsColumn.AllowEdit = false;
            this.combiPEIN.Visible = true;
            this.combiPEIN.VisibleIndex = 31;
            this.combiPEIN.Width = 60;
            // 
            // combiCC
            // 
            this.combiCC.Caption = "C of C";
            this.combiCC.ColumnEdit = this.repositoryItemCheckEdit1;
            this.combiCC.FieldName = "CofC";
            this.combiCC.Name = "combiCC";
            this.combiCC.Visible = true;
            this.combiCC.VisibleIndex = 32;
            this.combiCC.Width = 40;
            // 
            // combiCCMP
            // 
            this.combiCCMP.Caption = "C of C MP";
            this.combiCCMP.ColumnEdit = this.repositoryItemCheckEdit1;
            this.combiCCMP.FieldName = "CCMP";
            this.combiCCMP.Name = "combiCCMP";
            this.combiCCMP.Visible = true;
            this.combiCCMP.VisibleIndex = 33;
            this.combiCCMP.Width = 40;
            // 
            // combiCA
            // 
            this.combiCA.Caption = "C of A";
            this.combiCA.ColumnEdit = this.repositoryItemCheckEdit1;
            this.combiCA.FieldName = "CofA";
            this.combiCA.Name = "combiCA";
            this.combiCA.Visible = true;
            this.combiCA.VisibleIndex = 34;
            this.combiCA.Width = 40;
            // 
            // combiTesting
            // 
            this.combiTesting.Caption = "Testing";
            this.combiTesting.ColumnEdit = this.repositoryItemCheckEdit1;
            this.combiTesting.FieldName = "Testing";
            this.combiTesting.Name = "combiTesting";
            this.combiTesting.Visible = true;
            this.combiTesting.VisibleIndex = 35;
            this.combiTesting.Width = 45;
            // 
            // combiInternalNotes
            // 
            this.combiInternalNotes.Caption = "Internal Notes";
            this.combiInternalNotes.FieldName = "Notes";
            this.combiInternalNotes.Name = "combiInternalNotes";
            this.combiInternalNotes.Visible = true;
            this.combiInternalNotes.VisibleIndex = 36;
            this.combiInternalNotes.Width = 180;
            // 
            // combiExternalNotes
            // 
            this.combiExternalNotes.Caption = "External Notes";
            this.combiExternalNotes.FieldName = "External_Notes";
            this.combiExternalNotes.Name = "combiExternalNotes";
            this.combiExternalNotes.Visible = true;
            this.combiExternalNotes.VisibleIndex = 37;
            this.combiExternalNotes.Width = 180;
            // 
            // combiFiles
            // 
            this.combiFiles.Caption = "Files";
            this.combiFiles.FieldName = "combiFiles";
            this.combiFiles.Name = "combiFiles";
            this.combiFiles.OptionsColumn.AllowEdit = false;
            this.combiFiles.Visible = true;
            this.combiFiles.VisibleIndex = 38;
            this.combiFiles.Width = 40;
            // 
            // Nominal_ID
            // 
            this.Nominal_ID.Caption = "NL Code";
            this.Nominal_ID.FieldName = "Nominal_ID";
            this.Nominal_ID.Name = "Nominal_ID";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.DoubleClick += new System.EventHandler(this.repositoryItemTextEdit1_DoubleClick);
            // 
            // btnCalcSubProductPrices
            // 
            this.btnCalcSubProductPrices.Location = new System.Drawing.Point(304, 27);
            this.btnCalcSubProductPrices.Name = "btnCalcSubProductPrices";
            this.btnCalcSubProductPrices.Size = new System.Drawing.Size(200, 23);
            this.btnCalcSubProductPrices.TabIndex = 42;
            this.btnCalcSubProductPrices.Text = "Calculate Prices For Marked (S)";
            this.btnCalcSubProductPrices.UseVisualStyleBackColor = true;
            this.btnCalcSubProductPrices.Click += new System.EventHandler(this.btnCalcSubProductPrices_Click);
            this.panel16.Controls.Add(this.btnCalcSubProductPrices);
            // 
            // btnRaiseCombiPO
            // 
            this.btnRaiseCombiPO.Location = new System.Drawing.Point(510, 27);
            this.btnRaiseCombiPO.Name = "btnRaiseCombiPO";
            this.btnRaiseCombiPO.Size = new System.Drawing.Size(213, 23);
            this.btnRaiseCombiPO.TabIndex = 43;
            this.btnRaiseCombiPO.Text = "Raise Purchase Orders For Marked (S)";
            this.btnRaiseCombiPO.UseVisualStyleBackColor = true;
            this.btnRaiseCombiPO.Click += new System.EventHandler(this.btnRaiseCombiPO_Click);
            this.panel16.Controls.Add(this.btnRaiseCombiPO);
            this.cbMasterRouting.Click += new System.EventHandler(this.cbMasterRouting_Click);
        }
    }
}
