/*
 * Tests the inner message path against the one running server. InnerCommand.Dispatch routes a
 * message id to its handler: commands return a reply, and messages return null and are recorded on
 * their component's Calls list. The TCP listener at InnerCommand.LocalEndPoint exchanges
 * InnerFrame records, each holding a message id, an rpc id and a DData body. Later tests cover the
 * error paths: duplicate ids in BuildRegistry, unknown ids, failing handlers, an unreachable peer
 * for Send, and empty, truncated or malformed frames.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ETHotfix;
using ETModel;
using ETModel.Config;
using Xunit;

namespace Server.Tests
{
    public class InnerMessageTests
    {
        /// <summary>
        /// This runs before every test, but TestServer starts the program only on the first call,
        /// so handlers and component call lists are shared by all tests in the run.
        /// </summary>
        public InnerMessageTests() => TestServer.Start();

        [Theory]
        [InlineData(10001, "CMD_AS2AS_LOAD_FIGURES")]
        [InlineData(10028, "CMD_AS2G_REFRESH_LATEST_FIGURES")]
        [InlineData(9026, "CMD_G2CS_RANK_QUERY_AROUND")]
        [InlineData(9237, "CMD_G2CS_GODREGION_HOST_DATA")]
        [InlineData(9219, "CMD_G2CS_ZONECUP_MY_MATCH")]
        [InlineData(9202, "CMD_G2CS_ZONEDAN_MATE")]
        [InlineData(13712, "CMD_G2CS_ZONELEGIONCUP_LAST_CHAMPION")]
        [InlineData(13713, "CMD_CS2G_ZONELEGIONCUP_GET_TEAM_LIST")]
        [InlineData(17220, "CMD_G2CS_ZONE_DESTINYARENA_CUP_TOP3")]
        [InlineData(17214, "CMD_G2CS_ZONE_DESTINYARENA_CUP_UPDATE_TEAM")]
        [InlineData(16004, "CMD_G2CS_ZONE_DICEMAP_SELECT_MATCH")]
        [InlineData(17309, "CMD_G2CS_TACTICAL_TRIAL_CANCEL")]
        [InlineData(12010, "MSG_G2CS_THEME_BOSS_SYNC_REMOTE")]
        [InlineData(12032, "CMD_G2CS_ANNIVERSARY_GAME_CAMPS")]
        [InlineData(1008, "CMD_A2M_LOAD_WHITELIST")]
        [InlineData(1010, "CMD_A2M_LOAD_DIST_ALIAS")]
        [InlineData(3001, "CMD_P2D_QUERY_LOGIN_HISTORY")]
        public async Task CommandReachesItsSystemMethod(ushort msgId, string cmd)
        {
            // Each command is expected to echo its name under cmd and its input under args.
            // Passing msgId as the k value lets each case prove its own args came back; for
            // example, case 9026 must answer args.k = 9026.
            var reply = await InnerCommand.Dispatch(msgId, new DData("k", msgId));
            Assert.Equal(cmd, reply.QueryString("cmd"));
            Assert.Equal(msgId, reply.QueryData("args").QueryInt("k"));
        }

        [Fact]
        public async Task MessagesReachTheirSystemAndAnswerNothing()
        {
            (ushort, StandInComponent, string)[] messages =
            {
                (10005, SingleComponent<AreaFigureComponent>.Instance, "MSG_G2AS_SYNC_FIGURES"),
                (9234, SingleComponent<ZoneGodRegionComponent>.Instance, "MSG_G2CS_GODREGION_REMOVE_BATTLE"),
                (9221, SingleComponent<CupMatchComponent>.Instance, "MSG_CS2G_ZONECUP_RESET"),
                (17206, SingleComponent<DestinyArenaCupMatchComponent>.Instance, "MSG_CS2G_ZONEDESTINYARENACUP_SYNC_REMOTE"),
                (13711, SingleComponent<LegionCupMatchComponent>.Instance, "MSG_CS2G_ZONELEGIONCUP_RESET"),
                (9203, SingleComponent<ZoneDanComponent>.Instance, "MSG_G2CS_ZONEDAN_REMOVE_BATTLE"),
                (16005, SingleComponent<ZoneDiceMapMatchComponent>.Instance, "MSG_G2CS_ZONE_DICEMAP_FINISH_MATCH"),
                (17103, SingleComponent<ZoneDailyBossComponent>.Instance, "MSG_G2CS_ZONE_DAILYBOSS_ADD_DAMAGE"),
                (9020, SingleComponent<ZoneFigureComponent>.Instance, "MSG_G2CS_UPDATE_PVP_POWER"),
                (9021, SingleComponent<ZoneWorldComponent>.Instance, "MSG_G2CS_WORLD_LOAD_DATA"),
                (9015, SingleComponent<ZoneLegionComponent>.Instance, "MSG_G2CS_SYNC_LEGION_FIGURES"),
                (9017, SingleComponent<ZoneThemeComponent>.Instance, "MSG_G2CS_THEME_RANK_BALANCE"),
                (12034, SingleComponent<ZoneThemeComponent>.Instance, "MSG_G2CS_ANNIVERSARY_CAKE_DIVIDEND_BALANCE"),
                (4009, SingleComponent<ServerStateComponent>.Instance, "MSG_L2G_SERVER_READY"),
            };
            // Components are singletons whose Calls lists keep growing across tests. So each check
            // looks for a call with this exact args object, by reference, rather than counting
            // calls.
            foreach (var (msgId, component, cmd) in messages)
            {
                var args = new DData("k", msgId);
                // A message answers nothing, so Dispatch must give null here, unlike the commands
                // in the theory above.
                Assert.Null(await InnerCommand.Dispatch(msgId, args));
                Assert.Contains(component.Calls, c => c.Cmd == cmd && ReferenceEquals(c.Args, args));
            }
        }

        [Fact]
        public async Task OpenTimeSyncPassesDistAndTime()
        {
            // dist is sent as the string "7" but must read back through QueryInt as 7. The handler
            // records the call under SyncDistTime rather than under a message name.
            Assert.Null(await InnerCommand.Dispatch(9027, new DData("dist", "7", "time", 1700000000L)));
            // Last picks the newest SyncDistTime call, because earlier tests may already have
            // added calls to the same singleton.
            var call = SingleComponent<ZoneWorldComponent>.Instance.Calls.Last(c => c.Cmd == "SyncDistTime");
            Assert.Equal(7, call.Args.QueryInt("dist"));
            Assert.Equal(1700000000L, call.Args.QueryLong("time"));
        }

        [Fact]
        public async Task TcpAnswersCommandsAndErrorsAndKeepsTheConnection()
        {
            using var client = new TcpClient();
            await client.ConnectAsync(InnerCommand.LocalEndPoint);
            var stream = client.GetStream();
            // 17103 is a message, so it sends no frame back for rpc 1. The first frame read must
            // therefore be the error reply to rpc 2 for the unknown id 65000.
            await stream.WriteAsync(new InnerFrame(17103, 1, new DData("damage", 5)).Encode());
            await stream.WriteAsync(new InnerFrame(65000, 2, new DData()).Encode());
            var unknown = (await InnerFrame.ReadAsync(stream)).Value;
            Assert.Equal((ushort)65000, unknown.MsgId);
            Assert.Equal(2u, unknown.RpcId);
            Assert.Equal(InnerCommand.UnknownMessage, ErrType.GetErrorDesc(unknown.Data));

            // The role guid does not exist, so the handler fails. The reply must carry
            // HandlerError with the same rpc id.
            await stream.WriteAsync(new InnerFrame(16001, 4, new DData("guid", "nosuchrole")).Encode());
            var failed = (await InnerFrame.ReadAsync(stream)).Value;
            Assert.Equal(4u, failed.RpcId);
            Assert.Equal(InnerCommand.HandlerError, ErrType.GetErrorDesc(failed.Data));

            // After two error replies the same connection must still answer a command, with its
            // message id and rpc id echoed.
            await stream.WriteAsync(new InnerFrame(9213, 3, new DData("vote", 1)).Encode());
            var vote = (await InnerFrame.ReadAsync(stream)).Value;
            Assert.Equal((ushort)9213, vote.MsgId);
            Assert.Equal(3u, vote.RpcId);
            Assert.Equal("CMD_G2CS_ZONECUP_VOTE", vote.Data.QueryString("cmd"));
            Assert.Equal(1, vote.Data.QueryData("args").QueryInt("vote"));
        }

        [Fact]
        public async Task SendResolvesThisProcessAndReportsAnUnreachablePeer()
        {
            // With the AllServer settings every app type runs in this process, so Send to
            // AppType.Zone is answered locally.
            var reply = await InnerCommand.Send(AppType.Zone, 9231, new DData("top", 3));
            Assert.Equal("CMD_G2CS_GODREGION_GET_TOP3", reply.QueryString("cmd"));

            // Binding to port 0 and stopping right away yields a loopback port with no listener,
            // so the connect in Send is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var closed = (IPEndPoint)listener.LocalEndpoint;
            listener.Stop();
            var error = await InnerCommand.Send(closed, 9231, new DData());
            Assert.False(ErrType.IsSuccess(error));
            Assert.Equal(InnerCommand.Unreachable, ErrType.GetErrorDesc(error));
        }

        /// <summary>
        /// This handler claims 9213, the id CMD_G2CS_ZONECUP_VOTE already answers in the TCP test
        /// above.
        /// </summary>
        private class FirstHandler : AInnerMessage
        {
            public override ushort MsgID => 9213;
            protected override ETTask Process(DData args) => ETTask.CompletedTask;
        }

        [Fact]
        public void DuplicateMsgIdStopsTheRegistry()
        {
            // The exception must name both the clashing id and the second type, so the conflict
            // can be found from the message alone.
            var e = Assert.Throws<System.InvalidOperationException>(() =>
                InnerCommand.BuildRegistry(new[] { typeof(CMD_G2CS_ZONECUP_VOTE), typeof(FirstHandler) }));
            Assert.Contains("9213", e.Message);
            Assert.Contains(nameof(FirstHandler), e.Message);
        }

        [Fact]
        public async Task FrameCodecRoundTripsAndRejectsABadLength()
        {
            // An rpc id near the top of the uint range checks that all 32 bits survive. The
            // non-ASCII text checks how the body is encoded.
            var frame = new InnerFrame(12345, 0xFFFFFFF0, new DData("text", "中文", "n", 1));
            var decoded = (await InnerFrame.ReadAsync(new MemoryStream(frame.Encode()))).Value;
            Assert.Equal(12345, decoded.MsgId);
            Assert.Equal(0xFFFFFFF0, decoded.RpcId);
            Assert.Equal("中文", decoded.Data.QueryString("text"));

            // An empty stream is a clean end of input and gives null, not an exception.
            Assert.Null(await InnerFrame.ReadAsync(new MemoryStream()));
            // A short buffer whose header the codec refuses must throw InvalidDataException.
            await Assert.ThrowsAsync<InvalidDataException>(() => InnerFrame.ReadAsync(new MemoryStream(new byte[] { 2, 0, 0, 0, 0, 0 })));
            // Cutting a valid frame to 12 bytes ends the stream mid-frame, which must throw
            // EndOfStreamException instead of returning null.
            await Assert.ThrowsAsync<EndOfStreamException>(() => InnerFrame.ReadAsync(new MemoryStream(frame.Encode()[..12])));
        }
    }
}
