// Persistent class of table tblTransmissionTransactions (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Rows point at another record through the string Transmission_Object and the int
    /// Transmission_Object_ID, a loose pair that XPO neither loads nor checks.
    /// </summary>
    public class tblTransmissionTransactions : XPLiteObject
    {
        public tblTransmissionTransactions() : base()
        {
        }

        public tblTransmissionTransactions(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Transmission_ID { get; set; }

        public string Document_Type { get; set; }

        /// <summary>
        /// A string, unlike the int Created_By and Modified_By columns on other classes, so it
        /// cannot be joined to those ids without conversion.
        /// </summary>
        public string Transaction_By { get; set; }

        public DateTime Transaction_Date { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Transaction_Notes { get; set; }

        public string Transaction_Type { get; set; }

        public string Transmission_Object { get; set; }

        public int Transmission_Object_ID { get; set; }
    }
}
