/*
 * Handles CMD_G2CS_ZONECUP_LOAD_MATCH by handing the whole request to ZoneCupComponentSystem on
 * the ZoneCupComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2CS_ZONECUP_LOAD_MATCH : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONECUP_LOAD_MATCH;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneCupComponentSystem.CMD_G2CS_ZONECUP_LOAD_MATCH(SingleComponent<ZoneCupComponent>.Instance, args);
        }
    }
}
