// Persistent class of table tblUserGridSettings (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblUserGridSettings : XPLiteObject
    {
        public tblUserGridSettings() : base()
        {
        }

        public tblUserGridSettings(Session session) : base(session)
        {
        }

        /// <summary>
        /// Plain Key without autogeneration, so the caller must set Grid_UserID before the first
        /// save. Two objects with the same value map to the same row.
        /// </summary>
        [Key]
        public string Grid_UserID { get; set; }

        public DateTime Date_Saved { get; set; }

        public string Grid { get; set; }

        public int User_ID { get; set; }

        public byte[] Value { get; set; }
    }
}
