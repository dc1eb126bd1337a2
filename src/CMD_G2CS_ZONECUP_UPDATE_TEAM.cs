/*
 * Handles CMD_G2CS_ZONECUP_UPDATE_TEAM by handing the whole request to ZoneCupComponentSystem on
 * the ZoneCupComponent instance and returning its reply unchanged.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2CS_ZONECUP_UPDATE_TEAM : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONECUP_UPDATE_TEAM;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneCupComponentSystem.CMD_G2CS_ZONECUP_UPDATE_TEAM(SingleComponent<ZoneCupComponent>.Instance, args);
        }
    }
}
