using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN.frmDirectory
{
    partial class frmPersonnelNonProductiveOptions : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvPermissions;
        private DataGridViewTextBoxColumn Link_ID;
        private DataGridViewTextBoxColumn PRO_ID;
        private DataGridViewTextBoxColumn Description;
        private DataGridViewCheckBoxColumn Show;
        private DataGridViewCheckBoxColumn Non_Productive_Input_Requires_More_Info;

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
            this.dgvPermissions = new System.Windows.Forms.DataGridView();
            this.Link_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PRO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Show = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Non_Productive_Input_Requires_More_Info = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPermissions)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPermissions
            // 
            this.dgvPermissions.AllowUserToAddRows = false;
            this.dgvPermissions.AllowUserToDeleteRows = false;
            this.dgvPermissions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPermissions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Link_ID,
            this.PRO_ID,
            this.Description,
            this.Show,
            this.Non_Productive_Input_Requires_More_Info});
            this.dgvPermissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPermissions.Location = new System.Drawing.Point(0, 0);
            this.dgvPermissions.Name = "dgvPermissions";
            this.dgvPermissions.RowHeadersWidth = 10;
            this.dgvPermissions.Size = new System.Drawing.Size(500, 785);
            this.dgvPermissions.TabIndex = 2;
            this.dgvPermissions.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPermissions_CellContentClick);
            // 
            // Link_ID
            // 
            this.Link_ID.DataPropertyName = "Link_ID";
            this.Link_ID.HeaderText = "Link_ID";
            this.Link_ID.Name = "Link_ID";
            this.Link_ID.ReadOnly = true;
            this.Link_ID.Visible = false;
            this.Link_ID.Width = 250;
            // 
            // PRO_ID
            // 
            this.PRO_ID.DataPropertyName = "PRO_ID";
            this.PRO_ID.HeaderText = "ID";
            this.PRO_ID.Name = "PRO_ID";
            this.PRO_ID.Width = 50;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "Non_Productive_Description";
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // Show
            // 
            this.Show.DataPropertyName = "Show";
            this.Show.HeaderText = "Show";
            this.Show.Name = "Show";
            this.Show.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Show.Width = 50;
            // 
            // Non_Productive_Input_Requires_More_Info
            // 
            this.Non_Productive_Input_Requires_More_Info.DataPropertyName = "Non_Productive_Input_Requires_More_Info";
            this.Non_Productive_Input_Requires_More_Info.HeaderText = "NPIRMI";
            this.Non_Productive_Input_Requires_More_Info.Name = "Non_Productive_Input_Requires_More_Info";
            this.Non_Productive_Input_Requires_More_Info.ToolTipText = "Non Productive Input Requires More Info";
            this.Non_Productive_Input_Requires_More_Info.Width = 50;
            // 
            // frmPersonnelNonProductiveOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 785);
            this.Controls.Add(this.dgvPermissions);
            this.Name = "frmPersonnelNonProductiveOptions";
            this.Text = "Directory - Personnel - Set Non-Productive Options";
            this.Load += new System.EventHandler(this.frmPersonnelNonProductiveOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPermissions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
