// Stand-in for the zone cup: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneCupComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneCupComponentSystem
    {
        public static ETTask<DData> CMD_G2CS_ZONECUP_DAN_RANK(this ZoneCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONECUP_DAN_RANK), args);
        public static ETTask<DData> CMD_G2CS_ZONECUP_LOAD_GROUPS(this ZoneCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONECUP_LOAD_GROUPS), args);
        public static ETTask<DData> CMD_G2CS_ZONECUP_LOAD_MATCH(this ZoneCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONECUP_LOAD_MATCH), args);
        public static ETTask<DData> CMD_G2CS_ZONECUP_MY_MATCH(this ZoneCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONECUP_MY_MATCH), args);
        public static ETTask<DData> CMD_G2CS_ZONECUP_UPDATE_TEAM(this ZoneCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONECUP_UPDATE_TEAM), args);
        public static ETTask<DData> CMD_G2CS_ZONECUP_VOTE(this ZoneCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONECUP_VOTE), args);
        public static ETTask<DData> CMD_G2CS_ZONECUP_VOTE_LIST(this ZoneCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONECUP_VOTE_LIST), args);
        public static ETTask<DData> CMD_G2CS_ZONECUP_VOTE_MATCH(this ZoneCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONECUP_VOTE_MATCH), args);
        public static ETTask MSG_G2CS_ZONECUP_SYNC_REMOTE(this ZoneCupComponent self, DData args) => self.Note(nameof(MSG_G2CS_ZONECUP_SYNC_REMOTE), args);
    }
}
