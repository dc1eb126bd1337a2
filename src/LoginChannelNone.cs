/*
 * Default login channel. Outside stress mode, it sends account, userId and token to the Login app
 * as a LoginOne inner command, merges the returned user into args' _user, and then syncs the local
 * account. The report hooks post anti-addiction login, logout and charge notices to the Login app
 * only when App.EnableAntiAddiction is on, and they await no reply.
 */
using ETModel;

namespace ETHotfix
{
    public class LoginChannelNone : ILoginChannel
    {
        public override string Channel => ChannelHelper.Format(GameChannel.None);
        public override async ETTask<string> CheckLogin(string account, int distId, DData args)
        {
            DData user = args.QueryData("_user");
            DData data = new DData("account", account, "userId", args.Query("userId"), "token", args.QueryString("token"));
            // Stress mode skips the remote check, so the client's own _user data is used as is.
            if (!App.Options.IsStressMode)
            {
                DData response = await InnerCommand.Send(AppType.Login, (ushort)InnerMsgType.LoginOne, data);
                if (!ErrType.IsSuccess(response))
                {
                    // A failed response ends the login with that response's error description.
                    return ErrType.GetErrorDesc(response);
                }

                user.Copy(response.QueryData("user"));
            }
            // Stores the merged user back under _user so later readers of args see it.
            args.Set("_user", user);

            var reason = await LoginServerComponentSystem.SyncLocalAccount(SingleComponent<LoginServerComponent>.Instance, account, distId, user);
            return reason;
        }

        public override void ReportLogin(Player player)
        {
            if (App.EnableAntiAddiction)
            {
                // Post does not wait for a reply; dist tags the record with this server's
                // App.DistId.
                InnerCommand.Post(AppType.Login, (ushort)InnerMsgType.AntiAddictionLogin, new DData("account", player.Account, "uid", player.ActorId, "dist", App.DistId));
            }
        }

        public override void ReportLogout(Player player)
        {
            if (App.EnableAntiAddiction)
            {
                InnerCommand.Post(AppType.Login, (ushort)InnerMsgType.AntiAddictionLogout, new DData("account", player.Account, "uid", player.ActorId));
            }
        }

        /// <summary>
        /// amount is forwarded as given; nothing is posted when anti-addiction is off.
        /// </summary>
        public override void ReportCharge(Player player, int amount)
        {
            if (App.EnableAntiAddiction)
            {
                InnerCommand.Post(AppType.Login, (ushort)InnerMsgType.AntiAddictionReportCharge, new DData("account", player.Account, "amount", amount));
            }
        }
    }
}
