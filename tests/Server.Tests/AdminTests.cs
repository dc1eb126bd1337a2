/*
 * Exercises the server's admin paths end to end against a started TestServer: inner commands go
 * through InnerCommand.Dispatch, signed HTTP requests go to the server's priteto endpoints, and
 * the platform endpoint at TestServer.PlatformUrl records the package info pushes it receives.
 * Tests create roles with NewRole and sign requests with Signed, whose sign is the MD5 of body,
 * time header and notify key. They read outcomes back by loading the role through PlayerComponent,
 * by querying Mongo, or by listing the recorded pushes. ManagerTimerTests changes the global App
 * mode and channel, so it lives in a non-parallel collection and restores both settings in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using ETHotfix;
using ETModel;
using Xunit;

namespace Server.Tests
{
    public class AdminTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the server start runs before each test of
        /// the class.
        /// </summary>
        public AdminTests() => TestServer.Start();

        /// <summary>
        /// One static client is shared by every request of the class; Pushes and the timer tests
        /// reuse it too.
        /// </summary>
        private static readonly HttpClient http = new HttpClient();
        /// <summary>
        /// Shared counter that gives each created role a distinct name; Interlocked keeps names
        /// unique even when tests run concurrently.
        /// </summary>
        private static int roles;

        private static async Task<string> NewRole(string account)
        {
            // Sends command 7001 with the account and a name such as "A1", "A2", and returns the
            // id field of the answer as the role id.
            return (await InnerCommand.Dispatch(7001, new DData("account", account, "name", "A" + Interlocked.Increment(ref roles)))).QueryString("id");
        }

        /// <summary>
        /// Loads or reuses the player by the role's UID and returns its live Mails list, so
        /// assertions see the server's in-memory state rather than a saved copy.
        /// </summary>
        private static async Task<List<DData>> Mails(string role) => (await SingleComponent<PlayerComponent>.Instance.GetOrLoad(role.UID())).Role.Mails;

        /// <summary>
        /// The time header is fixed and the sign is MD5(body + time + notify key); a null body
        /// signs as an empty string, which is how the GET requests are signed. With good false the
        /// sign is the literal "bad".
        /// </summary>
        private static HttpRequestMessage Signed(HttpMethod method, string path, string body, bool good = true)
        {
            // A null body leaves the request without content, as the GET requests need.
            var request = new HttpRequestMessage(method, TestServer.HttpUrl + path) { Content = body == null ? null : new StringContent(body) };
            request.Headers.Add("time", "1700000000");
            request.Headers.Add("sign", good ? Security.MD5((body ?? "") + "1700000000" + "YOUR_PRITETO_NOTIFY_KEY") : "bad");
            return request;
        }

        /// <summary>
        /// SendAsync does not throw on error status codes, so this returns the reply text whatever
        /// the status, and tests compare it to exact strings.
        /// </summary>
        private static async Task<string> Send(HttpRequestMessage request) => await (await http.SendAsync(request)).Content.ReadAsStringAsync();

        /// <summary>The LD package info pushes that the platform stand-in took, in order.</summary>
        internal static async Task<List<JsonElement>> Pushes() => JsonDocument.Parse(await http.GetStringAsync(TestServer.PlatformUrl + "/ld/packages")).RootElement.EnumerateArray().ToList();

        [Fact]
        public async Task WebAdminCommandsAnswerTheirSummary()
        {
            // Posts whitelist uid w1 with the given remark for package 400000012, then asks
            // command 1006 for QueryWhitelist. It expects code 0 and an empty ios list, and
            // returns the "id=N" part of the android line, which only matches if the remark just
            // posted is shown.
            async Task<string> Whitelist(string remark)
            {
                await http.PostAsync(TestServer.PlatformUrl + "/ld/whitelist", new FormUrlEncodedContent(new Dictionary<string, string> { ["uid"] = "w1", ["remark"] = remark, ["package_id"] = "400000012" }));
                var whitelist = await InnerCommand.Dispatch(1006, new DData("cmd", "QueryWhitelist"));
                Assert.Equal(0, whitelist.QueryInt("code"));
                Assert.Contains("ios(400000011): 0 uid(s)", whitelist.QueryString("msg"));
                return System.Text.RegularExpressions.Regex.Match(whitelist.QueryString("msg"), $"android\\(400000012\\): 1 uid\\(s\\)\\s+uid=w1 remark={remark} (id=\\d+)").Groups[1].Value;
            }
            string id = await Whitelist("qa");
            Assert.NotEmpty(id);
            // Posting the same uid again with a new remark must give back the same id, so the
            // entry is updated in place and not added a second time.
            Assert.Equal(id, await Whitelist("again"));
            // Counts calendar days from the local date of the fixed timestamp to today, inclusive:
            // on that same date days is 1, and nine days later it is 10.
            int days = (DateTime.Now.Date - DateTimeOffset.FromUnixTimeSeconds(1767225600).LocalDateTime.Date).Days + 1;
            // SyncPackageInfo with empty args must push both packages and report onlineDays and
            // serverCount in its summary.
            var sync = await InnerCommand.Dispatch(1006, new DData("cmd", "SyncPackageInfo", "args", new DData()));
            Assert.Equal($"LD package info onlineDays={days} serverCount=1: android(400000012)=ok ios(400000011)=ok", sync.QueryString("msg"));
            // Pushes accumulate across tests, including the timer test, so the newest push for the
            // android package is the one this sync made.
            var pushed = (await Pushes()).Last(p => p.GetProperty("packageId").GetString() == "400000012");
            // The pushed body must be compact JSON with packageId as a number, not a string.
            Assert.Equal($"{{\"packageId\":400000012,\"onlineDays\":{days},\"serverCount\":1}}", pushed.GetProperty("body").GetString());
            Assert.Equal(WebAdminSystem.UnknownCommand, (await InnerCommand.Dispatch(1006, new DData("cmd", "Nope"))).QueryInt("code"));
        }

        [Fact]
        public async Task AdminOpersRecordTheMailOnTheRole()
        {
            string role = await NewRole("adm@0");
            // Command 1005 answers an AdminResult success, while command 1007 answers null; both
            // must still leave a mail on the role.
            Assert.True(AdminResult.IsSuccess(await InnerCommand.Dispatch(1005, new DData("oper", "SendMailRoleConfig", "role", role, "id", 3))));
            Assert.Null(await InnerCommand.Dispatch(1007, new DData("oper", "SendMailRoleAttach", "role", role, "attach", "gold")));
            // The mails are kept in dispatch order, each carrying the oper it was sent with.
            Assert.Equal(new[] { "SendMailRoleConfig", "SendMailRoleAttach" }, (await Mails(role)).Select(m => m.QueryString("oper")));
            Assert.Equal(AdminSystem.UnknownOper, (await InnerCommand.Dispatch(1005, new DData("oper", "Nope"))).QueryInt("code"));
            // A role id that matches no role answers RoleNotFound rather than throwing.
            Assert.Equal(AdminSystem.RoleNotFound, (await InnerCommand.Dispatch(1005, new DData("oper", "SendMailRoleConfig", "role", "zz"))).QueryInt("code"));
        }

        [Fact]
        public async Task AuditGrantsATransactionOnceAndForgetsAFailedOne()
        {
            string role = await NewRole("aud@0");
            // The _tid field makes the call a transaction, which is what lets the second dispatch
            // below be answered without granting again.
            var mail = new DData("_tid", "t-" + role, "role", role, "id", 5, "oper", "SetFilterWord", "key", "BanNames", "value", "x");
            // The first dispatch with this _tid answers msg "success"; the second still counts as
            // a success.
            Assert.Equal("success", (await InnerCommand.Dispatch(3006, mail)).QueryString("msg"));
            Assert.True(AdminResult.IsSuccess(await InnerCommand.Dispatch(3006, mail)));
            // Only one mail results from the two calls, and its oper is SendMailRoleAttach even
            // though the request names SetFilterWord.
            Assert.Equal("SendMailRoleAttach", Assert.Single(await Mails(role)).QueryString("oper"));
            // Command 3005 with only a role, and no _tid or id, answers ArgumentCode.
            Assert.Equal(AdminResult.ArgumentCode, (await InnerCommand.Dispatch(3005, new DData("role", role))).QueryInt("code"));

            // A transaction aimed at a role that does not exist, used to check what is logged when
            // granting fails.
            var lost = new DData("_tid", "lost-" + role, "role", "nosuchrole", "id", 5);
            Assert.False(AdminResult.IsSuccess(await InnerCommand.Dispatch(3005, lost)));
            // After the failed 3005 call no audit log with this id exists.
            Assert.Empty(await Mongo.Admin.FindManyAsync<AdminAuditLog>(l => l.Id == "lost-" + role));
            Assert.False(AdminResult.IsSuccess(await InnerCommand.Dispatch(3006, lost)));
            // The failed 3006 call does write exactly one audit log under the same id.
            Assert.Single(await Mongo.Admin.FindManyAsync<AdminAuditLog>(l => l.Id == "lost-" + role));
        }

        [Fact]
        public async Task LDAwardGrantsTheMailOnceToTheRoleTheUserOwns()
        {
            string role = await NewRole("ldw@10");
            string other = await NewRole("ldx@10");
            // Command 4002 links account ldw@10 to this role; the award below names cpUid ldw, and
            // only this role, not the other one, is accepted for it.
            await InnerCommand.Dispatch(4002, new DData("account", "ldw@10", "dist", 1, "guid", role));
            // Builds the award JSON with a fixed cpUid, server "1" by default and awardCode "77",
            // which becomes the mail id.
            string Award(string awardId, string roleId, string serverId = "1") => new DData("awardId", awardId, "cpUid", "ldw", "roleId", roleId, "serverId", serverId, "awardCode", "77").ToString();

            string body = Award("aw-" + role, role);
            Assert.Equal(HttpPriteToService.SUCCESS, await Send(Signed(HttpMethod.Post, "priteto/award", body)));
            var upper = Signed(HttpMethod.Post, "priteto/award", body);
            upper.Headers.Remove("sign");
            // Resends the same body with the same sign in upper-case hex; it must also answer
            // SUCCESS.
            upper.Headers.Add("sign", Security.MD5(body + "1700000000" + "YOUR_PRITETO_NOTIFY_KEY").ToUpperInvariant());
            Assert.Equal(HttpPriteToService.SUCCESS, await Send(upper));
            // Two accepted posts of one awardId leave a single mail, so a repeated award is
            // answered as success without a second grant.
            var mail = Assert.Single(await Mails(role));
            Assert.Equal(77, mail.QueryInt("id"));
            Assert.Equal(HttpPriteToService.Failed("bad sign"), await Send(Signed(HttpMethod.Post, "priteto/award", body, false)));
            // A well-formed serverId that names no known server ("9") answers "unknown serverId".
            Assert.Equal(HttpPriteToService.Failed("unknown serverId"), await Send(Signed(HttpMethod.Post, "priteto/award", Award("aw2", role, "9"))));
            // Each case spoils one field of a valid body: a blank awardId, serverId "0", which
            // gives "bad serverId" rather than "unknown serverId", and an awardCode "x" that
            // matches nothing.
            foreach (var (key, value, reason) in new[] { ("awardId", " ", "awardId required"), ("serverId", "0", "bad serverId"), ("awardCode", "x", "unknown awardCode") })
            {
                var bad = new DData(Award("aw4", role));
                bad.Set(key, value);
                Assert.Equal(HttpPriteToService.Failed(reason), await Send(Signed(HttpMethod.Post, "priteto/award", bad.ToString())));
            }
            // The other role is not linked to cpUid ldw, so the award is refused and that role
            // gets no mail.
            Assert.Equal(HttpPriteToService.Failed("role not found"), await Send(Signed(HttpMethod.Post, "priteto/award", Award("aw3", other))));
            Assert.Empty(await Mails(other));
        }

        [Fact]
        public async Task LDOnlineCountsLoggedInLDPlayersPerPlatform()
        {
            async Task<string> LogIn(string account, int channel)
            {
                string role = await NewRole(account);
                // Command 7002 logs the role in with a user whose Data holds the channel and
                // platform "ios"; the channel decides whether the login is counted.
                await InnerCommand.Dispatch(7002, new DData("role", role, "user", new DData("Id", account, "Data", new DData("channel", channel, "platform", "ios"))));
                return role;
            }
            async Task<int> Online()
            {
                // GET with a null body, so the sign covers an empty body; the reply is a JSON
                // array with one entry per server.
                var ios = JsonDocument.Parse(await Send(Signed(HttpMethod.Get, "priteto/online?packageId=400000011", null))).RootElement;
                Assert.Equal(1, ios[0].GetProperty("serverId").GetInt32());
                // The HTTP count must equal the number that inner command 3009 reports for
                // platform ios.
                Assert.Equal(ios[0].GetProperty("number").GetInt32(), (await InnerCommand.Dispatch(3009, new DData("platform", "ios"))).QueryInt("number"));
                return ios[0].GetProperty("number").GetInt32();
            }
            string first = await LogIn("ldo@10", 10);
            await LogIn("ldp@10", 10);
            await LogIn("ldq@0", 0);
            // Two channel-10 logins are counted and the channel-0 login is not, giving 2.
            Assert.Equal(2, await Online());
            // Command 7003 for the first role must drop the count to 1.
            await InnerCommand.Dispatch(7003, new DData("role", first));
            Assert.Equal(1, await Online());
            Assert.Equal(HttpPriteToService.Failed("bad sign"), await Send(Signed(HttpMethod.Get, "priteto/online?packageId=400000011", null, false)));
            Assert.Equal(HttpPriteToService.Failed("unknown packageId"), await Send(Signed(HttpMethod.Get, "priteto/online?packageId=1", null)));
        }
    }

    /// <summary>
    /// With DisableParallelization, xUnit runs this collection on its own, never alongside other
    /// test classes, because its tests change global settings.
    /// </summary>
    [CollectionDefinition(nameof(ModeAndChannel), DisableParallelization = true)]
    public class ModeAndChannel
    {
    }

    /// <summary>Changes the Mode and Channel settings, so it runs alone.</summary>
    [Collection(nameof(ModeAndChannel))]
    public class ManagerTimerTests
    {
        /// <summary>
        /// Same per-test server start as AdminTests.
        /// </summary>
        public ManagerTimerTests() => TestServer.Start();

        [Fact]
        public async Task TheTimerPushesThePackageInfoInProductModeOnTheLDChannelOnly()
        {
            // Saves the global mode and channel so the finally block can restore them even when an
            // assertion fails.
            string mode = App.Options.Mode;
            int channel = App.Config.Channel;
            App.Options.Mode = "Product";
            try
            {
                // On the Hive channel a tick must push nothing; there is nothing to poll for, so a
                // fixed 500 ms wait stands in for "long enough".
                App.Config.Channel = (int)GameChannel.Hive;
                int before = (await AdminTests.Pushes()).Count;
                PriteToPublisher.Tick();
                await Task.Delay(500);
                Assert.Equal(before, (await AdminTests.Pushes()).Count);

                // On the PriteTo channel one tick pushes two entries, one per package.
                App.Config.Channel = (int)GameChannel.PriteTo;
                PriteToPublisher.Tick();
                // Polls at most 50 times 100 ms, about 5 s, and then asserts the exact count, so a
                // third push would also fail the test.
                for (int i = 0; i < 50 && (await AdminTests.Pushes()).Count < before + 2; i++)
                {
                    await Task.Delay(100);
                }
                Assert.Equal(before + 2, (await AdminTests.Pushes()).Count);
            }
            finally
            {
                App.Options.Mode = mode;
                App.Config.Channel = channel;
            }
        }
    }
}
