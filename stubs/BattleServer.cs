// Stand-in for the battle server (8001 CMD_G2B_BATTLE_CHECK): no battle is simulated. The result
// is computed from the request: the team's Power against the level (100 a level) gives the win,
// the seed (a new one when none is sent) gives the length, and a trial tower wave echoes the
// progress and the enemy Shape it was asked for. A team without a Power cannot fight and is refused.
using System;
using ETModel;

namespace ETHotfix
{
    public class CMD_G2B_BATTLE_CHECK : AInnerCommand
    {
        /// <summary>A level's enemies; a lost battle killed the share of them that the team's Power reached.</summary>
        private const int EnemiesPerLevel = 5;

        public override ushort MsgID => IMSGID.CMD_G2B_BATTLE_CHECK;

        public override ETTask<DData> Handle(DData args)
        {
            long seed = args.QueryLong("seed");
            if (seed <= 0)
            {
                seed = RandomX.I.Next() + 1L;
            }
            var team = args.QueryData("team");
            if (team == null || !team.ContainsKey("Power"))
            {
                return ETTask.FromResult(ResponseUtil.CommonError("Battle_Team_Empty"), false);
            }
            long power = team.QueryLong("Power");
            int level = Math.Max(1, args.QueryInt("level", 1));
            bool win = power >= level * 100L;
            var result = new DData("state", (int)(win ? BattleState.WinOver : BattleState.LoseOver), "frame", (int)(seed % (60 * FrameHelper.FrameRate)), "enemyDieNum", (int)Math.Clamp(EnemiesPerLevel * power / (level * 100L), 0, EnemiesPerLevel));
            var log = new DData("seed", seed, "team", new DData("team", new DData("Power", power)));
            var type = (BattleType)args.QueryInt("type");
            if (type == BattleType.TrialTowerSingle || type == BattleType.TrialTowerAll)
            {
                log.Set("trialTower", new DData("PvpEnmeyWave", args.QueryInt("PvpEnmeyWave"), "PvpMyWave", args.QueryInt("PvpMyWave"),
                    "PvpMyMaxWave", args.QueryInt("PvpMyMaxWave"), "teamcache", args.Query("teamcache") ?? new DData(),
                    "eteamcache", args.Query("eteamcache") ?? new DData(), "Shape", args.QueryInt("Shape")));
            }
            return ETTask.FromResult(new DData("resultDb", result, "logDb", log), false);
        }
    }
}
