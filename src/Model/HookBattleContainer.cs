using System.Collections.Generic;
using Newtonsoft.Json;

namespace ETModel
{
    /// <summary>A role's hook battles by index; saved with the role.</summary>
    public class HookBattleContainer
    {
        public Dictionary<string, HookBattleEns> Items { get; set; } = new Dictionary<string, HookBattleEns>();

        [JsonIgnore]
        public Role Domain { get; private set; }

        [JsonIgnore]
        public IEnumerable<HookBattleEns> Values => this.Items.Values;

        public void Bind(Role role)
        {
            this.Domain = role;
            foreach (var ens in this.Items.Values)
            {
                ens.Domain = role;
            }
        }

        public HookBattleEns Get(string index) => index != null ? this.Items.GetValueOrDefault(index) : null;

        public HookBattleEns Get(int battleType) => this.Get(battleType.ToString());

        /// <summary>A new entry for the battle type named by index, with data as its OtherData.</summary>
        public object New(string index, DData data)
        {
            var ens = new HookBattleEns { Index = index, Type = int.Parse(index), OtherData = data, Domain = this.Domain };
            this.Items[index] = ens;
            return ens;
        }
    }
}
