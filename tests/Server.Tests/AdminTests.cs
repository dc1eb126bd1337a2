using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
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
        public AdminTests() => TestServer.Start();

        private static readonly HttpClient http = new HttpClient();
        private static int roles;

        private static async Task<string> NewRole(string account)
        {
            return (await InnerCommand.Dispatch(7001, new DData("account", account, "name", "A" + Interlocked.Increment(ref roles)))).QueryString("id");
        }

        private static async Task<List<DData>> Mails(string role) => (await SingleComponent<PlayerComponent>.Instance.GetOrLoad(role.UID())).Role.Mails;

        private static HttpRequestMessage Signed(HttpMethod method, string path, string body, bool good = true)
        {
            var request = new HttpRequestMessage(method, TestServer.HttpUrl + path) { Content = body == null ? null : new StringContent(body) };
            request.Headers.Add("time", "1700000000");
            request.Headers.Add("sign", good ? Security.MD5((body ?? "") + "1700000000" + "YOUR_PRITETO_NOTIFY_KEY") : "bad");
            return request;
        }

        private static async Task<string> Send(HttpRequestMessage request) => await (await http.SendAsync(request)).Content.ReadAsStringAsync();

        [Fact]
        public async Task WebAdminCommandsAnswerTheirSummary()
        {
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
            Assert.Equal(id, await Whitelist("again"));
            var sync = await InnerCommand.Dispatch(1006, new DData("cmd", "SyncPackageInfo", "args", new DData()));
            Assert.Matches("^LD package info onlineDays=\\d+ serverCount=1: android\\(400000012\\)=ok ios\\(400000011\\)=ok$", sync.QueryString("msg"));
            Assert.Equal(WebAdminSystem.UnknownCommand, (await InnerCommand.Dispatch(1006, new DData("cmd", "Nope"))).QueryInt("code"));
        }

        [Fact]
        public async Task AdminOpersRecordTheMailOnTheRole()
        {
            string role = await NewRole("adm@0");
            Assert.True(AdminResult.IsSuccess(await InnerCommand.Dispatch(1005, new DData("oper", "SendMailRoleConfig", "role", role, "id", 3))));
            Assert.Null(await InnerCommand.Dispatch(1007, new DData("oper", "SendMailRoleAttach", "role", role, "attach", "gold")));
            Assert.Equal(new[] { "SendMailRoleConfig", "SendMailRoleAttach" }, (await Mails(role)).Select(m => m.QueryString("oper")));
            Assert.Equal(AdminSystem.UnknownOper, (await InnerCommand.Dispatch(1005, new DData("oper", "Nope"))).QueryInt("code"));
            Assert.Equal(AdminSystem.RoleNotFound, (await InnerCommand.Dispatch(1005, new DData("oper", "SendMailRoleConfig", "role", "zz"))).QueryInt("code"));
        }

        [Fact]
        public async Task AuditGrantsATransactionOnceAndForgetsAFailedOne()
        {
            string role = await NewRole("aud@0");
            var mail = new DData("_tid", "t-" + role, "role", role, "id", 5, "oper", "SetFilterWord", "key", "BanNames", "value", "x");
            Assert.Equal("success", (await InnerCommand.Dispatch(3006, mail)).QueryString("msg"));
            Assert.True(AdminResult.IsSuccess(await InnerCommand.Dispatch(3006, mail)));
            Assert.Equal("SendMailRoleAttach", Assert.Single(await Mails(role)).QueryString("oper"));
            Assert.Equal(AdminResult.ArgumentCode, (await InnerCommand.Dispatch(3005, new DData("role", role))).QueryInt("code"));

            var lost = new DData("_tid", "lost-" + role, "role", "nosuchrole", "id", 5);
            Assert.False(AdminResult.IsSuccess(await InnerCommand.Dispatch(3005, lost)));
            Assert.Empty(await Mongo.Admin.FindManyAsync<AdminAuditLog>(l => l.Id == "lost-" + role));
            Assert.False(AdminResult.IsSuccess(await InnerCommand.Dispatch(3006, lost)));
            Assert.Single(await Mongo.Admin.FindManyAsync<AdminAuditLog>(l => l.Id == "lost-" + role));
        }

        [Fact]
        public async Task LDAwardGrantsTheMailOnceToTheRoleTheUserOwns()
        {
            string role = await NewRole("ldw@10");
            string other = await NewRole("ldx@10");
            await InnerCommand.Dispatch(4002, new DData("account", "ldw@10", "dist", 1, "guid", role));
            string Award(string awardId, string roleId, string serverId = "1") => new DData("awardId", awardId, "cpUid", "ldw", "roleId", roleId, "serverId", serverId, "awardCode", "77").ToString();

            string body = Award("aw-" + role, role);
            Assert.Equal(HttpPriteToService.SUCCESS, await Send(Signed(HttpMethod.Post, "priteto/award", body)));
            Assert.Equal(HttpPriteToService.SUCCESS, await Send(Signed(HttpMethod.Post, "priteto/award", body)));
            var mail = Assert.Single(await Mails(role));
            Assert.Equal(77, mail.QueryInt("id"));
            Assert.Equal(HttpPriteToService.Failed("bad sign"), await Send(Signed(HttpMethod.Post, "priteto/award", body, false)));
            Assert.Equal(HttpPriteToService.Failed("unknown serverId"), await Send(Signed(HttpMethod.Post, "priteto/award", Award("aw2", role, "9"))));
            Assert.Equal(HttpPriteToService.Failed("role not found"), await Send(Signed(HttpMethod.Post, "priteto/award", Award("aw3", other))));
            Assert.Empty(await Mails(other));
        }

        [Fact]
        public async Task LDOnlineCountsLoggedInLDPlayersPerPlatform()
        {
            string role = await NewRole("ldo@10");
            await InnerCommand.Dispatch(7002, new DData("role", role, "user", new DData("Id", "ldo@10", "Data", new DData("channel", 10, "platform", "ios"))));
            var ios = JsonDocument.Parse(await Send(Signed(HttpMethod.Get, "priteto/online?packageId=400000011", null))).RootElement;
            Assert.Equal(1, ios[0].GetProperty("serverId").GetInt32());
            Assert.True(ios[0].GetProperty("number").GetInt32() >= 1);
            Assert.Equal(PriteToPublisher.CountOnline("ios"), (await InnerCommand.Dispatch(3009, new DData("platform", "ios"))).QueryInt("number"));
            Assert.Equal(HttpPriteToService.Failed("bad sign"), await Send(Signed(HttpMethod.Get, "priteto/online?packageId=400000011", null, false)));
            Assert.Equal(HttpPriteToService.Failed("unknown packageId"), await Send(Signed(HttpMethod.Get, "priteto/online?packageId=1", null)));
        }

        [Fact]
        public void NotifySignAndAwardFields()
        {
            string sign = Security.MD5("{}" + "17" + "YOUR_PRITETO_NOTIFY_KEY");
            Assert.True(PriteToServerConfig.CheckNotifySign("{}", "17", sign.ToUpperInvariant()));
            Assert.False(PriteToServerConfig.CheckNotifySign("{} ", "17", sign));
            Assert.False(PriteToServerConfig.CheckNotifySign("{}", "", sign));

            var good = new DData("awardId", "a", "cpUid", "u", "roleId", "r", "serverId", "3", "awardCode", "12");
            Assert.Null(HttpPriteToService.ParseAward(good, out var award));
            Assert.Equal((3, 12), (award.Dist, award.MailId));
            foreach (var (key, value, reason) in new[] { ("awardId", " ", "awardId required"), ("cpUid", "", "cpUid required"), ("roleId", "", "roleId required"),
                ("serverId", "-1", "bad serverId"), ("serverId", "0", "bad serverId"), ("awardCode", "x", "unknown awardCode") })
            {
                var bad = new DData(good.ToString());
                bad.Set(key, value);
                Assert.Equal(reason, HttpPriteToService.ParseAward(bad, out _));
            }
            Assert.Equal("bad body", HttpPriteToService.ParseAward(null, out _));
        }

        private class Canned : HttpMessageHandler
        {
            public HttpRequestMessage Last;
            public Func<HttpResponseMessage> Answer;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                this.Last = request;
                return Task.FromResult(this.Answer());
            }
        }

        [Fact]
        public async Task ServerApiSignsAndRefusesFailures()
        {
            Assert.Equal(Security.MD5("b;1;r;;YOUR_PRITETO_SERVICE_KEY"), PriteToServerApi.Sign("b", "1", "r"));
            var handler = new Canned();
            var client = new HttpClient(handler);
            HttpResponseMessage Reply(HttpStatusCode status, string text) => new HttpResponseMessage(status) { Content = new StringContent(text) };

            handler.Answer = () => Reply(HttpStatusCode.OK, "{\"code\":200,\"data\":{\"x\":1}}");
            Assert.Equal(1, (await PriteToServerApi.PostAsync(client, "9", "/p", "{}")).Value.GetProperty("x").GetInt32());
            var headers = handler.Last.Headers;
            Assert.Equal(PriteToServerApi.Sign("{}", headers.GetValues("time").First(), headers.GetValues("requestId").First()), headers.GetValues("sign").First());
            handler.Answer = () => Reply(HttpStatusCode.OK, "{\"code\":200}");
            Assert.Equal(JsonValueKind.Null, (await PriteToServerApi.PostAsync(client, "9", "/p", "{}")).Value.ValueKind);

            foreach (var answer in new Func<HttpResponseMessage>[] {
                () => Reply(HttpStatusCode.OK, "{\"code\":\"200\"}"), () => Reply(HttpStatusCode.OK, "{\"code\":500}"),
                () => Reply(HttpStatusCode.InternalServerError, "{\"code\":200}"), () => Reply(HttpStatusCode.OK, "not json"),
                () => throw new HttpRequestException("down") })
            {
                handler.Answer = answer;
                Assert.Null(await PriteToServerApi.PostAsync(client, "9", "/p", "{}"));
            }
        }

        [Fact]
        public void PackageInfoCountsOpenedEnabledDistsAndCalendarDays()
        {
            long day = DateMgr.Game.GetDayStartTime(1767225600);
            long now = day + 2 * 86400 + 60;
            var dists = new List<(long, bool)> { (day + 86400 - 1, false), (day + 3600, true), (0, false), (now + 1, false), (day + 2 * 86400, false) };
            Assert.Equal((3L, 2L), PriteToPublisher.ComputePackageInfo(dists, now));
            Assert.Equal((0L, 0L), PriteToPublisher.ComputePackageInfo(new List<(long, bool)> { (0, false), (now + 5, false) }, now));
        }

        [Fact]
        public void WhitelistKeepsItemsWithAUid()
        {
            var data = JsonDocument.Parse("[{\"uid\":12,\"remark\":\"r\"},{\"remark\":\"no uid\"},3,{\"uid\":\"u2\",\"id\":5}]").RootElement;
            var items = PriteToServerApi.ParseWhitelist(data);
            Assert.Equal(new[] { "12", "u2" }, items.Select(i => i.QueryString("uid")));
            Assert.Equal("", items[0].QueryString("id"));
            Assert.Equal("5", items[1].QueryString("id"));
            Assert.Empty(PriteToServerApi.ParseWhitelist(JsonDocument.Parse("{}").RootElement));
        }
    }
}
