/*
 * Handles the one-way message MSG_G2CS_ZONECUP_SYNC_REMOTE by passing its data to
 * ZoneCupComponentSystem on the ZoneCupComponent instance, without reply data.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_G2CS_ZONECUP_SYNC_REMOTE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2CS_ZONECUP_SYNC_REMOTE;
        protected override ETTask Process(DData args)
        {
            return ZoneCupComponentSystem.MSG_G2CS_ZONECUP_SYNC_REMOTE(SingleComponent<ZoneCupComponent>.Instance, args);
        }
    }
}
