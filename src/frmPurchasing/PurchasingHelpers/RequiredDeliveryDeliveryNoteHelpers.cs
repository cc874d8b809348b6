using System;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmPurchasing.PurchasingHelpers
{
    /// <summary>
    /// The links between a purchase order's required deliveries and the delivery notes that
    /// received them (tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails).
    /// </summary>
    public static class RequiredDeliveryDeliveryNoteHelpers
    {
        /// <summary>How many delivery notes are linked to the required delivery.</summary>
        public static int GetLinkedDeliveryNoteCount(tblPurchaseOrderRequiredDeliveries requiredDelivery, Session session)
        {
            object count = session.ExecuteScalar("SELECT COUNT(*) FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails WHERE RequieredDelivery = @ID",
                new string[] { "@ID" }, new object[] { requiredDelivery.ID });
            return count == null || count == DBNull.Value ? 0 : Convert.ToInt32(count);
        }

        /// <summary>Links the delivery note to the required delivery it received.</summary>
        public static void CreatePurchaseOrderRequiredDeliveryDeliveryNoteLink(tblPurchaseOrderRequiredDeliveries requiredDelivery, tblPurchaseOrderDeliveryNoteDetails deliveryNote, Session session)
        {
            tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails link = new tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails(session);
            link.RequieredDelivery = requiredDelivery;
            link.DeliveryNote = deliveryNote;
            link.Save();
        }
    }
}
