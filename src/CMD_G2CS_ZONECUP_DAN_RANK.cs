/*
 * Handles CMD_G2CS_ZONECUP_DAN_RANK by handing the whole request to ZoneCupComponentSystem on the
 * ZoneCupComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2CS_ZONECUP_DAN_RANK : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONECUP_DAN_RANK;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneCupComponentSystem.CMD_G2CS_ZONECUP_DAN_RANK(SingleComponent<ZoneCupComponent>.Instance, args);
        }
    }
}
