using ETModel;

namespace ETHotfix
{
    public class MSG_CS2G_ZONEDESTINYARENACUP_RESET : AInnerMessage
    {
        public override ushort MsgID => 17215;
        protected override ETTask Process(DData args)
        {
            // One-way reset notice, mirroring 9221 for the destiny arena cup.
            return DestinyArenaCupMatchSystem.MSG_CS2G_ZONEDESTINYARENACUP_RESET(SingleComponent<DestinyArenaCupMatchComponent>.Instance, args);
        }
    }
}
