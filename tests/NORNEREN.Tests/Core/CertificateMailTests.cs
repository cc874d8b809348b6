// Certificate chase (CertificateChaser queues tblEmails) and the quarantine rule it rests on
// (CertificateQuarantine); installing a waiting update as DataHub closes (UpdateOnClose).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;
using Receipt = NORNEREN.Common_Code.CertificateQuarantine.Receipt;

namespace NORNEREN.Tests
{
    /// <summary>
    /// xUnit does not run this class in parallel with others in the "Database" collection, and it
    /// supplies the SqlServerFixture the constructor asks for.
    /// </summary>
    [Collection("Database")]
    public class CertificateMailTests
    {
        private readonly SqlServerFixture server;

        public CertificateMailTests(SqlServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// The batch inserts and then selects SCOPE_IDENTITY, so each insert returns the identity
        /// it created. The CAST makes that value an int, since SCOPE_IDENTITY alone is a decimal.
        /// </summary>
        private static int Id(string sql, params object[] values)
        {
            return Convert.ToInt32(Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        // A purchase order line bought with the given certificates required, and one delivery of it.
        private static int Delivery(int poId, int itemNo, bool coc, bool coa, bool mtc, string deliveryNote, string cocNo, string coaNo, string mtcNo, bool notAvailable)
        {
            // The order line carries the three "required" flags, and the delivery row points at it
            // through POD_ID. Every delivery gets the same fixed receipt date, which the first
            // test looks for in the body.
            int line = Id("INSERT INTO tblPurchaseOrderDetails (PO_ID, Item_No, C_Of_C_Required, C_of_A_Required, MTC_Required) VALUES (@p0, @p1, @p2, @p3, @p4)",
                poId, itemNo, coc, coa, mtc);
            return Id("INSERT INTO tblPurchaseOrderDeliveryNoteDetails (POD_ID, Delivery_Note_No, C_of_C_No, C_Of_A_No, MTC_No, C_of_C_Not_Available, Date_Received) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", line, deliveryNote, cocNo, coaNo, mtcNo, notAvailable, new DateTime(2024, 3, 5));
        }

        /// <summary>
        /// Each order gets its own new supplier company, so name and main address are per order.
        /// The returned header id serves as PO_ID and as "our order" in the subject.
        /// </summary>
        private static int Order(string supplier, string email)
        {
            int company = Id("INSERT INTO tblCompanies (Company_Name, Main_Email_Address) VALUES (@p0, @p1)", supplier, email);
            return Id("INSERT INTO tblPurchaseOrderHeaders (Company_No) VALUES (@p0)", company);
        }

        /// <summary>
        /// Reads tblEmails through a plain ADO.NET adapter on XPO's default connection string, not
        /// through XPO objects, in OID order.
        /// </summary>
        private static DataTable Emails()
        {
            var table = new DataTable();
            using (var adapter = new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM tblEmails ORDER BY OID", XpoDefault.ConnectionString))
            {
                adapter.Fill(table);
            }
            return table;
        }

        [Fact]
        public void ChaseQueuesOneEmailPerSupplierForWhatIsStillOwed()
        {
            // Each database test begins with NewCompany, so it starts from a fresh company.
            NewCompany(server);
            int booker = Person("Gina", PersonnelRoles.Manager);
            // The padded address must come out trimmed, and the "&" in the name must come out
            // HTML-encoded.
            int acme = Order("Acme & Sons", " sales@acme.test ");
            // A supplier with no address gets no email, even though its delivery still owes a
            // certificate.
            int silent = Order("No Mail Ltd", null);
            // The word "missing" in a number field counts as no certificate, so the CoC is owed.
            // The MTC number is on file, so the MTC is not owed.
            int owedCoc = Delivery(acme, 10, true, false, true, "DN-1", " missing ", null, "M55", false);
            // A lower-case note number still joins this line to DN-1. A whitespace-only CoA number
            // counts as absent.
            int owedCoa = Delivery(acme, 20, false, true, false, "dn-1", null, "  ", null, false);
            // Marked not available, this delivery owes nothing, so item 30 must not appear.
            int released = Delivery(acme, 30, true, false, false, "DN-1", null, null, null, true);
            int noAddress = Delivery(silent, 40, true, false, false, "DN-9", null, null, null, false);

            // The list holds a repeat and an id of 0; neither may add an email or make the chase
            // fail.
            CertificateChaser.Chase(new List<int> { owedCoc, owedCoa, released, noAddress, owedCoc, 0 },
                Session.DefaultSession.GetObjectByKey<tblPersonnel>(booker));

            // Single() proves that exactly one row was queued: Acme's. No Mail Ltd has no address,
            // and the released delivery owes nothing.
            DataRow email = Emails().Rows.Cast<DataRow>().Single();
            Assert.Equal("sales@acme.test", email["To"]);
            // Both lines share a note number once case is ignored, so the subject names the note,
            // spelled as on the first line.
            Assert.Equal("Certificate required - our order " + acme + ", your delivery note DN-1", email["Subject"]);
            Assert.Equal("Waiting to send", email["Status"]);
            Assert.Equal(true, email["isHTML"]);
            Assert.Equal(booker, email["Sender_ID"]);
            string body = (string)email["Body"];
            Assert.Contains("Dear Acme &amp; Sons", body);
            Assert.Contains("<li><b>10</b><ul><li>Certificate of Conformity</li></ul></li>", body);
            Assert.Contains("<li><b>20</b><ul><li>Certificate of Analysis</li></ul></li>", body);
            Assert.DoesNotContain("Material Test Certificate", body);
            Assert.DoesNotContain("<b>30</b>", body);
            // The receipt date appears in dd MMM yyyy form.
            Assert.Contains("Received: <b>05 Mar 2024</b>", body);
            // "them" is used here, with two certificates owed; the next test gets "it" with one.
            Assert.Contains("Until we have them", body);
            // Without a logistics address setting, no mailto link is written and the booker passed
            // in is the sender.
            Assert.DoesNotContain("mailto:", body);
        }

        [Fact]
        public void ChaseIsSentFromTheLogisticsMailboxOrNotAtAll()
        {
            NewCompany(server);
            int acme = Order("Acme", "sales@acme.test");
            // Only the MTC is required, and its empty number means it is still owed.
            int owed = Delivery(acme, 10, false, false, true, "DN-1", null, null, "", false);

            // Nobody to send it as: nothing is queued.
            CertificateChaser.Chase(new List<int> { owed }, null);
            Assert.Equal(0, Emails().Rows.Count);

            // The logistics person is found by matching the setting's address to Email_Work.
            int logistics = Id("INSERT INTO tblPersonnel (Forenames, Surname, Email_Work) VALUES ('Log', 'Istics', 'goods@us.test')");
            // The stored value is padded, so the chaser must trim it before matching.
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES (@p0, ' goods@us.test ')", CertificateChaser.AddressSetting);
            CertificateChaser.Chase(new List<int> { owed }, null);
            DataRow email = Emails().Rows.Cast<DataRow>().Single();
            // With the setting present, the email goes out even when no booker is given, sent as
            // the logistics person.
            Assert.Equal(logistics, email["Sender_ID"]);
            string body = (string)email["Body"];
            // The link uses the trimmed address.
            Assert.Contains("<a href=\"mailto:goods@us.test\">", body);
            Assert.Contains("Until we have it", body);
        }

        [Fact]
        public void StageIsHeldByTheDeliveriesBoughtForIt()
        {
            NewCompany(server);
            int acme = Order("Acme", null);
            // The CoC is required and its number is empty, so this delivery holds the stage.
            int held = Delivery(acme, 7, true, false, false, "DN-4", "", null, null, false);
            // Both required certificates are on file, so this delivery holds nothing, though it
            // still counts as a receipt for the stage.
            int clear = Delivery(acme, 8, true, true, false, null, "CC1", "CA1", null, false);
            // Each delivery is tied to works order 500, stage 3, through a required-delivery row
            // and the join table linking that row to the delivery.
            foreach (int delivery in new[] { held, clear })
            {
                int line = Convert.ToInt32(Sql("SELECT POD_ID FROM tblPurchaseOrderDeliveryNoteDetails WHERE ID = @p0", delivery));
                int required = Id("INSERT INTO tblPurchaseOrderRequiredDeliveries (POD_ID, Works_Order_No, Routing_Stage) VALUES (@p0, 500, 3)", line);
                Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails (RequieredDelivery, DeliveryNote) VALUES (@p0, @p1)", required, delivery);
            }

            // For returns every receipt bought for the stage, held or not, and AnythingHeld then
            // checks whether any one of them holds.
            List<Receipt> receipts = CertificateQuarantine.For(500, 3);
            Assert.Equal(2, receipts.Count);
            Assert.True(CertificateQuarantine.AnythingHeld(receipts));
            // Explain lists only the held receipts, each as item, delivery note and missing
            // certificates, followed by the release instructions.
            Assert.Equal("This stage is waiting on paperwork and cannot be booked on yet:" + Environment.NewLine + Environment.NewLine
                + "    7 on delivery note DN-4 - Certificate of Conformity" + Environment.NewLine + Environment.NewLine
                + "Goods-in can release it by entering the certificate number against that delivery, or by recording that no certificate is available.",
                CertificateQuarantine.Explain(receipts));
            // A stage with no deliveries bought for it yields an empty list.
            Assert.Empty(CertificateQuarantine.For(500, 4));
            // Works order 0 has nothing linked, so nothing is held.
            Assert.False(CertificateQuarantine.AnythingHeld(CertificateQuarantine.For(0, 3)));
        }

        [Theory]
        [InlineData(true, false, false, null, null, null, false, "Certificate of Conformity")]
        [InlineData(true, true, true, "Missing", "CA-1", " ", false, "Certificate of Conformity,Material Test Certificate")]
        [InlineData(false, true, false, "", null, null, false, "Certificate of Analysis")]
        [InlineData(true, true, true, null, null, null, true, "")]
        [InlineData(false, false, true, null, null, "MTC-2", false, "")]
        [InlineData(true, false, false, "MISSING-2", null, null, false, "")]
        public void OutstandingCertificatesAreTheRequiredOnesNotOnFile(bool coc, bool coa, bool mtc, string cocNo, string coaNo, string mtcNo, bool notAvailable, string outstanding)
        {
            // Rows traced: in row 2, "Missing" and " " leave the CoC and MTC owed while "CA-1"
            // covers the CoA. In row 4, not-available releases everything. In row 6, "MISSING-2"
            // counts as a real number.
            var receipt = new Receipt
            {
                CertificateOfConformityRequired = coc, CertificateOfAnalysisRequired = coa, MaterialTestCertificateRequired = mtc,
                CertificateOfConformityNo = cocNo, CertificateOfAnalysisNo = coaNo, MaterialTestCertificateNo = mtcNo, MarkedNotAvailable = notAvailable
            };
            // Outstanding names certificates in the order CoC, CoA, MTC, as the joined string
            // shows.
            Assert.Equal(outstanding, string.Join(",", CertificateQuarantine.Outstanding(receipt)));
            // Holds is true exactly when Outstanding is non-empty.
            Assert.Equal(outstanding.Length > 0, CertificateQuarantine.Holds(receipt));
        }

        [Fact]
        public void LinesOnDifferentDeliveryNotesEachNameTheirOwn()
        {
            var lines = new List<CertificateChaser.Line>
            {
                new CertificateChaser.Line { ItemNo = "A1", DeliveryNoteNo = "DN-1", Outstanding = new[] { "Certificate of Analysis" } },
                new CertificateChaser.Line { ItemNo = "", DeliveryNoteNo = "DN-2", Outstanding = new[] { "Certificate of Conformity", "Material Test Certificate" } }
            };
            // The lines are on different notes, so there is no shared note and the result is "".
            Assert.Equal("", CertificateChaser.SharedDeliveryNote(lines));
            // The order number is trimmed, and an empty shared note drops the delivery-note part
            // of the subject.
            Assert.Equal("Certificate required - our order PO7", CertificateChaser.Subject(" PO7 ", ""));
            // A null supplier name gives "Hello,", and DateTime.MinValue leaves out the Received
            // line.
            string body = CertificateChaser.BodyHtml(null, "PO7", DateTime.MinValue, lines, null);
            Assert.StartsWith("<html><body", body);
            Assert.Contains("<p>Hello,</p>", body);
            // Because the notes differ, each line names its own note after the item.
            Assert.Contains("<li><b>A1</b>, delivery note DN-1<ul>", body);
            // An empty item number makes the line start with "Delivery note" instead of a bold
            // item.
            Assert.Contains("<li>Delivery note DN-2<ul><li>Certificate of Conformity</li><li>Material Test Certificate</li></ul></li>", body);
            Assert.DoesNotContain("Your delivery note", body);
            Assert.DoesNotContain("Received:", body);
            // Trimmed and compared without case, "dn-1 " matches DN-1, and the first line's
            // spelling is returned.
            lines[1].DeliveryNoteNo = "dn-1 ";
            Assert.Equal("DN-1", CertificateChaser.SharedDeliveryNote(lines));
            // A null note on any line means there is no shared note.
            lines[1].DeliveryNoteNo = null;
            Assert.Equal("", CertificateChaser.SharedDeliveryNote(lines));
        }

        // ------------------------------------------------------------------ install on close

        private const string OnClose = "NORNEREN.Common_Code.UpdateOnClose";

        [Theory]
        [InlineData("WindowsShutDown", true)]
        [InlineData("UserClosing", false)]
        [InlineData("ApplicationExitCall", false)]
        public void CloseSettlesTheWaitingUpdateOnlyBehindAnOrdinaryClose(string reason, bool stillWaiting)
        {
            // These are nullable so that, if the thread never runs its body, the asserts compare
            // against null and fail.
            bool? pending = null, installing = null, background = null;
            try
            {
                // Call reaches UpdateOnClose's static members by name ("get_Pending" is the getter
                // of Pending). Here it marks version 9.1 as waiting.
                Call(OnClose, "Waiting", new Version(9, 1));
                // The shell closes on its own thread; a background one must be handed back as it was.
                var closing = new Thread(() =>
                {
                    Call(OnClose, "InstallBeforeClosing", reason);
                    pending = (bool)Call(OnClose, "get_Pending");
                    installing = (bool)Call("NORNEREN.Common_Code.UpdateRelaunch", "get_Installing");
                    background = Thread.CurrentThread.IsBackground;
                }) { IsBackground = true };
                closing.Start();
                // The 30-second limit turns a hang in the close path into a failure instead of a
                // stuck run.
                Assert.True(closing.Join(30000));
                // Not a network deployment here: nothing is installed, and the hold is let go.
                Assert.Equal(stillWaiting, pending);
                Assert.False(installing);
                // InstallBeforeClosing must leave the thread's IsBackground as it found it.
                Assert.True(background);
            }
            finally
            {
                // UpdateOnClose keeps static state, so it is reset even when an assert fails,
                // before the next theory row runs.
                Call(OnClose, "Forget");
            }
        }
    }
}
