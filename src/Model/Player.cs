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
        }

        public Role Role { get; }

        /// <summary>The role's UID.</summary>
        public long ActorId => this.Role.Guid.UID();

        public string Account => this.Role.Account;

        public User User { get; set; }

        public DiceMapInfo DiceMapInfo { get; }
    }
}
