/*
 * Handles the one-way message MSG_G2CS_ZONE_DAILYBOSS_ADD_DAMAGE by passing its data to
 * ZoneDailyBossComponentSystem on the ZoneDailyBossComponent instance, producing no reply data.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_G2CS_ZONE_DAILYBOSS_ADD_DAMAGE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2CS_ZONE_DAILYBOSS_ADD_DAMAGE;
        protected override ETTask Process(DData args) {
            return ZoneDailyBossComponentSystem.MSG_G2CS_ZONE_DAILYBOSS_ADD_DAMAGE(SingleComponent<ZoneDailyBossComponent>.Instance, args);
        }
    }
}
