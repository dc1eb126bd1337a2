/*
 * Registers two inner messages that return only a task and no reply DData. A PVP power update goes
 * to the single ZoneFigureComponent, and a world data load goes to the single ZoneWorldComponent.
 */
using ETModel;

namespace ETHotfix
{
    // 通知跨服更新玩家pvp战力
    public class MSG_G2CS_UPDATE_PVP_POWER : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2CS_UPDATE_PVP_POWER;
        /// <summary>
        /// The handler's task is returned as is, so this class adds no work before or after the
        /// handler.
        /// </summary>
        protected override ETTask Process(DData args)
        {
            return ZoneFigureComponentSystem.MSG_G2CS_UPDATE_PVP_POWER(
                SingleComponent<ZoneFigureComponent>.Instance, args);
        }
    }

    public class MSG_G2CS_WORLD_LOAD_DATA : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2CS_WORLD_LOAD_DATA;
        protected override ETTask Process(DData args)
        {
            return ZoneWorldSystem.MSG_G2CS_WORLD_LOAD_DATA(
                SingleComponent<ZoneWorldComponent>.Instance, args);
        }
    }
}
