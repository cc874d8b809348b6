using System;
using System.Collections.Generic;
using NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    /// The one answer to "is this person's data complete?".
    public static class PersonnelDataCompleteness
    {
        // A leaver, prospective employee, or non-personnel account has no
        // personal details being withheld.
        public const string CurrentEmployeeCondition =
            "ISNULL(Leaver,0) = 0 " +
            "AND ISNULL(Potential_Employee,0) = 0 " +
            "AND ISNULL(Non_Personnel_Account,0) = 0";

        /// <summary>
        /// One row of the completeness rules: a label, a SQL predicate over tblPersonnel, and the
        /// tab to send someone to.
        /// </summary>
        public sealed class Check
        {
            /// <summary>
            /// Also the key MyPersonnelDetails looks sections up by, compared without regard to
            /// case, so renaming one breaks that lookup with an exception.
            /// </summary>
            public string MissingType;
            /// <summary>
            /// Raw SQL dropped straight into a WHERE or CASE, so it must stand alone in brackets
            /// and may refer to tblPersonnel by that name in subqueries.
            /// </summary>
            public string Condition;   // reads as "this is missing"
            public string Tab;         // where to put it right
        }

        /// <summary>
        /// Order is kept when the predicates are joined. The Pay History checks are split so that
        /// no pay record at all and pay starting late each get their own label, never both at once.
        /// </summary>
        public static readonly Check[] Checks = new[]
        {
            // Payroll cannot run without these, and tax cannot be worked out.
            new Check { MissingType = "National Insurance Number",
                Condition = "ISNULL(NI_No,'') = ''",
                Tab = "tpPayroll" },

            // Required for state pension and payroll.
            new Check { MissingType = "Date of Birth",
                Condition = "DOB IS NULL",
                Tab = "tpGeneral" },

            new Check { MissingType = "Next of Kin Details",
                Condition = "ISNULL(NOKName,'') = '' OR ISNULL(NOKTelephone,'') = ''",
                Tab = "tpOther" },

            new Check { MissingType = "Home Address",
                Condition = "ISNULL(Address_1,'') = '' OR ISNULL(Town_City,'') = '' " +
                            "OR ISNULL(Postcode,'') = ''",
                Tab = "tpGeneral" },

            new Check { MissingType = "Contact Details",
                Condition = "ISNULL(Email_Private,'') = '' AND ISNULL(Email_Work,'') = '' " +
                            "AND ISNULL(Home_Tel_No,'') = '' AND ISNULL(Mobile_Tel_No,'') = ''",
                Tab = "tpGeneral" },

            new Check { MissingType = "Bank Details",
                Condition = "ISNULL(Bank_Account_No,'') = '' " +
                            "OR ISNULL(Bank_Account_Sort_Code,'') = '' " +
                            "OR ISNULL(Bank_Account_Name,'') = ''",
                Tab = "tpBank" },

            new Check { MissingType = "Start Date",
                Condition = "Starting_Date_P IS NULL",
                Tab = "tpGeneral" },

            new Check { MissingType = "Tax Code",
                Condition = "ISNULL(Tax_Code,'') = ''",
                Tab = "tpTaxAndNi" },

            new Check { MissingType = "NI Category",
                Condition = "ISNULL(NI_Category,'') = ''",
                Tab = "tpTaxAndNi" },

            // A current employee with no pay record at all cannot be paid.
            new Check { MissingType = "Pay History",
                Condition = "NOT EXISTS (SELECT 1 FROM tblPersonnelPayHistory h " +
                            "WHERE h.Personnel_ID = tblPersonnel.Personnel_ID)",
                Tab = "tpPayroll" },

            // Pay history that starts after they joined leaves part of their
            // wages unrecorded.
            new Check { MissingType = "Pay History From Their Start Date",
                Condition = "Starting_Date_P IS NOT NULL " +
                            "AND EXISTS (SELECT 1 FROM tblPersonnelPayHistory h " +
                            "            WHERE h.Personnel_ID = tblPersonnel.Personnel_ID) " +
                            "AND (SELECT MIN(h.From_Date) FROM tblPersonnelPayHistory h " +
                            "     WHERE h.Personnel_ID = tblPersonnel.Personnel_ID) " +
                            "> Starting_Date_P",
                Tab = "tpPayroll" },

            // A 0.00 Contracted_Hrs on the current pay record is treated as
            // missing, not as data.
            new Check { MissingType = "Contracted Hours",
                Condition = "EXISTS (SELECT 1 FROM tblPersonnelPayHistory h " +
                            "        WHERE h.Personnel_ID = tblPersonnel.Personnel_ID " +
                            "          AND h.From_Date = (SELECT MAX(h2.From_Date) " +
                            "                             FROM tblPersonnelPayHistory h2 " +
                            "                             WHERE h2.Personnel_ID = tblPersonnel.Personnel_ID " +
                            "                               AND h2.From_Date <= CURRENT_TIMESTAMP) " +
                            "          AND ISNULL(h.Contracted_Hrs,0) = 0)",
                Tab = "tpPayroll" },

            // Anyone with a clock number needs a personal email address.
            new Check { MissingType = "Personal Email Address",
                Condition = "ISNULL(Email_Private,'') = '' AND ISNULL(Clock_No,0) > 0",
                Tab = "tpGeneral" }
        };

        /// Predicate for "anything is missing", for a WHERE that filters by it.
        public static string AnyMissingCondition()
        {
            // Each predicate is wrapped in brackets first, so an inner OR such as the Next of Kin
            // one cannot bind to the AND of a surrounding WHERE.
            List<string> terms = new List<string>();
            foreach (Check check in Checks)
                terms.Add("(" + check.Condition + ")");
            // With an empty Checks array this would return an empty string, which is not a valid
            // predicate.
            return string.Join(" OR ", terms.ToArray());
        }
    }
}
