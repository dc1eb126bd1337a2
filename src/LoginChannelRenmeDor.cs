/*
 * Verifies a client login code with this channel's remote token service, then hands the account to
 * the shared local-account sync. Login signs a request holding the code, game id, a fresh trace id
 * and a seconds timestamp. The signature is the MD5 of the request's query string with SECRET_KEY
 * appended. The request is posted as JSON, and the parsed reply is returned only when its msg
 * field reads "ok". CheckLogin forwards the "_user" data to SyncLocalAccount.
 */
using System;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// 仓鼠登录渠道
    /// </summary>
    public class LoginChannelRenmeDor : ILoginChannel
    {
        public override string Channel => ChannelHelper.Format(GameChannel.RenmeDor);

        protected readonly string APP_URL_CHECKUSERINFO = $"https://api-hk.redkylin.info/users/v1.0/tokens";

        private const int GAME_ID = 4;
        private const string SECRET_KEY = "SECRET_KEY_PLACEHOLDER";

        public override async ETTask<DData> Login(DData args)
        {
            string code = args.QueryString(AppParam.PARAM_CODE);

            // Whole seconds from the millisecond clock; the int cast holds until the count passes
            // int.MaxValue.
            int timestamp = (int)(DateMgr.Local.GetMillisecond() / 1000);

            var trace_id = Guid.NewGuid().ToString();

            var request = new DData();
            request.Set(AppParam.PARAM_CODE, code);
            request.Set("game_id", GAME_ID);
            request.Set("trace_id", trace_id);
            request.Set("ts", timestamp);
            // The sign is computed after the other four fields and before it is added itself, so
            // it covers exactly those fields.
            request.Set(AppParam.PARAM_SIGN, Security.MD5(request.ToHttpParam() + SECRET_KEY));

            var result = await HttpX.PostJsonAsync(APP_URL_CHECKUSERINFO, request);
            var r = DData.RestoreJson(result);
            // An empty reply and a reply with no msg field fail the same way.
            if (string.IsNullOrEmpty(result) || !r.TryGetValue(AppParam.PARAM_MSG, out var msg))
            {
                // The trace id ties this log line to the request that was sent.
                Log.Info($"{nameof(Login)} fail: trace_id={trace_id}\nwith result:{result}");
                return new DData(AppParam.PARAM_MSG, "Server_Login_CheckFailed");
            }
            if (msg.ToString() != "ok")
            {
                Log.Info($"{nameof(Login)} fail: trace_id={trace_id}\nwith result:{msg}");
                return new DData(AppParam.PARAM_MSG, "Server_Login_CheckFailed");
            }
            return r;
        }


        public override async ETTask<string> CheckLogin(string account, int distId, DData args)
        {
            DData user = args.QueryData("_user");
            string errno = await LoginServerComponentSystem.SyncLocalAccount(SingleComponent<LoginServerComponent>.Instance, account, distId, user);
            return errno;
        }
    }
}
