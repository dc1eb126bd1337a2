/*
 * Validates a channel login token with a signed GET to the channel's validateLogon endpoint and
 * returns the reply's data section as the login result. The sign is the MD5 of
 * "stoken=…&platform=…&" followed by API_KEY. A code of 200 is success; any other code returns the
 * reply's msg, or the common error key when msg is absent. CheckLogin only forwards "_user" to the
 * shared local-account sync.
 */
using ETModel;
using System;

namespace ETHotfix
{
    /// <summary>
    /// 冒泡514云控
    /// </summary> 
    public class LoginChannelYouMeng : ILoginChannel
    {
        public override string Channel => ChannelHelper.Format(GameChannel.YouMeng);

        public const string LOGIN_URL = "https://game.youqia.com/prod-api/user/validateLogon";

        public const string API_KEY = "YOUMENG_API_KEY_PLACEHOLDER";

        public override async ETTask<DData> Login(DData args)
        {
            var platform = args.QueryInt(AppParam.PARAM_PLATFORM);
            var token = args.QueryString(AppParam.PARAM_TOKEN);
            var request = new DData();
            request.Set("stoken", token);
            request.Set("platform", platform);
            // The signed string is written by hand in this fixed order. For example, token abc and
            // platform 1 sign "stoken=abc&platform=1&" followed by the key.
            request.Set("sign", Security.MD5($"stoken={token}&platform={platform}&{API_KEY}"));
            var result = await HttpX.GetAsync(request.BuildHttpUrl(LOGIN_URL));
            if (string.IsNullOrEmpty(result))
            {
                Log.Error($"{nameof(Login)} fail: platform={platform}\nwith empty result");
                return new DData(AppParam.PARAM_MSG, "Server_Login_CheckFailed");
            }
            var d = DData.RestoreJson(result);
            if (d.QueryInt("code") != 200)
            {
                Log.Info($"{nameof(Login)} fail: platform={platform}\nwith result:{result}");

                var msg = d.QueryString(AppParam.PARAM_MSG) ?? "Server_Login_CheckFailed";
                return new DData(AppParam.PARAM_MSG, msg);
            }
            // On success only the data section is returned, not the outer code and msg.
            return d.QueryData(AppParam.PARAM_DATA);
        }

        public override ETTask<string> CheckLogin(string account, int distId, DData args)
        {
            DData user = args.QueryData("_user");
            // The sync task is returned directly instead of awaited, so this method is not async.
            return LoginServerComponentSystem.SyncLocalAccount(SingleComponent<LoginServerComponent>.Instance, account, distId, user);
        }
    }
}
