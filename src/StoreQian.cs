/*
 * Implements several payment channels on AStore. Each one verifies an incoming notification's
 * signature in CheckSign, finds the order through GetBillNo, and checks price, currency and
 * sometimes product in CheckBill before UpdateBill records the payment. RESULT turns the internal
 * codes into the reply each channel expects. Some channels also rename products between local and
 * remote ids. Most signatures are an MD5 over sorted key=value pairs plus a secret. CheckSign runs
 * before CheckBill and may remove signature fields from the shared args.
 */
using System.Collections.Generic;
using ETModel;

namespace ETHotfix
{
    // 强 - 支付链接
    public class StoreQian : AStore
    {
        public override string Name => "qqsy";
        public override EmallConfigCategory MallCategory => EmallQQConfigCategory.Instance;
        protected virtual string DefaultSecret => "QIAN_PUBLIC_SECRET"; // public
        /// <summary>
        /// Maps the notification's appId to its signing secret. Unknown appIds, and a missing appId
        /// (read as 0), fall back to DefaultSecret.
        /// </summary>
        protected readonly Dictionary<int, string> AppSecrets = new Dictionary<int, string>() {
            { 1417, "QIAN_APP_1417_SECRET" },
            { 1418, "QIAN_APP_1418_SECRET" },
            { 1429, "QIAN_PUBLIC_SECRET" },    // public
            { 1470, "QIAN_HOTFIX_SECRET" },    // hotfix
        };

        protected override async ETTask<string> CheckBill(OrderLog order, DData args)
        {
            var status = args.QueryString("orderStatus", null);
            // The channel's success status is the same text as the success reply. Any other status
            // gives RESULT(5), which has no case of its own and so answers with code 1000.
            if (STATE_0 != status)
                return RESULT(5);

            int demand = args.QueryInt("amount", 0);
            // A missing currency falls back to the order's currency, so only the amount is
            // checked. For example, a price of 600 with amount 600 and no currency passes.
            var currency = args.QueryString("currency", null) ?? order.Currency;
            int total = order.GetPrice();
            if (currency != order.Currency || total != demand)
            {
                Trace("Bill {0} bad charge price({1}/{2}=>{3}/{4})",
                    order.BillNo, order.Currency, total, currency, demand);
                return RESULT(7);
            }

            var orderId = args.QueryString("orderId", null);
            var maybe = new DData();
            maybe.Set("payTime", args.Query("payTime"));
            // The notified amount and currency are recorded. They already equal the order's values
            // at this point.
            await UpdateBill(order, orderId, order.PayMode, currency, demand, 1, maybe.ToString());
            return RESULT(0);
        }

        /// <summary>
        /// Builds the string to sign from all keys except sign, sorted ordinally. Empty values are
        /// skipped, and the per-app secret is set last under "key". The MD5 of that parameter
        /// string must equal sign exactly, so case matters.
        /// </summary>
        protected override bool CheckSign(DData args)
        {
            // Unlike some other stores, sign stays in args. It is only left out of the signed key
            // list.
            var sign = args.QueryString("sign", null);
            var keys = new List<string>(args.Keys);
            keys.Remove("sign");
            keys.Sort();
            var stringA = new DData();
            foreach (var key in keys)
            {
                var value = args.Query(key);
                if (string.Empty.Equals(value))
                    continue;
                stringA.Set(key, value);
            }
            if (!AppSecrets.TryGetValue(args.QueryInt("appId", 0), out string secret))
                secret = DefaultSecret;
            stringA.Set("key", secret);
            var test = Security.MD5(stringA.ToHttpParam());
            if (test != sign)
            {
                Trace("Bill {0}/{1} bad sign({2}) with args: {3}", args.Query("orderNo"), args.Query("sdkOrderNo"), test, args);
                return false;
            }
            return true;

        }

        protected override string GetBillNo(DData args)
        {
            // The bill number comes from cpOrderID, with a capital ID.
            return args.QueryString("cpOrderID", null);
        }

