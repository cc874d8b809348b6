// Persistent class of table tblCompanyCommunicationMethods (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCompanyCommunicationMethods : XPLiteObject
    {
        public tblCompanyCommunicationMethods() : base()
        {
        }

        public tblCompanyCommunicationMethods(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Method_ID { get; set; }

        public string Comm_Type { get; set; }

        public string Comm_Value { get; set; }

        public int Company_ID { get; set; }

        public string Contact_Department { get; set; }

        public int Created_By { get; set; }

        public DateTime Created_On { get; set; }

        public string Extension { get; set; }

        public int Modified_By { get; set; }

        public DateTime Modified_On { get; set; }

        /// <summary>
        /// Sort_Order is an int that defaults to 0, so entries saved without one share the same
        /// position.
        /// </summary>
        public int Sort_Order { get; set; }
    }
}
