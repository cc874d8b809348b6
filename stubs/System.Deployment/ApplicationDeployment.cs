// Stand-in for System.Deployment.Application (ClickOnce), which Mono ships empty. A program run
// here is never installed by ClickOnce: IsNetworkDeployed is false and CurrentDeployment refuses,
// as on Windows for a program started from its build folder.
using System;
using System.Runtime.Serialization;

namespace System.Deployment.Application
{
    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("Application identity is not set: the program was not installed by ClickOnce."); }
        }

        /// <summary>
        /// Never set in this stub, so it reads null; the real property gives the version of the
        /// installed ClickOnce deployment.
        /// </summary>
        public Version CurrentVersion { get; private set; }

        public Uri UpdateLocation { get; private set; }

        /// <summary>
        /// This stub always throws, whereas the real method asks the deployment's update location
        /// whether a newer version exists.
        /// </summary>
        public UpdateCheckInfo CheckForDetailedUpdate()
        {
            throw new InvalidDeploymentException("The program was not installed by ClickOnce.");
        }

        public bool Update()
        {
            throw new InvalidDeploymentException("The program was not installed by ClickOnce.");
        }
    }

    public class UpdateCheckInfo
    {
        internal UpdateCheckInfo()
        {
        }

        public bool UpdateAvailable { get; internal set; }

        public Version AvailableVersion { get; internal set; }

        public bool IsUpdateRequired { get; internal set; }

        public Version MinimumRequiredVersion { get; internal set; }
    }

    [Serializable]
    public class DeploymentException : SystemException
    {
        public DeploymentException(string message) : base(message)
        {
        }

        protected DeploymentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class DeploymentDownloadException : DeploymentException
    {
        public DeploymentDownloadException(string message) : base(message)
        {
        }

        protected DeploymentDownloadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class InvalidDeploymentException : DeploymentException
    {
        public InvalidDeploymentException(string message) : base(message)
        {
        }

        protected InvalidDeploymentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
