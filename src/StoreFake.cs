using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// The fake store. Nothing in this code shows how its callback is verified, so every
    /// callback is refused.
    /// </summary>
    public class StoreFake : AStore
    {
        public override string Name => "fake";

        protected override bool CheckSign(DData args) => false;

        protected override ETTask<string> CheckBill(OrderLog order, DData args) => ETTask.FromResult(this.RESULT(3), false);

        protected override string GetBillNo(DData args) => args.QueryString("billNo", null);

        protected override string RESULT(int code) => new DData("code", code == 0 ? 0 : 99).ToString();
    }
}
