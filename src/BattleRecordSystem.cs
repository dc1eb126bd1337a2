/*
 * Appends a won battle to the component's shared record list as a DData row. The row holds the
 * role guid, battle type, chapter, level, team power and log. The public methods differ only in
 * which type and chapter they pass.
 */
using ETModel;

namespace ETHotfix
{
    /// <summary>Records of won hook battles, kept on the component.</summary>
    public static class BattleRecordSystem
    {
        private static void Add(BattleRecordComponent self, Player player, BattleType type, int level, DData logDb, long teamPower, int chapter = 0)
        {
            // The lock keeps concurrent appends from different callers from interleaving on
            // Records.
            lock (self.Records)
            {
                self.Records.Add(new DData("role", player.Role.Guid, "type", (int)type, "chapter", chapter, "level", level, "power", teamPower, "log", logDb));
            }
        }

        public static void RecordNormal(this BattleRecordComponent self, Player player, int chapter, int level, DData logDb, long teamPower) => Add(self, player, BattleType.Normal, level, logDb, teamPower, chapter);

        /// <summary>
        /// Tower records leave chapter at its default of 0. The trial variant below also takes its
        /// battle type from the caller.
        /// </summary>
        public static void RecordTower(this BattleRecordComponent self, Player player, int level, DData logDb, long teamPower) => Add(self, player, BattleType.Tower, level, logDb, teamPower);

        public static void RecordTrialTowerTower(this BattleRecordComponent self, Player player, int level, DData logDb, long teamPower, BattleType type) => Add(self, player, type, level, logDb, teamPower);
    }
}