        protected readonly string STATE_0 = "SUCCESS";
        protected readonly string STATE_1000 = new DData("code", 1000, "msg", "未知错误").ToString();
        protected readonly string STATE_1001 = new DData("code", 1001, "msg", "验签失败").ToString();
        protected readonly string STATE_1002 = new DData("code", 1002, "msg", "参数异常").ToString();
        protected readonly string STATE_1003 = new DData("code", 1003, "msg", "金额错误").ToString();
        protected readonly string STATE_1005 = new DData("code", 1005, "msg", "游戏错误").ToString();
        protected readonly string STATE_1007 = new DData("code", 1007, "msg", "订单不存在").ToString();
        /// <summary>
        /// Codes 0, 2, 3, 4, 7 and 99 have their own replies. Every other code, including the 5
        /// from CheckBill, falls to STATE_1000.
        /// </summary>
        protected override string RESULT(int code)
        {
            switch (code)
            {
                case 0:
                    return STATE_0;
                case 3:
                    return STATE_1001;
                case 2:
                    return STATE_1002;
                case 7:
                    return STATE_1003;
                case 4:
                    return STATE_1007;
                case 99:
                    return STATE_1005;
                default:
                    return STATE_1000;
            }
        }
    }
    public class StoreQian2 : StoreQian
    {
        public override string Name => "qqsy2";
        public override EmallConfigCategory MallCategory => EmallQQConfigCategory.Instance;
        /// <summary>
        /// Apps listed here use product ids prefixed with the app's package string and a dot. Every
        /// other appId uses the base mapping.
        /// </summary>
        public static Dictionary<int, string> s_Key2AppId = new Dictionary<int, string>() {
            { 1470, "com.example.game" },
        };
        /// <summary>
        /// Used when the appId is not in AppSecrets, which the base class reads.
        /// </summary>
        protected override string DefaultSecret => "QIAN_HOTFIX_SECRET";

        protected override string ToRemoteProduct(int appId, string product)
        {
            if (s_Key2AppId.TryGetValue(appId, out var appProd))
            {
                ChargeConfig config = ChargeConfigCategory.Instance.GetProduct(product);
                // For a listed app, the remote id is the package prefix, a dot, and the QQ2 column
                // of the product config.
                return appProd + "." + config.QQ2;
            }
            return base.ToRemoteProduct(appId, product);
        }

        protected override string ToLocalProduct(int appId, string remoteProduct)
        {
            if (s_Key2AppId.TryGetValue(appId, out var appProd))
            {
                var prePos = appProd + ".";
                // Removes the "prefix." from the start when present and otherwise uses the id
                // unchanged. The result is then looked up through GetOtherProduct.
                var withoutPrefix = remoteProduct.StartsWith(prePos) ? remoteProduct[prePos.Length..] : remoteProduct;
                ChargeConfig config = ChargeConfigCategory.Instance.GetOtherProduct(withoutPrefix);
                return config.ProductId;
            }
            return base.ToLocalProduct(appId, remoteProduct);
        }
    }

    // 超快沙箱服
    public class StoreQianQuick : AStore
    {
        /// <summary>
        /// This class does not override CheckSign's result or add any checks of its own there.
        /// </summary>
        public override string Name => "qqquick";

        protected override async ETTask<string> CheckBill(OrderLog order, DData args)
        {
            var check = args.QueryString("status", null);
            // Only status "0" is accepted. Anything else, including a missing value, answers
            // "FAILED" through code 8.
            if (string.IsNullOrEmpty(check) || check != "0")
            {
                Trace("Bill {0} bad charge status({1})", order.BillNo, check);
                return RESULT(8);
            }

            // The amount is read as a float and truncated to an int. For example, "600.9" becomes
            // 600, which then matches a price of 600.
            int demand = (int)args.QueryFloat("amount", 0);
            var currency = args.QueryString("currency", null) ?? order.Currency;
            int total = order.GetPrice();
            if (currency != order.Currency || total != demand)
            {
                Trace("Bill {0} bad charge price({1}/{2}=>{3}/{4})",
                    order.BillNo, order.Currency, total, currency, demand);
                return RESULT(7);
            }
            // The channel's order number is stored as the bill's OrderId.
            var orderId = args.QueryString("order_no", null);

            var maybe = new DData();
            maybe.Set("isTest", args.Query("is_test"));
            maybe.Set("payTime", args.Query("pay_time"));
            await UpdateBill(order, orderId, order.PayMode, currency, demand, 1, maybe.ToString());
            return RESULT(0);
        }

