/*
 * Dispatches an admin request to a handler chosen by its "oper" field and returns that handler's
 * DData reply. An oper that is missing or not in the table gets an UnknownOper error instead.
 */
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

        /// <summary>
        /// Keys are the AdminOper member names, matched exactly and case-sensitively against
        /// "oper". Both mail opers go through the same MailComponent.SendMail path.
        /// </summary>
        private static readonly Dictionary<string, Func<DData, ETTask<DData>>> opers = new Dictionary<string, Func<DData, ETTask<DData>>>
        {
            [nameof(AdminOper.SetFilterWord)] = args =>
            {
                SingleComponent<WordFilterComponent>.Instance.SetFilterWord(args.QueryString("key"), args.QueryString("value"));
                return ETTask.FromResult(AdminResult.Success(), false);
            },
            [nameof(AdminOper.SendMailRoleConfig)] = args => SingleComponent<MailComponent>.Instance.SendMail(args),
            [nameof(AdminOper.SendMailRoleAttach)] = args => SingleComponent<MailComponent>.Instance.SendMail(args),
        };

        public static async ETTask<DData> Handle(this AdminComponent self, DData args)
        {
            string oper = args.QueryString("oper");
            // The null check comes first because TryGetValue throws on a null key.
            if (oper == null || !opers.TryGetValue(oper, out var run))
            {
                return AdminResult.Error(UnknownOper, $"unknown oper {oper}");
            }
            return await run(args);
        }
    }
}
