// Persistent class of table tblSupplierQualityRequirements (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Created_By, Modified_By and Modified_On are nullable, so a NULL column loads as null and
    /// stays distinct from 0 or DateTime.MinValue.
    /// </summary>
    public class tblSupplierQualityRequirements : XPLiteObject
    {
        public tblSupplierQualityRequirements() : base()
        {
        }

        public tblSupplierQualityRequirements(Session session) : base(session)
        {
        }

        /// <summary>
        /// Assigned by XPO on first save.
        /// </summary>
        [Key(true)]
        public int OID { get; set; }

        public bool C_of_A_Reqd_Mat { get; set; }

        public bool C_of_C_Reqd_Mach_Proc { get; set; }

        public bool C_of_C_Reqd_Mat { get; set; }

        public bool C_of_C_Required { get; set; }

        /// <summary>
        /// Company_ID and For_Company_ID are two plain int columns; neither is an XPO reference to
        /// tblCompanies.
        /// </summary>
        public int Company_ID { get; set; }

        public int? Created_By { get; set; }

        /// <summary>
        /// Unlike Modified_On, this is not nullable, so an unset value reads DateTime.MinValue.
        /// </summary>
        public DateTime Created_On { get; set; }

        public bool External_Ref_Required { get; set; }

        public bool FAIR_Reqd { get; set; }

        public int For_Company_ID { get; set; }

        public int? Modified_By { get; set; }

        public DateTime? Modified_On { get; set; }

        public bool MTC_Required { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Other_Requirements { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Special_Requirements { get; set; }

        public bool Testing_Required { get; set; }
    }
}
