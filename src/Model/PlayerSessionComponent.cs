using System.Collections.Concurrent;

namespace ETModel
{
    /// <summary>The online sessions of a game server, by the role's UID.</summary>
    public class PlayerSessionComponent
    {
        public ConcurrentDictionary<long, PlayerSession> Sessions { get; } = new ConcurrentDictionary<long, PlayerSession>();
    }
}
