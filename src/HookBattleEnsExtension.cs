/*
 * Runs hook battles for a role: StartHookBattle fills the entry, CheckBattle asks the battle
 * service for the fight, the simulated fight time is waited out, and the result is settled inside
 * the player actor through SendAction or LoginAndRun. Normal and Tower are guarded by a seed and
 * level snapshot, which is checked again after each await and inside the actor, and by the static
 * ActiveHookBattles map, so stale or duplicate runs are dropped; RaceTower skips those checks.
 * Both trial tower types go to one shared TrialTowerHookRuntime that computes one wave after
 * another with retries. A result that arrives while the entry flag is WaitForConsumer is stored on
 * the player and replayed later by ContinueCacheHookBattle.
 */
using System;
using System.Collections.Generic;
using ETModel;

namespace ETHotfix
{
    public static class HookBattleEnsExtension
    {
        /// <summary>
        /// Maps each guarded (Normal or Tower) entry that ContinueHookBattle is computing to the
        /// seed it started with. StartHookBattle reads it to tell a run in progress from a new one,
        /// and an entry is removed only by the run that still owns the same seed. It is a plain
        /// static Dictionary shared by every role in the process.
        /// </summary>
        private static readonly Dictionary<HookBattleEns, long> ActiveHookBattles = new Dictionary<HookBattleEns, long>();
        /// <summary>
        /// One runtime shared by all roles; its own map keys work by role Guid and trial type.
        /// </summary>
        private static readonly TrialTowerHookRuntime TrialHookRuntime = new TrialTowerHookRuntime();
        /// <summary>
        /// When true, ProcessBattleDelay uses a fixed 10 in place of the time left in the fight,
        /// before the speed scale is applied.
        /// </summary>
        public static bool OpenLog = false;

        /// <summary>
        /// Normal and Tower get the seed/level checks, ActiveHookBattles tracking and the failure
        /// reset; other types skip them.
        /// </summary>
        private static bool IsGuardedHookBattle(BattleType type)
        {
            return type == BattleType.Normal || type == BattleType.Tower;
        }

        /// <summary>
        /// True while the battle is unfinished and still has the level and seed that a task
        /// captured, so a task started before the entry was refreshed or cleared no longer matches.
        /// A missing OtherData counts as seed 0.
        /// </summary>
        private static bool MatchesHookBattle(HookBattleEns battle, long seed, int level)
        {
            return battle != null
                && !battle.IsFinish
                && battle.Level == level
                && (battle.OtherData?.QueryLong("seed", 0) ?? 0) == seed;
        }

        //完整挑战
        public static async ETTask StartHookBattle(this HookBattleEns self, BattleState state, int battleLv, TeamType teamType, DData bonus, DData OtherData, DData tempTeam = null)
        {
            // The requested state, level, bonus and data are stored first, so the early exits
            // below still leave the entry refreshed. A state at or above LoseOver in the enum
            // order is marked finished without computing a fight.
            self.State = (int) state;
            self.RefreshHookBattle(battleLv, bonus, OtherData);
            self.Team = self.Domain.Player.GetTeamDb(teamType);
            if (state >= BattleState.LoseOver)
            {
                self.Flag = (int) HookBattleFlag.Finish;
                return;
            }

            // Trial tower types are run entirely by TrialHookRuntime, using the passed team when
            // one is given.
            if (IsTrialTowerHook((BattleType)self.Type))
            {
                TrialHookRuntime.Resume(self, tempTeam ?? self.Team);
                return;
            }

            var type = (BattleType) self.Type;
            var taskSeed = self.OtherData?.QueryLong("seed", 0) ?? 0;

            // A result cached on the player for this type counts as the same battle when its log
            // seed equals this task's seed; a null cache or log makes the comparison false.
            var battleResultDb = self.Domain.Player.GetBattleHookResult(type);
            var logDb = battleResultDb?.QueryData("logDb");
            var isSameBattle = logDb?.QueryLong("seed", 0) == taskSeed;

            // The battle also counts as in progress when a ContinueHookBattle call for this entry
            // is still running with the same seed.
            var isHooking = ActiveHookBattles.TryGetValue(self, out var activeSeed)
                && activeSeed == taskSeed;

            // When CheckBattleHook reports a hook of this type, the entry waits and replays any
            // cached result instead of starting a second fight. For Normal and Tower this happens
            // only when the running or cached fight has this same seed; otherwise a fresh fight is
            // started below.
            if (self.Domain.Player.CheckBattleHook(type) && (!IsGuardedHookBattle(type) || isHooking || isSameBattle))
            {
                self.Flag = (int) HookBattleFlag.Waitting;
                if (IsGuardedHookBattle(type))
                {
                    self.State = (int)BattleState.Waitting;
                }
                self.ContinueCacheHookBattle(type);
                return;
            }

            // The fight runs as a fire-and-forget coroutine at the profile's fight speed, so
            // StartHookBattle returns before it ends.
            var scale = CommonConfig.GameTimeScale[self.Domain.Profile.FightSpeed];
            self.ContinueHookBattle(scale, tempTeam: tempTeam).Coroutine();
        }

        public static async ETTask FinishHookBattle(this HookBattleEns self)
        {
            // Forces an unfinished battle to settle now: scale 0 with isForceFinish skips the
            // simulated wait in CheckAndWaitBattle and in the trial runtime.
            if (self.IsFinish)
            {
                return;
            }

            await self.ContinueHookBattle(0, true);
        }

