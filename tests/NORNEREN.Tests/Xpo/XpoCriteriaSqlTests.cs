// Tests of the XPO stand-in's criteria language and its translation into parameterised T-SQL (no server needed).
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using Xunit;

namespace NORNEREN.Tests
{
    public class XpoCriteriaSqlTests
    {
        /// <summary>
        /// Builds a SqlSelect from the class metadata of T. It then renders the criteria text as
        /// SQL, with '?' marks filled from parameters in order, no sorting (null) and no row limit
        /// (0, so no TOP appears). The select is returned so the parameters it collected can be
        /// checked.
        /// </summary>
        private static SqlSelect Select<T>(string criteria, out string sql, params object[] parameters)
        {
            SqlSelect select = new SqlSelect(XPClassInfo.Get(typeof(T)));
            sql = select.Build(CriteriaOperator.Parse(criteria, parameters), null, 0);
            return select;
        }

        private static object[] Values(SqlSelect select)
        {
            return select.Parameters.Select(p => p.Value).ToArray();
        }

        [Fact]
        public void SplicedValuesBecomeParametersOfTheMembersType()
        {
            string sql;
            // Each literal takes the CLR type of the member it is compared with: the text '2.5'
            // becomes the double 2.5 for Value, and 0 becomes false for the bool Cancelled.
            SqlSelect select = Select<XpoOrder>("Order_ID = 42 AND Value > '2.5' AND Cancelled = 0", out sql);
            Assert.Equal("SELECT N0.[Order_ID], N0.[Customer], N0.[Order_Date], N0.[Despatched], N0.[Value], N0.[Cancelled], N0.[Priority], N0.[Notes] FROM [xpoOrders] N0"
                + " WHERE (N0.[Order_ID] = @p0 AND N0.[Value] > @p1 AND N0.[Cancelled] = @p2)", sql);
            Assert.Equal(new object[] { 42, 2.5, false }, Values(select));
        }

        [Fact]
        public void QuotedStringsUnescapeDoubledQuotesAndRenamedColumnsAreUsed()
        {
            string sql;
            // Town is written as its renamed column Town_Name. Doubled quotes inside the literal
            // collapse to single ones, and a lowercase 'or' is accepted.
            SqlSelect select = Select<XpoCustomer>("Town = 'O''Neill''s' or Name <> 'x'", out sql);
            Assert.EndsWith("FROM [xpoCustomers] N0 WHERE (N0.[Town_Name] = @p0 OR N0.[Name] <> @p1)", sql);
            Assert.Equal(new object[] { "O'Neill's", "x" }, Values(select));
            // Scratch is non-persistent, so it must appear neither in the column list nor anywhere
            // else in the SQL.
            Assert.DoesNotContain("Scratch", sql);
        }

        [Fact]
        public void QuestionMarksTakeTheParametersInOrder()
        {
            string sql;
            DateTime day = new DateTime(2021, 3, 4);
            // The four arguments fill the '?' marks from left to right, and '!=' is written out as
            // '<>'.
            SqlSelect select = Select<XpoOrder>("Order_ID <> ? And Order_Date >= ? AND Value <= ? AND Cancelled != ?", out sql, 7, day, 9.5, true);
            Assert.EndsWith("WHERE (N0.[Order_ID] <> @p0 AND N0.[Order_Date] >= @p1 AND N0.[Value] <= @p2 AND N0.[Cancelled] <> @p3)", sql);
            Assert.Equal(new object[] { 7, day, 9.5, true }, Values(select));
            // Two placeholders with only one argument is a parse error; the missing argument does
            // not become a null value.
            Assert.Throws<FormatException>(() => CriteriaOperator.Parse("Order_ID = ? AND Value = ?", 1));
        }

        [Fact]
        public void AndBindsTighterThanOrAndParenthesesGroup()
        {
            string sql;
            // AND groups before OR, so the text reads as (A AND (B OR C)) OR D, and the explicit
            // parentheses survive as a nested group.
            Select<XpoOrder>("Cancelled = 1 AND (Value = 1 OR Value = 2) OR Priority < 3", out sql);
            Assert.EndsWith("WHERE ((N0.[Cancelled] = @p0 AND (N0.[Value] = @p1 OR N0.[Value] = @p2)) OR N0.[Priority] < @p3)", sql);
        }

