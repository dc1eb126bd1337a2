/*
 * Handles the one-way message MSG_CS2G_ZONEDESTINYARENACUP_SYNC_REMOTE by passing its data to
 * DestinyArenaCupMatchSystem on the DestinyArenaCupMatchComponent instance, producing no reply
 * data.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_CS2G_ZONEDESTINYARENACUP_SYNC_REMOTE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_CS2G_ZONEDESTINYARENACUP_SYNC_REMOTE;
        protected override ETTask Process(DData args)
        {
            return DestinyArenaCupMatchSystem.MSG_CS2G_ZONEDESTINYARENACUP_SYNC_REMOTE(SingleComponent<DestinyArenaCupMatchComponent>.Instance, args);
        }
    }
}
