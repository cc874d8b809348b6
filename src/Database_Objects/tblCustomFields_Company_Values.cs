// Persistent class of table tblCustomFields_Company_Values (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Stores one string value of a custom field for a company. Company_ID and Field_ID are plain
    /// ints, so XPO neither loads nor checks the rows they point at.
    /// </summary>
    public class tblCustomFields_Company_Values : XPLiteObject
    {
        public tblCustomFields_Company_Values() : base()
        {
        }

        public tblCustomFields_Company_Values(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public int Company_ID { get; set; }

        public int Field_ID { get; set; }

        public string StringValue { get; set; }
    }
}
