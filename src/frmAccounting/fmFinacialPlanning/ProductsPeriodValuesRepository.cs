/*
 * Reads and creates one product's per-period financial plan value records through an XPO session
 * the caller supplies. Every query filters on the product key fixed at construction. The
 * single-period lookup creates and saves a record when none exists, while the multi-period lookups
 * return only stored records. Dispose disconnects and disposes the supplied session, so the
 * repository takes it over.
 */
using System;
using System.Linq;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmAccounting.fmFinacialPlanning;

internal class ProductsPeriodValuesRepository : IDisposable
{
    private readonly string _productKey;
    private readonly Session _session;

    public ProductsPeriodValuesRepository(string productKey, Session session)
    {
        _productKey = productKey;
        _session = session;
    }

    public void Dispose()
    {
        // Only a connected session is torn down; a null or already disconnected one is left as it
        // is.
        if (_session is { IsConnected: true })
        {
            _session.Disconnect();
            _session.Dispose();
        }
    }

    public tblProductFinancialPlanPeriodValues LoadValuesForPeriod(int periodId)
    {
        var values = new XPQuery<tblProductFinancialPlanPeriodValues>(_session)
            .Where(values => values.Product_Key == _productKey && values.Period.Period_ID == periodId)
            .FirstOrDefault();

        // A missing record is created on demand, but the result can still be null when that create
        // fails.
        return values ?? CreatePeriodValueRecord(_session.GetObjectByKey<tblAccountingPeriods>(periodId));
    }

    public tblProductFinancialPlanPeriodValues[] LoadValuesForPeriods(int[] periodIds)
    {
        // An empty id list gives null rather than an empty array.
        if (periodIds.Length == 0) { return null; }
        return new XPQuery<tblProductFinancialPlanPeriodValues>(_session)
            .Where(values => values.Product_Key == _productKey && periodIds.Contains(values.Period.Period_ID))
            .OrderBy(value => value.Period.Period_Start)
            .ToArray();
    }

    public tblProductFinancialPlanPeriodValues[] LoadValuesForPeriods(tblAccountingPeriods[] periods)
    {
        return LoadValuesForPeriods(periods.Select(period => period.Period_ID).ToArray());
    }

    private tblProductFinancialPlanPeriodValues CreatePeriodValueRecord(tblAccountingPeriods period)
    {
        try
        {
            var perValue = new tblProductFinancialPlanPeriodValues(_session) { Period = period, Product_Key = _productKey };
            perValue.Save();
            return perValue;
        }
        catch
        {
        }
        return null;
    }
}
