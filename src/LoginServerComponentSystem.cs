using System.Linq;
using ETModel;

namespace ETHotfix
{
    /// <summary>The login server's accounts and their roles on each dist, kept in Mongo.Admin as User records.</summary>
    public static class LoginServerComponentSystem
    {
        /// <summary>The state a game server reports (its "dist" with it) goes to the server state stand-in, which records and logs it.</summary>
        public static ETTask MSG_G2L_REPORT_STATE(this LoginServerComponent self, DData args)
        {
            return SingleComponent<ServerStateComponent>.Instance.Note(nameof(MSG_G2L_REPORT_STATE), args);
        }

        /// <summary>The client's SDK login: the named channel exchanges its token.</summary>
        public static async ETTask<DData> CMD_D2L_LOGIN_USER(this LoginServerComponent self, DData args)
        {
            var channel = ILoginChannel.Get(args.QueryString("channel"));
            return channel == null ? Error(Message.Server_Login_CheckFailed) : await channel.Login(args);
        }

        /// <summary>
        /// The client's login to "dist": the channel checks it with the account's stored user record
        /// and the client's "user" fields, under the account's own userId, in "_user"; the answer is the account's roles.
        /// </summary>
        public static async ETTask<DData> CMD_D2L_QUERY_ROLES(this LoginServerComponent self, DData args)
        {
            var gameChannel = (GameChannel)args.QueryInt("channel");
            var channel = ILoginChannel.Get(ChannelHelper.Format(gameChannel));
            string userId = args.QueryString(AppParam.PARAM_USER_ID);
            if (channel == null || string.IsNullOrEmpty(userId))
            {
                return Error(Message.Server_Login_CheckFailed);
            }
            string account = ChannelHelper.FormatAccount(userId, gameChannel);
            var user = new DData();
            user.Copy((await GetUser(account))?.Data);
            user.Copy(args.QueryData("user"));
            user.Set(AppParam.PARAM_USER_ID, userId);
            user.Set("channel", (int)gameChannel);
            args.Set("_user", user);
            string error = await channel.CheckLogin(account, args.QueryInt("dist"), args);
            if (!string.IsNullOrEmpty(error))
            {
                return ResponseUtil.CommonError(error);
            }
            var record = await GetUser(account);
            return new DData("account", account, "roles", record.Roles.ToDictionary(r => r.Key.ToString(), r => (object)r.Value));
        }

        /// <summary>Registers the account if it is new and binds the role on the dist.</summary>
        public static async ETTask<DData> GMRegister(this LoginServerComponent self, string account, int dist, string guid)
        {
            if (string.IsNullOrEmpty(account) || dist <= 0 || string.IsNullOrEmpty(guid))
            {
                return Error(Message.Server_Args_Invalid);
            }
            return await Bind(await GetUser(account) ?? new User { Id = account }, dist, guid);
        }

        public static async ETTask<DData> CMD_G2L_BIND_ROLE(this LoginServerComponent self, string account, int dist, string role)
        {
            if (dist <= 0 || string.IsNullOrEmpty(role))
            {
                return Error(Message.Server_Args_Invalid);
            }
            var user = await GetUser(account);
            return user == null ? Error(Message.User_Account_Not_Found) : await Bind(user, dist, role);
        }

        public static async ETTask<DData> CMD_G2L_UNBIND_ROLE(this LoginServerComponent self, string account, int dist, string role)
        {
            var user = await GetUser(account);
            if (user == null)
            {
                return Error(Message.User_Account_Not_Found);
            }
            if (string.IsNullOrEmpty(role) || !user.Roles.TryGetValue(dist, out var bound) || bound != role)
            {
                return Error(Message.User_Role_Not_Found);
            }
            user.Roles.Remove(dist);
            await Save(user);
            return Reply(user, dist, role);
        }

        /// <summary>Moves the role on the dist from the source account to the target account, which must have none there.</summary>
        public static async ETTask<DData> CMD_G2L_TRANSFER_ROLE(this LoginServerComponent self, string source, string target, int dist, string role)
        {
            var from = await GetUser(source);
            var to = await GetUser(target);
            if (from == null || to == null)
            {
                return Error(Message.User_Account_Not_Found);
            }
            if (string.IsNullOrEmpty(role) || !from.Roles.TryGetValue(dist, out var bound) || bound != role)
            {
                return Error(Message.User_Role_Not_Found);
            }
            if (to.Roles.ContainsKey(dist))
            {
                return Error(Message.User_Role_Bound);
            }
            from.Roles.Remove(dist);
            to.Roles[dist] = role;
            await Save(from);
            await Save(to);
            return Reply(to, dist, role);
        }

        /// <summary>The role of "account" on "dist".</summary>
        public static async ETTask<DData> CMD_P2L_QUERY_ROLE_INFO(this LoginServerComponent self, DData args)
        {
            var user = await GetUser(args.QueryString("account"));
            if (user == null)
            {
                return Error(Message.User_Account_Not_Found);
            }
            int dist = args.QueryInt("dist");
            return user.Roles.TryGetValue(dist, out var role) ? Reply(user, dist, role) : Error(Message.User_Role_Not_Found);
        }

        /// <summary>How many accounts have a role on the dist.</summary>
        public static int GetRegistered(this LoginServerComponent self, int dist)
        {
            return Mongo.Admin.FindManyAsync<User>(u => u.Roles.ContainsKey(dist)).GetResult().Count;
        }

        /// <summary>Stores or updates the account's user record with the fields its channel handed in; null or an error key.</summary>
        public static async ETTask<string> SyncLocalAccount(this LoginServerComponent self, string account, int distId, DData user)
        {
            if (string.IsNullOrEmpty(account))
            {
                return nameof(Message.Server_Login_CheckFailed);
            }
            var record = await GetUser(account) ?? new User { Id = account };
            if (user != null)
            {
                record.Data.Copy(user);
                record.UserId = user.QueryString("userId", record.UserId);
            }
            await Save(record);
            return null;
        }

        private static async ETTask<DData> Bind(User user, int dist, string role)
        {
            if (user.Roles.ContainsKey(dist) || (await Mongo.Admin.FindManyAsync<User>(u => u.Roles.ContainsKey(dist) && u.Roles[dist] == role)).Count > 0)
            {
                return Error(Message.User_Role_Bound);
            }
            user.Roles[dist] = role;
            await Save(user);
            return Reply(user, dist, role);
        }

        private static async ETTask<User> GetUser(string account)
        {
            return string.IsNullOrEmpty(account) ? null : (await Mongo.Admin.FindManyAsync<User>(u => u.Id == account)).FirstOrDefault();
        }

        private static ETTask Save(User user) => Mongo.Admin.ReplaceAsync<User>(u => u.Id == user.Id, user, true);

        private static DData Reply(User user, int dist, string role) => new DData("account", user.Id, "dist", dist, "role", role);

        private static DData Error(Message message) => ResponseUtil.CommonError(message.ToString());
    }
}
