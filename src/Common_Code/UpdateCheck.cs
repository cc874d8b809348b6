using System.Net.Http;
using System.Security;
using Database_Objects;
using Newtonsoft.Json.Linq;
using static NORNEREN.Common_Code.UpdateCheck;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// What kind of update check to do.
    /// </summary>
    internal enum UpdateCheck
    {
        /// <summary>No check at all.</summary>
        None,
        /// <summary>A quick check.</summary>
        Quick,
        /// <summary>A full check.</summary>
        Full,
    }
}
