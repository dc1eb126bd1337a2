/*
 * Handles CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE_MATCH by handing the whole request to
 * ZoneDestinyArenaCupComponentSystem on the ZoneDestinyArenaCupComponent instance and returning
 * its reply unchanged.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE_MATCH : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE_MATCH;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneDestinyArenaCupComponentSystem.CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE_MATCH(SingleComponent<ZoneDestinyArenaCupComponent>.Instance, args);
        }
    }
}
