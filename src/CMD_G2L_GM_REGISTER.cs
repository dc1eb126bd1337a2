/*
 * Handles CMD_G2L_GM_REGISTER by reading the "account", "dist" and "guid" fields and passing them
 * to LoginServerComponentSystem.GMRegister, returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2L_GM_REGISTER : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2L_GM_REGISTER;
        public override ETTask<DData> Handle(DData args) {
            return LoginServerComponentSystem.GMRegister(SingleComponent<LoginServerComponent>.Instance, args.QueryString("account", null),
                args.QueryInt("dist", 0), args.QueryString("guid", null));
        }
    }
}
