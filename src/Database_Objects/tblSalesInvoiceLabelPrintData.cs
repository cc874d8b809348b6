// Persistent class of table tblSalesInvoiceLabelPrintData (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps tblSalesInvoiceLabelPrintData rows. SI_ID and PRO_ID are plain ints, so each row stands
    /// alone and loads no related object.
    /// </summary>
    public class tblSalesInvoiceLabelPrintData : XPLiteObject
    {
        public tblSalesInvoiceLabelPrintData() : base()
        {
        }

        public tblSalesInvoiceLabelPrintData(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Customer_Name { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public string Issue_Level { get; set; }

        public int Item_No { get; set; }

        public string Our_Reference { get; set; }

        public string Packing_Note_String { get; set; }

        public string PO_IN { get; set; }

        public string PO_No { get; set; }

        public string Print_ID { get; set; }

        public int PRO_ID { get; set; }

        public string Product_Code { get; set; }

        /// <summary>
        /// Loaded whole into memory with the row. No format is fixed here, so the code that writes
        /// these bytes decides how readers must decode them.
        /// </summary>
        public byte[] QR_Label_1 { get; set; }

        public double Qty { get; set; }

        public int SI_ID { get; set; }
    }
}