        //继续动作
        public static async ETTask<DData> ContinueHookBattle(this HookBattleEns self, float scale, bool isForceFinish = false, DData tempTeam = null)
        {
            // Whenever it returns, the result is a plain success response. Failures show up in the
            // entry's state or in logs, or, for non-guarded types, as a rethrown exception. Trial
            // towers pass isForceFinish on to the runtime.
            if (IsTrialTowerHook((BattleType)self.Type))
            {
                TrialHookRuntime.Resume(self, tempTeam ?? self.Team, isForceFinish);
                return await ResponseUtil.SuccessTask();
            }

            // A Hanging state returns without action and a LoseOver state logs an error and
            // returns, both before the finish check.
            switch ((BattleState) self.State)
            {
                case BattleState.Hanging:
                    return await ResponseUtil.SuccessTask();
                case BattleState.LoseOver:
                    Log.Error($"挂机战斗已经失败，但是请求结算，请检查：{self.Type}");
                    return await ResponseUtil.SuccessTask();
            }

            if (self.IsFinish)
            {
                return await ResponseUtil.SuccessTask();
            }

            // This is done before the first await, so other calls see the hook and the Waitting
            // state while the fight is being computed.
            var battleType = (BattleType) self.Type;
            self.Domain.Player.AddBattleHook(battleType);
            self.Flag = (int) HookBattleFlag.Waitting;
            //防止重复执行，设置该挂机后置为排队
            self.State = (int) BattleState.Waitting;

            // Seed and level are captured now, so the catch and finally blocks act on this run's
            // snapshot even if the entry is refreshed in the meantime.
            var taskSeed = self.OtherData?.QueryLong("seed", 0) ?? 0;
            var taskLevel = self.Level;
            var guarded = IsGuardedHookBattle(battleType);
            if (guarded)
            {
                ActiveHookBattles[self] = taskSeed;
            }

            try
            {
                //抽离该类型战斗请求，成功后模拟等待一段时间，结束战斗
                switch (battleType)
                {
                    // Normal and Tower always fight with the current BattleTeam and replace any
                    // team given to StartHookBattle; RaceTower keeps self.Team as it is.
                    case BattleType.Normal:
                        //使用正式队伍
                        self.Team = self.Domain.Player.GetTeamDb(TeamType.BattleTeam);
                        await self.ProcessNormalBattle(TeamType.BattleTeam, scale, isForceFinish);
                        break;
                    case BattleType.Tower:
                        self.Team = self.Domain.Player.GetTeamDb(TeamType.BattleTeam);
                        await self.ProcessTowerBattle(TeamType.BattleTeam, scale, isForceFinish);
                        break;
                    case BattleType.RaceTower:
                        await self.ProcessRaceTowerBattle(TeamType.Defence3V3, scale, isForceFinish);
                        break;
                    // Unsupported types log and return. The finally block still runs, and guarded
                    // is false for them.
                    default:
                        Log.Error($"该战斗类型不支持挂机战斗，请检查：{self.Type}");
                        return await  ResponseUtil.SuccessTask();
                }
            }
            catch (Exception e)
            {
                // Only guarded types are caught: the error is logged and the entry is cleared
                // through the actor. Other types rethrow to the caller.
                if (!guarded)
                {
                    throw;
                }

                Log.Error($"挂机战斗演算失败：{battleType}, seed={taskSeed}, level={taskLevel}, {e}");
                ResetFailedHookBattle(self, battleType, taskSeed, taskLevel);
            }
            finally
            {
                // The marker is removed only if it still holds this run's seed; a newer run for
                // the same entry with another seed keeps its own marker.
                if (guarded
                    && ActiveHookBattles.TryGetValue(self, out var activeSeed)
                    && activeSeed == taskSeed)
                {
                    ActiveHookBattles.Remove(self);
                }
            }

            return await ResponseUtil.SuccessTask();
        }

        /// <summary>
        /// Clears a failed guarded battle inside the player actor. The entry is looked up by index
        /// and cleared only if it still has the failed seed and level and is still Waitting, so a
        /// newer or already settled battle is left alone. The player's battle of that type is then
        /// removed and a HookBattle message is queued.
        /// </summary>
        private static void ResetFailedHookBattle(HookBattleEns self, BattleType type, long seed, int level)
        {
            var index = self.Index;
            SingleComponent<PlayerComponent>.Instance.SendAction(self.Domain.Guid, async role =>
            {
                var battle = role.HookBattles.Get(index);
                if (!MatchesHookBattle(battle, seed, level)
                    || battle.Flag != (int)HookBattleFlag.Waitting)
                {
                    return;
                }

                battle.Clear();
                role.Player.RemoveBattle(type);
                role.Player.AddExtraMessage(ExtraMessageType.HookBattle, type);
            }, nameof(ResetFailedHookBattle));
        }

