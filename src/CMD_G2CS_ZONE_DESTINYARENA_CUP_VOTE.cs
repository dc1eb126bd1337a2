/*
 * Handles CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE by handing the whole request to
 * ZoneDestinyArenaCupComponentSystem on the ZoneDestinyArenaCupComponent instance and returning
 * its reply unchanged.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneDestinyArenaCupComponentSystem.CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE(SingleComponent<ZoneDestinyArenaCupComponent>.Instance, args);
        }
    }
}
