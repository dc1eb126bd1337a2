using System.Collections.Generic;

namespace ETModel
{
    /// <summary>A role's progress and settings, saved with the role.</summary>
    public class Profile
    {
        public int BattleChapter { get; set; } = 1;
        public int BattleLevel { get; set; } = 1;
        public int TowerLevel { get; set; } = 1;

        /// <summary>Index into CommonConfig.GameTimeScale.</summary>
        public int FightSpeed { get; set; }

        /// <summary>The tactics the role fights with.</summary>
        public List<int> Tactics { get; set; } = new List<int>();
    }
}
