/*
 * Hosts a ucNonProductiveAnalysis user control as the form's whole client area, and the form adds
 * only a window size, a caption and an empty Load handler.
 */
using System;
using System.Windows.Forms;

namespace NORNEREN.frmCosting {
    public class frmNonProductiveAnalysis : Form {
        public frmNonProductiveAnalysis() {
            InitializeComponent();

            // Create an instance of the UserControl and add it to the form
            ucNonProductiveAnalysis mainUserControl = new ucNonProductiveAnalysis();
            this.Controls.Add(mainUserControl);
            mainUserControl.Dock = DockStyle.Fill; // Make the UserControl fill the form
        }

        private void frmNonProductiveAnalysis_Load(object sender, EventArgs e) {
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            // components stays null because InitializeComponent never assigns it, so only the base
            // disposal runs here.
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1218, 660);
            this.Name = "frmNonProductiveAnalysis";
            this.Text = "Costing - Non-Productive Analysis";
            this.Load += new System.EventHandler(this.frmNonProductiveAnalysis_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
