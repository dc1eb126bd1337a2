// Stand-in for the dice map matching: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneDiceMapMatchComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneDiceMapMatchComponentSystem
    {
        public static ETTask<DData> CMD_G2CS_ZONE_DICEMAP_GET_MATCH(this ZoneDiceMapMatchComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DICEMAP_GET_MATCH), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DICEMAP_SELECT_MATCH(this ZoneDiceMapMatchComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DICEMAP_SELECT_MATCH), args);
        public static ETTask MSG_G2CS_ZONE_DICEMAP_FINISH_MATCH(this ZoneDiceMapMatchComponent self, DData args) => self.Note(nameof(MSG_G2CS_ZONE_DICEMAP_FINISH_MATCH), args);
        public static ETTask MSG_G2CS_ZONE_DICEMAP_UPDATE_PLAYER(this ZoneDiceMapMatchComponent self, DData args) => self.Note(nameof(MSG_G2CS_ZONE_DICEMAP_UPDATE_PLAYER), args);
    }
}
