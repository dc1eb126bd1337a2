// Stand-in for the game server's side of the destiny arena cup: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class DestinyArenaCupMatchComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class DestinyArenaCupMatchSystem
    {
        public static ETTask<DData> CMD_CS2G_ZONEDESTINYARENACUP_VOTE(this DestinyArenaCupMatchComponent self, Role role, string me, DData args) => self.Answer(nameof(CMD_CS2G_ZONEDESTINYARENACUP_VOTE), args);
        public static ETTask MSG_CS2G_ZONEDESTINYARENACUP_RESET(this DestinyArenaCupMatchComponent self, DData args) => self.Note(nameof(MSG_CS2G_ZONEDESTINYARENACUP_RESET), args);
        public static ETTask MSG_CS2G_ZONEDESTINYARENACUP_SYNC_REMOTE(this DestinyArenaCupMatchComponent self, DData args) => self.Note(nameof(MSG_CS2G_ZONEDESTINYARENACUP_SYNC_REMOTE), args);
    }
}
