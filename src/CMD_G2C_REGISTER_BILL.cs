/*
 * Inner command that passes a register-bill request's args unchanged to
 * ChargeServerSystem.RegisterBill on the single ChargeServerComponent and returns its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2C_REGISTER_BILL : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2C_REGISTER_BILL;

        public override ETTask<DData> Handle(DData args)
        {
            return ChargeServerSystem.RegisterBill(SingleComponent<ChargeServerComponent>.Instance, args);
        }
    }
}
