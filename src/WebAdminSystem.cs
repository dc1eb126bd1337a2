/*
 * Handles the manager's web admin calls as extension methods on WebAdminComponent. Request looks
 * up a command name in a fixed table and runs its function. Audit records each mail operation once
 * under its transaction id, then sends it to the game server that the role maps to, and turns any
 * failure into an OperFailed result. The stored records make a repeated delivery of the same
 * operation answer success without being sent again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ETModel;

namespace ETHotfix
{
    /// <summary>The manager's web admin: named commands (1006) and audited mail operations (3005 / 3006).</summary>
    public static class WebAdminSystem
    {
        public const int UnknownCommand = 1001;
        public const int OperFailed = 1002;

        /// <summary>
        /// Keys match exactly and case-sensitively. SetFilterWord reads type and content from args;
        /// the other two commands ignore args and wrap the returned text in a code 0 result.
        /// </summary>
        private static readonly Dictionary<string, Func<DData, ETTask<DData>>> commands = new Dictionary<string, Func<DData, ETTask<DData>>>
        {
            ["SetFilterWord"] = args => SingleComponent<WordFilterComponent>.Instance.SetFilterWordAsync(args.QueryString("type"), args.QueryString("content")),
            ["SyncPackageInfo"] = async _ => Summary(await PriteToPublisher.SyncPackageInfoAsync()),
            ["QueryWhitelist"] = async _ => Summary(await PriteToPublisher.QueryWhitelistAsync()),
        };

        private static DData Summary(string text) => new DData("code", 0, "msg", text);

        /// <summary>Runs the web-admin command cmd with its args.</summary>
        public static async ETTask<DData> Request(this WebAdminComponent self, string cmd, DData args)
        {
            if (cmd == null || !commands.TryGetValue(cmd, out var command))
            {
                return AdminResult.Error(UnknownCommand, $"unknown command {cmd}");
            }
            // Missing args become an empty DData, so commands can read fields without a null
            // check.
            return await command(args ?? new DData());
        }

        /// <summary>
        /// Keeps the operation as an AdminAuditLog under its "_tid" and sends it to the game server
        /// of "role"; an operation whose "_tid" was audited before answers success and is not sent again.
        /// </summary>
        public static async ETTask<DData> Audit(this WebAdminComponent self, string action, DData args)
        {
            string tid = args.QueryString("_tid");
            string role = args.QueryString("role");
            // Both _tid and role are required; without them the argument error is returned and
            // nothing is stored.
            if (string.IsNullOrEmpty(tid) || string.IsNullOrEmpty(role))
            {
                return AdminResult.Argument;
            }
            // The lock makes the lookup and the store one step, so two calls with the same _tid on
            // this component cannot both pass the check and both send.
            await self.AuditLock.WaitAsync();
            try
            {
                if ((await Mongo.Admin.FindManyAsync<AdminAuditLog>(l => l.Id == tid)).Count > 0)
                {
                    return new DData("code", 0, "msg", $"{tid} done before");
                }
                // The log is stored before the send, so once a _tid is recorded, a retry with it
                // answers "done before" whatever the send's outcome was.
                var log = new AdminAuditLog { Id = tid, Action = action, Args = args.ToString(), Time = DateMgr.Game.Now };
                await Mongo.Admin.ReplaceAsync<AdminAuditLog>(l => l.Id == tid, log, true);
            }
            finally
            {
                self.AuditLock.Release();
            }
            // When no server has the app id derived from role, game is null, and null is passed on
            // as the address.
            var game = GameServerConfigCategory.Instance.Get(RadixHelper.AppId(role));
            var oper = new DData();
            // oper starts empty, takes args through Copy, and then gets "oper" set to the action
            // name.
            oper.Copy(args);
            oper.Set("oper", action);
            var result = await InnerCommand.Send(game?.InnerIPPort, IMSGID.CMD_M2A_ADMIN_OPER, oper);
            // A non-success reply becomes an OperFailed error whose text comes from
            // ErrType.GetErrorDesc.
            return ErrType.IsSuccess(result) ? result : AdminResult.Error(OperFailed, ErrType.GetErrorDesc(result));
        }
    }
}
