namespace NORNEREN {

partial class frmSearchCofCs {
  
  private System.ComponentModel.IContainer components = null;
  
  protected override void Dispose ( bool disposing ) {
    if ( disposing && ( components != null ) ) {
      components.Dispose ();
    }
    base .Dispose ( disposing );
  }
  
  #region MyRegion
  
  private void InitializeComponent () {
    this .components = new System.ComponentModel.Container ();
    this .dgvFixedAssets = new System.Windows.Forms.DataGridView ();
    this .contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip ( this .components );
    this .setVisableColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
    this .easySQLSearchStringBuilder1 = new EasySQLSearchControl.EasySQLSearchStringBuilder ();
    this .btnRefresh = new System.Windows.Forms.Button ();
    (( System.ComponentModel.ISupportInitialize ) ( this .dgvFixedAssets )).BeginInit ();
    this .contextMenuStrip1.SuspendLayout ();
    this .SuspendLayout ();
    // 
    // dgvFixedAssets
    // 
    this .dgvFixedAssets.AllowUserToAddRows = false;
    this .dgvFixedAssets.AllowUserToDeleteRows = false;
    this .dgvFixedAssets.AllowUserToOrderColumns = true;
    this .dgvFixedAssets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this .dgvFixedAssets.ContextMenuStrip = this .contextMenuStrip1;
    this .dgvFixedAssets.Dock = System.Windows.Forms.DockStyle.Fill;
    this .dgvFixedAssets.Location = new System.Drawing.Point ( 0 , 55 );
    this .dgvFixedAssets.Name = "dgvFixedAssets";
    this .dgvFixedAssets.ReadOnly = true;
    this .dgvFixedAssets.Size = new System.Drawing.Size ( 841 , 408 );
    this .dgvFixedAssets.TabIndex = 0;
    this .dgvFixedAssets.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler ( this .dgvPersonnel_CellContentDoubleClick );
    this .dgvFixedAssets.KeyUp += new System.Windows.Forms.KeyEventHandler ( this .dgvPersonnel_KeyUp );
    // 
    // contextMenuStrip1
    // 
    this .contextMenuStrip1.Items.AddRange ( new System.Windows.Forms.ToolStripItem[] {
            this .setVisableColumnsToolStripMenuItem} );
    this .contextMenuStrip1.Name = "contextMenuStrip1";
    this .contextMenuStrip1.Size = new System.Drawing.Size ( 179 , 26 );
    // 
    // setVisableColumnsToolStripMenuItem
    // 
    this .setVisableColumnsToolStripMenuItem.Name = "setVisableColumnsToolStripMenuItem";
    this .setVisableColumnsToolStripMenuItem.Size = new System.Drawing.Size ( 178 , 22 );
    this .setVisableColumnsToolStripMenuItem.Text = "Set Visible Columns";
    this .setVisableColumnsToolStripMenuItem.Click += new System.EventHandler ( this .setVisableColumnsToolStripMenuItem_Click );
    // 
    // easySQLSearchStringBuilder1
    // 
    this .easySQLSearchStringBuilder1.Dock = System.Windows.Forms.DockStyle.Top;
    this .easySQLSearchStringBuilder1.Location = new System.Drawing.Point ( 0 , 0 );
    this .easySQLSearchStringBuilder1.Name = "easySQLSearchStringBuilder1";
    this .easySQLSearchStringBuilder1.Size = new System.Drawing.Size ( 841 , 23 );
    this .easySQLSearchStringBuilder1.TabIndex = 1;
    // 
    // btnRefresh
    // 
    this .btnRefresh.Dock = System.Windows.Forms.DockStyle.Top;
    this .btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
    this .btnRefresh.Font = new System.Drawing.Font ( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Regular , System.Drawing.GraphicsUnit.Point , ( ( byte ) ( 0 ) ) );
    this .btnRefresh.Image = global::NORNEREN.Properties.Resources.refresh_icon2;
    this .btnRefresh.Location = new System.Drawing.Point ( 0 , 23 );
    this .btnRefresh.Name = "btnRefresh";
    this .btnRefresh.Size = new System.Drawing.Size ( 841 , 32 );
    this .btnRefresh.TabIndex = 3;
    this .btnRefresh.Text = "Refresh";
    this .btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    this .btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
    this .btnRefresh.UseVisualStyleBackColor = true;
    this .btnRefresh.Click += new System.EventHandler ( this .btnRefresh_Click );
    // 
    // frmSearchCofCs
    // 
    this .AutoScaleDimensions = new System.Drawing.SizeF ( 6F , 13F );
    this .AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this .ClientSize = new System.Drawing.Size ( 841 , 463 );
    this .Controls.Add ( this .dgvFixedAssets );
    this .Controls.Add ( this .btnRefresh );
    this .Controls.Add ( this .easySQLSearchStringBuilder1 );
    this .Name = "frmSearchCofCs";
    this .Text = "Search C of Cs";
    this .FormClosing += new System.Windows.Forms.FormClosingEventHandler ( this .frmSearchPersonnel_FormClosing );
    this .Load += new System.EventHandler ( this .frmSearchPersonnel_Load );
    (( System.ComponentModel.ISupportInitialize ) ( this .dgvFixedAssets )).EndInit ();
    this .contextMenuStrip1.ResumeLayout ( false );
    this .ResumeLayout ( false );
  }
  
  #endregion

  private System.Windows.Forms.DataGridView dgvFixedAssets;
  private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
  private System.Windows.Forms.ToolStripMenuItem setVisableColumnsToolStripMenuItem;
  private EasySQLSearchControl.EasySQLSearchStringBuilder easySQLSearchStringBuilder1;
  private System.Windows.Forms.Button btnRefresh;
  
}
}
