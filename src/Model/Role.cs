using System.Collections.Generic;
using Newtonsoft.Json;

namespace ETModel
{
    /// <summary>A role on a game server, saved in the database; Guid is the base-36 text of its UID.</summary>
    public class Role
    {
        public string Guid { get; set; }
        public string Account { get; set; }
        public string Name { get; set; }
        public int Level { get; set; } = 1;
        public int Dist { get; set; }

        /// <summary>The charges delivered to the role, one per bill.</summary>
        public List<DData> Charges { get; set; } = new List<DData>();

        /// <summary>The mails sent to the role.</summary>
        public List<DData> Mails { get; set; } = new List<DData>();

        public Profile Profile { get; set; } = new Profile();

        public HookBattleContainer HookBattles { get; set; } = new HookBattleContainer();

        /// <summary>The role's teams, as the battle server takes them; a team's "Power" is its strength.</summary>
        public Dictionary<TeamType, DData> Teams { get; set; } = new Dictionary<TeamType, DData>();

        /// <summary>Numbers kept per kind and key, e.g. the stage reached in each race tower.</summary>
        public Dictionary<string, int> Records { get; set; } = new Dictionary<string, int>();

        /// <summary>The bonus of the role's last balanced battle.</summary>
        public DData Bonus { get; set; } = new DData();

        [JsonIgnore]
        public Player Player { get; set; }

        public Team GetTeam(TeamType teamType) => new Team { Power = this.Teams.GetValueOrDefault(teamType)?.QueryLong("Power") ?? 0 };

        public DData ExportBonus() => new DData(this.Bonus.ToString());

        public int GetRecord(RoleRecordType type, int key) => this.Records.GetValueOrDefault($"{type}:{key}");

        public void SetRecord(RoleRecordType type, int key, int value) => this.Records[$"{type}:{key}"] = value;

        /// <summary>The weakened-defence index of the level; 0 when the role has none.</summary>
        public int GetBattleLevelWeakIndex(BattleType type, int level) => this.Records.GetValueOrDefault($"Weak{type}:{level}");
    }
}
