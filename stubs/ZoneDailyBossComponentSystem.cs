// Stand-in for the daily boss: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneDailyBossComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneDailyBossComponentSystem
    {
        public static ETTask MSG_G2CS_ZONE_DAILYBOSS_ADD_DAMAGE(this ZoneDailyBossComponent self, DData args) => self.Note(nameof(MSG_G2CS_ZONE_DAILYBOSS_ADD_DAMAGE), args);
    }
}
