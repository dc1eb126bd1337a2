/*
 * Checks QianQuick logins by posting token, uid and product_code as a form to a check service. A
 * reply of "1" after trimming passes and the local account is then synced; anything else returns
 * Server_Login_CheckFailed. This channel has no timestamp gate.
 */
using ETModel;

namespace ETHotfix
{
    public class LoginChannelQianQuick : ILoginChannel
    {
        public override string Channel => ChannelHelper.Format(GameChannel.QianQuick);
        public override async ETTask<string> CheckLogin(string account, int distId, DData args)
        {
            var token = args.QueryString("token");
            var uid = args.QueryString("uid");
            var productCode = args.QueryString("product_code");
            var channelCode = args.QueryString("channel_code");
            var param = new DData();
            param.Set("token", token);
            param.Set("uid", uid);
            param.Set("product_code", productCode);
            var result = await HttpX.PostFormAsync(APP_URL_CHECKUSERINFO, param.ToHttpParam());
            // An empty reply, or any reply other than "1" after trimming, fails and is logged at
            // info level.
            if (string.IsNullOrEmpty(result) || result.Trim() != "1")
            {
                Log.Info($"{uid}&{productCode} {nameof(CheckLogin)}: {result}");
                return nameof(Message.Server_Login_CheckFailed);
            }

            // The _user data from args is synced locally, and the sync's reason string is the
            // login outcome.
            DData user = args.QueryData("_user");
            //判断本地是否已经存在数据
            var reason = await LoginServerComponentSystem.SyncLocalAccount(SingleComponent<LoginServerComponent>.Instance, account, distId, user);
            return reason;
        }


        #region Http APIs
        protected readonly string APP_URL_CHECKUSERINFO = "http://qkcheckuser.ymtnet.com/v2/checkUserInfo";
        #endregion
    }
}
