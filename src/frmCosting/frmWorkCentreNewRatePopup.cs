using System;
using System.Windows.Forms;

namespace NORNEREN.frmCosting
{
    /// <summary>
    /// Asks why a work centre's hourly rate was changed. The caller reads txtReasonForChange after
    /// the dialog closes; an empty reason is allowed.
    /// </summary>
    public partial class frmWorkCentreNewRatePopup : Form
    {
        public frmWorkCentreNewRatePopup()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
