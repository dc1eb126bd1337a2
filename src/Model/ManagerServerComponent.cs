using System.Collections.Concurrent;

namespace ETModel
{
    /// <summary>The manager server: the dists of GameServerConfig and the state each server reports.</summary>
    public class ManagerServerComponent
    {
        /// <summary>The last state each server reported, by app id.</summary>
        public ConcurrentDictionary<int, DData> States { get; } = new ConcurrentDictionary<int, DData>();
    }
}