        /// <summary>
        /// 继续暂存的战斗信息
        /// </summary>
        public static void ContinueCacheHookBattle(this HookBattleEns self, BattleType battleType)
        {
            // Trial towers resume through the runtime. For other types nothing happens unless the
            // player holds a cached result for the type.
            if (IsTrialTowerHook(battleType))
            {
                TrialHookRuntime.Resume(self, self.Team);
                return;
            }

            var battleResult = self.Domain.Player.GetBattleHookResult(battleType);
            if (battleResult != null)
            {
                // Index, seed and level are copied out, so the actor closure checks the stored
                // entry against this snapshot instead of reading the live object.
                var index = self.Index;
                var seed = self.OtherData?.QueryLong("seed", 0) ?? 0;
                var level = self.Level;
                switch (battleType)
                {
                    // Normal and Tower return right after queuing; their Do methods remove the
                    // player battle once the result is settled.
                    case BattleType.Normal:
                        SingleComponent<PlayerComponent>.Instance.SendAction(self.Domain.Guid, r => DoNormalBattle(r, index, battleResult, seed, level), nameof(ContinueCacheHookBattle));
                        return;
                    case BattleType.Tower:
                        SingleComponent<PlayerComponent>.Instance.SendAction(self.Domain.Guid, r => DoTowerBattle(r, index, battleResult, seed, level), nameof(ContinueCacheHookBattle));
                        return;
                    // The race is the level divided by 10000, so level 30012 gives race 3.
                    // RaceTower, and any type with no case here, then falls through to remove the
                    // player battle and clear this entry right away.
                    case BattleType.RaceTower:
                        var race = self.Level / 10000;
                        SingleComponent<PlayerComponent>.Instance.SendAction(self.Domain.Guid, r => DoRaceTowerBattle(r, index, battleResult, race), nameof(ContinueCacheHookBattle));
                        break;
                }

                self.Domain.Player.RemoveBattle(battleType);
                self.Clear();
            }
        }

        /// <summary>
        /// 刷新挂机战斗
        /// </summary>
        public static void RefreshHookBattle(this HookBattleEns self, int level, DData bonus, DData other)
        {
            // BeginTime is stamped only on the first fill, while Level is still 0. Later
            // refreshes, including the one in ProcessFinishBattle, keep the start time that the
            // wait is measured from.
            if (self.Level == 0)
            {
                self.BeginTime = DateMgr.Game.Now;
            }

            self.Level = level;
            self.Bonus = bonus;
            self.OtherData = other;
        }

        //普通
        public static async ETTask ProcessNormalBattle(this HookBattleEns self, TeamType teamType, float scale, bool isForceFinish = false)
        {
            // Seed and level are read before the await, so DoNormalBattle checks the stored entry
            // against the battle that was actually fought. A null result means the fight failed,
            // went stale or was parked, and a BeginTime at or below 0 also stops settlement.
            var seed = self.OtherData?.QueryLong("seed", 0) ?? 0;
            var level = self.Level;
            var battleResult = await CheckAndWaitBattle(self, teamType, scale, isForceFinish);
            if (battleResult == null)
                return;

            if (self.BeginTime <= 0)
                return;

            var index = self.Index;
            SingleComponent<PlayerComponent>.Instance.SendAction(self.Domain.Guid, async role => await DoNormalBattle(role, index, battleResult, seed, level), nameof(ProcessNormalBattle));
        }

        //爬塔
        private static async ETTask ProcessTowerBattle(this HookBattleEns self, TeamType teamType, float scale, bool isForceFinish = false)
        {
            // Same flow as ProcessNormalBattle, settled by DoTowerBattle.
            var seed = self.OtherData?.QueryLong("seed", 0) ?? 0;
            var level = self.Level;
            var battleResult = await CheckAndWaitBattle(self, teamType, scale, isForceFinish);
            if (battleResult == null)
                return;

            if (self.BeginTime <= 0)
                return;

            var index = self.Index;
            SingleComponent<PlayerComponent>.Instance.SendAction(self.Domain.Guid, async role => await DoTowerBattle(role, index, battleResult, seed, level), nameof(ProcessTowerBattle));
        }

        //种族塔
        private static async ETTask ProcessRaceTowerBattle(this HookBattleEns self, TeamType teamType, float scale, bool isForceFinish = false)
        {
            // Takes no seed or level snapshot; DoRaceTowerBattle settles with the race alone,
            // where level 20005 gives race 2.
            var race = self.Level / 10000;
            var battleResult = await CheckAndWaitBattle(self, teamType, scale, isForceFinish);
            if (battleResult == null)
                return;

            if (self.BeginTime <= 0)
                return;

            var index = self.Index;
            SingleComponent<PlayerComponent>.Instance.SendAction(self.Domain.Guid, async role => await DoRaceTowerBattle(role, index, battleResult, race), nameof(ProcessRaceTowerBattle));
        }

        /// <summary>
        /// Requests the fight, waits out its simulated length, and decides who settles it. It
        /// returns the result for the caller's Do method, or null when the request failed, when a
        /// guarded entry no longer matches its snapshot, or when the result was parked because the
        /// entry flag is WaitForConsumer. The snapshot is checked after each await, because the
        /// entry can be refreshed or finished while it waits. A failed request on a guarded type
        /// also resets the entry.
        /// </summary>
        public static async ETTask<DData> CheckAndWaitBattle(HookBattleEns ens, TeamType teamType, float scale, bool isForceFinish = false)
        {
            var battleType = (BattleType) ens.Type;
            var seed = ens.OtherData?.QueryLong("seed", 0) ?? 0;
            var level = ens.Level;
            var guarded = IsGuardedHookBattle(battleType);

            var battleResult = await ens.CheckBattle(battleType, teamType);
            if (battleResult == null)
            {
                if (guarded)
                {
                    ResetFailedHookBattle(ens, battleType, seed, level);
                }
                return battleResult;
            }

            if (guarded && !MatchesHookBattle(ens, seed, level))
            {
                return null;
            }

            if (!isForceFinish)
            {
                var resultDb = battleResult.QueryData("resultDb");
                await ProcessBattleDelay(ens, resultDb, scale);
            }

            if (guarded && !MatchesHookBattle(ens, seed, level))
            {
                return null;
            }

            //如果该玩家都有强制置位敌对或者战斗中
            if (ens.Flag == (int) HookBattleFlag.WaitForConsumer)
            {
                ens.Domain.Player.AddBattleHookResult(battleType, battleResult);
                //tipe:战斗中手动取消挂机
                if (!ens.OtherData.QueryBoolean("cancel"))
                {
                    ens.ContinueCacheHookBattle(battleType);
                }

                return null;
            }

            return battleResult;
        }

