using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Talks to the guide service. It sends the pages that match the words typed, with the page the user
    /// is already on first, and no more than a handful of them rather than the whole manual.
    /// </summary>
    public static class UserGuideAssistant
    {
        private const int PagesSent = 6;
        private const int MostPerPage = 6000;
        private const int TimeoutSeconds = 45;

        public static bool IsConfigured
        {
            get
            {
                return !String.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["Guide.ApiUrl"])
                    && !String.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["Guide.ApiKey"]);
            }
        }

        public sealed class Answer
        {
            public string Markdown;
            public List<string> Pages = new List<string>();
        }

        /// <param name="screenPage">Key of the page the user is on, so the answer can refer to it.</param>
        public static Answer Ask(string question, string screenPage)
        {
            if (String.IsNullOrWhiteSpace(question)) return new Answer { Markdown = "" };
            if (!IsConfigured) throw new InvalidOperationException("The guide assistant is not set up on this machine.");

            var sent = Relevant(question, screenPage);
            var body = new
            {
                question = question.Trim(),
                screenPage = screenPage,
                version = BuildVersion.Current,
                pages = sent.Select(p => new
                {
                    key = p.Key,
                    title = p.Title,
                    module = p.Module,
                    markdown = p.Markdown.Length <= MostPerPage ? p.Markdown : p.Markdown.Substring(0, MostPerPage)
                }).ToArray()
            };

            using (var client = Client())
            {
                var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                var response = client.PostAsync("ask", content).GetAwaiter().GetResult();
                var json = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                    throw new InvalidOperationException("The guide assistant could not answer (" + (int)response.StatusCode + ").");

                dynamic reply = JsonConvert.DeserializeObject(json);
                var answer = new Answer { Markdown = Convert.ToString(reply.answer) };
                if (reply.pages != null) foreach (var p in reply.pages) answer.Pages.Add(Convert.ToString(p));

                // When the reply cites no pages, name the ones it was given so the answer has somewhere concrete to send the user.
                if (answer.Pages.Count == 0) answer.Pages.AddRange(sent.Select(p => p.Key));
                return answer;
            }
        }

        private static List<UserGuide.Page> Relevant(string question, string screenPage)
        {
            var matched = UserGuide.Search(question);

            // The page on screen goes first even when the words do not name it - "what should I do here" is answered there.
            if (!String.IsNullOrEmpty(screenPage))
            {
                var here = UserGuide.ByKey(screenPage);
                if (here != null)
                {
                    matched.RemoveAll(p => p.Key == here.Key);
                    matched.Insert(0, here);
                }
            }

            if (matched.Count == 0) matched = UserGuide.All();
            return matched.Take(PagesSent).ToList();
        }

        private static HttpClient Client()
        {
            var client = new HttpClient();
            var baseUrl = ConfigurationManager.AppSettings["Guide.ApiUrl"].TrimEnd('/') + "/";
            client.BaseAddress = new Uri(baseUrl);
            client.Timeout = TimeSpan.FromSeconds(TimeoutSeconds);
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("X-Api-Key", ConfigurationManager.AppSettings["Guide.ApiKey"]);
            return client;
        }
    }
}
