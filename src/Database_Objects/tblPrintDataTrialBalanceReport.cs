// Persistent class of table tblPrintDataTrialBalanceReport (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Rows are told apart only by the generated OID, and nothing here stops two rows from sharing
    /// the same Print_ID and Account_ID.
    /// </summary>
    public class tblPrintDataTrialBalanceReport : XPLiteObject
    {
        public tblPrintDataTrialBalanceReport() : base()
        {
        }

        public tblPrintDataTrialBalanceReport(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Account_ID { get; set; }

        /// <summary>
        /// Debit and credit balances sit in separate double columns, with an opening and a closing
        /// value for each, rather than in one signed amount.
        /// </summary>
        public double Credit_Closing_Balance { get; set; }

        public double Credit_Opening_Balance { get; set; }

        public double Debit_Closing_Balance { get; set; }

        public double Debit_Opening_Balance { get; set; }

        public string Print_ID { get; set; }
    }
}
