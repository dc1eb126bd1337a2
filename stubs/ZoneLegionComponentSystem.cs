// Stand-in for the zone legions: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;
using ETModel.Config;

namespace ETModel.Config
{
    public class ZoneLegionComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneLegionComponentSystem
    {
        public static ETTask MSG_G2CS_SYNC_LEGION_FIGURES(this ZoneLegionComponent self, DData args) => self.Note(nameof(MSG_G2CS_SYNC_LEGION_FIGURES), args);
    }
}
