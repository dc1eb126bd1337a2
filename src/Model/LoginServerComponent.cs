using System.Collections.Concurrent;

namespace ETModel
{
    /// <summary>The login server: accounts and their roles are kept in Mongo.Admin as User records.</summary>
    public class LoginServerComponent
    {
        /// <summary>The last state each game server reported, by dist.</summary>
        public ConcurrentDictionary<int, DData> States { get; } = new ConcurrentDictionary<int, DData>();
    }
}
