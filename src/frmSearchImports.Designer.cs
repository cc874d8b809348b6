namespace NORNEREN
{
    partial class frmSearchImports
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvFixedAssets = new System.Windows.Forms.DataGridView();
            this.Import_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setVisableColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFixedAssets)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvFixedAssets
            // 
            this.dgvFixedAssets.AllowUserToAddRows = false;
            this.dgvFixedAssets.AllowUserToDeleteRows = false;
            this.dgvFixedAssets.AllowUserToOrderColumns = true;
            this.dgvFixedAssets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFixedAssets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Import_ID});
            this.dgvFixedAssets.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvFixedAssets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFixedAssets.Location = new System.Drawing.Point(0, 0);
            this.dgvFixedAssets.Name = "dgvFixedAssets";
            this.dgvFixedAssets.ReadOnly = true;
            this.dgvFixedAssets.Size = new System.Drawing.Size(841, 463);
            this.dgvFixedAssets.TabIndex = 0;
            this.dgvFixedAssets.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPersonnel_CellContentDoubleClick);
            this.dgvFixedAssets.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvPersonnel_KeyUp);
            // 
            // Import_ID
            // 
            this.Import_ID.DataPropertyName = "Import_ID";
            this.Import_ID.HeaderText = "Import_ID";
            this.Import_ID.Name = "Import_ID";
            this.Import_ID.ReadOnly = true;
            this.Import_ID.Visible = false;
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
            // frmSearchImports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(841, 463);
            this.Controls.Add(this.dgvFixedAssets);
            this.Name = "frmSearchImports";
            this.Text = "Search Import Routines";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSearchPersonnel_FormClosing);
            this.Load += new System.EventHandler(this.frmSearchPersonnel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFixedAssets)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvFixedAssets;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem setVisableColumnsToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Import_ID;
    }
}
