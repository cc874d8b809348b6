using System.Deployment.Application;
using System.Reflection;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// The version of the running build, for the licence check, the guide assistant, the update
    /// screens and About.
    /// </summary>
    public static class BuildVersion
    {
        /// <summary>This build's version, from the program's assembly.</summary>
        public static string Current
        {
            get
            {
                Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(BuildVersion).Assembly;
                return assembly.GetName().Version.ToString();
            }
        }

        /// <summary>
        /// The ClickOnce version this copy was deployed as, or null when it was not installed by
        /// ClickOnce (What's new then shows nothing).
        /// </summary>
        public static string Deployed
        {
            get
            {
                try
                {
                    if (ApplicationDeployment.IsNetworkDeployed)
                    {
                        return ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
                    }
                }
                catch
                {
                    // Outside a ClickOnce install the deployment cannot be read.
                }
                return null;
            }
        }
    }
}
