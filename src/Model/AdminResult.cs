/*
 * Builds the {code, msg} replies of admin operations and tests them, with 0 as success and any
 * other code as an error.
 */
namespace ETModel
{
    /// <summary>Results of admin operations carry their own "code" (0 = success) and "msg".</summary>
    public static class AdminResult
    {
        public const int ArgumentCode = 1;

        public static DData Argument => Error(ArgumentCode, "argument error");

        public static DData Success()
        {
            return new DData("code", 0, "msg", "success");
        }

        public static DData Error(int code, string msg)
        {
            return new DData("code", code, "msg", msg);
        }

        public static bool IsSuccess(DData result)
        {
            // A result without "code" also reads as 0 here and so counts as success.
            return result != null && result.QueryInt("code") == 0;
        }
    }
}
