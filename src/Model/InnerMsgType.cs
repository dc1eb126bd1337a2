namespace ETModel
{
    /// <summary>The account server's message ids (IMSGID codes under the names the login channels use).</summary>
    public enum InnerMsgType : ushort
    {
        LoginOne = ETHotfix.IMSGID.CMD_L2A_VERIFY_LOGIN,
        AntiAddictionLogin = ETHotfix.IMSGID.MSG_G2A_REPORT_LOGIN,
        AntiAddictionLogout = ETHotfix.IMSGID.MSG_G2A_REPORT_LOGOUT,
        AntiAddictionReportCharge = ETHotfix.IMSGID.MSG_G2A_REPORT_CHARGE,
    }
}