        /// <summary>
        /// 战斗模拟等待
        /// </summary>
        private static async ETTask ProcessBattleDelay(HookBattleEns ens, DData resultDb, float scale)
        {
            // The wait is the start time plus the fight length from the frame count, minus now. It
            // is divided by the speed scale clamped to 1..3 and multiplied by 1000 for the timer,
            // so it is taken as seconds. Example: BeginTime 1000, a fight of 90 and Now 1030 give
            // 60; at scale 2 the wait is 30000 ms. Time already past the fight's end gives no
            // wait.
            var frame = resultDb.QueryInt("frame");
            var waitDelay = OpenLog ? 10 : ens.BeginTime + (int)frame.Frame2Time() - DateMgr.Game.Now;
            if (waitDelay > 0)
            {
                scale = Math.Clamp(scale, 1, 3);
                //战斗快进加速
                await TimerComponent.Instance.WaitAsync((int) (waitDelay / scale * 1000));
            }
        }

        /// <summary>
        /// 处理普通战斗结果
        /// </summary>
        private static async ETTask DoNormalBattle(Role role, string index, DData battleResult, long seed, int level)
        {
            // Runs inside the player actor. It settles only when the stored entry still matches
            // the seed and level, has started, is Waitting, and the result log carries the same
            // seed; a null log seed fails the last check.
            var resultDb = battleResult.QueryData("resultDb");
            var hookBattle = role.HookBattles.Get(index);
            if (!MatchesHookBattle(hookBattle, seed, level)
                || hookBattle.BeginTime <= 0
                || hookBattle.Flag != (int)HookBattleFlag.Waitting
                || battleResult.QueryData("logDb")?.QueryLong("seed", 0) != seed)
            {
                return;
            }

            // The level must also equal the player's current total level count, so a result for a
            // level the player has already moved past is dropped.
            if (SingleComponent<LevelHelper>.Instance.GetTotalLevelCount(role.Profile.BattleChapter, role.Profile.BattleLevel, true) != level)
            {
                return;
            }

            // Any state other than WinOver counts as a loss.
            var state = resultDb.QueryEnum<BattleState>("state");
            var isWin = state == BattleState.WinOver;
            var enemyDieNum = resultDb.QueryInt("enemyDieNum");
            var chapter = role.Profile.BattleChapter;

            hookBattle.ProcessBattleRecord("p4", isWin, chapter, role.Profile.BattleLevel, TeamType.BattleTeam, battleResult);
            await CMD_BALANCE_GAME.BalanceBattle(role.Player, isWin, chapter, role.Profile.BattleLevel, enemyDieNum);
            // The total level is read again after BalanceBattle, so the finished entry takes the
            // level the profile has once balancing is done. The seed is kept in OtherData.
            var totalLv = SingleComponent<LevelHelper>.Instance.GetTotalLevelCount(role.Profile.BattleChapter, role.Profile.BattleLevel, true);
            hookBattle.ProcessFinishBattle(totalLv, isWin, new DData("seed", seed));
            role.Player.AddExtraMessage(ExtraMessageType.HookBattle, BattleType.Normal);
            role.Player.RemoveBattle(BattleType.Normal);
        }

        /// <summary>
        /// 处理爬塔战斗结果
        /// </summary>
        private static async ETTask DoTowerBattle(Role role, string index, DData battleResult, long seed, int level)
        {
            // Tower version of DoNormalBattle: the same guards, with the player's TowerLevel in
            // place of the total level count, and TowerLevel read again after balancing for the
            // finished entry.
            var resultDb = battleResult.QueryData("resultDb");
            var hookBattle = role.HookBattles.Get(index);
            if (!MatchesHookBattle(hookBattle, seed, level)
                || hookBattle.BeginTime <= 0
                || hookBattle.Flag != (int)HookBattleFlag.Waitting
                || battleResult.QueryData("logDb")?.QueryLong("seed", 0) != seed)
            {
                return;
            }

            if (role.Profile.TowerLevel != level)
            {
                return;
            }

            var state = resultDb.QueryEnum<BattleState>("state");
            var isWin = state == BattleState.WinOver;

            hookBattle.ProcessBattleRecord("p2", isWin, 0, role.Profile.TowerLevel, TeamType.BattleTeam, battleResult);
            await CMD_TOWER_BALANCE_GAME.BalanceBattle(role.Player, isWin, role.Profile.TowerLevel);
            hookBattle.ProcessFinishBattle(role.Profile.TowerLevel, isWin, new DData("seed", seed));
            role.Player.AddExtraMessage(ExtraMessageType.HookBattle, BattleType.Tower);
            role.Player.RemoveBattle(BattleType.Tower);
        }

