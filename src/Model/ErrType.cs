namespace ETModel
{
    /// <summary>Reads the error convention of a reply: a failed reply carries a non-zero "err" and its message key in "errDesc".</summary>
    public static class ErrType
    {
        public const int Success = 0;
        public const int Common = 1;

        public static bool IsSuccess(DData result)
        {
            return result != null && result.QueryInt("err") == Success;
        }

        public static string GetErrorDesc(DData result)
        {
            return result?.QueryString("errDesc");
        }
    }
}
