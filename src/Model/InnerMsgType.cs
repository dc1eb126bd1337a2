namespace ETModel
{
    /// <summary>The account server's message ids (IMSGID 2001-2004 under the names the login channels use).</summary>
    public enum InnerMsgType : ushort
    {
        LoginOne = 2001,
        AntiAddictionLogin = 2002,
        AntiAddictionLogout = 2003,
        AntiAddictionReportCharge = 2004,
    }
}
