/*
 * Shows VAT code records in an editable grid and writes edits back when the form closes. On load,
 * a collection tied to the form's session is loaded and bound to the grid; on closing, the same
 * session saves it, and any save error is only shown in a message box.
 */
using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;

namespace NORNEREN
{
    public partial class frmVATCodes : Form
    {
        #region "Declarations"
        Session sessionVATCodes = new Session();
        XPCollection<tblVATCodes> vatCodes;
        #endregion

        public frmVATCodes()
        {
            InitializeComponent();
        }

        private void frmVATCodes_Load(object sender, EventArgs e)
        {
            populateWorkCentresGrid();
        }
        #region "Database Helpers"
        private void populateWorkCentresGrid()
        {
            vatCodes = new XPCollection<tblVATCodes>(sessionVATCodes);
            // Rows removed from the grid are deleted from the database on save, not just dropped
            // from the collection.
            vatCodes.DeleteObjectOnRemove = true;
            vatCodes.Load();
            dgvVATCodes.DataSource = vatCodes;
        }
        #endregion

        private void frmVATCodes_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without a loaded collection there is nothing to save.
            if (vatCodes == null)
                return;

            try
            {
                sessionVATCodes.Save(vatCodes);
            }

            catch (Exception ex) { MessageBox.Show("Unable to save changes!" + Environment.NewLine + ex.Message); }
            
        }
    }
}
