using System;
using System.Linq;
using ETModel;

namespace ETHotfix
{
    public static class ManagerServerSystem
    {
        /// <summary>Keeps the state a server reports, by its "appId".</summary>
        public static ETTask MSG_REPORT_STATE(this ManagerServerComponent self, DData args)
        {
            self.States[args.QueryInt("appId")] = args;
            return ETTask.CompletedTask;
        }

        /// <summary>Runs the action on each dist of GameServerConfig, in dist order.</summary>
        public static ETTask ForEach(this ManagerServerComponent self, Action<GameServerConfig> action)
        {
            foreach (var dist in GameServerConfigCategory.Instance.Dists.Values.OrderBy(d => d.DistId))
            {
                action(dist);
            }
            return ETTask.CompletedTask;
        }
    }
}
