/*
 * Loads one sales order line by ID and lets the user replace either its quantity or its unit
 * price, depending on changeQty. On save it first writes a tblSalesOrderChanges record holding the
 * old and new quantity and price. It then updates the line, recomputes its discount, net, VAT and
 * gross values from the VAT code's rate, and saves the line.
 */
using System;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmSelling
{
    /// <summary>
    /// Changes the quantity (changeQty) or the unit price of one sales order line, recalculates its discount,
    /// net, VAT and gross values, and records the change in tblSalesOrderChanges.
    /// </summary>
    public partial class frmChangePriceQty : Form
    {
        private readonly tblSalesOrderDetails line;
        private readonly bool changeQty;

        public frmChangePriceQty(int sodID, bool changeQty)
        {
            InitializeComponent();
            this.changeQty = changeQty;
            // The true argument makes XPO read the row from the database instead of the session
            // cache; line is null when no row has that key.
            line = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(sodID, true);
            lblOld.Text = changeQty ? "Current Qty" : "Current Unit Price";
            lblNew.Text = changeQty ? "New Qty" : "New Unit Price";
            this.Text = changeQty ? "Change Order Qty" : "Change Unit Price";
            if (line != null)
            {
                txtOld.Text = (changeQty ? line.Qty : line.Unit_Price).ToString();
                // The new-value box starts at the current value, so saving without editing records
                // a change with equal old and new values.
                txtNew.Text = txtOld.Text;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            double newValue;
            if (line == null)
            {
                MessageBox.Show("The line could not be found.");
                return;
            }
            // Zero is accepted; negative or unparsable input, parsed with the current culture, is
            // rejected before anything is written.
            if (!double.TryParse(txtNew.Text, out newValue) || newValue < 0)
            {
                MessageBox.Show("Please enter a valid " + (changeQty ? "quantity." : "price."));
                return;
            }

            tblSalesOrderChanges change = new tblSalesOrderChanges();
            change.Date_Changed = DateTime.Now.Date;
            change.SOD_ID = line.Detail_ID;
            // The old values are read before the line is overwritten below, so this order must be
            // kept.
            change.Old_Qty = line.Qty;
            change.Old_Price = line.Unit_Price;
            // Only the field being changed takes newValue; the other keeps the line's current
            // value.
            change.New_Qty = changeQty ? newValue : line.Qty;
            change.New_Price = changeQty ? line.Unit_Price : newValue;
            change.Save();

            line.Qty = change.New_Qty;
            line.Unit_Price = change.New_Price;
            // Discount is the fractional difference from Base_Price: a base of 10 and a unit price
            // of 9 give -0.1.
            line.Discount = (line.Unit_Price - line.Base_Price) / line.Base_Price;
            // A zero Base_Price gives NaN (0/0) or infinity, and either is stored as 0.
            line.Discount = double.IsNaN(line.Discount) || double.IsInfinity(line.Discount) ? 0 : line.Discount;
            line.Net_Price = line.Unit_Price * line.Qty;
            tblVATCodes vatCode = Session.DefaultSession.GetObjectByKey<tblVATCodes>(line.VAT_Code);
            double rate = vatCode != null ? vatCode.Rate : 0;
            // Rate is a percentage: a net of 200 (unit 10 × qty 20) at rate 20 gives VAT 40 and
            // gross 240; a missing VAT code counts as rate 0.
            line.VAT_Amount = (line.Net_Price / 100) * rate;
            line.Gross_Value = line.Net_Price + line.VAT_Amount;
            line.Save();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
