using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Database_Objects;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Works out which customer a supplier's work is being done for, and what that supplier owes us on top of
    /// the general quality requirements already recorded against them.
    /// </summary>
    /// <remarks>
    /// The requirements are held in <c>tblSupplierQualityRequirements</c>, one general row and one per
    /// customer, with 0 standing for the general row.
    ///
    /// Getting the customer wrong fails closed on purpose. Work with no matching customer behind it falls
    /// back to the general requirements.
    /// </remarks>
    internal static class SupplierQuality
    {
        /// <summary>
        /// The customer whose work carries its own quality requirements down to suppliers. Matched as part of
        /// a candidate's name, ignoring case.
        /// </summary>
        public const string FlowDownCustomerName = "Telbenia";

        /// <summary>
        /// The company id of a supplier's general requirements row, which applies to all work.
        /// </summary>
        public const int AllWork = 0;

        /// <summary>
        /// Picks the flow-down customer from the candidates, or <see cref="AllWork"/> if none of them is it.
        /// </summary>
        public static int ChooseFlowDownCustomer(IEnumerable<Candidate> candidates)
        {
            // Null or empty input, or no match at all, gives the general row rather than a
            // customer.
            if (candidates == null) return AllWork;

            Candidate match = null;
            foreach (Candidate candidate in candidates)
            {
                if (candidate == null) continue;
                // Companies not marked as customers are skipped even when their name matches.
                if (!candidate.IsCustomer) continue;
                if (candidate.Name == null) continue;
                // This is a substring test, so any name containing the customer name matches,
                // whatever comes before or after it.
                if (candidate.Name.IndexOf(FlowDownCustomerName, StringComparison.OrdinalIgnoreCase) < 0) continue;

                // Where two rows both match, the shorter name wins.
                if (match == null || candidate.Name.Length < match.Name.Length)
                {
                    match = candidate;
                }
            }

            return match == null ? AllWork : match.CompanyId;
        }

        /// <summary>
        /// One company that may be the customer behind a piece of work. Only rows marked as customers are
        /// considered.
        /// </summary>
        internal sealed class Candidate
        {
            public int CompanyId;
            public string Name;
            public bool IsCustomer;
        }

        // ------------------------------------------------------------------
        // What is owed, in words a purchase order can print.
        // ------------------------------------------------------------------

        /// <summary>
        /// The requirements on one row of the table, with nothing left unsaid.
        /// </summary>
        /// <remarks>
        /// A plain type on purpose, so the display functions below need no database. Filled from a row by
        /// <see cref="ForAllWork"/>.
        /// </remarks>
        internal sealed class Requirements
        {
            public bool CertificateOfConformity;
            public bool CertificateOfConformityMaterial;
            public bool CertificateOfConformityMachiningAndProcessing;
            public bool CertificateOfAnalysisMaterial;
            public bool MaterialTestCertificate;
            public bool FirstArticleInspectionReport;
            public bool Testing;
            public bool ExternalReference;
            public string SpecialRequirements;
            public string OtherRequirements;
        }

        // The ticks as a sequence of pairs, in the order they are best said, so that every question is asked
        // of the one list.
        private static List<KeyValuePair<string, bool>> Ticks(Requirements set)
        {
            return new List<KeyValuePair<string, bool>>
            {
                new KeyValuePair<string, bool>("CC with despatch documents", set.CertificateOfConformity),
                new KeyValuePair<string, bool>("CA for the material", set.CertificateOfAnalysisMaterial),
                new KeyValuePair<string, bool>("an MTC for the material", set.MaterialTestCertificate),
                new KeyValuePair<string, bool>("CC for the material", set.CertificateOfConformityMaterial),
                new KeyValuePair<string, bool>("CC for machining and processing",
                    set.CertificateOfConformityMachiningAndProcessing),
                new KeyValuePair<string, bool>("a FAIR", set.FirstArticleInspectionReport),
                new KeyValuePair<string, bool>("testing", set.Testing),
                new KeyValuePair<string, bool>("an external reference", set.ExternalReference),
            };
        }

        /// <summary>
        /// True if nothing at all is recorded - not one tick set and no wording either.
        /// </summary>
        public static bool NothingAsked(Requirements set)
        {
            if (set == null) return true;

            foreach (KeyValuePair<string, bool> tick in Ticks(set))
            {
                if (tick.Value) return false;
            }

            // Wording made only of spaces counts as nothing recorded.
            return !HasText(set.SpecialRequirements) && !HasText(set.OtherRequirements);
        }

        /// <summary>
        /// The requirements, said in plain English. Shown where somebody has to decide what to send with a
        /// piece of work, which is why this is worth a sentence and not just a list of ticks.
        /// </summary>
        public static string Describe(Requirements set)
        {
            if (NothingAsked(set))
            {
                return "Nothing is recorded here, so nothing extra is asked of this supplier.";
            }

            List<string> asks = new List<string>();
            foreach (KeyValuePair<string, bool> tick in Ticks(set))
            {
                if (tick.Value) asks.Add(tick.Key);
            }

            // Reached when there are no ticks but some wording exists, since NothingAsked has
            // already ruled out the case with neither.
            if (asks.Count == 0)
            {
                return "Only the notes below are recorded.";
            }

            return "This supplier owes us " + Join(asks) + ".";
        }

        /// <summary>
        /// What one customer's work asks of this supplier that the general requirements do not, and what the
        /// general requirements ask that this customer's work does not.
        /// </summary>
        /// <remarks>
        /// Deliberately only says what differs. Repeating the general requirements in every customer's
        /// section would hide the one line that actually differs.
        /// </remarks>
        public static string HowItDiffers(Requirements general, Requirements forCustomer)
        {
            // A customer row with nothing on it defers to the general row; it does not mean the
            // supplier owes nothing.
            if (NothingAsked(forCustomer))
            {
                return "Nothing is recorded for this customer, so the general requirements apply.";
            }

            // With no general row, every customer tick is reported as extra and nothing as
            // omitted.
            if (general == null) general = new Requirements();

            List<KeyValuePair<string, bool>> customerTicks = Ticks(forCustomer);
            List<KeyValuePair<string, bool>> generalTicks = Ticks(general);

            List<string> extra = new List<string>();
            for (int i = 0; i < customerTicks.Count; i++)
            {
                if (customerTicks[i].Value && !generalTicks[i].Value)
                {
                    extra.Add(customerTicks[i].Key);
                }
            }

            // And the reverse: ticked generally but not asked for on this customer's work. Worth saying, or
            // somebody working against the note below would assume it is also required.
            List<string> omitted = new List<string>();
            for (int i = 0; i < customerTicks.Count; i++)
            {
                if (generalTicks[i].Value && !customerTicks[i].Value)
                {
                    omitted.Add(customerTicks[i].Key);
                }
            }

            if (extra.Count == 0 && omitted.Count == 0)
            {
                return "The same as the general requirements.";
            }

            StringBuilder sb = new StringBuilder();
            if (extra.Count > 0)
            {
                sb.Append("On top of the general requirements: ").Append(Join(extra)).Append(".");
            }
            if (omitted.Count > 0)
            {
                // Two spaces separate the two sentences when both are present.
                if (sb.Length > 0) sb.Append("  ");
                sb.Append("Not asked for on this customer's work, although it is generally: ")
                  .Append(Join(omitted)).Append(".");
            }
            return sb.ToString();
        }

        // ------------------------------------------------------------------
        // Stamping one onto a purchase order line.
        // ------------------------------------------------------------------

        /// <summary>
        /// The four certificate and test ticks one purchase order line carries, taken from the requirements
        /// they were ticked against.
        /// </summary>
        internal struct OnAPurchaseOrderLine
        {
            public bool CertificateOfConformity;
            public bool CertificateOfAnalysis;
            public bool Testing;
            public bool MaterialTestCertificate;

            public bool Anything
            {
                get
                {
                    return CertificateOfConformity || CertificateOfAnalysis || Testing || MaterialTestCertificate;
                }
            }
        }

        /// <summary>
        /// The ticks a purchase order line carries for a set of requirements.
        /// </summary>
        public static OnAPurchaseOrderLine ForAPurchaseOrderLine(Requirements set)
        {
            OnAPurchaseOrderLine onTheLine = new OnAPurchaseOrderLine();
            if (set == null) return onTheLine;

            // A certificate of conformity is required if any of its three ticks is set.
            onTheLine.CertificateOfConformity = set.CertificateOfConformity
                                              || set.CertificateOfConformityMaterial
                                              || set.CertificateOfConformityMachiningAndProcessing;
            // The first article inspection report and external reference ticks are not carried
            // onto the line.
            onTheLine.CertificateOfAnalysis = set.CertificateOfAnalysisMaterial;
            onTheLine.Testing = set.Testing;
            onTheLine.MaterialTestCertificate = set.MaterialTestCertificate;
            return onTheLine;
        }

        /// <summary>
        /// Why the certificate and test ticks on a line are set, in words that can be read out loud.
        /// </summary>
        /// <remarks>
        /// Returns an empty string when none of them is required, so there is nothing to say.
        /// </remarks>
        public static string WhyTheseAreSet(string supplierName, OnAPurchaseOrderLine onTheLine)
        {
            if (!onTheLine.Anything) return string.Empty;

            List<string> held = new List<string>();
            if (onTheLine.CertificateOfConformity) held.Add("a Certificate of Conformity");
            if (onTheLine.CertificateOfAnalysis) held.Add("a Certificate of Analysis");
            if (onTheLine.Testing) held.Add("testing");
            if (onTheLine.MaterialTestCertificate) held.Add("a Material Test Certificate");

            // A blank or null supplier name falls back to "This supplier".
            string who = HasText(supplierName) ? supplierName.Trim() : "This supplier";
            return who + " requires " + Join(held) + " on everything we buy, so those ticks are set on "
                 + "every line and cannot be taken off here. They are changed on the supplier's GEN/ISO "
                 + "(Supplier) tab.";
        }

        /// <summary>
        /// Reads the general (<see cref="AllWork"/>) requirements row for a supplier.
        /// </summary>
        /// <remarks>
        /// Returns an empty set when there is no session, no supplier, no general row, or the read fails.
        /// </remarks>
        public static Requirements ForAllWork(Session session, int supplierId)
        {
            Requirements set = new Requirements();
            // Zero and negative ids are never looked up, so the general row's own id cannot be
            // asked for as a supplier.
            if (session == null || supplierId <= 0) return set;

            try
            {
                foreach (tblSupplierQualityRequirements row in new XPCollection<tblSupplierQualityRequirements>(
                    session,
                    new BinaryOperator("Company_ID", supplierId)))
                {
                    // 0 is the general row; anything else is somebody's customer and not ours.
                    if (row.For_Company_ID != AllWork) continue;

                    set.CertificateOfConformity = row.C_of_C_Required;
                    set.CertificateOfConformityMaterial = row.C_of_C_Reqd_Mat;
                    set.CertificateOfConformityMachiningAndProcessing = row.C_of_C_Reqd_Mach_Proc;
                    set.CertificateOfAnalysisMaterial = row.C_of_A_Reqd_Mat;
                    set.MaterialTestCertificate = row.MTC_Required;
                    set.FirstArticleInspectionReport = row.FAIR_Reqd;
                    set.Testing = row.Testing_Required;
                    set.ExternalReference = row.External_Ref_Required;
                    set.SpecialRequirements = row.Special_Requirements;
                    set.OtherRequirements = row.Other_Requirements;
                    // Only the first general row found is used; any further general row for the
                    // same supplier is ignored.
                    break;
                }
            }
            catch
            {
                // Fail closed - no requirements rather than a crash or somebody else's set.
                return new Requirements();
            }

            return set;
        }

        // ------------------------------------------------------------------

        private static string Join(List<string> parts)
        {
            // An empty list gives an empty string. For example, three items come out as "a, b and
            // c", with no comma before "and".
            if (parts.Count == 1) return parts[0];

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < parts.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(i == parts.Count - 1 ? " and " : ", ");
                }
                sb.Append(parts[i]);
            }
            return sb.ToString();
        }

        private static bool HasText(string value)
        {
            return value != null && value.Trim().Length > 0;
        }
    }
}
