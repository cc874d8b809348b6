// The kinds of stock transaction, named by Stock_Engine callers (Database_Objects.tblStockTransaction.TransactionTypes.X.ToString()).
namespace Database_Objects
{
    public static class tblStockTransaction
    {
        public enum TransactionTypes
        {
            ProductionOrder,
            PurchaseOrder,
            PurchaseOrderRequiredDelivery
        }
    }
}
