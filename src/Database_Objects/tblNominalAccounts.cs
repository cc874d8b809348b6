// Persistent class of table tblNominalAccounts (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One ledger account, keyed by its string Nominal_ID. The key is not generated, so callers
    /// must set it before saving.
    /// </summary>
    public class tblNominalAccounts : XPLiteObject
    {
        public tblNominalAccounts() : base()
        {
        }

        public tblNominalAccounts(Session session) : base(session)
        {
        }

        [Key]
        public string Nominal_ID { get; set; }

        public string Account_Type { get; set; }

        public bool Bank_Account { get; set; }

        public bool Commonly_Used { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        /// <summary>
        /// Opening_Balance is a double, and the Bank_Account and Petty_Cash flags are independent.
        /// Nothing here keeps them consistent with Account_Type or Type.
        /// </summary>
        public double Opening_Balance { get; set; }

        public bool Petty_Cash { get; set; }

        public string Type { get; set; }
    }
}
