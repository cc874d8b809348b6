// Chart pages (GoogleChartsGenerationCode), user guide (UserGuide), screen catalogue (ScreenCatalogue).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;
using Charts = NORNEREN.Common_Code.GoogleChartsGenerationCode;

namespace NORNEREN.Tests
{
    /// <summary>
    /// This class needs the database because a chart page reads company settings such as the logo
    /// location; NewCompany is called before each chart built from settings.
    /// </summary>
    [Collection("Database")]
    public class ChartCodeTests
    {
        /// <summary>
        /// Every expected fragment is joined with this newline, so the checks follow the line
        /// breaks the generators write.
        /// </summary>
        private static readonly string N = Environment.NewLine;
        private readonly SqlServerFixture server;

        public ChartCodeTests(SqlServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Table builds a chart source. The first column holds the labels in the given type, and
        /// each series column is text carrying a "color" extended property. Colours are taken in
        /// order from two RGB strings, so at most two series can be passed.
        /// </summary>
        private static DataTable Table(string first, Type firstType, params string[] series)
        {
            var table = new DataTable();
            table.Columns.Add(first, firstType);
            // The second colour has spaces around its parts; the charts must still turn it into
            // #0080FF.
            string[] colours = { "255,0,16", " 0, 128 ,255" };
            for (int i = 0; i < series.Length; i++)
            {
                table.Columns.Add(series[i], typeof(string)).ExtendedProperties["color"] = colours[i];
            }
            return table;
        }

        [Fact]
        public void LineChartPlotsEveryColumnAfterTheFirstUnderTheCompanyHeading()
        {
            NewCompany(server);
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Company Image Location', 'logo.png')");
            DataTable table = Table("Week", typeof(int), "Saw", "Mill");
            // Series cells are text: "1,234" must be read with its thousands separator as 1234,
            // while "NaN" and "" must plot as 0.
            table.Rows.Add(1, "1,234", "NaN");
            table.Rows.Add(2, "", "7.5");

            // The final true asks for two y axes: here Saw is drawn on axis A and Mill on axis B,
            // which sits on the right; with false no yAxisID is written.
            string html = Charts.createLineGraphHTML("Hours", "By week", "y", "x", "number", "number", table, true);

            Assert.Contains("<img src='logo.png' height='80' />" + N + "</div>", html);
            Assert.Contains("<h1 style='margin: 0px;'>Hours</h1>" + N + "<h2 style='margin: 0px;'>By week</h2>", html);
            Assert.Contains("labels: [1,2]," + N + "datasets: [" + N + "{" + N + "data: [1234,0]," + N + "label: 'Saw'," + N + " lineTension: 0," + N
                + "yAxisID: 'A'," + N + "borderColor: '#FF0010'," + N + "fill: false," + N + "}," + N + "{" + N + "data: [0,7.5]," + N + "label: 'Mill'," + N
                + " lineTension: 0," + N + "yAxisID: 'B'," + N + "borderColor: '#0080FF'," + N + "fill: false," + N + "}" + N + " ]" + N + "},", html);
            Assert.Contains("{id: 'B', type: 'linear', position: 'right'", html);
            Assert.DoesNotContain("yAxisID", Charts.createLineGraphHTML("Hours", "", "y", "x", "number", "number", table, false));
        }

        [Fact]
        public void BarChartLabelsCarryTheRowTotalAndStackWhenAsked()
        {
            NewCompany(server);
            DataTable table = Table("Centre", typeof(string), "Booked", "Idle");
            // The label must drop the apostrophes and gain the row's total, 1000 + 234 = 1234,
            // formatted with N0 in the current culture; the blank Booked cell counts as 0, so Mill
            // shows 2 Hrs.
            table.Rows.Add("O'Neil's saw", "1000", "234");
            table.Rows.Add("Mill", "", "2");

            // true adds stacked scales for both axes; false leaves the scales option out.
            string html = Charts.createBarGraphHTML("Load", "", "y", "x", "string", "number", table, true);

            Assert.Contains("labels: ['ONeils saw (" + 1234.ToString("N0") + " Hrs)','Mill (2 Hrs)'],", html);
            Assert.Contains("data: [1000,0]," + N + "label: 'Booked'," + N + "backgroundColor: '#FF0010'" + N + "}," + N + "{" + N + "data: [234,2],", html);
            Assert.Contains("backgroundColor: '#0080FF'" + N + "}" + N + " ]", html);
            Assert.Contains("maintainAspectRatio: false" + N + ",scales: {xAxes: [{ stacked: true }], yAxes: [{ stacked: true }]}" + N + "}", html);
            Assert.DoesNotContain("stacked", Charts.createBarGraphHTML("Load", "", "y", "x", "string", "number", table, false));
        }

        [Fact]
        public void GoogleChartSetsEveryCellByRowAndColumn()
        {
            var table = new DataTable();
            table.Columns.Add("Week", typeof(int));
            table.Columns.Add("Hours", typeof(double));
            table.Rows.Add(1, 7.5);
            // The null Hours cell must be written as setCell(1, 1, 0).
            table.Rows.Add(2, DBNull.Value);

            string html = Charts.createGraphHTML_GoogleCharts("T", "Y", "X", "number", "number", table);

            Assert.Contains("data.addColumn('number', 'Week');" + N + "data.addColumn('number', 'Hours');" + N + "data.addRows(2);" + N
                + "data.setCell(0, 0, 1);" + N + "data.setCell(0, 1, 7.5);" + N + "data.setCell(1, 0, 2);" + N + "data.setCell(1, 1, 0);" + N + "var options = {" + N + "title: 'T',", html);
            Assert.Contains("vAxis: { title:'Y' }, " + N + "hAxis: { title:'X' } ", html);
        }

        /// <summary>
        /// Months are written counting from zero, so January is 0 and December 11, and the time of
        /// day (15:30 in the test) becomes 0,0,0.
        /// </summary>
        [Theory]
        [InlineData(2024, 1, 31, "new Date(2024,0,31,0,0,0)")]
        [InlineData(2023, 12, 1, "new Date(2023,11,1,0,0,0)")]
        public void DatesAreWrittenWithScriptMonthsFromZero(int year, int month, int day, string script)
        {
            Assert.Equal(script, Charts.getDateAsGoogleString(new DateTime(year, month, day, 15, 30, 0)));
        }

        /// <summary>
        /// Each RGB part is trimmed and written as two hex digits; "1,2", with only two parts,
        /// gives black.
        /// </summary>
        [Theory]
        [InlineData("255,0,16", "#FF0010")]
        [InlineData(" 0, 128 ,255", "#0080FF")]
        [InlineData("1,2", "#000000")]
        public void ColoursAreWrittenAsHex(string rgb, string hex)
        {
            Assert.Equal(hex, Charts.getRGBColorAsHexColor(rgb));
        }
    }

