using System.Collections.Generic;
using Newtonsoft.Json;

namespace ETModel
{
    /// <summary>One hook battle of a role, by its Index (the battle type's number); saved with the role.</summary>
    public class HookBattleEns
    {
        public string Index { get; set; }
        public int Type { get; set; }
        public int State { get; set; }
        public int Flag { get; set; }
        public int Level { get; set; }
        public int BeginTime { get; set; }
        public DData Team { get; set; }
        public DData Bonus { get; set; }
        public DData OtherData { get; set; }

        /// <summary>Numbers the hook code keeps on the entry apart from its data.</summary>
        public Dictionary<string, long> Longs { get; set; } = new Dictionary<string, long>();

        [JsonIgnore]
        public Role Domain { get; set; }

        [JsonIgnore]
        public bool IsFinish => this.Flag == (int)HookBattleFlag.Finish;

        public long GetLong(string key) => this.Longs.GetValueOrDefault(key);

        public void SetLong(string key, long value) => this.Longs[key] = value;

        /// <summary>Empties the entry, so a new hook can start on it.</summary>
        public void Clear()
        {
            this.State = (int)BattleState.None;
            this.Flag = (int)HookBattleFlag.None;
            this.Level = 0;
            this.BeginTime = 0;
            this.Team = null;
            this.Bonus = null;
            this.OtherData = null;
            this.Longs.Clear();
        }
    }
}
