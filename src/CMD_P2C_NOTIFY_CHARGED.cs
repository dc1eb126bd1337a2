/*
 * Inner command that hands a charged notice to ChargeServerSystem.NotifyCharged on the single
 * ChargeServerComponent; HttpEmallService.NotifyCharged is the sender of this command.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_P2C_NOTIFY_CHARGED : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_P2C_NOTIFY_CHARGED;

        public override ETTask<DData> Handle(DData args)
        {
            return ChargeServerSystem.NotifyCharged(SingleComponent<ChargeServerComponent>.Instance, args);
        }
    }
}
