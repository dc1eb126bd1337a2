/*
 * Tests the word filter component: stored regex lists, the admin commands that set them, the
 * per-field Verify checks, and the WeChat content check. Filter lists are written through
 * InnerCommand.Dispatch, and their effect is then observed through the shared WordFilterComponent
 * singleton. A separate stub platform, reached over HTTP, supplies illegal words and counts
 * access-token requests. Each Verify call returns null when the text passes, or a localisation key
 * naming the failed rule.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ETHotfix;
using ETModel;
using Xunit;

namespace Server.Tests
{
    public class WordFilterTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the test server is started before each
        /// one.
        /// </summary>
        public WordFilterTests() => TestServer.Start();

        /// <summary>
        /// One static client is reused for every call to the stub platform.
        /// </summary>
        private static readonly HttpClient http = new HttpClient();
        private static WordFilterComponent Filter => SingleComponent<WordFilterComponent>.Instance;

        /// <summary>
        /// The channel id is stored both in the user's data and in UserId as "open-"+channelId. The
        /// WeChat test picks the channel id to decide whether the player is a WeChat user.
        /// </summary>
        private static Player NewPlayer(int channelId) =>
            new Player(new Role { Guid = "1", Name = "p" }) { User = new User { Id = "u@0", UserId = "open-" + channelId, Data = new DData("channelId", channelId) } };

        [Fact]
        public async Task StoredListsAreServedAppliedAndChecked()
        {
            var player = NewPlayer(0);
            // With no RegexNames list stored yet, command 1009 leaves that key out, but "12345" is
            // still banned as a team name.
            Assert.False((await InnerCommand.Dispatch(1009, new DData())).ContainsKey(WordFilterSystem.RegexNames));
            Assert.Equal("Name_Ban", await Filter.VerifyTeamName(player, "12345"));

            // A malformed pattern such as "(open" is rejected with code 2301 instead of being
            // stored.
            var bad = await InnerCommand.Dispatch(1006, new DData("cmd", "SetFilterWord", "args", new DData("type", WordFilterSystem.RegexNames, "content", "(open")));
            Assert.Equal(2301, bad.QueryInt("code"));
            // An extra game server at port 1 is registered while the list is set, and the set must
            // still report success. The finally block removes it so later tests never see it.
            var dead = new ServerAddress { AppType = AppType.Game, InnerAddress = "127.0.0.1:1" };
            App.Config.Servers.Add(dead);
            try
            {
                var set = await InnerCommand.Dispatch(1006, new DData("cmd", "SetFilterWord", "args", new DData("type", WordFilterSystem.RegexNames, "content", "^\\d+$\n ^dragon \nfoo | bar\n[ |_]x")));
                Assert.Equal("success", set.QueryString("msg"));
            }
            finally
            {
                App.Config.Servers.Remove(dead);
            }
            // "DragonKing" hits "^dragon", so matching ignores case.
            Assert.Equal("Name_Ban", await Filter.VerifyTeamName(player, "DragonKing"));
            // Spaces inside a line are kept, so "foo | bar" gives the alternatives "foo " and "
            // bar", and neither matches "foobar".
            Assert.Null(await Filter.VerifyTeamName(player, "foobar"));
            // "a x" matches "[ |_]x" through the space inside the character class.
            Assert.Equal("Name_Ban", await Filter.VerifyTeamName(player, "a x"));
            // A SetFilterWord command without "content" fails with the argument error code.
            Assert.Equal(AdminResult.ArgumentCode, (await InnerCommand.Dispatch(1006, new DData("cmd", "SetFilterWord", "args", new DData("type", "BanWords")))).QueryInt("code"));

            // The stored form joins the lines with "|" and trims each one. For example, " ^dragon
            // " becomes "^dragon". A fresh component loaded through Init and another loaded
            // through SyncRemote must both read back this same text.
            var manager = new WordFilterComponent();
            await manager.Init();
            Assert.Equal("^\\d+$|^dragon|foo | bar|[ |_]x", manager.GetText(WordFilterSystem.RegexNames));
            var game = new WordFilterComponent();
            await game.SyncRemote();
            Assert.Equal("^\\d+$|^dragon|foo | bar|[ |_]x", game.GetText(WordFilterSystem.RegexNames));

            // Command 1005 sets a list through oper/key/value instead of cmd/args. Matching "no
            // SCAM here" shows the fraud list matches substrings and ignores case.
            Assert.True(AdminResult.IsSuccess(await InnerCommand.Dispatch(1005, new DData("oper", "SetFilterWord", "key", WordFilterSystem.RegexFraud, "value", "scam|(加|add)\\s*(微信|wechat|vx|qq)"))));
            Assert.Equal("Hero_Comment_Ban", await Filter.VerifyHeroComment(player, "no SCAM here"));
        }

        [Fact]
        public async Task VerifyAnswersNullOrItsOwnKey()
        {
            var filter = Filter;
            var player = NewPlayer(0);
            // Each rule below reports its own key. An empty name, 13 characters, and the stored or
            // default ban patterns each fail differently.
            Assert.Null(await filter.VerifyRoleName(player, "Alice"));
            Assert.Equal("Name_Empty", await filter.VerifyRoleName(player, ""));
            Assert.Equal("Name_TooLong", await filter.VerifyRoleName(player, new string('a', 13)));
            Assert.Equal("Name_Ban", await filter.VerifyRoleName(player, "TheAdmin"));
            Assert.Equal("Name_Ban", await filter.VerifyRoleName(player, "bad name"));
            Assert.Null(await filter.VerifyTeamName(player, "Team 1"));
            Assert.Equal("Legion_Name_Ban", await filter.VerifyLegionName(player, "官方军团"));
            Assert.Equal("Legion_Notice_TooLong", await filter.VerifyLegionNotice(player, new string('n', 201)));
            Assert.Equal("Legion_Notice_Ban", await filter.VerifyLegionNotice(player, "buy a cheat"));
            Assert.Equal("Legion_Slogan_Ban", await filter.VerifyLegionSlogan(player, "aaaaaaaaaaaa"));
            Assert.Equal("Hero_Comment_Ban", await filter.VerifyHeroComment(player, "加 微信 123"));
        }

        /// <summary>
        /// Posts a form-encoded body to the stub platform and returns the reply body as text.
        /// </summary>
        private static async Task<string> Platform(string path, string form = "")
        {
            var reply = await http.PostAsync(TestServer.PlatformUrl + path, new StringContent(form, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded"));
            return await reply.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task WeChatChecksTheTextsOfWeChatUsersOnly()
        {
            var filter = Filter;
            // The platform is told that "forbidden" is illegal, and its token counter is read as a
            // baseline.
            await Platform("/wechat/illegal", "word=forbidden");
            int tokens = int.Parse(await Platform("/wechat/tokens"));

            // A channel-7 player is not checked remotely: banned text passes and no token is
            // requested.
            Assert.Null(await filter.VerifyLegionNotice(NewPlayer(7), "forbidden words"));
            Assert.Equal(tokens, int.Parse(await Platform("/wechat/tokens")));

            var weChat = NewPlayer(1400);
            Assert.Null(await filter.VerifyRoleName(weChat, "Alice"));
            Assert.Equal("Name_Ban", await filter.VerifyRoleName(weChat, "forbidden"));
            Assert.Equal("Legion_Notice_Ban", await filter.VerifyLegionNotice(weChat, "forbidden words"));
            // Three checks by the channel-1400 player cost only one token request, so the access
            // token is cached between calls.
            Assert.Equal(tokens + 1, int.Parse(await Platform("/wechat/tokens")));
            string token = filter.WeChatAccessToken;

            // After the platform expires the token, the next check fetches a new one. The count
            // rises to baseline+2 and the cached token changes.
            await Platform("/wechat/expire");
            Assert.Null(await filter.VerifyHeroComment(weChat, "fine words"));
            Assert.Equal(tokens + 2, int.Parse(await Platform("/wechat/tokens")));
            Assert.NotEqual(token, filter.WeChatAccessToken);
        }
    }
}
