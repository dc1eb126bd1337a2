/*
 * Answers CMD_M2A_QUERY_STATE from the ServerStateComponent instance alone; the request data is
 * not read.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_M2A_QUERY_STATE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_M2A_QUERY_STATE;
        public override ETTask<DData> Handle(DData args)
        {
            return ServerStateComponentSystem.CMD_QUERY_STATE(SingleComponent<ServerStateComponent>.Instance);
        }
    }
}
