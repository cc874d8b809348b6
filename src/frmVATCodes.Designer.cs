namespace NORNEREN
{
    partial class frmVATCodes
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
            this.dgvVATCodes = new NORNEREN.Common_Code.BoundDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVATCodes)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvVATCodes
            // 
            this.dgvVATCodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVATCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvVATCodes.Location = new System.Drawing.Point(0, 0);
            this.dgvVATCodes.Name = "dgvVATCodes";
            this.dgvVATCodes.Size = new System.Drawing.Size(378, 365);
            this.dgvVATCodes.TabIndex = 0;
            // 
            // frmVATCodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 365);
            this.Controls.Add(this.dgvVATCodes);
            this.Name = "frmVATCodes";
            this.Text = "VAT Codes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVATCodes_FormClosing);
            this.Load += new System.EventHandler(this.frmVATCodes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVATCodes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvVATCodes;
    }
}
