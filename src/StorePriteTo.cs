/*
 * Checks payment notifications for the PriteTo store and its iOS variant, and answers them.
 * CheckSign verifies the raw body, timestamp and signature first and strips them from the
 * arguments. GetBillNo then finds the order by cpOrderId. CheckBill runs ValidateBill and records
 * the payment through UpdateBill. The two classes differ only in Name and Config, so Name picks
 * which product column and which server config are used.
 */
using System.Globalization;
using ETModel;

namespace ETHotfix
{
    public class StorePriteTo : AStore
    {
        /// <summary>
        /// These three keys carry the raw signed payload inside the notification arguments.
        /// CheckSign removes them, so they are gone from args before CheckBill runs.
        /// </summary>
        public const string RAW_BODY = "_body"; // 原始的待校验数据
        public const string RAW_TIME = "_time"; // 原始的时间戳
        public const string RAW_SIGN = "_sign"; // 原始的签名数据

        public override string Name { get => "PriteTo"; }

        /// <summary>
        /// Used only by CheckAvailable to compare device platforms. ValidateBill instead picks its
        /// config from the order's stored store name through ConfigOf.
        /// </summary>
        private protected virtual PriteToServerConfig Config => PriteToServerConfig.Google;

        /// <summary>
        /// Any store name other than the two PriteTo names gives null, and ValidateBill turns that
        /// into code 2. This rejects bills that another store created.
        /// </summary>
        static PriteToServerConfig ConfigOf(string store) => store == "PriteTo" ?
            PriteToServerConfig.Google : store == "PriteToIOS" ? PriteToServerConfig.IOS : null;

        /// <summary>
        /// The iOS store reads the LD_AP column and every other name reads LD_GO. A missing product
        /// config gives null instead of throwing.
        /// </summary>
        static string RemoteProductOf(string store, ChargeConfig config) => store == "PriteToIOS" ?
            config?.LD_AP : config?.LD_GO;

        public override bool CheckAvailable(Role role)
        {
            User user = role?.Player?.User;
            if (Available && user is not null && user.ChannelType == GameChannel.PriteTo)
            {
                // 判断设备平台是否一致
                return (user.GetString("platform") ?? "android") == Config.Platform;
            }
            return false;
        }

        public override ETTask<DData> Register(Role role, string currency, string product, int price,
            string giftType, int giftId, string giftName)
        {
            // A product with no remote id for this store is refused before any order is created.
            // The appId of 0 is ignored by this override.
            if (string.IsNullOrWhiteSpace(ToRemoteProduct(0, product)))
            {
                return ETTask.FromResult(ResponseUtil.CommonError("Charge_BadProduct"), false);
            }
            return base.Register(role, currency, product, price, giftType, giftId, giftName);
        }

        protected override string ToRemoteProduct(int appId, string product)
        {
            return RemoteProductOf(Name, ChargeConfigCategory.Instance.GetProduct(product));
        }

