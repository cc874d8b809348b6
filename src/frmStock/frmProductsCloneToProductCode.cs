/*
 * Asks for a new product code and issue level, either to name a clone or, with changePC set, to
 * rename the product whose code and issue the caller put in productCode and issueLevel. Load
 * copies those inputs into the old-value fields and text boxes, so the caller must set them before
 * showing the form. OK rejects a blank code or a key already in tblProducts, runs the rename in
 * changePC mode, then stores the new values and sets confirmed. FormClosing uses that flag to
 * restore the results when the form is closed any other way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace NORNEREN.frmStock
{
    /// <summary>
    /// Asks the product code and issue level for a clone of a product (productCode stays "" when the window is
    /// closed without OK). With changePC the product given in productCode / issueLevel is renamed to the new
    /// code and issue here (product, BOM, routings, stock, standard costs, plan values and attachments follow);
    /// closed without OK, productCode / issueLevel keep the old values.
    /// </summary>
    public class frmProductsCloneToProductCode : Form
    {
        public string productCode = "";
        public string issueLevel = "";
        /// <summary>
        /// Set by the caller before showing; it changes the title, runs changeProductCode on OK,
        /// and decides whether a cancelled dialog returns the old values or empty strings.
        /// </summary>
        public bool changePC;

        private string oldProductCode = "";
        private string oldIssueLevel = "";
        /// <summary>
        /// Set only after OK passes its checks, so closing any other way counts as cancelled.
        /// </summary>
        private bool confirmed;

        private Label lblProductCode;
        private Label lblIssueLevel;
        private TextBox txtProductCode;
        private TextBox txtIssueLevel;
        private Button btnOK;
        private Button btnCancel;

        public frmProductsCloneToProductCode()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblProductCode = new Label();
            this.lblIssueLevel = new Label();
            this.txtProductCode = new TextBox();
            this.txtIssueLevel = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblProductCode.Location = new Point(12, 15);
            this.lblProductCode.Size = new Size(90, 20);
            this.lblProductCode.Text = "Product Code";
            this.lblProductCode.Name = "lblProductCode";
            this.txtProductCode.Location = new Point(105, 12);
            this.txtProductCode.Size = new Size(200, 20);
            this.txtProductCode.BackColor = Color.LightYellow;
            this.txtProductCode.Name = "txtProductCode";
            this.lblIssueLevel.Location = new Point(12, 41);
            this.lblIssueLevel.Size = new Size(90, 20);
            this.lblIssueLevel.Text = "Issue Level";
            this.lblIssueLevel.Name = "lblIssueLevel";
            this.txtIssueLevel.Location = new Point(105, 38);
            this.txtIssueLevel.Size = new Size(80, 20);
            this.txtIssueLevel.Name = "txtIssueLevel";
            this.btnOK.Location = new Point(149, 70);
            this.btnOK.Size = new Size(75, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(230, 70);
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(320, 106);
            this.Controls.AddRange(new Control[] { this.lblProductCode, this.txtProductCode, this.lblIssueLevel, this.txtIssueLevel, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProductsCloneToProductCode";
            this.Text = "Stock - Clone To Product Code";
            this.Load += new EventHandler(this.frmProductsCloneToProductCode_Load);
            this.FormClosing += new FormClosingEventHandler(this.frmProductsCloneToProductCode_FormClosing);
        }

        private void frmProductsCloneToProductCode_Load(object sender, EventArgs e)
        {
            // Null inputs become empty strings, both in the boxes and in the old key built on OK.
            oldProductCode = productCode ?? "";
            oldIssueLevel = issueLevel ?? "";
            txtProductCode.Text = oldProductCode;
            txtIssueLevel.Text = oldIssueLevel;
            if (changePC)
            {
                Text = "Stock - Change Product Code";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string newCode = txtProductCode.Text.Trim();
            string newIssue = txtIssueLevel.Text.Trim();
            if (newCode == "")
            {
                MessageBox.Show("Please enter a product code.");
                return;
            }
            // An empty issue still gives a key such as P100+; leaving code and issue unchanged is
            // refused, since the product itself matches.
            string newKey = newCode + "+" + newIssue;
            if (Session.DefaultSession.FindObject<Database_Objects.tblProducts>(CriteriaOperator.Parse("Product_Key = ?", newKey)) != null)
            {
                MessageBox.Show("Product code " + newCode + " (Iss." + newIssue + ") already exists!");
                return;
            }
            if (changePC)
            {
                // The rename runs before the results are stored, so the new values are returned
                // only after the records have moved.
                changeProductCode(oldProductCode + "+" + oldIssueLevel, newCode, newIssue);
            }
            productCode = newCode;
            issueLevel = newIssue;
            confirmed = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmProductsCloneToProductCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!confirmed)
            {
                // Cancel, Esc and the close box all end here: a rename returns the old code and
                // issue, a clone returns empty strings.
                productCode = changePC ? oldProductCode : "";
                issueLevel = changePC ? oldIssueLevel : "";
            }
        }

        /// <summary>Renames a product's key, code and issue level, and every record that holds its key.</summary>
        private static void changeProductCode(string oldKey, string newCode, string newIssue)
        {
            string newKey = newCode + "+" + newIssue;
            // Splitting at the first + only, P100+B gives P100 and B; a key with no + gives just
            // the code, and the issue is taken as empty below.
            string[] oldParts = oldKey.Split(new[] { '+' }, 2);
            Session session = Session.DefaultSession;
            // The product row is renamed first; @p0, @p1 and so on follow the order of the values
            // in each parameter collection.
            session.ExecuteNonQuery("UPDATE tblProducts SET Product_Key = @p0, Product_Code = @p1, Issue_Level = @p2 WHERE Product_Key = @p3",
                new DevExpress.Xpo.DB.QueryParameterCollection(new OperandValue(newKey), new OperandValue(newCode), new OperandValue(newIssue), new OperandValue(oldKey)));
            // These tables hold the whole key, including the two whose column is Product_ID, so
            // each gets the same old-to-new swap.
            foreach (string sql in new[] {
                "UPDATE tblProductsBOMs SET Product_ID = @p0 WHERE Product_ID = @p1",
                "UPDATE tblProductRoutings SET Product_ID = @p0 WHERE Product_ID = @p1",
                "UPDATE tblStockTransactions SET Product_Key = @p0 WHERE Product_Key = @p1",
                "UPDATE tblProductsStandardCosts SET Product_Key = @p0 WHERE Product_Key = @p1",
                "UPDATE tblProductFinancialPlanPeriodValues SET Product_Key = @p0 WHERE Product_Key = @p1" })
            {
                session.ExecuteNonQuery(sql, new DevExpress.Xpo.DB.QueryParameterCollection(new OperandValue(newKey), new OperandValue(oldKey)));
            }
            // Attachments are matched on code and issue separately, so they use the split parts of
            // the old key.
            session.ExecuteNonQuery("UPDATE tblProduct_Attachments SET Product_Code = @p0, Issue_Level = @p1 WHERE Product_Code = @p2 AND Issue_Level = @p3",
                new DevExpress.Xpo.DB.QueryParameterCollection(new OperandValue(newCode), new OperandValue(newIssue), new OperandValue(oldParts[0]), new OperandValue(oldParts.Length > 1 ? oldParts[1] : "")));
        }
    }
}
