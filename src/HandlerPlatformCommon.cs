/*
 * Platform-facing inner commands. One is a role query that reuses the login component's login-role
 * handler. The other is an online check that builds its reply here from app settings and an online
 * count.
 */
using ETModel;
using ETModel.Config;

namespace ETHotfix
{
    public class CMD_P2G_QUERY_ROLE_INFO : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_P2G_QUERY_ROLE_INFO;
        public override ETTask<DData> Handle(DData args)
        {
            // This calls the L2G login-role handler, so the reply matches CMD_L2G_QUERY_LOGIN_ROLE
            // for the same arguments.
            return LoginComponentSystem.CMD_L2G_QUERY_LOGIN_ROLE(
                SingleComponent<LoginComponent>.Instance, args);
        }
    }

    public class CMD_P2G_QUERY_ONLINE : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_P2G_QUERY_ONLINE;
        public override ETTask<DData> Handle(DData args)
        {
            // The server counts as open only if an open time is set and reached. An OpenTime of 0,
            // or one later than now, gives false.
            var open = App.OpenTime > 0 && App.OpenTime <= DateMgr.Game.Now;
            // If no platform argument is given, null is passed to CountOnline.
            var number = PriteToPublisher.CountOnline(args.QueryString("platform", null));
            return ETTask.FromResult(new DData("dist", App.DistId, "open", open, "number", number), false);
        }
    }
}
