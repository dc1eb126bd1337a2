namespace ETModel
{
    /// <summary>A game server and its dist (config/GameServerConfig.json).</summary>
    public class GameServerConfig : ServerConfig
    {
        public int DistId { get; set; }
        public string Name { get; set; }
        public bool Disable { get; set; }

        /// <summary>Unix time the dist opens; 0 while it has none.</summary>
        public long OpenTime { get; set; }

        public ManagerServerConfig ManagerServer { get; set; }
        public LoginServerConfig LoginServer { get; set; }

        public string DistIdStr => this.DistId.ToString();
    }
}
