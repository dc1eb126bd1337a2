/*
 * Handles two inbound callbacks under "/priteto/": an award callback that grants a reward mail to
 * a player's role, and an online query that lists which servers are open for a package's platform.
 * Both verify a signature from the "time" and "sign" headers through
 * PriteToServerConfig.CheckNotifySign, over the raw body for awards and over an empty string for
 * the online query. An award must pass ParseAward, then the server lookup, then OwnsRole, and only
 * then is the grant sent to the server's manager with a transaction id derived from awardId.
 * Replies are small JSON objects with code "0" for success, or "1" with a reason.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// 雷电海外服端回调
    /// /priteto/award  发奖回调（per award）
    /// /priteto/online 服务器在线查询（per package）
    /// 时间戳放在 time 请求头
    /// </summary>
    [HttpHandler(AppType.Manager, "/priteto/")]
    public class HttpPriteToService: AHttpHandler
    {
        internal const string SUCCESS = "{\"code\":\"0\",\"msg\":\"success\"}";
        /// <summary>
        /// Prefixed to awardId to form the transaction id sent with the grant, so a given award id
        /// always maps to the same transaction id.
        /// </summary>
        internal const string AwardTransactionPrefix = "ldaward-";

        internal static string Failed(string reason) {
            return new DData("code", "1", "msg", reason).ToString();
        }

        /// <summary>
        /// 发奖回调，cpUid 既是玩家的唯一标识也用于验签
        /// </summary>
        [Post("award")]
        public async ETTask<string> GiveAward(HttpListenerRequest request, CpuProfiler profiler) {
            try {
                var content = await GetPostDataAsync(request);
                // The signature is checked over the raw body text before parsing, so the text that
                // was signed is exactly what was received.
                if (!PriteToServerConfig.CheckNotifySign(content, request.Headers["time"], request.Headers["sign"])) {
                    Log.Warning($"[PriteTo] award bad sign: {content}");
                    return Failed("bad sign");
                }
                var args = DData.RestoreJson(content);

                Award award;
                // ParseAward returns null when every field is valid; a non-null string is the
                // rejection reason and is echoed back to the caller.
                if (ParseAward(args, out award) is { } reason) {
                    Log.Warning($"[PriteTo] award rejected ({reason}): {content}");
                    return Failed(reason);
                }

                // serverId selects the dist directly, and an id with no configuration is refused
                // before any role lookup.
                var server = GameServerConfigCategory.Instance.GetDist(award.Dist);
                if (server == null) {
                    Log.Warning($"[PriteTo] award {award.AwardId} unknown serverId {award.Dist}");
                    return Failed("unknown serverId");
                }

                if (!await OwnsRole(server, award.CpUid, award.RoleId)) {
                    Log.Warning($"[PriteTo] award {award.AwardId} role {award.RoleId} not owned by cpUid {award.CpUid} on {award.Dist}");
                    return Failed("role not found");
                }

                // awardCode becomes the mail id, so the grant names the role, the mail and the
                // dist.
                var body = new DData("role", award.RoleId,
                                     "id", award.MailId,
                                     "dist", award.Dist);
                WebAdminApi.SetTransactionId(body, AwardTransactionPrefix + award.AwardId);
                var r = await InnerCommand.Send(server.ManagerServer.InnerIPPort, MsgId.ReqManagerOperatePlayerByAccountOnLineServerId, body);
                // Both the transport result and the admin operation's own result must report
                // success.
                if (!ErrType.IsSuccess(r) || !AdminResult.IsSuccess(r)) {
                    Log.Warning($"[PriteTo] award {award.AwardId} grant failed: {r}");
                    return Failed("grant failed");
                }

                // activityCode and serialNumber are only logged, never validated.
                Log.Info($"[PriteTo] award {award.AwardId} ({args.QueryString("activityCode")}/{args.QueryString("serialNumber")}) "
                       + $"mail {award.MailId} -> {award.RoleId}@{award.Dist}");
                return SUCCESS;
            }
            catch (Exception ex) {
                Log.Error(ex);
                return Failed("server error");
            }
        }

        /// <summary>
        /// Once ParseAward returns null, the three strings are non-blank and Dist and MailId are
        /// positive.
        /// </summary>
        internal struct Award
        {
            public string AwardId;
            public string CpUid;
            public string RoleId;
            public int Dist;
            public int MailId;
        }

        /// <summary>
        /// 校验发奖回调正文的字段，返回的Value中若不为null则代表了拒绝的原因
        /// </summary>
        internal static string ParseAward(DData args, out Award award) {
            // award starts as default, so callers see zeroed fields on every early return.
            award = default;
            if (args == null) return "bad body";

            award.AwardId = args.QueryString("awardId");
            if (string.IsNullOrWhiteSpace(award.AwardId)) return "awardId required";
            award.CpUid = args.QueryString("cpUid");
            if (string.IsNullOrWhiteSpace(award.CpUid)) return "cpUid required";
            award.RoleId = args.QueryString("roleId");
            if (string.IsNullOrWhiteSpace(award.RoleId)) return "roleId required";

            // NumberStyles.None allows digits only, so "12" passes but "+12", " 12" and "1,2"
            // fail; zero is rejected as well.
            if (!int.TryParse(args.QueryString("serverId"), NumberStyles.None, CultureInfo.InvariantCulture, out award.Dist) || award.Dist <= 0) {
                return "bad serverId";
            }
            // awardCode 即奖励邮件ID
            if (!int.TryParse(args.QueryString("awardCode"), NumberStyles.None, CultureInfo.InvariantCulture, out award.MailId) || award.MailId <= 0) {
                return "unknown awardCode";
            }
            return null;
        }

        /// <summary>
        /// 核对cpUid当前在目标分区实际绑定的游戏内角色是否就是发奖回调请求的角色roleId，防止构造Uid刷任意角色
        /// </summary>
        private static async ETTask<bool> OwnsRole(GameServerConfig dist, string cpUid, string roleId) {
            // cpUid is mapped to a game user id first, and an unmapped uid fails without
            // contacting any server.
            var gameUserId = LoginChannelUS.GameUserId(cpUid);
            if (gameUserId == null) return false;
            // The login server returns the role bound to that account on the given dist, and only
            // an exact string match with roleId passes.
            var r = await InnerCommand.Send(dist.LoginServer.InnerIPPort, MsgId.ReqRoleInfoByAccountOnLineServerId,
                                            new DData("account", ChannelHelper.FormatAccount(gameUserId, GameChannel.PriteTo),
                                                      "dist", dist.DistIdStr));
            return ErrType.IsSuccess(r) && r.QueryString("role") == roleId;
        }

        /// <summary>
        /// 查询指定包对应平台下已开放的分区及其开服名次
        /// </summary>
        [Get("online")]
        public async ETTask<string> QueryOnline(HttpListenerRequest request, CpuProfiler profiler) {
            try {
                // The package is resolved before the signature check, so an unknown packageId is
                // reported as such even when the signature is bad.
                var config = PriteToServerConfig.ForPackageId(request.QueryString["packageId"]);
                if (config == null) {
                    Log.Warning("[PriteTo] online unknown packageId " + request.QueryString["packageId"]);
                    return Failed("unknown packageId");
                }
                // The signature covers an empty string here, together with the time and sign
                // headers.
                if (!PriteToServerConfig.CheckNotifySign(string.Empty, request.Headers["time"], request.Headers["sign"])) {
                    Log.Warning($"[PriteTo] online bad sign for package {config.PackageId}");
                    return Failed("bad sign");
                }

                var rows = new List<DData>();
                // Starts one query per enabled server and awaits them all; rows are appended as
                // replies arrive, which is why they are sorted by serverId afterwards.
                using (var task = MultiTask.Create()) {
                    foreach (var server in GameServerConfigCategory.Instance.Dists.Values) {
                        if (server.Disable) continue;
                        task.Add(QueryOnlineAsync(server, config.Platform, rows));
                    }
                    await task.Run();
                }
                rows.Sort((a, b) => a.QueryInt("serverId").CompareTo(b.QueryInt("serverId")));
                return Serializer.JsonText.Serialize(rows, multiline: false);
            }
            catch (Exception e) {
                Log.Error(e);
                return Failed("server error");
            }
        }

        /// <summary>
        /// 请求指定分区指定平台的开服名次
        /// 分区未能响应则为不开启
        /// </summary>
        private static async ETTask QueryOnlineAsync(GameServerConfig dist, string platform, List<DData> rows) {
            var r = await InnerCommand.Send(dist.InnerIPPort, MsgId.ReqServerOpenQueryNumber,
                                            new DData("platform", platform));
            // A server that errors or is not open adds no row, so it is simply absent from the
            // list.
            if (ErrType.IsSuccess(r) && r.QueryBoolean("open")) {
                rows.Add(new DData("serverId", dist.DistId, "number", r.QueryInt("number")));
            }
        }
    }
}
