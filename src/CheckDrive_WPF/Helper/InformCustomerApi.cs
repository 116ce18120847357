/*
 * Sends a customer-inform request as an HTTP GET whose arguments travel in the query string.
 * SendEmail fills a parameter dictionary, lets ObrotiaApi.AddStandardParameter extend it by
 * reference, and hands it to GetRequest. GetRequest builds the URL with BuildUrl and blocks until
 * the response arrives.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace CheckDrive_WPF.Helper {
    public static class InformCustomerApi {
        public static bool SendEmail(string email, string text = null) {
            Dictionary<string, string> d = new Dictionary<string, string> {
                                            { "method", "callProductAPIFunction" },
                                            { "apimethod", "informCustomer" },
                                            { "email", email }
                                        };

            // Text is sent only when it has non-whitespace content, so blank text leaves the key
            // out.
            if (!string.IsNullOrWhiteSpace(text)) {
                d.Add("text", text);
            }

            ObrotiaApi.AddStandardParameter(ref d);

            // The response body is discarded, so true means only that the request finished without
            // throwing. Any failure, including a timeout, yields false.
            try {
                GetRequest("https://key.vendor.example/index.php", d);
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        public static string GetRequest(string url, Dictionary<string, string> parameters = null, int timeout = 15000) {
            var handler = new HttpClientHandler { MaxAutomaticRedirections = 10 };
            using (var client = new HttpClient(handler)) {
                client.Timeout = TimeSpan.FromMilliseconds(timeout);
                string urlWithParameters = BuildUrl(url, parameters);
                // Blocks on both tasks with Result, so the caller waits up to the timeout, 15000
                // ms by default, and failures surface as exceptions.
                return client.GetAsync(urlWithParameters).Result.Content.ReadAsStringAsync().Result;
            }
        }

        public static string BuildUrl(string url, Dictionary<string, string> parameters) {
            if (parameters == null) {
                return url;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(url);
            // The first key is prefixed with ? and the rest with &, so a=x y and b=1 give
            // url?a=x%20y&b=1.
            bool start = true;
            foreach (string key in parameters.Keys) {
                if (start) {
                    start = false;
                    sb.Append("?");
                }
                else {
                    sb.Append("&");
                }
                string value;
                parameters.TryGetValue(key, out value);
                if (value == null) {
                    throw new Exception("Parameter Hashmap corrupt!");
                }
                sb.Append(Uri.EscapeDataString(key));
                sb.Append("=");
                sb.Append(Uri.EscapeDataString(value));
            }
            return sb.ToString();
        }
    }
}
