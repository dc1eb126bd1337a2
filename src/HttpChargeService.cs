/*
 * Receives payment-platform callbacks over HTTP, forwards each one to a charge server, and returns
 * that server's reply, or a route-specific failure body, as the HTTP response. Most routes read
 * the request parameters, decrypt a server endpoint from a route-specific field and hand the data
 * to Relay. The qqquick route first checks an MD5 signature and decodes an XML payload. PriteTo
 * reads a JSON body and falls back to the configured charge server when no endpoint can be
 * recovered. All forwarding ends in the private Relay, which wraps the parameters with the route
 * name and sends them as an internal charge-notify command.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using ETModel;
using Newtonsoft.Json;

namespace ETHotfix
{
    [HttpHandler(AppType.Store, "/store/")]
    public class HttpChargeService : AHttpHandler
    {
        /// <summary>
        /// Failure body returned by the PriteTo route whenever parsing, endpoint lookup or
        /// forwarding fails.
        /// </summary>
        private const string PRITETO_FAILED = @"{""code"":""1"",""msg"":""failed""}";
        /// <summary>
        /// Body field that may carry the encrypted endpoint of the charge server that should handle
        /// a PriteTo callback.
        /// </summary>
        private const string PRITETO_TRANSPARENT = "transparentParams";
        /// <summary>
        /// Built once and reused, because XmlSerializer constructors that take a root attribute
        /// generate a new serialization assembly each time they run.
        /// </summary>
        private static readonly XmlSerializer QuicksdkSerializer = new XmlSerializer(typeof(QuicksdkMessage), new XmlRootAttribute("quicksdk_message"));

        [Get("fake"), Post("fake")]
        public ETTask<string> RelayFake(HttpListenerRequest request, CpuProfiler profiler)
        {
            DData args = GetRequestData(request, "fake");
            // The simple routes differ only in the field that holds the encrypted endpoint and in
            // the failure text the platform expects. Here the endpoint comes from "extend", and a
            // failure answers with a JSON code of 99.
            return Relay("fake", args, "extend", @"{""code"": 99}", profiler);
        }

        [Get("ys"), Post("ys")]
        public ETTask<string> RelayYS(HttpListenerRequest request, CpuProfiler profiler)
        {
            DData args = GetRequestData(request, "ys");
            return Relay("ys", args, "extraData", "fail", profiler);
        }

        [Get("qqsy"), Post("qqsy")]
        public ETTask<string> RelayQQ(HttpListenerRequest request, CpuProfiler profiler)
        {
            DData args = GetRequestData(request, "qqsy");
            return Relay("qqsy", args, "callBackInfo", "fail", profiler);
        }

        [Get("qqsy2"), Post("qqsy2")]
        public ETTask<string> RelayQQ2(HttpListenerRequest request, CpuProfiler profiler)
        {
            DData args = GetRequestData(request, "qqsy2");
            return Relay("qqsy2", args, "callBackInfo", "fail", profiler);
        }

        [Get("hive"), Post("hive")]
        public ETTask<string> RelayHive(HttpListenerRequest request, CpuProfiler profiler)
        {
            DData args = GetRequestData(request, "hive");
            return Relay("hive", args, "extend", "fail", profiler);
        }

        [Get("qqquick"), Post("qqquick")]
        public async ETTask<string> RelayQQQuick(HttpListenerRequest request, CpuProfiler profiler)
        {
            DData args = GetRequestData(request, "qqquick");
            // Every rejection below answers "FAILED" and only writes a trace line, so the platform
            // gets the same reply whatever the cause.
            if (args == null)
            {
                Tracer.Store.Trace("qqquick", "Request data is null.");
                return "FAILED";
            }

            // 获取签名
            string signature = args.QueryString("md5Sign");
            if (string.IsNullOrEmpty(signature))
            {
                Tracer.Store.Trace("qqquick", "Signature is missing in the request.");
                return "FAILED";
            }

            // 验证签名
            string ntData = args.QueryString("nt_data");
            if (string.IsNullOrEmpty(ntData))
            {
                Tracer.Store.Trace("qqquick", "nt_data is missing in the request.");
                return "FAILED";
            }
            // The expected signature is the MD5 of nt_data, then the sign parameter, then the MD5
            // key, joined in that order. Changing the order or adding separators makes every valid
            // callback mismatch.
            ntData += args.QueryString("sign");
            ntData += "YOUR_QUICKSDK_MD5_KEY";
            string expectedSignature = Security.MD5(ntData);
            if (expectedSignature != signature)
            {
                Tracer.Store.Trace("qqquick", $"Signature mismatch! Expected: {expectedSignature}, Received: {signature}");
                return "FAILED";
            }

            // 解码nt_data
            string xml = args.QueryString("nt_data");
            // nt_data is read again because ntData now holds the concatenated signature input, not
            // the raw payload. DecodeNtData returns its input unchanged when it cannot decode, so
            // a bad payload usually fails in the deserializer below rather than at the empty
            // check.
            xml = DecodeNtData(xml, "YOUR_QUICKSDK_CALLBACK_KEY");
            if (string.IsNullOrEmpty(xml))
            {
                Tracer.Store.Trace("qqquick", "Decoded nt_data is null or empty.");
                return "FAILED";
            }

            // 解析XML为对象
            QuicksdkMessage quicksdkMessage;
            try
            {
                using (StringReader reader = new StringReader(xml))
                using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    quicksdkMessage = QuicksdkSerializer.Deserialize(xmlReader) as QuicksdkMessage;
                }
            }
            catch (Exception ex)
            {
                Tracer.Store.Trace("qqquick", $"Error during XML deserialization: {ex.Message}");
                return "FAILED";
            }

            if (quicksdkMessage == null)
            {
                Tracer.Store.Trace("qqquick", "Deserialized XML object is null.");
                return "FAILED";
            }

            // 转换为DData以供后续处理
            string jsonString = JsonConvert.SerializeObject(quicksdkMessage);
            // Serializing to JSON yields {"message":{...}} under the JsonProperty names.
            // Unwrapping "message" leaves the order fields at the top level, where Relay reads
            // "extras_params".
            args = DData.RestoreJson(jsonString);
            args = args.QueryData("message");
            if (args == null)
            {
                Tracer.Store.Trace("qqquick", "Restored JSON data is null.");
                return "FAILED";
            }

            // 后续的逻辑处理
            return await Relay("qqquick", args, "extras_params", "FAILED", profiler);
        }

        [Get("zk"), Post("zk")]
        public ETTask<string> RelayRenmeDor(HttpListenerRequest request, CpuProfiler profiler)
        {
            DData args = GetRequestData(request, "zk");
            return Relay("zk", args, "extra", "fail", profiler);
        }

        [Get("jp"), Post("jp")]
        public ETTask<string> RelayRenmeDorJapan(HttpListenerRequest request, CpuProfiler profiler)
        {
            DData args = GetRequestData(request, "jp");
            return Relay("jp", args, "extra", "fail", profiler);
        }

        [Post("PriteTo")]
        public ETTask<string> RelayPriteTo(HttpListenerRequest request, CpuProfiler profiler)
        {
            DData args = GetPriteToRequestData(request, "PriteTo");
            // An endpoint found in transparentParams wins. When the body is missing, the field is
            // blank, or it does not decrypt to an endpoint, the callback goes to the configured
            // charge server instead, and a null body there yields the failure body.
            if (args != null && TryGetChargeServer(args.QueryString(PRITETO_TRANSPARENT), out IPEndPoint address))
            {
                return Relay("PriteTo", args, address, PRITETO_FAILED);
            }
            return Relay("PriteTo", args, PRITETO_FAILED, profiler);
        }

        /// <summary>
        /// Returns true only when extend decrypts to text that parses as an IP endpoint. A blank
        /// value returns false without logging; a decryption exception is logged as a warning and
        /// also returns false.
        /// </summary>
        private static bool TryGetChargeServer(string extend, out IPEndPoint address)
        {
            address = null;
            if (string.IsNullOrWhiteSpace(extend))
            {
                return false;
            }

            try
            {
                return IPEndPoint.TryParse(Security.Decrypt64(extend), out address);
            }
            catch (Exception ex)
            {
                Log.Warning($"{nameof(HttpChargeService)} PriteTo: bad {PRITETO_TRANSPARENT}({extend}), {ex.Message}");
                return false;
            }
        }

        private DData GetPriteToRequestData(HttpListenerRequest request, string name)
        {
            try
            {
                // An empty body returns null, so the caller answers with the failure body.
                string postData = GetPostData(request);
                if (string.IsNullOrEmpty(postData))
                {
                    return null;
                }

                DData args = DData.RestoreJson(postData);
                // The raw body and the time and sign headers are stored beside the parsed fields
                // under underscore-prefixed keys, so they travel to the charge server with the
                // rest of the data.
                args.Set("_body", postData);
                args.Set("_time", request.Headers["time"]);
                args.Set("_sign", request.Headers["sign"]);
                if (Tracer.Charge.EnableHttpTrace)
                {
                    Log.Info($"{nameof(HttpChargeService)} {name}: {args}");
                }
                return args;
            }
            catch (Exception ex)
            {
                // Any exception, such as a body that is not valid JSON, is logged and turned into
                // null.
                Log.Error(ex);
                return null;
            }
        }

        [Get("ym"), Post("ym")]
        public ETTask<string> RelayYouMeng(HttpListenerRequest request, CpuProfiler profiler)
        {
            DData args = GetRequestData(request, "ym");
            return Relay("ym", args, "extrasParams", "error", profiler);
        }

        [Get("zl"), Post("zl")]
        public ETTask<string> RelayWelsaRix(HttpListenerRequest request, CpuProfiler profiler)
        {
            DData args = GetRequestData(request, "zl");
            return Relay("zl", args, "ext", @"{""code"": 99,""msg"": ""server_error""}", profiler);
        }

        /// <summary>
        /// Decrypts the field named by extend and parses it as an IP endpoint, then returns the
        /// reply of the forwarding Relay. A null args returns errMsg. A field that fails to decrypt
        /// or parse throws, is logged, and also yields errMsg.
        /// </summary>
        protected async ETTask<string> Relay(string type, DData args, string extend, string errMsg, CpuProfiler profiler)
        {
            if (args != null)
            {
                try
                {
                    string address = Security.Decrypt64(args.QueryString(extend));
                    return await Relay(type, args, IPEndPoint.Parse(address), errMsg);
                }
                catch (Exception e)
                {
                    Log.Error(e);
                }
            }

            return errMsg;
        }

        /// <summary>
        /// Picks the target server: App.Config.ChargeServer when set, otherwise the
        /// ChargeServerConfigCategory entry selected by this app's AppId. A null args completes at
        /// once with errMsg.
        /// </summary>
        protected ETTask<string> Relay(string type, DData args, string errMsg, CpuProfiler profiler)
        {
            if (args == null)
            {
                return ETTask.FromResult(errMsg, false);
            }

            ChargeServerConfig serverConfig = App.Config.ChargeServer
                ?? ChargeServerConfigCategory.Instance.Select(App.AppId);
            return Relay(type, args, serverConfig.InnerIPPort, errMsg);
        }

        /// <summary>
        /// Wraps args as {"store": type, "data": args} and sends it to address as
        /// CMD_P2C_NOTIFY_CHARGED. On a success reply, its "result" string becomes the HTTP
        /// response. An error reply or an exception falls through to errMsg.
        /// </summary>
        private async ETTask<string> Relay(string type, DData args, IPEndPoint address, string errMsg)
        {
            try
            {
                DData data = new DData("store", type, "data", args);
                DData result = await InnerCommand.Send(address, IMSGID.CMD_P2C_NOTIFY_CHARGED, data);
                if (ErrType.IsSuccess(result))
                {
                    return result.QueryString("result");
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            return errMsg;
        }

        /// <summary>
        /// Overloads the base GetRequestData with a route name that is used only in the optional
        /// trace log. The parsed args are returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected DData GetRequestData(HttpListenerRequest request, string name)
        {
            DData args = base.GetRequestData(request);
            if (Tracer.Charge.EnableHttpTrace)
            {
                Log.Info($"{nameof(HttpChargeService)} {name}: {args}");
            }
            return args;
        }

        /// <summary>
        /// Treats each run of decimal digits in src as one encoded byte and subtracts the key's
        /// bytes from them in turn, then turns the bytes back into text. For example, runs "150"
        /// and "200" with key bytes 49 and 50 give bytes 101 and 150. Null or empty src, src with
        /// no digits, or any failure during conversion returns src unchanged.
        /// </summary>
        internal static string DecodeNtData(string src, string key)
        {
            if (src == null || src.Length == 0)
            {
                return src;
            }
            string regex = @"\d+";
            MatchCollection collect = Regex.Matches(src, regex);
            ArrayList arList = new ArrayList();
            for (int i = 0; i < collect.Count; i++)
            {
                try
                {
                    string myStr = collect[i].ToString();
                    arList.Add(myStr);
                }
                catch (System.Exception)
                {
                    return src;
                }
            }
            if (arList.Count > 0)
            {
                try
                {
                    byte[] by = new byte[arList.Count];
                    byte[] by_key = System.Text.ASCIIEncoding.Default.GetBytes(key);
                    // Byte i uses key byte i % key length, so a key shorter than the payload
                    // repeats. A digit run too large for an int makes ToInt32 throw, and the catch
                    // returns src unchanged.
                    for (int i = 0; i < by.Length; i++)
                    {
                        by[i] = (byte)(System.Convert.ToInt32(arList[i]) - (0xff & System.Convert.ToInt32(by_key[i % by_key.Length])));
                    }
                    return System.Text.ASCIIEncoding.Default.GetString(by);
                }
                catch (System.Exception)
                {
                    return src;
                }

            }
            else
            {
                return src;
            }
        }

        /// <summary>
        /// Mirrors the XML root quicksdk_message with a single message element. The JsonProperty
        /// names repeat the XML names, so the JSON built from it keeps the platform's field names.
        /// </summary>
        [XmlRoot("quicksdk_message")]
        public class QuicksdkMessage
        {
            [XmlElement("message")]
            [JsonProperty("message")]
            public Message Message { get; set; }
        }

        /// <summary>
        /// Order fields of one callback, all kept as strings exactly as they appear in the XML.
        /// extras_params is the field Relay decrypts into the charge-server endpoint.
        /// </summary>
        public class Message
        {
            [XmlElement("is_test")]
            [JsonProperty("is_test")]
            public string IsTest { get; set; }
            [XmlElement("channel")]
            [JsonProperty("channel")]
            public string Channel { get; set; }
            [XmlElement("channel_uid")]
            [JsonProperty("channel_uid")]
            public string ChannelUid { get; set; }
            [XmlElement("game_order")]
            [JsonProperty("game_order")]
            public string GameOrder { get; set; }
            [XmlElement("order_no")]
            [JsonProperty("order_no")]
            public string OrderNo { get; set; }
            [XmlElement("pay_time")]
            [JsonProperty("pay_time")]
            public string PayTime { get; set; }
            [XmlElement("amount")]
            [JsonProperty("amount")]
            public string Amount { get; set; }
            [XmlElement("status")]
            [JsonProperty("status")]
            public string Status { get; set; }
            [XmlElement("extras_params")]
            [JsonProperty("extras_params")]
            public string ExtrasParams { get; set; }
        }
    }
}
