using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;

namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrderRouting2 : Form
    {
        // Colours the attachments button when the order's product has attachments.
        private void checkAttachmentsExist()
        {
            checkProductAttachmentsExist();
        }

        // Ticks cbMasterRouting when this product's routing is its master routing. Runs off the UI
        // thread (Task.Run), so it reads on its own session and sets the box on the UI thread.
        private void CheckIfMaster()
        {
            if (headerDetail == null)
            {
                return;
            }

            bool master;
            try
            {
                using (Session session = new Session())
                {
                    session.ConnectionString = XpoDefault.ConnectionString;
                    object count = session.ExecuteScalar("SELECT COUNT(*) FROM tblProducts WHERE Master_Routing = 1 AND Product_Key = @productKey",
                        new[] { "@productKey" }, new object[] { headerDetail.Product_Code + "+" + headerDetail.Issue_Level });
                    master = count != null && count != DBNull.Value && Convert.ToInt32(count) > 0;
                }
            }
            catch
            {
                return;
            }

            if (IsDisposed || !IsHandleCreated)
            {
                cbMasterRouting.Checked = master;
                return;
            }
            BeginInvoke((Action)(() => cbMasterRouting.Checked = master));
        }

        // Before a route card is printed: every routing operation in use must name a work centre.
        private void checkRoutingForSpecifics()
        {
            string[] stages = dtCombi.Rows.Cast<DataRow>()
                .Where(row => row.RowState != DataRowState.Deleted
                    && row["Routing"] is bool routing && routing
                    && !(row["Use"] is bool use && !use)
                    && string.IsNullOrWhiteSpace(row["Work_Centre"].ToString()))
                .Select(row => row["Stage"].ToString())
                .ToArray();
            if (stages.Length > 0)
            {
                MessageBox.Show("Stage(s) " + string.Join(", ", stages) + " have no work centre.", "Route Card", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
