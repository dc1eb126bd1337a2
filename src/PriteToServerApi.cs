/*
 * Makes the signed HTTP calls to the PriteTo service. PostAsync sends a POST with packageId, time,
 * requestId and sign headers, checks the HTTP status and a JSON code of 200, and returns a
 * detached data element. UpdatePackageInfoAsync and QueryWhitelistAsync build their bodies around
 * a numeric packageId and reduce PostAsync's result to a bool or a list of DData. Request failures
 * are logged and returned as null or false rather than thrown, but a packageId that cannot be
 * parsed still throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using ETModel;
using MongoDB.Bson;

namespace ETHotfix
{
    /// <summary>
    /// LD server→server plumbing: signing, the shared outbound client, and the
    /// package info push and whitelist query endpoints.
    /// </summary>
    internal static class PriteToServerApi
    {
        //   sign = md5_hex( body + ";" + time + ";" + requestId + ";" + deviceId + ";" + key )
        // Server callers have no deviceId (""), and time is Unix seconds.

        /// <summary>
        /// Computes the server→server sign for the given body/time/requestId
        /// (deviceId "" for server callers).
        /// </summary>
        internal static string Sign(string body, string time, string requestId, string deviceId = "")
        {
            // PostAsync signs the exact string it sends, so the body must not change between
            // signing and sending.
            byte[] source = Encoding.UTF8.GetBytes($"{body};{time};{requestId};{deviceId};{PriteToServerConfig.ServiceKey}");
            // Lowercase hex of the 16-byte MD5 digest, 32 characters long.
            return Convert.ToHexString(MD5.HashData(source)).ToLowerInvariant();
        }

        internal const string TokenCheckPath = "/server/cp/service/token/check";
        internal const string PackageInfoPath = "/server/cp/service/package/info/update";
        internal const string WhitelistPath = "/server/cp/service/user/stat/whitelist/query";

        // Shared outbound server→server client: no redirects, short timeout.
        internal static readonly HttpClient Publisher = new HttpClient(new SocketsHttpHandler
        {
            AllowAutoRedirect = false,
            PooledConnectionLifetime = TimeSpan.FromMinutes(10)
        }) { Timeout = TimeSpan.FromSeconds(8) };

        // Returned as `data` when a successful response carries no data field.
        private static readonly JsonElement NullData = CreateNullData();

        /// <summary>
        /// Built once, so every successful response without a data field yields the same Null
        /// element.
        /// </summary>
        private static JsonElement CreateNullData()
        {
            // ValueKind=Null instance; detached from its (now-disposed) JsonDocument.
            using JsonDocument document = JsonDocument.Parse("null");
            // Clone copies the element out, so it stays usable after the using declaration
            // disposes the document.
            return document.RootElement.Clone();
        }

        /// <summary>
        /// POSTs body to path with the packageId/time/requestId/sign headers and returns
        /// the payload's `data` — null on non-2xx / transport error (logged) or a payload
        /// whose code isn't exactly 200. `data` is returned as JsonElement since its
        /// shape differs per endpoint.
        /// </summary>
        internal static async Task<JsonElement?> PostAsync(HttpClient client, string packageId, string path, string body)
        {
            // Unix seconds as invariant text, used both as the time header and inside the sign.
            string time = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);
            // A fresh 32-hex-digit id for each request, also part of the signed text.
            string requestId = Guid.NewGuid().ToString("N");

            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new Uri(PriteToServerConfig.ApiBaseUri, path));
            // Sent as raw UTF-8 bytes so the payload matches the string passed to Sign.
            request.Content = new ByteArrayContent(Encoding.UTF8.GetBytes(body));
            request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
            request.Headers.Add("packageId", packageId);
            request.Headers.Add("time", time);
            request.Headers.Add("requestId", requestId);
            // sign covers body, time and requestId; the packageId header is not signed.
            request.Headers.Add("sign", Sign(body, time, requestId));

            try
            {
                using HttpResponseMessage response = await client.SendAsync(request);
                // A non-2xx status is logged with its code only, and the body is never read.
                if (!response.IsSuccessStatusCode)
                {
                    Log.Warning($"LD {path} failed: HTTP {(int)response.StatusCode}.");
                    return null;
                }

                byte[] buffer = await response.Content.ReadAsByteArrayAsync();
                using JsonDocument document = JsonDocument.Parse(buffer);
                JsonElement root = document.RootElement;
                // Accepts only an object whose code is an integer equal to 200. A string "200",
                // 200.5 or a missing code is rejected and described in the log.
                if (root.ValueKind != JsonValueKind.Object || !root.TryGetProperty("code", out JsonElement code) || code.ValueKind != JsonValueKind.Number || !code.TryGetInt32(out int numericCode) || numericCode != 200)
                {
                    Log.Warning($"LD {path} rejected: {Describe(root)}.");
                    return null;
                }

                // Cloned because document is disposed on return. A missing data field yields
                // NullData, so success is never returned as null.
                return root.TryGetProperty("data", out JsonElement value) ? value.Clone() : NullData;
            }
            catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException || e is JsonException)
            {
                // Timeouts, 8 s on Publisher, arrive as OperationCanceledException; other
                // exception types propagate to the caller.
                Log.Warning($"LD {path} failed ({e.GetType().Name}).");
                return null;
            }
        }

        /// <summary>
        /// Calls the package info endpoint (`PackageInfoPath`) — false on any failure.
        /// </summary>
        internal static async Task<bool> UpdatePackageInfoAsync(HttpClient client, PriteToServerConfig config, long onlineDays, long serverCount)
        {
            string body = BuildPackageInfoBody(config.PackageId, onlineDays, serverCount);
            // Any non-null result counts as success, whatever data holds.
            return (await PostAsync(client, config.PackageId, PackageInfoPath, body)) != null;
        }

        /// <summary>
        /// {"packageId","onlineDays","serverCount"}.
        /// </summary>
        internal static string BuildPackageInfoBody(string packageId, long onlineDays, long serverCount)
        {
            // Example: packageId "400000012" is sent as a number, giving
            // {"packageId":400000012,"onlineDays":3,"serverCount":2}.
            return JsonSerializer.Serialize(new { packageId = ParsePackageId(packageId), onlineDays, serverCount });
        }

        /// <summary>
        /// Calls the whitelist query (`WhitelistPath`) — items: uid/remark/id/updateTime.
        /// null on any failure.
        /// </summary>
        internal static async Task<List<DData>> QueryWhitelistAsync(HttpClient client, PriteToServerConfig config)
        {
            // This endpoint takes package_id in snake case, unlike the package info body.
            string body = JsonSerializer.Serialize(new { package_id = ParsePackageId(config.PackageId) });

            JsonElement? value = await PostAsync(client, config.PackageId, WhitelistPath, body);
            // Successful data that is not an array yields an empty list, not null.
            return value == null ? null : ParseWhitelist(value.Value);
        }

        internal static List<DData> ParseWhitelist(JsonElement data)
        {
            List<DData> items = new List<DData>();
            if (data.ValueKind != JsonValueKind.Array)
            {
                return items;
            }

            foreach (JsonElement item in data.EnumerateArray())
            {
                if (item.ValueKind != JsonValueKind.Object)
                {
                    continue;
                }

                // Non-object entries and entries without a non-blank uid are dropped.
                string uid = ReadText(item, "uid");
                if (string.IsNullOrWhiteSpace(uid))
                {
                    continue;
                }

                // Missing fields become empty strings, so readers always get text for every key.
                items.Add(new DData("uid", uid, "remark", ReadText(item, "remark") ?? string.Empty, "id", ReadText(item, "id") ?? string.Empty, "updateTime", ReadText(item, "updateTime") ?? string.Empty));
            }

            return items;
        }

        internal static string ReadText(JsonElement item, string name)
        {
            if (!item.TryGetProperty(name, out JsonElement element))
            {
                return null;
            }

            // Numbers keep their raw JSON text, so 12345 becomes "12345"; booleans, objects,
            // arrays and null give null.
            return element.ValueKind switch
            {
                JsonValueKind.String => element.GetString(),
                JsonValueKind.Number => element.GetRawText(),
                _ => null
            };
        }

        private static long ParsePackageId(string packageId)
        {
            // NumberStyles.None allows digits only, with no sign, spaces or separators. Other text
            // throws FormatException, and values beyond the long range throw OverflowException.
            return long.Parse(packageId, NumberStyles.None, CultureInfo.InvariantCulture);
        }

        private static string Describe(JsonElement root)
        {
            if (root.ValueKind != JsonValueKind.Object)
            {
                // A non-object root is described by its kind alone, such as "Array".
                return root.ValueKind.ToString();
            }

            string code = root.TryGetProperty("code", out JsonElement value) ? value.ToString() : "?";
            string msg = root.TryGetProperty("msg", out JsonElement detail) ? detail.ToString() : string.Empty;
            return "code=" + code + " msg=" + msg;
        }
    }
}
