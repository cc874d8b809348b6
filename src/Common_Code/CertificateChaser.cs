using System;
using System.Collections.Generic;
using System.Text;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Asks a supplier for the certificates a received delivery is still short of. What counts as
    /// outstanding is decided by
    /// <see cref="CertificateQuarantine.Outstanding(CertificateQuarantine.Receipt)"/>, so this does not
    /// copy the test.
    /// </summary>
    public static class CertificateChaser
    {
        /// <summary>
        /// The global setting holding the Logistics mailbox the request is sent from and replies go to.
        /// Optional: leaving it unconfigured falls back to the person who booked the goods in.
        /// </summary>
        public const string AddressSetting = "Logistics Email Address";

        /// <summary>
        /// What a supplier sees first, so it says which order is being chased and, where there is one,
        /// which delivery note.
        /// </summary>
        public static string Subject(string purchaseOrderNo, string deliveryNoteNo)
        {
            StringBuilder subject = new StringBuilder("Certificate required");

            if (!string.IsNullOrEmpty(purchaseOrderNo))
            {
                subject.Append(" - our order ").Append(purchaseOrderNo.Trim());
            }

            if (!string.IsNullOrEmpty(deliveryNoteNo))
            {
                subject.Append(", your delivery note ").Append(deliveryNoteNo.Trim());
            }

            return subject.ToString();
        }

        /// <summary>
        /// The delivery note number the whole of <paramref name="lines"/> arrived against, or an empty
        /// string where they spread over more than one - in which case each line has to carry its own.
        /// </summary>
        public static string SharedDeliveryNote(IList<Line> lines)
        {
            if (lines == null)
            {
                return string.Empty;
            }

            string shared = null;

            foreach (Line line in lines)
            {
                string delivery_note = (line == null ? string.Empty : line.DeliveryNoteNo ?? string.Empty).Trim();

                // One line with no delivery note to quote means there is no single one to quote.
                if (delivery_note.Length == 0)
                {
                    return string.Empty;
                }

                if (shared == null)
                {
                    shared = delivery_note;
                }
                else if (!string.Equals(shared, delivery_note, StringComparison.OrdinalIgnoreCase))
                {
                    return string.Empty;
                }
            }

            return shared ?? string.Empty;
        }

        /// <summary>
        /// The whole request for one supplier as one message, with the certificates grouped under the
        /// item (and, where the lines span deliveries, the delivery note) they belong to.
        /// </summary>
        public static string BodyHtml(string supplierName,
                                      string purchaseOrderNo,
                                      DateTime receivedOn,
                                      IList<Line> lines,
                                      string replyTo)
        {
            string shared_delivery_note = SharedDeliveryNote(lines);
            int owed = Owed(lines);

            StringBuilder body = new StringBuilder();

            body.Append("<html><body style=\"font-family: 'Segoe UI', Helvetica, Arial, sans-serif; " +
                        "font-size: 13px; color: #3C3C3C;\">");

            body.Append("<p>").Append(string.IsNullOrEmpty(supplierName) ? "Hello" : "Dear " + Escape(supplierName)).Append(",</p>");

            body.Append("<p>We have received the goods below, but the certification we ordered them ")
                .Append("with has not come with them. Please send it as soon as you are able.</p>");

            body.Append("<ul>");
            if (!string.IsNullOrEmpty(purchaseOrderNo))
            {
                body.Append("<li>Our order: <b>").Append(Escape(purchaseOrderNo)).Append("</b></li>");
            }
            if (shared_delivery_note.Length > 0)
            {
                body.Append("<li>Your delivery note: <b>").Append(Escape(shared_delivery_note)).Append("</b></li>");
            }
            if (receivedOn > DateTime.MinValue)
            {
                body.Append("<li>Received: <b>").Append(receivedOn.ToString("dd MMM yyyy")).Append("</b></li>");
            }
            body.Append("</ul>");

            body.Append("<p><b>Outstanding:</b></p><ul>");
            if (lines != null)
            {
                foreach (Line line in lines)
                {
                    if (line == null || line.Outstanding == null || line.Outstanding.Count == 0)
                    {
                        continue;
                    }

                    string item_no = (line.ItemNo ?? string.Empty).Trim();
                    string delivery_note = (line.DeliveryNoteNo ?? string.Empty).Trim();

                    // A line names its own delivery note only when the lines do not share one.
                    bool names_the_note = shared_delivery_note.Length == 0 && delivery_note.Length > 0;

                    if (item_no.Length == 0 && !names_the_note)
                    {
                        Certificates(body, line.Outstanding);
                        continue;
                    }

                    body.Append("<li>");
                    if (item_no.Length > 0)
                    {
                        body.Append("<b>").Append(Escape(item_no)).Append("</b>");
                    }
                    if (names_the_note)
                    {
                        body.Append(item_no.Length > 0 ? ", delivery note " : "Delivery note ")
                            .Append(Escape(delivery_note));
                    }
                    body.Append("<ul>");
                    Certificates(body, line.Outstanding);
                    body.Append("</ul></li>");
                }
            }
            body.Append("</ul>");

            body.Append("<p>Until we have ").Append(owed == 1 ? "it" : "them")
                .Append(" the material is held and cannot be put into production, ")
                .Append("so we would be grateful for ").Append(owed == 1 ? "this" : "these")
                .Append(" quickly.</p>");

            if (!string.IsNullOrEmpty(replyTo))
            {
                body.Append("<p>Please reply to <a href=\"mailto:").Append(Escape(replyTo)).Append("\">")
                    .Append(Escape(replyTo)).Append("</a>.</p>");
            }

            body.Append("</body></html>");

            return body.ToString();
        }

        /// <summary>
        /// One line only, for the callers that only ever ask about one.
        /// </summary>
        public static string BodyHtml(string supplierName,
                                      string purchaseOrderNo,
                                      string itemNo,
                                      string deliveryNoteNo,
                                      DateTime receivedOn,
                                      IList<string> outstanding,
                                      string replyTo)
        {
            List<Line> lines = new List<Line>
            {
                new Line { ItemNo = itemNo, DeliveryNoteNo = deliveryNoteNo, Outstanding = outstanding }
            };

            return BodyHtml(supplierName, purchaseOrderNo, receivedOn, lines, replyTo);
        }

        static void Certificates(StringBuilder body, IList<string> outstanding)
        {
            foreach (string certificate in outstanding)
            {
                body.Append("<li>").Append(Escape(certificate)).Append("</li>");
            }
        }

        /// <summary>
        /// How many certificates are owed across every line, not how many lines there are.
        /// </summary>
        static int Owed(IList<Line> lines)
        {
            int owed = 0;

            if (lines != null)
            {
                foreach (Line line in lines)
                {
                    if (line != null && line.Outstanding != null)
                    {
                        owed += line.Outstanding.Count;
                    }
                }
            }

            return owed;
        }

        /// <summary>
        /// The text goes straight into a mail body, so ampersands and angle brackets are escaped.
        /// </summary>
        static string Escape(string text)
        {
            return (text ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// Queues the request for what the given delivery note lines are short of, reading them from the
        /// database. One email per supplier address rather than one per line.
        /// </summary>
        public static void Chase(IList<int> deliveryNoteDetailIds, tblPersonnel bookedInBy)
        {
            string ids = Ids(deliveryNoteDetailIds);
            if (ids.Length == 0)
            {
                return;
            }

            try
            {
                string sql =
                    "SELECT h.PO_ID, d.Item_No, n.Delivery_Note_No, n.Date_Received, " +
                    "       d.C_Of_C_Required, d.C_of_A_Required, d.MTC_Required, " +
                    "       n.C_of_C_No, n.C_Of_A_No, n.MTC_No, n.C_of_C_Not_Available, " +
                    "       c.Company_Name, " +
                    "       ISNULL(NULLIF(LTRIM(RTRIM(ct.Email_Address_Work)), ''), " +
                    "              ISNULL(c.Main_Email_Address, '')) AS SupplierEmail " +
                    "FROM tblPurchaseOrderDeliveryNoteDetails n " +
                    "INNER JOIN tblPurchaseOrderDetails d ON d.Detail_ID = n.POD_ID " +
                    "INNER JOIN tblPurchaseOrderHeaders h ON h.PO_ID = d.PO_ID " +
                    "LEFT JOIN tblCompanies c ON c.Company_ID = h.Company_No " +
                    "LEFT JOIN tblContacts ct ON ct.Contact_ID = h.Contact_No " +
                    "WHERE n.ID IN (" + ids + ") " +
                    "ORDER BY n.ID";

                SelectedData data = Session.DefaultSession.ExecuteQuery(sql);
                if (data == null || data.ResultSet == null || data.ResultSet.Length == 0)
                {
                    return;
                }

                List<Request> requests = new List<Request>();
                Dictionary<string, Request> by_supplier = new Dictionary<string, Request>(StringComparer.OrdinalIgnoreCase);

                foreach (SelectStatementResultRow row in data.ResultSet[0].Rows)
                {
                    // What is still missing is decided in one place, the same as at the booking-in gate.
                    List<string> outstanding = CertificateQuarantine.Outstanding(
                        new CertificateQuarantine.Receipt
                        {
                            CertificateOfConformityRequired = Yes(row.Values[4]),
                            CertificateOfAnalysisRequired = Yes(row.Values[5]),
                            MaterialTestCertificateRequired = Yes(row.Values[6]),
                            CertificateOfConformityNo = Text(row.Values[7]),
                            CertificateOfAnalysisNo = Text(row.Values[8]),
                            MaterialTestCertificateNo = Text(row.Values[9]),
                            MarkedNotAvailable = Yes(row.Values[10])
                        });

                    if (outstanding.Count == 0)
                    {
                        continue;
                    }

                    string supplier_email = Text(row.Values[12]).Trim();
                    if (supplier_email.Length == 0)
                    {
                        // No address on file to send to: that receipt is skipped rather than blocking
                        // the rest.
                        continue;
                    }

                    Request request;

                    if (!by_supplier.TryGetValue(supplier_email, out request))
                    {
                        request = new Request
                        {
                            To = supplier_email,
                            SupplierName = Text(row.Values[11]),
                            PurchaseOrderNo = Text(row.Values[0]),
                            ReceivedOn = When(row.Values[3])
                        };

                        by_supplier.Add(supplier_email, request);
                        requests.Add(request);
                    }

                    request.Lines.Add(new Line
                    {
                        ItemNo = Text(row.Values[1]),
                        DeliveryNoteNo = Text(row.Values[2]),
                        Outstanding = outstanding
                    });
                }

                if (requests.Count == 0)
                {
                    return;
                }

                tblPersonnel sender = LogisticsSender() ?? bookedInBy;
                if (sender == null)
                {
                    return;
                }

                string replyTo = ConfiguredAddress();

                foreach (Request request in requests)
                {
                    Queue(request, sender, replyTo);
                }
            }
            catch
            {
                // A request that cannot be raised must not undo a booking-in that has already been
                // confirmed.
            }
        }

        static void Queue(Request request, tblPersonnel sender, string replyTo)
        {
            // Saved as waiting to send; the configured Logistics address goes in the body as the
            // reply address.
            tblEmails email = new tblEmails()
            {
                Sender_ID = sender,
                To = request.To,
                CC = string.Empty,
                BCC = string.Empty,
                Subject = Subject(request.PurchaseOrderNo, SharedDeliveryNote(request.Lines)),
                Body = BodyHtml(request.SupplierName, request.PurchaseOrderNo, request.ReceivedOn,
                                request.Lines, replyTo),
                isHTML = true,
                Status = "Waiting to send",
                Date_Sent = DateTime.Now
            };

            email.Save();
        }

        /// <summary>
        /// The positive ids, deduplicated, as a comma-separated list for an <c>IN</c> predicate.
        /// </summary>
        static string Ids(IList<int> deliveryNoteDetailIds)
        {
            if (deliveryNoteDetailIds == null)
            {
                return string.Empty;
            }

            StringBuilder ids = new StringBuilder();
            List<int> seen = new List<int>();

            foreach (int delivery_note_id in deliveryNoteDetailIds)
            {
                if (delivery_note_id <= 0 || seen.Contains(delivery_note_id))
                {
                    continue;
                }

                seen.Add(delivery_note_id);

                if (ids.Length > 0)
                {
                    ids.Append(',');
                }

                ids.Append(delivery_note_id);
            }

            return ids.ToString();
        }

        /// <summary>
        /// The configured Logistics address, or an empty string where it is not set or cannot be read.
        /// </summary>
        static string ConfiguredAddress()
        {
            try
            {
                tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>(AddressSetting);

                return setting == null ? string.Empty : Convert.ToString(setting.StringValue).Trim();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The personnel record whose work mailbox is the configured address, or nothing.
        /// </summary>
        static tblPersonnel LogisticsSender()
        {
            string address = ConfiguredAddress();
            if (address.Length == 0)
            {
                return null;
            }

            try
            {
                XPCollection<tblPersonnel> people = new XPCollection<tblPersonnel>(Session.DefaultSession);
                people.CriteriaString = "Email_Work = '" + address.Replace("'", "''") + "'";
                people.TopReturnedObjects = 1;

                return people.Count > 0 ? people[0] : null;
            }
            catch
            {
                return null;
            }
        }

        static bool Yes(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        static string Text(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value);
        }

        static DateTime When(object value)
        {
            return value == null || value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        /// <summary>
        /// One delivery note line and the certificates it is still owed.
        /// </summary>
        public sealed class Line
        {
            public string ItemNo { get; set; }
            public string DeliveryNoteNo { get; set; }
            public IList<string> Outstanding { get; set; }
        }

        sealed class Request
        {
            public string To;
            public string SupplierName;
            public string PurchaseOrderNo;
            public DateTime ReceivedOn;
            public readonly List<Line> Lines = new List<Line>();
        }
    }
}
