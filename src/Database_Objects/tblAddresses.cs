// Persistent class of table tblAddresses (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblAddresses : XPLiteObject
    {
        /// <summary>
        /// Uses XPO's default session. Objects meant for a particular unit of work should use the
        /// Session overload so they load and save there.
        /// </summary>
        public tblAddresses() : base()
        {
        }

        public tblAddresses(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Address_ID { get; set; }

        public string Address_1 { get; set; }

        public string Address_2 { get; set; }

        public string Address_3 { get; set; }

        public string CCP { get; set; }

        public int CCPID { get; set; }

        public string Country { get; set; }

        public string County { get; set; }

        public string Created_By { get; set; }

        /// <summary>
        /// Created_On and Modified_On are text, not DateTime, so this class does no date parsing.
        /// </summary>
        public string Created_On { get; set; }

        public string Department { get; set; }

        public string Full_Name { get; set; }

        public string Modified_By { get; set; }

        public string Modified_On { get; set; }

        public string Postcode { get; set; }

        public string Town { get; set; }
    }
}
