/*
 * Handles CMD_G2CS_ZONECUP_VOTE_LIST by handing the whole request to ZoneCupComponentSystem on the
 * ZoneCupComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2CS_ZONECUP_VOTE_LIST : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONECUP_VOTE_LIST;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneCupComponentSystem.CMD_G2CS_ZONECUP_VOTE_LIST(SingleComponent<ZoneCupComponent>.Instance, args);
        }
    }
}
