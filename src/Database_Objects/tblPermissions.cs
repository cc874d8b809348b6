// Persistent class of table tblPermissions (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One permission entry with a generated Permission_ID, naming an object and its map as text.
    /// Global_Value is held as a string, and Sort_Code is text, so ordering by it sorts as strings.
    /// </summary>
    public class tblPermissions : XPLiteObject
    {
        public tblPermissions() : base()
        {
        }

        public tblPermissions(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Permission_ID { get; set; }

        public string Global_Value { get; set; }

        public string Object_Map { get; set; }

        public string Object_Name { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Permission_Description { get; set; }

        public string Sort_Code { get; set; }
    }
}
