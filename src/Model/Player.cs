using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ETModel
{
    /// <summary>A loaded role on its game server, with its account's user record.</summary>
    public class Player
    {
        public Player(Role role)
        {
            this.Role = role;
            role.Player = this;
            this.DiceMapInfo = new DiceMapInfo(this);
            role.HookBattles.Bind(role);
        }

        private readonly HashSet<BattleType> battleHooks = new HashSet<BattleType>();
        private readonly Dictionary<BattleType, DData> battleHookResults = new Dictionary<BattleType, DData>();
        private Task actions = Task.CompletedTask;

        /// <summary>The extra messages the client is told about, in order.</summary>
        public List<(ExtraMessageType Type, BattleType Value)> ExtraMessages { get; } = new List<(ExtraMessageType, BattleType)>();

        public Role Role { get; }

        /// <summary>The role's UID.</summary>
        public long ActorId => this.Role.Guid.UID();

        public string Account => this.Role.Account;

        public User User { get; set; }

        public DiceMapInfo DiceMapInfo { get; }

        public Profile Profile => this.Role.Profile;

        /// <summary>A copy of the role's team of the type.</summary>
        public DData GetTeamDb(TeamType teamType) => new DData(this.Role.Teams.GetValueOrDefault(teamType)?.ToString() ?? "{}");

        /// <summary>Adds who fights and in which battle to the team sent to the battle server.</summary>
        public void FillBattleTeamDb(DData team, int battleType)
        {
            team.Set("role", this.Role.Guid);
            team.SetInt("battleType", battleType);
        }

        /// <summary>Whether a hook battle of the type runs or waits for its result.</summary>
        public bool CheckBattleHook(BattleType type)
        {
            lock (this.battleHooks)
            {
                return this.battleHooks.Contains(type);
            }
        }

        public void AddBattleHook(BattleType type)
        {
            lock (this.battleHooks)
            {
                this.battleHooks.Add(type);
            }
        }

        public DData GetBattleHookResult(BattleType type)
        {
            lock (this.battleHooks)
            {
                return this.battleHookResults.GetValueOrDefault(type);
            }
        }

        public void AddBattleHookResult(BattleType type, DData result)
        {
            lock (this.battleHooks)
            {
                this.battleHooks.Add(type);
                this.battleHookResults[type] = result;
            }
        }

        /// <summary>The type's hook is over: neither running nor holding a result.</summary>
        public void RemoveBattle(BattleType type)
        {
            lock (this.battleHooks)
            {
                this.battleHooks.Remove(type);
                this.battleHookResults.Remove(type);
            }
        }

        public void AddExtraMessage(ExtraMessageType type, BattleType value)
        {
            lock (this.ExtraMessages)
            {
                this.ExtraMessages.Add((type, value));
            }
        }

        /// <summary>Runs the action after the player's earlier ones (the player's actor); a failure is logged.</summary>
        public Task Enqueue(Func<Task> action)
        {
            lock (this.battleHooks)
            {
                return this.actions = this.actions.ContinueWith(async _ =>
                {
                    try
                    {
                        await action();
                    }
                    catch (Exception e)
                    {
                        Log.Error(e);
                        throw;
                    }
                }).Unwrap();
            }
        }
    }
}
