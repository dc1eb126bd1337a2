/*
 * Checks a publisher token for the US channel and issues a server-side login ticket that
 * CheckLogin must later present. Login reads platform, cpUserId and cpUserToken, and verifies the
 * token through the publisher API. It stores the returned identity JSON in the login Redis for one
 * day, keyed by the SHA-256 of a random 64-hex-character ticket, and answers with the user id and
 * that ticket. CheckLogin calls RestoreSession, which looks the ticket up by the same key,
 * cross-checks account and user ids, and merges the stored identity into "_user" before the local
 * sync.
 */
using ETModel;
using ServiceStack.Redis;
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace ETHotfix
{
    public class LoginChannelUS : ILoginChannel
    {
        public override string Channel => ChannelHelper.Format(GameChannel.PriteTo);

        public override ETTask<DData> Login(DData args)
        {
            // The instance path always uses PriteToServerApi.Publisher; the static overload takes
            // the client as a parameter.
            return Login(args, PriteToServerApi.Publisher);
        }

        internal static async ETTask<DData> Login(DData args, HttpClient publisher)
        {
            PriteToServerConfig config = PriteToServerConfig.ForPlatform(args?.QueryString("platform"));
            string packageId = config?.PackageId;
            string cpUserId = args?.QueryString("cpUserId");
            string token = args?.QueryString("cpUserToken");

            // All of the package id, cpUserId and token must be non-blank, and sdk must equal
            // "ldgame". A null args makes every query null, so it fails here too.
            if (string.IsNullOrWhiteSpace(packageId) || args?.QueryString("sdk") != "ldgame" ||
                string.IsNullOrWhiteSpace(cpUserId) || string.IsNullOrWhiteSpace(token))
            {
                return ResponseUtil.CommonError("Server_Login_CheckFailed");
            }

            // GameUserId returns null for blank ids or ids containing '@'. For example, "a@b"
            // fails the login.
            string userId = GameUserId(cpUserId);
            if (userId == null)
            {
                return ResponseUtil.CommonError("Server_Login_CheckFailed");
            }

            DData identity = await VerifyToken(publisher, packageId, token);
            // The verified identity must name the same cpUserId the client sent, so a valid token
            // issued for another user does not pass.
            if (identity == null || identity.QueryString("cpUserId") != cpUserId)
            {
                return ResponseUtil.CommonError("Server_Login_CheckFailed");
            }

            // 32 random bytes become a 64-character uppercase hex ticket; RestoreSession checks
            // for exactly that length.
            string ticket = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
            var redis = await ETModel.Redis.LOGIN.Manager.GetClientAsync();
            try
            {
                // Only the digest of the ticket appears in the key, and the entry expires after
                // one day. The finally block disposes the client even if the write throws.
                await redis.SetValueAsync(TicketKey(config, packageId, ticket), identity.ToString(), TimeSpan.FromDays(1d));
            }
            finally
            {
                if (redis != null)
                {
                    await redis.DisposeAsync();
                }
            }

            return new DData(
                "msg", "ok",
                "data", new DData(
                    "user_id", userId,
                    "access_token", ticket));
        }

        private static async Task<DData> VerifyToken(HttpClient publisher, string packageId, string token)
        {
            string body = JsonSerializer.Serialize(new { token });
            JsonElement? result = await PriteToServerApi.PostAsync(publisher, packageId, PriteToServerApi.TokenCheckPath, body);
            if (result == null)
            {
                return null;
            }

            JsonElement data = result.Value;
            // The token counts as valid only when the reply is a JSON object whose valid property
            // is the literal true; the string "true" fails.
            if (data.ValueKind != JsonValueKind.Object ||
                !data.TryGetProperty("valid", out JsonElement valid) ||
                valid.ValueKind != JsonValueKind.True)
            {
                return null;
            }

            // uid is optional and only copied when present, while userId is required.
            string platformUid = ReadId(data, "uid");
            string cpUserId = ReadId(data, "userId");
            if (string.IsNullOrWhiteSpace(cpUserId))
            {
                return null;
            }

            DData identity = new DData("cpUserId", cpUserId);
            if (!string.IsNullOrWhiteSpace(platformUid))
            {
                identity.Set("ldPlatformUid", platformUid);
            }

            return identity;
        }

        private static string ReadId(JsonElement data, string name)
        {
            // Returns null for a missing or non-string property, so a numeric uid such as 123 is
            // treated as absent.
            return data.TryGetProperty(name, out JsonElement value) && value.ValueKind == JsonValueKind.String
                ? value.GetString()
                : default;
        }

        public override async ETTask<string> CheckLogin(string account, int distId, DData args)
        {
            bool ok = await RestoreSession(account, args);
            if (!ok)
            {
                return "Server_Login_CheckFailed";
            }

            string error = await LoginServerComponentSystem.SyncLocalAccount(
                SingleComponent<LoginServerComponent>.Instance,
                account,
                distId,
                args.QueryData("_user"));
            return error;
        }

        internal static async ETTask<bool> RestoreSession(string account, DData args)
        {
            string accessToken = args?.QueryString("token");
            DData user = args?.QueryData("_user");
            // A "_user" without platform falls back to "android".
            PriteToServerConfig config = PriteToServerConfig.ForPlatform(user?.QueryString("platform", "android"));
            string packageId = config?.PackageId;
            // The 64-character length matches the tickets Login issues.
            if (string.IsNullOrWhiteSpace(packageId) || accessToken?.Length != 64 || user == null)
            {
                return false;
            }

            // Builds the same key Login wrote, digest included, so the raw ticket from the client
            // finds the stored identity.
            string redisValue = await ETModel.Redis.LOGIN.GetValueAsync(TicketKey(config, packageId, accessToken));
            if (string.IsNullOrEmpty(redisValue))
            {
                return false;
            }

            DData identity = DData.RestoreJson(redisValue);
            string cpUserId = identity.QueryString("cpUserId");
            if (string.IsNullOrWhiteSpace(cpUserId))
            {
                return false;
            }

            string userId = GameUserId(cpUserId);
            // The account must equal the formatted PriteTo account for the stored id. The userId
            // in args and in "_user", and the cpUserId in "_user", must all match the stored
            // identity.
            if (userId == null ||
                account != ChannelHelper.FormatAccount(userId, GameChannel.PriteTo) ||
                args.QueryString("userId") != userId ||
                user.QueryString("userId") != userId ||
                user.QueryString("cpUserId") != cpUserId)
            {
                return false;
            }

            // Clearing ldPlatformUid before Copy means one can survive only if the stored identity
            // carries it. platform is then forced to the config's value, and token is dropped from
            // the user data.
            user.Remove("ldPlatformUid");
            user.Copy(identity);
            user.Set("platform", config.Platform);
            user.Remove("token");
            return true;
        }

        internal static string GameUserId(string cpUserId)
        {
            return string.IsNullOrWhiteSpace(cpUserId) || cpUserId.Contains('@') ? default : cpUserId;
        }

        private static string TicketKey(PriteToServerConfig config, string packageId, string ticket)
        {
            // The prefix splits iOS and Google tickets. App.Options.Mode in the key keeps tickets
            // from different run modes apart.
            string prefix = config == PriteToServerConfig.IOS ? "LDIOSVerified" : "LDGoogleVerified";
            return $"{prefix}:{packageId}:{App.Options.Mode}:{Digest(ticket)}";
        }

        private static string Digest(string text)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }
}