        protected override bool CheckSign(DData args)
        {
            return true;
        }

        protected override string GetBillNo(DData args)
        {
            return args.QueryString("game_order", null);
        }

        protected override string RESULT(int code)
        {
            return code == 0 ? "SUCCESS" : "FAILED";
        }
    }

    // 游盟 - 支付链接
    public class StoreYouMeng : AStore
    {
        public override string Name => "ym";

        /// <summary>
        /// Only the amount is checked. The notified currency is never read, and the order's own
        /// currency is recorded.
        /// </summary>
        protected override async ETTask<string> CheckBill(OrderLog order, DData args)
        {
            // gameorderid  用户创建订单时定义的唯一订单号
            // orderid      游盟服务器返回订单号
            string orderId = args.QueryString("orderid", null);
            int demand = args.QueryInt("amount", 0);
            if (demand != order.GetPrice())
            {
                Trace("Bill {0} bad charge price({1}=>{2})", order.BillNo, order.GetPrice(), demand);
                return RESULT(7);
            }
            await UpdateBill(order, orderId, order.PayMode, order.Currency, demand, 1, null);
            return RESULT(0);
        }

        protected override bool CheckSign(DData args)
        {
            var sign = args.QueryString("sign", null);
            // Exactly five fields, in alphabetical order, are signed, and PAY_KEY is appended
            // directly after the parameter string. Any other notified fields are not covered by
            // the signature.
            var string2s = new DData(5);
            string2s.Set("amount", args.Query("amount"));
            string2s.Set("gameid", args.Query("gameid"));
            string2s.Set("gameorderid", args.Query("gameorderid"));
            string2s.Set("orderid", args.Query("orderid"));
            string2s.Set("uid", args.Query("uid"));
            var test = Security.MD5(string2s.ToHttpParam() + PAY_KEY);
            if (test != sign)
            {
                Trace("Bill {0}/{1} bad sign({2}) with args: {3}", args.Query("gameorderid"), args.Query("orderid"), test, args);
                return false;
            }
            return true;
        }

        protected override string GetBillNo(DData args)
        {
            return args.QueryString("gameorderid", null);
        }

        protected override string RESULT(int code)
        {
            // Every nonzero code answers "error".
            return code == 0 ? "success" : "error";
        }

        public const string PAY_KEY = "YOUMENG_PAY_KEY";
    }

    // 友圣 - 支付链接
    public class StoreYS : AStore
    {
        public override string Name => "ys";
        protected readonly string APP_ID = "YS_APP_ID";
        protected readonly string APP_SECRET = "YS_APP_SECRET";
        /// <summary>
        /// Turned on so that client-side notifications are also accepted, as the base class allows.
        /// </summary>
        protected override bool SupportClientNotify => true;

        protected override async ETTask<string> CheckBill(OrderLog order, DData args)
        {
            // prodId	    【是】	商品ID	String	1	商品在平台上的ID，可用来作为发货依据
            // prodIdSub	【是】	商品子ID	String 商品在平台上的子ID，研发自行定义。支付平台SDK上传什么值，原封不动回传
            string product = ToLocalProduct(0, args.QueryString("prodId", null));
            if (product != order.Product)
            {
                Trace("Bill {0} product({1}/{2}) is invalid.", order.BillNo, order.Product, product);
                return RESULT(6);
            }

            //4.5.2	totalFee	【是】	支付金额 Int	6	商品总价格，单位是分
            int demand = args.QueryInt("totalFee", 0);
            // There is no fallback here: a missing currency fails unless the order's currency is
            // also null.
            var currency = args.QueryString("currency", null);
            int total = order.GetPrice();
            if (currency != order.Currency || total != demand)
            {
                Trace("Bill {0} bad charge price({1}/{2}=>{3}/{4})",
                    order.BillNo, order.Currency, total, currency, demand);
                return RESULT(7);
            }

            //4.5.14	orderNo	【否】	游戏订单号 String	16	游戏发起支付时上传的游戏订单号
            string orderId = args.QueryString("orderNo", null);

            //4.5.18	tradeStatus	【是】	交易状态 String	10	success:交易成功；failed:交易失败
            int tradeStatus = args.QueryString("tradeStatus", null) == "success" ? 1 : 3;

            var maybe = new DData();
            maybe.Set("tradeType", args.Query("tradeType"));
            maybe.Set("tradeIp", args.Query("tradeIp"));
            // Unlike the other stores, the recorded pay mode, currency and amount come from the
            // platform's settlement fields rather than the order.
            await UpdateBill(order, orderId,
                args.QueryString("tradePlatform", null),
                args.QueryString("settlementCurrency", null),
                args.QueryInt("settlementTotalFee", 0),
                tradeStatus, maybe.ToString());
            return RESULT(0);
        }

