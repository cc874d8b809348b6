/*
 * Sends a GET request for one postcode with the given key in a "Key" request header, and returns
 * the response body as unparsed text for the caller to interpret.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace NORNEREN.DALSATOR
{
    internal class AddressLookup
    {
        public static async Task<string> GetPostcodeAddresses(string postcode, string apiKey)
        {
            Uri address = new Uri("https://api.easypostcodes.com/addresses/" + postcode);
            HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Add("Key", apiKey);
            HttpResponseMessage response = await client.GetAsync(address);
            // The body is read as a string whatever it contains. Turning it into address values is
            // left to the caller.
            return await response.Content.ReadAsStringAsync();
        }
    }
}
