using System.Net;

namespace ETModel
{
    /// <summary>A game server and its dist (config/GameServerConfig.json).</summary>
    public class GameServerConfig
    {
        public int AppId { get; set; }
        public int DistId { get; set; }
        public string Name { get; set; }
        public string InnerAddress { get; set; }

        public string DistIdStr => this.DistId.ToString();

        public IPEndPoint InnerIPPort => InnerCommand.Resolve(this.AppId, this.InnerAddress);
    }
}
