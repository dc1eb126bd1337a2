/*
 * Handles the one-way message MSG_G2CS_ZONEDESTINYARENACUP_SYNC_REMOTE by passing its data to
 * ZoneDestinyArenaCupComponentSystem on the ZoneDestinyArenaCupComponent instance, producing no
 * reply data.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_G2CS_ZONEDESTINYARENACUP_SYNC_REMOTE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2CS_ZONEDESTINYARENACUP_SYNC_REMOTE;
        protected override ETTask Process(DData args)
        {
            return ZoneDestinyArenaCupComponentSystem.MSG_G2CS_ZONEDESTINYARENACUP_SYNC_REMOTE(SingleComponent<ZoneDestinyArenaCupComponent>.Instance, args);
        }
    }
}
