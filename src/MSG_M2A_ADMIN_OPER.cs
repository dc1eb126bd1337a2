/*
 * Handles MSG_M2A_ADMIN_OPER through the same AdminSystem.Handle as CMD_M2A_ADMIN_OPER, but awaits
 * it and discards the DData result.
 */
using System;
using ETModel;

namespace ETHotfix
{
    public class MSG_M2A_ADMIN_OPER : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_M2A_ADMIN_OPER;
        protected override async ETTask Process(DData args)
        {
            await AdminSystem.Handle(SingleComponent<AdminComponent>.Instance, args);
        }
    }
}
