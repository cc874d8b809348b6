/*
 * Sends this computer's processor, disk and network-adapter identifiers, together with the user,
 * database name and build, to a licensing service and reports whether the service accepted them.
 * Authenticate fills an AuthenticationModel from the three Get methods, which pass straight
 * through to SystemInformationHelpers, then posts it as JSON. Any exception, a non-success status
 * or any reply other than the exact text true gives false.
 */
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Every property starts as an empty string, so a field never set is sent as empty rather than
    /// null.
    /// </summary>
    public class AuthenticationModel
    {
        public string SystemID   { get; set; } = "";
        public string HddID      { get; set; } = "";
        public string MacAddress { get; set; } = "";
        public string UserID     { get; set; } = "";
        public string Database   { get; set; } = "";
        public string Build      { get; set; } = "";
    }

    class AuthenticateComputer
    {
        public static async Task<bool> Authenticate(string user, string databaseName)
        {
            AuthenticationModel postData = new AuthenticationModel();

            postData.SystemID   = GetProcessorID();
            postData.HddID      = GetHDDID();
            postData.MacAddress = GetMACAddress();
            postData.Database   = databaseName;
            postData.Build      = BuildVersion.Current;
            postData.UserID     = user;

            try
            {
                var client   = new System.Net.Http.HttpClient();
                var response = await client.PostAsJsonAsync("https://licensing.example:9057/AuthenticateComputer", postData);

                if (response.IsSuccessStatusCode)
                {
                    var responseString = await response.Content.ReadAsStringAsync();
                    // The comparison is exact and case-sensitive, so a body of True or "true" with
                    // quotes counts as a refusal.
                    if (responseString == "true") return true;
                }
            }
            catch
            {
                // Can't connect to authentication server
            }

            return false;
        }

        public static string GetProcessorID()
        {
            return SystemInformationHelpers.GetProcessorID();
        }

        public static string GetHDDID()
        {
            return SystemInformationHelpers.GetHDDID();
        }

        public static string GetMACAddress()
        {
            return SystemInformationHelpers.GetMACAddress();
        }
    }
}
