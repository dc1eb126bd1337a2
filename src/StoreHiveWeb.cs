using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// Orders of the Korean web store: HttpKRMallService verifies the payment with Hive IAP, then
    /// sends its own notice (billNo, pay, currency, orderId), which this store checks against the order.
    /// </summary>
    public class StoreHiveWeb : AStore
    {
        public override string Name => "hive_web";

        protected override string GetBillNo(DData args) => args.QueryString("billNo", null);

        protected override bool CheckSign(DData args) => !string.IsNullOrEmpty(args.QueryString("orderId", null)) && args.ContainsKey("pay");

        /// <summary>The notices of one Hive transaction, checked one at a time.</summary>
        private static readonly KeyedTaskGate transactions = new KeyedTaskGate();

        /// <summary>A Hive transaction that paid another order already is acknowledged and not paid twice.</summary>
        protected override ETTask<string> CheckBill(OrderLog order, DData args)
        {
            return transactions.Queue(args.QueryString("orderId", null), () => this.CheckTransaction(order, args));
        }

        /// <summary>The notice's pay is checked against the price that Hive verified, which the order was built at.</summary>
        private async ETTask<string> CheckTransaction(OrderLog order, DData args)
        {
            string orderId = args.QueryString("orderId", null);
            if ((await Mongo.Admin.FindManyAsync<OrderLog>(o => o.OrderId == orderId && o.Status == 1)).Count > 0)
            {
                Trace("Bill {0}: transaction {1} paid another order already.", order.BillNo, orderId);
                return RESULT(0);
            }
            int pay = args.QueryInt("pay");
            string currency = args.QueryString("currency", null);
            if (pay != order.Price || currency != order.Currency)
            {
                Trace("Bill {0} bad charge price({1}/{2}=>{3}/{4})", order.BillNo, order.Currency, order.Price, currency, pay);
                return RESULT(7);
            }
            await UpdateBill(order, orderId, this.Name, currency, pay, 1, null);
            return RESULT(0);
        }

        protected override string RESULT(int code) => new DData("result", code, "result_msg", code == 0 ? "success" : "fail").ToString();
    }
}
