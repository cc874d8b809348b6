using System;
using System.Windows.Forms;
using NORNEREN.frmPlanning;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// What selecting a Notification Centre row should DO — worked out from the
    /// row's Category and Reference, so that no number has to be split back out of
    /// the Summary sentence.
    ///
    /// Only known categories are handled; a row with no recognised shape simply
    /// has no target.
    /// </summary>
    public static class NotificationTargets
    {
        /// <summary>
        /// What selecting a notification of that Category should bring up, or
        /// null when there is nothing DataHub could open for it.
        ///
        /// Scrap, Rework, production order errors and completed jobs open the
        /// routing of the production order named in the Reference.
        /// </summary>
        public static Target For(Notifications.Notification notification)
        {
            // A null row has no target, the same as an unrecognised category.
            if (notification == null) return null;

            // Categories are matched ignoring case; all four share the production-order reference
            // shape.
            if (String.Equals(notification.Category, Notifications.CategoryScrap,
                    StringComparison.OrdinalIgnoreCase)
                || String.Equals(notification.Category, Notifications.CategoryRework,
                    StringComparison.OrdinalIgnoreCase)
                || String.Equals(notification.Category, Notifications.CategoryProductionOrderError,
                    StringComparison.OrdinalIgnoreCase)
                || String.Equals(notification.Category, Notifications.CategoryJobComplete,
                    StringComparison.OrdinalIgnoreCase))
            {
                return ProductionOrder(notification.Reference);
            }

            if (String.Equals(notification.Category, Notifications.CategoryUpdateAvailable,
                StringComparison.OrdinalIgnoreCase))
            {
                return Update(notification.Reference);
            }

            if (String.Equals(notification.Category, Notifications.CategoryInstallDamaged,
                StringComparison.OrdinalIgnoreCase))
            {
                return Repair(notification.Reference);
            }

            // Every other category, including SchemaDrift, StuckEmail and TimesheetDeclined, has
            // no target.
            return null;
        }

        /// <summary>
        /// Install the version this computer is being told about — carried in the
        /// notification's Reference as its printed form, read back with
        /// Version.TryParse.
        /// </summary>
        private static Target Update(string version)
        {
            // A row whose Reference is not a readable version passes no version on.
            Version wanted = null;
            if (!String.IsNullOrWhiteSpace(version))
            {
                Version parsed;
                // An unreadable Reference leaves wanted null, and the installer is then called
                // with no specific version.
                if (Version.TryParse(version.Trim(), out parsed)) wanted = parsed;
            }

            bool named = wanted != null;

            return new Target
            {
                Verb = "installs",
                Description = named
                    ? "DataHub " + version.Trim() + " on this machine"
                    : "the update on this machine",
                Do = () => ClickOnceUpdateInstaller.InstallOnDemand(wanted)
            };
        }

        /// <summary>
        /// Put right the DataHub installation reported against a computer name. The
        /// wording depends on whether the report came from THIS computer or from
        /// elsewhere.
        /// </summary>
        private static Target Repair(string machine)
        {
            // A blank machine name is never treated as this computer.
            bool ours = !String.IsNullOrWhiteSpace(machine)
                && String.Equals(machine, Environment.MachineName, StringComparison.OrdinalIgnoreCase);

            string named = String.IsNullOrWhiteSpace(machine) ? "the computer it was raised on" : machine;

            return new Target
            {
                Verb = ours ? "repairs" : "explains",
                Description = ours ? "DataHub's installation on this computer" : "that this is " + named + " to put right, not this computer",
                Do = () => ClickOnceUpdateInstaller.OfferRepairOnDemand(machine)
            };
        }

        private static Target ProductionOrder(string reference)
        {
            int productionOrder = NumberIn(reference);
            // NumberIn returns 0 for no digits or overflow, so this single check rejects those as
            // well as small numbers.
            if (productionOrder <= 100) return null;

            return new Target
            {
                Description = "Production Order " + productionOrder.ToString(),
                Open = () => new frmProductionOrderRouting2(productionOrder)
            };
        }

        /// <summary>
        /// The first run of digits in the text — "OF123", "production order 123",
        /// "order 123 op 10" all answer 123. The caller only trusts numbers
        /// greater than 100.
        /// </summary>
        private static int NumberIn(string reference)
        {
            if (String.IsNullOrWhiteSpace(reference)) return 0;

            int start = -1;
            for (int i = 0; i < reference.Length; i++)
            {
                if (Char.IsDigit(reference[i]))
                {
                    // Only the first run of digits counts: "OF12 op 34" gives 12.
                    if (start < 0) start = i;
                }
                else if (start >= 0)
                {
                    // Stops at the first non-digit after a run, so later numbers are never looked
                    // at.
                    break;
                }
            }

            if (start < 0) return 0;

            int end = start;
            while (end < reference.Length && Char.IsDigit(reference[end])) end++;

            int number;
            // A run too long for an int, such as twelve digits, fails TryParse and answers 0.
            return Int32.TryParse(reference.Substring(start, end - start), out number) ? number : 0;
        }

        /// <summary>
        /// How selecting the row behaves. Description is what it points at rather
        /// than what selecting it does.
        /// </summary>
        public class Target
        {
            private string verb;

            /// <summary>What the row points at.</summary>
            public string Description { get; set; }

            /// <summary>The screen, when the row points at one to open.</summary>
            public Func<Form> Open { get; set; }

            /// <summary>
            /// Something to DO rather than somewhere to open — installing an update
            /// or repairing an installation.
            /// </summary>
            public Action Do { get; set; }

            /// <summary>
            /// The shell's wording for what selecting the row does; "opens" unless set.
            /// </summary>
            public string Verb
            {
                // An empty or null verb reads back as "opens", so a Target that only sets Open
                // needs no Verb.
                get { return String.IsNullOrEmpty(verb) ? "opens" : verb; }
                set { verb = value; }
            }
        }
    }
}
