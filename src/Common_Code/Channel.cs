using Newtonsoft.Json.Linq;

namespace NORNEREN.Common_Code
{
    /// <summary>Where an update should be fetched from.</summary>
    public enum Channel
    {
        /// <summary>
        /// Unnumbered members take 0, 1 and 2 in order, so reordering changes their values.
        /// </summary>
        Local,
        Beta,
        Live,
    }
}