    public class GuideAndCatalogueTests
    {
        // Windows named as the program names its screens.
        private class frmSearchPersonnel : Form { }
        /// <summary>
        /// UserGuide is matched on these type names: the search screen is expected to share the
        /// directory's page, and frmNoGuidePage to have none.
        /// </summary>
        private class frmDirectoryPersonnel : Form { }
        private class Shell : Form { }
        private class frmNoGuidePage : Form { }

        [Fact]
        public void GuideOpensOnThePageOfTheWindowInFront()
        {
            using (Form search = new frmSearchPersonnel(), directory = new frmDirectoryPersonnel(), shell = new Shell(), other = new frmNoGuidePage())
            {
                Assert.Equal("DirectoryPersonnel", UserGuide.ForWindow(search).Key);
                Assert.Equal("DirectoryPersonnel", UserGuide.ForWindow(directory).Key);
                Assert.Equal("Shell", UserGuide.ForWindow(shell).Key);
                Assert.Null(UserGuide.ForWindow(other));
                Assert.Null(UserGuide.ForWindow(null));
            }
            // ByKey ignores case in the key.
            UserGuide.Page page = UserGuide.ByKey("directorypersonnel");
            Assert.Equal("Directory", page.Module);
            Assert.Equal("Personnel", page.Title);
            Assert.Equal("keeping the record of each member of staff: name, logon, groups, driving licence, photograph and pay details.", page.Summary);
            // The guide holds exactly these two pages, in this order.
            Assert.Equal(new[] { "DirectoryPersonnel", "Shell" }, UserGuide.All().Select(p => p.Key));
        }

        /// <summary>
        /// Every typed word must appear, ignoring case, and blank text returns every page. "window
        /// personnel" finds only Shell because the directory page lacks "window", and "general"
        /// puts Shell first because a title match ranks ahead of other matches.
        /// </summary>
        [Theory]
        [InlineData("", "DirectoryPersonnel,Shell")]
        [InlineData("  ", "DirectoryPersonnel,Shell")]
        [InlineData("MAIN window", "Shell")]
        [InlineData("permissions page", "Shell")]
        [InlineData("personnel", "DirectoryPersonnel,Shell")]
        [InlineData("window personnel", "Shell")]
        [InlineData("general", "Shell,DirectoryPersonnel")]
        [InlineData("payroll bureau", "")]
        public void SearchNeedsEveryWordAndRanksTitlesFirst(string typed, string keys)
        {
            Assert.Equal(keys, string.Join(",", UserGuide.Search(typed).Select(p => p.Key)));
        }

        /// <summary>
        /// Strip reduces wiki and Markdown links to their text, removes bold and code marks, trims
        /// the end and turns null into an empty string.
        /// </summary>
        [Theory]
        [InlineData("See [[Shell]] and [the guide](http://x/y) for **bold** `code` ", "See Shell and the guide for bold code")]
        [InlineData(null, "")]
        public void MarkdownIsStrippedForATooltip(string line, string plain)
        {
            Assert.Equal(plain, UserGuide.Strip(line));
        }

