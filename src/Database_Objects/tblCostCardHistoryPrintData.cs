// Persistent class of table tblCostCardHistoryPrintData (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps one history row of tblCostCardHistoryPrintData through XPO. It holds Issue_Level, an
    /// order date, quantity, Recovery and unit price under a Print_ID and a PRO_ID.
    /// </summary>
    public class tblCostCardHistoryPrintData : XPLiteObject
    {
        public tblCostCardHistoryPrintData() : base()
        {
        }

        public tblCostCardHistoryPrintData(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Issue_Level { get; set; }

        /// <summary>
        /// Order_Date is a string, not a DateTime, so sorting on it sorts the text rather than the
        /// dates.
        /// </summary>
        public string Order_Date { get; set; }

        public double Order_Qty { get; set; }

        public string Print_ID { get; set; }

        public int PRO_ID { get; set; }

        public double Recovery { get; set; }

        public double Unit_Price { get; set; }
    }
}