        protected override async ETTask<string> CheckBill(OrderLog order, DData args)
        {
            // cpOrderId   长度限制50 CP自定义的订单号，要求唯一性
            // uid         长度限制64 CP系统中对应的UID
            // roleId                 CP系统中对应的游戏角色ID，没有可以为空，或者默认roleId
            // productId              CP系统自定义的具体商品的ID，游戏道具金额比例一定要以productId为准做兑换
            // productCount           购买商品的数量，1为正常购买，或者大于1为批量购买
            // amount                 格式#####.##，订单交易的金额，以美元为单位，精确到分
            // currency              （v1.2.0中新增）订单交易的金额对应的货币类型
            // createDate             订单创建的时间，格式 yyyy-MM-dd hh:mm:ss
            // orderId                芝麻支付内部系统产生的，用于铭感类请求或对接各个通道时使用

            int r = ValidateBill(order, args);
            // ValidateBill returns 2, 5, 6 or 7, and RESULT collapses every nonzero code into the
            // same "failed" reply.
            if (r != 0) return RESULT(r);

            // 支付还未验签，因此不能保证传上来的 cpOrderId 等值真实有效
            // 但根据验签逻辑，cpOrderId 只能用于查询而不能用于修改
            string orderId = args.QueryString("orderId", null);

            // Extra details stored with the bill. The payment is always recorded with the order's
            // own pay mode, currency and price, never the notified values.
            var maybe = new DData();
            maybe.Set("payTime", args.Query("createDate"));
            maybe.Set("uid", args.Query("uid"));

            // 计费点支付成功
            await UpdateBill(order, orderId, order.PayMode, order.Currency, order.GetPrice(), 1, maybe.ToString());
            return RESULT(0);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure wins. Order: store config, cpOrderId
        /// equal to the bill number (5), orderId present and matching any orderId already stored
        /// (2), cpUid mapping to the order's account (2), productId present (6), then USD currency
        /// and both amounts equal to the order price (7). Returns 0 when every check passes.
        /// </summary>
        private int ValidateBill(OrderLog order, DData args)
        {
            string billNo = order.BillNo;

            PriteToServerConfig config = ConfigOf(order.Store);
            if (config is null)
            {
                Trace("Bill {0} belongs to store({1}).", billNo, order.Store);
                return 2;
            }
            // args: productCount:1 productId:'SG001'
            // orderId:'26331105110946900' roleId:'20114' cpOrderId:'FmCOA83BOLE4QF'
            // uid:'6631430e-4811-485c-b7c2-cd1db59d0ba7' createDate:'2011-05-11 09:46:10' amount:'24.65'
            string cpUid = args.QueryString("cpUid", null);
            string orderId = args.QueryString("orderId", null);

            if (args.QueryString("cpOrderId", null) != billNo)
            {
                Trace("Bill {0} cpOrderId({1}) mismatch.", billNo, args.Query("cpOrderId"));
                return 5;
            }
            else if (string.IsNullOrEmpty(orderId) || (!string.IsNullOrEmpty(order.OrderId) && order.OrderId != orderId))
            {
                // 芝麻支付内部系统产生的，用于敏感类请求或对接各个通道时使用
                Trace("Bill {0} orderId({1}/{2}) mismatch.", billNo, order.OrderId, orderId);
                return 2;
            }
            else if (string.IsNullOrEmpty(cpUid) || LoginChannelUS.GameUserId(cpUid) != order.Account)
            {
                Trace("Bill {0} account mismatch.", billNo);
                return 2;
            }
            else if (string.IsNullOrWhiteSpace(args.QueryString("productId", null)))
            {
                Trace("Bill {0} missing productId, product({1}).", billNo, order.Product);
                return 6;
            }
            // 检查货币与价格
            int total = order.GetPrice();
            // Both amount and notifyAmount must parse and equal GetPrice(). For example, with a
            // price of 2465, "2465" passes, while "24.65" fails to parse and gives code 7.
            if (order.Currency != "USD" ||
                !TryParseCents(args.QueryString("amount", null), out int amount) || amount != total ||
                !TryParseCents(args.QueryString("notifyAmount", null), out int notifyAmount) || notifyAmount != total)
            {
                Trace("Bill {0} bad charge price({1}/{2}=>{3}/{4})",
                    billNo, order.Currency, total, args.Query("amount"), args.Query("notifyAmount"));
                return 7;
            }

            return 0;
        }

        /// <summary>
        /// Accepts only positive whole numbers no larger than int.MaxValue, with an optional
        /// decimal point and no sign. For example, "24.00" gives 24, while "24.65", "0", "-5" and
        /// "1,000" all return false with cents left at 0.
        /// </summary>
        private static bool TryParseCents(string text, out int cents)
        {
            cents = 0;
            if (decimal.TryParse(text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decimal d) &&
                d > decimal.Zero && d <= int.MaxValue && d == decimal.Truncate(d))
            {
                cents = (int)d;
                return true;
            }
            return false;
        }

        protected override bool CheckSign(DData args)
        {
            // 取出签名
            string body = args.QueryString(RAW_BODY, null);
            string timestamp = args.QueryString(RAW_TIME, null);
            string sign = args.QueryString(RAW_SIGN, null);
            // The raw keys are removed before the emptiness check, so they are stripped even when
            // the signature then fails, and the trace output never shows them.
            args.Remove(RAW_BODY);
            args.Remove(RAW_TIME);
            args.Remove(RAW_SIGN);
            // 检查签名
            if (string.IsNullOrEmpty(body) || string.IsNullOrEmpty(timestamp) || string.IsNullOrEmpty(sign))
            {
                Trace("Bill {0}/{1} missing sign with args: {2}", args.Query("cpOrderId"), args.Query("orderId"), args);
                return false;
            }
            if (!PriteToServerConfig.CheckNotifySign(body, timestamp, sign))
            {
                Trace("Bill {0}/{1} bad sign with args: {2}", args.Query("cpOrderId"), args.Query("orderId"), args);
                return false;
            }
            return true;
        }

        protected override string GetBillNo(DData args)
        {
            return args.QueryString("cpOrderId", null);
        }

        /// <summary>
        /// Both replies are built once per instance.
        /// </summary>
        protected readonly string STATE_0 = new DData("code", "0", "msg", "success").ToString();
        protected readonly string STATE_1 = new DData("code", "1", "msg", "failed").ToString();
        protected override string RESULT(int code)
        {
            return code == 0 ? STATE_0 : STATE_1;
        }
    }
    // 雷电 - 支付链接
    public class StorePriteToIOS : StorePriteTo
    {
        public override string Name { get => "PriteToIOS"; }
        private protected override PriteToServerConfig Config => PriteToServerConfig.IOS;
    }
}
