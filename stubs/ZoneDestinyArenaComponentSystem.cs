// Stand-in for the destiny arena: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneDestinyArenaComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneDestinyArenaComponentSystem
    {
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_BALANCE_TOP(this ZoneDestinyArenaComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_BALANCE_TOP), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_BATTLE_BALANCE(this ZoneDestinyArenaComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_BATTLE_BALANCE), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_BATTLE_CHECK(this ZoneDestinyArenaComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_BATTLE_CHECK), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_BATTLE_INFO(this ZoneDestinyArenaComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_BATTLE_INFO), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_BATTLE_LIST(this ZoneDestinyArenaComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_BATTLE_LIST), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_CUP_TOP3(this ZoneDestinyArenaComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_CUP_TOP3), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_GET_PLAYER_INFO(this ZoneDestinyArenaComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_GET_PLAYER_INFO), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_RANK(this ZoneDestinyArenaComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_RANK), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_SEASON_VOTE_LIST(this ZoneDestinyArenaComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_SEASON_VOTE_LIST), args);
        public static ETTask<DData> CMD_G2CS_ZONE_DESTINYARENA_SWEEP(this ZoneDestinyArenaComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_DESTINYARENA_SWEEP), args);
    }
}