        /// <summary>
        /// 处理种族塔战斗结果
        /// </summary>
        private static async ETTask DoRaceTowerBattle(Role role, string index, DData battleResult, int race)
        {
            // Has none of the seed, level or flag guards of the other Do methods. The level fought
            // is the race's record plus one, and the stored level packs race and level back
            // together: race 3 with record 11 gives level 12 and total 30012. ProcessBattleRecord
            // has no RaceTower case, so that call writes no record.
            var resultDb = battleResult.QueryData("resultDb");
            var hookBattle = role.HookBattles.Get(index);
            var state = resultDb.QueryEnum<BattleState>("state");
            var isWin = state == BattleState.WinOver;

            var raceLevel = role.GetRecord(RoleRecordType.RaceTowerRecord, race) + 1;
            hookBattle.ProcessBattleRecord("p3", isWin, race, raceLevel, TeamType.Defence3V3, battleResult);
            await role.Player.BalanceRaceTower(isWin, race, raceLevel);
            var total = race * 10000 + raceLevel;
            hookBattle.ProcessFinishBattle(total, isWin);
            role.Player.AddExtraMessage(ExtraMessageType.HookBattle, BattleType.RaceTower);
            role.Player.RemoveBattle(BattleType.RaceTower);
        }

        /// <summary>
        /// Builds the hook request and queries the battle service. It returns null when the entry
        /// is already finished, when the query fails, or when the entry finished while the query
        /// was awaited. The seed is sent only when it is positive.
        /// </summary>
        private static async ETTask<DData> CheckBattle(this HookBattleEns self, BattleType battleType, TeamType teamType)
        {
            if (self.IsFinish)
            {
                return null;
            }

            var player = self.Domain.Player;

            player.FillBattleTeamDb(self.Team, (int)battleType);

            var request = new DData();
            request.SetData("team", self.Team);
            request.SetBoolean("isHook", true);
            var seed = self.OtherData?.QueryLong("seed", 0) ?? 0;
            if (seed > 0)
            {
                request.SetLong("seed", seed);
            }
            DData battlefills = null;
            var defenceId = 0;
            // Normal and Tower attach a weak-index defence id from the level. RaceTower splits the
            // packed level, so 30012 sends race 3 and level 12. Trial types copy the wave
            // counters, team caches and Shape from OtherData.
            switch (battleType)
            {
                case BattleType.Normal:
                    defenceId = player.Role.GetBattleLevelWeakIndex(battleType, self.Level);
                    break;
                case BattleType.Tower:
                    request.SetInt("level", self.Level);
                    defenceId = player.Role.GetBattleLevelWeakIndex(battleType, self.Level);
                    break;
                case BattleType.RaceTower:
                    request.SetInt("race", self.Level / 10000);
                    request.SetInt("level", self.Level % 10000);
                    break;
                case BattleType.TrialTowerSingle:
                case BattleType.TrialTowerAll:
                    request.SetInt("PvpEnmeyWave", self.OtherData.QueryInt("PvpEnmeyWave"));//当前敌人波次
                    request.SetInt("PvpMyMaxWave", self.OtherData.QueryInt("PvpMyMaxWave"));//我方最大排数
                    request.SetInt("PvpMyWave", self.OtherData.QueryInt("PvpMyWave"));//当前我方波次（最大可以是3）
                    request.Set("teamcache", self.OtherData.QueryData("teamcache"));//我的队伍
                    request.Set("eteamcache", self.OtherData.QueryData("eteamcache"));//敌人队伍
                    request.Set("Shape", self.OtherData.QueryInt("Shape"));//敌人Shape
                    break;
            }
            // A defence id of 0 or below sends no battlefills.
            if (defenceId > 0)
            {
                battlefills = new DData("cacheDay", defenceId);
                request.SetData("battlefills", battlefills);
            }

            var tacticList = BattleHelper.GetTacticsList(player.Profile);
            request.Set("tacticList", tacticList);
            var result = await BattleHelper.QueryBattle(battleType, player, request, BattleCheckKind.Battle);
            if (!ErrType.IsSuccess(result))
            {
                return null;
            }

            if (self.IsFinish)
            {
                return null;
            }

            return result;
        }

        //记录战斗记录
        private static void ProcessBattleRecord(this HookBattleEns self, string recordType, bool isWin, int extValue, int level, TeamType teamType, DData battleResult)
        {
            // A null entry or role is logged and skipped.
            if (self == null)
            {
                Log.Error("xxxxxxxx:HookBattleEns is null");
                return;
            }

            if (self.Domain == null)
            {
                Log.Error("xxxxxxxx:Role is null");
                return;
            }

            var logDb = battleResult?.QueryData("logDb");
            var team = self.Domain.GetTeam(teamType);

            // 负数战力会导致BattleRecord.WeakScore.To(0)崩溃
            long teamPower = 0;
            // Losses keep power 0. On a win, the logged team power is used when it is positive;
            // otherwise the role team's Power is used.
            if (isWin)
            {
                teamPower = logDb.QueryData("team")?.QueryData("team")?.QueryLong("Power") ?? 0;
                if (teamPower <= 0)
                    teamPower = team.Power;
            }

            // Only Normal, Tower and the two trial types write anything. Each writes a battle
            // record on a win and a log record either way. Normal logs extValue and level, while
            // the others log only the level.
            switch (self.Type)
            {
                case (int)BattleType.Normal:
                    if (isWin)
                        BattleRecordSystem.RecordNormal(SingleComponent<BattleRecordComponent>.Instance, self.Domain.Player, extValue, level, logDb, teamPower);
                    LogRecordComponentSystem.Record(SingleComponent<LogRecordComponent>.Instance, recordType, self.Domain.Guid, extValue, level, isWin, logDb.ToRedisX());
                    break;
                case (int)BattleType.Tower:
                    if (isWin)
                        BattleRecordSystem.RecordTower(SingleComponent<BattleRecordComponent>.Instance, self.Domain.Player, level, logDb, teamPower);
                    LogRecordComponentSystem.Record(SingleComponent<LogRecordComponent>.Instance, recordType, self.Domain.Guid, level, isWin, logDb.ToRedisX());
                    break;
                case (int)BattleType.TrialTowerSingle:
                case (int)BattleType.TrialTowerAll:
                    if (isWin)
                        BattleRecordSystem.RecordTrialTowerTower(SingleComponent<BattleRecordComponent>.Instance, self.Domain.Player, level, logDb, teamPower,(BattleType) self.Type);
                    LogRecordComponentSystem.Record(SingleComponent<LogRecordComponent>.Instance, recordType, self.Domain.Guid, level, isWin, logDb.ToRedisX());
                    break;
            }
        }

