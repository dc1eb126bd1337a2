/*
 * Names the key strings used in SDK requests and replies; for example, a user id travels under
 * "userId" and a signature under "sign".
 */
namespace ETModel
{
    /// <summary>Keys of the SDK requests and replies.</summary>
    public static class AppParam
    {
        public const string PARAM_CODE = "code";
        public const string PARAM_DATA = "data";
        public const string PARAM_ERROR_CODE = "errorCode";
        public const string PARAM_ERROR_MSG = "errorMsg";
        public const string PARAM_EXT = "ext";
        public const string PARAM_MSG = "msg";
        public const string PARAM_PLATFORM = "platform";
        public const string PARAM_SIGN = "sign";
        public const string PARAM_TOKEN = "token";
        public const string PARAM_USER_ID = "userId";
    }
}
