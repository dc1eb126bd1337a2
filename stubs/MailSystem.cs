// Stand-in for the game's mail rules: the rules that would deliver a mail (a config mail "id", or one
// with its attachments) are not part of this code. Each mail is recorded (and logged) on the component
// under its oper, and kept on the role (Role.Mails).
using ETModel;

namespace ETModel
{
    public class MailComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class MailSystem
    {
        public static async ETTask<DData> SendMail(this MailComponent self, DData args)
        {
            var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(args.QueryString("role").UID());
            if (player == null)
            {
                return AdminResult.Error(AdminSystem.RoleNotFound, "role not found");
            }
            var mail = new DData();
            mail.Copy(args);
            await self.Note(args.QueryString("oper"), mail);
            lock (player.Role)
            {
                player.Role.Mails.Add(mail);
            }
            await Mongo.Admin.ReplaceAsync<Role>(r => r.Guid == player.Role.Guid, player.Role, true);
            return AdminResult.Success();
        }
    }
}
