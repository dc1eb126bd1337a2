// Stand-in for the game server's side of the legion cup: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class LegionCupMatchComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class LegionCupMatchSystem
    {
        public static ETTask<DData> CMD_CS2G_ZONELEGIONCUP_VOTE(this LegionCupMatchComponent self, Role role, string me, DData args) => self.Answer(nameof(CMD_CS2G_ZONELEGIONCUP_VOTE), args);
        public static ETTask<DData> CMD_CS2G_ZONELEGIONCUP_GET_TEAM_LIST(this LegionCupMatchComponent self, DData args) => self.Answer(nameof(CMD_CS2G_ZONELEGIONCUP_GET_TEAM_LIST), args);
        public static ETTask MSG_CS2G_ZONELEGIONCUP_RESET(this LegionCupMatchComponent self, DData args) => self.Note(nameof(MSG_CS2G_ZONELEGIONCUP_RESET), args);
        public static ETTask MSG_CS2G_ZONELEGIONCUP_SYNC_REMOTE(this LegionCupMatchComponent self, DData args) => self.Note(nameof(MSG_CS2G_ZONELEGIONCUP_SYNC_REMOTE), args);
    }
}