        // ------------------------------------------------------------------ screen catalogue

        private static ToolStripMenuItem Item(string text, params ToolStripItem[] children)
        {
            var item = new ToolStripMenuItem(text);
            item.DropDownItems.AddRange(children);
            return item;
        }

        [Fact]
        public void CatalogueHoldsEveryMenuTrailAndWhereEachWindowWasOpenedFrom()
        {
            // salesOrders has an accelerator & and an ellipsis, and duplicate differs from it only
            // in case and those marks; the catalogue keeps the first spelling, "Sales Orders", and
            // merges the second into the same node.
            ToolStripMenuItem salesOrders = Item("Sales &Orders..."), duplicate = Item("sales orders"), orders;
            var sales = new MenuStrip();
            // The separator and the blank "  " item are expected to leave no node, and
            // "Customers..." loses its ellipsis.
            sales.Items.AddRange(new ToolStripItem[] { orders = Item("Orders", salesOrders, new ToolStripSeparator(), duplicate, Item("Quotes")), Item("Customers..."), Item("  ") });
            var nothing = new MenuStrip();
            nothing.Items.Add(new ToolStripSeparator());
            var help = new ScreenCatalogue.Node { Name = "Help" };
            help.Children.Add(new ScreenCatalogue.Node { Name = "User Guide" });

            using (var shell = new Form { IsMdiContainer = true })
            using (var child = new Form { MdiParent = shell })
            {
                // " Sales " is trimmed to Sales. The separator-only strip, the unlabelled strip
                // and the null strip add no root of their own. The extra "SALES" root folds into
                // Sales without regard to case, and the null root is ignored. The shell ties later
                // menu clicks to its active child.
                ScreenCatalogue.Capture(new[]
                {
                    new KeyValuePair<string, ToolStrip>(" Sales ", sales), new KeyValuePair<string, ToolStrip>("Empty", nothing),
                    new KeyValuePair<string, ToolStrip>("", sales), new KeyValuePair<string, ToolStrip>("None", null)
                }, new[] { help, new ScreenCatalogue.Node { Name = "SALES" }, null }, shell);

                Assert.True(ScreenCatalogue.IsPopulated);
                // The deepest trail is Sales > Orders > Sales Orders, three levels.
                Assert.Equal(3, ScreenCatalogue.Depth);
                Assert.Equal(new[] { "Sales", "Help" }, ScreenCatalogue.ChildrenAt(null));
                Assert.Equal(new[] { "Orders", "Customers" }, ScreenCatalogue.ChildrenAt(new[] { "sales" }));
                Assert.Equal(new[] { "Sales Orders", "Quotes" }, ScreenCatalogue.ChildrenAt(new[] { "Sales", "ORDERS" }));
                Assert.Empty(ScreenCatalogue.ChildrenAt(new[] { "Sales", "Invoices" }));
                // PathOf matches a window name ignoring case, ellipsis and accelerator; "&" alone
                // reduces to nothing and matches no node.
                Assert.Equal(new[] { "Sales", "Orders", "Quotes" }, ScreenCatalogue.PathOf("Quotes..."));
                Assert.Equal(new[] { "Help", "User Guide" }, ScreenCatalogue.PathOf("user guide"));
                Assert.Empty(ScreenCatalogue.PathOf("&"));
                // ChildrenAt still returns two children after Roots[0]'s children are cleared, so
                // Roots must not change the catalogue's own tree.
                ScreenCatalogue.Roots[0].Children.Clear();
                Assert.Equal(2, ScreenCatalogue.ChildrenAt(new[] { "Sales" }).Count);

                // Showing both forms and pumping messages makes child the active MDI child, and
                // menu clicks are recorded against it.
                shell.Show();
                child.Show();
                Application.DoEvents();
                Assert.Same(child, shell.ActiveMdiChild);
                // Orders has sub-items, so clicking it records no trail; clicking a leaf records
                // the trail with that item's own text, which is why the duplicate shows in lower
                // case.
                orders.PerformClick();
                Assert.Empty(ScreenCatalogue.PathOfWindow(child));
                salesOrders.PerformClick();
                Assert.Equal(new[] { "Sales", "Orders", "Sales Orders" }, ScreenCatalogue.PathOfWindow(child));
                duplicate.PerformClick();
                Assert.Equal(new[] { "Sales", "Orders", "sales orders" }, ScreenCatalogue.PathOfWindow(child));
                // Remembering an empty trail keeps the trail already stored.
                ScreenCatalogue.Remember(child, new string[0]);
                Assert.Equal(3, ScreenCatalogue.PathOfWindow(child).Count);
                // The shell itself was never opened from a menu, so it has no trail.
                Assert.Empty(ScreenCatalogue.PathOfWindow(shell));
            }
        }
    }
}
