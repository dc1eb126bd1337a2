namespace ETModel
{
    /// <summary>IMSGID codes under the names the platform callbacks use.</summary>
    public static class MsgId
    {
        public const ushort ReqRoleInfoByAccountOnLineServerId = ETHotfix.IMSGID.CMD_P2L_QUERY_ROLE_INFO;
        public const ushort ReqManagerOperatePlayerByAccountOnLineServerId = ETHotfix.IMSGID.CMD_P2M_EMAIL_PRITETO;
        public const ushort ReqServerOpenQueryNumber = ETHotfix.IMSGID.CMD_P2G_QUERY_ONLINE;
    }
}
