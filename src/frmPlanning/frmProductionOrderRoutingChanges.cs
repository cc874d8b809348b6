using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmPlanning
{
    /// <summary>
    /// The change history of a routing (tblRoutingChanges): which stage and field changed, from what to what,
    /// by whom and when. A routing is named by its owner type ("Production Orders", "Products", "Sales Order",
    /// "Quote Estimate", …), the owner's ID and, for products, the product key. Singular and plural type names
    /// ("Product"/"Products") name the same owner.
    /// </summary>
    public partial class frmProductionOrderRoutingChanges : Form
    {
        private readonly string objectType;
        private readonly int objectID;
        private readonly string objectKey;

        public frmProductionOrderRoutingChanges(string objectType, int objectID, string objectKey)
        {
            InitializeComponent();
            this.objectType = objectType;
            this.objectID = objectID;
            this.objectKey = objectKey ?? "";
            this.Text = "Routing Changes - " + objectType + " " + (this.objectKey != "" ? this.objectKey : objectID.ToString());
            this.Load += delegate { loadRecords(); };
        }

        public frmProductionOrderRoutingChanges(string objectType, int objectID) : this(objectType, objectID, "")
        {
        }

        private void loadRecords()
        {
            DataTable changes = new DataTable();
            Common.fillDataTable(changes, "SELECT Changed_On, Changed_By, Stage, Field_Changed, Old_Value, New_Value, Notes FROM tblRoutingChanges " +
                "WHERE Object_Type = @Type AND Object_ID = @ID AND ISNULL(Object_Key, '') = @Key ORDER BY Changed_On DESC, ID DESC",
                new SqlParameter("@Type", OwnerType(objectType)), new SqlParameter("@ID", objectID), new SqlParameter("@Key", objectKey));
            dgvRecords.DataSource = changes;
        }

        /// <summary>The stored owner type: trimmed, without a plural "s".</summary>
        public static string OwnerType(string objectType)
        {
            string type = (objectType ?? "").Trim();
            return type.EndsWith("s", StringComparison.OrdinalIgnoreCase) ? type.Substring(0, type.Length - 1) : type;
        }

        /// <summary>Records one change of a routing field; nothing when the value did not change.</summary>
        public static void createHistoryRecord(string objectType, int objectID, int stage, string fieldChanged, object oldValue, object newValue, string objectKey)
        {
            string oldText = AsText(oldValue);
            string newText = AsText(newValue);
            if (oldText == newText)
            {
                return;
            }
            Common.executeNonQuery("INSERT INTO tblRoutingChanges (Object_Type, Object_ID, Object_Key, Stage, Field_Changed, Old_Value, New_Value, Changed_By, Changed_On, Notes) " +
                "VALUES (@Type, @ID, @Key, @Stage, @Field, @Old, @New, @By, @On, '')",
                new SqlParameter("@Type", OwnerType(objectType)), new SqlParameter("@ID", objectID), new SqlParameter("@Key", objectKey ?? ""),
                new SqlParameter("@Stage", stage), new SqlParameter("@Field", fieldChanged ?? ""), new SqlParameter("@Old", oldText),
                new SqlParameter("@New", newText), new SqlParameter("@By", Convert.ToString(frmShell.Username) ?? ""), new SqlParameter("@On", DateTime.Now));
        }

        /// <summary>Copies one routing's change history to another routing (e.g. a sales order line's to its production order).</summary>
        public static void copyRoutingChanges(string fromType, int fromID, string fromKey, string toType, int toID, string toKey)
        {
            Common.executeNonQuery("INSERT INTO tblRoutingChanges (Object_Type, Object_ID, Object_Key, Stage, Field_Changed, Old_Value, New_Value, Changed_By, Changed_On, Notes) " +
                "SELECT @ToType, @ToID, @ToKey, Stage, Field_Changed, Old_Value, New_Value, Changed_By, Changed_On, " +
                "ISNULL(Notes, '') + CASE WHEN ISNULL(Notes, '') = '' THEN '' ELSE ' ' END + @CopiedFrom " +
                "FROM tblRoutingChanges WHERE Object_Type = @FromType AND Object_ID = @FromID AND ISNULL(Object_Key, '') = @FromKey",
                new SqlParameter("@ToType", OwnerType(toType)), new SqlParameter("@ToID", toID), new SqlParameter("@ToKey", toKey ?? ""),
                new SqlParameter("@CopiedFrom", "(copied from " + OwnerType(fromType) + " " + ((fromKey ?? "") != "" ? fromKey : fromID.ToString()) + ")"),
                new SqlParameter("@FromType", OwnerType(fromType)), new SqlParameter("@FromID", fromID), new SqlParameter("@FromKey", fromKey ?? ""));
        }

        private static string AsText(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return "";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
