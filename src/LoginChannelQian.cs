/*
 * Checks Qian channel logins by posting token, appId, userId and channelId as a form to a check
 * service. Only a reply that is exactly "1" after trimming passes, and the local account is then
 * synced. CheckLogin and CheckRealLogin run the same steps and differ only in the endpoint they
 * call. A missing appId falls back to IOS_APP_ID, which subclasses override to serve another
 * channel.
 */
using ETModel;

namespace ETHotfix
{
    public class LoginChannelQian : ILoginChannel
    {
        /// <summary>
        /// Static and false by default, so the tokent age gate is skipped. LoginChannelQian2
        /// inherits and shares this same field.
        /// </summary>
        public static bool VerifyTimestamp = false;
        public override string Channel => ChannelHelper.Format(GameChannel.QianAndroid);
        protected virtual string IOS_APP_ID => "1417";
        public override async ETTask<string> CheckLogin(string account, int distId, DData args)
        {
            {
                long tokent = args.QueryLong("tokent", 0);
                // More than 86400 (60*60*24) between now and tokent fails; a missing tokent reads
                // as 0.
                if (VerifyTimestamp && DateMgr.Game.Now - tokent > 60 * 60 * 24L)
                    return nameof(Message.Server_Login_OverTime);
            }
            var token = args.QueryString("token");
            var appId = args.QueryString("appId");
            var userId = args.QueryString("userId");
            var channelId = args.QueryString("channelId");
            // Clients that send no appId get IOS_APP_ID, which is 1417 here and 1470 in
            // LoginChannelQian2.
            if (string.IsNullOrEmpty(appId))
            {
                appId = IOS_APP_ID;
            }
            var param = new DData();
            param.Set("token", token);
            param.Set("appId", appId);
            param.Set("userId", userId);
            param.Set("channelId", channelId);
            var result = await HttpX.PostFormAsync(APP_URL_CHECKUSERINFO, param.ToHttpParam());
            // A reply such as " 1 " passes after Trim; an empty reply, "0" or any other text fails
            // the login.
            if (string.IsNullOrEmpty(result) || result.Trim() != "1")
            {
                Log.Info($"{userId}&{appId}&{channelId} {nameof(CheckLogin)}: {result}");
                return nameof(Message.Server_Login_CheckFailed);
            }

            // The _user data from args goes to SyncLocalAccount, whose reason string is returned
            // unchanged.
            DData user = args.QueryData("_user");
            //判断本地是否已经存在数据
            var reason = await LoginServerComponentSystem.SyncLocalAccount(SingleComponent<LoginServerComponent>.Instance, account, distId, user);
            return reason;
        }

        public async ETTask<string> CheckRealLogin(string account, int distId, DData args)
        {
            {
                long tokent = args.QueryLong("tokent", 0);
                if (VerifyTimestamp && DateMgr.Game.Now - tokent > 60 * 60 * 24L)
                    return nameof(Message.Server_Login_OverTime);
            }
            var token = args.QueryString("token");
            var appId = args.QueryString("appId");
            var userId = args.QueryString("userId");
            var channelId = args.QueryString("channelId");
            if (string.IsNullOrEmpty(appId))
            {
                appId = IOS_APP_ID;
            }
            var param = new DData();
            param.Set("token", token);
            param.Set("appId", appId);
            param.Set("userId", userId);
            param.Set("channelId", channelId);

            // Same flow as CheckLogin, but it calls the real-user endpoint.
            var result = await HttpX.PostFormAsync(APP_URL_CHECKREALUSER, param.ToHttpParam());
            if (string.IsNullOrEmpty(result) || result.Trim() != "1")
            {
                Log.Info($"{userId}&{appId}&{channelId} {nameof(CheckLogin)}: {result}");
                return nameof(Message.Server_Login_CheckFailed);
            }

            DData user = args.QueryData("_user");
            //判断本地是否已经存在数据
            var reason = await LoginServerComponentSystem.SyncLocalAccount(SingleComponent<LoginServerComponent>.Instance, account, distId, user);
            return reason;
        }

        #region Http APIs
        /// <summary>
        /// Form endpoints that answer "1" on success. CHECKUSERINFO serves CheckLogin and
        /// CHECKREALUSER serves CheckRealLogin.
        /// </summary>
        protected readonly string APP_URL_CHECKUSERINFO = "http://serapi.ymtnet.com/apiu/checkUserInfo";
        protected readonly string APP_URL_CHECKREALUSER = "http://serapi.ymtnet.com/apiu/checkRealUser";
        #endregion
    }
}
