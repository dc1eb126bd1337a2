using System.Net;
using ETModel;

namespace ETHotfix
{
    /// <summary>The charge server: registers orders as OrderLog and hands each payment callback to its store.</summary>
    public static class ChargeServerSystem
    {
        /// <summary>
        /// Keeps the order and answers its bill number, the store's callback URL and an "extend"
        /// that carries this charge server's inner address, encrypted, through the platform.
        /// </summary>
        public static async ETTask<DData> RegisterBill(this ChargeServerComponent self, DData args)
        {
            string store = args.QueryString("store");
            if (AStore.Get(store) == null || string.IsNullOrEmpty(args.QueryString("role")) || args.QueryInt("price") <= 0)
            {
                return ResponseUtil.CommonError(nameof(Message.Server_Args_Invalid));
            }
            var order = new OrderLog
            {
                BillNo = IdGenerater.GenerateId().UID().ToUpperInvariant(),
                Role = args.QueryString("role"),
                Account = args.QueryString("account"),
                Store = store,
                Product = args.QueryString("product"),
                Currency = args.QueryString("currency"),
                Price = args.QueryInt("price"),
                DealPrice = args.QueryInt("totalFee"),
                OrderId = args.QueryString("orderId"),
                GiftType = args.QueryString("giftType"),
                GiftId = args.QueryInt("giftId"),
                GiftName = args.QueryString("giftName"),
            };
            await Mongo.Admin.ReplaceAsync<OrderLog>(o => o.BillNo == order.BillNo, order, true);
            IPEndPoint address = InnerCommand.LocalEndPoint;
            return new DData("billNo", order.BillNo, "notifyUrl", $"{App.Config.HttpAddress}store/{(store.StartsWith("PriteTo") ? "PriteTo" : store)}",
                "extend", Security.Encrypt64($"{address.Address}:{address.Port}"), "product", order.Product, "price", order.Price, "currency", order.Currency);
        }

        /// <summary>The callback "data" that HttpChargeService relayed for the store "store"; answers {result: the store's reply}.</summary>
        public static async ETTask<DData> NotifyCharged(this ChargeServerComponent self, DData args)
        {
            var store = AStore.Get(args.QueryString("store"));
            if (store == null)
            {
                return ResponseUtil.CommonError(nameof(Message.Server_Args_Invalid));
            }
            return new DData("result", await store.Notify(args.QueryData("data") ?? new DData()));
        }
    }
}
