// Tests of the database schema scripts (src/Database) and the persistent classes (src/Database_Objects)
// on the SQL Server stand-in.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using Xunit;

namespace NORNEREN.Tests
{
    /// <summary>
    /// xUnit runs the classes of one named collection one after another, so another class in the
    /// collection does not read the static XpoDefault.ConnectionString or frmShell.User_ID while a
    /// test here has changed them.
    /// </summary>
    [Collection("Database")]
    public class DatabaseSchemaTests
    {
        private readonly SqlServerFixture server;

        public DatabaseSchemaTests(SqlServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// The GUID in "N" format is 32 hex digits, and the first 10 are kept, so a GUID starting
        /// 3f2a9c01d4 gives the name Schema_3f2a9c01d4; each call asks for a database name not used
        /// before and runs the given script on it.
        /// </summary>
        private string NewDatabase(string script)
        {
            string connectionString = server.ConnectionString("Schema_" + Guid.NewGuid().ToString("N").Substring(0, 10));
            SchemaLoader.Run(connectionString, script);
            return connectionString;
        }

        /// <summary>
        /// Each call opens a new connection, which the using blocks close. ExecuteScalar returns
        /// the first column of the first row of the first result set, or null when there is none,
        /// as after a plain INSERT.
        /// </summary>
        private static object Scalar(string connectionString, string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                // Callers must pass new SqlParameter objects on every call, because one that is
                // already in another command's collection is refused with an exception.
                command.Parameters.AddRange(parameters);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        // The types of the program assembly, leaving out any that need an assembly the tests do not load.
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            // GetTypes throws if any type cannot be loaded; the exception's Types array then holds
            // the types that did load, with null for the rest, and the nulls are dropped.
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        [Fact]
        public void TheDemoAdministratorOfTheStartMayOpenCommonDocuments()
        {
            // The static default connection string is saved here and restored in the finally
            // block, so a failed assertion still leaves it as it was.
            string saved = XpoDefault.ConnectionString;
            try
            {
                XpoDefault.ConnectionString = NewDatabase(SchemaLoader.CompanyScript);
                SchemaLoader.Run(XpoDefault.ConnectionString, "CompanyDemoData.sql");
                // When no row has Logon_ID 'admin', ExecuteScalar returns null and ToString
                // throws, so the test fails before the permission check.
                frmShell.User_ID = Scalar(XpoDefault.ConnectionString, "SELECT Personnel_ID FROM tblPersonnel WHERE Logon_ID = 'admin'").ToString();
                SystemTestSupport.Call("NORNEREN.CommonCode.Common", "ForgetRolePermissionsTableState");
                Assert.True(NORNEREN.frmMail.CommonDocumentOperations.GetComDocumentPermissionStatus());
            }
            finally
            {
                XpoDefault.ConnectionString = saved;
            }
        }

        [Fact]
        public void ScriptSplitsOnGoLinesOnly()
        {
            // Traced: the "go" line and the "  GO  " line end the two batches, matched on their
            // own lines with case and surrounding spaces ignored. GOAL inside a statement does not
            // split, and the blank line and the trailing "-- end" after the last GO make no third
            // batch.
            List<string> batches = SchemaLoader.Batches("-- note\nCREATE TABLE a (GOAL int)\ngo\n\nCREATE TABLE b (x int)\n  GO  \n-- end\n");
            Assert.Equal(2, batches.Count);
            Assert.Contains("GOAL", batches[0]);
            Assert.Contains("TABLE b", batches[1]);
        }

        [Fact]
        public void EveryPersistentClassFindsItsTableAndColumns()
        {
            string db = NewDatabase(SchemaLoader.CompanyScript);
            // The false argument to IsDefined means only a NonPersistentAttribute placed on the
            // class itself leaves the class out; one on a base class does not.
            List<Type> classes = LoadableTypes(typeof(tblCompanies).Assembly)
                .Where(t => t.Namespace == "Database_Objects" && typeof(XPBaseObject).IsAssignableFrom(t)
                    && !t.IsDefined(typeof(NonPersistentAttribute), false))
                .ToList();
            List<string> failures = new List<string>();
            foreach (Type type in classes)
            {
                XPClassInfo info = XPClassInfo.Get(type);
                // For members mapped to A and B in table T this gives "SELECT [A], [B] FROM [T]
                // WHERE 1 = 0". No rows come back, but SQL Server still resolves the table and
                // every column, so any name the schema lacks raises a SqlException.
                string sql = "SELECT " + string.Join(", ", info.Members.Select(m => "[" + m.MappingField + "]"))
                    + " FROM [" + info.TableName + "] WHERE 1 = 0";
                try
                {
                    Scalar(db, sql);
                }
                catch (SqlException e)
                {
                    // Failures are gathered instead of stopping at the first, so one run lists
                    // every class that does not match the schema.
                    failures.Add(type.Name + ": " + e.Message);
                }
            }
            // A floor on the class count: if the type search found few or no classes, the test
            // fails here instead of letting Assert.Empty pass with almost nothing checked.
            Assert.True(classes.Count > 130, "persistent classes found: " + classes.Count);
            Assert.Empty(failures);
        }

        [Fact]
        public void IdentityKeyIsGivenOnSaveAndLoadsBack()
        {
            string db = NewDatabase(SchemaLoader.CompanyScript);
            int first;
            int second;
            using (Session session = new Session { ConnectionString = db })
            {
                tblCompanies company = new tblCompanies(session) { Company_Name = "Acme Ltd", Is_Customer = true, Credit_Amount = 1500.5 };
                company.Save();
                first = company.Company_ID;
                tblCompanies other = new tblCompanies(session) { Company_Name = "Other Ltd" };
                other.Save();
                second = other.Company_ID;
            }
            Assert.True(first > 0);
            Assert.NotEqual(first, second);
            // A second Session reads the rows, so the values come from the database and not from
            // objects the first Session still held.
            using (Session session = new Session { ConnectionString = db })
            {
                tblCompanies loaded = session.GetObjectByKey<tblCompanies>(first);
                Assert.Equal("Acme Ltd", loaded.Company_Name);
                Assert.True(loaded.Is_Customer);
                Assert.Equal(1500.5, loaded.Credit_Amount);
                // The key is given here as a string and must find the same row as the int key used
                // above.
                Assert.Equal("Other Ltd", session.GetObjectByKey<tblCompanies>(second.ToString()).Company_Name);
            }
        }

        [Fact]
        public void StringKeyIsSetByTheCodeAndLoadsBack()
        {
            string db = NewDatabase(SchemaLoader.CompanyScript);
            using (Session session = new Session { ConnectionString = db })
            {
                new tblGlobalSettings(session) { Setting = "Reports Path", StringValue = @"C:\Reports\" }.Save();
                new tblGlobalSettings(session) { Setting = "Force To UPPERCASE", BoolValue = true }.Save();
            }
            using (Session session = new Session { ConnectionString = db })
            {
                Assert.Equal(@"C:\Reports\", session.GetObjectByKey<tblGlobalSettings>("Reports Path").StringValue);
                Assert.True(session.GetObjectByKey<tblGlobalSettings>("Force To UPPERCASE").BoolValue);
                // A Setting that was never saved loads as null rather than throwing.
                Assert.Null(session.GetObjectByKey<tblGlobalSettings>("Company Name"));
            }
        }

        [Fact]
        public void CompositeKeyLoadsByCompanyCommaContact()
        {
            string db = NewDatabase(SchemaLoader.CompanyScript);
            using (Session session = new Session { ConnectionString = db })
            {
                new tblCompanies_Buyers(session) { Company_ID = 3, Contact_ID = 7 }.Save();
            }
            using (Session session = new Session { ConnectionString = db })
            {
                // The key is one string: the company part, a comma, then the contact part. "3,8"
                // changes only the contact and "7,3" swaps the two parts, and both must find
                // nothing.
                tblCompanies_Buyers buyer = session.GetObjectByKey<tblCompanies_Buyers>(3.ToString() + "," + 7);
                Assert.NotNull(buyer);
                Assert.Equal(7, buyer.Contact_ID);
                Assert.Null(session.GetObjectByKey<tblCompanies_Buyers>("3,8"));
                Assert.Null(session.GetObjectByKey<tblCompanies_Buyers>("7,3"));
            }
        }

        [Fact]
        public void ReferencePropertyStoresTheKeyOfTheReferencedRow()
        {
            string db = NewDatabase(SchemaLoader.CompanyScript);
            int companyId;
            using (Session session = new Session { ConnectionString = db })
            {
                tblCompanies company = new tblCompanies(session) { Company_Name = "Linked Ltd" };
                company.Save();
                companyId = company.Company_ID;
                tblContacts contact = new tblContacts(session) { Surname = "Smith" };
                contact.Save();
                // The reference properties take the objects themselves; the raw query below checks
                // that the column holds the company's integer key.
                new tblContacts_Companies(session) { Company_ID = company, Contact_ID = contact }.Save();
            }
            Assert.Equal(companyId, Convert.ToInt32(Scalar(db, "SELECT Company_ID FROM tblContacts_Companies")));
            using (Session session = new Session { ConnectionString = db })
            {
                // Single throws unless exactly one link row exists; reading through the link's
                // properties then loads the referenced company and contact.
                tblContacts_Companies link = new XPCollection<tblContacts_Companies>(session).Single();
                Assert.Equal("Linked Ltd", link.Company_ID.Company_Name);
                Assert.Equal("Smith", link.Contact_ID.Surname);
            }
        }

        [Fact]
        public void AliasClassReadsTheRowOfItsTable()
        {
            string db = NewDatabase(SchemaLoader.CompanyScript);
            using (Session session = new Session { ConnectionString = db })
            {
                new tblProducts(session) { Product_Key = "AB-1+C", Product_Code = "AB-1", Issue_Level = "C", Full_Description = "Bracket" }.Save();
            }
            using (Session session = new Session { ConnectionString = db })
            {
                // The row is saved through tblProducts and read back through tblProductsREDUCED by
                // the same Product_Key, here the code, a plus sign and the issue level.
                tblProductsREDUCED product = session.GetObjectByKey<tblProductsREDUCED>("AB-1+C");
                Assert.Equal("AB-1", product.Product_Code);
                Assert.Equal("Bracket", product.Full_Description);
            }
        }

        [Fact]
        public void RawSqlOnlyTableGivesItsIdentityAndAnswersAQuery()
        {
            string db = NewDatabase(SchemaLoader.CompanyScript);
            // The INSERT yields no result set, so ExecuteScalar returns the SELECT's value.
            // SCOPE_IDENTITY gives a numeric value, and the CAST is what lets IsType<int> pass.
            object id = Scalar(db,
                "INSERT INTO dbo.tblNotifications (Raised_On, Category, Audience, Summary, Detail, Reference, Raised_By) "
                + "VALUES (GETDATE(), @Category, @Audience, @Summary, @Detail, @Reference, @RaisedBy); SELECT CAST(SCOPE_IDENTITY() AS int);",
                new SqlParameter("@Category", "Stock"), new SqlParameter("@Audience", "All"), new SqlParameter("@Summary", "Low stock"),
                new SqlParameter("@Detail", "AB-1 below reorder level"), new SqlParameter("@Reference", "AB-1"), new SqlParameter("@RaisedBy", 4));
            Assert.IsType<int>(id);
            // Both the returned id and Raised_By 4 must match, so only the row just inserted can
            // answer.
            Assert.Equal("Low stock", Scalar(db, "SELECT Summary FROM tblNotifications WHERE Notification_ID = @Id AND Raised_By = @By",
                new SqlParameter("@Id", id), new SqlParameter("@By", 4)));
        }

        [Fact]
        public void GlobalDatabaseHoldsTheCompanyList()
        {
            // This database is built from the global script, not the company script, and
            // tblCompanyDatabases is written and read back with raw SQL.
            string db = NewDatabase(SchemaLoader.GlobalScript);
            Scalar(db, "INSERT INTO tblCompanyDatabases (Company_Name, Company_DB_Name, Company_DB_Username, Company_DB_Password, SQL_Server_Address, SQL_Mode) "
                + "VALUES (@Name, @Db, @User, @Password, @Server, @Mode)",
                new SqlParameter("@Name", "Demo Company"), new SqlParameter("@Db", "DemoCompany"), new SqlParameter("@User", "sa"),
                new SqlParameter("@Password", "pw"), new SqlParameter("@Server", ""), new SqlParameter("@Mode", "MSSQL"));
            Assert.Equal("DemoCompany", Scalar(db, "SELECT Company_DB_Name FROM tblCompanyDatabases WHERE Company_Name = @Name",
                new SqlParameter("@Name", "Demo Company")));
        }
    }
}
