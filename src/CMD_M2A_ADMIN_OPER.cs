/*
 * Handles CMD_M2A_ADMIN_OPER by handing the whole request to AdminSystem.Handle and returning its
 * DData reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_M2A_ADMIN_OPER : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_M2A_ADMIN_OPER;
        public override ETTask<DData> Handle(DData args)
        {
            return AdminSystem.Handle(SingleComponent<AdminComponent>.Instance, args);
        }
    }
}
