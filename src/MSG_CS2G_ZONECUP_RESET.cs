/*
 * Handles the one-way message MSG_CS2G_ZONECUP_RESET by passing its data to CupMatchSystem on the
 * CupMatchComponent instance.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_CS2G_ZONECUP_RESET : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_CS2G_ZONECUP_RESET;
        protected override ETTask Process(DData args)
        {
            return CupMatchSystem.MSG_CS2G_ZONECUP_RESET(SingleComponent<CupMatchComponent>.Instance, args);
        }
    }
}
