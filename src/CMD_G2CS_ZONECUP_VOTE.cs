/*
 * Handles CMD_G2CS_ZONECUP_VOTE by handing the whole request to ZoneCupComponentSystem on the
 * ZoneCupComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2CS_ZONECUP_VOTE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONECUP_VOTE;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneCupComponentSystem.CMD_G2CS_ZONECUP_VOTE(SingleComponent<ZoneCupComponent>.Instance, args);
        }
    }
}
