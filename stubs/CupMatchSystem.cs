// Stand-in for the game server's side of the zone cup: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class CupMatchComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class CupMatchSystem
    {
        public static ETTask<DData> CMD_CS2G_ZONECUP_VOTE(this CupMatchComponent self, Role role, string me, DData args) => self.Answer(nameof(CMD_CS2G_ZONECUP_VOTE), args);
        public static ETTask MSG_CS2G_ZONECUP_RESET(this CupMatchComponent self, DData args) => self.Note(nameof(MSG_CS2G_ZONECUP_RESET), args);
        public static ETTask MSG_CS2G_ZONECUP_SYNC_REMOTE(this CupMatchComponent self, DData args) => self.Note(nameof(MSG_CS2G_ZONECUP_SYNC_REMOTE), args);
    }
}
