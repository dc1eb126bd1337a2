using System;
using System.Linq;
using ETModel;

namespace ETHotfix
{
    public static class ManagerServerSystem
    {
        /// <summary>The state a server reports (its "appId" with it) goes to the server state stand-in, which records and logs it.</summary>
        public static ETTask MSG_REPORT_STATE(this ManagerServerComponent self, DData args)
        {
            return SingleComponent<ServerStateComponent>.Instance.Note(nameof(MSG_REPORT_STATE), args);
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
