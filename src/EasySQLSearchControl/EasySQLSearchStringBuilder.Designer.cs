namespace EasySQLSearchControl
{
    partial class EasySQLSearchStringBuilder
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
            this.lblSearchIn = new System.Windows.Forms.Label();
            this.cmbColumnList = new System.Windows.Forms.ComboBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cbFilterResults = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            //
            // lblSearchIn
            //
            this.lblSearchIn.Location = new System.Drawing.Point(3, 7);
            this.lblSearchIn.Name = "lblSearchIn";
            this.lblSearchIn.Size = new System.Drawing.Size(60, 18);
            this.lblSearchIn.TabIndex = 0;
            this.lblSearchIn.Text = "Search in:";
            //
            // cmbColumnList
            //
            this.cmbColumnList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColumnList.Location = new System.Drawing.Point(66, 4);
            this.cmbColumnList.Name = "cmbColumnList";
            this.cmbColumnList.Size = new System.Drawing.Size(150, 21);
            this.cmbColumnList.TabIndex = 1;
            //
            // txtValue
            //
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Location = new System.Drawing.Point(222, 4);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(230, 20);
            this.txtValue.TabIndex = 2;
            this.txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyDown);
            //
            // btnSearch
            //
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(458, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(60, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            //
            // cbFilterResults
            //
            this.cbFilterResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFilterResults.Location = new System.Drawing.Point(524, 5);
            this.cbFilterResults.Name = "cbFilterResults";
            this.cbFilterResults.Size = new System.Drawing.Size(90, 20);
            this.cbFilterResults.TabIndex = 4;
            this.cbFilterResults.Text = "Filter results";
            this.cbFilterResults.Click += new System.EventHandler(this.cbFilterResults_Click);
            //
            // EasySQLSearchStringBuilder
            //
            this.Controls.Add(this.lblSearchIn);
            this.Controls.Add(this.cmbColumnList);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cbFilterResults);
            this.Name = "EasySQLSearchStringBuilder";
            this.Size = new System.Drawing.Size(620, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSearchIn;
        public System.Windows.Forms.ComboBox cmbColumnList;
        public System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Button btnSearch;
        public System.Windows.Forms.CheckBox cbFilterResults;
    }
}
