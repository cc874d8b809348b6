using System;
using System.Deployment.Application;
using System.Net;
using System.Net.Cache;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Checks whether a new version has been promoted.
    ///
    /// The program compares the modified time of the deployment manifest with the time it last
    /// saw. A change means that a new version has arrived.
    ///
    /// A head request is confined to 8 seconds and is abandoned on any failure, which leaves the
    /// current version running undisturbed.
    /// </summary>
    static class UpdateWatch
    {
        private const int TimeoutMs = 8000;

        private static DateTime? lastSeen;

        /// <summary>
        /// Reports whether the manifest has modified since it was last observed. The manifest
        /// time is remembered internally, so each call is compared with the previous one.
        /// </summary>
        public static bool ManifestMoved()
        {
            // A failed read yields null, which Moved treats as unchanged, so a network fault never
            // reports a new version.
            var now = LastModified();
            bool moved = Moved(lastSeen, now);

            // Only a real reading replaces the baseline; a failed request keeps the earlier time
            // so the next success still compares against it.
            if (now.HasValue) lastSeen = now;

            return moved;
        }

        /// <summary>
        /// Establishes the manifest time as the baseline, so the next check reports only what
        /// changes from this moment onwards.
        /// </summary>
        public static void Baseline()
        {
            var now = LastModified();
            if (now.HasValue) lastSeen = now;
        }

        /// <summary>
        /// Indeterminate results are reported as unchanged, since a missed check costs less
        /// than restarting the program needlessly.
        /// </summary>
        internal static bool Moved(DateTime? lastSeen, DateTime? now)
        {
            // With no baseline yet, the first reading only establishes one and never reports a
            // move.
            if (!now.HasValue || !lastSeen.HasValue) return false;

            // Any difference counts, including an older time, so a manifest rolled back also
            // reports a move.
            return now.Value != lastSeen.Value;
        }

        /// <summary>
        /// Reads the modified time of the remote manifest without downloading it.
        /// </summary>
        private static DateTime? LastModified()
        {
            try
            {
                // Outside a ClickOnce install there is no update location, so nothing is checked.
                if (!ApplicationDeployment.IsNetworkDeployed) return null;

                var source = ApplicationDeployment.CurrentDeployment.UpdateLocation;
                if (source == null) return null;

                var request = (HttpWebRequest)WebRequest.Create(source);
                request.Method     = "HEAD";
                request.Timeout    = TimeoutMs;
                request.ReadWriteTimeout = TimeoutMs;
                // Bypasses caches so the Last-Modified time comes from the server, not a stored
                // copy.
                request.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    // Any status other than OK is indeterminate and gives null rather than a time.
                    if (response.StatusCode != HttpStatusCode.OK) return null;
                    if (string.IsNullOrEmpty(response.Headers[HttpResponseHeader.LastModified])) return null;

                    return response.LastModified;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
