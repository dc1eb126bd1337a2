/*
 * Tests the world server's role and session commands end to end through InnerCommand.Dispatch:
 * creating and querying roles, logging in and out, pushing messages to online sessions, and zone
 * cup votes. Sessions are read from the PlayerSessionComponent singleton, keyed by the role id's
 * UID(). Sync calls are counted on the CastlePeakComponent test double.
 */
using System.Linq;
using System.Threading.Tasks;
using ETModel;
using Xunit;

namespace Server.Tests
{
    public class WorldTests
    {
        public WorldTests() => TestServer.Start();

        /// <summary>
        /// Turns alternating key/value arguments into a DData request for the given message id.
        /// </summary>
        private static ETTask<DData> Call(ushort msgId, params object[] args) => InnerCommand.Dispatch(msgId, new DData(args));

        /// <summary>
        /// Creates a role named after the upper-cased account. The returned id must carry this
        /// server's AppId.
        /// </summary>
        private static async Task<string> CreateRole(string account)
        {
            var role = await Call(7001, "account", account, "name", account.ToUpperInvariant());
            Assert.Equal(account.ToUpperInvariant(), role.QueryString("name"));
            Assert.Equal(App.AppId, RadixHelper.AppId(role.QueryString("id")));
            return role.QueryString("id");
        }

        /// <summary>
        /// Counts the CastlePeak "Sync" calls recorded for one role, which shows how many logins
        /// reached that component.
        /// </summary>
        private static int CastlePeakSyncs(string guid) =>
            SingleComponent<CastlePeakComponent>.Instance.Calls.Count(c => c.Cmd == "Sync" && c.Args.QueryString("role") == guid);

        [Fact]
        public async Task CreateRoleAndQueryIt()
        {
            string guid = await CreateRole("w_create");
            // A second create for the same account fails with User_Role_Exists. A create without a
            // name fails argument validation.
            Assert.Equal("User_Role_Exists", ErrType.GetErrorDesc(await Call(7001, "account", "w_create", "name", "again")));
            Assert.Equal("Server_Args_Invalid", ErrType.GetErrorDesc(await Call(7001, "account", "w_noname")));

            var info = await Call(4008, "role", guid);
            // A new role starts at level 1 in this server's district.
            Assert.Equal(new object[] { guid, "W_CREATE", 1, App.DistId },
                new object[] { info.QueryString("id"), info.QueryString("name"), info.QueryInt("level"), info.QueryInt("dist") });
            Assert.Equal(guid, (await Call(4011, "account", "w_create")).QueryString("id"));
            Assert.Equal("User_Player_Not_Found", ErrType.GetErrorDesc(await Call(4011, "account", "w_nobody")));
            Assert.Equal("User_Player_Not_Found", ErrType.GetErrorDesc(await Call(4008, "role", "zzzz")));
        }

        [Fact]
        public async Task LoginEntersTheWorldAndLeavingEndsTheSession()
        {
            string guid = await CreateRole("w_login");
            var sessions = SingleComponent<PlayerSessionComponent>.Instance.Sessions;
            // The first login keeps the passed user data on the session's player and syncs
            // CastlePeak once.
            var login = await Call(7002, "role", guid, "user", new DData("Id", "w_login", "UserId", "uid9"));
            Assert.Equal(guid, login.QueryString("id"));
            Assert.Equal(1, CastlePeakSyncs(guid));
            var first = sessions[guid.UID()];
            Assert.Equal("uid9", first.Player.User.UserId);

            // Logging in again while online replaces the session object and syncs a second time.
            await Call(7002, "role", guid);
            Assert.NotSame(first, sessions[guid.UID()]);
            Assert.Equal(2, CastlePeakSyncs(guid));

            // Each of 7003, 7004 and 7006 returns null and removes the session. The role logs in
            // again before each one, so each command is tested against an online role.
            foreach (var (msgId, key, value) in new[] { (7003, "role", guid), (7004, "role", guid), (7006, "account", "w_login") })
            {
                await Call(7002, "role", guid);
                Assert.Null(await Call((ushort)msgId, key, value));
                Assert.False(sessions.ContainsKey(guid.UID()));
            }
            Assert.Equal("User_Player_Not_Found", ErrType.GetErrorDesc(await Call(7002, "role", "zzzz")));
        }

        [Fact]
        public async Task PushesReachTheOnlineSession()
        {
            string guid = await CreateRole("w_push");
            await Call(7002, "role", guid);
            long uid = guid.UID();
            // Command 9251 pushes HostRefresh and 9252 pushes HostRequest, in call order, carrying
            // the host value 3.
            await Call(9251, "id", uid);
            await Call(9252, "id", uid, "host", 3);
            var session = SingleComponent<PlayerSessionComponent>.Instance.Sessions[uid];
            var pushes = session.Pushes;
            Assert.Equal(new[] { (ushort)OpenTypeId.HostRefresh, (ushort)OpenTypeId.HostRequest }, pushes.Select(p => p.Opcode));
            Assert.Equal(3, pushes[1].Data.QueryInt("host"));

            Assert.True(ErrType.IsSuccess(await Call(7009, "role", guid, "battle", 5)));
            // The BattleCheck push from 7009 arrives after the call returns. The loop polls up to
            // 50 times, 20 ms apart, until a third push appears.
            for (int i = 0; i < 50 && (pushes = session.Pushes).Count < 3; i++)
            {
                await Task.Delay(20);
            }
            Assert.Equal(((ushort)OpenTypeId.BattleCheck, 5), (pushes[2].Opcode, pushes[2].Data.QueryInt("battle")));
        }

        [Fact]
        public async Task ZoneRoleCommandsLoadTheRole()
        {
            string guid = await CreateRole("w_zone");
            // The three zone vote commands load the role and answer with their own command names.
            // Without "role", a vote fails with User_Player_Not_Found.
            var vote = await Call(9216, "role", guid, "me", "m", "v", 1);
            Assert.Equal("CMD_CS2G_ZONECUP_VOTE", vote.QueryString("cmd"));
            Assert.Equal("CMD_CS2G_ZONELEGIONCUP_VOTE", (await Call(13706, "role", guid)).QueryString("cmd"));
            Assert.Equal("CMD_CS2G_ZONEDESTINYARENACUP_VOTE", (await Call(17210, "role", guid)).QueryString("cmd"));
            Assert.Equal("User_Player_Not_Found", ErrType.GetErrorDesc(await Call(9216, "me", "m")));

            // Command 16001 takes the role under "guid" instead of "role" and returns its name.
            var match = await Call(16001, "guid", guid);
            Assert.Equal("W_ZONE", match.QueryString("name"));
        }
    }
}
