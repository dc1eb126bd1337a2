/*
 * Answers CMD_G2L_QUERY_REGISTERED by getting the registered count for the request's "dist" value
 * synchronously, then replying with it under the key "num".
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2L_QUERY_REGISTERED : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2L_QUERY_REGISTERED;
        public override async ETTask<DData> Handle(DData args)
        {
            int num = LoginServerComponentSystem.GetRegistered(SingleComponent<LoginServerComponent>.Instance, args.QueryInt("dist", 0));
            return new DData("num", num);
        }
    }
}
