/*
 * Verifies a channel session by posting a signed form to the channel's player check endpoint
 * before syncing the local account. CheckLogin takes the token and user id from args and ext from
 * the "_user" data. It signs them with BuildSign and posts them with BuildRequest. A reply code of
 * 1 is success; otherwise the reply's msg is returned, or the common error key when msg is empty.
 * Test sends a fixed sample request signed with a separate key and returns the raw reply.
 */
using System;
using System.Net;
using ETModel;


namespace ETHotfix
{
    public class LoginChannelWelsaRix : ILoginChannel
    {
        private const int APP_ID = 3124;

        private const string API_MAGIC = "a+b c";

        private const string API_VERSION = "3.0";

        private const string API_SIGN_KEY = "API_SIGN_KEY_PLACEHOLDER";

        private const string API_VERIFY_URL = "https://zapi.3jwan.com/player/player/check";

        public override string Channel => ChannelHelper.Format(GameChannel.WelsaRix);

        public override async ETTask<string> CheckLogin(string account, int distId, DData args)
        {
            var token = args.QueryString(AppParam.PARAM_TOKEN);
            var playerUid = args.QueryString(AppParam.PARAM_USER_ID);

            // ext comes from the "_user" data, not from args, and is part of both the signature
            // and the form.
            var ext = args.QueryData("_user").QueryString(AppParam.PARAM_EXT);
            var sign = BuildSign(token, playerUid, ext, API_SIGN_KEY);
            var result = await HttpX.PostFormAsync(API_VERIFY_URL, BuildRequest(token, playerUid, ext, sign));
            if (string.IsNullOrEmpty(result))
            {
                return "Server_Login_CheckFailed";
            }

            var response = DData.RestoreJson(result);
            // Any code other than 1 is a failure. The channel's own message is returned to the
            // caller when it has one.
            if (response.QueryInt(AppParam.PARAM_CODE) != 1)
            {
                string msg = response.QueryString(AppParam.PARAM_MSG);
                return string.IsNullOrEmpty(msg) ? "Server_Login_CheckFailed" : msg;
            }

            var user = args.QueryData("_user");
            string error = await LoginServerComponentSystem.SyncLocalAccount(SingleComponent<LoginServerComponent>.Instance, account, distId, user);
            return error;
        }

        private static string BuildRequest(string token, string userId, string ext, string sign)
        {
            var text = Serializer.Text.Temp;
            text.Append("player_uid=").Append(WebUtility.UrlEncode(userId));
            text.Append("&session=").Append(WebUtility.UrlEncode(token));
            text.Append("&ext=").Append(WebUtility.UrlEncode(ext));
            text.Append("&ver=").Append(API_VERSION);
            text.Append("&sign=").Append(sign);
            // fmt_chk is sent URL-encoded and is not covered by the signature, nor is the sign
            // itself.
            text.Append("&fmt_chk=").Append(WebUtility.UrlEncode(API_MAGIC));
            return text.ToString();
        }

        private static string BuildSign(string token, string userId, string ext, string appKey)
        {
            var text = Serializer.Text.Temp;
            // The signature string lists keys alphabetically as ext, player_uid, session, ver,
            // with URL-encoded values. It differs from the field order in BuildRequest, and the
            // signature depends on this exact order and encoding. For example, ext "a b" appears
            // as "ext=a+b".
            text.Append("ext=").Append(WebUtility.UrlEncode(ext));
            text.Append("&player_uid=").Append(WebUtility.UrlEncode(userId));
            text.Append("&session=").Append(WebUtility.UrlEncode(token));
            text.Append("&ver=").Append(API_VERSION);
            // The key is appended after a bare '&' with no name, then the whole string is
            // MD5-hashed.
            text.Append('&').Append(appKey);
            return Security.MD5(text.ToString());
        }

        public static async ETTask<string> Test()
        {
            var userId = "10000001";
            var token = "TEST_SESSION_TOKEN_PLACEHOLDER";
            var ext = "5_3001_1000_10000001_TEST_EXT_PLACEHOLDER";

            string sign = BuildSign(token, userId, ext, "TEST_SIGN_KEY_PLACEHOLDER");
            string res = await HttpX.PostFormAsync(API_VERIFY_URL, BuildRequest(token, userId, ext, sign));
            return res;
        }
    }
}
