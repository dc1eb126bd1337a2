/*
 * Handles CMD_D2L_LOGIN_USER by handing the whole request to LoginServerComponentSystem on the
 * LoginServerComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_D2L_LOGIN_USER : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_D2L_LOGIN_USER;
        public override ETTask<DData> Handle(DData args)
        {
            return LoginServerComponentSystem.CMD_D2L_LOGIN_USER(SingleComponent<LoginServerComponent>.Instance, args);
        }
    }
}
