/*
 * Handles the one-way message MSG_CS2G_ZONECUP_SYNC_REMOTE by passing its data to CupMatchSystem
 * on the CupMatchComponent instance, without reply data.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_CS2G_ZONECUP_SYNC_REMOTE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_CS2G_ZONECUP_SYNC_REMOTE;
        protected override ETTask Process(DData args)
        {
            return CupMatchSystem.MSG_CS2G_ZONECUP_SYNC_REMOTE(SingleComponent<CupMatchComponent>.Instance, args);
        }
    }
}
