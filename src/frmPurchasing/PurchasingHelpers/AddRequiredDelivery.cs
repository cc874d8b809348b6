/*
 * Creates required-delivery rows for purchase order detail lines, either tied to a production BOM
 * routing stage or standalone, and can split an existing delivery into two. Each path builds a
 * tblPurchaseOrderRequiredDeliveries, saves it, then passes it with its detail to
 * frmPurchaseOrdersRequiredDeliveryDates.applyStockTransactionChanges. The int-keyed overloads
 * load the detail from the XPO default session and delegate. Exceptions are caught and reported as
 * false or null instead of being thrown.
 */
using System;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using static NORNEREN.frmShell;

namespace NORNEREN.frmPurchasing.PurchasingHelpers
{
    public static class AddRequiredDelivery
    {
        public static bool AddForBom(int detailId, double qty, tblProductionOrderRoutingBOMs bom)
        {
            var detail = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderDetails>(detailId);
            // A null detail makes the delegated call throw inside its try, so the result is false.
            return AddForBom(detail, qty, bom);
        }
        public static bool AddForBom(tblPurchaseOrderDetails detail, double qty, tblProductionOrderRoutingBOMs bom)
        {
            try
            {
                var delivery = new tblPurchaseOrderRequiredDeliveries
                {
                    POD_ID = detail.Detail_ID,
                    Qty = qty,
                    Date_Required = DateTime.Now.AddDays(1).Date,
                    Works_Order_No = bom.PRO_ID,
                    Routing_Stage = bom.Routing_Stage,
                    Ordered_For_Personnel_ID = Convert.ToInt32(User_ID),
                    NL_ID = bom.Nominal_ID,
                    ProductCodeIssueLevel = $"{bom.Req_Product_Code}/{bom.Issue_Level}",
                };
                delivery.Save();
                // Runs after Save, so if it throws, the delivery stays saved while false is
                // returned.
                frmPurchaseOrdersRequiredDeliveryDates.applyStockTransactionChanges(detail, new tblPurchaseOrderRequiredDeliveries[] { delivery });
            }
            catch
            {
                return false;
            }

            return true;
        }

        public static tblPurchaseOrderRequiredDeliveries AddForPurchaseOrderDetail(int detailId, double qty)
        {
            var detail = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderDetails>(detailId);
            return AddForPurchaseOrderDetail(detail, qty);
        }
        public static tblPurchaseOrderRequiredDeliveries AddForPurchaseOrderDetail(tblPurchaseOrderDetails detail, double qty)
        {
            try
            {
                var delivery = new tblPurchaseOrderRequiredDeliveries
                {
                    POD_ID = detail.Detail_ID,
                    Qty = qty,
                    Date_Required = DateTime.Now.AddDays(1).Date,
                    Works_Order_No = 0,
                    Routing_Stage = 0,
                    Ordered_For_Personnel_ID = Convert.ToInt32(User_ID),
                    NL_ID = "",
                    ProductCodeIssueLevel = $"{detail.Product_ID}/{detail.Issue_Level}",
                };

                delivery.Save();
                frmPurchaseOrdersRequiredDeliveryDates.applyStockTransactionChanges(detail, new[] { delivery });
                return delivery;
            }
            catch
            {
                return null;
            }
        }

        public static bool AddNewDeliveryAndResizeExistingTo(this tblPurchaseOrderRequiredDeliveries delivery, double qty)
        {
            try
            {
                var detail = Session.DefaultSession.GetObjectByKey<tblPurchaseOrderDetails>(delivery.POD_ID);

                // The new row takes the remainder and the original is shrunk to qty, keeping the
                // total: 10 split with qty 4 gives 6 and 4.
                var newDelivery = new tblPurchaseOrderRequiredDeliveries
                {
                    POD_ID = delivery.POD_ID,
                    Qty = delivery.Qty - qty,
                    Date_Required = delivery.Date_Required,
                    Works_Order_No = delivery.Works_Order_No,
                    Routing_Stage = delivery.Routing_Stage,
                    Ordered_For_Personnel_ID = delivery.Ordered_For_Personnel_ID,
                    NL_ID = delivery.NL_ID,
                    ProductCodeIssueLevel = delivery.ProductCodeIssueLevel,
                };
                newDelivery.Save();
                frmPurchaseOrdersRequiredDeliveryDates.applyStockTransactionChanges(detail, new tblPurchaseOrderRequiredDeliveries[] { newDelivery });

                // Resizing happens after the new row is saved and applied, so a failure here
                // leaves the new row in place and returns false.
                delivery.Qty = qty;
                delivery.Save();
                frmPurchaseOrdersRequiredDeliveryDates.applyStockTransactionChanges(detail, new tblPurchaseOrderRequiredDeliveries[] { delivery });
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
