/*
 * Handles the one-way message MSG_L2G_SERVER_READY by passing its data to
 * ServerStateComponentSystem on the ServerStateComponent instance, without reply data.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_L2G_SERVER_READY : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_L2G_SERVER_READY;
        protected override ETTask Process(DData args)
        {
            return ServerStateComponentSystem.MSG_L2G_SERVER_READY(SingleComponent<ServerStateComponent>.Instance,args);
        }
    }

}
