/*
 * Holds small lookup classes for permissions and categories. One maps a permission description to
 * its area by prefix. Two classes register and query one named permission each through
 * NORNEREN.CommonCode.Common. One words a permission setting, with an individual value taking
 * precedence over a role value and a role value over a global value. One maps a transaction
 * category to a fixed spelling.
 */
using System;

namespace NORNEREN.Common_Code
{
    public static class PermissionAreas
    {
        public const string Other = "Other";

        public static readonly string[] All =
        {
            "Directory",
            "Selling",
            "Purchasing",
            "Quoting",
            "Invoicing",
            "Planning",
            "Costing",
            "Quality",
            "Stock",
            "Accounts",
            "Reports",
            "Mail"
        };

        /// <summary>
        /// The first area in All that the trimmed description starts with wins, ignoring case. For
        /// example, "  costing - allow user ..." gives "Costing". Matching is by prefix only, so
        /// "Stocktake ..." also gives "Stock". Null, empty or unmatched text gives Other.
        /// </summary>
        public static string Of(string description)
        {
            string text = (description ?? string.Empty).TrimStart();

            foreach (string area in All)
            {
                if (text.StartsWith(area, StringComparison.OrdinalIgnoreCase))
                    return area;
            }

            return Other;
        }
    }

    public static class PayFigureVisibility
    {
        public const string Permission = "timesheetAnalysisPayFigures";
        public const string DefaultValue = "D";
        public const string Description = "Costing - Allow user to see pay in GBP on Timesheet Analysis (GP, holiday pay, average earnings).";

        public static void Register()
        {
            // Passes the same string as both of its first two arguments, with "D" as the default
            // value. The area for the description text is Costing.
            NORNEREN.CommonCode.Common.checkPermissionsExists(Permission, Permission, DefaultValue, Description);
        }

        public static bool CurrentUserMaySee()
        {
            return NORNEREN.CommonCode.Common.permissionIsGranted(Permission, Permission, false);
        }
    }

    public static class MissingEmployeeDataVisibility
    {
        public const string Permission = "missingEmployeeData";
        public const string DefaultValue = "D";
        public const string Description = "Directory - Allow user to see Missing Employee Data (every employee's incomplete record).";

        public static void Register()
        {
            NORNEREN.CommonCode.Common.checkPermissionsExists(Permission, Permission, DefaultValue, Description);
        }

        public static bool PermissionGranted()
        {
            return NORNEREN.CommonCode.Common.permissionIsGranted(Permission, Permission, false);
        }

        public static bool CurrentUserMaySee()
        {
            // Both checks must pass. A role outside the four that may see this data is refused
            // even when the permission is granted, unless the account has the administrator flag.
            return PersonnelRoles.CurrentUserCanSeeMissingEmployeeData() && PermissionGranted();
        }
    }

    public static class PermissionInForce
    {
        public const string NothingSet = "Not set anywhere";

        /// <summary>
        /// Only "E" and "H", in either case, have their own wording. Null, empty, "D" and any other
        /// value read as "Disabled".
        /// </summary>
        public static string Wording(string value)
        {
            if (string.Equals(value, "E", StringComparison.OrdinalIgnoreCase))
                return "Enabled";

            if (string.Equals(value, "H", StringComparison.OrdinalIgnoreCase))
                return "Hidden";

            return "Disabled";
        }

        /// <summary>
        /// An individual value hides any role or global value. A role value hides the global one.
        /// For example, ("", "H", " Office ", "E") gives "Hidden (role: Office)". When all three
        /// values are null or empty, the result is NothingSet.
        /// </summary>
        public static string Describe(string individualValue, string roleValue, string roleName, string globalValue)
        {
            if (!String.IsNullOrEmpty(individualValue))
                return Wording(individualValue) + " (set here)";

            if (!String.IsNullOrEmpty(roleValue))
                return Wording(roleValue) + (String.IsNullOrWhiteSpace(roleName) ? " (role)" : " (role: " + roleName.Trim() + ")");

            if (String.IsNullOrEmpty(globalValue))
                return NothingSet;

            return Wording(globalValue) + " (default)";
        }
    }

    public static class StandardTransactionCategories
    {
        public const string Other = "Other";
        public const string Everything = "All";

        public static readonly string[] All =
        {
            "Employees",
            "Finance Co",
            "Inter Company",
            "DD's & SO's"
        };

        /// <summary>
        /// Unlike PermissionAreas.Of, this needs a whole-string match after trimming, ignoring
        /// case. It returns the entry's own spelling, so "  employees " gives "Employees". Any
        /// other text, null included, gives Other.
        /// </summary>
        public static string Of(string category)
        {
            string text = (category ?? string.Empty).Trim();

            foreach (string value in All)
            {
                if (string.Equals(text, value, StringComparison.OrdinalIgnoreCase))
                    return value;
            }

            return Other;
        }
    }
}
