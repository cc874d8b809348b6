namespace NORNEREN.frmDirectory
{
    partial class frmCopyContactsFromWeddingDB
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
            this.btCopy = new System.Windows.Forms.Button();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btCopy
            // 
            this.btCopy.Location = new System.Drawing.Point(590, 2);
            this.btCopy.Margin = new System.Windows.Forms.Padding(2);
            this.btCopy.Name = "btCopy";
            this.btCopy.Size = new System.Drawing.Size(50, 40);
            this.btCopy.TabIndex = 2;
            this.btCopy.Text = "Copy";
            this.btCopy.UseVisualStyleBackColor = true;
            this.btCopy.Click += new System.EventHandler(this.btCopy_Click);
            // 
            // txtOutput
            // 
            this.txtOutput.Location = new System.Drawing.Point(11, 46);
            this.txtOutput.Margin = new System.Windows.Forms.Padding(2);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(631, 294);
            this.txtOutput.TabIndex = 3;
            // 
            // frmCopyContactsFromWeddingDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 346);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.btCopy);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmCopyContactsFromWeddingDB";
            this.Text = "Copy Contacts To Other Company DB";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btCopy;
        private System.Windows.Forms.TextBox txtOutput;
    }
}