        /// <summary>
        /// Marks the entry finished with the new level, the role's exported bonus (or setBonus if
        /// given) and otherData, which replaces the old data; when otherData is null the seed is
        /// dropped.
        /// </summary>
        private static void ProcessFinishBattle(this HookBattleEns self, int battleLv, bool isWin, DData otherData = null, DData setBonus = null)
        {
            var bonus = self.Domain.ExportBonus();
            if (setBonus != null)
            {
                bonus = setBonus;
            }

            self.RefreshHookBattle(battleLv, bonus, otherData);
            self.State = isWin ? (int)BattleState.WinOver : (int)BattleState.LoseOver;
            self.Flag = (int) HookBattleFlag.Finish;
        }

        public static bool IsWin(this HookBattleEns self)
        {
            return self.State == (int)BattleState.WinOver;
        }

        #region Trial Tower

        private static bool IsTrialTowerHook(BattleType type)
        {
            return type == BattleType.TrialTowerSingle || type == BattleType.TrialTowerAll;
        }

        /// <summary>
        /// Serializes one trial tower hook and resolves every wave outside the player actor.
        /// The actor only snapshots the saved request and commits completed ownership.
        /// </summary>
        public class TrialTowerHookRuntime
        {
            /// <summary>
            /// Key under which the entry stores the id of the Work that owns it; Resume and Matches
            /// compare it with the active map.
            /// </summary>
            private const string TaskKey = "trialHookTask";
            /// <summary>
            /// Current task id per role Guid and trial type. A Work keeps running only while its id
            /// is the value here.
            /// </summary>
            private readonly Dictionary<(string Guid, BattleType Type), long> active =
                new Dictionary<(string Guid, BattleType Type), long>();

            /// <summary>
            /// Snapshot taken by Resume. Run compares it with the stored entry before querying and
            /// again before applying, and fills Request and Begin on the first pass inside the
            /// actor.
            /// </summary>
            private sealed class Work
            {
                public string Guid;
                public BattleType Type;
                public long Task;
                public long Seed;
                public int Level;
                public int Begin;
                public int EnemyWave;
                public int MyWave;
                public int MyMaxWave;
                public float Scale;
                public bool Force;
                public DData Request;
            }

            /// <summary>
            /// These protected virtual members let a subclass replace the id source, the clock,
            /// waiting, querying, committing, recording and balancing.
            /// </summary>
            protected virtual long NextTask()
            {
                return IdGenerater.GenerateId();
            }

            protected virtual int Now => DateMgr.Game.Now;

            protected virtual ETTask Wait(int milliseconds)
            {
                return TimerComponent.Instance.WaitAsync(milliseconds);
            }

            protected virtual ETTask<DData> Query(BattleType type, DData request)
            {
                return BattleHelper.QueryTrialTowerHook(type, request);
            }

            /// <summary>
            /// Runs the action for the role loaded by Guid. A false result throws, and Run treats
            /// that as a failure to retry.
            /// </summary>
            protected virtual async ETTask Commit(string guid, Func<Role, ETTask> action)
            {
                var ok = await SingleComponent<PlayerComponent>.Instance.LoginAndRun(RadixHelper.UID(guid), action, nameof(TrialTowerHookRuntime));
                if (!ok)
                {
                    throw new InvalidOperationException($"试炼塔挂机角色不存在：{guid}");
                }
            }

            protected virtual void Record(HookBattleEns battle, bool win, DData result)
            {
                var single = battle.Type == (int)BattleType.TrialTowerSingle;
                battle.ProcessBattleRecord(single ? "p17" : "p18", win, battle.Level, battle.Level,
                    single ? TeamType.SingleTrialTowerAttackTeam : TeamType.TrialTowerAttackTeam, result);
            }

            protected virtual ETTask<DData> Balance(Role role, bool win, BattleType type, int wave, int level, Action<DData> committed)
            {
                return CMD_TRIAL_TOWER_BALANCE_GAME.BalanceBattle(role.Player, win, type, wave, level, committed);
            }

            /// <summary>
            /// Builds a new DData from the text form of the source; null stays null.
            /// </summary>
            private static DData Copy(DData data)
            {
                return data == null ? null : new DData(data.ToString());
            }

