// Speed dial (SpeedDial on tblSpeedDialFavourites) and the communication method rules (CommunicationMethods).
using System;
using System.Collections.Generic;
using System.Linq;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;
using Method = NORNEREN.Common_Code.CommunicationMethods.Method;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Shares the "Database" collection and its SqlServerFixture with the other database tests.
    /// </summary>
    [Collection("Database")]
    public class SpeedDialTests
    {
        private readonly SqlServerFixture server;

        public SpeedDialTests(SqlServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Adds a company with one communication method and returns the method's id, read back
        /// through SCOPE_IDENTITY.
        /// </summary>
        private static int Number(string company, string type, string value, string department = null)
        {
            int companyId = Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name) VALUES (@p0); SELECT CAST(SCOPE_IDENTITY() AS int)", company));
            return Convert.ToInt32(Sql("INSERT INTO tblCompanyCommunicationMethods (Company_ID, Comm_Type, Comm_Value, Contact_Department) VALUES (@p0, @p1, @p2, @p3); "
                + "SELECT CAST(SCOPE_IDENTITY() AS int)", companyId, type, value, department));
        }

        /// <summary>
        /// Each entry as "description=sort order", in the order SpeedDial.For returns them.
        /// </summary>
        private static string Listed(int person)
        {
            return string.Join(",", SpeedDial.For(person).Select(e => e.Describes() + "=" + e.SortOrder));
        }

        [Fact]
        public void StarredNumbersAreListedInTheOrderTheUserKeeps()
        {
            NewCompany(server, 3);
            // The current user's id, which the list calls below use.
            int me = SpeedDial.CurrentUserId();
            int acme = Number("Acme", "Telephone", "0123 456789", " Sales ");
            int brill = Number("Brill", "Mobile", "07700 900000");
            int crane = Number("Crane", "Telephone", "0999", "  ");

            Assert.True(SpeedDial.Toggle(me, brill));
            Assert.True(SpeedDial.Toggle(me, acme));
            Assert.True(SpeedDial.Toggle(me, crane));
            // Another person's star does not reach this user's list.
            Assert.True(SpeedDial.Toggle(4, acme));
            // Positions follow the starring order. The department is trimmed into "Acme - Sales";
            // a blank one is left out, as Crane shows.
            Assert.Equal("Brill=1,Acme - Sales=2,Crane=3", Listed(me));
            Assert.True(SpeedDial.StarredMethodIds(me).SetEquals(new[] { acme, brill, crane }));

            // Moving up swaps Crane with the entry above it.
            SpeedDial.Move(me, crane, true);
            Assert.Equal("Brill=1,Crane=2,Acme - Sales=3", Listed(me));
            // The first entry cannot go up nor the last go down, so nothing changes.
            SpeedDial.Move(me, brill, true);
            SpeedDial.Move(me, acme, false);
            Assert.Equal("Brill=1,Crane=2,Acme - Sales=3", Listed(me));

            // Unstarring takes it off this list only; the next star goes to the end.
            Assert.False(SpeedDial.Toggle(me, brill));
            Assert.False(SpeedDial.IsStarred(me, brill));
            Assert.True(SpeedDial.Toggle(me, brill));
            // Brill takes 4, one past the highest, and the gap left at 1 is not closed.
            Assert.Equal("Crane=2,Acme - Sales=3,Brill=4", Listed(me));

            // A number that has gone leaves every list.
            SpeedDial.UnstarForEverybody(acme);
            // Person 4's star on acme is gone too.
            Assert.False(SpeedDial.IsStarred(4, acme));
            Assert.Equal("Crane=2,Brill=4", Listed(me));
        }

        [Fact]
        public void TiedPositionsAreRenumberedByAMoveAndLostNumbersAreNotShown()
        {
            NewCompany(server);
            int a = Number("Alpha", "Telephone", "111");
            int b = Number("Beta", "Telephone", "222");
            int c = Number("Gamma", "Telephone", "333");
            // Every row gets Sort_Order 1 for person 8, inserted in reverse order.
            foreach (int method in new[] { c, b, a })
            {
                Sql("INSERT INTO tblSpeedDialFavourites (Personnel_ID, Method_ID, Sort_Order) VALUES (8, @p0, 1)", method);
            }
            // A favourite whose method does not exist, which the list leaves out.
            Sql("INSERT INTO tblSpeedDialFavourites (Personnel_ID, Method_ID, Sort_Order) VALUES (8, 999, 0)");
            // Tied rows still come out Alpha, Beta, Gamma.
            Assert.Equal("Alpha=1,Beta=1,Gamma=1", Listed(8));
            SpeedDial.Move(8, c, true);
            // The move renumbers the list 1 to 3 and puts Gamma above Beta.
            Assert.Equal("Alpha=1,Gamma=2,Beta=3", Listed(8));
        }

        [Theory]
        [InlineData("7", 7)]
        [InlineData("", 0)]
        [InlineData("abc", 0)]
        public void NobodyLoggedInHasNoListAndCannotStar(string userId, int expected)
        {
            // An empty or non-numeric User_ID gives 0.
            frmShell.User_ID = userId;
            Assert.Equal(expected, SpeedDial.CurrentUserId());
            // User 0 cannot star, user -1 has no list, and method 0 is never starred.
            Assert.False(SpeedDial.Toggle(0, 5));
            Assert.Empty(SpeedDial.For(-1));
            Assert.False(SpeedDial.IsStarred(7, 0));
        }

        /// <summary>
        /// Type names match in any case; only telephones and mobiles can be starred, and Fax or
        /// null has no action.
        /// </summary>
        [Theory]
        [InlineData("telephone", true, "Call")]
        [InlineData("MOBILE", true, "Call")]
        [InlineData("Email", false, "Email")]
        [InlineData("website", false, "Open")]
        [InlineData("Fax", false, "")]
        [InlineData(null, false, "")]
        public void OnlyPhonesAreStarredAndEachTypeHasItsAction(string type, bool canStar, string action)
        {
            Assert.Equal(canStar, SpeedDial.CanBeFavourited(type));
            Assert.Equal(action, CommunicationMethods.ActionFor(type));
        }

        // ------------------------------------------------------------------ communication methods

        [Theory]
        [InlineData("Telephone", "01234 567890", "")]
        [InlineData(" email ", " a.b@c.co.uk ", "")]
        [InlineData("Pager", "123", "Pick a type: Telephone, Mobile, Email, Website or Fax.")]
        [InlineData("Mobile", "   ", "Fill in the number, address or website.")]
        [InlineData("Email", "01234 567890", "\"01234 567890\" does not look like an email address.")]
        [InlineData("Website", "sales@acme.com", "\"sales@acme.com\" does not look like a website address.")]
        [InlineData("Website", "www.acme.com", "")]
        [InlineData("Fax", "12", "\"12\" does not have enough digits to be a telephone number.")]
        public void MethodIsCheckedByItsType(string type, string value, string problem)
        {
            // An empty string means valid. Type and value are trimmed before checking (" email ");
            // the email and website checks reject each other's values, and "12" has too few digits
            // for a fax.
            Assert.Equal(problem, CommunicationMethods.WhyNotValid(new Method { Type = type, Value = value }));
        }

        /// <summary>
        /// An email needs one @ with text on both sides, a dotted domain not starting or ending in
        /// a dot, and no space; "acme.com" is a website but not an email.
        /// </summary>
        [Theory]
        [InlineData("a@b.com", true, false)]
        [InlineData("@b.com", false, false)]
        [InlineData("a@", false, false)]
        [InlineData("a@b@c.com", false, false)]
        [InlineData("a@b.", false, false)]
        [InlineData("a@.com", false, false)]
        [InlineData("a b@c.com", false, false)]
        [InlineData("acme.com", false, true)]
        [InlineData(".acme", false, false)]
        [InlineData("acme.", false, false)]
        [InlineData("acme com", false, false)]
        public void AddressesAreToldApart(string value, bool email, bool website)
        {
            Assert.Equal(email, CommunicationMethods.LooksLikeAnEmailAddress(value));
            Assert.Equal(website, CommunicationMethods.LooksLikeAWebsite(value));
        }

        [Fact]
        public void CompanyColumnsTakeTheFirstTwoOfEachTypeInListOrder()
        {
            var methods = new List<Method>
            {
                new Method { Id = 5, Type = "Telephone", Value = " 333 ", SortOrder = 2 },
                new Method { Id = 4, Type = "telephone", Value = "222", SortOrder = 2 },
                new Method { Id = 1, Type = "Telephone", Value = "  ", SortOrder = 0 },
                new Method { Id = 2, Type = "Telephone", Value = "111", SortOrder = 1 },
                new Method { Id = 3, Type = "Mobile", Value = "07700", SortOrder = 0 },
                new Method { Id = 6, Type = "Email", Value = "a@b.com", SortOrder = 3 },
                new Method { Id = 7, Type = "Website", Value = "one.com", SortOrder = 2 },
                new Method { Id = 8, Type = "Website", Value = "two.com", SortOrder = 1 },
                null
            };
            // Per type, blank values and the null entry are skipped and the rest taken by
            // SortOrder: 111 then 222, with 222 (Id 4) beating the tied " 333 " (Id 5).
            // "telephone" counts as Telephone, two.com (order 1) wins the website, and the mobile
            // fills no column.
            Dictionary<string, string> columns = CommunicationMethods.WriteThrough(methods);
            Assert.Equal("111", columns["Main_Telephone_No"]);
            Assert.Equal("222", columns["Alt_Telephone_No"]);
            Assert.Equal("a@b.com", columns["Main_Email_Address"]);
            Assert.Equal("", columns["Alt_Email_Address"]);
            Assert.Equal("", columns["Main_Fax_No"]);
            Assert.Equal("two.com", columns["website"]);
            Assert.DoesNotContain("07700", columns.Values);
            // A null list still yields the columns, seven of them empty.
            Assert.Equal(7, CommunicationMethods.WriteThrough(null).Count(c => c.Value == ""));
        }

        [Fact]
        public void MovingARowRenumbersTheWholeListAndStopsAtTheEnds()
        {
            var rows = new List<Method>
            {
                new Method { Id = 1, SortOrder = 4 }, new Method { Id = 2, SortOrder = 4 }, new Method { Id = 3, SortOrder = 9 }
            };
            // Up from the top, down from the bottom, or an index past the end all return false and
            // change nothing.
            Assert.False(CommunicationMethods.Move(rows, 0, true));
            Assert.False(CommunicationMethods.Move(rows, 2, false));
            Assert.False(CommunicationMethods.Move(rows, 3, true));
            Assert.Equal(4, rows[0].SortOrder);
            // Moving the last row up reorders the list to 1, 3, 2 and renumbers it from its
            // positions.
            Assert.True(CommunicationMethods.Move(rows, 2, true));
            Assert.Equal("1:1,3:2,2:3", string.Join(",", rows.Select(r => r.Id + ":" + r.SortOrder)));
        }

        [Theory]
        [InlineData(" 0123 ", " Sales ", "Remove 0123 (Sales) from this company?")]
        [InlineData(null, " ", "Remove this empty row from this company?")]
        public void DeletingARowSaysWhatGoes(string value, string department, string question)
        {
            // Value and department are trimmed; with neither there is nothing to name, so the row
            // is called empty.
            Assert.Equal(question + Environment.NewLine + Environment.NewLine + "This cannot be undone.",
                CommunicationMethods.ConfirmDelete(new Method { Value = value, Department = department }));
        }
    }
}
