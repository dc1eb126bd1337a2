// Stand-in for the zone world: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneWorldComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneWorldSystem
    {
        public static ETTask MSG_G2CS_WORLD_LOAD_DATA(this ZoneWorldComponent self, DData args) => self.Note(nameof(MSG_G2CS_WORLD_LOAD_DATA), args);
        public static void SyncDistTime(this ZoneWorldComponent self, int dist, long time) => self.Note(nameof(SyncDistTime), new DData("dist", dist, "time", time));
    }
}
