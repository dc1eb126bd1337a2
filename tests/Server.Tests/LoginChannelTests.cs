/*
 * Tests the login commands through InnerCommand.Dispatch with JSON bodies. 4010 checks a channel
 * token and returns the account's roles, 4015 exchanges a login token, and 7001 to 7005 take a
 * role through the world while anti-addiction reports are watched. Each test first registers the
 * valid token at the platform through TestServer.RegisterToken, so only that value passes. The
 * stored account records are read back from Mongo.Admin to check the channel and the fields kept
 * for it.
 */
using System.Threading.Tasks;
using ETHotfix;
using ETModel;
using Xunit;

namespace Server.Tests
{
    public class LoginChannelTests
    {
        public LoginChannelTests() => TestServer.Start();

        /// <summary>
        /// DData is built from the JSON text, so each test writes its request body as a plain
        /// string.
        /// </summary>
        private static ETTask<DData> Call(ushort msgId, string json) => InnerCommand.Dispatch(msgId, new DData(json));

        [Theory]
        [InlineData(0, "tok-n", "{'userId':'c0','token':'TOKEN'}", "Server_Login_CheckFailed")]
        [InlineData(4, "tok-h", "{'userId':'c4','user':{'userId':'c4','ptoken':'TOKEN','appId':'1','did':'d'}}", "Server_Login_CheckFailed")]
        [InlineData(5, "tok-q2", "{'userId':'c5','token':'TOKEN'}", "Server_Login_CheckFailed")]
        [InlineData(6, "tok-q", "{'userId':'c6','token':'TOKEN','appId':'1417'}", "Server_Login_CheckFailed")]
        [InlineData(7, "tok-qq", "{'userId':'c7','uid':'c7','token':'TOKEN'}", "Server_Login_CheckFailed")]
        [InlineData(11, "tok-w", "{'userId':'c11','token':'TOKEN','user':{'ext':'5_3001'}}", "bad session")]
        [InlineData(12, "tok-ys", "{'userId':'c12','token':'TOKEN'}", "invalid token(1001)")]
        public async Task QueryRolesChecksTheTokenAndSyncsTheAccount(int channel, string token, string args, string refused)
        {
            string user = "c" + channel;
            await TestServer.RegisterToken(user, token);
            // The channel and dist are prefixed to args once its single quotes become double
            // quotes and its opening brace is dropped. For channel 0 this gives
            // {"channel":0,"dist":1,"userId":"c0","token":"TOKEN"}, where TOKEN is replaced per
            // call.
            string json = $"{{\"channel\":{channel},\"dist\":1," + args.Replace('\'', '"')[1..];
            // Both a wrong token and an empty one must be refused with the channel's own text,
            // given in refused.
            Assert.Equal(refused, ErrType.GetErrorDesc(await Call(4010, json.Replace("TOKEN", "wrong"))));
            Assert.Equal(refused, ErrType.GetErrorDesc(await Call(4010, json.Replace("TOKEN", ""))));
            // For Hive and YS, the right token paired with a different userId must still be
            // refused.
            if (channel == (int)GameChannel.Hive || channel == (int)GameChannel.YS)
            {
                // The replaced text includes the dist key, so only the top-level userId changes
                // and the nested user.userId stays as it was.
                Assert.Equal("Server_Login_CheckFailed", ErrType.GetErrorDesc(await Call(4010, json.Replace("TOKEN", token).Replace($"\"dist\":1,\"userId\":\"{user}\"", "\"dist\":1,\"userId\":\"other\""))));
            }

            string account = ChannelHelper.FormatAccount(user, (GameChannel)channel);
            // Creating role r{channel} on dist 1 for the formatted account gives the role query
            // something to return.
            await Call(4002, $"{{\"account\":\"{account}\",\"dist\":1,\"guid\":\"r{channel}\"}}");
            var roles = await Call(4010, json.Replace("TOKEN", token));
            Assert.Equal(account, roles.QueryString("account"));
            // Roles are keyed by dist, so dist 1 maps to the guid created just above.
            Assert.Equal("r" + channel, roles.QueryData("roles").QueryString("1"));
            // A successful query stores or updates the account record with the channel it came
            // from.
            var record = (await Mongo.Admin.FindManyAsync<User>(u => u.Id == account))[0];
            Assert.Equal((GameChannel)channel, record.ChannelType);
        }

