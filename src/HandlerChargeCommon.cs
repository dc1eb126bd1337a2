/*
 * Two inner commands for the charge flow, a charged notice and a reward request. Each passes its
 * DData payload to the single ChargeComponent and returns that handler's reply task unchanged.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_C2G_NOTIFY_CHARGED : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_C2G_NOTIFY_CHARGED;
        public override ETTask<DData> Handle(DData args)
        {
            return ChargeComponentSystem.CMD_C2G_NOTIFY_CHARGED(
                SingleComponent<ChargeComponent>.Instance, args);
        }
    }

    /// <summary>
    /// Uses the same ChargeComponent instance as the charged notice above, so both handlers work on
    /// one component object.
    /// </summary>
    public class CMD_C2G_REQUEST_REWARD : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_C2G_REQUEST_REWARD;
        public override ETTask<DData> Handle(DData args)
        {
            return ChargeComponentSystem.CMD_C2G_REQUEST_REWARD(
                SingleComponent<ChargeComponent>.Instance, args);
        }
    }
}
