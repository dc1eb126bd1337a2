/*
 * Handles CMD_A2M_LOAD_WHITELIST by handing the whole request to WhiteListSystem on the
 * WhiteListComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_A2M_LOAD_WHITELIST : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_A2M_LOAD_WHITELIST;
        public override ETTask<DData> Handle(DData args)
        {
            return WhiteListSystem.CMD_A2M_LOAD_WHITELIST(SingleComponent<WhiteListComponent>.Instance, args);
        }
    }
}
