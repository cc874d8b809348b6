// Persistent class of table tblProducts (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Persistent("tblProducts") maps this class onto the same table as tblProducts but with only
    /// four columns, so loading it skips the rest, Product_Image included.
    /// </summary>
    [Persistent("tblProducts")]
    public class tblProductsREDUCED : XPLiteObject
    {
        public tblProductsREDUCED() : base()
        {
        }

        public tblProductsREDUCED(Session session) : base(session)
        {
        }

        /// <summary>
        /// As in tblProducts, the string key is not generated and must be set before a new row is
        /// saved.
        /// </summary>
        [Key]
        public string Product_Key { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Full_Description { get; set; }

        public string Issue_Level { get; set; }

        public string Product_Code { get; set; }
    }
}
