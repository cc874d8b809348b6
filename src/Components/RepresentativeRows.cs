using System;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN.Components
{
    /// <summary>
    /// The representative and occupational-therapist rows of the sales documents' contact details. A row is
    /// shown only where the company uses it: representatives when anyone is marked as a sales rep, occupational
    /// therapists when any sales order, pro forma, quote or invoice has been addressed to one.
    /// </summary>
    public static class RepresentativeRows
    {
        /// <summary>
        /// The chosen representative (their Rep_Code, the Personnel_ID, is kept in Tag), null when none is chosen
        /// or the code names nobody.
        /// </summary>
        public static tblRepCodes Chosen(TextBox representative)
        {
            int code;
            if (representative == null || representative.Tag == null || !int.TryParse(Convert.ToString(representative.Tag), out code) || code == 0)
            {
                return null;
            }
            return Session.DefaultSession.GetObjectByKey<tblRepCodes>(code);
        }

        public static void HideWhereUnused(this GroupBox group, Label repLabel, TextBox repText, Button repLookup, Button repClear,
            Label otLabel, TextBox otText, Button otLookup, Button otClear)
        {
            bool reps = Uses("SELECT COUNT(*) FROM tblPersonnel WHERE ISNULL(Sales_Rep, 0) = 1");
            bool therapists = Uses("SELECT (SELECT COUNT(*) FROM tblSalesOrderHeaders WHERE InvoiceTo_Type = @OT OR DeliverTo_Type = @OT) " +
                "+ (SELECT COUNT(*) FROM tblSalesInvoiceHeaders WHERE InvoiceTo_Type = @OT OR DeliverTo_Type = @OT) " +
                "+ (SELECT COUNT(*) FROM tblProFormaHeaders WHERE PFTo_Type = @OT OR DeliverTo_Type = @OT) " +
                "+ (SELECT COUNT(*) FROM tblQuoteHeaders WHERE QuoteTo_Type = @OT OR DeliverTo_Type = @OT)");
            foreach (Control control in new Control[] { repLabel, repText, repLookup, repClear })
            {
                control.Visible = reps;
            }
            foreach (Control control in new Control[] { otLabel, otText, otLookup, otClear })
            {
                control.Visible = therapists;
            }
        }

        private static bool Uses(string countSql)
        {
            try
            {
                object count = Common.executeScalar(countSql, new System.Data.SqlClient.SqlParameter("@OT", "Use Occupational Therapist"));
                return count != null && count != DBNull.Value && Convert.ToInt32(count) > 0;
            }
            catch (System.Data.SqlClient.SqlException)
            {
                // Without the answer the rows stay as the designer left them.
                return true;
            }
        }
    }
}
