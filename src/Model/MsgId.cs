namespace ETModel
{
    /// <summary>IMSGID codes under the names the platform callbacks use.</summary>
    public static class MsgId
    {
        public const ushort ReqRoleInfoByAccountOnLineServerId = 3002;
        public const ushort ReqManagerOperatePlayerByAccountOnLineServerId = 3005;
        public const ushort ReqServerOpenQueryNumber = 3009;
    }
}
