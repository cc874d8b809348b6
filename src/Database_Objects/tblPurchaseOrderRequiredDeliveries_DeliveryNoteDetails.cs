// Persistent class of table tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Link row holding one XPO reference to a delivery note line and one to a required delivery;
    /// several rows can tie one delivery note to several required deliveries and the reverse.
    /// </summary>
    public class tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails : XPLiteObject
    {
        public tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails() : base()
        {
        }

        public tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public tblPurchaseOrderDeliveryNoteDetails DeliveryNote { get; set; }

        /// <summary>
        /// RequieredDelivery keeps this spelling, which also names its foreign-key column.
        /// </summary>
        public tblPurchaseOrderRequiredDeliveries RequieredDelivery { get; set; }
    }
}
