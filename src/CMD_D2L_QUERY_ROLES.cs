/*
 * Handles CMD_D2L_QUERY_ROLES by handing the whole request to LoginServerComponentSystem on the
 * LoginServerComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_D2L_QUERY_ROLES : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_D2L_QUERY_ROLES;
        public override ETTask<DData> Handle(DData args)
        {
            return LoginServerComponentSystem.CMD_D2L_QUERY_ROLES(SingleComponent<LoginServerComponent>.Instance,args);
        }
    }
}
