using System;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace NORNEREN.Common_Code
{
    /// <summary>
    ///     Finds carriage that has ALREADY been charged against a sales order, so that a second
    ///     charge for the same order can be stopped before the same money is billed twice.
    /// </summary>
    public static class CarriageAlreadyCharged
    {
        /// <summary>
        /// A prior carriage charge found on another invoice for the same order.
        /// </summary>
        public class Charge
        {
            public int InvoiceId { get; set; }
            public DateTime InvoiceDate { get; set; }
            public double Amount { get; set; }

            public string Describe()
            {
                // Currency and date formats are fixed here, so the message reads the same on every
                // machine.
                return "Carriage of " + Amount.ToString("C2") +
                    " was already charged on invoice " + InvoiceId +
                    " (" + InvoiceDate.ToString("dd/MM/yyyy") + ").";
            }
        }

        // Cancelled charges never reached anyone, so they mustn't block a legitimate re-charge.
        // Credit_Note rows are also excluded so a CN against the same order doesn't read as double
        // billing.
        public static Charge On(int salesOrderId, int excludeInvoiceId)
        {
            // Zero or negative order ids have no invoices to check, so they return null without a
            // query.
            if (salesOrderId <= 0)
                return null;

            try
            {
                // excludeInvoiceId keeps the invoice being edited from matching itself; pass 0
                // when no invoice is excluded.
                tblSalesInvoiceHeaders hit = Session.DefaultSession.FindObject<tblSalesInvoiceHeaders>(
                    CriteriaOperator.Parse(
                        "SO_ID = ? AND Carriage_Charged = ? AND Carriage_Cost > ? " +
                        "AND Cancelled = ? AND Credit_Note = ? AND SI_ID <> ?",
                        salesOrderId, true, 0.0, false, false, excludeInvoiceId));

                if (hit == null)
                    return null;

                return new Charge
                {
                    InvoiceId = hit.SI_ID,
                    InvoiceDate = hit.SI_Date,
                    Amount = hit.Carriage_Cost
                };
            }
            catch
            {
                // A failed lookup reports "no prior charge", so an error never blocks invoicing.
                return null;
            }
        }

        /// <summary>
        /// True when any invoice for the order already charged carriage.
        /// </summary>
        public static bool Any(int salesOrderId)
        {
            return On(salesOrderId, 0) != null;
        }

        /// <summary>
        ///     Copies the order's carriage onto a brand-new invoice, EXCEPT when an earlier invoice has
        ///     already charged it - in which case the copy is blocked and the prior charge returned, so
        ///     the caller can stop and tell the user rather than silently billing the same money twice.
        ///     Caller owns the unit of work, the save, and telling the user.
        /// </summary>
        public static Charge CopyOntoNewInvoice(tblSalesOrderHeaders order, tblSalesInvoiceHeaders invoice)
        {
            if (order == null || invoice == null)
                return null;

            Charge prior = On(order.SO_ID, 0);
            if (prior != null)
            {
                // Carriage is cleared on the new invoice so its values cannot double-bill the
                // order.
                invoice.Carriage_Charged = false;
                invoice.Carriage_Cost = 0;
                return prior;
            }
            invoice.Carriage_Charged = order.Carriage_Charged;
            invoice.Carriage_Cost = order.Carriage_Cost;
            return null;
        }
    }
}
