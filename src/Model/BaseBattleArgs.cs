namespace ETModel
{
    /// <summary>A battle request with who fights it, as the battle server takes it.</summary>
    public class BaseBattleArgs
    {
        private BattleType type;
        private Player player;
        private DData request;

        public static BaseBattleArgs Create(BattleType type, Player player, DData request)
        {
            return new BaseBattleArgs { type = type, player = player, request = request };
        }

        /// <summary>The request with the battle type and the role; withRole adds the role's name and level.</summary>
        public DData GetBattleRecordDb(bool withRole)
        {
            var db = new DData(this.request.ToString());
            db.SetInt("type", (int)this.type);
            db.Set("role", this.player.Role.Guid);
            if (withRole)
            {
                db.Set("name", this.player.Role.Name);
                db.SetInt("roleLevel", this.player.Role.Level);
            }
            return db;
        }
    }
}
