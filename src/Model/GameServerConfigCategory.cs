/*
 * Singleton table of game servers that can be looked up two ways: Get scans the rows for an app
 * id, and GetDist reads a dictionary keyed by dist id that the constructor builds.
 */
using System.Collections.Generic;
using System.Linq;

namespace ETModel
{
    public class GameServerConfigCategory
    {
        public static GameServerConfigCategory Instance { get; } = new GameServerConfigCategory();

        private readonly List<GameServerConfig> rows = ConfigHelper.LoadTable<GameServerConfig>("GameServerConfig");

        public GameServerConfigCategory()
        {
            // The field initializer has already loaded rows here. ToDictionary throws on a
            // repeated DistId, so two rows sharing a dist stop the category from loading.
            this.Dists = this.rows.ToDictionary(r => r.DistId);
        }

        /// <summary>The game servers by dist.</summary>
        public Dictionary<int, GameServerConfig> Dists { get; }

        /// <summary>
        /// Returns null when no row matches; when app ids repeat, the first matching row wins.
        /// </summary>
        public GameServerConfig Get(int appId) => this.rows.Find(r => r.AppId == appId);

        public GameServerConfig GetDist(int distId) => this.Dists.GetValueOrDefault(distId);
    }
}
