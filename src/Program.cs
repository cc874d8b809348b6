/*
 * Starts the Windows Forms application. Settings are carried forward first, and global exception
 * handlers are attached before the update checks and watchers run, so failures in that work reach
 * handleException. The handler notes each exception, then either offers a repair or shows the
 * message. The shell form then runs and opens the login once it is shown.
 */
using NORNEREN.Common_Code;
using NORNEREN.Components;
using System;
using System.Windows.Forms;

namespace NORNEREN
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Settings are carried forward before any of them is read.
            string upgradeMessage = UserSettingsUpgrade.Run();
            if (upgradeMessage != null)
                MessageBox.Show(upgradeMessage, "Settings");

            Application.ThreadException += (sender, e) => handleException(e.Exception);
            // Non-UI-thread exceptions share the same handler. ExceptionObject need not be an
            // Exception, and in that case the cast gives null.
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => handleException(e.ExceptionObject as Exception);

            UpdateRelaunch.CheckOnStartUp();
            DropdownArrows.Watch();
            WindowPainting.Watch();

            bool updateFlag = false;
            ClickOnceUpdateInstaller.InstallUpdateSyncWithInfo(ref updateFlag);
            UpdateWatch.Baseline();

            // The login shows over the shell once the shell is on screen.
            frmShell shell = new frmShell();
            shell.Shown += (sender, e) => shell.logIn();
            Application.Run(shell);
        }

        private static void handleException(Exception ex)
        {
            // A null from that cast is ignored, so nothing is noted or shown.
            if (ex == null)
                return;
            UpdateRelaunch.Note("Unhandled exception: " + ex.Message);
            if (UpdateRelaunch.LooksLikeADamagedInstall(ex))
                ClickOnceUpdateInstaller.OfferRepairOnDemand(Environment.MachineName);
            else
                MessageBox.Show(ex.Message, "NORNEREN", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
