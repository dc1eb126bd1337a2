/*
 * Handles the one-way message MSG_A2M_REPORT_STATE by passing its data to
 * ManagerServerSystem.MSG_REPORT_STATE; no reply data is produced.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_A2M_REPORT_STATE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_A2M_REPORT_STATE;
        protected override ETTask Process(DData args)
        {
            return ManagerServerSystem.MSG_REPORT_STATE(SingleComponent<ManagerServerComponent>.Instance, args);
        }
    }
}
