/*
 * Loads the product types into the combo box when the form is built. On Save it checks that a code
 * was entered and that its product key is not already in tblProducts, then inserts one row. The
 * form closes with OK only after that insert. Cancel closes it with Cancel, and a failed check
 * leaves it open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmStock
{
    /// <summary>
    /// Adds a line item's product to the product list (tblProducts): code, issue level, description, type,
    /// sales UOM and whether it is made in house. The caller reads back what was entered.
    /// </summary>
    public partial class frmNewProductFromLineItem : Form
    {
        public frmNewProductFromLineItem()
        {
            InitializeComponent();
            DataTable types = new DataTable();
            // Sort_No sets the list order, and types with equal Sort_No are ordered by name.
            Common.fillDataTable(types, "SELECT Product_Type FROM tblProductTypeSettings ORDER BY Sort_No, Product_Type");
            foreach (DataRow row in types.Rows)
            {
                cmbProductType.Items.Add(Convert.ToString(row["Product_Type"]));
            }
        }

        public string productCode
        {
            get { return txtProductCode.Text.Trim(); }
            set { txtProductCode.Text = value; }
        }

        public string issueLevel
        {
            get { return txtIssueLevel.Text.Trim(); }
            set { txtIssueLevel.Text = value; }
        }

        /// <summary>
        /// Unlike the other properties, the description is not trimmed.
        /// </summary>
        public string Description
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value; }
        }

        public string UOM
        {
            get { return txtSalesUOM.Text.Trim(); }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (productCode == "")
            {
                MessageBox.Show("Enter a product code.");
                return;
            }
            // The key joins code and issue level with a plus. For example, code ABC1 and issue B
            // give ABC1+B, and an empty issue level gives ABC1+.
            string key = productCode + "+" + issueLevel;
            object existing = Common.executeScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = @Key", new SqlParameter("@Key", key));
            if (existing != null && Convert.ToInt32(existing) > 0)
            {
                MessageBox.Show("Product " + productCode + " issue " + issueLevel + " is already in the product list.");
                return;
            }
            // The one UOM entered fills both Sales_UOM and Purchase_UOM, and all stock amounts and
            // Obsolete start at zero. The type is the combo box's text, which may be typed rather
            // than picked.
            Common.executeNonQuery("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type, Sales_UOM, Purchase_UOM, Internal_Manufacture, " +
                "Amount_Allocated, Amount_In_Manufacture, Amount_In_Stock, Amount_Manufacture_Qty, Amount_On_Order, Obsolete) " +
                "VALUES (@Key, @Code, @Issue, @Description, @Type, @UOM, @UOM, @Internal, 0, 0, 0, 0, 0, 0)",
                new SqlParameter("@Key", key), new SqlParameter("@Code", productCode), new SqlParameter("@Issue", issueLevel),
                new SqlParameter("@Description", Description ?? ""), new SqlParameter("@Type", cmbProductType.Text),
                new SqlParameter("@UOM", UOM), new SqlParameter("@Internal", cbInternalManufacture.Checked));
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
