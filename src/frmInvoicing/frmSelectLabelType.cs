/*
 * Lists the label reports found in the folder named by the "Reports Path" global setting and
 * preselects the first one. On Print, it opens frmReportViewer with the chosen file and a
 * selection formula built from the print ID, then returns OK after the viewer closes. Cancel, or
 * an empty list, leaves the dialog without printing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmInvoicing
{
    /// <summary>
    /// Picks a label report (the .rpt files in the "Reports Path" setting whose names contain
    /// "Label") and prints it for the label rows saved under one print ID
    /// (tblSalesInvoiceLabelPrintData.Print_ID).
    /// </summary>
    public class frmSelectLabelType : Form
    {
        private readonly string printId;
        private ComboBox cmbLabelType;
        private Button btnPrint;
        private Button btnCancel;

        public frmSelectLabelType(string printId)
        {
            this.printId = printId;
            InitializeComponent();
            cmbLabelType.Items.AddRange(labelReports());
            if (cmbLabelType.Items.Count > 0)
            {
                cmbLabelType.SelectedIndex = 0;
            }
        }

        /// <summary>The label report file names available, without folder.</summary>
        internal static string[] labelReports()
        {
            tblGlobalSettings reportsPath = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Reports Path");
            // A missing setting, an empty value or a folder that does not exist gives an empty
            // list instead of an exception.
            if (reportsPath == null || string.IsNullOrEmpty(reportsPath.StringValue) || !Directory.Exists(reportsPath.StringValue))
            {
                return new string[0];
            }
            // The "Label" match ignores case, so "ShipLabel.rpt" and "label-small.rpt" both
            // qualify. Results are sorted by file name.
            return Directory.GetFiles(reportsPath.StringValue, "*.rpt")
                .Select(Path.GetFileName)
                .Where(n => n.IndexOf("Label", StringComparison.OrdinalIgnoreCase) >= 0)
                .OrderBy(n => n)
                .ToArray();
        }

        /// <summary>The selection formula that limits a label report to this print's rows.</summary>
        internal string selectionFormula()
        {
            // Single quotes in the print ID are doubled so it stays inside the quoted literal; for
            // example, an ID of A'1 becomes 'A''1'.
            return "{tblSalesInvoiceLabelPrintData.Print_ID} = '" + printId.Replace("'", "''") + "'";
        }

        private void InitializeComponent()
        {
            this.cmbLabelType = new ComboBox();
            this.btnPrint = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.cmbLabelType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLabelType.Location = new System.Drawing.Point(12, 12);
            this.cmbLabelType.Size = new System.Drawing.Size(300, 21);
            this.cmbLabelType.Name = "cmbLabelType";
            this.btnPrint.Location = new System.Drawing.Point(156, 44);
            this.btnPrint.Size = new System.Drawing.Size(75, 26);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.btnCancel.Location = new System.Drawing.Point(237, 44);
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.cmbLabelType);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnPrint;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 82);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmSelectLabelType";
            this.Text = "Invoicing - Select Label Type";
            this.ResumeLayout(false);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // SelectedItem is null only when no report was found, because the constructor selects
            // the first item otherwise.
            if (cmbLabelType.SelectedItem == null)
            {
                MessageBox.Show("No label report was found in the reports folder.", "Labels", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (frmReportViewer viewer = new frmReportViewer(@"\" + cmbLabelType.SelectedItem.ToString(), selectionFormula(), "Labels"))
            {
                viewer.ShowDialog();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
