/*
 * Sends outgoing HTTP calls through one shared HttpClient. Each helper builds a request whose URL
 * first passes through Resolve; Send then returns the body text, or null on failure, so callers
 * must check for null. Resolve lets one configured base URL receive every call, keyed by the
 * original host and path.
 */
using System;
using System.Net.Http;
using System.Text;

namespace ETModel
{
    /// <summary>
    /// HTTP calls to the external platforms. When the PlatformUrl setting is set, a fixed
    /// https://host/path goes to {PlatformUrl}/host/path instead.
    /// </summary>
    public static class HttpX
    {
        /// <summary>
        /// Shared across the process so connections are reused; a call that passes the 10-second
        /// timeout raises OperationCanceledException, which Send turns into null.
        /// </summary>
        internal static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public static string Resolve(string url)
        {
            string platform = App.Config.PlatformUrl;
            if (string.IsNullOrEmpty(platform) || url == null)
            {
                return url;
            }
            var uri = new Uri(url);
            // Example: base "P/" and a url with host a.b and path /x?y=1 give "P/a.b/x?y=1".
            // Authority keeps a non-default port. A relative url makes the Uri constructor throw
            // here, outside Send's catch.
            return platform.TrimEnd('/') + "/" + uri.Authority + uri.PathAndQuery;
        }

        public static ETTask<string> GetAsync(string url)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, Resolve(url)));
        }

        public static ETTask<string> PostFormAsync(string url, string form)
        {
            return Post(url, form, "application/x-www-form-urlencoded");
        }

        public static ETTask<string> PostJsonAsync(string url, DData body)
        {
            // A null body throws here, before any request is built.
            return Post(url, body.ToString(), "application/json");
        }

        internal static ETTask<string> Post(string url, string body, string contentType, string authorization = null)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, Resolve(url))
            {
                Content = new StringContent(body ?? "", Encoding.UTF8, contentType),
            };
            if (authorization != null)
            {
                // TryAddWithoutValidation stores the value exactly as given, a scheme plus a
                // token, without parsing it.
                request.Headers.TryAddWithoutValidation("Authorization", authorization);
            }
            return Send(request);
        }

        /// <summary>The response body; null when the call has no URL, fails or answers an HTTP error.</summary>
        private static async ETTask<string> Send(HttpRequestMessage request)
        {
            try
            {
                // Disposes the request and the response whether the call returns or throws.
                using (request)
                using (var response = await Client.SendAsync(request))
                {
                    // The body is read before the status check so that error bodies can be logged.
                    string body = await response.Content.ReadAsStringAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        return body;
                    }
                    Log.Warning($"HTTP {request.Method} {request.RequestUri}: {(int)response.StatusCode} {body}");
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException || e is InvalidOperationException)
            {
                // Only network failures, timeouts and invalid requests become null; any other
                // exception reaches the caller.
                Log.Warning($"HTTP {request.Method} {request.RequestUri}: {e.Message}");
            }
            return null;
        }
    }
}
