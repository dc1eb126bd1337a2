using System.Linq;
using ETModel;

namespace ETHotfix
{
    /// <summary>The game server's side of charges: a role's products and orders, and the charges delivered to it.</summary>
    public static class ChargeComponentSystem
    {
        /// <summary>The products of the store "store" for the role "role".</summary>
        public static async ETTask<DData> CMD_P2G_EMALL_CHECK_CHARGE(this ChargeComponent self, DData args)
        {
            var (role, store, error) = await Resolve(args);
            return error ?? new DData("role", role.Guid, "products", store.GetMallProducts(role, args));
        }

        /// <summary>Builds an order of "product" for the role through the store's Register, at "price" or else the product's price; a web mall's "totalFee", "orderId" and "account" go with it.</summary>
        public static async ETTask<DData> CMD_P2G_EMALL_BUILD_ORDER(this ChargeComponent self, DData args)
        {
            var (role, store, error) = await Resolve(args);
            string product = args.QueryString("product");
            int price = args.QueryInt("price");
            return error ?? await store.Register(role, args.QueryString("currency"), product, price > 0 ? price : ChargeConfigCategory.Instance.GetProduct(product)?.Price ?? 0,
                args.QueryString("giftType"), args.QueryInt("giftId"), args.QueryString("giftName"), args);
        }

        /// <summary>Delivers a paid order to the role once; a bill delivered before answers success with "repeat".</summary>
        public static async ETTask<DData> CMD_C2G_NOTIFY_CHARGED(this ChargeComponent self, DData args)
        {
            var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(args.QueryString("role").UID());
            string bill = args.QueryString("bill");
            if (player == null || string.IsNullOrEmpty(bill))
            {
                return ResponseUtil.CommonError(nameof(Message.User_Player_Not_Found));
            }
            var role = player.Role;
            lock (role)
            {
                if (FindCharge(role, bill) != null)
                {
                    return new DData("bill", bill, "repeat", true);
                }
                role.Charges.Add(new DData("bill", bill, "product", args.QueryString("product"), "price", args.QueryInt("price"),
                    "currency", args.QueryString("currency"), "time", DateMgr.Game.Now));
            }
            await SaveRole(role);
            if (player.User != null)
            {
                ILoginChannel.Get(ChannelHelper.Format(player.User.ChannelType))?.ReportCharge(player, args.QueryInt("price"));
            }
            return new DData("bill", bill, "repeat", false);
        }

        /// <summary>The role takes the reward of the delivered charge "bill", once.</summary>
        public static ETTask<DData> CMD_C2G_REQUEST_REWARD(this ChargeComponent self, DData args) => MarkCharge(args, "rewarded");

        /// <summary>The delivered charge "bill" of the role is refunded, once.</summary>
        public static ETTask<DData> CMD_P2G_STORE_REFUND(this ChargeComponent self, DData args) => MarkCharge(args, "refunded");

        private static async ETTask<DData> MarkCharge(DData args, string mark)
        {
            var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(args.QueryString("role").UID());
            if (player == null)
            {
                return ResponseUtil.CommonError(nameof(Message.User_Player_Not_Found));
            }
            var charge = FindCharge(player.Role, args.QueryString("bill"));
            if (charge == null || charge.QueryBoolean(mark))
            {
                return ResponseUtil.CommonError(charge == null ? "Charge_Bill_Not_Found" : "Charge_Bill_Done");
            }
            charge.Set(mark, true);
            await SaveRole(player.Role);
            return charge;
        }

        private static DData FindCharge(Role role, string bill) => role.Charges.FirstOrDefault(c => c.QueryString("bill") == bill);

        private static ETTask SaveRole(Role role) => Mongo.Admin.ReplaceAsync<Role>(r => r.Guid == role.Guid, role, true);

        private static async ETTask<(Role, AStore, DData)> Resolve(DData args)
        {
            var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(args.QueryString("role").UID());
            var store = AStore.Get(args.QueryString("store"));
            if (player == null)
            {
                return (null, null, ResponseUtil.CommonError(nameof(Message.User_Player_Not_Found)));
            }
            if (store == null || !store.CheckAvailable(player.Role))
            {
                return (null, null, ResponseUtil.CommonError("Charge_Store_Unavailable"));
            }
            return (player.Role, store, null);
        }
    }
}
