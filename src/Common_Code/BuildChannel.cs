using System;
using System.Drawing;
using System.Reflection;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Which build of the software is running, determined entirely by its assembly name.
    ///
    /// One source tree produces three programs, told apart by their assembly names:
    ///
    ///     NORNEREN       the full edition
    ///     NORNEREN_Beta  the full edition, for testing
    ///     NORNEREN_Local the same code for a developer's machine
    /// </summary>
    public static class BuildChannel
    {
        public static Channel Current
        {
            get { return current; }
        }

        /// True for a developer's sandbox.
        public static bool IsLocal
        {
            get { return current == Channel.Local; }
        }

        /// True for the production build. This is taken positively rather than as "not local", so a
        /// channel added later is not treated as live until it is deliberately handled.
        public static bool IsLive
        {
            get { return current == Channel.Live; }
        }

        /// <summary>
        /// The description shown where the running build must be recognisable, such as on the login
        /// screen, since it is not always obvious which build a window belongs to without something
        /// stating it.
        /// </summary>
        public static string DisplayName
        {
            get
            {
                switch (current)
                {
                    case Channel.Local: return "LOCAL SANDBOX";
                    case Channel.Beta:  return "BETA";
                    // Live and any channel without its own case share this label, colour and blank
                    // suffix.
                    default:            return "FULL EDITION";
                }
            }
        }

        /// <summary>The colour paired with DisplayName.</summary>
        public static Color DisplayColour
        {
            get
            {
                switch (current)
                {
                    case Channel.Local: return Color.FromArgb(176, 96, 0);
                    case Channel.Beta:  return Color.FromArgb(0, 102, 170);
                    default:            return Color.FromArgb(90, 90, 90);
                }
            }
        }

        /// <summary>
        /// Added to file and folder names so a channel never loads another's. Blank for the live
        /// build.
        /// </summary>
        public static string FileSuffix
        {
            get
            {
                switch (current)
                {
                    case Channel.Local: return ".Local";
                    case Channel.Beta:  return ".Beta";
                    default:            return "";
                }
            }
        }

        /// <summary>
        /// Matching is on any part of the name, ignoring case, so NORNEREN_Local and
        /// NORNEREN_Beta match while NORNEREN falls through to Live.
        /// </summary>
        private static Channel Detect()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            // The entry assembly can be null when hosted from unmanaged code; that case, like any
            // unmatched name, gives Live.
            string name = (entry == null) ? null : entry.GetName().Name;

            if (name != null)
            {
                // Local is tested before Beta, so a name containing both is treated as Local.
                if (name.IndexOf("_Local", StringComparison.OrdinalIgnoreCase) >= 0) return Channel.Local;
                if (name.IndexOf("_Beta",  StringComparison.OrdinalIgnoreCase) >= 0) return Channel.Beta;
            }

            return Channel.Live;
        }

        /// <summary>
        /// Decided once when the class is first used and never changes while the program runs.
        /// </summary>
        private static readonly Channel current = Detect();
    }
}
