/*
 * Handles a role's hook battle entries when it enters or leaves the world. A helper fetches the
 * entry for a battle type or creates one. On entering, the two trial tower entries are resumed at
 * a speed scale read from the role's fight speed setting. On leaving, every entry with a positive
 * begin time is settled in turn.
 */
using ETModel;

namespace ETHotfix
{

    /// <summary>
    /// 扩展HookBattleContainer
    /// </summary>
    public static class HookBattleContainerExtension
    {
        /// <summary>
        /// 尝试获取HookBattleEns, 无则创建
        /// </summary>
        public static HookBattleEns TryGet(this HookBattleContainer self, int battleType)
        {
            HookBattleEns ens = self.Get(battleType);
            // When Get finds nothing, New creates the entry keyed by the battle type's number as a
            // string, with a fresh DData; the as cast yields null if New returns another type.
            return ens ?? (self.New(battleType.ToString(), new DData()) as HookBattleEns);
        }

        /// <summary>
        /// 结算角色所有挂机战斗
        /// </summary>
        public static async ETTask FinishAllHookBattle(this HookBattleContainer self)
        {
            foreach (HookBattleEns ens in self.Values)
            {
                // An entry with a begin time of zero or less is treated as not running and is
                // skipped.
                if (ens.BeginTime > 0)
                {
                    await ens.FinishHookBattle();
                }
            }
        }
    }

    /// <summary>
    /// 进入世界 挂机试炼塔
    /// </summary>
    [AsyncEvent]
    public class EnterWorld_TrialTowerHook : AAsyncEvent<AsyncEvent.EnterWorld>
    {
        protected override async ETTask Run(AsyncEvent.EnterWorld arg)
        {
            HookBattleContainer hookBattles = arg.Role?.HookBattles;
            if (hookBattles != null)
            {
                HookBattleEns ens = hookBattles.Get((int)BattleType.TrialTowerSingle);
                HookBattleEns ens_All = hookBattles.Get((int)BattleType.TrialTowerAll);
                // The role's fight speed indexes the GameTimeScale table, and the same scale is
                // passed to both resumes.
                float scale = CommonConfig.GameTimeScale[arg.Role.Profile.FightSpeed];
                if (ens != null)
                {
                    await ens.ContinueHookBattle(scale);
                }
                if (ens_All != null)
                {
                    await ens_All.ContinueHookBattle(scale);
                }
            }

        }
    }

    /// <summary>
    /// 离开世界 结束挂机战斗
    /// </summary>
    [AsyncEvent]
    public class LeaveWorld_HookBattle : AAsyncEvent<AsyncEvent.LeaveWorld>
    {
        protected override async ETTask Run(AsyncEvent.LeaveWorld arg)
        {
            // If the role or its container is null, the completed task is awaited instead, so the
            // event ends without doing anything.
            await (arg.Role?.HookBattles?.FinishAllHookBattle() ?? ETTask.CompletedTask);
            await ETTask.CompletedTask;
        }
    }

}
