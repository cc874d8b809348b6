/*
 * Reads the accounting periods of one accounting year from the database through XPO. One method
 * returns the stored period objects as they come. The other copies them, ordered by period number,
 * into display models with a readable caption. Each call opens its own session and disposes of it
 * before returning.
 */
using NORNEREN.frmAccounting.fmFinacialPlanning.Models;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NORNEREN.frmAccounting.fmFinacialPlanning
{
    public static class LoadAccoutingYearPeriods
    {

        public static tblAccountingPeriods[] GetPeriodsForYear(string year)
        {
            using (Session session = new Session())
            {
                // ToArray runs the query inside the using block, so the results are fetched before
                // the session is disposed.
                return new XPQuery<tblAccountingPeriods>(session)
                    .Where(period => period.Accounting_Year == year)
                    .ToArray();
            }
        }

        public static List<AccountingYearPeriods> GetAccountingYearPeriods(string accountingYear) 
        { 
            List<AccountingYearPeriods> accountingYearPeriods = new List<AccountingYearPeriods>();
                using (Session session = Factory.CreateNewSession())
                {
                    using (XPCollection<tblAccountingPeriods> collectionMapping = new XPCollection<tblAccountingPeriods>(session))
                    {
                        // The year goes in as a criteria parameter, not as text spliced into the
                        // expression.
                        collectionMapping.Criteria = CriteriaOperator.Parse("Accounting_Year = ?", accountingYear);
                        collectionMapping.Sorting.Add(new SortProperty("Period", DevExpress.Xpo.DB.SortingDirection.Ascending));
                        collectionMapping.Load();

                        foreach (tblAccountingPeriods item in collectionMapping) {
                            accountingYearPeriods.Add(new AccountingYearPeriods
                            {
                                Period = item.Period,
                                Period_Start = item.Period_Start,
                                Period_End = item.Period_End,
                                Caption = item.Period.ToString() + " - " + item.Period_Start.ToShortDateString() + " to " + item.Period_End.ToShortDateString()
                            });
                        }

                    }
                }


                return accountingYearPeriods;



        }

    }
}
