using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// An SDK login channel, found by its Channel: Login exchanges the client's SDK token
    /// (4015), CheckLogin checks a client's login to a dist and syncs its account (4010).
    /// </summary>
    public abstract class ILoginChannel
    {
        private static Dictionary<string, ILoginChannel> channels = new Dictionary<string, ILoginChannel>();

        public abstract string Channel { get; }

        public static void Register(Assembly assembly)
        {
            channels = AssemblyHelper.CreateAll<ILoginChannel>(assembly).ToDictionary(c => c.Channel);
        }

        public static ILoginChannel Get(string channel)
        {
            return channel != null && channels.TryGetValue(channel, out var found) ? found : null;
        }

        /// <summary>A channel without a token exchange: the client already holds its user id and token.</summary>
        public virtual ETTask<DData> Login(DData args)
        {
            var data = new DData("user_id", args.QueryString(AppParam.PARAM_USER_ID), "access_token", args.QueryString(AppParam.PARAM_TOKEN));
            return ETTask.FromResult(new DData(AppParam.PARAM_MSG, "ok", AppParam.PARAM_DATA, data), false);
        }

        /// <summary>Null when the login holds, else the error key.</summary>
        public abstract ETTask<string> CheckLogin(string account, int distId, DData args);

        public virtual void ReportLogin(Player player)
        {
        }

        public virtual void ReportLogout(Player player)
        {
        }

        public virtual void ReportCharge(Player player, int amount)
        {
        }
    }
}
