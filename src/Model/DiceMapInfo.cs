namespace ETModel
{
    /// <summary>A player's part in the dice map; the zone matches players by the data exported here.</summary>
    public class DiceMapInfo
    {
        private readonly Player player;

        public DiceMapInfo(Player player)
        {
            this.player = player;
        }

        public DData ExportMatchData()
        {
            var role = this.player.Role;
            return new DData("guid", role.Guid, "name", role.Name, "level", role.Level, "dist", role.Dist);
        }
    }
}
