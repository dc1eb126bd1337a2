/*
 * Serves the "/jpmall/" recharge endpoints for the Manager app: an account's role list, one role's
 * details, a role's purchasable products and order creation. Each handler reads the request data,
 * checks an MD5 signature that BuildSign makes from the parameters and the secret, validates the
 * ids it needs, and then hands off to inherited HttpEmallService helpers. The ResolveRole and
 * ResolveOrder overrides reshape role and order data into this store's snake_case field names.
 * Replies come from the Error set up in the constructor with "ret", "msg" and 0, and any exception
 * is logged and answered with UnknownError.
 */
using System;
using System.Net;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// 海外充值订单服务接口
    /// </summary>
    [HttpHandler(AppType.Manager, "/jpmall/")]
    public class HttpJPMallService : HttpEmallService
    {
        /// <summary>
        /// HttpUSMallService overrides only this property, so it shares every handler and reply
        /// shape defined here.
        /// </summary>
        protected override string Channel => ChannelHelper.Format(GameChannel.App);
        protected override string Store => "jp";

        /// <summary>
        /// Ignores appId and returns the same secret for every request, so it never yields null and
        /// these handlers have no InvalidAppId branch.
        /// </summary>
        protected override string GetSecret(int appId = 0) {
            return "YOUR_JP_MALL_SECRET";
        }
        public HttpJPMallService() {
            Response = new Error("ret", "msg", 0);
        }
        #region 实现

        /// <summary>
        /// 角色列表
        /// 通过账号ID获取所有区的所有角色ID及角色相关信息
        /// </summary>
        [Get("roles")]
        [Post("roles")]
        public async ETTask<string> GetRoleList(HttpListenerRequest request, CpuProfiler profiler) {
            try {
                var args = GetRequestData(request, nameof(GetRoleList));

                var secret = GetSecret();
                // The signature is checked before any field is read, so a request with a bad
                // signature and no user_id gets BadSignature, not InvalidUserId.
                if (!CheckSign(nameof(GetRoleList), args, secret)) return Response.BadSignature;

                var userId = args.QueryString("user_id");
                if (string.IsNullOrEmpty(userId)) return Response.InvalidUserId;

                // BuildAccount gets only the user id here, with no app id or channel.
                var account = BuildAccount(userId);
                return await GetRoleListAsync(account, "data");
            }
            catch (Exception e) {
                Log.Error(e);
                return Response.UnknownError;
            }
        }

        /// <summary>
        /// 角色信息
        /// 通过角色ID查询角色信息
        /// </summary>
        [Get("roleInfo")]
        [Post("roleInfo")]
        public async ETTask<string> GetRoleInfo(HttpListenerRequest request, CpuProfiler profiler) {
            try {
                var args = GetRequestData(request, nameof(GetRoleInfo));

                var secret = GetSecret();
                if (!CheckSign(nameof(GetRoleInfo), args, secret)) return Response.BadSignature;

                var roleId = args.QueryString("role_id");
                if (string.IsNullOrEmpty(roleId)) return Response.InvalidRoleId;
                // The game server is found from the role id itself through RadixHelper.AppId, so a
                // role id that maps to no configured server is rejected as an invalid role.
                var config = GameServerConfigCategory.Instance.Get(RadixHelper.AppId(roleId));
                if (config == null) return Response.InvalidRoleId;

                var distId = args.QueryInt("server_id");
                // A server_id of 0 or less skips the check, and a positive one must equal the
                // role's DistId; for a role on dist 12, server_id 13 gives InvalidDistId.
                if (distId > 0 && distId != config.DistId) return Response.InvalidDistId;

                return await GetRoleInfoAsync(roleId, "data");
            }
            catch (Exception e) {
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

                var secret = GetSecret();
                if (!CheckSign(nameof(GetRoleInfo), args, secret)) return Response.BadSignature;

                var roleId = args.QueryString("role_id");
                if (string.IsNullOrEmpty(roleId)) return Response.InvalidRoleId;
                var config = GameServerConfigCategory.Instance.Get(RadixHelper.AppId(roleId));
                if (config == null) return Response.InvalidRoleId;

                var distId = args.QueryInt("server_id");
                if (distId > 0 && distId != config.DistId) return Response.InvalidDistId;

                return await GetProductListAsync(roleId, "data");
            }
            catch (Exception e) {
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

                var secret = GetSecret();
                if (!CheckSign(nameof(GetRoleInfo), args, secret)) return Response.BadSignature;

                var roleId = args.QueryString("role_id");
                if (string.IsNullOrEmpty(roleId)) return Response.InvalidRoleId;

                var productId = args.QueryString("product_id");
                if (string.IsNullOrEmpty(productId)) return Response.InvalidProductId;

                // price and total_fee are passed on without range checks, and currency falls back
                // to "JPY".
                var price = args.QueryInt("price");
                var totalFee = args.QueryInt("total_fee");
                var currency = args.QueryString("currency", "JPY");

                // No server lookup or server_id check is done before the order is built.
                return await BuildOrderAsync(roleId, productId, currency, price, totalFee, "data");
            }
            catch (Exception e) {
                Log.Error(e);
                return Response.UnknownError;
            }
        }


        /// <summary>
        /// The MD5 covers the parameters as an HTTP query string with the secret appended directly
        /// and no separator, e.g. "a=1&amp;b=2" with secret s hashes "a=1&amp;b=2s".
        /// </summary>
        protected override string BuildSign(DData args, string secret) {
            return Security.MD5((args.ToHttpParam() + secret));
        }

        protected override DData ResolveRole(GameServerConfig config, DData data)
        {
            // Maps a game-server role record (id, name, level) to role_id, role_name and
            // role_level, and adds the server's DistIdStr and Name so each row names its server.
            var role = new DData(5);
            role.Set("role_id", data.QueryString("id"));
            role.Set("role_name", data.QueryString("name"));
            role.Set("role_level", data.QueryInt("level"));
            role.Set("server_id", config.DistIdStr);
            role.Set("server_name", config.Name);
            return role;
        }

        protected override DData ResolveOrder(DData data)
        {
            // Exposes the created order's billNo as out_trace_no, notifyUrl as callback_url and
            // extend as callback_params.
            var order = new DData(3);
            order.Set("out_trace_no", data.QueryString("billNo"));
            order.Set("callback_url", data.QueryString("notifyUrl"));
            order.Set("callback_params", data.QueryString("extend"));
            return order;
        }


        #endregion
    }
}
