/*
 * Handles CMD_G2CS_ZONECUP_LOAD_GROUPS by handing the whole request to ZoneCupComponentSystem on
 * the ZoneCupComponent instance and returning its reply unchanged.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2CS_ZONECUP_LOAD_GROUPS : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONECUP_LOAD_GROUPS;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneCupComponentSystem.CMD_G2CS_ZONECUP_LOAD_GROUPS(SingleComponent<ZoneCupComponent>.Instance, args);
        }
    }
}
