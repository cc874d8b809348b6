// Persistent class of table tblGlobalSettings (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One row per setting name. The name is the key and is not generated, so it must be set before
    /// saving. Each row has a value column of every type, and the caller decides which one to read.
    /// </summary>
    public class tblGlobalSettings : XPLiteObject
    {
        public tblGlobalSettings() : base()
        {
        }

        public tblGlobalSettings(Session session) : base(session)
        {
        }

        [Key]
        public string Setting { get; set; }

        public bool BoolValue { get; set; }

        public DateTime DateTimeValue { get; set; }

        public double DoubleValue { get; set; }

        public int IntValue { get; set; }

        public string StringValue { get; set; }
    }
}
