// Stand-in for the account server: its login check (2001) asks the platform stand-in whether the
// token is the one registered for the user, and its anti-addiction reports (2002-2004) are recorded.
using System.Net;
using ETModel;

namespace ETModel
{
    public class AccountServerComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public class CMD_L2A_VERIFY_LOGIN : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_L2A_VERIFY_LOGIN;

        public override async ETTask<DData> Handle(DData args)
        {
            string userId = args.QueryString("userId");
            var form = $"userId={WebUtility.UrlEncode(userId)}&token={WebUtility.UrlEncode(args.QueryString("token"))}";
            if (await HttpX.PostFormAsync("https://account.server/verify", form) != "1")
            {
                return ResponseUtil.CommonError(nameof(Message.Server_Login_CheckFailed));
            }
            return new DData("user", new DData("userId", userId));
        }
    }

    public class MSG_G2A_REPORT_LOGIN : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2A_REPORT_LOGIN;
        protected override ETTask Process(DData args) => SingleComponent<AccountServerComponent>.Instance.Note(nameof(MSG_G2A_REPORT_LOGIN), args);
    }

    public class MSG_G2A_REPORT_LOGOUT : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2A_REPORT_LOGOUT;
        protected override ETTask Process(DData args) => SingleComponent<AccountServerComponent>.Instance.Note(nameof(MSG_G2A_REPORT_LOGOUT), args);
    }

    public class MSG_G2A_REPORT_CHARGE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2A_REPORT_CHARGE;
        protected override ETTask Process(DData args) => SingleComponent<AccountServerComponent>.Instance.Note(nameof(MSG_G2A_REPORT_CHARGE), args);
    }
}
