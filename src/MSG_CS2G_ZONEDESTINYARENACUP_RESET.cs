/*
 * Handles the one-way message MSG_CS2G_ZONEDESTINYARENACUP_RESET by passing its data to
 * DestinyArenaCupMatchSystem on the DestinyArenaCupMatchComponent instance, producing no reply
 * data.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_CS2G_ZONEDESTINYARENACUP_RESET : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_CS2G_ZONEDESTINYARENACUP_RESET;
        protected override ETTask Process(DData args)
        {
            return DestinyArenaCupMatchSystem.MSG_CS2G_ZONEDESTINYARENACUP_RESET(SingleComponent<DestinyArenaCupMatchComponent>.Instance, args);
        }
    }
}
