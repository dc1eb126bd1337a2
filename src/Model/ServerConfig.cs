using System.Net;

namespace ETModel
{
    /// <summary>A server of the cluster and its inner address.</summary>
    public class ServerConfig
    {
        public int AppId { get; set; }

        /// <summary>host:port of the server's inner TCP listener.</summary>
        public string InnerAddress { get; set; }

        /// <summary>The inner address; this process's own when it is this app.</summary>
        public IPEndPoint InnerIPPort => InnerCommand.Resolve(this.AppId, this.InnerAddress);
    }
}
