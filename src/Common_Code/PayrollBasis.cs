using System;
using System.Collections.Generic;
using System.Globalization;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Works out whether the payroll details recorded against an employee are enough to pay them, and spells
    /// out the paperwork each of the options on the employee's Payroll tab corresponds to.
    /// </summary>
    /// <remarks>
    /// Nothing here opens a database connection, and nothing here works out any pay. What is recorded
    /// against the employee can be checked on its own, and the options are described in plain words so that
    /// nobody has to look up which category or which declaration an employee is using.
    /// </remarks>
    public static class PayrollBasis
    {
        /// <summary>
        /// One choice offered for a field.
        /// </summary>
        public sealed class Option
        {
            public Option(string code, string description)
            {
                Code = code;
                Description = description;
            }

            public string Code { get; private set; }
            public string Description { get; private set; }

            public override string ToString()
            {
                // A blank code, as the no-plan student loan option has, prints the description
                // alone rather than " - " followed by it.
                return Code.Length == 0 ? Description : Code + " - " + Description;
            }
        }

        /// <summary>
        /// How an employee's tax is worked out.
        /// </summary>
        public static class TaxBasis
        {
            public const string Cumulative = "Cumulative";
            public const string Week1Month1 = "Week 1 / Month 1";

            public static readonly Option[] Options = new[]
            {
                new Option(Cumulative, "the year so far is taken into account"),
                new Option(Week1Month1, "each period on its own, ignoring the year so far"),
            };

            public static bool IsKnown(string basis)
            {
                // Only these two spellings count, ignoring case and surrounding spaces; a blank or
                // null basis is never known.
                return Matches(basis, Cumulative) || Matches(basis, Week1Month1);
            }
        }

        /// <summary>
        /// The category letter that decides which NI percentages apply to an employee.
        /// </summary>
        public static class NiCategory
        {
            public static readonly Option[] Options = new[]
            {
                new Option("A", "standard rate - most employees"),
                new Option("H", "apprentice under 25"),
                new Option("M", "under 21"),
                new Option("V", "veteran, first year of civilian employment"),
                new Option("C", "over State Pension age"),
                new Option("B", "married woman or widow paying the reduced rate"),
                new Option("J", "deferred - already paying the maximum in another job"),
                new Option("Z", "under 21, deferred - paying in another job"),
                new Option("X", "no National Insurance liability"),
                new Option("F", "Freeport site - standard rate"),
                new Option("I", "Freeport site - reduced rate"),
                new Option("S", "Freeport site - over State Pension age"),
                new Option("L", "Freeport site - deferred"),
                new Option("N", "Investment Zone site - standard rate"),
                new Option("E", "Investment Zone site - reduced rate"),
                new Option("K", "Investment Zone site - over State Pension age"),
                new Option("D", "Investment Zone site - deferred"),
            };

            public static bool IsKnown(string letter)
            {
                // A null or blank letter is never known, because no category option has an empty
                // code.
                return Find(Options, letter) != null;
            }

            /// <summary>
            /// The plain-English meaning of a letter, or null if the letter is not known.
            /// </summary>
            public static string Describe(string letter)
            {
                Option o = Find(Options, letter);
                return o == null ? null : o.Description;
            }
        }

        /// <summary>
        /// The P45, or the lack of one, that a new starter declares.
        /// </summary>
        public static class StarterDeclaration
        {
            public static readonly Option[] Options = new[]
            {
                new Option("A", "first job since 6 April, and no other taxable income since"),
                new Option("B", "their only job now, but there has been another since 6 April"),
                new Option("C", "they have another job or a pension as well"),
            };

            public static bool IsKnown(string declaration)
            {
                // A null or blank declaration is not known here; the check treats a blank
                // declaration as missing before it gets this far.
                return Find(Options, declaration) != null;
            }
        }

        /// <summary>
        /// How a director has their NI worked out.
        /// </summary>
        public static class DirectorNiMethod
        {
            public const string Annual = "Annual";
            public const string Alternative = "Alternative";

            public static readonly Option[] Options = new[]
            {
                new Option(Annual, "standard: nothing until the annual threshold is passed"),
                new Option(Alternative, "period by period, put right in the final period"),
            };

            public static bool IsKnown(string method)
            {
                return Matches(method, Annual) || Matches(method, Alternative);
            }
        }

        /// <summary>
        /// The student loan plan, or none at all.
        /// </summary>
        public static class StudentLoanPlan
        {
            // The empty string stands for no plan.
            public const string None = "";

            /// <summary>
            /// The first option's empty code means Find matches a blank or null plan to it, so
            /// IsKnown("") is true.
            /// </summary>
            public static readonly Option[] Options = new[]
            {
                new Option(None, "not repaying a student loan"),
                new Option("Plan 1", "started before September 2012, or Northern Ireland"),
                new Option("Plan 2", "England or Wales, started September 2012 to July 2023"),
                new Option("Plan 4", "Scotland"),
                new Option("Plan 5", "England or Wales, started August 2023 or later"),
            };

            public static bool IsKnown(string plan)
            {
                // True for a blank or null plan as well, since Find turns null into an empty
                // string and the no-plan option has that code.
                return Find(Options, plan) != null;
            }
        }

        /// <summary>
        /// A pair of choices for the yes-or-no fields on the Payroll tab, each offered with what it means
        /// for that field.
        /// </summary>
        public static class YesNo
        {
            public const string Yes = "Yes";
            public const string No = "No";

            /// <summary>
            /// The two choices, each with what it means for that particular field.
            /// </summary>
            public static Option[] Meaning(string yesMeans, string noMeans)
            {
                // A new array on every call, so each field's options can be changed without
                // touching another field's.
                return new[] { new Option(Yes, yesMeans), new Option(No, noMeans) };
            }

            /// <summary>
            /// Returns true, false or null where nothing has been answered at all.
            /// </summary>
            public static bool? Read(string value)
            {
                // Anything other than Yes or No, including a typo, reads as null, the same as
                // nothing answered.
                if (Matches(value, Yes)) return true;
                if (Matches(value, No)) return false;
                return null;
            }

            public static string Write(bool? flag)
            {
                // Null writes back as an empty string, which Read turns into null again, so the
                // round trip holds.
                if (!flag.HasValue) return string.Empty;
                return flag.Value ? Yes : No;
            }
        }

        public static class HolidayPaid
        {
            public static readonly Option[] Options = YesNo.Meaning(
                "their holiday is paid", "their holiday is unpaid");
        }

        public static class HolidayEnhancement
        {
            public static readonly Option[] Options = YesNo.Meaning(
                "holiday is paid at the enhanced rate", "holiday is paid at the basic rate");
        }

        /// <summary>
        /// How the employee's pension contribution is taken out of pay.
        /// </summary>
        public static class PensionContributionMethod
        {
            public const string SalarySacrifice = "Salary sacrifice";
            public const string NetPayArrangement = "Net pay arrangement";
            public const string ReliefAtSource = "Relief at source";

            public static readonly Option[] Options = new[]
            {
                new Option(SalarySacrifice, "pay is given up before tax and NI are worked out"),
                new Option(NetPayArrangement, "taken from pay before tax, but after NI"),
                new Option(ReliefAtSource, "taken from pay after tax; the scheme reclaims the basic rate"),
            };

            public static bool IsKnown(string method)
            {
                return Find(Options, method) != null;
            }
        }

        /// <summary>
        /// Whether an employee is currently in the pension scheme.
        /// </summary>
        public static class PensionStatus
        {
            public const string Active = "Active";
            public const string OptedOut = "Opted out";
            public const string Postponed = "Postponed";
            public const string Ceased = "Ceased";

            public static readonly Option[] Options = new[]
            {
                new Option(Active, "in the scheme and contributing"),
                new Option(OptedOut, "declined, or opted out after being enrolled"),
                new Option(Postponed, "enrolment deferred - not in the scheme yet"),
                new Option(Ceased, "membership has ended"),
            };

            public static bool IsKnown(string status)
            {
                return Find(Options, status) != null;
            }
            /// <summary>
            /// Only Active counts as in the scheme; Postponed, Opted out and Ceased all count as
            /// out of it.
            /// </summary>
            public static bool MeansInScheme(string status)
            {
                return Matches(status, Active);
            }
        }

        /// <summary>
        /// Finds the option with the given code, ignoring case and surrounding spaces; null if it is not
        /// one of the options.
        /// </summary>
        public static Option Find(Option[] options, string code)
        {
            if (options == null) return null;
            // Null is searched for as an empty string, so a null code matches an option whose code
            // is empty.
            string wanted = code == null ? string.Empty : code.Trim();
            for (int i = 0; i < options.Length; i++)
            {
                // The first matching option is returned, so a code listed twice only ever finds
                // its first entry.
                if (string.Equals(options[i].Code, wanted, StringComparison.OrdinalIgnoreCase))
                {
                    return options[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The employee's Payroll tab details, gathered up. Every field may be blank or null because nothing
        /// has been recorded yet.
        /// </summary>
        public sealed class Employee
        {
            public string TaxCode;
            public string TaxBasis;
            public string NiCategory;
            public string StarterDeclaration;

            /// <summary>
            /// The previous pay and tax from the employee's P45. Both need a value: one recorded without the
            /// other is reported as a problem.
            /// </summary>
            public double? P45PreviousPay;
            public double? P45PreviousTax;

            public bool IsDirector;
            public DateTime? DirectorAppointedOn;

            /// <summary>
            /// Annual or Alternative, and only wanted while <see cref="IsDirector"/> is true.
            /// </summary>
            public string DirectorNiMethod;

            public bool InPensionScheme;

            /// <summary>
            /// The employee's contribution, entered either as a rate or as a fixed figure (<see cref="PensionEmployeeAmount"/>).
            /// Only one of the two may be recorded.
            /// </summary>
            public double? PensionEmployeePercent;
            public double? PensionEmployerPercent;

            /// <summary>
            /// Blank, if no student loan is being repaid.
            /// </summary>
            public string StudentLoanPlan;
            public bool PostgraduateLoan;

            public bool? HolidayPaid;
            public bool? HolidayEnhancement;

            /// <summary>Active, Opted out, Postponed or Ceased.</summary>
            public string PensionStatus;

            /// <summary>When the status above last changed.</summary>
            public DateTime? PensionStatusFrom;

            /// <summary>Salary sacrifice, net pay arrangement, or relief at source.</summary>
            public string PensionContributionMethod;

            /// <summary>The contribution taken as a fixed figure rather than as a rate.</summary>
            public double? PensionEmployeeAmount;

            /// <summary>An extra on top of the main contribution.</summary>
            public double? PensionAdditionalAmount;
        }

        /// <summary>
        /// What is and is not recorded, so the Payroll tab can say so rather than leaving the screen to guess.
        /// </summary>
        /// <remarks>
        /// Splitting <c>Missing</c> from <c>Problems</c> matters. Something missing means the tab is not filled
        /// in yet; something wrong means a value is recorded that is not recognised or disagrees with another,
        /// which has to be put right before it is trusted.
        /// </remarks>
        public sealed class Review
        {
            public Review()
            {
                Missing = new List<string>();
                Problems = new List<string>();
            }

            public List<string> Missing { get; private set; }
            public List<string> Problems { get; private set; }

            public bool Ready
            {
                // Ready needs both lists empty; a single unrecognised value holds the employee
                // back as much as a missing one.
                get { return Missing.Count == 0 && Problems.Count == 0; }
            }

            public string Summary()
            {
                // Problems are reported ahead of anything missing, and when there are problems the
                // missing items are not listed at all.
                if (Problems.Count > 0)
                {
                    return "Needs putting right: " + string.Join("; ", Problems.ToArray());
                }
                if (Missing.Count > 0)
                {
                    return "Not enough yet to work out wages - still needed: " +
                        string.Join("; ", Missing.ToArray()) + ".";
                }
                return "Enough is recorded here to work wages out from.";
            }
        }

        /// <summary>
        /// Looks at an employee's Payroll tab details and says what is still needed to pay them, and what on
        /// it cannot be understood.
        /// </summary>
        public static Review Check(Employee employee)
        {
            Review review = new Review();
            // A null employee is checked as an empty one, so every required field comes back as
            // missing rather than throwing.
            if (employee == null) employee = new Employee();

            // Each check only adds to the lists, so the order here is the order the messages
            // appear in the summary.
            CheckTaxCode(employee, review);
            CheckTaxBasis(employee, review);
            CheckNiCategory(employee, review);
            CheckStartingPosition(employee, review);
            CheckDirector(employee, review);
            CheckPension(employee, review);
            CheckStudentLoan(employee, review);
            CheckHolidayPay(employee, review);
            return review;
        }

        private static void CheckTaxCode(Employee employee, Review review)
        {
            // TaxCode.Parse already says what is wrong with a code.
            TaxCode.Parsed code = TaxCode.Parse(employee.TaxCode);

            // A blank code is missing, not wrong, and is not also reported as a problem.
            if (code.IsBlank)
            {
                review.Missing.Add("a tax code");
                return;
            }

            if (!code.IsValid)
            {
                // The wording of the problem comes from the parsed code itself.
                review.Problems.Add(code.Problem);
            }
        }

        private static void CheckTaxBasis(Employee employee, Review review)
        {
            if (IsBlank(employee.TaxBasis))
            {
                review.Missing.Add("the tax calculation basis");
                return;
            }

            if (!TaxBasis.IsKnown(employee.TaxBasis))
            {
                // The value is trimmed before it is quoted, so "  Weekly " is shown as 'Weekly'.
                review.Problems.Add("'" + employee.TaxBasis.Trim() +
                    "' is not a tax calculation basis - it is either Cumulative or Week 1 / Month 1");
            }
        }

        private static void CheckNiCategory(Employee employee, Review review)
        {
            if (IsBlank(employee.NiCategory))
            {
                review.Missing.Add("an NI category letter");
                return;
            }

            if (!NiCategory.IsKnown(employee.NiCategory))
            {
                review.Problems.Add("'" + employee.NiCategory.Trim() + "' is not an NI category letter");
            }
        }

        private static void CheckStartingPosition(Employee employee, Review review)
        {
            bool hasP45Pay = employee.P45PreviousPay.HasValue;
            bool hasP45Tax = employee.P45PreviousTax.HasValue;

            // Only one of the two half-recorded messages can be given, because the two conditions
            // cannot both hold.
            if (hasP45Pay && !hasP45Tax)
            {
                review.Problems.Add("the P45 previous pay is recorded without the tax paid on it");
            }
            else if (hasP45Tax && !hasP45Pay)
            {
                review.Problems.Add("the P45 previous tax is recorded without the pay it was paid on");
            }

            // A negative previous pay is reported even when the tax is missing too, so both
            // problems can appear together.
            if (hasP45Pay && employee.P45PreviousPay.Value < 0)
            {
                review.Problems.Add("the P45 previous pay cannot be a negative figure");
            }

            if (IsBlank(employee.StarterDeclaration))
            {
                // A P45 stands in for the declaration - they are alternatives, not things done one after the other.
                if (!hasP45Pay && !hasP45Tax)
                {
                    review.Missing.Add("a starter declaration, or the figures from their P45");
                }
            }
            else if (!StarterDeclaration.IsKnown(employee.StarterDeclaration))
            {
                review.Problems.Add("'" + employee.StarterDeclaration.Trim() +
                    "' is not a starter declaration - they are A, B and C");
            }
        }

        private static void CheckDirector(Employee employee, Review review)
        {
            if (employee.IsDirector)
            {
                // The appointment date and the NI method are checked separately, so a director can
                // have both listed as missing.
                if (!employee.DirectorAppointedOn.HasValue)
                {
                    review.Missing.Add("the date they were appointed a director");
                }

                if (IsBlank(employee.DirectorNiMethod))
                {
                    review.Missing.Add("which director NI method to use");
                }
                else if (!DirectorNiMethod.IsKnown(employee.DirectorNiMethod))
                {
                    review.Problems.Add("'" + employee.DirectorNiMethod.Trim() +
                        "' is not a director NI method - it is Annual or Alternative");
                }
            }
            else if (employee.DirectorAppointedOn.HasValue || !IsBlank(employee.DirectorNiMethod))
            {
                review.Problems.Add("director details are recorded for somebody not marked as a director");
            }
        }

        private static void CheckPension(Employee employee, Review review)
        {
            bool hasRate = employee.PensionEmployeePercent.HasValue;
            bool hasAmount = employee.PensionEmployeeAmount.HasValue;

            if (employee.InPensionScheme)
            {
                // A rate or an amount is enough, and when neither is recorded one missing item is
                // given, not two.
                if (!hasRate && !hasAmount)
                {
                    review.Missing.Add("the employee's pension contribution, as a rate or an amount");
                }
                if (!employee.PensionEmployerPercent.HasValue)
                {
                    review.Missing.Add("the employer's pension contribution rate");
                }
                // Only a blank method counts as missing here; a method that is not recognised is
                // reported by CheckPensionMethod, which runs whatever the scheme flag says.
                if (IsBlank(employee.PensionContributionMethod))
                {
                    review.Missing.Add("how the pension contribution is taken");
                }
            }
            else if (hasRate || hasAmount ||
                     employee.PensionEmployerPercent.HasValue || employee.PensionAdditionalAmount.HasValue)
            {
                review.Problems.Add("pension contributions are recorded for somebody not in the scheme");
            }

            // Reported whether or not they are in the scheme, so an employee outside it with both
            // recorded gets two problems.
            if (hasRate && hasAmount)
            {
                review.Problems.Add("the employee's pension contribution is recorded twice, once as a rate " +
                    "and once as an amount - only one of them can apply");
            }

            // The range and sign checks run whatever the scheme flag says, so a figure that is
            // both out of range and recorded for a non-member gives two problems.
            CheckPercentage(employee.PensionEmployeePercent, "employee", review);
            CheckPercentage(employee.PensionEmployerPercent, "employer", review);
            CheckAmount(employee.PensionEmployeeAmount, "employee pension contribution", review);
            CheckAmount(employee.PensionAdditionalAmount, "additional pension contribution", review);
            CheckPensionMethod(employee, review);
            CheckPensionStatus(employee, review);
        }

        private static void CheckAmount(double? amount, string what, Review review)
        {
            if (amount.HasValue && amount.Value < 0)
            {
                review.Problems.Add("the " + what + " cannot be a negative amount");
            }
        }

        private static void CheckPensionMethod(Employee employee, Review review)
        {
            // A blank method is only an issue for a scheme member, and CheckPension has already
            // reported that as missing.
            if (IsBlank(employee.PensionContributionMethod)) return;

            if (!PensionContributionMethod.IsKnown(employee.PensionContributionMethod))
            {
                review.Problems.Add("'" + employee.PensionContributionMethod.Trim() +
                    "' is not a pension contribution method");
            }
        }

        private static void CheckPensionStatus(Employee employee, Review review)
        {
            if (IsBlank(employee.PensionStatus))
            {
                if (employee.PensionStatusFrom.HasValue)
                {
                    review.Problems.Add("a pension status date is recorded with no status against it");
                }
                // With no status there is nothing for it to disagree with, so the scheme tick is
                // not compared.
                return;
            }

            if (!PensionStatus.IsKnown(employee.PensionStatus))
            {
                review.Problems.Add("'" + employee.PensionStatus.Trim() + "' is not a pension status");
                // An unrecognised status is not compared with the scheme tick, so it gives one
                // problem rather than two.
                return;
            }

            // Flags an employee ticked into the scheme whose status is Opted out, Postponed or
            // Ceased, and also one marked Active who is not ticked in.
            if (PensionStatus.MeansInScheme(employee.PensionStatus) != employee.InPensionScheme)
            {
                review.Problems.Add(employee.InPensionScheme
                    ? "the pension status says " + employee.PensionStatus.Trim().ToLowerInvariant() +
                      ", but they are ticked as being in the scheme on the Payroll tab"
                    : "the pension status says active, but they are not ticked as being in the scheme on the Payroll tab");
            }
        }

        private static void CheckHolidayPay(Employee employee, Review review)
        {
            // Enhanced rate with unpaid holiday is a contradiction - there is nothing for the enhanced rate to
            // be an enhancement of.
            if (employee.HolidayEnhancement == true && employee.HolidayPaid == false)
            {
                review.Problems.Add("holiday is recorded as paid at the enhanced rate for somebody whose " +
                    "holiday is not paid");
            }
        }

        private static void CheckPercentage(double? percent, string whose, Review review)
        {
            if (!percent.HasValue) return;

            // Both 0 and 100 are allowed. For example 5.5 passes, while 120 is reported as "120%".
            if (percent.Value < 0 || percent.Value > 100)
            {
                review.Problems.Add("the " + whose + " pension rate of " +
                    percent.Value.ToString("0.##", CultureInfo.InvariantCulture) + "% is not a percentage");
            }
        }

        private static void CheckStudentLoan(Employee employee, Review review)
        {
            // A blank plan means no loan, so it is neither missing nor a problem.
            if (IsBlank(employee.StudentLoanPlan)) return;

            if (!StudentLoanPlan.IsKnown(employee.StudentLoanPlan))
            {
                review.Problems.Add("'" + employee.StudentLoanPlan.Trim() + "' is not a student loan plan");
            }
        }

        private static bool Matches(string value, string expected)
        {
            // Only the value is trimmed; the expected text must already be in its trimmed form.
            return value != null && string.Equals(value.Trim(), expected, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsBlank(string value)
        {
            // A value made only of spaces counts as blank.
            return value == null || value.Trim().Length == 0;
        }
    }
}
