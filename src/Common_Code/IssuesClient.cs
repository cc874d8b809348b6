using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Talks to the DataHub issue service (AppSettings Issues.ApiUrl / Issues.ApiKey): raises and
    /// edits issues and uploads their images. Every failure throws, so the caller can report it
    /// and keep what was typed.
    /// </summary>
    public static class IssuesClient
    {
        private const int TimeoutSeconds = 60;

        /// <summary>
        /// Raises an issue and returns its number.
        /// </summary>
        public static int Raise(string title, string description, string form, bool isEnhancement, string type, string priority)
        {
            var reply = Send(HttpMethod.Post, "issues", Json(new { title, description, form, isEnhancement, type, priority, raisedBy = frmShell.User_ID, company = frmShell.companyName }));
            return reply.Value<int>("number");
        }

        /// <summary>
        /// Uploads an image and returns the link to it (blank when the service gave none).
        /// </summary>
        public static string SendAttachment(byte[] bytes, string contentType)
        {
            var content = new ByteArrayContent(bytes);
            content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
            var reply = Send(HttpMethod.Post, "attachments", content);
            return reply.Value<string>("url") ?? "";
        }

        /// <summary>
        /// Changes an issue's title and description.
        /// </summary>
        public static void Edit(int number, string title, string description, bool ownCompanyOnly)
        {
            Send(new HttpMethod("PATCH"), "issues/" + number, Json(new { title, description, ownCompanyOnly }));
        }

        private static HttpContent Json(object body)
        {
            return new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
        }

        private static JObject Send(HttpMethod method, string path, HttpContent content)
        {
            var baseUrl = ConfigurationManager.AppSettings["Issues.ApiUrl"];
            if (String.IsNullOrWhiteSpace(baseUrl))
            {
                throw new InvalidOperationException("The issue service is not set up (Issues.ApiUrl).");
            }
            using (var client = new HttpClient { BaseAddress = new Uri(baseUrl.TrimEnd('/') + "/"), Timeout = TimeSpan.FromSeconds(TimeoutSeconds) })
            {
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.Add("X-Api-Key", ConfigurationManager.AppSettings["Issues.ApiKey"] ?? "");
                var response = client.SendAsync(new HttpRequestMessage(method, path) { Content = content }).GetAwaiter().GetResult();
                var text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                {
                    throw new InvalidOperationException("The issue service said " + (int)response.StatusCode + " " + response.ReasonPhrase + ".");
                }
                return String.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
            }
        }
    }
}
