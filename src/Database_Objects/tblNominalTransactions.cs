// Persistent class of table tblNominalTransactions (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Holds one ledger posting, keyed by a generated ID, with its account, dates, VAT, payment and
    /// purchase or sales links as plain columns. No reference properties are used, so XPO resolves
    /// none of the linked rows.
    /// </summary>
    public class tblNominalTransactions : XPLiteObject
    {
        public tblNominalTransactions() : base()
        {
        }

        public tblNominalTransactions(Session session) : base(session)
        {
        }

        [Key(true)]
        public int ID { get; set; }

        /// <summary>
        /// Account_ID is a string, the same type as the key of tblNominalAccounts, but it is not a
        /// reference and nothing checks that the account exists.
        /// </summary>
        public string Account_ID { get; set; }

        public string Analysis_Code { get; set; }

        public string Bank_Rec_Status { get; set; }

        public bool Cancelled { get; set; }

        public string CCP_Name { get; set; }

        public bool Checked { get; set; }

        /// <summary>
        /// Company_Contact_Personnel is text and Company_Contact_Personnel_ID is a separate int, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public string Company_Contact_Personnel { get; set; }

        public int Company_Contact_Personnel_ID { get; set; }

        public string Cost_Centre { get; set; }

        /// <summary>
        /// Each DateTime here is non-nullable, so any date left unset reads back as
        /// DateTime.MinValue rather than null, and callers must treat that value as absent.
        /// </summary>
        public DateTime Date { get; set; }

        public DateTime Date_Cleared { get; set; }

        public DateTime Date_Entered { get; set; }

        public DateTime Date_Paid_In_Full { get; set; }

        public DateTime Date_Remittance_Sent { get; set; }

        public DateTime Date_VAT_Finalised { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public DateTime Due_Date { get; set; }

        public bool Electronic_Record_Attached { get; set; }

        public int Input_By { get; set; }

        public bool Invoice_On_Hold { get; set; }

        public double Invoice_Qty { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public int Original_Line_No { get; set; }

        public bool Payable_By_SO { get; set; }

        public string Payment_Receipt_No { get; set; }

        public string Payment_Receipt_Ref { get; set; }

        public int Purchase_Order_Detail_ID { get; set; }

        public int Purchase_Order_ID { get; set; }

        public string Reason_On_Hold { get; set; }

        public string Reference { get; set; }

        public string Remittance_Trans_Method { get; set; }

        public int Sales_Invoice_Detail_ID { get; set; }

        public bool Transmitted { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Value and VAT_Rate are doubles, and the class does not derive VAT from them. Sums over
        /// many rows can pick up binary rounding: for example, 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        public double Value { get; set; }

        public int VAT_Code { get; set; }

        public bool VAT_Finalised { get; set; }

        public double VAT_Rate { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string AC_Description { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string NL_Description { get; set; }
    }
}