            /// <summary>
            /// Builds the request inside the actor. It takes the entry's team or the role's attack
            /// team for the type, and for Single narrows it to the sub-team for PvpMyWave and
            /// Shape. A copy of that selection is stored on the entry before FillBattleTeamDb runs.
            /// The team, isHook and tactics are then added to a copy of OtherData, and a copy of
            /// the battle record data built from it is returned.
            /// </summary>
            protected virtual DData Prepare(HookBattleEns battle)
            {
                var player = battle.Domain.Player;
                var single = battle.Type == (int)BattleType.TrialTowerSingle;
                var team = battle.Team ??
                    player.GetTeamDb(single ? TeamType.SingleTrialTowerAttackTeam : TeamType.TrialTowerAttackTeam);
                var selected = Copy(team);
                if (single)
                {
                    selected = selected.GetTrialTowerSingleTeamDb(
                        battle.OtherData.QueryInt("PvpMyWave"), battle.OtherData.QueryInt("Shape"));
                }
                battle.Team = Copy(selected);
                player.FillBattleTeamDb(selected, battle.Type);
                var request = Copy(battle.OtherData);
                request.SetData("team", selected);
                request.SetBoolean("isHook", true);
                request.Set("tacticList", BattleHelper.GetTacticsList(player.Profile));
                return Copy(BaseBattleArgs.Create((BattleType)battle.Type, player, request).GetBattleRecordDb(true));
            }

            /// <summary>
            /// Starts one Work per role and trial type. Entries that are not trial types, or are
            /// finished, unstarted, without a level, without data, cancelled or without a positive
            /// seed, are ignored. If the active task equals the one stored on the entry, the loop
            /// is already running and the call returns. Otherwise the new task replaces the map
            /// value, so any older Run for the key stops at its next IsActive or Matches check.
            /// </summary>
            public void Resume(HookBattleEns battle, DData team = null, bool force = false)
            {
                var type = (BattleType)battle.Type;
                if (!IsTrialTowerHook(type) || battle.IsFinish
                    || battle.BeginTime <= 0 || battle.Level <= 0
                    || battle.OtherData == null || battle.OtherData.QueryBoolean("cancel"))
                {
                    return;
                }

                var seed = battle.OtherData.QueryLong("seed", 0L);
                if (seed <= 0) return;
                var key = (battle.Domain.Guid, type);
                if (active.TryGetValue(key, out var current) && current == battle.GetLong(TaskKey))
                    return;
                if (team != null) battle.Team = Copy(team);

                var work = new Work
                {
                    Guid = key.Guid,
                    Type = type,
                    Task = NextTask(),
                    Seed = seed,
                    Level = battle.Level,
                    Begin = battle.BeginTime,
                    EnemyWave = battle.OtherData.QueryInt("PvpEnmeyWave"),
                    MyWave = battle.OtherData.QueryInt("PvpMyWave"),
                    MyMaxWave = battle.OtherData.QueryInt("PvpMyMaxWave"),
                    Scale = CommonConfig.GameTimeScale[battle.Domain.Profile.FightSpeed],
                    Force = force
                };
                // The entry records its owner task and is set Waitting before the loop starts, so
                // Matches holds for this Work alone.
                battle.SetLong(TaskKey, work.Task);
                battle.Flag = (int)HookBattleFlag.Waitting;
                battle.State = (int)BattleState.Waitting;
                active[key] = work.Task;
                Run(work).Coroutine();
            }

            private bool IsActive(Work work)
            {
                return active.TryGetValue((work.Guid, work.Type), out var current) && current == work.Task;
            }

            /// <summary>
            /// True while the stored entry still belongs to this Work: it is Waitting, not
            /// cancelled or finished, and has the same task id, level, seed and all three wave
            /// counters.
            /// </summary>
            private static bool Matches(HookBattleEns battle, Work work)
            {
                return battle != null
                    && !battle.IsFinish
                    && battle.Flag == (int)HookBattleFlag.Waitting
                    && battle.GetLong(TaskKey) == work.Task
                    && battle.BeginTime > 0
                    && battle.Level == work.Level
                    && battle.OtherData != null
                    && !battle.OtherData.QueryBoolean("cancel")
                    && battle.OtherData.QueryLong("seed", 0L) == work.Seed
                    && battle.OtherData.QueryInt("PvpEnmeyWave") == work.EnemyWave
                    && battle.OtherData.QueryInt("PvpMyWave") == work.MyWave
                    && battle.OtherData.QueryInt("PvpMyMaxWave") == work.MyMaxWave;
            }

            /// <summary>
            /// Accepts only a successful result whose log seed matches, whose frame is present and
            /// not negative, and whose state is WinOver or LoseOver. Its trial progress must have
            /// every wave field, both team caches, a positive Shape, and the same waves as the
            /// Work.
            /// </summary>
            private static bool Valid(DData result, Work work)
            {
                if (result == null || !ErrType.IsSuccess(result)) return false;
                var log = result.QueryData("logDb");
                var progress = log?.QueryData("trialTower");
                var frame = result.QueryData("resultDb");
                return log?.QueryLong("seed", 0L) == work.Seed
                    && frame != null && frame.ContainsKey("frame") && frame.QueryInt("frame") >= 0
                    && (frame.QueryInt("state") == (int)BattleState.WinOver
                        || frame.QueryInt("state") == (int)BattleState.LoseOver)
                    && progress != null
                    && progress.ContainsKey("PvpEnmeyWave") && progress.ContainsKey("PvpMyWave")
                    && progress.ContainsKey("PvpMyMaxWave") && progress.ContainsKey("teamcache")
                    && progress.ContainsKey("eteamcache") && progress.QueryInt("Shape") > 0
                    && progress.QueryInt("PvpEnmeyWave") == work.EnemyWave
                    && progress.QueryInt("PvpMyWave") == work.MyWave
                    && progress.QueryInt("PvpMyMaxWave") == work.MyMaxWave;
            }

