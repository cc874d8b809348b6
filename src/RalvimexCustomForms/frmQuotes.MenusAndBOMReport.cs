/*
 * Menu, button and grid handlers for the quote form. Most of them act on the lines ticked in the
 * "Selected" column of the dt table, write changes straight to the database with SQL, then reload
 * the quote through loadRecord. Authorisation rows can be deleted after a permission check and a
 * confirmation, or have their notes edited in a popup and saved through the XPO session. The BOM
 * report handler walks each quote line's estimation BOM and writes print rows under one fresh
 * Print_ID. It recurses into MFR sub-levels with multiplied quantities, then opens the report
 * viewer filtered on that Print_ID.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using NORNEREN.frmMail;
using NORNEREN.frmQuoting;
using NORNEREN.Common_Code;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmQuotes : Form
    {
        /// <summary>
        /// Runs before the grid removes a row, and setting e.Cancel keeps the row.
        /// checkPermissionsExists is called before getUserPermissionValue reads the same permission
        /// for this form.
        /// </summary>
        private void dgvAuthorisations_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
    {
        Common.checkPermissionsExists("dgvAuthorisations", Name, "E", "C.X - Allow user to delete Quote Authorisation Records.");
        if (Common.getUserPermissionValue("dgvAuthorisations", Name))
        {
            if (MessageBox.Show("Delete Authorisation Record?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The database record is deleted as soon as the user confirms. The grid then drops
                // its own row, because e.Cancel stays false.
                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblAuthorisationTransactions WHERE Authorisation_ID = " +
                                         Convert.ToInt32(e.Row.Cells["Authorisation_ID"].Value.ToString()));
            }
            else
            {
                // Cancelling leaves both the grid row and the database record in place.
                e.Cancel = true;
            }
        }
        else
        {
            MessageBox.Show("Sorry you are not have permission to delete this Authorisation record.");
            e.Cancel = true;
        }
    }



    private void btnCopyContactToDelivery_Click(object sender, EventArgs e)
    {
        cmbDeliveryContact.SelectedValue = cmbQuoteToContact.SelectedValue;
        // The delivery-contact change handler is called directly with null sender and args, so
        // whatever it does on a selection change also runs here.
        cmbDeliveryContact_SelectedIndexChanged(null, null);
    }

    private void resetGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Opens a second quote form with overideLayoutLoading set before Show, so the flag is
        // already in place when that form loads. The current form stays open.
        var stk = new frmQuotes();
        stk.overideLayoutLoading = true;
        stk.Show();
    }

    private void addProductToDBToolStripMenuItem_Click(object sender, EventArgs e)
    {
        checkProductExists(gridView1.FocusedRowHandle);
    }

    private void btnEmailAttachments_Click(object sender, EventArgs e)
    {
        var frm = new frmLinkedEmails("Quote",
            currentQuoteHeader.Quote_ID,
            currentQuoteHeader.Quote_Company.Company_ID,
            currentQuoteHeader.QuoteToContact_ID) {MdiParent = MdiParent};
        frm.Show();
        // Show returns without waiting, so checkLinkedDocuments sees the links as they stand when
        // the email form opens, not after it closes.
        checkLinkedDocuments();
    }

    private void markSelectedLinesAsRejectedToolStripMenuItem_Click(object sender, EventArgs e)
    {
        frmSimpleTextInput simple = new frmSimpleTextInput();
        simple.Text = "Reason Unsuccessful?";
        if (simple.ShowDialog() != DialogResult.OK)
            return;

        // The reason is prepended to Internal_Notes with a space after it. Single quotes are
        // doubled so the text stays inside the SQL literal. For example, reason "Price" and notes
        // "old" give "Price old". ISNULL keeps the reason alone when the notes are null.
        int recCount = 0;
        foreach (DataRow row in dt.Rows)
        {
            if (row["Selected"].ToString() == "True")
            {
                recCount++;
                string quoteHeader = "UPDATE tblQuoteDetails SET Status = 'U', Internal_Notes = '" + (simple.txtText.Text ?? "").Replace("'", "''") + " ' + ISNULL(Internal_Notes,'')" + " WHERE Detail_ID = " + Convert.ToInt32(row["itemsItemID"].ToString());
                Session.DefaultSession.ExecuteNonQuery(quoteHeader);
            }
        }

        // With nothing ticked, no update has run, so the message is shown and the quote is not
        // reloaded.
        if (recCount == 0)
        {
            MessageBox.Show("No lines selected. Use the 'S' column to select the line.");
            return;
        }
        // The reload makes the grid show the new statuses and notes.
        loadRecord(currentQuoteHeader.Quote_ID.ToString());
    }

    private void markSelectionDTQToolStripMenuItem_Click(object sender, EventArgs e)
    {
        frmSimpleTextInput simple = new frmSimpleTextInput();
        simple.Text = "Reason DTQ?";
        if (simple.ShowDialog() != DialogResult.OK)
            return;

        int recCount = 0;
        foreach (DataRow row in dt.Rows)
        {
            if (row["Selected"].ToString() == "True")
            {
                recCount++;
                // Same flow as the rejected handler, but it sets Status to 'DTQ' and prepends the
                // reason to External_Notes through CONCAT.
                string quoteHeader = "UPDATE tblQuoteDetails SET Status = 'DTQ', External_Notes = CONCAT('" + (simple.txtText.Text ?? "").Replace("'", "''") + " ',External_Notes) WHERE Detail_ID = " + Convert.ToInt32(row["itemsItemID"].ToString());
                Session.DefaultSession.ExecuteNonQuery(quoteHeader);
            }
        }

        if (recCount == 0)
        {
            MessageBox.Show("No lines selected. Use the 'S' column to select the line.");
            return;
        }
        loadRecord(currentQuoteHeader.Quote_ID.ToString());
    }

    private void dgvAuthorisations_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        // A header double-click gives RowIndex -1, which has no authorisation row.
        if (e.RowIndex < 0)
            return;
        int authID = Convert.ToInt32(dgvAuthorisations.Rows[e.RowIndex].Cells[Authorisation_ID.Name].Value.ToString());
        // A missing record is skipped, so no popup opens.
        var as1 = session.GetObjectByKey<tblAuthorisationTransactions>(authID);
        if (as1 != null)
        {
            var frm = new frmMultiLineTextPopup(false);
            frm.textBox1.Text = as1.Transaction_Notes;
            frm.Text = "Enter Notes:";
            frm.ShowDialog();
            // The popup's result is not checked. Whatever text the box holds when it closes goes
            // into both the grid cell and the saved record.
            dgvAuthorisations.Rows[e.RowIndex].Cells[authNotes.Name].Value = frm.textBox1.Text;
            as1.Transaction_Notes = frm.textBox1.Text;
            as1.Save();
        }
    }

    private void repositoryItemButtonEdit1_Click(object sender, EventArgs e)
    {
        if (gridView1.FocusedColumn == SO_IDs)
        {
            using (XPCollection<tblSalesOrderDetails> soDetails = new XPCollection<tblSalesOrderDetails>(session))
            {
                soDetails.CriteriaString = "Quote_Detail_ID = " + gridView1.GetFocusedRowCellValue(itemsItemID);
                soDetails.Load();
                string str = "This line has been converted to Sales Order(s):" + Environment.NewLine;
                foreach (var detail in soDetails)
                {
                    // Each order adds one line of SO_ID, line number and quantity.
                    str += Environment.NewLine + detail.SO_ID + " - Item " + detail.Line_No + " - Qty: " + detail.Qty;
                }

                MessageBox.Show(str, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }




    private void button1_Click(object sender, EventArgs e)
    {
        // The first pass counts the ticked rows to size the array, and the second pass fills it in
        // table order. For example, with the first and third of three rows ticked, the array holds
        // those two item ids.
        int sltCount = 0;
        foreach (DataRow row in dt.Rows)
        {
            if (Convert.ToBoolean(row["Selected"]) == true)
                sltCount += 1;
        }

        int[] sltArr = new int[sltCount];
        int recCount = 0;
        foreach (DataRow row in dt.Rows)
        {
            if (Convert.ToBoolean(row["Selected"]) == true)
            {
                sltArr[recCount] = Convert.ToInt32(row["itemsItemID"]);
                recCount++;
            }
        }

        // The compare form is shown modally at this form's width.
        new frmQuoteCompareLineItems(sltArr) {Width = Width}.ShowDialog();
    }





    private void btnShowNotQuotedEstimated_Click(object sender, EventArgs e)
    {
        // The string starts with a seed, so each ticked id can be appended with a leading comma.
        // For example, ticked ids 12 and 15 give "-100,12,15". An unchanged seed means nothing was
        // ticked.
        string strDetID = "-100";
        foreach (DataRow row in dt.Rows)
        {
            if (Convert.ToBoolean(row["Selected"]) == true)
            {
                strDetID = strDetID + "," + row["itemsItemID"];
            }
        }

        if (strDetID != "-100")
        {
            var frmESTNQ = new frmItemsNotQuotedEstimated(strDetID);
            frmESTNQ.ShowDialog();
        }
        else
        {
            MessageBox.Show("Please use the 'S' column to select the required lines.");
        }
    }

    private void btnBOMReport_Click(object sender, EventArgs e)
    {
        // One Guid per run groups every print row written here, and the report filter selects rows
        // by it.
        var Print_ID = Guid.NewGuid();
        foreach (DataRow row in dt.Rows)
        {
            // Alternative and sub-level BOM rows are skipped, so only the main build of the line is costed
            // (its MFR sub-levels are added below).
            var qEstBom = new XPCollection<tblQuoteEstimationBOMs>()
            {
                CriteriaString = "Quote_Detail_ID = " + row["itemsItemID"] + " AND ISNULL(Sub_Level,0) = 0 AND ISNULL(Alternative,0)=0 "
            };
            // BOM rows with any other Work_Center_ID are not written.
            foreach (var bom in qEstBom)
            {
                if (bom.Work_Center_ID == "BOM" || bom.Work_Center_ID == "BOP")
                {
                    var cd = new tblRouteCardPrintData();
                    cd.Print_ID = Print_ID.ToString();
                    cd.Work_Center_ID = bom.Work_Center_ID;
                    cd.Req_Product_Code = bom.Req_Product_Code;
                    cd.Issue_Level = bom.Issue_Level;
                    // The per-unit quantity is scaled by the line quantity. For example, 2 per
                    // unit on a line of 5 gives 10.
                    cd.Req_Product_Qty = bom.Req_Product_Qty * Convert.ToDouble(row["itemsQty"].ToString());
                    cd.Internal_Notes = bom.Notes;
                    cd.External_Notes = bom.External_Notes;
                    cd.Cost_Price = bom.Cost_Price;
                    cd.Carriage_Price = bom.Carriage_Price;
                    cd.Percent_Mark_Up = bom.Percent_Mark_Up;
                    cd.Set_Batch_Cost = bom.Set_Batch_Cost;
                    cd.PRO_ID = Convert.ToInt32(row["itemsItemNo"].ToString());
                    cd.UOM = bom.UOM;
                    cd.Stage = bom.Routing_Stage;
                    cd.Description = bom.Req_Product_Description;
                    cd.Save();
                }
                else if (bom.Work_Center_ID == "MFR")
                {
                    // The scaled quantity is passed down so that sub-levels multiply from it. For
                    // example, an MFR row of 3 per unit on a line of 5 passes 15.
                    getMFRBOMSForReport(Print_ID, bom.BOM_ID,bom.Req_Product_Qty * Convert.ToDouble(row["itemsQty"].ToString()), Convert.ToInt32(row["itemsItemNo"].ToString()));
                }
            }
        }

        // The report runs modally and is disposed after closing. The print rows written under this
        // Print_ID stay in the table.
        var frm = new frmReportViewer(@"\CrystalReportQuoteBOMCosts.rpt", "{tblRouteCardPrintData.Print_ID} = '" + Print_ID + "'",
            "Quote BOM Costs", "Not Used", "Not Used", "Not Used", "Not Used", "Not Used", "Not Used");
        frm.ShowDialog();
        frm.Dispose();
    }

    /// <summary>
    /// Loads sub-level-1, non-alternative rows whose Quote_Detail_ID equals the parent's BOM_ID.
    /// For each BOM or BOP row it writes the same fields as the top level, plus Is_Routing and the
    /// top-level item number as PRO_ID. Nested MFR rows recurse with the quantity multiplied again,
    /// for example 15 × 2 = 30. Recursion stops at a level that has no MFR rows.
    /// </summary>
    private void getMFRBOMSForReport(Guid guid, int bom_id, double requiredQty,int TopLeveltemNo)
    {
        var qEstBom = new XPCollection<tblQuoteEstimationBOMs>()
        {
            CriteriaString = "Quote_Detail_ID = " + bom_id +" AND Sub_Level = 1  AND ISNULL(Alternative,0) = 0"
        };
        foreach (var bom in qEstBom)
        {
            if (bom.Work_Center_ID == "BOM" || bom.Work_Center_ID == "BOP")
            {
                var cd = new tblRouteCardPrintData();
                cd.Print_ID = guid.ToString();
                cd.Work_Center_ID = bom.Work_Center_ID;
                cd.Req_Product_Code = bom.Req_Product_Code;
                cd.Issue_Level = bom.Issue_Level;
                cd.Req_Product_Qty = bom.Req_Product_Qty*requiredQty;
                cd.Internal_Notes = bom.Notes;
                cd.External_Notes = bom.External_Notes;
                cd.Cost_Price = bom.Cost_Price;
                cd.Carriage_Price = bom.Carriage_Price;
                cd.Percent_Mark_Up = bom.Percent_Mark_Up;
                cd.Set_Batch_Cost = bom.Set_Batch_Cost;
                cd.PRO_ID = TopLeveltemNo;
                cd.UOM = bom.UOM;
                cd.Stage = bom.Routing_Stage;
                cd.Description = bom.Req_Product_Description;
                cd.Is_Routing = true;
                cd.Save();
            }
            else if (bom.Work_Center_ID == "MFR")
            {
                getMFRBOMSForReport(guid, bom.BOM_ID,bom.Req_Product_Qty*requiredQty,TopLeveltemNo);
            }
        }
    }

    /// <summary>
    /// Disposes the designer components when called with disposing true, then the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    }
}
