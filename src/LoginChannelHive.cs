/*
 * Checks a Hive-channel login by posting the client's ptoken and its device, app and player ids to
 * a token endpoint. The sandbox endpoint is used in test mode, and a JSON result_code of 0 means
 * success. The account is then synced locally through LoginServerComponentSystem.SyncLocalAccount,
 * and its reason string becomes the result. Every failure returns a message name such as
 * Server_Login_CheckFailed. CheckRealLogin repeats the timestamp gate and then hands off to
 * CheckLogin.
 */
using ETModel;
using MongoDB.Bson;

namespace ETHotfix
{
    public class LoginChannelHive : ILoginChannel
    {
        /// <summary>
        /// Static and false by default, so the tokent age check in both entry points is skipped.
        /// </summary>
        public static bool VerifyTimestamp = false;
        public override string Channel => ChannelHelper.Format(GameChannel.Hive);
        public override async ETTask<string> CheckLogin(string account, int distId, DData args)
        {
            {
                long tokent = args.QueryLong("tokent", 0);
                // Fails when now minus tokent exceeds 86400 (60*60*24). A missing tokent reads as
                // 0, so with the check on, any Now above 86400 is judged over the limit.
                if (VerifyTimestamp && DateMgr.Game.Now - tokent > 60 * 60 * 24L)
                    return nameof(Message.Server_Login_OverTime);
            }
            DData user = args.QueryData("_user");
            string token = args.QueryString("token");
            string channelId = args.QueryString("channelId");
            string userId = user.QueryString("userId");

            string pToken = user.QueryString("ptoken");

            int.TryParse(user.QueryString("appId"), out var appId);
            // An unparsable appId becomes 0, and a key not found in s_Key2AppId leaves appIdNew at
            // its default value.
            StoreHive.s_Key2AppId.TryGetValue(appId, out var appIdNew);

            var data = new DData();
            data.Set("did", user.QueryString("did"));
            data.Set("appid", appIdNew);
            data.Set("player_id", user.QueryString("userId"));

            var url = App.Options.IsTestMode ? this.APP_URL_CHECKUSER_SANDBOX : this.APP_URL_CHECKUSER_NORMAL;
            string result = await HttpH.PostJsonAsync(url, pToken, data.ToJson());
            // An empty or null response counts as a failed check.
            if (!string.IsNullOrEmpty(result))
            {
                try
                {
                    var _status = new DData(result);
                    int rCode = _status.QueryInt("result_code");
                    // A non-zero result_code means the token was rejected; the raw response and
                    // the request body are logged.
                    if (rCode != 0)
                    {
                        Log.Error($"{userId}({appId}&{channelId}) {nameof(CheckLogin)}: {result}--【data:{data.ToJson()}】");
                        return nameof(Message.Server_Login_CheckFailed);
                    }
                }
                catch (System.Exception e)
                {
                    // Responses that cannot be parsed end here and report the same check failure.
                    Log.Error($"{userId}({appId}&{channelId}) {nameof(CheckLogin)}: {result}--【data:{data.ToJson()}】--{e.ToString()}");
                    return nameof(Message.Server_Login_CheckFailed);
                }
            }
            else
            {
                return nameof(Message.Server_Login_CheckFailed);
            }

            // Only reached after a zero result_code; the _user data from args is passed on for the
            // local account sync.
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
            // The gate was just checked and is checked again inside CheckLogin, with the same
            // outcome.
            return await CheckLogin(account, distId, args);
        }

        #region Http APIs
        protected readonly string APP_SECRET = "YOUR_HIVE_APP_SECRET";
        /// <summary>
        /// Used outside test mode; the sandbox endpoint replaces it when App.Options.IsTestMode is
        /// set.
        /// </summary>
        protected readonly string APP_URL_CHECKUSER_NORMAL = "https://auth.qpyou.cn/game/token/get-token";
        protected readonly string APP_URL_CHECKUSER_GLOBAL = "https://auth.globalwithhive.com/game/token/get-token";
        protected readonly string APP_URL_CHECKUSER_SANDBOX = "https://sandbox-auth.qpyou.cn/game/token/get-token";
        #endregion
    }
}
