/*
 * Base for web-mall HTTP handlers: a subclass supplies its channel, store, reply keys and
 * role/order shaping, and these helpers turn mall requests into inner commands. A single role's
 * game server is found from the app id inside its role id, while role lists ask every dist in
 * turn. Every reply is JSON text built by the Error helper held in Response. Signed requests are
 * checked with CheckSign against BuildSign of their other fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// A web mall: the role list of an account, a role's info and products, and orders, each
    /// through the role's game server (4011, 4008, 3003, 3004), and the charge notice of a paid
    /// order (5003). Each service shapes the replies in its own keys (Response, ResolveRole, ResolveOrder).
    /// </summary>
    public abstract class HttpEmallService : AHttpHandler
    {
        /// <summary>A mall's replies: {codeKey: code, msgKey: msg}, success with the success code.</summary>
        public class Error
        {
            /// <summary>
            /// Key names the mall expects for the code and the message, set together with the code
            /// that mall treats as success.
            /// </summary>
            private readonly string codeKey;
            private readonly string msgKey;
            private readonly int successCode;

            public Error(string codeKey, string msgKey, int successCode)
            {
                this.codeKey = codeKey;
                this.msgKey = msgKey;
                this.successCode = successCode;
            }

            /// <summary>
            /// For example, with keys "ret" and "msg", Build(-4, "invalid_role_id") gives
            /// {"ret":-4,"msg":"invalid_role_id"}.
            /// </summary>
            public string Build(int code, string msg) => new DData(this.codeKey, code, this.msgKey, msg).ToString();

            /// <summary>Success, with the data under key.</summary>
            public string Build(string key, object data) => new DData(this.codeKey, this.successCode, this.msgKey, "success", key, data).ToString();

            public string Success => this.Build(this.successCode, "success");
            public string BadSignature => this.Build(-1, "bad_signature");
            public string InvalidAppId => this.Build(-2, "invalid_app_id");
            public string InvalidUserId => this.Build(-3, "invalid_user_id");
            public string InvalidRoleId => this.Build(-4, "invalid_role_id");
            public string InvalidDistId => this.Build(-5, "invalid_server_id");
            public string InvalidProductId => this.Build(-6, "invalid_product_id");
            public string InvalidChannelId => this.Build(-7, "invalid_channel_id");
            public string UnknownError => this.Build(-99, "unknown_error");

            /// <summary>
            /// The key must be present, because a missing code would read as 0 and could match a
            /// success code of 0.
            /// </summary>
            public bool IsSuccess(DData result) => result != null && result.ContainsKey(this.codeKey) && result.QueryInt(this.codeKey) == this.successCode;
        }

        /// <summary>
        /// Null until a subclass assigns it. Every reply helper below reads it.
        /// </summary>
        protected Error Response;

        protected abstract string Channel { get; }

        /// <summary>The store the mall's orders are built through.</summary>
        protected abstract string Store { get; }

        /// <summary>
        /// A delegate bound to the subclass's ResolveRole, in the shape QueryRoleListAsync takes.
        /// </summary>
        protected Func<GameServerConfig, DData, DData> RoleResolver => this.ResolveRole;

        protected virtual string GetSecret(int appId = 0) => null;

        /// <summary>
        /// The signature is the MD5 of the k=v&amp;k=v text followed by the secret. For example,
        /// fields a=1, b=2 with secret s give MD5("a=1&amp;b=2s").
        /// </summary>
        protected virtual string BuildSign(DData args, string secret) => Security.MD5(args.ToHttpParam() + secret);

        /// <summary>A role's info ({id, name, level, dist}) in the mall's keys.</summary>
        protected abstract DData ResolveRole(GameServerConfig config, DData data);

        /// <summary>An order ({billNo, notifyUrl, extend, ...}) in the mall's keys.</summary>
        protected virtual DData ResolveOrder(DData data) => data;

        /// <summary>
        /// Reads the request through the base parser. When e-mall tracing is on, it also logs the
        /// handler type, the route name and all fields.
        /// </summary>
        protected DData GetRequestData(HttpListenerRequest request, string name)
        {
            var args = base.GetRequestData(request);
            if (Tracer.Http.EnableEmall)
            {
                Log.Info($"{this.GetType().Name} {name}: {args}");
            }
            return args;
        }

        /// <summary>Whether "sign" is BuildSign of the other fields.</summary>
        protected bool CheckSign(string name, DData args, string secret)
        {
            string sign = args.QueryString("sign");
            // The sign field is left out, since the signature covers only the other fields in the
            // order they arrived.
            var signed = new DData(args.Count);
            foreach (var e in args.Where(e => e.Key != "sign"))
            {
                signed.Set(e.Key, e.Value);
            }
            string wanted = this.BuildSign(signed, secret);
            // Upper- and lower-case forms of the same sign both pass. A missing sign reads as null
            // and fails against any non-null wanted value.
            if (!string.Equals(sign, wanted, StringComparison.OrdinalIgnoreCase))
            {
                Log.Info($"{this.GetType().Name} {name}: bad sign {sign}");
                return false;
            }
            return true;
        }

        /// <summary>The account of the mall's user: userId@channel, the mall's channel unless one is given.</summary>
        protected string BuildAccount(string userId, int appId = 0, string channel = null)
        {
            // For example, userId 123 with no channel given becomes "123@" followed by the mall's
            // Channel.
            return $"{userId}@{channel ?? this.Channel}";
        }

        /// <summary>The account's role on every dist, each shaped by resolver; the last error reply when it has none.</summary>
        protected async ETTask<object> QueryRoleListAsync(string account, Func<GameServerConfig, DData, DData> resolver)
        {
            // Dists are asked one at a time in DistId order. Each success is shaped by resolver,
            // and each failure replaces the error kept so far.
            var roles = new List<DData>();
            // Starts as a not-found error, so an empty dist table still yields an error reply.
            DData error = ResponseUtil.CommonError(nameof(Message.User_Player_Not_Found));
            foreach (var config in GameServerConfigCategory.Instance.Dists.Values.OrderBy(c => c.DistId))
            {
                var role = await InnerCommand.Send(config.InnerIPPort, IMSGID.CMD_L2G_QUERY_LOGIN_ROLE, new DData("account", account));
                if (ErrType.IsSuccess(role))
                {
                    roles.Add(resolver(config, role));
                }
                else
                {
                    error = role;
                }
            }
            return roles.Count > 0 ? roles : error;
        }

        protected async ETTask<string> GetRoleListAsync(string account, string key)
        {
            // The type test tells the two result kinds apart, and any error reply becomes
            // InvalidUserId.
            return await this.QueryRoleListAsync(account, this.RoleResolver) is List<DData> roles ? this.Response.Build(key, roles) : this.Response.InvalidUserId;
        }

        protected async ETTask<string> GetRoleInfoAsync(string roleId, string key)
        {
            // The game server is chosen by the app id encoded in the role id.
            var config = GameServerConfigCategory.Instance.Get(RadixHelper.AppId(roleId));
            var role = await InnerCommand.Send(config?.InnerIPPort, IMSGID.CMD_L2G_QUERY_ROLE_INFO, new DData("role", roleId));
            // Every failed reply is reported as InvalidRoleId, whatever its cause.
            return ErrType.IsSuccess(role) ? this.Response.Build(key, this.ResolveRole(config, role)) : this.Response.InvalidRoleId;
        }

        protected async ETTask<string> GetProductListAsync(string roleId, string key)
        {
            var config = GameServerConfigCategory.Instance.Get(RadixHelper.AppId(roleId));
            // The game server's "products" value is passed out under key as it stands.
            var result = await InnerCommand.Send(config?.InnerIPPort, IMSGID.CMD_P2G_EMALL_CHECK_CHARGE, new DData("role", roleId, "store", this.Store));
            return ErrType.IsSuccess(result) ? this.Response.Build(key, result.Query("products")) : this.Response.InvalidRoleId;
        }

        protected async ETTask<string> BuildOrderAsync(string roleId, string productId, string currency, int price, int totalFee, string key)
        {
            var config = GameServerConfigCategory.Instance.Get(RadixHelper.AppId(roleId));
            // Checked here, unlike the info and product lookups, because the overload below reads
            // config.InnerIPPort directly.
            if (config == null)
            {
                return this.Response.InvalidRoleId;
            }
            // This path has neither an order id nor an account, so both go out as null.
            var order = await this.BuildOrderAsync(config, this.BuildOrderArgs(roleId, productId, currency, price, totalFee, null, null));
            // Errors are mapped to the mall's own codes by BuildOrderErrorResponse rather than to
            // one fixed code.
            return ErrType.IsSuccess(order) ? this.Response.Build(key, this.ResolveOrder(order)) : this.BuildOrderErrorResponse(order);
        }

        protected ETTask<DData> BuildOrderAsync(GameServerConfig config, DData args)
        {
            return InnerCommand.Send(config.InnerIPPort, IMSGID.CMD_P2G_EMALL_BUILD_ORDER, args);
        }

        protected DData BuildOrderArgs(string roleId, string product, string currency, int price, int pay, string orderId, string account)
        {
            return new DData("role", roleId, "store", this.Store, "product", product, "currency", currency, "price", price,
                "totalFee", pay, "orderId", orderId, "account", account);
        }

        protected string BuildOrderErrorResponse(DData result)
        {
            // Only a bad product and a missing player have their own codes. Every other error
            // description becomes UnknownError.
            switch (ErrType.GetErrorDesc(result))
            {
                case "Charge_BadProduct":
                    return this.Response.InvalidProductId;
                case nameof(Message.User_Player_Not_Found):
                    return this.Response.InvalidRoleId;
                default:
                    return this.Response.UnknownError;
            }
        }

        /// <summary>Sends the mall's own charge notice to the charge server that extend names; answers the store's reply text.</summary>
        protected async ETTask<string> NotifyCharged(string extend, DData ext)
        {
            // extend is decrypted with Security.Decrypt64 into endpoint text of the form
            // address:port. Text that IPEndPoint.Parse rejects throws rather than producing an
            // error reply.
            var address = IPEndPoint.Parse(Security.Decrypt64(extend));
            var result = await InnerCommand.Send(address, IMSGID.CMD_P2C_NOTIFY_CHARGED, new DData("store", this.Store, "data", ext));
            // On success the charge server's "result" text is returned as it is for the store. Any
            // failure becomes UnknownError.
            return ErrType.IsSuccess(result) ? result.QueryString("result") : this.Response.UnknownError;
        }
    }
}