        [Theory]
        [InlineData(8, "{'code':'TOKEN'}", "{'msg':'ok','data':{'user_id':'c8'}}", "{'msg':'Server_Login_CheckFailed'}")]
        [InlineData(9, "{'code':'TOKEN'}", "{'msg':'ok','data':{'user_id':'c9'}}", "{'msg':'Server_Login_CheckFailed'}")]
        [InlineData(13, "{'token':'TOKEN','platform':2}", "{'userId':'c13','platform':'2'}", "{'msg':'invalid token'}")]
        [InlineData(0, "{'userId':'c0','token':'TOKEN'}", "{'msg':'ok','data':{'user_id':'c0','access_token':'tok-c0'}}", null)]
        public async Task LoginExchangesTheToken(int channel, string args, string answer, string refused)
        {
            await TestServer.RegisterToken("c" + channel, "tok-c" + channel);
            // Unlike 4010, 4015 takes the channel as a string.
            string json = $"{{\"channel\":\"{channel}\"," + args.Replace('\'', '"')[1..];
            // The whole reply text is compared, so the exact keys and their order are part of the
            // expected result.
            Assert.Equal(answer.Replace('\'', '"'), (await Call(4015, json.Replace("TOKEN", "tok-c" + channel))).ToString());
            // Channel 0 has no refused case, so only its successful exchange is checked.
            if (refused != null)
            {
                Assert.Equal(refused.Replace('\'', '"'), (await Call(4015, json.Replace("TOKEN", "wrong"))).ToString());
            }
        }

        [Fact]
        public async Task AnUnknownChannelIsRefused()
        {
            // A channel number with no handler is refused with the common check-failed text.
            Assert.Equal("Server_Login_CheckFailed", ErrType.GetErrorDesc(await Call(4015, "{\"channel\":\"99\"}")));
        }

        [Fact]
        public async Task USLoginKeepsATicketThatQueryRolesRestores()
        {
            await TestServer.RegisterToken("cp77", "ld-token");
            // The login body is left open after cpUserToken so each call can append its own token
            // and closing brace.
            const string login = "{\"channel\":\"10\",\"sdk\":\"ldgame\",\"platform\":\"android\",\"cpUserId\":\"cp77\",\"cpUserToken\":\"";
            Assert.False(ErrType.IsSuccess(await Call(4015, login + "nope\"}")));
            var data = (await Call(4015, login + "ld-token\"}")).QueryData("data");
            Assert.Equal("cp77", data.QueryString("user_id"));
            string ticket = data.QueryString("access_token");
            // The ticket must be 64 upper-case hex digits.
            Assert.Matches("^[0-9A-F]{64}$", ticket);

            const string query = "{\"channel\":10,\"userId\":\"cp77\",\"dist\":1,\"user\":{\"userId\":\"cp77\",\"cpUserId\":\"cp77\"},\"token\":\"";
            // The ticket is compared exactly: the same digits in lower case are refused, and so is
            // an empty token.
            Assert.Equal("Server_Login_CheckFailed", ErrType.GetErrorDesc(await Call(4010, query + ticket.ToLowerInvariant() + "\"}")));
            Assert.Equal("Server_Login_CheckFailed", ErrType.GetErrorDesc(await Call(4010, query + "\"}")));
            Assert.Equal("cp77@10", (await Call(4010, query + ticket + "\"}")).QueryString("account"));
            var record = (await Mongo.Admin.FindManyAsync<User>(u => u.Id == "cp77@10"))[0];
            // The account record keeps ldPlatformUid ld-cp77 and holds no token field.
            Assert.Equal("ld-cp77", record.GetString("ldPlatformUid"));
            Assert.Null(record.GetString("token"));
        }

        [Fact]
        public async Task AntiAddictionReportsFollowTheWorld()
        {
            // 7001 creates the role, 7002 and 7005 bring it in and charge 600, and 7003 takes it
            // out. Each step should yield one report.
            var role = await Call(7001, "{\"account\":\"aa@0\",\"name\":\"AA\"}");
            string guid = role.QueryString("id");
            var reports = SingleComponent<AccountServerComponent>.Instance;
            await Call(7002, $"{{\"role\":\"{guid}\",\"user\":{{\"Id\":\"aa@0\",\"Data\":{{\"channel\":0}}}}}}");
            await Call(7005, $"{{\"role\":\"{guid}\",\"bill\":\"AA1\",\"product\":\"zs_6\",\"price\":600}}");
            await Call(7003, $"{{\"role\":\"{guid}\"}}");
            // The reports arrive on their own schedule, so the test polls up to 50 times at 50 ms,
            // about 2.5 s, until three reports for aa@0 are recorded.
            for (int i = 0; i < 50 && reports.Calls.FindAll(c => c.Args.QueryString("account") == "aa@0").Count < 3; i++)
            {
                await Task.Delay(50);
            }
            var mine = reports.Calls.FindAll(c => c.Args.QueryString("account") == "aa@0");
            var login = Assert.Single(mine, c => c.Cmd == "MSG_G2A_REPORT_LOGIN");
            Assert.Single(mine, c => c.Cmd == "MSG_G2A_REPORT_LOGOUT");
            Assert.Equal(600, Assert.Single(mine, c => c.Cmd == "MSG_G2A_REPORT_CHARGE").Args.QueryInt("amount"));
            // The login report must carry the uid derived from the role guid by UID.
            Assert.Equal(guid.UID(), login.Args.QueryLong("uid"));
        }
    }
}
