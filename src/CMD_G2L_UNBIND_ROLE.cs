/*
 * Handles CMD_G2L_UNBIND_ROLE by reading the "account", "dist" and "role" fields from the request
 * and passing them to LoginServerComponentSystem.CMD_G2L_UNBIND_ROLE.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2L_UNBIND_ROLE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2L_UNBIND_ROLE;
        public override ETTask<DData> Handle(DData args) {
            return LoginServerComponentSystem.CMD_G2L_UNBIND_ROLE(SingleComponent<LoginServerComponent>.Instance, args.QueryString("account", null), args.QueryInt("dist", 0), args.QueryString("role", null));
        }
    }
}
