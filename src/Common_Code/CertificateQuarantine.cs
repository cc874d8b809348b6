using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Decides whether a supplier's certification has been delivered for a bought-out part, and
    /// therefore whether work on that routing stage may be booked on.
    /// </summary>
    public static class CertificateQuarantine
    {
        /// <summary>
        /// What a certificate number recorded as missing holds. Compared without regard to case.
        /// </summary>
        public const string NoCertificate = "MISSING";

        /// <summary>
        /// Which of the certificates a delivery line is required to carry is not yet on file. Empty when
        /// there is nothing to hold it for, including when the line is marked as having no certificate
        /// available.
        /// </summary>
        public static List<string> Outstanding(Receipt receipt)
        {
            List<string> outstanding = new List<string>();

            if (receipt == null || receipt.MarkedNotAvailable)
            {
                return outstanding;
            }

            if (receipt.CertificateOfConformityRequired && NotRecorded(receipt.CertificateOfConformityNo))
            {
                outstanding.Add("Certificate of Conformity");
            }

            if (receipt.CertificateOfAnalysisRequired && NotRecorded(receipt.CertificateOfAnalysisNo))
            {
                outstanding.Add("Certificate of Analysis");
            }

            if (receipt.MaterialTestCertificateRequired && NotRecorded(receipt.MaterialTestCertificateNo))
            {
                outstanding.Add("Material Test Certificate");
            }

            return outstanding;
        }

        /// <summary>
        /// Whether booking the stage on must be refused.
        /// </summary>
        public static bool Holds(Receipt receipt)
        {
            return Outstanding(receipt).Count > 0;
        }

        public static bool AnythingHeld(IEnumerable<Receipt> receipts)
        {
            if (receipts == null)
            {
                return false;
            }

            foreach (Receipt receipt in receipts)
            {
                if (Holds(receipt))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// What goes in the message box, so that a refusal is never mistaken for a programming fault.
        /// </summary>
        public static string Explain(IEnumerable<Receipt> receipts)
        {
            if (receipts == null)
            {
                return string.Empty;
            }

            StringBuilder message = new StringBuilder();

            foreach (Receipt receipt in receipts)
            {
                List<string> missing = Outstanding(receipt);
                if (missing.Count == 0)
                {
                    continue;
                }

                if (message.Length == 0)
                {
                    message.Append("This stage is waiting on paperwork and cannot be booked on yet:").Append(Environment.NewLine);
                }

                // Each line names its item and the delivery note it arrived on.
                message.Append(Environment.NewLine).Append("    ")
                       .Append(string.IsNullOrEmpty(receipt.ItemNo) ? "Delivery" : receipt.ItemNo)
                       .Append(" on delivery note ")
                       .Append(string.IsNullOrEmpty(receipt.DeliveryNoteNo) ? "(none recorded)" : receipt.DeliveryNoteNo)
                       .Append(" - ").Append(string.Join(", ", missing.ToArray()));
            }

            if (message.Length > 0)
            {
                message.Append(Environment.NewLine).Append(Environment.NewLine)
                       .Append("Goods-in can release it by entering the certificate number against that ")
                       .Append("delivery, or by recording that no certificate is available.");
            }

            return message.ToString();
        }

        /// <summary>
        /// Not on file: empty, blank, or the MISSING marker.
        /// </summary>
        static bool NotRecorded(string certificateNo)
        {
            if (string.IsNullOrEmpty(certificateNo))
            {
                return true;
            }

            string held = certificateNo.Trim();
            return held.Length == 0 || string.Equals(held, NoCertificate, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Every delivery note line received against the required deliveries of one routing stage of a
        /// works order, with which certificates each one carries - or does not.
        /// </summary>
        public static List<Receipt> For(int worksOrderNo, int routingStage)
        {
            List<Receipt> receipts = new List<Receipt>();

            if (worksOrderNo <= 0)
            {
                return receipts;
            }

            string sql =
                "SELECT d.C_Of_C_Required, d.C_of_A_Required, d.MTC_Required, " +
                "       n.C_of_C_No, n.C_Of_A_No, n.MTC_No, " +
                "       n.C_of_C_Not_Available, n.Delivery_Note_No, n.Date_Received, " +
                "       d.Item_No " +
                "FROM tblPurchaseOrderRequiredDeliveries r " +
                "INNER JOIN tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails l " +
                "ON l.RequieredDelivery = r.ID " +
                "INNER JOIN tblPurchaseOrderDeliveryNoteDetails n ON n.ID = l.DeliveryNote " +
                "INNER JOIN tblPurchaseOrderDetails d ON d.Detail_ID = r.POD_ID " +
                "WHERE r.Works_Order_No = " + worksOrderNo + " " +
                " AND r.Routing_Stage = " + routingStage;

            try
            {
                SelectedData data = Session.DefaultSession.ExecuteQuery(sql);

                if (data == null || data.ResultSet == null || data.ResultSet.Length == 0)
                {
                    return receipts;
                }

                foreach (SelectStatementResultRow row in data.ResultSet[0].Rows)
                {
                    receipts.Add(new Receipt
                    {
                        WorksOrderNo = worksOrderNo,
                        RoutingStage = routingStage,
                        CertificateOfConformityRequired = Yes(row.Values[0]),
                        CertificateOfAnalysisRequired = Yes(row.Values[1]),
                        MaterialTestCertificateRequired = Yes(row.Values[2]),
                        CertificateOfConformityNo = Text(row.Values[3]),
                        CertificateOfAnalysisNo = Text(row.Values[4]),
                        MaterialTestCertificateNo = Text(row.Values[5]),
                        MarkedNotAvailable = Yes(row.Values[6]),
                        DeliveryNoteNo = Text(row.Values[7]),
                        ReceivedOn = When(row.Values[8]),
                        ItemNo = Text(row.Values[9])
                    });
                }
            }
            catch
            {
                // Where the database cannot be read the work cannot be shown to be clear, so the failure is passed on.
                throw;
            }

            return receipts;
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
        /// What one delivery note line was required to carry, and what goods-in has recorded against it,
        /// keyed to the works order and routing stage it was bought for.
        /// </summary>
        public sealed class Receipt
        {
            public int WorksOrderNo { get; set; }
            public int RoutingStage { get; set; }
            public bool CertificateOfConformityRequired { get; set; }
            public bool CertificateOfAnalysisRequired { get; set; }
            public bool MaterialTestCertificateRequired { get; set; }
            public string CertificateOfConformityNo { get; set; }
            public string CertificateOfAnalysisNo { get; set; }
            public string MaterialTestCertificateNo { get; set; }
            public bool MarkedNotAvailable { get; set; }
            public string DeliveryNoteNo { get; set; }
            public DateTime ReceivedOn { get; set; }
            public string ItemNo { get; set; }
        }
    }
}