            /// <summary>
            /// Each pass takes a snapshot in the actor, queries outside it, waits the simulated
            /// time, then applies the result inside the actor. A mismatch on the first commit ends
            /// the loop quietly. Any thrown error retries the whole pass while the Work is still
            /// active, reusing the prepared Request.
            /// </summary>
            private async ETTask Run(Work work)
            {
                var failures = 0;
                try
                {
                    while (IsActive(work))
                    {
                        try
                        {
                            var current = false;
                            await Commit(work.Guid, async role =>
                            {
                                var battle = role.HookBattles.Get((int)work.Type);
                                if (!Matches(battle, work)) return;
                                current = true;
                                if (work.Request == null)
                                {
                                    work.Begin = battle.BeginTime;
                                    work.Request = Prepare(battle);
                                }
                            });
                            // The entry was replaced, finished or cancelled; finally drops the map
                            // entry if this Work still owns it.
                            if (!current) return;

                            // A copy is sent so that a retry queries with the untouched prepared
                            // request.
                            var result = await Query(work.Type, Copy(work.Request));
                            if (!Valid(result, work))
                            {
                                throw new InvalidOperationException("战斗结果为空、失败或与当前波次不匹配");
                            }
                            if (!work.Force)
                            {
                                // Here the speed divides the whole fight length before now is
                                // subtracted. Example: Begin 1000, a fight of 90 and scale 3 give
                                // 1030; at Now 1010 the wait is 20, or 20000 ms.
                                var delay = work.Begin + (int)(result.QueryData("resultDb").QueryInt("frame").Frame2Time() /
                                    Math.Clamp(work.Scale, 1, 3)) - Now;
                                if (delay > 0)
                                {
                                    await Wait(delay * 1000);
                                }
                            }

                            await Commit(work.Guid, async role =>
                            {
                                var battle = role.HookBattles.Get((int)work.Type);
                                // Checked again because the entry may have changed during the
                                // query and the wait.
                                if (!Matches(battle, work)) return;
                                await Apply(role, battle, result, work);
                            });
                            return;
                        }
                        catch (Exception e)
                        {
                            if (!IsActive(work)) return;
                            failures++;
                            // Logs the first three failures, then every tenth.
                            if (failures <= 3 || failures % 10 == 0)
                            {
                                Log.Error($"试炼塔挂机等待重试：{work.Guid}, {work.Type}, seed={work.Seed}, " +
                                    $"level={work.Level}, wave={work.EnemyWave}, {e}");
                            }
                            // The backoff in seconds doubles with each failure, is capped at 64 by
                            // the shift and then at 60: 1, 2, 4, 8, 16, 32, then 60 from the
                            // seventh failure on.
                            await Wait(Math.Min(60, 1 << Math.Min(failures - 1, 6)) * 1000);
                        }
                    }
                }
                finally
                {
                    // Only the owning Work removes the key, so a newer task's value is kept.
                    if (IsActive(work)) active.Remove((work.Guid, work.Type));
                }
            }

            /// <summary>
            /// Runs inside the actor after Matches. A win below enemy wave 11, or a Single loss
            /// while another own wave is left, chains into the next wave; any other result is
            /// recorded and balanced.
            /// </summary>
            private async ETTask Apply(Role role, HookBattleEns battle, DData result, Work work)
            {
                var win = result.QueryData("resultDb").QueryInt("state") == (int)BattleState.WinOver;
                var progress = Copy(result.QueryData("logDb").QueryData("trialTower"));
                progress.SetLong("seed", work.Seed);
                var advance = win && work.EnemyWave < 11;
                // Example: MyWave 1 with MyMaxWave 3 allows a retry at wave 2; MyWave 2 does not,
                // since 3 is not below 3.
                var retry = !win && work.Type == BattleType.TrialTowerSingle && work.MyWave + 1 < work.MyMaxWave;
                if (advance || retry)
                {
                    if (advance) progress.SetInt("PvpEnmeyWave", work.EnemyWave + 1);
                    else progress.SetInt("PvpMyWave", work.MyWave + 1);
                    // Clearing the stored task id makes Resume's duplicate check fail, so Resume
                    // starts a fresh Work with a new id and a new start time. The current Run then
                    // finds itself inactive and leaves the map alone.
                    battle.OtherData = progress;
                    battle.BeginTime = Now;
                    battle.SetLong(TaskKey, 0);
                    battle.State = (int)BattleState.None;
                    Resume(battle, battle.Team, work.Force);
                    return;
                }

                Record(battle, win, result);
                var team = Copy(battle.Team);
                // Entry fields are written only inside the committed callback, which restores this
                // Work's begin time and level along with the new progress, bonus and team copy. If
                // balancing fails, or the entry is not finished afterwards, the throw makes Run
                // retry from the query.
                var balance = await Balance(role, win, work.Type, work.EnemyWave, work.Level, bonus =>
                {
                    battle.BeginTime = work.Begin;
                    battle.Level = work.Level;
                    battle.Team = team;
                    battle.OtherData = progress;
                    battle.Bonus = Copy(bonus?.QueryData("bonus"));
                    battle.SetLong(TaskKey, work.Task);
                    battle.State = win ? (int)BattleState.WinOver : (int)BattleState.LoseOver;
                    battle.Flag = (int)HookBattleFlag.Finish;
                    role.Player.RemoveBattle(work.Type);
                    role.Player.AddExtraMessage(ExtraMessageType.HookBattle, work.Type);
                });
                if (!ErrType.IsSuccess(balance) || !battle.IsFinish)
                {
                    throw new InvalidOperationException("试炼塔挂机结算未完成，保留原进度等待重试");
                }
            }
        }
        #endregion
    }
}
