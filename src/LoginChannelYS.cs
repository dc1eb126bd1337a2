/*
 * Validates a channel token on the SDK platform's validToken endpoint, then syncs the local
 * account. CheckLogin builds a signing set that includes the app secret and MD5-hashes its query
 * string. It then posts, as a form, the same fields minus the secret, plus the signature and sign
 * type. Success needs an error code of 0 and a user id in the reply's data that equals the
 * client's user id.
 */
using ETModel;
using System;

namespace ETHotfix
{
    public class LoginChannelYS : ILoginChannel
    {
        public override string Channel => ChannelHelper.Format(GameChannel.YS);

        protected readonly string URL_LOGIN = $"https://prod-api.sdkplatform.com/mix-sdk-api/pass/user/validToken";

        protected readonly string APP_ID = "YS_APP_ID_PLACEHOLDER";
        protected readonly string APP_SECRET = "YS_APP_SECRET_PLACEHOLDER";

        public override async ETTask<string> CheckLogin(string account, int distId, DData args)
        {
            string token = args.QueryString(AppParam.PARAM_TOKEN);


            // Timestamp in milliseconds from the game clock, sent both in the signed set and in
            // the form.
            long timestamp = DateMgr.Game.GetMillisecond();

            // The nonce is built from a random number via RadixHelper.UID and appears in both the
            // signed set and the posted form.
            string nonce = RadixHelper.UID(Math.Abs(RandomX.I.Next()) + 100);

            // The signature is taken over this set's query string, so the order of fields set here
            // matters. appSecret joins only this set; the posted form never carries it.
            DData request = new DData();
            request.Set("appId", APP_ID);
            request.Set("nonce", nonce);
            request.Set("signSeed", "appSecret");
            request.Set("timestamp", timestamp);
            request.Set("token", token);
            request.Set("appSecret", APP_SECRET);

            var signature = Security.MD5(request.ToHttpParam());

            var data = new DData();
            data.Set("appId", APP_ID);
            data.Set("signature", signature);
            data.Set("signType", "MD5");
            data.Set("timestamp", timestamp);
            data.Set("signSeed", "appSecret");
            data.Set("nonce", nonce);
            data.Set("token", token);

            var result = await HttpX.PostFormAsync(URL_LOGIN, data.ToHttpParam());
            if (string.IsNullOrEmpty(result))
            {
                Log.Info($"{nameof(CheckLogin)} fail: nonce={nonce}\nwith result:{result}");
                return "Server_Login_CheckFailed";
            }

            var d = DData.RestoreJson(result);
            if (d.QueryInt(AppParam.PARAM_ERROR_CODE) != 0)
            {
                // Returns the platform's message with its code, for example "invalid token(1001)".
                return $"{d.Query(AppParam.PARAM_ERROR_MSG)}({d.Query(AppParam.PARAM_ERROR_CODE)})";
            }
            // A missing data section yields null, which fails against a non-null client user id.
            if (d.QueryData(AppParam.PARAM_DATA)?.QueryString(AppParam.PARAM_USER_ID) != args.QueryString(AppParam.PARAM_USER_ID))
            {
                return "Server_Login_CheckFailed";
            }

            var user = args.QueryData("_user");
            args.Set("_user", user);

            string error = await LoginServerComponentSystem.SyncLocalAccount(SingleComponent<LoginServerComponent>.Instance, account, distId, user);
            return error;
        }
    }
}
