/*
 * Records a manual stock count for one product as a single stock transaction. The constructor
 * keeps the product key and the current level it is given, builds a fixed dialog and pre-fills the
 * quantity box with that level. Save parses the box and works out the signed difference. It
 * inserts one row through the default XPO session, then asks Stock_Engine to recalculate the
 * product's totals. Cancel only closes the form.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;

namespace NORNEREN.frmStock
{
    /// <summary>
    /// Manual stock adjustment of a product: the user types the stock level counted; the difference to the
    /// current level is written as an actual "ADJ+" (stock added) or "ADJ-" (stock removed) transaction with
    /// the reason as its notes, and the product's totals are worked out again by Stock_Engine.
    /// </summary>
    public class frmAdjustStock : Form
    {
        private readonly string productKey;
        private readonly double amountInStock;

        private Label lblProduct;
        private Label lblCurrentStock;
        private Label lblNewStock;
        private Label lblNotes;
        private TextBox txtNewStock;
        private TextBox txtNotes;
        private Button btnSave;
        private Button btnCancel;

        public frmAdjustStock(string Product_Key, double Amount_In_Stock)
        {
            productKey = Product_Key;
            amountInStock = Amount_In_Stock;
            InitializeComponent();
            // The " Iss." replacement is only for display; productKey itself is stored and saved
            // unchanged.
            lblProduct.Text = "Product: " + productKey.Replace("+", " Iss.");
            lblCurrentStock.Text = "Current Stock: " + amountInStock.ToString("N2");
            // The box is filled in the current culture so that TryParse in btnSave_Click reads the
            // same format back.
            txtNewStock.Text = amountInStock.ToString(CultureInfo.CurrentCulture);
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblCurrentStock = new Label();
            this.lblNewStock = new Label();
            this.lblNotes = new Label();
            this.txtNewStock = new TextBox();
            this.txtNotes = new TextBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.lblProduct.Location = new Point(12, 12);
            this.lblProduct.Size = new Size(330, 18);
            this.lblProduct.Name = "lblProduct";
            this.lblCurrentStock.Location = new Point(12, 34);
            this.lblCurrentStock.Size = new Size(330, 18);
            this.lblCurrentStock.Name = "lblCurrentStock";
            this.lblNewStock.Location = new Point(12, 61);
            this.lblNewStock.Size = new Size(100, 18);
            this.lblNewStock.Text = "New Stock Qty";
            this.lblNewStock.Name = "lblNewStock";
            this.txtNewStock.Location = new Point(115, 58);
            this.txtNewStock.Size = new Size(100, 20);
            this.txtNewStock.BackColor = Color.LightYellow;
            this.txtNewStock.Name = "txtNewStock";
            this.lblNotes.Location = new Point(12, 87);
            this.lblNotes.Size = new Size(100, 18);
            this.lblNotes.Text = "Reason / Notes";
            this.lblNotes.Name = "lblNotes";
            this.txtNotes.Location = new Point(115, 84);
            this.txtNotes.Size = new Size(227, 60);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.btnSave.Location = new Point(186, 152);
            this.btnSave.Size = new Size(75, 24);
            this.btnSave.Text = "Save";
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new Point(267, 152);
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(354, 188);
            this.Controls.AddRange(new Control[] { this.lblProduct, this.lblCurrentStock, this.lblNewStock, this.txtNewStock, this.lblNotes, this.txtNotes, this.btnSave, this.btnCancel });
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAdjustStock";
            this.Text = "Stock - Adjust Stock";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            double newStock;
            // NumberStyles.Any also accepts thousands separators, currency symbols and similar, in
            // the user's culture.
            if (!double.TryParse(txtNewStock.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out newStock))
            {
                MessageBox.Show("Please enter the new stock quantity as a number.");
                return;
            }
            double difference = newStock - amountInStock;
            // Exact comparison: with a current level of 12.5 and 12.5 typed, the difference is 0
            // and no row is written.
            if (difference == 0)
            {
                MessageBox.Show("The new stock quantity is the same as the current stock, nothing to adjust.");
                return;
            }
            string notes = txtNotes.Text.Trim();
            // Appends the user name in brackets, so "Counted" becomes "Counted (name)" and an
            // empty box gives just "(name)".
            notes = (notes == "" ? "" : notes + " ") + "(" + frmShell.Username + ")";
            // Qty holds the absolute difference and the type holds the direction: going from 10 to
            // 7 gives a difference of -3, which is written as Qty 3 with type ADJ-.
            Session.DefaultSession.ExecuteNonQuery("INSERT INTO tblStockTransactions (Date, Product_Key, Qty, Qty_Used, Sending_Object_ID, Sending_Object_Type, Sending_Object_Parent_ID, Transaction_Type, State, Notes) " +
                "VALUES (@p0, @p1, @p2, 0, 0, @p3, 0, @p4, @p5, @p6)",
                new QueryParameterCollection(new OperandValue(DateTime.Now), new OperandValue(productKey), new OperandValue(Math.Abs(difference)),
                    new OperandValue("Adjustment"), new OperandValue(difference > 0 ? "ADJ+" : "ADJ-"), new OperandValue(Stock_Engine.StateActual), new OperandValue(notes)));
            // Runs after the insert so that the recalculated totals include the new row.
            Stock_Engine.RefreshProductTotals(productKey);
            // Setting OK tells the caller that a row was written; closing through Cancel leaves it
            // unset.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
