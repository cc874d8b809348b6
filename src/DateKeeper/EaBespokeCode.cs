/*
 * Finds the required date of the sales order line with the lowest line number, for the sales order
 * linked to an event. It runs raw SQL through an XPO session and returns null when any step finds
 * nothing.
 */
using DevExpress.Xpo;
using System;

namespace NORNEREN.DateKeeper
{
    public class EaBespokeCode
    {
        public EaBespokeCode()
        {
        }

        public static DateTime? GetSalesOrderLineDateRequiredForLinkedRecord(int eventId, Session session)
        {
            // Takes one linked sales order row; if no row comes back, the result is null and so is
            // the method's.
            var SOID = session.ExecuteScalar("SELECT TOP 1 SO_ID FROM tblEvents_SalesOrders WHERE Event = " + eventId.ToString());
            if( SOID != null)
            {
                // The inner join skips lines that have no required-delivery row.
                var SoLineDate = session.ExecuteScalar("SELECT TOP 1 Date_Required FROM tblSalesOrderDetails INNER JOIN tblSalesOrderRequiredDeliveries ON tblSalesOrderDetails.Detail_ID = tblSalesOrderRequiredDeliveries.SOD_ID WHERE tblSalesOrderDetails.SO_ID = " + SOID + " ORDER BY tblSalesOrderDetails.Line_No ASC");
                if(SoLineDate != null)
                {
                    // The scalar comes back untyped, so it is converted to DateTime here.
                    return Convert.ToDateTime(SoLineDate);
                }
            }
            return null;
        }
    }
}
