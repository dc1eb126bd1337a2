using System.Collections.Generic;
using ETModel;

namespace ETHotfix
{
    /// <summary>Battles computed by the battle server (8001 CMD_G2B_BATTLE_CHECK).</summary>
    public static class BattleHelper
    {
        public static List<int> GetTacticsList(Profile profile) => new List<int>(profile.Tactics);

        /// <summary>
        /// Asks the battle server for the player's battle: the request with the type, the role and,
        /// for a normal battle, the stage it is fought on.
        /// </summary>
        public static ETTask<DData> QueryBattle(BattleType type, Player player, DData request, BattleCheckKind kind)
        {
            var check = BaseBattleArgs.Create(type, player, request).GetBattleRecordDb(false);
            check.SetInt("kind", (int)kind);
            if (type == BattleType.Normal && !check.ContainsKey("level"))
            {
                check.SetInt("level", SingleComponent<LevelHelper>.Instance.GetTotalLevelCount(player.Profile.BattleChapter, player.Profile.BattleLevel, true));
            }
            return InnerCommand.Send(AppType.Battle, IMSGID.CMD_G2B_BATTLE_CHECK, check);
        }

        /// <summary>A trial tower wave of a prepared request (BaseBattleArgs.GetBattleRecordDb).</summary>
        public static ETTask<DData> QueryTrialTowerHook(BattleType type, DData request)
        {
            request.SetInt("type", (int)type);
            return InnerCommand.Send(AppType.Battle, IMSGID.CMD_G2B_BATTLE_CHECK, request);
        }

        /// <summary>The battle server's check of a player's battle (7009) goes to the player's client.</summary>
        public static async ETTask ResponseBattle(DData args)
        {
            var players = SingleComponent<PlayerComponent>.Instance;
            var player = await players.GetOrLoad(args.QueryString("role").UID());
            if (player != null)
            {
                players.Send(player.ActorId, (ushort)OpenTypeId.BattleCheck, args);
            }
        }
    }
}
