// Stand-in for the destiny arena cup: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneDestinyArenaCupComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneDestinyArenaCupComponentSystem
    {
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_CUP_LOAD_GROUPS(this ZoneDestinyArenaCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_CUP_LOAD_GROUPS), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_CUP_LOAD_MATCH(this ZoneDestinyArenaCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_CUP_LOAD_MATCH), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_CUP_MY_MATCH(this ZoneDestinyArenaCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_CUP_MY_MATCH), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_CUP_RANK(this ZoneDestinyArenaCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_CUP_RANK), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_CUP_UPDATE_TEAM(this ZoneDestinyArenaCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_CUP_UPDATE_TEAM), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE(this ZoneDestinyArenaCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE_LIST(this ZoneDestinyArenaCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE_LIST), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE_MATCH(this ZoneDestinyArenaCupComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_CUP_VOTE_MATCH), args);
        public static ETTask MSG_G2CS_ZONEDESTINYARENACUP_SYNC_REMOTE(this ZoneDestinyArenaCupComponent self, DData args) => self.Note(nameof(MSG_G2CS_ZONEDESTINYARENACUP_SYNC_REMOTE), args);
    }
}
