using System;
using System.Collections.Generic;
using ETModel;

namespace ETHotfix
{
    /// <summary>The admin operations a server runs for the manager (1005 / 1007), named by "oper".</summary>
    public static class AdminSystem
    {
        public const int UnknownOper = 1101;
        public const int RoleNotFound = 1102;

        private static readonly Dictionary<string, Func<DData, ETTask<DData>>> opers = new Dictionary<string, Func<DData, ETTask<DData>>>
        {
            [nameof(AdminOper.SetFilterWord)] = args =>
            {
                SingleComponent<WordFilterComponent>.Instance.SetFilterWord(args.QueryString("key"), args.QueryString("value"));
                return ETTask.FromResult(AdminResult.Success(), false);
            },
            [nameof(AdminOper.SendMailRoleConfig)] = SendMail,
            [nameof(AdminOper.SendMailRoleAttach)] = SendMail,
        };

        public static async ETTask<DData> Handle(this AdminComponent self, DData args)
        {
            string oper = args.QueryString("oper");
            if (oper == null || !opers.TryGetValue(oper, out var run))
            {
                return AdminResult.Error(UnknownOper, $"unknown oper {oper}");
            }
            return await run(args);
        }

        /// <summary>
        /// The mail (a config mail "id", or one with its attachments) is recorded on the role; the
        /// game's mail rules that would deliver it are not part of this code.
        /// </summary>
        private static async ETTask<DData> SendMail(DData args)
        {
            var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(args.QueryString("role").UID());
            if (player == null)
            {
                return AdminResult.Error(RoleNotFound, "role not found");
            }
            var mail = new DData();
            mail.Copy(args);
            lock (player.Role)
            {
                player.Role.Mails.Add(mail);
            }
            await Mongo.Admin.ReplaceAsync<Role>(r => r.Guid == player.Role.Guid, player.Role, true);
            return AdminResult.Success();
        }
    }
}
