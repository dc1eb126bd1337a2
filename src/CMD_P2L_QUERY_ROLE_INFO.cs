/*
 * Handles CMD_P2L_QUERY_ROLE_INFO by handing the whole request to LoginServerComponentSystem on
 * the LoginServerComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_P2L_QUERY_ROLE_INFO : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_P2L_QUERY_ROLE_INFO;
        public override ETTask<DData> Handle(DData args)
        {
            return LoginServerComponentSystem.CMD_P2L_QUERY_ROLE_INFO(SingleComponent<LoginServerComponent>.Instance, args);
        }
    }
}
