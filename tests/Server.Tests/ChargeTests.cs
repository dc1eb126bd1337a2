/*
 * Drives each store's payment callback end to end. BuildOrder creates a role, can log it in with a
 * user, and asks command 3004 for an order; the test then posts the store's callback to
 * store/{name} over HTTP and counts the charges delivered to the role. RunCallbacks is the shared
 * script: every store test passes a Callback that builds and signs that store's form or body, plus
 * the exact replies it expects for success, unknown bill, bad sign and bad price. Sorted joins the
 * non-empty fields in ordinal key order for the sort-based signatures. The last tests cover
 * refusing stores, reward and refund commands, and the product list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ETHotfix;
using ETModel;
using Xunit;

namespace Server.Tests
{
    public class ChargeTests
    {
        public ChargeTests() => TestServer.Start();

        private static readonly HttpClient http = new HttpClient();
        /// <summary>
        /// Counter that gives each order a distinct buyer account such as "buyer1@12".
        /// </summary>
        private static int accounts;

        private static string Md5(string text) => Security.MD5(text);

        /// <summary>k=v joined by &amp; in key order, empty values left out.</summary>
        private static string Sorted(Dictionary<string, string> f) => string.Join("&", f.Where(e => e.Value != "").OrderBy(e => e.Key, StringComparer.Ordinal).Select(e => $"{e.Key}={e.Value}"));

        private static async Task<(string Role, DData Order)> BuildOrder(string store, string product, string currency, int price, DData user = null)
        {
            // Interlocked keeps the account names unique even if tests run concurrently.
            string account = $"buyer{System.Threading.Interlocked.Increment(ref accounts)}@12";
            string role = (await InnerCommand.Dispatch(7001, new DData("account", account, "name", "B"))).QueryString("id");
            // A user is only logged in through 7002 when given, for stores whose order or callback
            // depends on user data such as appId or the LD uid.
            if (user != null)
            {
                await InnerCommand.Dispatch(7002, new DData("role", role, "user", user));
            }
            // Returns the order answer as is, which may be an error answer; the PriteTo test
            // checks those through ErrType.
            var order = await InnerCommand.Dispatch(3004, new DData("role", role, "store", store, "product", product, "currency", currency, "price", price));
            return (role, order);
        }

        private static async Task<string> Post(string store, HttpContent content, Dictionary<string, string> headers = null)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, TestServer.HttpUrl + "store/" + store) { Content = content };
            // A null header map is treated as no extra headers.
            foreach (var h in headers ?? new Dictionary<string, string>())
            {
                request.Headers.Add(h.Key, h.Value);
            }
            // Returns the reply text whatever the HTTP status, since every store answers in its
            // own reply format.
            return await (await http.SendAsync(request)).Content.ReadAsStringAsync();
        }

        private static async Task<int> Delivered(string role, string bill)
        {
            var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(role.UID());
            // Counts the role's Charges entries for this bill; after two paid callbacks it must be
            // exactly 1.
            return player.Role.Charges.Count(c => c.QueryString("bill") == bill);
        }

        /// <summary>
        /// Signed false must give a wrong signature; the price is a parameter so RunCallbacks can
        /// send one more than the order price.
        /// </summary>
        private delegate Task<string> Callback(DData order, string bill, int price, bool signed);

        /// <summary>An unknown bill, a wrong sign, a wrong price, then the paid callback twice: delivered once.</summary>
        private static async Task RunCallbacks(DData order, string role, Callback callback, string ok, string noBill, string badSign, string badPrice)
        {
            string bill = order.QueryString("billNo");
            int price = order.QueryInt("price");
            // An unknown bill is sent with a valid signature, so the store's "no such order" reply
            // is checked apart from signature errors.
            Assert.Equal(noBill, await callback(order, "NOSUCHBILL", price, true));
            Assert.Equal(badSign, await callback(order, bill, price, false));
            // A null badPrice skips the price check.
            if (badPrice != null)
            {
                Assert.Equal(badPrice, await callback(order, bill, price + 1, true));
            }
            // None of the rejected callbacks may have delivered anything.
            Assert.Equal(0, await Delivered(role, bill));
            Assert.Equal(ok, await callback(order, bill, price, true));
            // The repeated paid callback must get the same success reply, while the count below
            // proves it delivered nothing more.
            Assert.Equal(ok, await callback(order, bill, price, true));
            Assert.Equal(1, await Delivered(role, bill));
        }

        private static Task<string> PostForm(string store, Dictionary<string, string> form) => Post(store, new FormUrlEncodedContent(form));

        [Fact]
        public async Task RenmeDorMapsGemsAndPays()
        {
            const string store = "zk";
            var (role, order) = await BuildOrder(store, "zs_6", "CNY", 600);
            // Local product zs_6 is sent to this store as gem60, and the order asks the client to
            // notify.
            Assert.Equal("gem60", order.QueryString("product"));
            Assert.True(order.QueryBoolean("clientNotify"));
            await RunCallbacks(order, role, (o, bill, price, signed) =>
            {
                var f = new Dictionary<string, string> { ["out_trace_no"] = bill, ["total_fee"] = price.ToString(), ["product_id"] = "gem60", ["order_no"] = "ZK1", ["ts"] = "1700000000000", ["extra"] = o.QueryString("extend") };
                // The sign is computed before the sign field is added, so it covers only the other
                // fields: MD5 of
                // "extra=…&order_no=ZK1&out_trace_no=…&product_id=gem60&total_fee=600&ts=…"
                // followed by the key, in ordinal key order.
                f["sign"] = signed ? Md5(Sorted(f) + "RENMEDOR_SECRET_KEY") : "bad";
                return PostForm(store, f);
            }, "success", "{\"code\":1007,\"msg\":\"订单不存在\"}", "{\"code\":1001,\"msg\":\"验签失败\"}", "{\"code\":1003,\"msg\":\"金额错误\"}");
        }

        [Theory]
        [InlineData("qqsy", "1417", "QIAN_APP_1417_SECRET", "zs_6")]
        [InlineData("qqsy2", "1470", "QIAN_HOTFIX_SECRET", "com.example.game.gem60")]
        public async Task QianChecksTheAppSecret(string store, string appId, string secret, string remote)
        {
            // Logs the user in with the appId, which this store's order and callback depend on;
            // the two cases map zs_6 to different remote product ids.
            var (role, order) = await BuildOrder(store, "zs_6", "CNY", 600, new DData("Id", "q", "Data", new DData("appId", appId)));
            Assert.Equal(remote, order.QueryString("product"));
            await RunCallbacks(order, role, (o, bill, price, signed) =>
            {
                var f = new Dictionary<string, string> { ["cpOrderID"] = bill, ["orderStatus"] = "SUCCESS", ["amount"] = price.ToString(), ["currency"] = "CNY", ["orderId"] = "Q1", ["appId"] = appId, ["callBackInfo"] = o.QueryString("extend") };
                // An unsigned call keeps the same format but uses key "other", so only the secret
                // is wrong.
                f["sign"] = Md5(Sorted(f) + "&key=" + (signed ? secret : "other"));
                return PostForm(store, f);
            }, "SUCCESS", "{\"code\":1007,\"msg\":\"订单不存在\"}", "{\"code\":1001,\"msg\":\"验签失败\"}", "{\"code\":1003,\"msg\":\"金额错误\"}");
        }

        [Fact]
        public async Task WelsaRixSignsTheSortedFields()
        {
            var (role, order) = await BuildOrder("zl", "zs_6", "CNY", 600);
            await RunCallbacks(order, role, (o, bill, price, signed) =>
            {
                var f = new Dictionary<string, string> { ["cp_order_no"] = bill, ["amount"] = price.ToString(), ["order_no"] = "ZL1", ["pay_time"] = "t", ["ext"] = o.QueryString("extend") };
                // Every field, ext included, is followed by "&", so the string ends in "&" before
                // the key is appended.
                string sign = Md5(string.Concat(f.OrderBy(e => e.Key, StringComparer.Ordinal).Select(e => $"{e.Key}={e.Value}&")) + "WELSARIX_SIGN_KEY");
                // The valid sign is sent in upper-case hex.
                f["sign"] = signed ? sign.ToUpperInvariant() : "bad";
                // fmt_chk is added after signing, so it is not part of the signed string; its
                // percent and plus signs are escaped again by the form encoding.
                f["fmt_chk"] = "a%2Bb+c";
                return PostForm("zl", f);
            }, "{\"code\":1,\"msg\":\"success\"}", "{\"code\":1007,\"msg\":\"订单不存在\"}", "{\"code\":1001,\"msg\":\"验签失败\"}", "{\"code\":1003,\"msg\":\"金额错误\"}");
        }

        [Fact]
        public async Task YouMengSignsFiveFields()
        {
            var (role, order) = await BuildOrder("ym", "zs_6", "CNY", 600);
            await RunCallbacks(order, role, (o, bill, price, signed) =>
            {
                var f = new Dictionary<string, string> { ["amount"] = price.ToString(), ["gameid"] = "g", ["gameorderid"] = bill, ["orderid"] = "YM1", ["uid"] = "u", ["extrasParams"] = o.QueryString("extend") };
                // Only five fields are signed, in fixed order; extrasParams is sent but not
                // signed. Every rejection answers the same "error".
                f["sign"] = signed ? Md5($"amount={price}&gameid=g&gameorderid={bill}&orderid=YM1&uid=u" + "YOUMENG_PAY_KEY") : "bad";
                return PostForm("ym", f);
            }, "success", "error", "error", "error");
        }

        [Theory]
        [InlineData("success", 1)]
        [InlineData("failed", 0)]
        public async Task YSSignsTheBillAndReadsTheTradeStatus(string tradeStatus, int delivered)
        {
            var (role, order) = await BuildOrder("ys", "zs_6", "CNY", 600);
            // The order answer carries its own sign: MD5 of notifyUrl, outOrderNo, prodCount=1,
            // prodId, totalFee and appSecret joined as fields.
            Assert.Equal(Md5($"notifyUrl={order.QueryString("notifyUrl")}&outOrderNo={order.QueryString("billNo")}&prodCount=1&prodId=zs_6&totalFee=600&appSecret=YS_APP_SECRET"), order.QueryString("sign"));
            Callback callback = (o, bill, price, signed) =>
            {
                var f = new Dictionary<string, string> { ["outOrderNo"] = bill, ["prodId"] = "zs_6", ["totalFee"] = price.ToString(), ["currency"] = "CNY", ["orderNo"] = "YS1", ["tradeStatus"] = tradeStatus, ["extraData"] = o.QueryString("extend") };
                // signType is added after the signature, so it is not part of the signed string.
                f["signature"] = signed ? Md5(Sorted(f) + "&appSecret=YS_APP_SECRET") : "bad";
                f["signType"] = "MD5";
                return PostForm("ys", f);
            };
            if (delivered == 1)
            {
                await RunCallbacks(order, role, callback, "succ", "fail", "fail", "fail");
                return;
            }
            // A non-success tradeStatus is still answered "succ" but delivers nothing.
            Assert.Equal("succ", await callback(order, order.QueryString("billNo"), 600, true));
            Assert.Equal(0, await Delivered(role, order.QueryString("billNo")));
        }

        private static string EncodeNtData(string xml, string key) =>
            string.Concat(Encoding.ASCII.GetBytes(xml).Select((b, i) => "@" + (b + (0xff & key[i % key.Length]))));

        [Fact]
        public async Task QuickSdkDecodesNtData()
        {
            // Checks the server's decoder against this encoder before using it in callbacks.
            Assert.Equal("<a>1</a>", HttpChargeService.DecodeNtData(EncodeNtData("<a>1</a>", "KEY"), "KEY"));
            var (role, order) = await BuildOrder("qqquick", "zs_6", "CNY", 600);
            Callback quick = (o, bill, price, signed) =>
            {
                string xml = $"<quicksdk_message><message><is_test>0</is_test><channel>1</channel><channel_uid>u</channel_uid><game_order>{bill}</game_order><order_no>QQ1</order_no><pay_time>t</pay_time><amount>{price}</amount><status>0</status><extras_params>{o.QueryString("extend")}</extras_params></message></quicksdk_message>";
                string nt = EncodeNtData(xml, "YOUR_QUICKSDK_CALLBACK_KEY");
                // md5Sign covers nt_data, then the sign field, then the MD5 key.
                var f = new Dictionary<string, string> { ["nt_data"] = nt, ["sign"] = "s", ["md5Sign"] = signed ? Md5(nt + "s" + "YOUR_QUICKSDK_MD5_KEY") : "bad" };
                return PostForm("qqquick", f);
            };
            await RunCallbacks(order, role, quick, "SUCCESS", "FAILED", "FAILED", "FAILED");
            // Counts loaded dynamic assemblies with this name; a further callback must not raise
            // the count, so parsing another message builds no new one.
            int Generated() => AppDomain.CurrentDomain.GetAssemblies().Count(a => a.IsDynamic && a.GetName().Name == "Microsoft.GeneratedCode");
            int generated = Generated();
            Assert.Equal("SUCCESS", await quick(order, order.QueryString("billNo"), 600, true));
            Assert.Equal(generated, Generated());
        }

        [Fact]
        public async Task PriteToChecksTheSignHeadersAccountAndCents()
        {
            var ld = new DData("Id", "cpq@10", "UserId", "cpq", "Data", new DData("channel", 10, "platform", "android"));
            // For this user, month_card is refused as a bad product, and the PriteToIOS store is
            // refused as unavailable.
            Assert.Equal("Charge_BadProduct", ErrType.GetErrorDesc((await BuildOrder("PriteTo", "month_card", "USD", 3000, ld)).Order));
            Assert.Equal("Charge_Store_Unavailable", ErrType.GetErrorDesc((await BuildOrder("PriteToIOS", "zs_6", "USD", 600, ld)).Order));
            var (role, order) = await BuildOrder("PriteTo", "zs_6", "USD", 600, ld);
            Assert.Equal("ld.gem60", order.QueryString("product"));
            // amount and notifyAmount carry the same value, and cpUid must match the logged-in
            // user's UserId.
            string Body(string bill, string amount, string uid) => new DData("cpOrderId", bill, "orderId", "LD1", "cpUid", uid, "productId", "ld.gem60", "amount", amount, "notifyAmount", amount, "transparentParams", order.QueryString("extend")).ToString();
            // Signs as AdminTests does: MD5(body + time header + notify key), sent with the time
            // and sign headers.
            Task<string> Send(string body, bool signed) => Post("PriteTo", new StringContent(body, Encoding.UTF8, "application/json"),
                new Dictionary<string, string> { ["time"] = "1700000000", ["sign"] = signed ? Md5(body + "1700000000" + "YOUR_PRITETO_NOTIFY_KEY") : "bad" });
            const string ok = "{\"code\":\"0\",\"msg\":\"success\"}", failed = "{\"code\":\"1\",\"msg\":\"failed\"}";
            string bill = order.QueryString("billNo");
            // A correctly signed body whose cpUid is not the buyer's is refused.
            Assert.Equal(failed, await Send(Body(bill, "600", "someone"), true));
            // "6.00" is refused for a 600 order, since amounts are whole cents.
            Assert.Equal(failed, await Send(Body(bill, "6.00", "cpq"), true));
            await RunCallbacks(order, role, (o, b, price, signed) => Send(Body(b, price.ToString(), "cpq"), signed), ok, failed, failed, failed);
        }

        [Fact]
        public async Task HiveAndFakeRefuseEveryCallback()
        {
            var (role, order) = await BuildOrder("hive", "zs_6", "CNY", 600);
            var f = new Dictionary<string, string> { ["billNo"] = order.QueryString("billNo"), ["extend"] = order.QueryString("extend") };
            // The hive store answers "fail" to any callback.
            Assert.Equal("fail", await PostForm("hive", f));
            Assert.Equal("{\"code\":99}", await PostForm("fake", f));
            // The fake store's replies differ in spacing depending on the input, and the test pins
            // both exact strings.
            Assert.Equal("{\"code\": 99}", await PostForm("fake", new Dictionary<string, string>()));
            Assert.Equal(0, await Delivered(role, order.QueryString("billNo")));
        }

        [Fact]
        public async Task RoleOrdersRewardAndRefundOnce()
        {
            var (role, order) = await BuildOrder("ym", "zs_6", "CNY", 600);
            string bill = order.QueryString("billNo");
            var args = new DData("role", role, "bill", bill, "product", "zs_6", "price", 600);
            // Command 7005 marks the first delivery of a bill as new and a second one as a repeat.
            Assert.False((await InnerCommand.Dispatch(7005, args)).QueryBoolean("repeat"));
            Assert.True((await InnerCommand.Dispatch(7005, args)).QueryBoolean("repeat"));
            // Command 7017 rewards a bill once; a second call answers Charge_Bill_Done.
            Assert.True((await InnerCommand.Dispatch(7017, args)).QueryBoolean("rewarded"));
            Assert.Equal("Charge_Bill_Done", ErrType.GetErrorDesc(await InnerCommand.Dispatch(7017, args)));
            Assert.True((await InnerCommand.Dispatch(3007, args)).QueryBoolean("refunded"));
            // Refunding a bill the role never had answers Charge_Bill_Not_Found.
            Assert.Equal("Charge_Bill_Not_Found", ErrType.GetErrorDesc(await InnerCommand.Dispatch(3007, new DData("role", role, "bill", "x"))));
            var products = (await InnerCommand.Dispatch(3003, new DData("role", role, "store", "qqsy"))).QueryString("products");
            // The product list comes back as a JSON string with the local product id and its price
            // in cents.
            Assert.Equal("[{\"productId\":\"zs_6\",\"name\":\"60 gems\",\"price\":600}]", products);
        }
    }
}
