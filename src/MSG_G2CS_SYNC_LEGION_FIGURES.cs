/*
 * Passes a legion figure sync notice, which has no reply, to the single ZoneLegionComponent
 * through its static handler.
 */
using ETModel;
using ETModel.Config;

namespace ETHotfix
{
    // 通知军团刷新公会成员数据
    public class MSG_G2CS_SYNC_LEGION_FIGURES : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2CS_SYNC_LEGION_FIGURES;
        protected override ETTask Process(DData args)
        {
            return ZoneLegionComponentSystem.MSG_G2CS_SYNC_LEGION_FIGURES(
                SingleComponent<ZoneLegionComponent>.Instance, args);
        }
    }
}
