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

            Application.Run(new frmShell());
        }
    }
}
