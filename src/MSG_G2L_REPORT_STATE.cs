/*
 * Handles the one-way message MSG_G2L_REPORT_STATE by passing its data to
 * LoginServerComponentSystem on the LoginServerComponent instance, without reply data.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_G2L_REPORT_STATE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2L_REPORT_STATE;
        protected override ETTask Process(DData args)
        {
            return LoginServerComponentSystem.MSG_G2L_REPORT_STATE(SingleComponent<LoginServerComponent>.Instance, args);
        }
    }
}
