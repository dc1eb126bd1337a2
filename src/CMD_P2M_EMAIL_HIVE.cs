/*
 * Handles CMD_P2M_EMAIL_HIVE by awaiting WebAdminSystem.Audit under the fixed name
 * "SendMailRoleAttach" with the whole request, returning its result.
 */
using System;
using ETModel;

namespace ETHotfix
{
    public class CMD_P2M_EMAIL_HIVE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_P2M_EMAIL_HIVE;
        public override async ETTask<DData> Handle(DData args)
        {
            return await WebAdminSystem.Audit(SingleComponent<WebAdminComponent>.Instance, "SendMailRoleAttach", args);
        }
    }
}
