/*
 * Works out the next free product code for a typed prefix and inserts a new product with it.
 * btnGenerate_Click reads the matching codes in tblProducts and passes them to NextCode.
 * btnCreate_Click generates a code first when the box is blank, refuses a Product_Key already
 * present, inserts the row and reloads it into createdProduct for the caller to read after an OK
 * close.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN.frmStock
{
    /// <summary>
    /// Makes the next free product code for a prefix (prefix + 5-digit number, one more than the highest in
    /// use) and creates the product. createdProduct is the new product, null when nothing was created.
    /// </summary>
    public partial class frmProductCodeGenerator : Form
    {
        /// <summary>
        /// Stays null unless btnCreate_Click finishes its insert; btnCancel_Click resets it to
        /// null.
        /// </summary>
        public tblProducts createdProduct = null;

        public frmProductCodeGenerator(bool internalManufacture)
        {
            InitializeComponent();
            cbInternalManufacture.Checked = internalManufacture;
            txtIssueLevel.Text = "A";
            DataTable types = new DataTable();
            // Product types follow the settings' Sort_No order, with ties broken by name.
            Common.fillDataTable(types, "SELECT Product_Type FROM tblProductTypeSettings ORDER BY Sort_No, Product_Type");
            foreach (DataRow row in types.Rows)
            {
                cmbProductType.Items.Add(Convert.ToString(row["Product_Type"]));
            }
        }

        /// <summary>The next code after the codes in use that are the prefix followed by digits only.</summary>
        public static string NextCode(string prefix, System.Collections.Generic.IEnumerable<string> codesInUse)
        {
            // A null prefix becomes empty, so with no prefix every all-digit code counts.
            prefix = (prefix ?? "").Trim();
            long highest = 0;
            foreach (string code in codesInUse)
            {
                // Codes no longer than the prefix, or not starting with it (case ignored), are
                // skipped.
                if (code == null || code.Length <= prefix.Length || !code.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                long number;
                // NumberStyles.None accepts digits only, so a sign, a space or a letter after the
                // prefix leaves that code out.
                if (long.TryParse(code.Substring(prefix.Length), NumberStyles.None, CultureInfo.InvariantCulture, out number) && number > highest)
                {
                    highest = number;
                }
            }
            // Example: prefix AB with AB00007, AB12 and ABX1 in use gives highest 12 and returns
            // AB00013, and with no match it returns AB00001. D5 pads but never truncates, so
            // 123456 gives AB123457.
            return prefix + (highest + 1).ToString("D5", CultureInfo.InvariantCulture);
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            DataTable codes = new DataTable();
            // The brackets make [, % and _ in the prefix match literally, and the trailing % lets
            // any suffix through; NextCode drops suffixes that are not all digits.
            Common.fillDataTable(codes, "SELECT DISTINCT Product_Code FROM tblProducts WHERE Product_Code LIKE @Prefix",
                new SqlParameter("@Prefix", txtPrefix.Text.Trim().Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]") + "%"));
            var inUse = new System.Collections.Generic.List<string>();
            foreach (DataRow row in codes.Rows)
            {
                inUse.Add(Convert.ToString(row["Product_Code"]));
            }
            txtProductCode.Text = NextCode(txtPrefix.Text, inUse);
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            if (txtProductCode.Text.Trim() == "")
            {
                btnGenerate_Click(sender, e);
            }
            // Product_Key joins code and issue with +, e.g. AB00013+A.
            string key = txtProductCode.Text.Trim() + "+" + txtIssueLevel.Text.Trim();
            object existing = Common.executeScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = @Key", new SqlParameter("@Key", key));
            if (existing != null && Convert.ToInt32(existing) > 0)
            {
                MessageBox.Show("That product code is already in use; generate another.");
                return;
            }
            // The sales unit fills both Sales_UOM and Purchase_UOM, and every stock amount and
            // Obsolete start at 0.
            Common.executeNonQuery("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type, Sales_UOM, Purchase_UOM, Internal_Manufacture, " +
                "Amount_Allocated, Amount_In_Manufacture, Amount_In_Stock, Amount_Manufacture_Qty, Amount_On_Order, Obsolete) " +
                "VALUES (@Key, @Code, @Issue, @Description, @Type, @UOM, @UOM, @Internal, 0, 0, 0, 0, 0, 0)",
                new SqlParameter("@Key", key), new SqlParameter("@Code", txtProductCode.Text.Trim()), new SqlParameter("@Issue", txtIssueLevel.Text.Trim()),
                new SqlParameter("@Description", txtDescription.Text), new SqlParameter("@Type", cmbProductType.Text),
                new SqlParameter("@UOM", txtSalesUOM.Text.Trim()), new SqlParameter("@Internal", cbInternalManufacture.Checked));
            // The true argument makes XPO read the row from the database, so the object reflects
            // the insert just made.
            createdProduct = Session.DefaultSession.GetObjectByKey<tblProducts>(key, true);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            createdProduct = null;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
