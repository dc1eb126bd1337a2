// Stand-in for the external platforms the server calls by fixed URLs (SDK sign-in checks, the LD
// API, the account server's token check). One small HTTP server answers each URL's path under
// /host/path in the form its caller parses. A token is accepted only when it is the one
// registered for its user: POST /register with user=..&token=.. registers one. The WeChat text
// check calls a text illegal when it holds a word given to /wechat/illegal. Hive IAP's verify
// answers a purchase unpaid unless POST /hive/paid marked it (purchase, transaction, price,
// currency, pid); its write-off takes each transaction that verify answered, once.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Platforms
{
    public static class Program
    {
        // The placeholder secrets the server's callers sign with.
        private const string RenmeDorKey = "SECRET_KEY_PLACEHOLDER";
        private const string WelsaRixKey = "API_SIGN_KEY_PLACEHOLDER";
        private const string YSSecret = "YS_APP_SECRET_PLACEHOLDER";
        private const string YouMengKey = "YOUMENG_API_KEY_PLACEHOLDER";
        private const string LDServiceKey = "YOUR_PRITETO_SERVICE_KEY";
        private const string WeChatApiKey = "YOUR_WECHAT_API_KEY";

        private const string HiveAppSecret = "YOUR_HIVE_APP_SECRET";

        /// <summary>Hive IAP purchases marked paid, by their purchase_bypass_info.</summary>
        private static readonly ConcurrentDictionary<string, Request> paid = new ConcurrentDictionary<string, Request>();

        /// <summary>Hive IAP transactions that verify answered paid: true once written off.</summary>
        private static readonly ConcurrentDictionary<string, bool> verified = new ConcurrentDictionary<string, bool>();

        /// <summary>The registered token of each user.</summary>
        private static readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();

        private class Request
        {
            public NameValueCollection Form;
            public JsonNode Json;
            public string Body;
            public NameValueCollection Headers;

            public string this[string key] => this.Form[key] ?? this.Json?[key]?.ToString();
        }

        private static readonly Dictionary<string, Func<Request, object>> routes = new Dictionary<string, Func<Request, object>>
        {
            ["/register"] = r =>
            {
                tokens[r["user"]] = r["token"];
                return "ok";
            },
            ["/hive/paid"] = r =>
            {
                paid[r["purchase"]] = r;
                return "ok";
            },
            ["/hiveiap-verify.qpyou.cn/api_v4/verify"] = HiveVerify,
            ["/sandbox-hiveiap-verify.qpyou.cn/api_v4/verify"] = HiveVerify,
            ["/hiveiap.qpyou.cn/api_v4/item_result"] = HiveWriteOff,
            ["/sandbox-hiveiap.qpyou.cn/api_v4/item_result"] = HiveWriteOff,
            ["/account.server/verify"] = r => Owns(r["userId"], r["token"]) ? "1" : "0",
            ["/serapi.ymtnet.com/apiu/checkUserInfo"] = r => Owns(r["userId"], r["token"]) ? "1" : "0",
            ["/qkcheckuser.ymtnet.com/v2/checkUserInfo"] = r => Owns(r["uid"], r["token"]) ? "1" : "0",
            ["/auth.qpyou.cn/game/token/get-token"] = Hive,
            ["/sandbox-auth.qpyou.cn/game/token/get-token"] = Hive,
            ["/api-hk.redkylin.info/users/v1.0/tokens"] = RenmeDor,
            ["/api-jp.redkylin.info/users/v1.0/tokens"] = RenmeDor,
            ["/zapi.3jwan.com/player/player/check"] = r =>
            {
                string sign = MD5($"ext={WebUtility.UrlEncode(r["ext"])}&player_uid={WebUtility.UrlEncode(r["player_uid"])}&session={WebUtility.UrlEncode(r["session"])}&ver={r["ver"]}&{WelsaRixKey}");
                if (sign != r["sign"])
                {
                    return new { code = 0, msg = "bad sign" };
                }
                return Owns(r["player_uid"], r["session"]) ? new { code = 1, msg = "ok" } : new { code = 0, msg = "bad session" };
            },
            ["/prod-api.sdkplatform.com/mix-sdk-api/pass/user/validToken"] = r =>
            {
                string sign = MD5($"appId={r["appId"]}&nonce={r["nonce"]}&signSeed={r["signSeed"]}&timestamp={r["timestamp"]}&token={r["token"]}&appSecret={YSSecret}");
                if (sign != r["signature"])
                {
                    return new { errorCode = 1002, errorMsg = "bad signature" };
                }
                string user = UserOf(r["token"]);
                return user == null ? new { errorCode = 1001, errorMsg = "invalid token" } : (object)new { errorCode = 0, data = new { userId = user } };
            },
            ["/game.youqia.com/prod-api/user/validateLogon"] = r =>
            {
                if (MD5($"stoken={r["stoken"]}&platform={r["platform"]}&{YouMengKey}") != r["sign"])
                {
                    return new { code = 403, msg = "bad sign" };
                }
                string user = UserOf(r["stoken"]);
                return user == null ? new { code = 401, msg = "invalid token" } : (object)new { code = 200, data = new { userId = user, platform = r["platform"] } };
            },
            ["/server/cp/service/token/check"] = r =>
            {
                string user = UserOf(r["token"]);
                return !LDSigned(r) ? LDBadSign : user == null ? new { code = 200, data = (object)new { valid = false } } : new { code = 200, data = (object)new { valid = true, uid = "ld-" + user, userId = user } };
            },
            ["/server/cp/service/package/info/update"] = r =>
            {
                if (!LDSigned(r))
                {
                    return LDBadSign;
                }
                packages.Enqueue(new { packageId = r.Headers["packageId"], body = r.Body });
                return new { code = 200, data = (object)null };
            },
            ["/server/cp/service/user/stat/whitelist/query"] = r => !LDSigned(r) ? LDBadSign
                : new { code = 200, data = (object)(whitelist.TryGetValue(r["package_id"] ?? "", out var list) ? list.Values.OrderBy(e => e.id).ToList() : new List<WhitelistEntry>()) },
            ["/ld/whitelist"] = r =>
            {
                if (string.IsNullOrEmpty(r["uid"]) || string.IsNullOrEmpty(r["package_id"]))
                {
                    return new { code = 400, msg = "uid and package_id required" };
                }
                string now = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
                whitelist.GetOrAdd(r["package_id"], _ => new ConcurrentDictionary<string, WhitelistEntry>()).AddOrUpdate(r["uid"],
                    uid => new WhitelistEntry(uid, r["remark"] ?? "", Interlocked.Increment(ref whitelistIds), now),
                    (uid, old) => old with { remark = r["remark"] ?? "", updateTime = now });
                return "ok";
            },
            ["/ld/packages"] = r => packages,
            ["/cp.platform.example/open-api/v1/extend/get/mini-game-token"] = r =>
            {
                if (MD5($"appId={r["appId"]}&channelId={r["channelId"]}&timestamp={r["timestamp"]}&type={r["type"]}&key={WeChatApiKey}") != r["sign"])
                {
                    return new { code = 1, msg = "bad sign" };
                }
                // The token claims an expiresIn of 7200 seconds but never lapses with time in this
                // stub. Only a newer issue or /wechat/expire makes msg_sec_check refuse it,
                // whereas a real WeChat access token stops working once its lifetime passes.
                return new { code = 0, data = (object)new { accessToken = weChatToken = "wx-" + Interlocked.Increment(ref weChatTokens), expiresIn = 7200 } };
            },
            ["/api.weixin.qq.com/wxa/msg_sec_check"] = r =>
            {
                if (r["access_token"] != weChatToken)
                {
                    return new { errcode = 40001, errmsg = "invalid credential" };
                }
                // A text is risky here only when it contains a word posted to /wechat/illegal.
                // WeChat's own content check judges text by its own rules, not by a word list the
                // caller supplies.
                bool illegal = illegalWords.Keys.Any(w => r["content"]?.Contains(w) == true);
                return new { errcode = 0, result = (object)new { suggest = illegal ? "risky" : "pass", label = illegal ? 20001 : 100 } };
            },
            ["/wechat/illegal"] = r => illegalWords[r["word"]] = "ok",
            ["/wechat/expire"] = r => weChatToken = "expired",
            ["/wechat/tokens"] = r => weChatTokens.ToString(),
        };

        /// <summary>The LD package info pushes, in order, and the LD whitelist, by package id and uid; an entry keeps its id.</summary>
        private static readonly ConcurrentQueue<object> packages = new ConcurrentQueue<object>();
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, WhitelistEntry>> whitelist = new ConcurrentDictionary<string, ConcurrentDictionary<string, WhitelistEntry>>();
        private static int whitelistIds;

        private record WhitelistEntry(string uid, string remark, int id, string updateTime);

        /// <summary>The WeChat access token issued last, how many were issued, and the words a text check calls illegal.</summary>
        private static string weChatToken;
        private static int weChatTokens;
        private static readonly ConcurrentDictionary<string, string> illegalWords = new ConcurrentDictionary<string, string>();

        private static readonly object LDBadSign = new { code = 401, msg = "bad sign" };

        /// <summary>The LD server sign: md5(body;time;requestId;deviceId;key), deviceId empty for servers.</summary>
        private static bool LDSigned(Request r) =>
            !string.IsNullOrEmpty(r.Headers["packageId"]) && MD5($"{r.Body};{r.Headers["time"]};{r.Headers["requestId"]};;{LDServiceKey}") == r.Headers["sign"];

        private static object Hive(Request r)
        {
            return Owns(r["player_id"], r.Headers["Authorization"]) ? new { result_code = 0 } : new { result_code = 100 };
        }

        /// <summary>Hive IAP: a purchase is unpaid unless /hive/paid marked it (purchase, transaction, price, currency, pid).</summary>
        private static object HiveVerify(Request r)
        {
            if (r.Headers["Authorization"] != "Bearer " + HiveAppSecret)
            {
                return new { result = -1, result_msg = "bad app secret" };
            }
            if (!paid.TryGetValue(r["purchase_bypass_info"] ?? "", out var p))
            {
                return new { result = 2101, result_msg = "not paid" };
            }
            if (!int.TryParse(p["price"], out int price) || string.IsNullOrEmpty(p["transaction"]))
            {
                return new { result = 400, result_msg = "bad request" };
            }
            verified.TryAdd(p["transaction"], false);
            return new
            {
                result = 0, hiveiap_transaction_id = p["transaction"], hiveiap_item_status = "PURCHASED", hiveiap_price = price,
                hiveiap_currency = p["currency"], hiveiap_market_pid = p["pid"],
            };
        }

        private static object HiveWriteOff(Request r)
        {
            if (r.Headers["Authorization"] != "Bearer " + HiveAppSecret)
            {
                return new { result = -1, result_msg = "bad app secret" };
            }
            return verified.TryUpdate(r["hiveiap_transaction_id"] ?? "", true, false) ? new { result = 0, result_msg = "" } : new { result = -3001, result_msg = "invalid order" };
        }

        private static object RenmeDor(Request r)
        {
            if (MD5($"code={r["code"]}&game_id={r["game_id"]}&trace_id={r["trace_id"]}&ts={r["ts"]}{RenmeDorKey}") != r["sign"])
            {
                return new { msg = "bad sign" };
            }
            string user = UserOf(r["code"]);
            return user == null ? new { msg = "invalid code" } : (object)new { msg = "ok", data = new { user_id = user } };
        }

        private static bool Owns(string user, string token) => user != null && !string.IsNullOrEmpty(token) && tokens.TryGetValue(user, out var t) && t == token;

        private static string UserOf(string token) => string.IsNullOrEmpty(token) ? null : tokens.FirstOrDefault(e => e.Value == token).Key;

        private static string MD5(string text) => Convert.ToHexStringLower(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text)));

        public static int Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:20090/";
            using var listener = Start(prefix);
            Console.WriteLine($"platform stand-in on {prefix}");
            using var stopped = new ManualResetEventSlim();
            Action<PosixSignalContext> stop = context =>
            {
                context.Cancel = true;
                stopped.Set();
            };
            using (PosixSignalRegistration.Create(PosixSignal.SIGINT, stop))
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, stop))
            {
                stopped.Wait();
            }
            return 0;
        }

        /// <summary>Starts answering at the prefix, e.g. http://127.0.0.1:20090/.</summary>
        public static HttpListener Start(string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        var context = await listener.GetContextAsync();
                        _ = Task.Run(() => Serve(context));
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            });
            return listener;
        }

        private static async Task Serve(HttpListenerContext context)
        {
            var request = context.Request;
            string body = await new StreamReader(request.InputStream, Encoding.UTF8).ReadToEndAsync();
            var form = HttpUtility.ParseQueryString(request.Url.Query);
            JsonNode json = null;
            if (request.ContentType?.StartsWith("application/json") == true)
            {
                try
                {
                    json = JsonNode.Parse(body);
                }
                catch (JsonException)
                {
                }
            }
            else
            {
                form.Add(HttpUtility.ParseQueryString(body));
            }
            string text;
            if (routes.TryGetValue(request.Url.AbsolutePath, out var route))
            {
                var answer = route(new Request { Form = form, Json = json, Body = body, Headers = request.Headers });
                text = answer as string ?? JsonSerializer.Serialize(answer);
            }
            else
            {
                context.Response.StatusCode = 404;
                text = "not found";
            }
            Console.WriteLine($"{request.HttpMethod} {request.Url.PathAndQuery} -> {text}");
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = text.StartsWith("{") ? "application/json" : "text/plain";
            await context.Response.OutputStream.WriteAsync(bytes);
            context.Response.Close();
        }
    }
}
