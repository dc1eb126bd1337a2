using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace ETModel
{
    /// <summary>The manager server of a dist.</summary>
    public class ManagerServerConfig : ServerConfig
    {
        /// <summary>The inner addresses of the cluster's servers of the type: this process and the settings' Servers.</summary>
        public IEnumerable<IPEndPoint> GetServers(AppType type)
        {
            if ((App.AppType & type) != 0 && InnerCommand.LocalEndPoint != null)
            {
                yield return InnerCommand.LocalEndPoint;
            }
            foreach (var server in App.Config.Servers.Where(s => (s.AppType & type) != 0))
            {
                yield return server.InnerIPPort;
            }
        }
    }
}
