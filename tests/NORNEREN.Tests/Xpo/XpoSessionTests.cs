// Tests of the XPO stand-in (stubs/DevExpress.Xpo) against the SQL Server stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Xunit;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Tests in the Database collection share one SqlServerFixture and are not run in parallel with
    /// each other.
    /// </summary>
    [Collection("Database")]
    public class XpoSessionTests
    {
        /// <summary>
        /// Counter shared by all instances and advanced with Interlocked, so database names stay
        /// distinct within a run; the GUID suffix separates them across runs.
        /// </summary>
        private static int databaseCount;
        private readonly SqlServerFixture server;

        public XpoSessionTests(SqlServerFixture server)
        {
            this.server = server;
        }

        // A new, empty database (the stand-in makes it on first use) with the test classes' tables.
        private Session NewDatabase()
        {
            // The name looks like "xpo3_" followed by the first six hex digits of a new GUID.
            string name = "xpo" + System.Threading.Interlocked.Increment(ref databaseCount) + "_" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string cs = server.ConnectionString(name);
            Session session = new Session { ConnectionString = cs };
            // The tables match the persistent classes: table names from their Persistent
            // attributes, Town_Name for the renamed member, IDENTITY keys for customers and
            // orders, a two-column primary key for contacts and a text key for codes.
            session.ExecuteNonQuery("CREATE TABLE xpoCustomers (Customer_ID int IDENTITY(1,1) PRIMARY KEY, Name nvarchar(100) NULL, Town_Name nvarchar(100) NULL)");
            session.ExecuteNonQuery("CREATE TABLE xpoOrders (Order_ID int IDENTITY(1,1) PRIMARY KEY, Customer int NULL, Order_Date datetime NULL, Despatched datetime NULL, Value float NULL, Cancelled bit NULL, Priority int NULL, Notes nvarchar(max) NULL)");
            session.ExecuteNonQuery("CREATE TABLE xpoCustomerContacts (Customer_ID int NOT NULL, Contact_ID int NOT NULL, Role nvarchar(50) NULL, PRIMARY KEY (Customer_ID, Contact_ID))");
            session.ExecuteNonQuery("CREATE TABLE xpoCodes (Code nvarchar(20) NOT NULL PRIMARY KEY, Description nvarchar(100) NULL)");
            return session;
        }

        /// <summary>
        /// Opens a second session on the same database that shares no loaded objects with the given
        /// one, so reads through it reflect what is actually stored.
        /// </summary>
        private static Session Fresh(Session session)
        {
            return new Session { ConnectionString = session.ConnectionString };
        }

        [Fact]
        public void SaveReadChangeAndDeleteByKey()
        {
            Session session = NewDatabase();
            // Save writes the IDENTITY value back to each object, so in an empty table b's key is
            // a's plus one, whichever Save form is used.
            XpoCustomer a = new XpoCustomer(session) { Name = "Acme", Town = "Leeds" };
            a.Save();
            XpoCustomer b = new XpoCustomer(session) { Name = "Bolt" };
            session.Save(b);
            Assert.True(a.Customer_ID > 0);
            Assert.Equal(a.Customer_ID + 1, b.Customer_ID);

            Session other = Fresh(session);
            // A key given as text is converted to the int key type. Asking again with the int
            // returns the very same instance, because the session keeps its loaded objects by key.
            XpoCustomer read = other.GetObjectByKey<XpoCustomer>(a.Customer_ID.ToString());
            Assert.Equal("Leeds", read.Town);
            Assert.Same(read, other.GetObjectByKey<XpoCustomer>((object)a.Customer_ID));

            read.Town = "York";
            read.Save();
            // session already has this key loaded and returns it unchanged, still Leeds. Passing
            // true rereads the row and sees York.
            Assert.Equal("Leeds", session.GetObjectByKey<XpoCustomer>(a.Customer_ID).Town);
            Assert.Equal("York", session.GetObjectByKey<XpoCustomer>(a.Customer_ID, true).Town);

            read.Delete();
            // After the delete, a session with nothing loaded finds no row. A missing key gives
            // null rather than an exception.
            Assert.Null(Fresh(session).GetObjectByKey<XpoCustomer>(a.Customer_ID));
            Assert.Null(other.GetObjectByKey<XpoCustomer>(999));
            // Only b is left in the table.
            Assert.Equal(1, session.ExecuteScalar("SELECT COUNT(*) FROM xpoCustomers"));
        }

        [Fact]
        public void NullColumnsReadAsDefaultsAndNullableMembersAsNull()
        {
            Session session = NewDatabase();
            // The insert bypasses the class, so every column except Notes and the IDENTITY key is
            // NULL.
            session.ExecuteNonQuery("INSERT INTO xpoOrders (Notes) VALUES ('bare')");
            XpoOrder order = Fresh(session).FindObject<XpoOrder>(CriteriaOperator.Parse("Notes = ?", "bare"));
            // A NULL in a non-nullable member reads as that type's default (0.0, false,
            // DateTime.MinValue). Nullable members and the reference stay null.
            Assert.Equal(0.0, order.Value);
            Assert.False(order.Cancelled);
            Assert.Equal(DateTime.MinValue, order.Order_Date);
            Assert.Null(order.Despatched);
            Assert.Null(order.Priority);
            Assert.Null(order.Customer);
        }

        [Fact]
        public void CollectionsFilterSortAndTakeTheTop()
        {
            Session session = NewDatabase();
            for (int i = 1; i <= 5; i++)
            {
                // Orders 1 to 5 get values 10 to 50 on successive days; only order 3 is cancelled,
                // and even-numbered orders have no priority.
                new XpoOrder(session) { Order_Date = new DateTime(2021, 1, i), Value = i * 10, Cancelled = i == 3, Priority = i % 2 == 0 ? (int?)null : i }.Save();
            }
            XPCollection<XpoOrder> orders = new XPCollection<XpoOrder>(Fresh(session));
            // Order 1 fails on Value, and order 3 is cancelled with priority 3. That leaves 5, 4
            // and 2, listed newest first as 50, 40 and 20.
            orders.CriteriaString = "Value >= 20 AND (Cancelled = 0 OR Priority IS NULL)";
            orders.Sorting.Add(new SortProperty("Order_Date", SortingDirection.Descending));
            Assert.Equal(new[] { 50.0, 40.0, 20.0 }, orders.Select(o => o.Value).ToArray());

            // A changed TopReturnedObjects takes effect on the next read, so Count gives only the
            // newest match.
            orders.TopReturnedObjects = 1;
            Assert.Equal(1, orders.Count);
            Assert.Equal(50.0, orders[0].Value);

            // Object operators replace the criteria text, and Load rereads, finding only order 3.
            orders.Criteria = new GroupOperator(GroupOperatorType.And, new BinaryOperator("Cancelled", true), new BinaryOperator("Priority", 3));
            orders.Load();
            Assert.Equal(30.0, orders.Single().Value);

            // The non-generic collection takes the class as a Type, and orders dated before the
            // third day are orders 1 and 2.
            XPCollection all = new XPCollection(Fresh(session), typeof(XpoOrder), CriteriaOperator.Parse("Order_Date < ?", new DateTime(2021, 1, 3)));
            Assert.Equal(2, all.Count);
        }

        [Fact]
        public void ReferencesStoreTheKeyAndLoadTheObject()
        {
            Session session = NewDatabase();
            XpoCustomer acme = new XpoCustomer(session) { Name = "Acme", Town = "Leeds" };
            XpoOrder order = new XpoOrder(session) { Customer = acme, Value = 5 };
            // Only the order is saved, yet acme gets an IDENTITY key and the order's Customer
            // column holds it. So saving an order also stores the unsaved customer it refers to.
            order.Save();
            new XpoOrder(session) { Value = 6 }.Save();
            Assert.True(acme.Customer_ID > 0);
            Assert.Equal(acme.Customer_ID, session.ExecuteScalar("SELECT Customer FROM xpoOrders WHERE Order_ID = " + order.Order_ID));

            Session other = Fresh(session);
            // Filtering on Customer.Town joins the customers, and only the first order has one.
            XPCollection<XpoOrder> orders = new XPCollection<XpoOrder>(other, CriteriaOperator.Parse("Customer.Town = 'Leeds'"));
            XpoOrder read = orders.Single();
            Assert.Equal("Acme", read.Customer.Name);
            // The customer loaded through the reference and a later lookup by key are one instance
            // within other.
            Assert.Same(read.Customer, other.GetObjectByKey<XpoCustomer>(acme.Customer_ID));
            // Customer.Customer_ID compares the stored Customer column, and Customer IS NULL
            // matches the second order, which has no customer.
            Assert.Equal(1, new XPCollection<XpoOrder>(other) { CriteriaString = "Customer.Customer_ID = " + acme.Customer_ID }.Count);
            Assert.Equal(1, new XPCollection<XpoOrder>(other) { CriteriaString = "Customer IS NULL" }.Count);
        }

        [Fact]
        public void CompositeKeysAreLookedUpFromACommaString()
        {
            Session session = NewDatabase();
            new XpoCustomerContact(session) { Customer_ID = 3, Contact_ID = 7, Role = "Buyer" }.Save();
            new XpoCustomerContact(session) { Customer_ID = 3, Contact_ID = 8, Role = "Accounts" }.Save();
            // "3,8" splits into Customer_ID 3 and Contact_ID 8 in declaration order. The swapped
            // pair "7,3" names no row and gives null.
            Assert.Equal("Accounts", Fresh(session).GetObjectByKey<XpoCustomerContact>(3 + "," + 8, true).Role);
            Assert.Null(Fresh(session).GetObjectByKey<XpoCustomerContact>("7,3", true));
        }

        [Fact]
        public void RawSqlTakesNamedAndPositionalParameters()
        {
            Session session = NewDatabase();
            // Names are accepted with or without '@', so "Text" binds to @Text. The apostrophe
            // travels as a parameter value, not as SQL text.
            int added = session.ExecuteNonQuery("INSERT INTO xpoCodes (Code, Description) VALUES (@Code, @Text)", new[] { "@Code", "Text" }, new object[] { "A1", "It's" });
            Assert.Equal(1, added);
            // QueryParameterCollection values bind by position as @p0 and @p1, and a null
            // OperandValue stores NULL.
            session.ExecuteNonQuery("INSERT INTO xpoCodes (Code, Description) VALUES (@p0, @p1)", new QueryParameterCollection(new OperandValue("B2"), new OperandValue(null)));
            Assert.Equal("It's", session.ExecuteScalar("SELECT Description FROM xpoCodes WHERE Code = @c", new[] { "@c" }, new object[] { "A1" }));
            // A NULL column and a query that finds no row both come back as null from
            // ExecuteScalar.
            Assert.Null(session.ExecuteScalar("SELECT Description FROM xpoCodes WHERE Code = @p0", new QueryParameterCollection(new OperandValue("B2"))));
            Assert.Null(session.ExecuteScalar("SELECT Description FROM xpoCodes WHERE Code = 'none'"));

            SelectedData data = session.ExecuteQuery("SELECT Code, Description FROM xpoCodes ORDER BY Code");
            // ResultSet[0] is the first result. Ordering by Code puts B2 second, and its NULL
            // Description reads as null.
            Assert.Equal(2, data.ResultSet[0].Rows.Length);
            Assert.Equal("B2", data.ResultSet[0].Rows[1].Values[0]);
            Assert.Null(data.ResultSet[0].Rows[1].Values[1]);
            // A statement that returns no rows, such as this UPDATE, yields an empty ResultSet.
            Assert.Empty(session.ExecuteQuery("UPDATE xpoCodes SET Description = 'x' WHERE Code = 'none'").ResultSet);
            Assert.Equal("A1", session.GetObjectByKey<XpoCode>("A1").Code);
        }

        [Fact]
        public void QueriesMapColumnsByNameAndLinqRunsOverTheRows()
        {
            Session session = NewDatabase();
            new XpoCode(session) { Code = "Z", Description = "last" }.Save();
            new XpoCode(session) { Code = "A", Description = "first" }.Save();
            // Result columns are matched to members by name regardless of case, so 'code' fills
            // Code and the alias DESCRIPTION fills Description with the computed text.
            ICollection<XpoCode> codes = Fresh(session).GetObjectsFromQuery<XpoCode>("SELECT code, Description + '!' AS DESCRIPTION FROM xpoCodes ORDER BY Code");
            Assert.Equal(new[] { "A:first!", "Z:last!" }, codes.Select(c => c.Code + ":" + c.Description).ToArray());

            // XPQuery and Session.Query run LINQ Where, Select, Single and orderby over the
            // class's rows.
            Assert.Equal("Z", new XPQuery<XpoCode>(session).Where(c => c.Description == "last").Select(c => c.Code).Single());
            Assert.Equal(new[] { "A", "Z" }, (from c in Fresh(session).Query<XpoCode>() orderby c.Code select c.Code).ToArray());
        }

        [Fact]
        public void UnitOfWorkWritesOnlyOnCommit()
        {
            Session session = NewDatabase();
            // The UnitOfWork opens the same database as session but holds its new, changed and
            // deleted objects until CommitChanges.
            using (UnitOfWork uow = new UnitOfWork { ConnectionString = session.ConnectionString })
            {
                XpoCode code = new XpoCode(uow) { Code = "U", Description = "new" };
                // V is saved straight through session, so before the commit the table holds V but
                // not U.
                new XpoCode(session) { Code = "V", Description = "old" }.Save();
                // V is loaded and edited through uow, so the commit writes both the new U and the
                // changed description of V.
                XpoCode loaded = uow.GetObjectByKey<XpoCode>("V");
                loaded.Description = "changed";
                Assert.Equal(1, session.ExecuteScalar("SELECT COUNT(*) FROM xpoCodes"));
                uow.CommitChanges();
                Assert.Equal("new", session.ExecuteScalar("SELECT Description FROM xpoCodes WHERE Code = 'U'"));
                Assert.Equal("changed", session.ExecuteScalar("SELECT Description FROM xpoCodes WHERE Code = 'V'"));
                // A delete through the unit of work is also held, so the count stays at two until
                // the next commit.
                uow.Delete(code);
                Assert.Equal(2, session.ExecuteScalar("SELECT COUNT(*) FROM xpoCodes"));
                uow.CommitChanges();
                Assert.Equal(1, session.ExecuteScalar("SELECT COUNT(*) FROM xpoCodes"));
            }
        }

        [Fact]
        public void RemovingFromACollectionDeletesWhenAskedAndSavingItWritesEdits()
        {
            Session session = NewDatabase();
            new XpoCode(session) { Code = "A" }.Save();
            new XpoCode(session) { Code = "B" }.Save();
            Session other = Fresh(session);
            // DeleteObjectOnRemove makes Remove delete the row at once without a Save, and the
            // ascending sort makes codes[0] the A row.
            XPCollection<XpoCode> codes = new XPCollection<XpoCode>(other) { DeleteObjectOnRemove = true };
            codes.Sorting.Add(new SortProperty("Code", SortingDirection.Ascending));
            codes.Load();
            codes.Remove(codes[0]);
            Assert.Equal("B", session.ExecuteScalar("SELECT Code FROM xpoCodes"));

            codes[0].Description = "edited";
            // AddNew through IBindingList adds a fresh XpoCode to the collection. Saving the
            // collection writes it and the edit to B, which leaves two rows.
            XpoCode added = (XpoCode)((System.ComponentModel.IBindingList)codes).AddNew();
            added.Code = "C";
            other.Save(codes);
            Assert.Equal(2, session.ExecuteScalar("SELECT COUNT(*) FROM xpoCodes"));
            Assert.Equal("edited", session.ExecuteScalar("SELECT Description FROM xpoCodes WHERE Code = 'B'"));
            // ITypedList exposes only the persistent members Code and Description; the names are
            // sorted so their order does not matter.
            Assert.Equal(new[] { "Code", "Description" }, ((System.ComponentModel.ITypedList)codes).GetItemProperties(null).Cast<System.ComponentModel.PropertyDescriptor>().Select(p => p.Name).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void DefaultSessionFollowsTheDefaultConnectionString()
        {
            Session first = NewDatabase();
            Session second = NewDatabase();
            // XpoDefault.ConnectionString is static, so it is saved and restored in finally to
            // keep other tests on their own settings.
            string saved = XpoDefault.ConnectionString;
            try
            {
                XpoDefault.ConnectionString = first.ConnectionString;
                // An object made without a session uses the default session, which follows
                // whichever default connection string is current. D1 lands in the first database
                // and D2 in the second.
                new XpoCode { Code = "D1" }.Save();
                XpoDefault.ConnectionString = second.ConnectionString;
                Assert.Null(Session.DefaultSession.GetObjectByKey<XpoCode>("D1"));
                new XpoCode { Code = "D2" }.Save();
                Assert.Equal(1, second.ExecuteScalar("SELECT COUNT(*) FROM xpoCodes WHERE Code = 'D2'"));
                Assert.Equal(0, first.ExecuteScalar("SELECT COUNT(*) FROM xpoCodes WHERE Code = 'D2'"));
                // A new Session given no connection string takes the current default.
                Assert.Equal(second.ConnectionString, new Session().ConnectionString);
            }
            finally
            {
                XpoDefault.ConnectionString = saved;
            }
        }
    }
}
