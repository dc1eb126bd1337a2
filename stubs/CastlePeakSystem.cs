// Stand-in for the castle peak sync: its game rules are not part of this code. Each sync is
// recorded on the component with the role it was for.
using ETModel;

namespace ETModel
{
    public class CastlePeakComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class CastlePeakSystem
    {
        public static void Sync(this CastlePeakComponent self, Role role) => self.Note(nameof(Sync), new DData("role", role.Guid));
        public static void SyncGod(this CastlePeakComponent self, Role role) => self.Note(nameof(SyncGod), new DData("role", role.Guid));
    }
}
