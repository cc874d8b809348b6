// Persistent classes used only by the tests of the XPO stand-in (stubs/DevExpress.Xpo).
using System;
using DevExpress.Xpo;

namespace NORNEREN.Tests
{
    /// <summary>
    /// The class-level Persistent attribute names the table; the tests' CREATE TABLE statements use
    /// the same names.
    /// </summary>
    [Persistent("xpoCustomers")]
    public class XpoCustomer : XPLiteObject
    {
        public XpoCustomer() : base()
        {
        }

        public XpoCustomer(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Customer_ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The column is Town_Name, but criteria still use the member name Town.
        /// </summary>
        [Persistent("Town_Name")]
        public string Town { get; set; }

        /// <summary>
        /// NonPersistent keeps Scratch out of the column list, the SQL and the bound properties.
        /// </summary>
        [NonPersistent]
        public string Scratch { get; set; }
    }

    [Persistent("xpoOrders")]
    public class XpoOrder : XPLiteObject
    {
        public XpoOrder() : base()
        {
        }

        public XpoOrder(Session session) : base(session)
        {
        }

        /// <summary>
        /// IsAutoGenerate reports this key, so row copies skip it.
        /// </summary>
        [Key(AutoGenerate = true)]
        public int Order_ID { get; set; }

        /// <summary>
        /// Stored as the referenced customer's key in the int column Customer and read back as the
        /// object.
        /// </summary>
        public XpoCustomer Customer { get; set; }

        public DateTime Order_Date { get; set; }

        /// <summary>
        /// The nullable DateTime and int members read NULL as null, while the other value types
        /// fall back to their defaults.
        /// </summary>
        public DateTime? Despatched { get; set; }

        public double Value { get; set; }

        public bool Cancelled { get; set; }

        public int? Priority { get; set; }

        /// <summary>
        /// Unlimited size matches the nvarchar(max) Notes column.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }
    }

    [Persistent("xpoCustomerContacts")]
    public class XpoCustomerContact : XPLiteObject
    {
        public XpoCustomerContact() : base()
        {
        }

        public XpoCustomerContact(Session session) : base(session)
        {
        }

        /// <summary>
        /// Two Key attributes form a composite key, and their declaration order sets the order of
        /// the parts in key text.
        /// </summary>
        [Key]
        public int Customer_ID { get; set; }

        [Key]
        public int Contact_ID { get; set; }

        public string Role { get; set; }
    }

    [Persistent("xpoCodes")]
    public class XpoCode : XPLiteObject
    {
        public XpoCode() : base()
        {
        }

        public XpoCode(Session session) : base(session)
        {
        }

        [Key]
        public string Code { get; set; }

        public string Description { get; set; }
    }
}
