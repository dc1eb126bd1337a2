using ETModel;

namespace ETHotfix
{
    public class MSG_L2G_SERVER_READY : AInnerMessage
    {
        public override ushort MsgID => 4009;
        protected override ETTask Process(DData args)
        {
            // One-way readiness notice, handled by server state; no reply is sent.
            return ServerStateComponentSystem.MSG_L2G_SERVER_READY(SingleComponent<ServerStateComponent>.Instance,args);
        }
    }

}
