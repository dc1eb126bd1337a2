// Stand-in for the legion cup: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneLegionCupComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneLegionCupComponentSystem
    {
        public static ETTask<DData> CMD_G2CS_ZONELEGIONCUP_LAST_CHAMPION(this ZoneLegionCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONELEGIONCUP_LAST_CHAMPION), args);
        public static ETTask<DData> CMD_G2CS_ZONELEGIONCUP_LOAD_GROUPS(this ZoneLegionCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONELEGIONCUP_LOAD_GROUPS), args);
        public static ETTask<DData> CMD_G2CS_ZONELEGIONCUP_LOAD_MATCH(this ZoneLegionCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONELEGIONCUP_LOAD_MATCH), args);
        public static ETTask<DData> CMD_G2CS_ZONELEGIONCUP_VOTE(this ZoneLegionCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONELEGIONCUP_VOTE), args);
        public static ETTask<DData> CMD_G2CS_ZONELEGIONCUP_VOTE_LIST(this ZoneLegionCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONELEGIONCUP_VOTE_LIST), args);
        public static ETTask<DData> CMD_G2CS_ZONELEGIONCUP_VOTE_MATCH(this ZoneLegionCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONELEGIONCUP_VOTE_MATCH), args);
        public static ETTask MSG_G2CS_ZONELEGIONCUP_SYNC_REMOTE(this ZoneLegionCupComponent self, DData args) => self.Note(nameof(MSG_G2CS_ZONELEGIONCUP_SYNC_REMOTE), args);
    }
}
