/*
 * Serves the "/webpay/" recharge endpoints: an account's role list, a role's product list and
 * order creation. Every handler first looks up the secret for the request's appId in a fixed table
 * and answers InvalidAppId for unknown ids. It then checks the MD5 signature that BuildSign makes
 * from the parameters, "&" and that secret. Roles and orders are reshaped through the ResolveRole
 * and ResolveOrder overrides into camelCase fields. Replies come from the Error built in the
 * constructor with "code", "msg" and 1, and exceptions are logged and answered with UnknownError.
 */
using System.Collections.Generic;
using System.Net;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// QQ充值订单服务接口
    /// </summary>
    [HttpHandler(AppType.Manager, "/webpay/")]
    public class HttpQQMallService : HttpEmallService
    {
        protected override string Channel => ChannelHelper.Format(GameChannel.QQ);
        protected override string Store => "qqsy";

        protected readonly string DefaultSecret = "YOUR_QQ_DEFAULT_SECRET";
        /// <summary>
        /// GetSecret looks only in this table, so any appId not listed here gets null.
        /// </summary>
        protected readonly Dictionary<int, string> AppSecrets =
            new Dictionary<int, string> {
                { 1417, "YOUR_QQ_APP_1417_SECRET" },
                { 1418, "YOUR_QQ_APP_1418_SECRET" },
                { 1429, "YOUR_QQ_DEFAULT_SECRET" },
            };

        public HttpQQMallService() {
            Response = new Error("code", "msg", 1);
        }

        #region 实现

        /// <summary>
        /// 角色列表
        /// 通过账号ID获取所有区的所有角色ID
        /// </summary>
        [Get("roles")]
        [Post("roles")]
        public async ETTask<string> GetRoleList(HttpListenerRequest request, CpuProfiler profiler) {
            try {
                var args = GetRequestData(request, nameof(GetRoleList));

                var appId = args.QueryInt("appId");
                var secret = GetSecret(appId);
                if (secret == null) return Response.InvalidAppId;
                if (!CheckSign(nameof(GetRoleList), args, secret)) return Response.BadSignature;

                var userId = args.QueryString("userId");
                if (string.IsNullOrEmpty(userId)) return Response.InvalidUserId;

                var channel = args.QueryString("channel");
                // channel is required here and is passed to BuildAccount together with userId and
                // appId.
                if (string.IsNullOrEmpty(channel)) return Response.InvalidChannelId;

                var account = BuildAccount(userId, appId, channel);
                return await GetRoleListAsync(account, "roles");
            }
            catch (System.Exception e) {
                Log.Error(e);
                return Response.UnknownError;
            }
        }

        /// <summary>
        /// 商品列表信息
        /// 查询购买商品信息
        /// </summary>
        [Get("products")]
        [Post("products")]
        public async ETTask<string> GetProductList(HttpListenerRequest request, CpuProfiler profiler) {
            try {
                var args = GetRequestData(request, nameof(GetProductList));

                var appId = args.QueryInt("appId");
                var secret = GetSecret(appId);
                if (secret == null) return Response.InvalidAppId;
                if (!CheckSign(nameof(GetProductList), args, secret)) return Response.BadSignature;

                var distStr = args.QueryString("serverId");
                // serverId must parse as an int and name a configured dist, so "abc" and an
                // unconfigured number both give InvalidDistId; the config is only checked to
                // exist.
                if (!int.TryParse(distStr, out int distId))
                    return Response.InvalidDistId;
                var config = GameServerConfigCategory.Instance.GetDist(distId);
                if (config == null) return Response.InvalidDistId;

                var roleId = args.QueryString("roleId");
                if (string.IsNullOrEmpty(roleId)) return Response.InvalidRoleId;

                return await GetProductListAsync(roleId, "products");
            }
            catch (System.Exception e) {
                Log.Error(e);
                return Response.UnknownError;
            }
        }

        /// <summary>
        /// 订单创建
        /// </summary>
        [Get("newOrder")]
        [Post("newOrder")]
        public async ETTask<string> BuildOrder(HttpListenerRequest request, CpuProfiler profiler) {
            try {
                var args = GetRequestData(request, nameof(BuildOrder));

                var appId = args.QueryInt("appId");
                var secret = GetSecret(appId);
                if (secret == null) return Response.InvalidAppId;
                if (!CheckSign(nameof(BuildOrder), args, secret)) return Response.BadSignature;

                var distStr = args.QueryString("serverId");
                if (!int.TryParse(distStr, out int distId)) return Response.InvalidDistId;
                var config = GameServerConfigCategory.Instance.GetDist(distId);
                if (config == null) return Response.InvalidDistId;

                var roleId = args.QueryString("roleId");
                if (string.IsNullOrEmpty(roleId)) return Response.InvalidRoleId;

                var productId = args.QueryString("productId");
                if (string.IsNullOrEmpty(productId)) return Response.InvalidProductId;

                // Currency is always "CNY", price and total fee are passed as 0, and the reply
                // uses the "result" key.
                return await BuildOrderAsync(roleId, productId, "CNY", 0, 0, "result");
            }
            catch (System.Exception e) {
                Log.Error(e);
                return Response.UnknownError;
            }
        }

        /// <summary>
        /// Role rows carry roleId, roleLevel and roleName, plus the server's numeric DistId and its
        /// Name.
        /// </summary>
        protected override DData ResolveRole(GameServerConfig config, DData data) {
            var args = new DData(5);
            args.Set("roleId", data.QueryString("id"));
            args.Set("roleLevel", data.QueryInt("level"));
            args.Set("roleName", data.QueryString("name"));
            args.Set("serverId", config.DistId);
            args.Set("serverName", config.Name);
            return args;
        }

        /// <summary>
        /// Only billNo, as cpOrderID, and extend, as callBackInfo, are returned.
        /// </summary>
        protected override DData ResolveOrder(DData data) {
            var args = new DData(2);
            args.Set("cpOrderID", data.QueryString("billNo"));
            args.Set("callBackInfo", data.QueryString("extend"));
            return args;
        }

        protected override string GetSecret(int appId = 0) {
            // Lookup is by exact appId. A miss is logged only when emall tracing is on, and the
            // null tells the handler to answer InvalidAppId.
            if (AppSecrets.TryGetValue(appId, out var secret)) return secret;
            if (Tracer.Http.EnableEmall) Log.Info($"{nameof(HttpQQMallService)}.{nameof(GetSecret)}: {appId}");
            return null;
        }

        protected override string BuildSign(DData args, string secret) {
            // The MD5 covers the parameters as a query string, then "&", then the secret, e.g.
            // "a=1&b=2" with secret s hashes "a=1&b=2&s".
            return Security.MD5(args.ToHttpParam() + "&" + secret);
        }

        #endregion
    }
}
