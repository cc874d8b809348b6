using System;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace NORNEREN.frmAccounting
{
    /// <summary>
    /// The accounting years (tblAccountingYears) for the year pickers of the screens.
    /// </summary>
    public static class AccountingYearsRepository
    {
        /// <summary>
        /// Lists the accounting years in the combo, newest first, and selects the year holding today
        /// (by its periods), else the newest year.
        /// </summary>
        public static void BindAccountingYears(ComboBox comboBox, Session session)
        {
            XPCollection<tblAccountingYears> years = new XPCollection<tblAccountingYears>(session);
            years.Sorting.Add(new SortProperty("Accounting_Year", DevExpress.Xpo.DB.SortingDirection.Descending));
            comboBox.Items.Clear();
            comboBox.Items.AddRange(years.Cast<tblAccountingYears>().Select(y => (object)y.Accounting_Year).ToArray());

            tblAccountingPeriods current = session.FindObject<tblAccountingPeriods>(
                CriteriaOperator.Parse("Period_Start <= ? AND Period_End >= ?", DateTime.Now.Date, DateTime.Now.Date));
            if (current != null && comboBox.Items.Contains(current.Accounting_Year))
            {
                comboBox.SelectedItem = current.Accounting_Year;
            }
            else if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }
    }
}
