/*
 * Keeps one instance of each push handler found by reflection in an assembly, looked up by its
 * Name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ETModel;

namespace ETHotfix
{
    /// <summary>A push that MSG_G2G_PLAYER_PUSH runs for a role, found by its Name.</summary>
    public abstract class IPushHandler
    {
        private static Dictionary<string, IPushHandler> handlers = new Dictionary<string, IPushHandler>();

        public abstract string Name { get; }

        public abstract ETTask Run(Role role, DData args);

        public static void Register(Assembly assembly)
        {
            // Replaces the whole table. Two handlers with the same Name make ToDictionary throw,
            // and the previous table then stays in place.
            handlers = AssemblyHelper.CreateAll<IPushHandler>(assembly).ToDictionary(h => h.Name);
        }

        public static IPushHandler Get(string name)
        {
            // Null for a null or unknown name, and for every name before Register has run.
            return name != null && handlers.TryGetValue(name, out var handler) ? handler : null;
        }
    }
}
