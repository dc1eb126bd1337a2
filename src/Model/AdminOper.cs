namespace ETModel
{
    /// <summary>The admin operations that servers run (1005 / 1007).</summary>
    public enum AdminOper
    {
        SetFilterWord,
        SendMailRoleConfig,
        SendMailRoleAttach,
    }
}