        protected override bool CheckSign(DData args)
        {
            var sign = args.QueryString("signature", null);
            // signature and signType are removed from the shared args, so CheckBill and later code
            // no longer see them.
            args.Remove("signature");
            args.Remove("signType");
            var keys = new List<string>(args.Keys);
            keys.Sort();
            var stringA = new DData(keys.Count + 1);
            foreach (var key in keys)
            {
                var value = args.Query(key);
                if (string.Empty.Equals(value))
                    continue;
                stringA.Set(key, value);
            }
            // appSecret is set after all the sorted keys, so it sits at the end of the signed
            // string and is not sorted with them.
            stringA.Set("appSecret", APP_SECRET);
            var test = Security.MD5(stringA.ToHttpParam());
            if (test != sign)
            {
                Trace("Bill {0} bad sign({1}) with args: {2}", args.Query("outOrderNo"), test, args);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Signs the order data sent out to the client. The fields follow the same alphabetical
        /// key=value layout with appSecret last, and the MD5 is written back into data as "sign".
        /// </summary>
        protected override void SignBillNo(Role role, DData data)
        {
            var s = new DData(6);
            s.Set("notifyUrl", data.Query("notifyUrl"));
            s.Set("outOrderNo", data.Query("billNo"));
            s.Set("prodCount", 1);
            s.Set("prodId", data.Query("product"));
            s.Set("totalFee", data.Query("price"));
            s.Set("appSecret", APP_SECRET);
            data.Set("sign", Security.MD5(s.ToHttpParam()));
        }

        protected override string GetBillNo(DData args)
        {
            //<jsInvoke funcName="callback" params="{&quot;result&quot;:&quot;success&quot;,&quot;resultMsg&quot;:&quot;success&quot;,&quot;outOrderNo&quot;:&quot;123ABC123&quot;,&quot;orderNo&quot;:&quot;87934292948678640000000&quot;,&quot;tradeStatus&quot;:&quot;success&quot;,&quot;payWay&quot;:&quot;支付宝&quot;,&quot;tradeType&quot;:&quot;充值&quot;,&quot;totalFee&quot;:&quot;10&quot;,&quot;createTime&quot;:&quot;1576556873000&quot;}" />
            return args.QueryString("outOrderNo", null);
        }

        protected override string RESULT(int code)
        {
            // Every nonzero code answers "fail".
            return code == 0 ? "succ" : "fail";
        }
    }

    // 泽量 - 支付链接
    public class StoreWelsaRix : AStore
    {
        public override string Name => "zl";

        protected override async ETTask<string> CheckBill(OrderLog order, DData args)
        {
            int demand = args.QueryInt("amount", 0);
            // A missing currency falls back to the order's currency, so a bill with no currency
            // field is checked on the amount alone.
            var currency = args.QueryString("currency", null) ?? order.Currency;
            int total = order.GetPrice();
            if (currency != order.Currency || total != demand)
            {
                Trace("Bill {0} bad charge price({1}/{2}=>{3}/{4})",
                    order.BillNo, order.Currency, total, currency, demand);
                return RESULT(7);
            }
            var orderId = args.QueryString("order_no", null);

            var maybe = new DData();
            maybe.Set("payTime", args.Query("pay_time"));
            await UpdateBill(order, orderId, order.PayMode, currency, demand, 1, maybe.ToString());
            return RESULT(0);
        }

        protected override bool CheckSign(DData args)
        {
            var sign = args.QueryString("sign", null);
            // sign and fmt_chk are removed from args before the keys are collected, so neither is
            // part of the signed string.
            var fmt_chk = args.QueryString("fmt_chk", null);
            args.Remove("sign");
            args.Remove("fmt_chk");
            var keys = new List<string>(args.Keys);
            keys.Sort();
            // When fmt_chk equals API_MAGIC, values are signed as received. Otherwise each value
            // is URL-encoded first.
            bool escape = fmt_chk != API_MAGIC;
            var s = ETModel.Serializer.Text.Temp;
            foreach (var key in keys)
            {
                string value = args.QueryString(key, null);
                if(escape) // 公网版转移
                    value = System.Net.WebUtility.UrlEncode(value);
                // Every key is included, even ones with empty values, each followed by '&'. The
                // sign key comes straight after the last '&'.
                s.Append(key).Append('=').Append(value).Append('&');
            }
            s.Append(API_SIGN_KEY);
            var test = Security.MD5(s.ToString());
            // The hex digest is compared case-insensitively, unlike the other stores.
            if (!string.Equals(test, sign, System.StringComparison.OrdinalIgnoreCase))
            {
                Trace("Bill {0}/{1} bad sign({2}) with args: {3}", args.Query("cp_order_no"), args.Query("order_no"), test, args);
                return false;
            }
            return true;
        }

        protected override string GetBillNo(DData args)
        {
            return args.QueryString("cp_order_no", null);
        }

        /// <summary>
        /// Success replies with code 1, not 0.
        /// </summary>
        protected readonly string STATE_0 = new DData("code", 1, "msg", "success").ToString();
        protected readonly string STATE_1000 = new DData("code", 1000, "msg", "未知错误").ToString();
        protected readonly string STATE_1001 = new DData("code", 1001, "msg", "验签失败").ToString();
        protected readonly string STATE_1002 = new DData("code", 1002, "msg", "参数异常").ToString();
        protected readonly string STATE_1003 = new DData("code", 1003, "msg", "金额错误").ToString();
        protected readonly string STATE_1005 = new DData("code", 1005, "msg", "游戏错误").ToString();
        protected readonly string STATE_1007 = new DData("code", 1007, "msg", "订单不存在").ToString();
        protected override string RESULT(int code)
        {
            switch (code)
            {
                case 0:
                    return STATE_0;
                case 3:
                    return STATE_1001;
                case 2:
                    return STATE_1002;
                case 7:
                    return STATE_1003;
                case 4:
                    return STATE_1007;
                case 99:
                    return STATE_1005;
                default:
                    return STATE_1000;
            }
        }

        private const string API_MAGIC = "a%2Bb+c";
        private const string API_SIGN_KEY = "WELSARIX_SIGN_KEY";
    }

    // 章鲲 - 支付链接
    public class StoreRenmeDor : AStore
    {
        public override string Name => "zk";
        protected override bool SupportClientNotify => true;
        public override EmallConfigCategory MallCategory => EmallZKConfigCategory.Instance;

        protected override async ETTask<string> CheckBill(OrderLog order, DData args)
        {
            // total_fee is read as an integer.
            int demand = args.QueryInt("total_fee", 0); // %d
            // A positive DealPrice takes over from the list price. The price check then compares
            // against DealPrice only.
            if (order.DealPrice > 0)
            {
                if (demand != order.DealPrice)
                { // 0.01元不能用于校验
                    Trace("Bill {0} bad charge price({1}/{2}=>{3}/{4})",
                        order.BillNo, order.Currency, order.DealPrice, order.Currency, demand);
                    return RESULT(7);
                }
            }
            else
            {
                int total = order.GetPrice();
                if (total != demand)
                {
                    Trace("Bill {0} bad charge price({1}/{2}=>{3}/{4})",
                        order.BillNo, order.Currency, total, order.Currency, demand);
                    return RESULT(7);
                }
            }
            // The notified product_id goes through ToLocalProduct, including the gem rename, and
            // must equal the order's product.
            string product = ToLocalProduct(0, args.QueryString("product_id", null));
            if (product != order.Product)
            {
                Trace("Bill {0} product({1}/{2}) is invalid.", order.BillNo, order.Product, product);
                return RESULT(6);
            }
            string orderId = args.QueryString("order_no", null);
            // ts is stored as the pay time in the bill's extras.
            var maybe = new DData("payTime", args.Query("ts")); // %lu 13位时间戳
            await UpdateBill(order, orderId, order.PayMode, order.Currency, demand, 1, maybe.ToString());
            return RESULT(0);
        }

        protected override bool CheckSign(DData args)
        {
            var sign = args.QueryString("sign", null);
            var keys = new List<string>(args.Keys);
            keys.Remove("sign");
            keys.Sort();
            var stringA = new DData();
            foreach (var key in keys)
            {
                var value = args.Query(key);
                if (string.Empty.Equals(value))
                    continue;
                stringA.Set(key, value);
            }
            // SECRET_KEY is appended directly after the parameter string, without a key name.
            var test = Security.MD5(stringA.ToHttpParam() + SECRET_KEY);
            if (test != sign)
            {
                Trace("Bill {0}/{1} bad sign({2}) with args: {3}", args.Query("orderNo"), args.Query("sdkOrderNo"), test, args);
                return false;
            }
            return true;
        }

        protected override string GetBillNo(DData args)
        {
            // The bill number comes from out_trace_no.
            return args.QueryString("out_trace_no", null);
        }

        protected readonly string STATE_0 = "success";
        protected readonly string STATE_1000 = new DData("code", 1000, "msg", "未知错误").ToString();
        protected readonly string STATE_1001 = new DData("code", 1001, "msg", "验签失败").ToString();
        protected readonly string STATE_1002 = new DData("code", 1002, "msg", "参数异常").ToString();
        protected readonly string STATE_1003 = new DData("code", 1003, "msg", "金额错误").ToString();
        protected readonly string STATE_1005 = new DData("code", 1005, "msg", "游戏错误").ToString();
        protected readonly string STATE_1007 = new DData("code", 1007, "msg", "订单不存在").ToString();
        protected override string RESULT(int code)
        {
            switch (code)
            {
                case 0:
                    return STATE_0;
                case 3:
                    return STATE_1001;
                case 2:
                    return STATE_1002;
                case 7:
                    return STATE_1003;
                case 4:
                    return STATE_1007;
                case 99:
                    return STATE_1005;
                default:
                    return STATE_1000;
            }
        }

        /// <summary>
        /// Returns null when no mall category is set. Otherwise it lists every product visible to
        /// the role, with price and sell_price both set to PriceCents, so no discount is shown.
        /// </summary>
        public override List<DData> GetMallProducts(Role role, DData args)
        {
            var mall = MallCategory;
            if (mall is null)
                return null;
            var items = new List<DData>(mall.Count);
            foreach (var mallItem in mall.Values)
            {
                if (mallItem.IsVisible(role))
                {
                    var item = new DData(4);
                    item.Set("product_id", mallItem.ProductId);
                    item.Set("product_name", mallItem.Name);
                    item.Set("price", mallItem.PriceCents);
                    item.Set("sell_price", mallItem.PriceCents);
                    items.Add(item);
                }
            }
            return items;
        }

        protected override string ToLocalProduct(int appId, string remoteProduct)
        {
            // The base mapping runs first. Then a "gem" id whose number is a multiple of 10
            // becomes "zs_" with the number divided by 10. For example, "gem100" becomes "zs_10",
            // while "gem105" and "gemx" stay unchanged.
            remoteProduct = base.ToLocalProduct(appId, remoteProduct);
            if (!string.IsNullOrEmpty(remoteProduct) && remoteProduct.StartsWith("gem", System.StringComparison.Ordinal))
            {
                string numText = remoteProduct.Substring(3);
                if (int.TryParse(numText, out var num) && num % 10 == 0)
                {
                    remoteProduct = "zs_" + (num / 10);
                }
            }
            return remoteProduct;
        }

        protected override string ToRemoteProduct(int appId, string product)
        {
            // This is the reverse of ToLocalProduct, applied before the base mapping. For example,
            // "zs_10" becomes "gem100", which ToLocalProduct turns back into "zs_10". A
            // non-numeric suffix is left as it is.
            if (!string.IsNullOrEmpty(product) && product.StartsWith("zs_", System.StringComparison.Ordinal))
            {
                string numText = product.Substring(3);
                if (int.TryParse(numText, out var num))
                {
                    product = "gem" + (num * 10);
                }
            }
            return base.ToRemoteProduct(appId, product);
        }

        private const string SECRET_KEY = "RENMEDOR_SECRET_KEY";
    }
}
