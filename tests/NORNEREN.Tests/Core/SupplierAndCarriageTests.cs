// Supplier quality (SupplierQuality), carriage check (CarriageAlreadyCharged),
// the paid/unpaid word beside an invoice number (InvoicePaidStatus).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.Common_Code;
using NORNEREN.Components;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;
using Quality = NORNEREN.Common_Code.SupplierQuality;

namespace NORNEREN.Tests
{
    [Collection("Database")]
    public class SupplierAndCarriageTests
    {
        private readonly SqlServerFixture server;

        public SupplierAndCarriageTests(SqlServerFixture server)
        {
            this.server = server;
        }

        private static int Id(string sql, params object[] values)
        {
            return Convert.ToInt32(Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        // ------------------------------------------------------------------ supplier quality

        [Fact]
        public void PurchaseOrderLineCarriesTheSuppliersGeneralRequirements()
        {
            NewCompany(server);
            const string insert = "INSERT INTO tblSupplierQualityRequirements (Company_ID, For_Company_ID, C_of_C_Required, C_of_C_Reqd_Mat, C_of_A_Reqd_Mat, "
                + "MTC_Required, FAIR_Reqd, Testing_Required, External_Ref_Required, Special_Requirements) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)";
            Sql(insert, 5, 9, false, false, true, true, false, true, false, "customer's own");
            Sql(insert, 5, 0, false, true, false, false, true, false, true, "General note");
            Sql(insert, 6, 0, true, true, true, true, true, true, true, "another supplier");

            Quality.Requirements general = Quality.ForAllWork(Session.DefaultSession, 5);
            Assert.Equal("General note", general.SpecialRequirements);
            Quality.OnAPurchaseOrderLine line = Quality.ForAPurchaseOrderLine(general);
            Assert.True(line.CertificateOfConformity);
            Assert.False(line.CertificateOfAnalysis || line.Testing || line.MaterialTestCertificate);
            Assert.Equal("Acme requires a Certificate of Conformity on everything we buy, so those ticks are set on every line and cannot be taken off here. "
                + "They are changed on the supplier's GEN/ISO (Supplier) tab.", Quality.WhyTheseAreSet(" Acme ", line));
            Assert.True(Quality.NothingAsked(Quality.ForAllWork(Session.DefaultSession, 7)));
            Assert.True(Quality.NothingAsked(Quality.ForAllWork(Session.DefaultSession, 0)));
            Assert.True(Quality.NothingAsked(Quality.ForAllWork(null, 5)));
        }

        private static Quality.Candidate Candidate(int id, string name, bool customer)
        {
            return new Quality.Candidate { CompanyId = id, Name = name, IsCustomer = customer };
        }

        [Fact]
        public void FlowDownCustomerIsTheShortestCustomerNamedLikeIt()
        {
            Assert.Equal(2, Quality.ChooseFlowDownCustomer(new[]
            {
                Candidate(1, "Telbenia Aerospace Ltd", true), null, Candidate(2, "TELBENIA UK", true),
                Candidate(3, "Telbenia", false), Candidate(4, "Other", true), Candidate(5, null, true)
            }));
            Assert.Equal(Quality.AllWork, Quality.ChooseFlowDownCustomer(new[] { Candidate(3, "Telbenia", false), Candidate(4, "Tel Benia", true) }));
            Assert.Equal(Quality.AllWork, Quality.ChooseFlowDownCustomer(null));
        }

        [Fact]
        public void CustomerRequirementsAreSaidOnlyWhereTheyDiffer()
        {
            var general = new Quality.Requirements { CertificateOfConformity = true, MaterialTestCertificate = true };
            var customer = new Quality.Requirements { CertificateOfConformity = true, FirstArticleInspectionReport = true, Testing = true };
            Assert.Equal("On top of the general requirements: a FAIR and testing.  Not asked for on this customer's work, although it is generally: an MTC for the material.",
                Quality.HowItDiffers(general, customer));
            Assert.Equal("The same as the general requirements.", Quality.HowItDiffers(general, new Quality.Requirements { CertificateOfConformity = true, MaterialTestCertificate = true, OtherRequirements = "x" }));
            Assert.Equal("Nothing is recorded for this customer, so the general requirements apply.", Quality.HowItDiffers(general, new Quality.Requirements { SpecialRequirements = "  " }));
            Assert.Equal("On top of the general requirements: CC with despatch documents.", Quality.HowItDiffers(null, new Quality.Requirements { CertificateOfConformity = true }));
        }

        [Fact]
        public void RequirementsAreDescribedInOneSentence()
        {
            Assert.Equal("Nothing is recorded here, so nothing extra is asked of this supplier.", Quality.Describe(new Quality.Requirements { OtherRequirements = " " }));
            Assert.Equal("Only the notes below are recorded.", Quality.Describe(new Quality.Requirements { OtherRequirements = "Pack in crates" }));
            Assert.Equal("This supplier owes us CC with despatch documents, CA for the material and an MTC for the material.",
                Quality.Describe(new Quality.Requirements { MaterialTestCertificate = true, CertificateOfAnalysisMaterial = true, CertificateOfConformity = true }));
            Assert.Equal("", Quality.WhyTheseAreSet("Acme", Quality.ForAPurchaseOrderLine(new Quality.Requirements { FirstArticleInspectionReport = true, ExternalReference = true })));
        }

        // ------------------------------------------------------------------ carriage check

        private static int Invoice(int salesOrder, bool charged, double cost, bool cancelled, bool creditNote)
        {
            return Id("INSERT INTO tblSalesInvoiceHeaders (SO_ID, Carriage_Charged, Carriage_Cost, Cancelled, Credit_Note, SI_Date) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                salesOrder, charged, cost, cancelled, creditNote, new DateTime(2024, 2, 1));
        }

        [Fact]
        public void NewInvoiceTakesTheOrdersCarriageUnlessAnotherInvoiceHasCharged()
        {
            NewCompany(server);
            int so = Id("INSERT INTO tblSalesOrderHeaders (Carriage_Charged, Carriage_Cost) VALUES (1, 20.5)");
            tblSalesOrderHeaders order = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(so);

            var first = new tblSalesInvoiceHeaders(Session.DefaultSession);
            Assert.Null(CarriageAlreadyCharged.CopyOntoNewInvoice(order, first));
            Assert.True(first.Carriage_Charged);
            Assert.Equal(20.5, first.Carriage_Cost);

            int charged = Invoice(so, true, 20.5, false, false);
            var second = new tblSalesInvoiceHeaders(Session.DefaultSession) { Carriage_Charged = true, Carriage_Cost = 3 };
            CarriageAlreadyCharged.Charge prior = CarriageAlreadyCharged.CopyOntoNewInvoice(order, second);
            Assert.Equal(charged, prior.InvoiceId);
            Assert.Equal(20.5, prior.Amount);
            Assert.Equal(new DateTime(2024, 2, 1), prior.InvoiceDate);
            Assert.False(second.Carriage_Charged);
            Assert.Equal(0, second.Carriage_Cost);
            Assert.True(CarriageAlreadyCharged.Any(so));
        }

        [Theory]
        [InlineData(true, 12.5, false, false, false, true)]
        [InlineData(false, 12.5, false, false, false, false)]
        [InlineData(true, 0, false, false, false, false)]
        [InlineData(true, 12.5, true, false, false, false)]
        [InlineData(true, 12.5, false, true, false, false)]
        [InlineData(true, 12.5, false, false, true, false)]
        public void OnlyALiveChargeOnAnotherInvoiceOfTheOrderCounts(bool charged, double cost, bool cancelled, bool creditNote, bool isTheOneEdited, bool found)
        {
            NewCompany(server);
            int so = Id("INSERT INTO tblSalesOrderHeaders (Carriage_Charged) VALUES (1)");
            int other = Id("INSERT INTO tblSalesOrderHeaders (Carriage_Charged) VALUES (1)");
            Invoice(other, true, 50, false, false);
            int invoice = Invoice(so, charged, cost, cancelled, creditNote);

            CarriageAlreadyCharged.Charge charge = CarriageAlreadyCharged.On(so, isTheOneEdited ? invoice : 0);
            Assert.Equal(found, charge != null);
            if (found) Assert.Equal(invoice, charge.InvoiceId);
            Assert.Null(CarriageAlreadyCharged.On(0, 0));
        }

        // ------------------------------------------------------------------ invoice paid status

        [Fact]
        public void PaidWordFollowsTheNewestLiveE410Posting()
        {
            NewCompany(server);
            const string post = "INSERT INTO tblNominalTransactions (Account_ID, Reference, Date_Paid_In_Full, Cancelled) VALUES (@p0, @p1, @p2, @p3)";
            DateTime paid = new DateTime(2024, 4, 1);
            Sql(post, "E410", "42", paid, false);
            Sql(post, "E410", "42", null, false);
            Sql(post, "E410", "43", null, null);
            Sql(post, "E410", "43", paid, false);
            Sql(post, "E410", "44", paid, true);
            Sql(post, "E400", "45", paid, false);

            Assert.Equal(InvoicePaidStatus.State.Unpaid, InvoicePaidStatus.Of("42"));
            Assert.Equal(InvoicePaidStatus.State.Paid, InvoicePaidStatus.Of(" 0043 "));
            foreach (string number in new[] { "44", "45", "46", "0", "-42", "4x", "", null })
            {
                Assert.Equal(InvoicePaidStatus.State.NotPosted, InvoicePaidStatus.Of(number));
            }

            using (var parent = new Panel { Size = new Size(400, 400) })
            {
                var box = new GroupBox { Location = new Point(0, 10), Size = new Size(300, 100) };
                var number = new TextBox { Location = new Point(12, 20), Size = new Size(100, 20), Text = "42" };
                box.Controls.Add(number);
                var below = new Button { Location = new Point(0, 120) };
                var beside = new Button { Location = new Point(310, 60) };
                parent.Controls.AddRange(new Control[] { box, below, beside });
                int margin = box.Height - number.Bottom;

                Label word = InvoicePaidStatus.AddTo(box, number);
                Assert.Equal("UNPAID", word.Text);
                Assert.Equal(new Point(12, number.Bottom + 6), word.Location);
                Assert.Equal(word.Bottom + margin, box.Height);
                Assert.Equal(120 + box.Bottom - 110, below.Top);
                Assert.Equal(60, beside.Top);
                number.Text = "43";
                Assert.Equal("PAID", word.Text);
                number.Text = "";
                Assert.Equal("", word.Text);
            }
        }
    }
}
