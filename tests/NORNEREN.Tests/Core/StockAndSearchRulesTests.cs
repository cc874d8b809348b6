using System.Collections.Generic;
using System.Data.SqlClient;
using EasySQLSearchControl;
using NORNEREN.Components;
using NORNEREN.frmStock;
using Xunit;

namespace NORNEREN.Tests
{
    public class StockAndSearchRulesTests
    {
        [Fact]
        public void SearchStringCombinesBaseAndTypedValue()
        {
            Assert.Equal("(Company_ID = 5) AND Town LIKE '%O''Neil%'", EasySQLSearchStringBuilder.Build("Company_ID = 5", "Town", "O'Neil", true));
            Assert.Equal("1 = 1", EasySQLSearchStringBuilder.Build("", "Town", "", true));
            Assert.Equal("", EasySQLSearchStringBuilder.Build(null, "Town", " ", false));
            Assert.Equal(" WHERE PO_No LIKE 'AB%' ", EasySQLSearchStringBuilder.Build("", "PO_No", "AB*", false));
        }

        [Theory]
        [InlineData(6, 2.5, 5, 3)]
        [InlineData(2.4, 0.8, 3, 1)]
        [InlineData(3, 4, 10, 0)]
        [InlineData(0, 1, 10, 0)]
        public void StockLengthsForCutComponents(double uomLength, double componentLength, double qty, double lengths)
        {
            Assert.Equal(lengths, CommonStockCode.GetUOML_RO_Qty_By_Length(uomLength, componentLength, qty));
        }

        [Fact]
        public void NextProductCodeFollowsHighestNumberForPrefix()
        {
            Assert.Equal("BR00013", frmProductCodeGenerator.NextCode("BR", new[] { "BR00009", "BR00012", "BRX1", "AB99999" }));
            Assert.Equal("P00001", frmProductCodeGenerator.NextCode("P", new string[0]));
        }

        [Fact]
        public void GridSearchMakesParameterisedConditions()
        {
            var search = new ReusableGridSearch(null, null, new System.Data.DataTable())
            {
                Columns = new Dictionary<string, SearchableColumn>(System.StringComparer.OrdinalIgnoreCase)
                {
                    { "Company_Name", SearchableColumn.FreeText("Company_Name") },
                    { "Line_No", SearchableColumn.Numeric(SearchableColumn.AsText("Line_No")) },
                    { "Status", SearchableColumn.Scoped("Status") },
                },
                Aliases = new Dictionary<string, string[]> { { "Company_Name", new[] { "customer" } } },
                BaseFilter = args => "Cancelled = 0",
            };
            var args = new List<SqlParameter>();
            string where = search.BuildWhere("acme status:\"ready for\" customer:x'y", args);
            Assert.Equal("(Cancelled = 0) AND (Company_Name LIKE @search0) AND Status LIKE @search1 AND Company_Name LIKE @search2", where);
            Assert.Equal("%acme%", args[0].Value);
            Assert.Equal("ready for%", args[1].Value);
            Assert.Equal("%x'y%", args[2].Value);
            args.Clear();
            Assert.Equal("(Cancelled = 0) AND (Company_Name LIKE @search0 OR CONVERT(nvarchar(100), Line_No) = @search1)", search.BuildWhere("12", args));
        }
    }
}
