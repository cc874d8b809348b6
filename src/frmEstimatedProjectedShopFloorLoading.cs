/*
 * Builds a 1000 by 600 window holding one ucEstimatedShopFloorLoading control that is docked to
 * fill it and is given the ids it was opened with. Layout is suspended while the control and the
 * form's properties are set, then resumed once at the end.
 */
using System.Windows.Forms;
using NORNEREN.frmPlanning;

namespace NORNEREN
{
    /// <summary>
    /// Shows the projected shop-floor loading of the given quote lines' estimates in the
    /// ucEstimatedShopFloorLoading control.
    /// </summary>
    public class frmEstimatedProjectedShopFloorLoading : Form
    {
        private ucEstimatedShopFloorLoading ucLoading;

        public frmEstimatedProjectedShopFloorLoading(int[] quoteDetailIds)
        {
            // The control is built first, before SuspendLayout, so the ids are handed over before
            // any layout work starts.
            this.ucLoading = new ucEstimatedShopFloorLoading(quoteDetailIds);
            this.SuspendLayout();
            this.ucLoading.Dock = DockStyle.Fill;
            this.ucLoading.Name = "ucLoading";
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.ucLoading);
            this.Name = "frmEstimatedProjectedShopFloorLoading";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Quoting - Estimated Projected Shop Floor Loading";
            this.ResumeLayout(false);
        }
    }
}
