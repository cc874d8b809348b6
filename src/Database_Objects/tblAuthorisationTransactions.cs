// Persistent class of table tblAuthorisationTransactions (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblAuthorisationTransactions : XPLiteObject
    {
        public tblAuthorisationTransactions() : base()
        {
        }

        public tblAuthorisationTransactions(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Authorisation_ID { get; set; }

        public string Authorised_Object { get; set; }

        /// <summary>
        /// This is an int, not a reference, so nothing here checks that the id exists for the
        /// object named in Authorised_Object.
        /// </summary>
        public int Authorised_Object_ID { get; set; }

        public string Transaction_By { get; set; }

        public DateTime Transaction_Date { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Transaction_Notes { get; set; }

        public string Transaction_Type { get; set; }
    }
}
