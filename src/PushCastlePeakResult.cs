/*
 * Registers the PushCastlePeakResult push handler, whose Run does nothing and completes at once.
 */
using ETModel;

namespace ETHotfix
{
    public class PushCastlePeakResult : IPushHandler
    {
        public override string Name => "PushCastlePeakResult";

        public override async ETTask Run(Role role, DData args)
        {
            await ETTask.CompletedTask;
        }
    }
}
