// Stand-in for the battle balances: the game's reward rules are not part of this code. A win moves
// the profile's progress one stage on; the bonus names what was balanced and is kept on the role.
using System;
using ETModel;

namespace ETHotfix
{
    public static class CMD_BALANCE_GAME
    {
        public static ETTask BalanceBattle(Player player, bool isWin, int chapter, int level, int enemyDieNum)
        {
            var profile = player.Profile;
            if (isWin && ++profile.BattleLevel > LevelHelper.LevelsPerChapter)
            {
                profile.BattleChapter++;
                profile.BattleLevel = 1;
            }
            player.Role.Bonus = new DData("type", (int)BattleType.Normal, "chapter", chapter, "level", level, "win", isWin, "enemyDieNum", enemyDieNum);
            return ETTask.CompletedTask;
        }
    }

    public static class CMD_TOWER_BALANCE_GAME
    {
        public static ETTask BalanceBattle(Player player, bool isWin, int level)
        {
            if (isWin)
            {
                player.Profile.TowerLevel++;
            }
            player.Role.Bonus = new DData("type", (int)BattleType.Tower, "level", level, "win", isWin);
            return ETTask.CompletedTask;
        }
    }

    public static class CMD_TRIAL_TOWER_BALANCE_GAME
    {
        /// <summary>Keeps the wave reached and hands the bonus to committed, which runs as the balance commits.</summary>
        public static ETTask<DData> BalanceBattle(Player player, bool win, BattleType type, int wave, int level, Action<DData> committed)
        {
            var bonus = new DData("type", (int)type, "wave", wave, "level", level, "win", win);
            if (win)
            {
                player.Role.Records[$"{type}:wave"] = wave;
            }
            player.Role.Bonus = bonus;
            committed(new DData("bonus", bonus));
            return ResponseUtil.SuccessTask();
        }
    }

    public static class RaceTowerBalance
    {
        public static ETTask BalanceRaceTower(this Player player, bool isWin, int race, int raceLevel)
        {
            if (isWin)
            {
                player.Role.SetRecord(RoleRecordType.RaceTowerRecord, race, raceLevel);
            }
            player.Role.Bonus = new DData("type", (int)BattleType.RaceTower, "race", race, "level", raceLevel, "win", isWin);
            return ETTask.CompletedTask;
        }
    }
}
