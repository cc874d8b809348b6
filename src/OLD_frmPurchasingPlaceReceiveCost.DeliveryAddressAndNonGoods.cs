/*
 * Lets the user fill the purchase order's delivery address from a directory pick or from the
 * stored company address, receive non-goods lines on the order, and export the order lines to CSV.
 * The non-goods path reads the receive grid row by row and uses the place grid row at the same
 * index, saving any unsaved line first so that it has an ID. For each ticked line it creates a
 * delivery note and updates on-order stock, then reloads the record. Both the non-goods path and
 * the export read currentPurchaseOrderHeader, so it must be set before either button is used.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.XtraScheduler;

using Database_Objects;

namespace NORNEREN
{
    public partial class OLD_frmPurchasingPlaceReceiveCost : System.Windows.Forms.Form
    {
        

        /// <summary>
        /// Header of the order on screen; its PO_ID and Supplier_Reference build the delivery note
        /// number and the export file name.
        /// </summary>
        private tblPurchaseOrderHeaders currentPurchaseOrderHeader;

        /// <summary>
        /// Disposed in Dispose when managed resources are released.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtDeliveryAddress;
        private System.Windows.Forms.DataGridView dgvPlace;
        private System.Windows.Forms.DataGridView dgvReceive;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn rOrder_Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn rProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn rIssue_Level;
        private System.Windows.Forms.DataGridViewCheckBoxColumn rSelected;
        private System.Windows.Forms.DataGridViewCheckBoxColumn rNonGoodsReceived;
        /// <summary>
        /// Holds the saved line's ID; it is empty for a line not yet saved, which the non-goods
        /// handler checks before receiving.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn rDetail_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn rPO_ID;
        private System.Windows.Forms.DataGridViewButtonColumn Date_Required;

        
        private void btnCustomDeliveryAddress_Click(object sender, EventArgs e)
        {

            frmDirectoryAddresses objPopup = new frmDirectoryAddresses("Company", 0);
            objPopup.ShowDialog();

            // When nothing was selected the existing address text is left as it was.
            if (objPopup.useSelected == true)
            {
                // Populate Unit Address
                this.txtDeliveryAddress.Text = ""; // clear text

                // Each part is appended with a newline only when it is not empty, so blank address
                // parts leave no empty lines.
                if (objPopup.txtFullName.Text != "")
                {
                    this.txtDeliveryAddress.AppendText(objPopup.txtFullName.Text + Environment.NewLine);
                }

                if (objPopup.txtAddressAddress1.Text != "")
                {
                    this.txtDeliveryAddress.AppendText(objPopup.txtAddressAddress1.Text + Environment.NewLine);
                }

                if (objPopup.txtAddressAddress2.Text != "")
                {
                    this.txtDeliveryAddress.AppendText(objPopup.txtAddressAddress2.Text + Environment.NewLine);
                }

                if (objPopup.txtAddressAddress3.Text != "")
                {
                    this.txtDeliveryAddress.AppendText(objPopup.txtAddressAddress3.Text + Environment.NewLine);
                }

                if (objPopup.txtAddressTownCity.Text != "")
                {
                    this.txtDeliveryAddress.AppendText(objPopup.txtAddressTownCity.Text + Environment.NewLine);
                }

                if (objPopup.txtAddressCounty.Text != "")
                {
                    this.txtDeliveryAddress.AppendText(objPopup.txtAddressCounty.Text + Environment.NewLine);
                }

                if (objPopup.txtAddressPostcode.Text != "")
                {
                    this.txtDeliveryAddress.AppendText(objPopup.txtAddressPostcode.Text + Environment.NewLine);
                }

                if (objPopup.cmbAddressCountry.Text != "")
                {
                    this.txtDeliveryAddress.AppendText(objPopup.cmbAddressCountry.Text + Environment.NewLine);
                }

                // For example "Acme\r\nLeeds\r\n" becomes "Acme\r\nLeeds"; Trim also removes any
                // leading whitespace from the first part.
                this.txtDeliveryAddress.Text = this.txtDeliveryAddress.Text.Trim();// get rid of new line on last one
            }

            // The popup's fields are read after ShowDialog returns, so it is disposed only once
            // they have been copied.
            objPopup.Dispose();



        }

        private void btnRevertDeliveryAddress_Click(object sender, EventArgs e)
        {

            // Passing true makes XPO read the setting from the database rather than the session
            // cache; if no "Company Address" row exists, the textbox keeps its current text.
            tblGlobalSettings objGlobalSetting = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Address", true);

            if (objGlobalSetting != null)
            {
                this.txtDeliveryAddress.Text = objGlobalSetting.StringValue;
            }


        }

        private void btnReceiveNGR_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rRow in dgvReceive.Rows)
            {

                // Rows are paired with dgvPlace purely by index, so both grids must list the same
                // lines in the same order.
                if ((rRow.Cells["rDetail_ID"].Value == null) || (rRow.Cells["rDetail_ID"].Value.ToString() == ""))
                {
                    this.saveLineItem(dgvPlace.Rows[rRow.Index]);
                    rRow.Cells["rDetail_ID"].Value = dgvPlace.Rows[rRow.Index].Cells["Detail_ID"].Value;
                }


                // Checkbox values are compared as text because a boxed true converts to "True"; a
                // null or unticked cell skips the row.
                if ((rRow.Cells["rSelected"].Value != null) && (rRow.Cells["rSelected"].Value.ToString() == "True")
                    && (rRow.Cells["rNonGoodsReceived"].Value != null) && (rRow.Cells["rNonGoodsReceived"].Value.ToString() == "True"))
                {
                    // Received on zero
                    tblPurchaseOrderDeliveryNoteDetails objDN = new tblPurchaseOrderDeliveryNoteDetails();

                    // The ID of a line saved above was copied into this cell from dgvPlace.
                    objDN.POD_ID = Convert.ToInt32(rRow.Cells["rDetail_ID"].Value.ToString());

                    double dQty = 0;

                    if ((rRow.Cells["rOrder_Qty"].Value != null) && (rRow.Cells["rOrder_Qty"].Value.ToString() != ""))
                    {
                        // An unparsable quantity makes TryParse set dQty to 0, and a null or empty
                        // cell leaves it at 0.
                        double.TryParse(rRow.Cells["rOrder_Qty"].Value.ToString(), out dQty);
                    }

                    objDN.Qty_Received = dQty;

                    // For example PO_ID 42 with supplier reference "ABC" gives "NGR/42/ABC".
                    objDN.Delivery_Note_No = "NGR/" + this.currentPurchaseOrderHeader.PO_ID.ToString() + "/" + this.currentPurchaseOrderHeader.Supplier_Reference;

                    // Get first required delivery
                    XPCollection<tblPurchaseOrderRequiredDeliveries> collReq = new XPCollection<tblPurchaseOrderRequiredDeliveries>();
                    collReq.Criteria = CriteriaOperator.Parse("POD_ID = ?", objDN.POD_ID);

                    // The using block disposes the collection once this line has been handled.
                    using (collReq)
                    {
                        collReq.Load();

                        if (collReq.Count > 0)
                        {
                            // Date strips the time part, so the receipt is dated on the first
                            // required delivery's day.
                            objDN.Date_Received = collReq[0].Date_Required.Date;
                        }
                        else
                        {
                            objDN.Date_Received = this.currentPurchaseOrderHeader.Purchase_Order_Date;
                        }



                        objDN.C_of_C_No = "";
                        objDN.C_Of_A_No = "";



                        // The note is saved only when a required delivery exists; otherwise
                        // nothing is written for this line and the user is told instead.
                        if (collReq.Count > 0) // no required delivery - dont process (user has to set delivy date and click NGR again.
                        {

                            objDN.Save();

                            // The stock key joins product code and issue level with "+", e.g.
                            // "P100+B"; the (int) cast needs rPO_ID to hold a boxed int, or it
                            // throws InvalidCastException.
                            frmStock.Stock_Engine rSE = new frmStock.Stock_Engine(rRow.Cells["rProductCode"].Value.ToString() + "+" + rRow.Cells["rIssue_Level"].Value.ToString(), dQty, "PurchaseOrder", (int)rRow.Cells["rPO_ID"].Value, objDN.Date_Received, 0, "");
                            rSE.processOnOrderStock(false, false);

                            // Lik Delivery Note & Required Delivery table
                            if (collReq.Count > 0)
                            {
                                // Links the new delivery note to the same first required delivery
                                // that supplied its date.
                                tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails objRD_DN = new tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails();
                                objRD_DN.DeliveryNote = objDN;
                                objRD_DN.RequieredDelivery = collReq[0];
                                objRD_DN.Save();

                            }
                        }
                        else
                        {
                            MessageBox.Show("Line " + rRow.Cells["dataGridViewTextBoxColumn3"].Value.ToString() + " has no delivery date, line will not be received. Please set a delivery date and use the NGR button again.");
                        }

                    }
                }
            }

            // Reloads from the database after every row, so the grids show the saved IDs and
            // received lines.
            loadRecord(currentPurchaseOrderHeader.PO_ID.ToString());
        }

        private void dgvPlace_VisibleChanged(object sender, EventArgs e)
        {

        }

        private void button7_Click(object sender, EventArgs e)
        {
            // The file name follows the order number, e.g. "PO-42.csv" for PO_ID 42.
            Common_Code.DataGridViewFunctions.exportGridToCSV(this.dgvPlace, "PO-" + this.currentPurchaseOrderHeader.PO_ID.ToString() + ".csv", true, false);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
