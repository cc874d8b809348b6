/*
 * Holds the list of products marked for financial planning and fills copies of it with sales, cost
 * or labour hours per period, taken from each product's stored period values. LoadProducts must
 * run first to fill the product rows. The caller must also set periodValues and add a column named
 * after each period number to dtPredictedProducts, since the constructor adds only the four
 * product columns. Each LoadPredictedProducts call works on its own copy, so the base table never
 * holds period values and can be reused for each LoaderTypes.
 */
using Database_Objects;
using NORNEREN.frmAccounting.fmFinacialPlanning.Models;
using DevExpress.Xpo;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace NORNEREN.frmAccounting.fmFinacialPlanning
{
    class PredictedProductsDataLoading
    {
        public enum LoaderTypes
        {
            SalesValue,
            CostValue,
            LabourHours
        }
        Session session;
        public DataTable dtPredictedProducts { get; set; } = new DataTable();
        public PeriodValues[] periodValues { get; set; } = new PeriodValues[0];

        public PredictedProductsDataLoading()
        {
            session = Factory.CreateNewSession();
            dtPredictedProducts.Columns.Add("Product_Key", typeof(string));
            dtPredictedProducts.Columns.Add("Product_Code", typeof(string));
            dtPredictedProducts.Columns.Add("Issue_Level", typeof(string));
            dtPredictedProducts.Columns.Add("Description", typeof(string));
        }

        /// <summary>
        /// Clears and refills the rows on each call, one per product with Financial_Plan_Product
        /// true, keeping all existing columns. Returns this for chaining.
        /// </summary>
        public PredictedProductsDataLoading LoadProducts()
        {
            dtPredictedProducts.Rows.Clear();
            foreach (DataRow dr in (from p in
                    new XPQuery<tblProducts>(session)
                                    where p.Financial_Plan_Product == true
                                    select p
                                ).ToList().Select(p=> {
                                    DataRow product = dtPredictedProducts.NewRow();
                                    product["Product_Key"] = p.Product_Key;
                                    product["Product_Code"] = p.Product_Code;
                                    product["Issue_Level"] = p.Issue_Level;
                                    product["Description"] = p.Full_Description;
                                    return product;
                                }).ToArray()
                )
            {
                dtPredictedProducts.Rows.Add(dr);
            }
            
            return this;
        }

        /// <summary>
        /// There is no await here, so all loading runs synchronously before the returned task
        /// completes.
        /// </summary>
        public async Task<DataTable> LoadPredictedProducts(LoaderTypes loadFor)
        {
            DataTable returnTable = dtPredictedProducts.Copy();
            foreach (DataRow productsRow in returnTable.Rows)
            {
                // Each product's repository is opened with a new session and disposed once that
                // product's periods are read.
                using (ProductsPeriodValuesRepository productsPeriodValuesRepository = new ProductsPeriodValuesRepository(productsRow["Product_Key"].ToString(), Factory.CreateNewSession()))
                {
                    var periodValuesForProduct = productsPeriodValuesRepository.LoadValuesForPeriods(periodValues.Select(p => p.Period).ToArray());
                    foreach (PeriodValues period in periodValues)
                    {
                        // Periods are matched on Period_ID, and a period with no stored value for
                        // this product is set to 0.
                        var periodValueObj = periodValuesForProduct.FirstOrDefault(p => p.Period.Period_ID == period.Period);
                        if (periodValueObj == null)
                            productsRow[period.Period.ToString()] = 0;
                        else
                        {
                            switch (loadFor)
                            {
                                case LoaderTypes.SalesValue:
                                    productsRow[period.Period.ToString()] = periodValueObj.TotalSales;
                                    break;
                                case LoaderTypes.CostValue:
                                    productsRow[period.Period.ToString()] = periodValueObj.TotalCost;
                                    break;
                                case LoaderTypes.LabourHours:
                                    productsRow[period.Period.ToString()] = periodValueObj.TotalHours;
                                    break;
                                // Any other loadFor value leaves the copied cell unchanged.
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            return returnTable;
        }
        
    }
}
