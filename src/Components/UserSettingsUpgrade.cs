/*
 * Runs the settings upgrade step at startup and turns any failure into a message instead of an
 * exception. Run reads the upgrade flag, upgrades if it is set, then clears the flag and saves. It
 * returns null when nothing was needed or all went well, and otherwise user-facing text ending
 * with the exception message. The parameterless overload binds to the application's settings,
 * while ISettings lets other implementations be passed in.
 */
using System;

namespace NORNEREN.Components
{
    // Carries saved user settings forward when the application is upgraded.
    public static class UserSettingsUpgrade
    {
        public static string Run(ISettings settings)
        {
            // Null settings are treated as nothing to do.
            if (settings == null)
            {
                return null;
            }

            bool needs;

            try
            {
                needs = settings.NeedsUpgrade;
            }
            catch (Exception ex)
            {
                // A corrupt or unreadable user.config must never stop the
                // application starting; defaults are a safe fallback.
                return "DataHub could not read your saved settings, so it has started with its defaults. "
                    + ex.Message;
            }

            if (!needs)
            {
                return null;
            }

            try
            {
                settings.Upgrade();
            }
            catch (Exception ex)
            {
                return "DataHub could not carry your settings forward from the previous version, "
                    + "so it has started with its defaults. It will try again next time. "
                    + ex.Message;
            }

            try
            {
                // The flag is cleared only after Upgrade succeeds, so a failed upgrade leaves it
                // set and is retried on the next start. If this save fails, the upgrade repeats
                // next time.
                settings.NeedsUpgrade = false;
                settings.Save();
            }
            catch (Exception ex)
            {
                return "DataHub carried your settings forward but could not record that it had done so, "
                    + "and will do it again next time. "
                    + ex.Message;
            }

            return null;
        }

        public static string Run()
        {
            return Run(new ApplicationSettings());
        }

        // Seam over the generated Properties.Settings.
        public interface ISettings
        {
            bool NeedsUpgrade { get; set; }
            void Upgrade();
            void Save();
        }

        public class ApplicationSettings : ISettings
        {
            public bool NeedsUpgrade
            {
                get { return Properties.Settings.Default.SettingsNeedUpgrade; }
                set { Properties.Settings.Default.SettingsNeedUpgrade = value; }
            }

            public void Upgrade()
            {
                Properties.Settings.Default.Upgrade();
            }

            public void Save()
            {
                Properties.Settings.Default.Save();
            }
        }
    }
}
