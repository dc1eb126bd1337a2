/*
 * Serves the "/krmall/" web store endpoints: a profile lookup that lists an account's characters
 * nested by server and channel, and a payment notification that verifies the purchase remotely,
 * creates the order, notifies the game to deliver and then writes the transaction off. Unlike the
 * sibling stores, it builds its own MD5 signature from named fields plus AppSecret, and it sends
 * AppSecret as a bearer token on outbound calls. The notify path runs in a strict order: type,
 * appid, signature, uid, payload role, server, remote verification, role ownership, order
 * creation, delivery notice, write-off. Any failing step returns early and skips everything after
 * it. Sandbox URLs are chosen only when test mode and the sandbox switch are both on.
 */
using System;
using System.Net;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// 韩国充值订单服务接口
    /// 用官方没来之前的请求国际服服务端，一样的协议，所以直接移过来的
    /// </summary>
    [HttpHandler(AppType.Manager, "/krmall/")]
    public class HttpKRMallService : HttpEmallService
    {
        /// <summary>
        /// Account strings built below use the same H37 channel, so they match this service's
        /// channel.
        /// </summary>
        protected override string Channel => ChannelHelper.Format(GameChannel.H37);
        protected override string Store => "hive_web";

        /// <summary>
        /// An incoming notify is rejected unless its appid equals this value exactly.
        /// </summary>
        protected string AppId => "YOUR_HIVE_APP_ID";

        /// <summary>
        /// Used twice: appended as key= when checking the notify signature, and sent as the bearer
        /// token on verify and write-off calls.
        /// </summary>
        protected const string AppSecret =
            "YOUR_HIVE_APP_SECRET";

        /// <summary>
        /// Verify URLs receive purchase_bypass_info and answer with the confirmed price, currency,
        /// product and transaction id; result URLs mark a transaction as processed.
        /// </summary>
        private const string VERIFY_URL = "https://hiveiap-verify.qpyou.cn/api_v4/verify";
        private const string VERIFY_SANDBOX_URL = "https://sandbox-hiveiap-verify.qpyou.cn/api_v4/verify";
        private const string RESULT_URL = "https://hiveiap.qpyou.cn/api_v4/item_result";
        private const string RESULT_SANDBOX_URL = "https://sandbox-hiveiap.qpyou.cn/api_v4/item_result";

        public HttpKRMallService() {
            // Replies from this service use "result" and "result_msg" as their keys.
            Response = new Error("result", "result_msg", 0);
        }

        /// <summary>
        /// Nests each character as server, then channels, then characters, with one fixed channel
        /// whose id is "0" and name is "-". Level stays a string here. NotifyCharged later parses
        /// this same shape out of iap_payload.
        /// </summary>
        protected override DData ResolveRole(GameServerConfig config, DData data) {
            var character = new DData(3);
            character.Set("character_id", data.QueryString("id"));
            character.Set("character_name", data.QueryString("name"));
            character.Set("character_level", data.QueryString("level"));
            var channel = new DData(3);
            channel.Set("channel_id", "0");
            channel.Set("channel_name", "-");
            channel.Set("characters", new[] { character });
            var server = new DData(3);
            server.Set("server_id", config.DistIdStr);
            server.Set("server_name", config.Name);
            server.Set("channels", new[] { channel });

            return server;
        }

        #region 实现

        // /krmall/webstore-profile
        /// <summary>
        /// 角色列表
        /// 通过账号ID获取所有区的所有角色
        /// </summary>
        [Get("webstore-profile")]
        [Post("webstore-profile")]
        public async ETTask<string> GetRoleList(HttpListenerRequest request, CpuProfiler profiler) {
            // userId is declared outside the try so that the 500 reply after a caught exception
            // can still echo cs_code.
            var userId = 0L;
            try {
                var args = GetRequestData(request, nameof(GetRoleList));

                // cs_code is read as a long and reformatted into an H37 account string.
                userId = args.QueryLong("cs_code");
                var account = ChannelHelper.FormatAccount(userId.ToString(), GameChannel.H37);

                // A DData result is treated as a status to inspect, and any other result is passed
                // as data to a 200 "success" reply.
                var r = await QueryRoleListAsync(account, RoleResolver);
                switch (r) {
                    case DData result: {
                        if (!ErrType.IsSuccess(result)) {
                            var msg = ErrType.GetErrorDesc(result);

                            Tracer.Store.Trace(Store, $"{nameof(GetRoleList)} fail of {account} with result {msg}");

                            // Only these two error descriptions become a 204
                            // "User_Player_Not_Found" reply with an empty data array; other error
                            // descriptions fall through to the 500 reply below.
                            if (msg == "User_Login_Role_Not_Exist" || msg == "User_Player_Not_Found") {
                                return BuildProfileResponse(204, "User_Player_Not_Found", userId);
                            }
                        }
                        break;
                    }
                    default: return BuildProfileResponse(200, "success", userId, r);
                }
            }
            catch (Exception e) {
                Log.Error(e);
            }

            return BuildProfileResponse(500, "Server_Error", userId);
        }

        /// <summary>
        /// 订单完成通知
        /// 进行订单核销并通知游戏发货
        /// 
        /// {
        ///  "transaction_id": "$transaction_id",                       // 订单 ID, string(200)，
        ///  "provider": "$provider",                                   // 充值渠道，如 customweb，purchase_bypass
        ///  "transaction_date_time": $transaction_date_time,           // 交易发生的本地时间, int 类型 Unix 时间戳，单位：秒
        ///  "amount": $amount,                                         // 本次交易的总金额，单位可能是美元分、人民币分，如果 iap_payload 中的 iap_type 是 customweb，
        ///                                                             // 则这个值的单位由商户设置，并原样传回给服务端通知
        ///  "iap_payload": "$iap_payload",                             // 由游戏服务端生成的交易透传字段，由客户端透传给登录SDK;
        ///  #如果不需要验证，可以直接构造$iap_payload的json结构体内的数据
        ///  "params1": "$params1",                                     // iap_payload 的 md5 运算结果
        ///  "appid": "$appid",                                         // 不同产品 (App) 的 ID, string(50)
        ///  "uid": "$uid",                                             // 用户 ID, string(50)
        ///  "type": $type,                                             // 目前只有 paid
        ///  "serverid": "$serverid",                                   // Will delete later
        ///  "orderid": "$orderid",                                     // 认为是客户端生成的订单也就是$transaction_id
        ///  "uuid": "$uuid",                                           // 随机生成的32位UUID
        ///  "amt": $amt,                                               // 认为是客户端转成美分后的金额也就是 $amount
        ///  "sign": "$sign",                                           // 签名，md5("sdkid=$sdkid&orderid=$orderid&uid=$uid&appid=$appid&amt=$amt&type=$type&uuid=$uuid&key=$secretkey")
        ///  "sdkid": $sdkid,                                           // SDK 用户 UID
        ///  "purchase_bypass_info": $purchase_bypass_info,             // googleplay 时候用，需要透传；或者其他渠道验证需要数据是列表内的渠道透传
        /// }
        /// </summary>
        [Get("webstore-notify")]
        [Post("webstore-notify")]
        public async ETTask<string> NotifyCharged(HttpListenerRequest request, CpuProfiler profiler) {
            try {
                var args = GetRequestData(request, nameof(NotifyCharged));

                var type = args.QueryString("type");
                // Any notification type other than "paid" is acknowledged as success without being
                // processed.
                if (type != "paid") {
                    return Response.Success;
                }

                var appId = args.QueryString("appid");
                if (appId != AppId) {
                    Tracer.Store.Trace(Store, $"{nameof(NotifyCharged)} bad appid: {appId}");
                    return Response.InvalidAppId;
                }

                // Rebuilds the signed string from fields in a fixed order (sdkid, orderid, uid,
                // appid, amt, type, uuid, then key=AppSecret). The MD5 is compared
                // case-insensitively, so upper- and lower-case hex both pass.
                var sign = Security.MD5($"sdkid={args.QueryString("sdkid")}&orderid={args.QueryString("orderid")}&uid={args.QueryString("uid")}&appid={appId}" +
                                        $"&amt={args.QueryString("amt")}&type={type}&uuid={args.QueryString("uuid")}&key={AppSecret}");
                if (!string.Equals(sign, args.QueryString("sign"), StringComparison.OrdinalIgnoreCase)) {
                    Tracer.Store.Trace(Store, $"{nameof(NotifyCharged)} bad sign: {args.QueryString("sign")}");
                    return Response.BadSignature;
                }

                var userId = args.QueryString("uid");
                if (string.IsNullOrEmpty(userId)) {
                    Tracer.Store.Trace(Store, $"{nameof(NotifyCharged)} bad userId from uid: {userId}");
                    return Response.InvalidUserId;
                }

                // iap_payload carries the role chosen at checkout; an empty payload is reported as
                // InvalidRoleId, not as a separate payload error.
                var payload = args.QueryString("iap_payload");
                if (string.IsNullOrEmpty(payload)) {
                    Tracer.Store.Trace(Store, $"{nameof(NotifyCharged)} bad payload with empty iap_payload");
                    return Response.InvalidRoleId;
                }

                // {"data":{"channels":[{"channel_id":"0","channel_name":"-","characters":[{"character_id":"10361197146555451383","character_level":"1","character_name":"名"}]}],"server_id":"361","server_name":"北美2服"}}
                var iap = DData.RestoreJson(payload);
                // Walks data, channels and characters down to character_id; a missing level yields
                // null through ?. and is rejected below.
                var role = iap.QueryData("data")?.QueryData("channels")?.QueryData("characters")?.QueryString("character_id");
                if (string.IsNullOrEmpty(role)) {
                    Tracer.Store.Trace(Store, $"{nameof(NotifyCharged)} bad roleId from iap_payload: {payload}");
                    return Response.InvalidRoleId;
                }

                // The role id itself decides which game server handles the order.
                var config = GameServerConfigCategory.Instance.Get(RadixHelper.AppId(role));
                if (config == null) return Response.InvalidRoleId;

                // As in the other handlers, only a positive server_id has to match the role's
                // server.
                var distId = args.QueryInt("server_id");
                if (distId > 0 && distId != config.DistId) {
                    Tracer.Store.Trace(Store, $"{nameof(NotifyCharged)} bad server_id: {distId}");
                    return Response.InvalidDistId;
                }

                //包含所有校验并返回渠道返回的真实充值信息
                var verifyUrl = (App.Options.IsTestMode && Tracer.Store.EnableSandbox) ? VERIFY_SANDBOX_URL : VERIFY_URL;
                // Only purchase_bypass_info is forwarded. The verify reply, not the notify body,
                // supplies price, currency, product and transaction id below.
                var body = new DData("purchase_bypass_info", args.QueryString("purchase_bypass_info"));
                var vr = await HttpH.PostJsonBearerAsync(verifyUrl, AppSecret, body.ToString());
                if (string.IsNullOrEmpty(vr)) {
                    Tracer.Store.Trace(Store, $"{nameof(NotifyCharged)} bad verify with empty result");
                    return Response.UnknownError;
                }

                // {"result":0,"hiveiap_transaction_id":"40368697364625222-1058525002605064569860111","hiveiap_item_status":"PURCHASED","hiveiap_price":0,"hiveiap_currency":"CAD","hiveiap_type":"google","hiveiap_country":"CA","hiveiap_region":"CAN","hiveiap_market_pid":"<market_pid>","test_mode":true}
                var vrd = DData.RestoreJson(vr);
                var vrt = vrd.QueryInt("result");
                if (vrt != 0) {
                    Tracer.Store.Trace(Store, $"{nameof(NotifyCharged)} bad verify with result: {vrd.Query("result")}");
                    // A non-zero verify result is returned to the caller unchanged, as the verify
                    // service's own JSON.
                    return vr;
                }

                // pay is the amount from the notify, while price, currency, product and
                // transaction id come from the verify reply; both amounts are recorded on the
                // order.
                var pay = args.QueryInt("amount");
                var price = vrd.QueryInt("hiveiap_price");
                var currency = vrd.QueryString("hiveiap_currency");
                var productId = vrd.QueryString("hiveiap_market_pid");
                var orderId = vrd.QueryString("hiveiap_transaction_id");
                var account = ChannelHelper.FormatAccount(userId.ToString(), GameChannel.H37);
                // Asks the role's game server for the login role of this uid's account; unless it
                // is the payload's role, the notify is refused, so the charged role must belong to
                // the paying uid.
                var owned = await InnerCommand.Send(config.InnerIPPort, IMSGID.CMD_L2G_QUERY_LOGIN_ROLE, new DData("account", account));
                if (owned.QueryString("id") != role) return Response.InvalidRoleId;

                // The remote product id is trimmed to the local id before the order is built, e.g.
                // "x.1_60_usd" becomes "1_60_usd".
                var or = await BuildOrderAsync(config, BuildOrderArgs(role, ToLocalProduct(productId), currency,
                                                                      price, pay, orderId, account));
                if (!ErrType.IsSuccess(or)) {
                    var errname = ErrType.GetErrorDesc(or);
                    Tracer.Store.Trace(Store, $"{nameof(NotifyCharged)} fail build order with result {errname}");
                    return BuildOrderErrorResponse(or);
                }

                // {"out_trace_no":"e0f90cabdbfb49190c3d5b7e860ba986","voucher":"","product_id":"purchase_bypass_2"}
                var billNo = or.QueryString("billNo");
                // extend is handed to the NotifyCharged(string, DData) overload together with ext,
                // which records pay, currency, transaction id and billNo.
                var extend = or.QueryString("extend");
                var ext = new DData(4);
                ext.Set("pay", pay);
                ext.Set("currency", currency);
                ext.Set("orderId", orderId);
                ext.Set("billNo", billNo);
                var nr = await NotifyCharged(extend, ext);
                var nd = DData.RestoreJson(nr);
                // A failed delivery notice is returned as is, so write-off only happens after
                // delivery succeeds.
                if (!Response.IsSuccess(nd)) {
                    Tracer.Store.Trace(Store, $"{nameof(NotifyCharged)} notify fail with result {nr}");
                    return nr;
                }

                // 在执行游戏通知成功之后再执行核销更合理，即使核销失败我也可以通过查询订单认为是已经完成的订单
                // 因为发货成功才是最重要的
                await WriteOffOrder(userId, orderId);

                // WriteOffOrder only logs a non-success reply, so Success is returned once
                // delivery has succeeded.
                return Response.Success;
            }
            catch (Exception e) {
                Log.Error(e);
                return Response.UnknownError;
            }
        }

        /// <summary>
        /// Same condition as the inline choice of verify URL; here it picks the write-off URL.
        /// </summary>
        private static bool IsSandbox() {
            return App.Options.IsTestMode && Tracer.Store.EnableSandbox;
        }
        
        /// <summary>
        /// 远程商品ID转本地商品ID
        /// {appid}.1_60_usd -> 1_60_usd
        /// </summary>
        /// <param name="remoteProduct"></param>
        /// <returns></returns>
        protected static string ToLocalProduct(string remoteProduct) {
            // Keeps everything after the last '.', e.g. "a.b.1_60_usd" gives "1_60_usd". With no
            // dot, or a dot only at index 0 as in ".x", the id comes back unchanged. A null id
            // throws.
            var ix = remoteProduct.LastIndexOf('.');
            return ix > 0 ? remoteProduct.Substring(ix + 1) : remoteProduct;
        }

        /// <summary>
        /// Builds the profile reply as one-line JSON with result_code, result_message, cs_code and
        /// data; a missing data becomes an empty array, so the field is always present.
        /// </summary>
        internal static string BuildProfileResponse(int code, string msg, long userId, object data = null) {
            if (data == null) data = new DData[]{};
            return Serializer.JsonText.Serialize(new DData("result_code", code, "result_message", msg, "cs_code", userId,
                                                            "data", data),
                                                 multiline: false);
        }

        /// <summary>
        /// Marks the transaction processed with result_status 1, identifying the user by the
        /// notify's uid under the player_id type.
        /// </summary>
        private async ETTask WriteOffOrder(string userId, string orderId) {
            var url = IsSandbox() ? RESULT_SANDBOX_URL : RESULT_URL;
            var body = new DData(4);
            body.Set("hiveiap_transaction_id", orderId);
            body.Set("result_status", 1);
            body.Set("user_id_type", "player_id");
            body.Set("user_id", userId);

            var r = await HttpH.PostJsonBearerAsync(url, AppSecret, body.ToString());
            // An empty reply is ignored. A non-success one is only logged and is not retried.
            if (!string.IsNullOrEmpty(r)) {
                // {"result":0,"result_msg":""} 核销成功
                // {"result":-3001,"result_msg":"订单无效。"} 重复核销也返回成功的

                var rd = DData.RestoreJson(r);
                if (!Response.IsSuccess(rd)) {
                    Log.Warning("订单({0})核销失败: {1}", orderId, r);
                }
            }
        }

        #endregion
    }
}
