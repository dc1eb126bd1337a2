/*
 * Inner commands for store charging: a charge check, order building and a refund callback. Each
 * binds its message ID to a ChargeComponentSystem handler and passes it the single ChargeComponent
 * with the raw DData. It then returns the handler's reply task without reading the payload itself.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_P2G_EMALL_CHECK_CHARGE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_P2G_EMALL_CHECK_CHARGE;
        public override ETTask<DData> Handle(DData args)
        {
            return ChargeComponentSystem.CMD_P2G_EMALL_CHECK_CHARGE(
                SingleComponent<ChargeComponent>.Instance, args);
        }
    }

    /// <summary>
    /// Order building shares the component instance with the charge check, so both see the same
    /// ChargeComponent object.
    /// </summary>
    public class CMD_P2G_EMALL_BUILD_ORDER : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_P2G_EMALL_BUILD_ORDER;
        public override ETTask<DData> Handle(DData args)
        {
            return ChargeComponentSystem.CMD_P2G_EMALL_BUILD_ORDER(
                SingleComponent<ChargeComponent>.Instance, args);
        }
    }

    //退款回调
    public class CMD_P2G_STORE_REFUND : AInnerCommand
    {
        /// <summary>
        /// Refunds go to the same ChargeComponent instance as charges and orders, not to a separate
        /// component.
        /// </summary>
        public override ushort MsgID => IMSGID.CMD_P2G_STORE_REFUND;
        public override ETTask<DData> Handle(DData args)
        {
            return ChargeComponentSystem.CMD_P2G_STORE_REFUND(
                SingleComponent<ChargeComponent>.Instance, args);
        }
    }
}
