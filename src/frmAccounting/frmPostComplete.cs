using System;
using System.Windows.Forms;

namespace NORNEREN.frmAccounting
{
    /// <summary>
    /// Tells the user that posting to the ledgers has finished.
    /// </summary>
    public partial class frmPostComplete : Form
    {
        public frmPostComplete()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
