using System.Collections.Generic;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// The Hive store. Nothing in this code shows how Hive's callback is verified, so every
    /// callback is refused.
    /// </summary>
    public class StoreHive : AStore
    {
        /// <summary>The Hive app id of each client app key.</summary>
        public static Dictionary<int, string> s_Key2AppId = new Dictionary<int, string>() {
            { 1, "com.example.game.hive" },
        };

        public override string Name => "hive";

        protected override bool CheckSign(DData args) => false;

        protected override ETTask<string> CheckBill(OrderLog order, DData args) => ETTask.FromResult(this.RESULT(3), false);

        protected override string GetBillNo(DData args) => args.QueryString("billNo", null);

        protected override string RESULT(int code) => code == 0 ? "success" : "fail";
    }
}
