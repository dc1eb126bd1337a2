/*
 * Tests the web mall HTTP endpoints at TestServer.HttpUrl. Each mall signs its form fields with
 * MD5 over a query string plus a fixed suffix. The tests cover role lookup, role info, product
 * lists, order creation, and paid callbacks that add a charge to the role. Every test makes a
 * fresh role through InnerCommand.Dispatch 7001 and reads its charges back through
 * PlayerComponent.GetOrLoad. The KR test also records purchases at TestServer.PlatformUrl and
 * sends concurrent notices, to check that each paid transaction is charged once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ETModel;
using Xunit;

namespace Server.Tests
{
    public class MallTests
    {
        public MallTests() => TestServer.Start();

        private static readonly HttpClient http = new HttpClient();
        /// <summary>
        /// NewRole increments this with Interlocked, so tests running in parallel still get
        /// distinct users m1, m2 and so on.
        /// </summary>
        private static int users;

        /// <summary>
        /// Fields are joined in the order the dictionary enumerates them, without escaping; for
        /// example, {user_id: m1} gives user_id=m1. The signature therefore depends on the order in
        /// which fields are added.
        /// </summary>
        private static string Query(Dictionary<string, string> f) => string.Join("&", f.Select(e => $"{e.Key}={e.Value}"));
        /// <summary>
        /// The JP signature appends its suffix directly, while QQSign puts an ampersand before it.
        /// </summary>
        private static string JPSign(Dictionary<string, string> f) => Security.MD5(Query(f) + "YOUR_JP_MALL_SECRET");
        private static string QQSign(Dictionary<string, string> f, string secret = "YOUR_QQ_APP_1417_SECRET") => Security.MD5(Query(f) + "&" + secret);

        private static async Task<DData> Call(string path, Dictionary<string, string> fields, string sign = null)
        {
            if (sign != null)
            {
                // The fields are copied so the caller's dictionary stays unsigned and can be
                // signed again after a change. sign is added last.
                fields = new Dictionary<string, string>(fields) { ["sign"] = sign };
            }
            var reply = await http.PostAsync(TestServer.HttpUrl + path, new FormUrlEncodedContent(fields));
            // Every mall reply body is parsed as DData, so codes are read with QueryInt.
            return new DData(await reply.Content.ReadAsStringAsync());
        }

        private static async Task<(string User, string Role)> NewRole(string channel)
        {
            string user = "m" + Interlocked.Increment(ref users);
            var role = await InnerCommand.Dispatch(7001, new DData("account", $"{user}@{channel}", "name", "M" + user));
            return (user, role.QueryString("id"));
        }

        [Fact]
        public async Task JPMallAnswersARolesInfoProductsAndAnOrderPaidAtItsDealPrice()
        {
            const string mall = "jpmall";
            var (user, role) = await NewRole("1");
            var f = new Dictionary<string, string> { ["user_id"] = user };
            // ret is 0 for success, -1 for a bad signature, and -3 for a user with no role.
            var roles = await Call(mall + "/roles", f, JPSign(f));
            Assert.Equal(0, roles.QueryInt("ret"));
            Assert.Equal(role, roles.QueryData("data").QueryString("role_id"));
            Assert.Equal(-1, (await Call(mall + "/roles", f, "bad")).QueryInt("ret"));
            var none = new Dictionary<string, string> { ["user_id"] = "nobody" };
            Assert.Equal(-3, (await Call(mall + "/roles", none, JPSign(none))).QueryInt("ret"));

            f = new Dictionary<string, string> { ["role_id"] = role, ["server_id"] = "1" };
            var info = (await Call(mall + "/roleInfo", f, JPSign(f))).QueryData("data");
            Assert.Equal(("M" + user, 1, "1"), (info.QueryString("role_name"), info.QueryInt("role_level"), info.QueryString("server_id")));
            // The role lives on dist 1, so asking for products on server 2 is refused with -5.
            Assert.Equal(-5, (await Call(mall + "/products", new Dictionary<string, string>(f) { ["server_id"] = "2" }, JPSign(new Dictionary<string, string>(f) { ["server_id"] = "2" }))).QueryInt("ret"));
            Assert.Equal("zs_6", (await Call(mall + "/products", f, JPSign(f))).QueryData("data").QueryString("product_id"));

            // The order lists price 600 but total_fee 480, and the callback below must accept only
            // the 480 fee.
            f = new Dictionary<string, string> { ["role_id"] = role, ["product_id"] = "zs_6", ["price"] = "600", ["total_fee"] = "480" };
            var order = (await Call(mall + "/newOrder", f, JPSign(f))).QueryData("data");
            Assert.EndsWith("/store/jp", order.QueryString("callback_url"));
            async Task<string> Pay(int fee)
            {
                // Callback fields are sorted by ordinal key before signing. The callback_params
                // the order returned go back as extra to tie the payment to that order.
                var c = new SortedDictionary<string, string>(System.StringComparer.Ordinal) { ["out_trace_no"] = order.QueryString("out_trace_no"), ["total_fee"] = fee.ToString(), ["product_id"] = "gem60", ["extra"] = order.QueryString("callback_params") };
                var signed = new Dictionary<string, string>(c) { ["sign"] = Security.MD5(Query(new Dictionary<string, string>(c)) + "RENMEDOR_SECRET_KEY") };
                return await (await http.PostAsync(order.QueryString("callback_url"), new FormUrlEncodedContent(signed))).Content.ReadAsStringAsync();
            }
            // Paying the list price is refused with code 1003 and the error body shown. Paying the
            // order's total_fee succeeds.
            Assert.Equal("{\"code\":1003,\"msg\":\"金额错误\"}", await Pay(600));
            Assert.Equal("success", await Pay(480));
            // Exactly one charge is recorded, at the 480 actually paid.
            var charge = Assert.Single((await SingleComponent<PlayerComponent>.Instance.GetOrLoad(role.UID())).Role.Charges);
            Assert.Equal(("zs_6", 480), (charge.QueryString("product"), charge.QueryInt("price")));
            // An unknown product id makes newOrder fail with -6.
            f["product_id"] = "nothing";
            Assert.Equal(-6, (await Call(mall + "/newOrder", f, JPSign(f))).QueryInt("ret"));
        }

        [Fact]
        public async Task QQMallChecksTheAppSecretAndDist()
        {
            var (user, role) = await NewRole("6");
            var f = new Dictionary<string, string> { ["appId"] = "1418", ["userId"] = user, ["channel"] = "6" };
            // App 1418 is checked with its own suffix. Signing the same fields with the 1417
            // suffix fails with -1.
            Assert.Equal(role, (await Call("webpay/roles", f, QQSign(f, "YOUR_QQ_APP_1418_SECRET"))).QueryData("roles").QueryString("roleId"));
            Assert.Equal(-1, (await Call("webpay/roles", f, QQSign(f))).QueryInt("code"));
            f.Remove("appId");
            // Without appId the request is refused with -2.
            Assert.Equal(-2, (await Call("webpay/roles", f, QQSign(f))).QueryInt("code"));
            f = new Dictionary<string, string> { ["appId"] = "1417", ["userId"] = user };
            // Signed correctly but with no channel, the lookup is refused with -7.
            Assert.Equal(-7, (await Call("webpay/roles", f, QQSign(f))).QueryInt("code"));

            f = new Dictionary<string, string> { ["appId"] = "1417", ["serverId"] = "9", ["roleId"] = role };
            // The role is on dist 1, so serverId 9 is refused with -5.
            Assert.Equal(-5, (await Call("webpay/products", f, QQSign(f))).QueryInt("code"));
            f["serverId"] = "1";
            Assert.Equal("zs_6", (await Call("webpay/products", f, QQSign(f))).QueryData("products").QueryString("productId"));
            f["productId"] = "zs_6";
            var order = await Call("webpay/newOrder", f, QQSign(f));
            Assert.Equal(1, order.QueryInt("code"));
            // The paid callback echoes cpOrderID and callBackInfo from the new order. Its fields
            // are sorted by ordinal key and signed with a key= suffix.
            var bill = new SortedDictionary<string, string>(System.StringComparer.Ordinal) { ["cpOrderID"] = order.QueryData("result").QueryString("cpOrderID"), ["orderStatus"] = "SUCCESS",
                ["amount"] = "600", ["currency"] = "CNY", ["orderId"] = "Q9", ["appId"] = "1417", ["callBackInfo"] = order.QueryData("result").QueryString("callBackInfo") };
            bill["sign"] = Security.MD5(Query(new Dictionary<string, string>(bill)) + "&key=QIAN_APP_1417_SECRET");
            Assert.Equal("SUCCESS", await (await http.PostAsync(TestServer.HttpUrl + "store/qqsy", new FormUrlEncodedContent(bill))).Content.ReadAsStringAsync());
            // One charge of 600 must be recorded for the role.
            var charge = Assert.Single((await SingleComponent<PlayerComponent>.Instance.GetOrLoad(role.UID())).Role.Charges);
            Assert.Equal(("zs_6", 600), (charge.QueryString("product"), charge.QueryInt("price")));
        }

        /// <summary>
        /// This builds a KR notice form. Its sign covers only some fields, in a fixed order of its
        /// own, while iap_payload nests the role id under data.channels.characters.
        /// </summary>
        private static Dictionary<string, string> Notice(string type, string role, string dist, string purchase, string uid = "900") => new Dictionary<string, string>
        {
            ["type"] = type, ["appid"] = "YOUR_HIVE_APP_ID", ["uid"] = uid, ["sdkid"] = "1", ["orderid"] = purchase, ["amt"] = "3000", ["uuid"] = "u",
            ["server_id"] = dist, ["purchase_bypass_info"] = purchase, ["amount"] = "3000",
            ["iap_payload"] = new DData("data", new DData("channels", new List<object> { new DData("characters", new List<object> { new DData("character_id", role) }) })).ToString(),
            ["sign"] = Security.MD5($"sdkid=1&orderid={purchase}&uid={uid}&appid=YOUR_HIVE_APP_ID&amt=3000&type={type}&uuid=u&key=YOUR_HIVE_APP_SECRET"),
        };

        [Fact]
        public async Task KRMallListsRolesAndDeliversAPaidNoticeOnce()
        {
            // The account 900@3 makes user 900 the cs_code the profile lookup asks for.
            string role = (await InnerCommand.Dispatch(7001, new DData("account", "900@3", "name", "KR"))).QueryString("id");
            var profile = await Call("krmall/webstore-profile", new Dictionary<string, string> { ["cs_code"] = "900" });
            Assert.Equal(200, profile.QueryInt("result_code"));
            Assert.Equal(role, profile.QueryData("data").QueryData("channels").QueryData("characters").QueryString("character_id"));
            // A cs_code with no role answers result_code 204.
            Assert.Equal(204, (await Call("krmall/webstore-profile", new Dictionary<string, string> { ["cs_code"] = "901" })).QueryInt("result_code"));

            // A refund notice is answered with 0. A bad sign gives -1, the wrong dist gives -5,
            // and a paid notice for a purchase the platform has not recorded gives 2101.
            Assert.Equal(0, (await Call("krmall/webstore-notify", Notice("refund", role, "1", "KP"))).QueryInt("result"));
            Assert.Equal(-1, (await Call("krmall/webstore-notify", new Dictionary<string, string>(Notice("paid", role, "1", "KP")) { ["sign"] = "bad" })).QueryInt("result"));
            Assert.Equal(-5, (await Call("krmall/webstore-notify", Notice("paid", role, "2", "KP"))).QueryInt("result"));
            Assert.Equal(2101, (await Call("krmall/webstore-notify", Notice("paid", role, "1", "KP"))).QueryInt("result"));
            // Each round records a new transaction, KT1 to KT6, for the same purchase KP, then
            // checks the refusals and delivery for it.
            foreach (string transaction in Enumerable.Range(1, 6).Select(t => "KT" + t))
            {
                await http.PostAsync(TestServer.PlatformUrl + "/hive/paid", new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["purchase"] = "KP", ["transaction"] = transaction, ["price"] = "3000", ["currency"] = "KRW", ["pid"] = "com.example.kr.zs_30",
                }));
                // An amount one below the platform's 3000 gives 7. A uid other than the role's
                // account user gives -4.
                Assert.Equal(7, (await Call("krmall/webstore-notify", new Dictionary<string, string>(Notice("paid", role, "1", "KP")) { ["amount"] = "2999" })).QueryInt("result"));
                Assert.Equal(-4, (await Call("krmall/webstore-notify", Notice("paid", role, "1", "KP", "901"))).QueryInt("result"));
                var notices = await Task.WhenAll(Enumerable.Range(0, 25).Select(_ => Call("krmall/webstore-notify", Notice("paid", role, "1", "KP"))));
                Assert.All(notices, n => Assert.Equal(0, n.QueryInt("result")));
            }
            var charges = (await SingleComponent<PlayerComponent>.Instance.GetOrLoad(role.UID())).Role.Charges;
            Assert.Equal(6, charges.Count);
            Assert.All(charges, c => Assert.Equal("zs_30", c.QueryString("product")));
        }
    }
}
