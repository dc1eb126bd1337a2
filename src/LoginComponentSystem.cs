/*
 * Handles the login server's commands on a game server: creating a role, entering and leaving the
 * world, and looking roles up. Roles live in the admin Mongo store, while live players are tracked
 * as sessions keyed by actor id in PlayerSessionComponent. Logging in swaps in a new session,
 * fires LeaveWorld for any session it displaced, then fires EnterWorld. The replace, kick-out and
 * block messages all end a session through Leave, and replies are role info or a common error
 * DData.
 */
using System.Collections.Generic;
using System.Linq;
using ETModel;
using ETModel.Config;
using Newtonsoft.Json;

namespace ETHotfix
{
    /// <summary>The game server's side of logins: role creation, players entering and leaving the world, role info.</summary>
    public static class LoginComponentSystem
    {
        /// <summary>Creates the role "name" of "account" on this dist; an account has one role on a dist.</summary>
        public static async ETTask<DData> CMD_L2G_CREATE_ROLE(this LoginComponent self, DData args)
        {
            string account = args.QueryString("account");
            string name = args.QueryString("name");
            if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(name))
            {
                return Error(Message.Server_Args_Invalid);
            }
            // Only one creation runs at a time on this component. So two requests cannot both pass
            // the exists check or take the same serial.
            await self.CreateLock.WaitAsync();
            try
            {
                if ((await Mongo.Admin.FindManyAsync<Role>(r => r.Account == account && r.Dist == App.DistId)).Count > 0)
                {
                    return Error(Message.User_Role_Exists);
                }
                var mine = await Mongo.Admin.FindManyAsync<Role>(r => RadixHelper.AppId(r.Guid) == App.AppId);
                // The new serial is one past the highest UID among this app's roles, or 1 when
                // there are none. For example, existing 3 and 7 give 8.
                uint serial = mine.Select(r => (uint)r.Guid.UID()).DefaultIfEmpty(0u).Max() + 1;
                var role = new Role { Guid = RadixHelper.MakeUID(App.AppId, serial).UID(), Account = account, Name = name, Dist = App.DistId };
                await Mongo.Admin.ReplaceAsync<Role>(r => r.Guid == role.Guid, role, true);
                return RoleInfo(role);
            }
            finally
            {
                self.CreateLock.Release();
            }
        }

        /// <summary>
        /// Logs the role "role" in with the account's user record "user": a session it already had
        /// is replaced (LeaveWorld), then the player enters the world (EnterWorld).
        /// </summary>
        public static async ETTask<DData> CMD_L2G_LOGIN_DIST(this LoginComponent self, DData args)
        {
            var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(args.QueryString("role").UID());
            if (player == null)
            {
                return Error(Message.User_Player_Not_Found);
            }
            var user = args.QueryData("user");
            // A "user" in the args replaces the player's user. Otherwise the loaded one is kept,
            // and a player with none gets a User whose Id is its account, so ChannelOf always has
            // a user to read.
            player.User = user != null ? JsonConvert.DeserializeObject<User>(user.ToString()) : player.User ?? new User { Id = player.Account };
            var session = new PlayerSession(player);
            PlayerSession replaced = null;
            // The new session is installed either way, and only the update branch records the
            // session it displaces.
            SingleComponent<PlayerSessionComponent>.Instance.Sessions.AddOrUpdate(player.ActorId, session, (_, old) =>
            {
                replaced = old;
                return session;
            });
            // LeaveWorld for the displaced session finishes before EnterWorld runs, so handlers
            // see the role leave before it enters again.
            if (replaced != null)
            {
                Log.Info($"role {player.Role.Guid} replaces its session");
                await AsyncEvent.Run(new AsyncEvent.LeaveWorld { Role = player.Role });
            }
            Log.Info($"role {player.Role.Guid} enters the world");
            await AsyncEvent.Run(new AsyncEvent.EnterWorld { Role = player.Role });
            // No login is reported when the user's channel has no ILoginChannel.
            ChannelOf(player)?.ReportLogin(player);
            return RoleInfo(player.Role);
        }

        /// <summary>The role "role" by its guid.</summary>
        public static async ETTask<DData> CMD_L2G_QUERY_ROLE_INFO(this LoginComponent self, DData args)
        {
            var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(args.QueryString("role").UID());
            return player == null ? Error(Message.User_Player_Not_Found) : RoleInfo(player.Role);
        }

        /// <summary>The role of "account" on this dist.</summary>
        public static async ETTask<DData> CMD_L2G_QUERY_LOGIN_ROLE(this LoginComponent self, DData args)
        {
            string account = args.QueryString("account");
            // Takes the first role of the account on this dist; CMD_L2G_CREATE_ROLE allows only
            // one per account and dist.
            var role = (await Mongo.Admin.FindManyAsync<Role>(r => r.Account == account && r.Dist == App.DistId)).FirstOrDefault();
            return role == null ? Error(Message.User_Player_Not_Found) : RoleInfo(role);
        }

        public static ETTask MSG_A2G_REPLACE_LOGIN(this LoginComponent self, DData args) => Leave(args);

        public static ETTask MSG_A2G_ADDICTION_KICKOUT(this LoginComponent self, DData args) => Leave(args);

        public static ETTask MSG_L2G_BLOCK_USER(this LoginComponent self, DData args) => Leave(args);

        /// <summary>Ends the session of the role "role", or of the account "account", and runs LeaveWorld.</summary>
        private static async ETTask Leave(DData args)
        {
            var sessions = SingleComponent<PlayerSessionComponent>.Instance.Sessions;
            string guid = args.QueryString("role");
            string account = args.QueryString("account");
            // A role guid takes priority. Without one, the first live session of the account is
            // ended.
            var session = guid != null
                ? sessions.GetValueOrDefault(guid.UID())
                : sessions.Values.FirstOrDefault(s => s.Player.Account == account);
            // Removal succeeds only while the actor id still maps to this very session. So a newer
            // session that replaced it meanwhile stays, and LeaveWorld runs once per removed
            // session.
            if (session == null || !sessions.TryRemove(new KeyValuePair<long, PlayerSession>(session.Player.ActorId, session)))
            {
                return;
            }
            Log.Info($"role {session.Player.Role.Guid} leaves the world");
            await AsyncEvent.Run(new AsyncEvent.LeaveWorld { Role = session.Player.Role });
            // Logout is reported only after the leave handlers have finished.
            ChannelOf(session.Player)?.ReportLogout(session.Player);
        }

        /// <summary>
        /// The user's ChannelType is formatted into the key ILoginChannel.Get looks up, so
        /// player.User must already be set.
        /// </summary>
        private static ILoginChannel ChannelOf(Player player) => ILoginChannel.Get(ChannelHelper.Format(player.User.ChannelType));

        private static DData RoleInfo(Role role) => new DData("id", role.Guid, "name", role.Name, "level", role.Level, "dist", role.Dist);

        /// <summary>
        /// The reply carries the Message name as its error description.
        /// </summary>
        private static DData Error(Message message) => ResponseUtil.CommonError(message.ToString());
    }
}
