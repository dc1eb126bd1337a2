using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// A store that sells the products through one platform: it registers orders with the charge
    /// server (Register) and verifies the platform's payment callbacks there (Notify).
    /// Result codes: 0 ok, 2 bad args, 3 bad sign, 4 no order, 5 bad status, 6 bad product,
    /// 7 bad price, 99 game error.
    /// </summary>
    public abstract class AStore
    {
        private static Dictionary<string, AStore> stores = new Dictionary<string, AStore>();

        public static void Register(Assembly assembly)
        {
            stores = AssemblyHelper.CreateAll<AStore>(assembly).ToDictionary(s => s.Name);
        }

        /// <summary>The deal of the order that Register sends in this call's flow: a web mall's "totalFee", "orderId" and "account".</summary>
        private static readonly AsyncLocal<DData> deal = new AsyncLocal<DData>();

        public static AStore Get(string name) => name != null && stores.TryGetValue(name, out var store) ? store : null;

        public abstract string Name { get; }

        /// <summary>The store's web mall list, if it has one.</summary>
        public virtual EmallConfigCategory MallCategory => null;

        /// <summary>Whether the client reports the payment itself; the order's reply tells it.</summary>
        protected virtual bool SupportClientNotify => false;

        /// <summary>Orders can be taken: there is a charge server to register them with.</summary>
        protected bool Available => App.Config.ChargeServer != null || ChargeServerConfigCategory.Instance.Select(App.AppId) != null;

        public virtual bool CheckAvailable(Role role) => this.Available;

        protected abstract ETTask<string> CheckBill(OrderLog order, DData args);
        protected abstract bool CheckSign(DData args);
        protected abstract string GetBillNo(DData args);
        protected abstract string RESULT(int code);

        /// <summary>The product's id at this store; the same id unless the store maps it.</summary>
        protected virtual string ToRemoteProduct(int appId, string product) => product;

        protected virtual string ToLocalProduct(int appId, string remoteProduct) => remoteProduct;

        /// <summary>Signs the order for the client, where the platform wants it.</summary>
        protected virtual void SignBillNo(Role role, DData data)
        {
        }

        public virtual List<DData> GetMallProducts(Role role, DData args)
        {
            return this.MallCategory?.Values.Where(m => m.IsVisible(role))
                .Select(m => new DData("productId", m.ProductId, "name", m.Name, "price", m.PriceCents)).ToList();
        }

        /// <summary>The store's Register (its override too) of an order that carries a web mall's deal.</summary>
        public async ETTask<DData> Register(Role role, string currency, string product, int price, string giftType, int giftId, string giftName, DData deal)
        {
            AStore.deal.Value = deal;
            return await this.Register(role, currency, product, price, giftType, giftId, giftName);
        }

        /// <summary>
        /// Registers the role's order with the charge server (5001), under the account's user id at
        /// its platform (or the deal's account), and answers the bill for the client.
        /// </summary>
        public virtual async ETTask<DData> Register(Role role, string currency, string product, int price, string giftType, int giftId, string giftName)
        {
            string remote = this.ToRemoteProduct(role.Player?.User?.Data.QueryInt("appId") ?? 0, product);
            if (ChargeConfigCategory.Instance.GetProduct(product) == null || string.IsNullOrEmpty(remote))
            {
                return ResponseUtil.CommonError("Charge_BadProduct");
            }
            var deal = AStore.deal.Value ?? DData.Empty;
            var bill = await InnerCommand.Send(AppType.Charge, IMSGID.CMD_G2C_REGISTER_BILL, new DData(
                "role", role.Guid, "account", deal.QueryString("account") ?? role.Player?.User?.UserId ?? role.Account, "store", this.Name, "product", product, "currency", currency,
                "price", price, "totalFee", deal.QueryInt("totalFee"), "orderId", deal.QueryString("orderId"), "giftType", giftType, "giftId", giftId, "giftName", giftName));
            if (!ErrType.IsSuccess(bill))
            {
                return bill;
            }
            bill.Set("product", remote);
            bill.Set("clientNotify", this.SupportClientNotify);
            this.SignBillNo(role, bill);
            return bill;
        }

        /// <summary>
        /// A platform's payment callback (5003): finds the order, checks the sign and the bill,
        /// and sends a paid order to the role's game server. Answers the store's own reply text.
        /// </summary>
        public async ETTask<string> Notify(DData args)
        {
            string billNo = this.GetBillNo(args);
            if (string.IsNullOrEmpty(billNo))
            {
                return this.RESULT(2);
            }
            if (!this.CheckSign(args))
            {
                return this.RESULT(3);
            }
            var order = (await Mongo.Admin.FindManyAsync<OrderLog>(o => o.BillNo == billNo)).FirstOrDefault();
            if (order == null)
            {
                this.Trace("Bill {0} not found.", billNo);
                return this.RESULT(4);
            }
            string result = order.IsPaid ? this.RESULT(0) : await this.CheckBill(order, args);
            if (result == this.RESULT(0) && order.IsPaid)
            {
                var game = GameServerConfigCategory.Instance.Get(RadixHelper.AppId(order.Role));
                var delivered = await InnerCommand.Send(game?.InnerIPPort, IMSGID.CMD_C2G_NOTIFY_CHARGED, new DData(
                    "bill", order.BillNo, "role", order.Role, "store", order.Store, "product", order.Product,
                    "currency", order.Currency, "price", order.GetPrice(), "giftType", order.GiftType, "giftId", order.GiftId));
                if (!ErrType.IsSuccess(delivered))
                {
                    this.Trace("Bill {0} not delivered: {1}", billNo, delivered);
                    return this.RESULT(99);
                }
            }
            return result;
        }

        protected void Trace(string format, params object[] args)
        {
            Tracer.Store.Trace(this.Name, string.Format(format, args));
        }

        protected async ETTask UpdateBill(OrderLog order, string orderId, string payMode, string currency, int amount, int status, string maybe)
        {
            order.OrderId = orderId;
            order.PayMode = payMode;
            order.PaidCurrency = currency;
            order.PaidAmount = amount;
            order.Status = status;
            order.PayTime = DateMgr.Game.Now;
            order.Maybe = maybe;
            await Mongo.Admin.ReplaceAsync<OrderLog>(o => o.BillNo == order.BillNo, order, true);
            this.Trace("Bill {0} {1}: {2} {3} {4}", order.BillNo, status == 1 ? "paid" : "failed", currency, amount, orderId);
        }
    }
}
