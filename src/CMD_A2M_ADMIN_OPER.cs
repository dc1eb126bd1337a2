/*
 * Handles the CMD_A2M_ADMIN_OPER command by passing the request's "cmd" string and "args" data to
 * WebAdminSystem.Request and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_A2M_ADMIN_OPER : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_A2M_ADMIN_OPER;
        public override ETTask<DData> Handle(DData args)
        {
            return WebAdminSystem.Request(SingleComponent<WebAdminComponent>.Instance, args.QueryString("cmd", null), args.QueryData("args"));
        }
    }
}
