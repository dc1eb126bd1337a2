using System.Net;

namespace ETModel
{
    /// <summary>A charge server (config/ChargeServerConfig.json).</summary>
    public class ChargeServerConfig
    {
        public int AppId { get; set; }
        public string InnerAddress { get; set; }

        public IPEndPoint InnerIPPort => InnerCommand.Resolve(this.AppId, this.InnerAddress);
    }
}
