using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace velveLix.Tests
{
    /// <summary>
    /// Two clients over one cookie jar: Client follows redirects, NoRedirect shows them.
    /// </summary>
    public class Browser
    {
        public HttpClient Client { get; }
        public HttpClient NoRedirect { get; }

        public Browser(HttpClient client, HttpClient noRedirect)
        {
            Client = client;
            NoRedirect = noRedirect;
        }

        /// <summary>
        /// The page's text with its HTML entities decoded.
        /// </summary>
        public async Task<string> GetPageAsync(string url)
        {
            var response = await Client.GetAsync(url);
            return WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Posts the fields as a form with the antiforgery token of the page at tokenFrom (else url).
        /// </summary>
        public async Task<HttpResponseMessage> PostFormAsync(string url, IDictionary<string, string> fields, bool follow = true, string tokenFrom = null)
        {
            var page = await Client.GetStringAsync(tokenFrom ?? url);
            var token = Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            var form = new List<KeyValuePair<string, string>>(fields) { new KeyValuePair<string, string>("__RequestVerificationToken", token) };
            return await (follow ? Client : NoRedirect).PostAsync(url, new FormUrlEncodedContent(form));
        }

        public static async Task<string> TextAsync(HttpResponseMessage response) => WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
    }
}
