// Persistent class of table tblJournalTemplateDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Holds one line of a journal template, tied to its header by the int JT_ID and ordered by
    /// Line_No. Neither is enforced here as a reference or as a sequence.
    /// </summary>
    public class tblJournalTemplateDetails : XPLiteObject
    {
        public tblJournalTemplateDetails() : base()
        {
        }

        public tblJournalTemplateDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Analysis_Code { get; set; }

        public string Cost_Centre { get; set; }

        /// <summary>
        /// Debit and Credit are separate doubles. The class does not check that one of them is zero
        /// or that a template balances.
        /// </summary>
        public double Credit { get; set; }

        public double Debit { get; set; }

        public double Hours { get; set; }

        public int JT_ID { get; set; }

        public int Line_No { get; set; }

        public double Line_Qty { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Narrative { get; set; }

        public string Nominal_Account_ID { get; set; }

        public int PO_ID { get; set; }

        public int POD_ID { get; set; }

        public string Type { get; set; }

        public double Unit_Price { get; set; }

        public int VAT_Code { get; set; }
    }
}
