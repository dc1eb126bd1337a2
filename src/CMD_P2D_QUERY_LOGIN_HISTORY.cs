/*
 * Routes the inner command CMD_P2D_QUERY_LOGIN_HISTORY to the single DistServerComponent instance,
 * whose static handler builds the DData reply returned to the caller.
 */
using ETModel;
using NLog;

namespace ETHotfix
{
    /// <summary>
    /// 游戏跨服专用接口;
    /// </summary>
    public class CMD_P2D_QUERY_LOGIN_HISTORY : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_P2D_QUERY_LOGIN_HISTORY;
        public override ETTask<DData> Handle(DData args)
        {
            return DistServerComponentSystem.CMD_P2D_QUERY_LOGIN_HISTORY(
                SingleComponent<DistServerComponent>.Instance, args);
        }
    }
}
