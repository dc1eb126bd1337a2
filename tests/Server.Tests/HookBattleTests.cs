/*
 * Runs hook battles through the player actor on a started TestServer and waits for them to settle
 * in the background. NewPlayer creates and loads a role with an optional battle-team power, Act
 * runs code inside the player's actor through LoginAndRun, Start begins a hook of a battle type at
 * a level with a seed, and Until polls until a condition holds. The tests check the outcome on the
 * hook entry, the profile, the records and the saved role. The last test swaps in ScriptedRuntime,
 * which overrides the trial runtime's clock, wait and query, so the retry and wait schedule can be
 * checked without real delays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ETHotfix;
using ETModel;
using Xunit;

namespace Server.Tests
{
    public class HookBattleTests
    {
        public HookBattleTests() => TestServer.Start();

        /// <summary>
        /// Counter for distinct accounts such as "hook1@0".
        /// </summary>
        private static int roles;

        /// <summary>A role whose battle team has the power, loaded as a player.</summary>
        private static async Task<Player> NewPlayer(long? power = 1000)
        {
            string guid = (await InnerCommand.Dispatch(7001, new DData("account", $"hook{Interlocked.Increment(ref roles)}@0", "name", "H"))).QueryString("id");
            var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(guid.UID());
            // With a null power the battle team is left unset; the failed-query and race-tower
            // tests rely on that.
            if (power != null)
            {
                player.Role.Teams[TeamType.BattleTeam] = new DData("Power", power.Value);
            }
            return player;
        }

        private static async Task Until(Func<bool> done)
        {
            // Polls every 50 ms up to 200 times, about 10 s, then asserts, so a timeout shows up
            // as an assertion failure.
            for (int i = 0; i < 200 && !done(); i++)
            {
                await Task.Delay(50);
            }
            Assert.True(done());
        }

        /// <summary>Runs in the player's actor, as the client command that starts a hook would.</summary>
        private static Task Act(Player player, Func<Role, ETTask> action) => SingleComponent<PlayerComponent>.Instance.LoginAndRun(player.ActorId, action, "test").Task;

        private static Task Start(Player player, BattleType type, int level, long seed) => Act(player, role =>
            role.HookBattles.TryGet((int)type).StartHookBattle(BattleState.None, level, TeamType.BattleTeam, new DData(), new DData("seed", seed)));

        [Fact]
        public async Task NormalHookIsQueriedWaitedAndSettled()
        {
            var player = await NewPlayer();
            var fast = await NewPlayer();
            // The fast player is given FightSpeed 2; the default player is not changed.
            fast.Profile.FightSpeed = 2;
            async Task<double> Run(Player p)
            {
                var watch = System.Diagnostics.Stopwatch.StartNew();
                await Start(p, BattleType.Normal, 1, 180);
                var hook = p.Role.HookBattles.Get((int)BattleType.Normal);
                await Until(() => hook.IsFinish);
                return watch.Elapsed.TotalSeconds;
            }
            // Both battles run at once, and seconds[0] belongs to the slower player.
            var seconds = await Task.WhenAll(Run(player), Run(fast));
            Assert.True(seconds[0] / seconds[1] > 1.5, $"a 6 s battle took {seconds[0]} s at speed 1 and {seconds[1]} s at speed 3");
            var ens = player.Role.HookBattles.Get((int)BattleType.Normal);
            Assert.Equal((int)BattleState.WinOver, ens.State);
            // A win at level 1 moves the hook level and the profile's BattleLevel to 2.
            Assert.Equal(2, ens.Level);
            Assert.Equal(2, player.Profile.BattleLevel);
            Assert.Equal(180, ens.OtherData.QueryLong("seed"));
            // Settling queues an extra message for the client, and the hook check is then false.
            Assert.Contains((ExtraMessageType.HookBattle, BattleType.Normal), player.ExtraMessages);
            Assert.False(player.CheckBattleHook(BattleType.Normal));
            Assert.Contains(SingleComponent<BattleRecordComponent>.Instance.Records, r => r.QueryString("role") == player.Role.Guid);
            Assert.Contains(SingleComponent<LogRecordComponent>.Instance.Records, r => r.QueryString("role") == player.Role.Guid && r.QueryString("type") == "p4");
            // The saved role must show the Finish flag, so settlement is written to Mongo and not
            // only held in memory.
            var saved = (await Mongo.Admin.FindManyAsync<Role>(r => r.Guid == player.Role.Guid))[0];
            Assert.Equal((int)HookBattleFlag.Finish, saved.HookBattles.Get((int)BattleType.Normal).Flag);
        }

        [Fact]
        public async Task TowerHookLosesAgainstAHigherLevel()
        {
            // A power of 150 at tower level 2 loses, and TowerLevel stays 2.
            var player = await NewPlayer(150);
            player.Profile.TowerLevel = 2;
            await Start(player, BattleType.Tower, 2, 6);
            var ens = player.Role.HookBattles.Get((int)BattleType.Tower);
            await Until(() => ens.IsFinish);
            Assert.Equal((int)BattleState.LoseOver, ens.State);
            Assert.Equal(2, player.Profile.TowerLevel);
        }

        [Fact]
        public async Task RaceTowerHookIsSettled()
        {
            var player = await NewPlayer(null);
            // This hook uses the Defence3V3 team, not the battle team, which is why NewPlayer sets
            // no power.
            player.Role.Teams[TeamType.Defence3V3] = new DData("Power", 1000);
            await Act(player, role => role.HookBattles.TryGet((int)BattleType.RaceTower).StartHookBattle(BattleState.None, 30001, TeamType.Defence3V3, new DData(), new DData("seed", 30L)));
            var ens = player.Role.HookBattles.Get((int)BattleType.RaceTower);
            await Until(() => ens.IsFinish);
            // Settling adds 1 to entry 3 of RaceTowerRecord.
            Assert.Equal(1, player.Role.GetRecord(RoleRecordType.RaceTowerRecord, 3));
            Assert.False(player.CheckBattleHook(BattleType.RaceTower));
        }

        [Fact]
        public async Task AFailedQueryResetsTheEntry()
        {
            // With no battle team the query fails; the entry is reset to level 0 with one extra
            // message and is never finished.
            var player = await NewPlayer(null);
            await Start(player, BattleType.Normal, 1, 3);
            var ens = player.Role.HookBattles.Get((int)BattleType.Normal);
            await Until(() => ens.Level == 0 && player.ExtraMessages.Count == 1);
            Assert.False(ens.IsFinish);
            Assert.False(player.CheckBattleHook(BattleType.Normal));
        }

        [Fact]
        public async Task ARestartWithAnotherSeedDropsTheStaleRunAndLeavingSettlesAtOnce()
        {
            var player = await NewPlayer();
            await Start(player, BattleType.Normal, 1, 1500);
            var ens = player.Role.HookBattles.Get((int)BattleType.Normal);
            // Waits until the first run is waiting and the hook check is true, so the restart
            // replaces a live run.
            await Until(() => ens.State == (int)BattleState.Waitting && player.CheckBattleHook(BattleType.Normal));
            await Start(player, BattleType.Normal, 1, 1700);
            // The restart replaces the seed at once.
            Assert.Equal(1700, ens.OtherData.QueryLong("seed"));

            await InnerCommand.Dispatch(7002, new DData("role", player.Role.Guid));
            // Commands 7002 then 7003 for the role make the hook settle without waiting out the
            // battle.
            await InnerCommand.Dispatch(7003, new DData("role", player.Role.Guid));
            await Until(() => ens.IsFinish);
            Assert.Equal(1700, ens.OtherData.QueryLong("seed"));
            // Still seed 1700, and BattleLevel ends one above the start, so the replaced run
            // settled nothing.
            Assert.Equal(2, player.Profile.BattleLevel);
        }

        private static DData TrialData(int enemyWave, int myWave, int myMaxWave) =>
            new DData("seed", 9L, "PvpEnmeyWave", enemyWave, "PvpMyWave", myWave, "PvpMyMaxWave", myMaxWave, "Shape", 2, "teamcache", new DData(), "eteamcache", new DData());

        [Fact]
        public async Task TrialHooksAdvanceOnAWinAndRetryTheNextOwnWaveOnALoss()
        {
            var all = await NewPlayer();
            all.Role.Teams[TeamType.TrialTowerAttackTeam] = new DData("Power", 1000);
            // Enemy wave 10, own wave 1 of 1.
            await Act(all, role => role.HookBattles.TryGet((int)BattleType.TrialTowerAll).StartHookBattle(BattleState.None, 7, TeamType.TrialTowerAttackTeam, new DData(), TrialData(10, 1, 1)));
            var ens = all.Role.HookBattles.Get((int)BattleType.TrialTowerAll);
            await Until(() => ens.IsFinish);
            Assert.Equal((int)BattleState.WinOver, ens.State);
            Assert.Equal(11, ens.OtherData.QueryInt("PvpEnmeyWave"));
            // A win moves the enemy wave to 11 and stores it under the "TrialTowerAll:wave"
            // record.
            Assert.Equal(11, all.Role.Records[$"{BattleType.TrialTowerAll}:wave"]);

            var single = await NewPlayer();
            // Three waves of power 0, starting at own wave 1 of 3, so the loss moves to the next
            // own wave.
            single.Role.Teams[TeamType.SingleTrialTowerAttackTeam] = new DData("waves", new List<object> { new DData("Power", 0), new DData("Power", 0), new DData("Power", 0) });
            await Act(single, role => role.HookBattles.TryGet((int)BattleType.TrialTowerSingle).StartHookBattle(BattleState.None, 7, TeamType.SingleTrialTowerAttackTeam, new DData(), TrialData(4, 1, 3)));
            var lost = single.Role.HookBattles.Get((int)BattleType.TrialTowerSingle);
            await Until(() => lost.IsFinish);
            Assert.Equal((int)BattleState.LoseOver, lost.State);
            // After the loss both the hook data and the team point at own wave 2.
            Assert.Equal(2, lost.OtherData.QueryInt("PvpMyWave"));
            Assert.Equal(2, lost.Team.QueryInt("wave"));
        }

        [Fact]
        public async Task LoginResumesAStoredTrialHook()
        {
            var player = await NewPlayer();
            player.Role.Teams[TeamType.TrialTowerAttackTeam] = new DData("Power", 1000);
            await Act(player, role =>
            {
                var ens = role.HookBattles.TryGet((int)BattleType.TrialTowerAll);
                // Puts a trial hook in the waiting state and flag directly, without starting a
                // run, as a stored hook would be before login.
                ens.RefreshHookBattle(3, new DData(), TrialData(11, 1, 1));
                ens.State = (int)BattleState.Waitting;
                ens.Flag = (int)HookBattleFlag.Waitting;
                return ETTask.CompletedTask;
            });
            // Command 7002 must pick up the stored hook, run it, and settle it as a win.
            await InnerCommand.Dispatch(7002, new DData("role", player.Role.Guid));
            var hook = player.Role.HookBattles.Get((int)BattleType.TrialTowerAll);
            await Until(() => hook.IsFinish);
            Assert.Equal((int)BattleState.WinOver, hook.State);
        }

        /// <summary>The trial runtime with its seams: a fixed clock, recorded waits and scripted answers.</summary>
        private class ScriptedRuntime : HookBattleEnsExtension.TrialTowerHookRuntime
        {
            public readonly List<int> Waits = new List<int>();
            public readonly Queue<Func<DData, DData>> Answers = new Queue<Func<DData, DData>>();

            /// <summary>
            /// Pinned to the BeginTime the test sets below.
            /// </summary>
            protected override int Now => 1000;

            protected override ETTask Wait(int milliseconds)
            {
                // The list is locked in case the runtime waits from more than one thread.
                lock (this.Waits)
                {
                    this.Waits.Add(milliseconds);
                }
                // Completes at once, so retries and the battle wait cost no real time.
                return ETTask.CompletedTask;
            }

            protected override ETTask<DData> Query(BattleType type, DData request)
            {
                // Answers are used in order; once they run out the query gets null.
                var answer = this.Answers.Count > 0 ? this.Answers.Dequeue() : null;
                return ETTask.FromResult(answer?.Invoke(request), false);
            }
        }

        /// <summary>
        /// Echoes the request's seed and waves unless one is overridden, so each answer differs
        /// from a valid one in exactly one place.
        /// </summary>
        private static DData Answer(DData request, BattleState state, int frame = 90, long? seed = null, int? enemyWave = null, int shape = 2) =>
            new DData("resultDb", new DData("state", (int)state, "frame", frame), "logDb", new DData("seed", seed ?? request.QueryLong("seed"),
                "trialTower", new DData("PvpEnmeyWave", enemyWave ?? request.QueryInt("PvpEnmeyWave"), "PvpMyWave", request.QueryInt("PvpMyWave"),
                    "PvpMyMaxWave", request.QueryInt("PvpMyMaxWave"), "teamcache", new DData(), "eteamcache", new DData(), "Shape", shape)));

        [Fact]
        public async Task TrialRuntimeRetriesInvalidResultsWithBackoffAndWaitsTheScaledLength()
        {
            var player = await NewPlayer();
            player.Role.Teams[TeamType.TrialTowerAttackTeam] = new DData("Power", 1);
            player.Profile.FightSpeed = 1;
            var runtime = new ScriptedRuntime();
            // Six invalid answers in a row: a different seed, a different enemy wave, shape 0, a
            // non-final state, a negative frame and an error answer. They are followed by a valid
            // 60-second loss.
            runtime.Answers.Enqueue(r => Answer(r, BattleState.WinOver, seed: 8));
            runtime.Answers.Enqueue(r => Answer(r, BattleState.WinOver, enemyWave: 5));
            runtime.Answers.Enqueue(r => Answer(r, BattleState.WinOver, shape: 0));
            runtime.Answers.Enqueue(r => Answer(r, BattleState.Waitting));
            runtime.Answers.Enqueue(r => Answer(r, BattleState.WinOver, frame: -1));
            runtime.Answers.Enqueue(r => ResponseUtil.CommonError("x"));
            runtime.Answers.Enqueue(r => Answer(r, BattleState.LoseOver, frame: 60 * FrameHelper.FrameRate));
            HookBattleEns ens = null;
            await Act(player, role =>
            {
                ens = role.HookBattles.TryGet((int)BattleType.TrialTowerAll);
                ens.RefreshHookBattle(4, new DData(), TrialData(11, 1, 1));
                ens.BeginTime = 1000;
                // Resume is called inside the actor with the team data, as the login path would.
                runtime.Resume(ens, player.GetTeamDb(TeamType.TrialTowerAttackTeam));
                return ETTask.CompletedTask;
            });
            await Until(() => ens.IsFinish);
            Assert.Equal((int)BattleState.LoseOver, ens.State);
            // Each rejected answer doubles the backoff from 1000 to 32000 ms. The valid 60-second
            // battle is then waited as 30000 ms at FightSpeed 1, half its length.
            Assert.Equal(new[] { 1000, 2000, 4000, 8000, 16000, 32000, 30000 }, runtime.Waits);
        }
    }
}
