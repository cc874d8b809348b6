using System;
using System.Collections.Generic;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// The rules for the methods of contacting a company — a type, the number or
    /// address itself, and where it sits in the list. Pure string rules with no
    /// dependencies: no database, no form, no control.
    /// </summary>
    public static class CommunicationMethods
    {
        public const string Telephone = "Telephone";
        public const string Mobile = "Mobile";
        public const string Email = "Email";
        public const string Website = "Website";
        public const string Fax = "Fax";

        /// <summary>What the database is told to hold in Value.</summary>
        public const int ValueMaxLength = 255;

        /// <summary>What the database is told to hold in Department.</summary>
        public const int DepartmentMaxLength = 100;

        /// <summary>What the database is told to hold in Extension.</summary>
        public const int ExtensionMaxLength = 20;

        /// <summary>
        /// The types a method can have, in the order they are offered.
        ///
        /// Telephone and Mobile mean different things and must never be conflated:
        /// Telephone is a fixed line; Mobile is cellular.
        /// </summary>
        public static readonly string[] Types =
        {
            Telephone, Mobile, Email, Website, Fax
        };

        /// <summary>One row of communication methods, as the grid and the save both see it.</summary>
        public class Method
        {
            /// <summary>Communication_Method_ID, or 0 for a row the user has added but not saved yet.</summary>
            public int Id { get; set; }
            public string Type { get; set; }

            /// <summary>
            /// Who within the company the number is for — "Sales", "Buyer",
            /// "Materials Handling".
            /// </summary>
            public string Department { get; set; }

            /// <summary>
            /// The number, the address or the site's address — stored exactly as
            /// the operator typed it, never reformatted.
            /// </summary>
            public string Value { get; set; }

            /// <summary>
            /// The extension this number rings through, left empty where a number has
            /// no extension.
            /// </summary>
            public string Extension { get; set; }
            public int SortOrder { get; set; }

            public bool Is(string type)
            {
                // A null Type matches only a null type argument.
                return String.Equals(Type, type, StringComparison.OrdinalIgnoreCase);
            }
        }

        public static bool IsAType(string type)
        {
            if (String.IsNullOrWhiteSpace(type)) return false;

            foreach (string known in Types)
            {
                // The candidate is trimmed before matching, so " email " counts as Email.
                if (String.Equals(known, type.Trim(), StringComparison.OrdinalIgnoreCase)) return true;
            }

            return false;
        }

        /// <summary>
        /// The verb the Details screen puts on the button beside a method — "what
        /// you can do with it right now". Telephone and Mobile are called, an Email
        /// is written to and a Website is opened; Fax has no action.
        /// </summary>
        public static string ActionFor(string type)
        {
            if (String.Equals(type, Telephone, StringComparison.OrdinalIgnoreCase)
                || String.Equals(type, Mobile, StringComparison.OrdinalIgnoreCase)) return "Call";
            if (String.Equals(type, Email, StringComparison.OrdinalIgnoreCase)) return "Email";
            if (String.Equals(type, Website, StringComparison.OrdinalIgnoreCase)) return "Open";
            // An empty string means no action button, which covers Fax and any unknown type.
            return "";
        }

        /// <summary>
        /// Why a method cannot be saved, or "" when it can.
        /// </summary>
        public static string WhyNotValid(Method method)
        {
            if (method == null) return "There is nothing to save.";

            if (!IsAType(method.Type)) return "Pick a type: Telephone, Mobile, Email, Website or Fax.";

            // All later checks use the trimmed value, so surrounding spaces neither count toward
            // the length nor fail the format tests.
            string value = (method.Value ?? "").Trim();
            if (value.Length == 0) return "Fill in the number, address or website.";

            if (value.Length > ValueMaxLength)
            {
                return "That is longer than " + ValueMaxLength + " characters.";
            }

            if (method.Is(Email) && !LooksLikeAnEmailAddress(value))
            {
                return "\"" + value + "\" does not look like an email address.";
            }

            if (method.Is(Website) && !LooksLikeAWebsite(value))
            {
                return "\"" + value + "\" does not look like a website address.";
            }

            // Fax is held to the same digit rule as Telephone and Mobile.
            if (method.Is(Telephone) || method.Is(Mobile) || method.Is(Fax))
            {
                // The minimum number of digits is TelephoneDial's own rule, not restated here.
                if (!TelephoneDial.CanDial(value))
                {
                    return "\"" + value + "\" does not have enough digits to be a telephone number.";
                }
            }

            return "";
        }

        /// <summary>
        /// Local part, an at-sign, and something containing a dot after it. Not a
        /// full RFC 5322 grammar, but enough to catch a phone number typed on the
        /// wrong line.
        /// </summary>
        public static bool LooksLikeAnEmailAddress(string value)
        {
            if (String.IsNullOrWhiteSpace(value)) return false;

            string text = value.Trim();
            int at = text.IndexOf('@');

            // Rejects an at-sign in first position and one in last position, so "@x.com" and "a@"
            // fail.
            if (at < 1 || at == text.Length - 1) return false;
            // Exactly one at-sign is allowed.
            if (text.IndexOf('@', at + 1) >= 0) return false;

            string domain = text.Substring(at + 1);
            return domain.IndexOf('.') > 0 && !domain.EndsWith(".") && text.IndexOf(' ') < 0;
        }

        /// <summary>
        /// A hostname with a dot in it and no spaces. Deliberately not a requirement
        /// of http://.
        /// </summary>
        public static bool LooksLikeAWebsite(string value)
        {
            if (String.IsNullOrWhiteSpace(value)) return false;

            string text = value.Trim();
            // An at-sign is refused so that an email address typed on a Website line fails.
            return text.IndexOf('.') > 0 && text.IndexOf(' ') < 0 && text.IndexOf('@') < 0 && !text.EndsWith(".");
        }

        /// <summary>
        /// Collapse the methods into the single-value columns the COMPANIES table
        /// carries: a main and an alternative telephone, email and fax, and one
        /// website. A type with no method is written as an empty string rather than
        /// left unchanged: a company whose only telephone was deleted must keep no
        /// stale number.
        /// </summary>
        /// <remarks>
        /// Department is not in this dictionary; those columns have no place for it.
        /// </remarks>
        public static Dictionary<string, string> WriteThrough(IEnumerable<Method> methods)
        {
            // Every column is present from the start, so absent types write "" and clear any old
            // value. Keys ignore case, and the website key is the Website constant itself.
            Dictionary<string, string> columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "Main_Telephone_No", "" },
                { "Alt_Telephone_No", "" },
                { "Main_Email_Address", "" },
                { "Alt_Email_Address", "" },
                { "Main_Fax_No", "" },
                { "Alt_Fax_No", "" },
                { Website, "" }
            };

            if (methods == null) return columns;

            List<Method> telephones = OfType(methods, Telephone);
            List<Method> emails = OfType(methods, Email);
            List<Method> faxes = OfType(methods, Fax);
            List<Method> sites = OfType(methods, Website);

            // Only the first two of each type are kept; Mobile methods never reach any column.
            if (telephones.Count > 0) columns["Main_Telephone_No"] = Value(telephones[0]);
            if (telephones.Count > 1) columns["Alt_Telephone_No"] = Value(telephones[1]);

            if (emails.Count > 0) columns["Main_Email_Address"] = Value(emails[0]);
            if (emails.Count > 1) columns["Alt_Email_Address"] = Value(emails[1]);

            if (faxes.Count > 0) columns["Main_Fax_No"] = Value(faxes[0]);
            if (faxes.Count > 1) columns["Alt_Fax_No"] = Value(faxes[1]);

            // Only the first website is written; the rest stay in the method list only.
            if (sites.Count > 0) columns[Website] = Value(sites[0]);

            return columns;
        }

        /// <summary>
        /// Methods of one type, in the order they should be offered — SortOrder,
        /// then Id. Empty values are dropped: a blank row is not a number somebody
        /// can dial.
        /// </summary>
        public static List<Method> OfType(IEnumerable<Method> methods, string type)
        {
            List<Method> found = new List<Method>();
            if (methods == null) return found;

            foreach (Method method in methods)
            {
                if (method == null || !method.Is(type)) continue;
                // Blank-valued rows are dropped before sorting, so they never take the Main slot.
                if (String.IsNullOrWhiteSpace(method.Value)) continue;
                found.Add(method);
            }

            found.Sort(delegate(Method first, Method second)
            {
                int order = first.SortOrder.CompareTo(second.SortOrder);
                // Id breaks SortOrder ties; unsaved rows have Id 0 and therefore come before saved
                // rows of equal SortOrder.
                return order != 0 ? order : first.Id.CompareTo(second.Id);
            });

            return found;
        }

        private static string Value(Method method)
        {
            return (method.Value ?? "").Trim();
        }

        /// <summary>
        /// Renumber a list into the order it is currently shown in. Called after a
        /// drag or a Move Up / Move Down, because the grid's row order is the only
        /// thing the user has touched.
        /// </summary>
        public static void Renumber(IList<Method> methods)
        {
            if (methods == null) return;

            for (int i = 0; i < methods.Count; i++)
            {
                // Numbering is 1-based by position; a null entry keeps its slot, so the numbers
                // after it skip one.
                if (methods[i] != null) methods[i].SortOrder = i + 1;
            }
        }

        /// <summary>
        /// Move one row up or down, and renumber. Returns false when the move would
        /// run off either end, so a caller can leave the selection alone rather than
        /// selecting a row that did not move.
        /// </summary>
        public static bool Move(IList<Method> methods, int index, bool up)
        {
            if (methods == null || index < 0 || index >= methods.Count) return false;

            int target = up ? index - 1 : index + 1;
            // Moving the first row up or the last row down returns false and changes nothing.
            if (target < 0 || target >= methods.Count) return false;

            Method moved = methods[index];
            methods[index] = methods[target];
            methods[target] = moved;

            // After the swap every row is renumbered, not only the two that moved, so any earlier
            // gaps disappear.
            Renumber(methods);
            return true;
        }

        /// <summary>
        /// The question put before deleting one row, saying what is about to go.
        /// </summary>
        public static string ConfirmDelete(Method method)
        {
            if (method == null) return "";

            string value = (method.Value ?? "").Trim();
            // An empty value is named as such, so the question never reads "Remove  from this
            // company?".
            if (value.Length == 0) value = "this empty row";

            string department = String.IsNullOrWhiteSpace(method.Department)
                ? "" : " (" + method.Department.Trim() + ")";

            return "Remove " + value + department + " from this company?" + Environment.NewLine + Environment.NewLine
                + "This cannot be undone.";
        }
    }
}