        [Fact]
        public void NullTestsInEveryWrittenForm()
        {
            string sql;
            // IS NULL and the one-argument isNULL() become plain IS NULL tests, and IS NOT NULL
            // and NOT wrap their operand as NOT (...). The two-argument ISNULL stays a function
            // call, and its replacement 0 takes Cancelled's bool type.
            SqlSelect select = Select<XpoOrder>("Despatched IS NULL AND Notes is not null AND isNULL(Priority) AND ISNULL(Cancelled,0) <> 1 AND NOT Value = 3", out sql);
            Assert.EndsWith("WHERE (N0.[Despatched] IS NULL AND NOT (N0.[Notes] IS NULL) AND N0.[Priority] IS NULL"
                + " AND ISNULL(N0.[Cancelled], @p0) <> @p1 AND NOT (N0.[Value] = @p2))", sql);
            // The 1 compared with the ISNULL result is also typed from Cancelled, which gives
            // true. The null tests add no parameters, so only three values are collected, with 3
            // becoming the double 3.0.
            Assert.Equal(new object[] { false, true, 3.0 }, Values(select));
        }

        [Fact]
        public void NavigationToTheKeyUsesTheReferenceColumnAndOtherMembersJoin()
        {
            string sql;
            // Customer.Customer_ID names the key of the referenced object, which the order already
            // holds in its Customer column, so it needs no join. Name and Town need the customer
            // row, which one LEFT JOIN aliased N1 brings in for both conditions. That join keeps
            // orders that have no customer.
            SqlSelect select = Select<XpoOrder>("Customer.Customer_ID = 5 AND Customer.Name LIKE ? AND Customer.Town = 'Leeds'", out sql, "Ac%");
            Assert.Equal("SELECT N0.[Order_ID], N0.[Customer], N0.[Order_Date], N0.[Despatched], N0.[Value], N0.[Cancelled], N0.[Priority], N0.[Notes] FROM [xpoOrders] N0"
                + " LEFT JOIN [xpoCustomers] N1 ON N1.[Customer_ID] = N0.[Customer]"
                + " WHERE (N0.[Customer] = @p0 AND N1.[Name] LIKE @p1 AND N1.[Town_Name] = @p2)", sql);
            Assert.Equal(new object[] { 5, "Ac%", "Leeds" }, Values(select));
        }

