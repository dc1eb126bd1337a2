/*
 * Handles CMD_A2M_LOAD_DIST_ALIAS by handing the whole request to DistAliasSystem on the
 * DistAliasComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_A2M_LOAD_DIST_ALIAS : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_A2M_LOAD_DIST_ALIAS;
        public override ETTask<DData> Handle(DData args)
        {
            return DistAliasSystem.CMD_A2M_LOAD_DIST_ALIAS(SingleComponent<DistAliasComponent>.Instance, args);
        }
    }
}
