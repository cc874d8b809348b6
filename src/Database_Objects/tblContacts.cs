// Persistent class of table tblContacts (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblContacts : XPLiteObject
    {
        public tblContacts() : base()
        {
        }

        public tblContacts(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Contact_ID { get; set; }

        public string Address_1 { get; set; }

        public string Address_2 { get; set; }

        public string Address_3 { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Advice_Notes { get; set; }

        /// <summary>
        /// Archived and Marked_For_Removal are separate flags, and setting either one does not
        /// delete the row.
        /// </summary>
        public bool Archived { get; set; }

        public string Category_1 { get; set; }

        public string Category_2 { get; set; }

        public string Country { get; set; }

        public string County { get; set; }

        public int Created_By { get; set; }

        /// <summary>
        /// Created_On and Modified_On are strings, while Created_By and Modified_By are int ids.
        /// </summary>
        public string Created_On { get; set; }

        public bool Custom_Checkbox { get; set; }

        /// <summary>
        /// Custom_Date and DOB are DateTime value types, so unset ones hold DateTime.MinValue.
        /// </summary>
        public DateTime Custom_Date { get; set; }

        /// <summary>
        /// Default_Buyer is a per-contact bool. Nothing here stops several contacts from having it
        /// set.
        /// </summary>
        public bool Default_Buyer { get; set; }

        public string Department { get; set; }

        public double Discount { get; set; }

        public bool Do_Not_Contact { get; set; }

        public DateTime DOB { get; set; }

        /// <summary>
        /// Each of the four private and four work email strings is independent, and none is marked
        /// as primary in this class.
        /// </summary>
        public string Email_Address_Private { get; set; }

        public string Email_Address_Private_1 { get; set; }

        public string Email_Address_Private_2 { get; set; }

        public string Email_Address_Private_3 { get; set; }

        public string Email_Address_Work { get; set; }

        public string Email_Address_Work_1 { get; set; }

        public string Email_Address_Work_2 { get; set; }

        public string Email_Address_Work_3 { get; set; }

        public bool Export_To_Outlook { get; set; }

        public string Extension { get; set; }

        public string Fax_Number_Direct { get; set; }

        public string Fax_Number_Work { get; set; }

        /// <summary>
        /// Fax_Preferred is stored apart from the fax numbers, so it can be true while both numbers
        /// are empty.
        /// </summary>
        public bool Fax_Preferred { get; set; }

        public string Fornames { get; set; }

        public string Full_Name { get; set; }

        public string Initials { get; set; }

        public bool Marked_For_Removal { get; set; }

        public int Modified_By { get; set; }

        public string Modified_On { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public string Position { get; set; }

        public string Postcode { get; set; }

        public string Region { get; set; }

        public string Sage_Account_Ref { get; set; }

        public string Sex { get; set; }

        public bool Statements { get; set; }

        public string Surname { get; set; }

        public string Tel_Number_Home { get; set; }

        public string Tel_Number_Mobile { get; set; }

        public string Tel_Number_Work { get; set; }

        public string Title { get; set; }

        public string Town { get; set; }
    }
}
