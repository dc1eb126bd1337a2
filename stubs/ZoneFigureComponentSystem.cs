// Stand-in for the zone figures: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneFigureComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneFigureComponentSystem
    {
        public static ETTask MSG_G2CS_UPDATE_PVP_POWER(this ZoneFigureComponent self, DData args) => self.Note(nameof(MSG_G2CS_UPDATE_PVP_POWER), args);
    }
}
