/*
 * Handles the sales order form's line grid, custom requirement checklist, tab drawing and several
 * menu actions that update line items. Most handlers read or change rows of the shared table dt,
 * then either persist each row through saveLineItem or write directly to the database through
 * session. The move and check actions open other forms modally or headlessly and act on what those
 * forms expose afterwards. The current order header, currentSalesOrderHeader, decides which
 * checklist records are written and which order is reloaded after lines are moved.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmSalesOrders : Form
    {
        private void gridView1_ShowingEditor_1(object sender, CancelEventArgs e)
        {
            // Once the order is authorised, only the Selected column stays editable, so lines can
            // still be picked for menu actions.
            if (currentSalesOrderHeader.SO_Authorised == true && gridView1.FocusedColumn != Selected)
            {
                e.Cancel = true;
                return;
            }
            else
            {
                // Quantity is locked for lines whose status text starts with "In", "Des" or
                // "Part". For example, "Despatched In Full" starts with "Des", so its quantity
                // cannot be edited.
                if (gridView1.FocusedColumn == itemsQty)
                {
                    if (gridView1.GetFocusedRowCellValue(Status).ToString().StartsWith("In") || gridView1.GetFocusedRowCellValue(Status).ToString().StartsWith("Des") || gridView1.GetFocusedRowCellValue(Status).ToString().StartsWith("Part"))
                    {
                        supressEditor = true;
                    }
                }
            }
            // supressEditor is a shared field. It is reset right after use so that a lock set for
            // one cell does not carry over to the next editor request.
            e.Cancel = supressEditor;
            supressEditor = false;
        }
        

        private void btnMoveSelected_Click(object sender, EventArgs e)
        {
            frmSearchRalvimexSalesOrders f = new frmSearchRalvimexSalesOrders(false);
            f.ShowDialog();
            // The empty-string test comes first, so Convert.ToInt32 never runs when the search
            // form returned no order.
            if (f.salesOrder_ID != "" && Convert.ToInt32(f.salesOrder_ID) > 0)
            {
                // Finds the highest Line_No on the target order so that moved lines are numbered
                // after it. For example, if the target's last line is 5, moved lines become 6, 7
                // and so on.
                var v = session.ExecuteScalar("SELECT TOP 1 Line_No FROM tblSalesOrderDetails WHERE SO_ID = " + f.salesOrder_ID + " ORDER BY Line_No DESC");
                int i = 0;
                if (v != null)
                {
                    i = Convert.ToInt32(v);
                }
                else
                {
                    // If the target has no lines, i starts at 1, and the increment below makes the
                    // first moved line number 2.
                    i = 1;
                }

                foreach (DataRow r in dt.Rows)
                {
                    // Compares case-insensitively, because the Selected value may render as "True"
                    // or "true".
                    if (r["Selected"].ToString().ToUpper() == "TRUE")
                    {
                        i++;
                        // Reassigns the detail row to the target order by its Detail_ID, which
                        // this table holds in itemsItemID.
                        DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblSalesOrderDetails SET SO_ID = " + f.salesOrder_ID + ", Line_No = " + i.ToString() + " WHERE Detail_ID=" + r["itemsItemID"].ToString());
                    }
                }
                MessageBox.Show("Done. Moved to " + f.salesOrder_ID + ".");
                // Reloads the current order so that the moved lines disappear from the grid.
                loadRecord(currentSalesOrderHeader.SO_ID.ToString());
            }
        }

        private void runCheckToMakeSureSIValuesMatchSOANdStatusAreCorrectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string error = "";

            foreach (DataRow so in dt.Rows)
            {
                
                // Builds the delivery-dates form for each line without showing it. Its load
                // handler is called directly so that delReps and txtQtyTotal are filled.
                NORNEREN.frmSelling.frmSalesOrdersRequiredDeliveryDates f = new frmSelling.frmSalesOrdersRequiredDeliveryDates((int)so["itemsItemID"]);
                f.frmPurchaseOrdersRequiredDeliveryDates_Load(null,null);
                bool checkStatus = true;

                foreach(Database_Objects.tblSalesOrderRequiredDeliveries rd in f.delReps)
                {
                    
                    // A delivery counts as invoiced only when both SI_ID and SI_Line_No are
                    // non-zero. Each invoiced delivery must match the invoiced quantity and the
                    // invoice line's product code.
                    if(rd.SI_ID != 0 && rd.SI_Line_No != 0)
                    {
                        if (rd.Qty_Sent != rd.Qty)
                        {
                            error += "Line " + so["itemsItemNo"].ToString() + " - RD/SI Qty Mismatch" + Environment.NewLine;
                        }
                        var v = session.ExecuteScalar("SELECT Product_Code FROM tblSalesInvoiceDetails WHERE SI_ID = " + rd.SI_ID.ToString() + " AND Line_No = " + rd.SI_Line_No.ToString());
                        if(v != null && v.ToString() != so["itemsProductCode"].ToString())
                        {
                            error += "Line " + so["itemsItemNo"].ToString() + " - RD/SI Product Code Mismatch" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        // Any delivery not yet linked to an invoice line means the line cannot be
                        // fully despatched.
                        checkStatus = false;
                    }
                }
                if(Convert.ToDouble(f.txtQtyTotal.Text) != Convert.ToDouble(so["itemsQty"]))
                {
                    error += "Line " + so["itemsItemNo"].ToString() + " - Wrong Total Qty (" + so["itemsStatus"].ToString() + ")" + Environment.NewLine;
                }

                // A line whose status starts with "Despatched" while it still has an uninvoiced
                // delivery is reported as having the wrong status.
                if (checkStatus == false && so["itemsStatus"].ToString().StartsWith("Despatched"))
                {
                    error += "Line " + so["itemsItemNo"].ToString() + " - Wrong Status (" + so["itemsStatus"].ToString() + ")" + Environment.NewLine;
                }

                f.Dispose();
            }
            // Results are reported only through the clipboard. When nothing is found, no message
            // appears.
            if(error != "")
            {
                Clipboard.SetText(error);
                MessageBox.Show("Errors were found. They have been copied to the clipboard. Please paste this into notepad for details.");
                
            }
            
        }

        private void dgvCustomRequirements_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvCustomRequirements_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits to the checkbox column write to the database. Ticking it saves a new
            // check record stamped with the user and the time, and unticking it deletes the
            // records for this order and requirement.
            if(e.ColumnIndex == dgvCustomRequirements.Columns["Requirement_Checked"].Index)
            {
                if(dgvCustomRequirements.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().ToLower() == "true")
                {
                    new Database_Objects.tblSalesOrderCustomChecks_SalesOrderHeaders(session)
                    {
                        Requirement_ID = Convert.ToInt32(dgvCustomRequirements.Rows[e.RowIndex].Cells[Requirement_ID.Name].Value),
                        SO_ID = currentSalesOrderHeader.SO_ID,
                        Checked = true, 
                        Checked_By = frmShell.Username,
                        DateTime_Checked = DateTime.Now
                    }.Save();
                }
                else
                {
                    session.ExecuteNonQuery("DELETE FROM tblSalesOrderCustomChecks_SalesOrderHeaders WHERE SO_ID =" + currentSalesOrderHeader.SO_ID.ToString() + " AND Requirement_ID = " + dgvCustomRequirements.Rows[e.RowIndex].Cells[Requirement_ID.Name].Value.ToString());
                }
            }
            // Recolours the row after any cell edit, so the highlight follows the current tick
            // state.
            if (dgvCustomRequirements.Rows[e.RowIndex].Cells[Requirement_Checked.Name].Value.ToString().ToLower() == "true")
            {
                dgvCustomRequirements.Rows[e.RowIndex].DefaultCellStyle.BackColor = frmShell.color7;
            }
            else
            {
                dgvCustomRequirements.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
            }
        }

        private void dgvCustomRequirements_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        private void dgvCustomRequirements_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Applies the same colouring before each row is painted, so rows loaded already ticked
            // are highlighted too.
            if (dgvCustomRequirements.Rows[e.RowIndex].Cells[Requirement_Checked.Name].Value.ToString().ToLower() == "true")
            {
                dgvCustomRequirements.Rows[e.RowIndex].DefaultCellStyle.BackColor = frmShell.color7;
            }
            else
            {
                dgvCustomRequirements.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
            }
        }

        private void setLineAsNowFullyDespatchedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataRow d = gridView1.GetFocusedDataRow();
            // Sets the status of the focused line regardless of its current status, then
            // saveLineItem persists it.
            d["itemsStatus"] = "Despatched In Full";
            saveLineItem(d);
        }
        
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            switch (e.Index)
            {
                // Tab 0 always uses the default background. Tab 1 is highlighted when
                // tabControl1.Tag is "1". No other tab index gets a background fill.
                case 0:
                    e.Graphics.FillRectangle(new SolidBrush(DefaultBackColor), e.Bounds);
                    break;
                case 1:
                    if (tabControl1.Tag != null && tabControl1.Tag.ToString() == "1")
                    {
                        e.Graphics.FillRectangle(new SolidBrush(frmShell.color7), e.Bounds);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(new SolidBrush(DefaultBackColor), e.Bounds);
                    }
                    break;
            }
            Rectangle r = e.Bounds;
            StringFormat stringFormat = new StringFormat();
            // Tab captions are drawn vertically inside each tab's bounds.
            stringFormat.FormatFlags = StringFormatFlags.DirectionVertical;

            e.Graphics.DrawString(tabControl1.TabPages[e.Index].Text, Font, SystemBrushes.ControlText, r, stringFormat);

        }


        private void markSelectedSLinesAsRoutingCompleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataRow d in dt.Rows)
            {
                if (d["Selected"] != DBNull.Value && Convert.ToBoolean(d["Selected"]) == true)
                {
                    // Selected rows with a blank item number are skipped, so they are neither
                    // changed nor saved.
                    if (d["itemsItemNo"] != DBNull.Value && d["itemsItemNo"].ToString() != "")
                    {
                        d["itemsStatus"] = "Routing Complete";
                        saveLineItem(d);
                    }
                }
            }
            MessageBox.Show("Done");
        }

        private void btnDialSalesOrderNumber_Click(object sender, EventArgs e)
        {
            // Dialing is skipped when the field is empty. The same applies to the delivery number
            // below.
            if(txtSalesOrderToTelephone.Text != "")
            {
                CommonCode.Communications.dialNumber(txtSalesOrderToTelephone.Text);
            }
        }

        private void btnDialDeliveryNumber_Click(object sender, EventArgs e)
        {
            if(txtDeliveryToTelephone.Text != "")
            {
                CommonCode.Communications.dialNumber(txtDeliveryToTelephone.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components before the base Form disposes its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
