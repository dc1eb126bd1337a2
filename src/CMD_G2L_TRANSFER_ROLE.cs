/*
 * Handles CMD_G2L_TRANSFER_ROLE by reading the request fields and passing them to
 * LoginServerComponentSystem.CMD_G2L_TRANSFER_ROLE, returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2L_TRANSFER_ROLE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2L_TRANSFER_ROLE;
        public override ETTask<DData> Handle(DData args)
        {
            // The source account comes from the "account" field and the target from "target"; they
            // are passed in the order source, target, dist, role.
            string source = args.QueryString("account", null);
            string target = args.QueryString("target", null);
            int dist = args.QueryInt("dist", 0);
            string role = args.QueryString("role", null);
            return LoginServerComponentSystem.CMD_G2L_TRANSFER_ROLE(SingleComponent<LoginServerComponent>.Instance, source, target, dist, role);
        }
    }
}
