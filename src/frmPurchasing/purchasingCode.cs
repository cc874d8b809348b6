using System;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmPurchasing
{
    /// <summary>
    /// Shared purchasing sums.
    /// </summary>
    public static class purchasingCode
    {
        /// <summary>
        /// The VAT on a net value at the rate (a percentage) of VAT code No = vatCodeId, rounded to 4
        /// places like the net values callers pass; 0 when the code does not exist.
        /// </summary>
        public static double calculateVAT(int vatCodeId, double net)
        {
            tblVATCodes code = Session.DefaultSession.GetObjectByKey<tblVATCodes>(vatCodeId);
            if (code == null)
            {
                return 0;
            }
            return Math.Round(net * code.Rate / 100, 4, MidpointRounding.AwayFromZero);
        }
    }
}
