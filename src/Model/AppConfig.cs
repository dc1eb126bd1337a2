using System.Collections.Generic;

namespace ETModel
{
    /// <summary>The settings of this process and the inner addresses of the other servers of the cluster.</summary>
    public class AppConfig
    {
        public int DistId { get; set; }
        public long OpenTime { get; set; }
        public bool EnableAntiAddiction { get; set; }

        /// <summary>The GameChannel this build is published on (VER.Channel).</summary>
        public int Channel { get; set; }

        /// <summary>host:port of this process's inner TCP listener; port 0 takes a free one.</summary>
        public string InnerAddress { get; set; } = "127.0.0.1:0";

        /// <summary>The HTTP listener's prefix; store callbacks come to {HttpAddress}store/{store}.</summary>
        public string HttpAddress { get; set; } = "http://127.0.0.1:20080/";

        /// <summary>The charge server this process's store callbacks go to when a callback names none; else ChargeServerConfig's.</summary>
        public ChargeServerConfig ChargeServer { get; set; }

        /// <summary>The manager server of the cluster.</summary>
        public ManagerServerConfig ManagerServer { get; set; } = new ManagerServerConfig();

        /// <summary>The key of Security.Encrypt64 / Decrypt64.</summary>
        public string SecretKey { get; set; } = "SERVER_SECRET_KEY";

        /// <summary>Where the external platforms' fixed URLs go instead, as {PlatformUrl}/host/path; empty: to the platforms themselves.</summary>
        public string PlatformUrl { get; set; } = "";

        /// <summary>host:port of the Redis server.</summary>
        public string Redis { get; set; } = "127.0.0.1:6379";

        /// <summary>Servers run by other processes; an app type this process runs resolves to itself.</summary>
        public List<ServerAddress> Servers { get; set; } = new List<ServerAddress>();
    }
}