        [Fact]
        public void DatesWrittenAsTextAreReadInTheApplicationsCulture()
        {
            // The culture is changed for this thread and restored in finally, so later tests on
            // the same thread read dates as before.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                string sql;
                // Under the British culture the slash form is read day first, the eight-digit form
                // as year, month and day, and the #...# form as a date literal. A bracketed member
                // name and a missing space before AND are both accepted.
                SqlSelect select = Select<XpoOrder>("Order_Date >= '02/03/2021'AND Order_Date < '20210310' AND [Despatched] > #2021-03-05#", out sql);
                Assert.EndsWith("WHERE (N0.[Order_Date] >= @p0 AND N0.[Order_Date] < @p1 AND N0.[Despatched] > @p2)", sql);
                Assert.Equal(new object[] { new DateTime(2021, 3, 2), new DateTime(2021, 3, 10), new DateTime(2021, 3, 5) }, Values(select));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void MemberNamesAreCaseInsensitiveAndUnknownOnesFail()
        {
            string sql;
            // Member names and navigation paths match regardless of case and are written with
            // their declared spelling.
            Select<XpoOrder>("order_date IS NULL and CUSTOMER.name = 'a'", out sql);
            Assert.Contains("N0.[Order_Date] IS NULL", sql);
            Assert.Contains("N1.[Name] = @p0", sql);
            // An unknown member passes the parser and fails only when the SQL is built, with
            // InvalidOperationException. An unbalanced parenthesis fails already in Parse, with
            // FormatException.
            Assert.Throws<InvalidOperationException>(() => Select<XpoOrder>("Colour = 'red'", out sql));
            Assert.Throws<FormatException>(() => CriteriaOperator.Parse("(Value = 1"));
        }

        [Fact]
        public void OperatorObjectsTranslateLikeText()
        {
            SqlSelect select = new SqlSelect(XPClassInfo.Get(typeof(XpoOrder)));
            // Criteria built from operator objects go through the same translation as parsed text.
            // A BinaryOperator with a null value becomes IS NULL and adds no parameter.
            CriteriaOperator criteria = new GroupOperator(GroupOperatorType.And,
                new BinaryOperator("Customer.Name", "%son", BinaryOperatorType.Like),
                new BinaryOperator("Despatched", null),
                new BinaryOperator("Priority", 2));
            // Sorting on Customer.Name reuses the N1 join that the filter made, and a top count of
            // 1 yields SELECT TOP 1.
            string sql = select.Build(criteria, new[] { new SortProperty("Customer.Name", SortingDirection.Descending), new SortProperty("Order_ID", SortingDirection.Ascending) }, 1);
            Assert.StartsWith("SELECT TOP 1 N0.[Order_ID]", sql);
            Assert.EndsWith("WHERE (N1.[Name] LIKE @p0 AND N0.[Despatched] IS NULL AND N0.[Priority] = @p1) ORDER BY N1.[Name] DESC, N0.[Order_ID] ASC", sql);
            Assert.Equal(new object[] { "%son", 2 }, Values(select));
        }

        [Fact]
        public void NumbersTooBigForTheMemberStayAsGiven()
        {
            string sql;
            // The first literal is too large for the int key, so it stays as the decimal the
            // parser read. The text 'true' compared with the int key becomes 1.
            SqlSelect select = Select<XpoOrder>("Order_ID = 23478623476238476234 OR Order_ID = 'true'", out sql);
            Assert.Equal(decimal.Parse("23478623476238476234", CultureInfo.InvariantCulture), Values(select)[0]);
            Assert.Equal(1, Values(select)[1]);
        }

        [Fact]
        public void CriteriaTextRoundTripsThroughToString()
        {
            // The '?' value and the doubled-quote literal must come back through ToString in a
            // form that parses to the same tree. The second text, the SQL and the parameters must
            // all match the first.
            CriteriaOperator first = CriteriaOperator.Parse("Name = ? AND (Town = 'It''s' OR Customer_ID >= 3) AND Town IS NULL", "Bob");
            CriteriaOperator second = CriteriaOperator.Parse(first.ToString());
            Assert.Equal(first.ToString(), second.ToString());
            SqlSelect a = new SqlSelect(XPClassInfo.Get(typeof(XpoCustomer)));
            SqlSelect b = new SqlSelect(XPClassInfo.Get(typeof(XpoCustomer)));
            Assert.Equal(a.Build(first, null, 0), b.Build(second, null, 0));
            Assert.Equal(Values(a), Values(b));
        }

        [Fact]
        public void CompositeKeysSplitOnCommaInDeclarationOrder()
        {
            XPClassInfo ci = XPClassInfo.Get(typeof(XpoCustomerContact));
            // Key text is split on commas and each part is converted to its key member's type in
            // declaration order, so 12 becomes Customer_ID and 34 becomes Contact_ID, with the
            // space tolerated. A single part for a two-part key throws ArgumentException.
            Assert.Equal(new object[] { 12, 34 }, ci.KeyParts("12, 34"));
            Assert.Throws<ArgumentException>(() => ci.KeyParts("12"));
            Assert.Equal(new object[] { 5 }, XPClassInfo.Get(typeof(XpoOrder)).KeyParts("5"));
        }

        [Fact]
        public void IdentityKeysReportAutoGenerateForRowCopies()
        {
            XPClassInfo ci = new XpoOrder(new Session()).ClassInfo;
            // GetMember matches regardless of case. Order_ID's Key(AutoGenerate = true) is
            // reported, while XpoCode's plain Key on a string is not.
            Assert.True(ci.GetMember("order_id").IsAutoGenerate);
            Assert.False(XPClassInfo.Get(typeof(XpoCode)).GetMember("Code").IsAutoGenerate);
            XpoOrder source = new XpoOrder(new Session()) { Order_ID = 9, Value = 4.5, Notes = "n" };
            XpoOrder copy = new XpoOrder(new Session());
            foreach (XPMemberInfo m in source.ClassInfo.OwnMembers.Where(m => !m.IsAutoGenerate))
            {
                copy.SetMemberValue(m.Name, source.GetMemberValue(m.Name));
            }
            Assert.Equal(0, copy.Order_ID);
            Assert.Equal(4.5, copy.Value);
            Assert.Equal("n", copy.Notes);
        }
    }
}
