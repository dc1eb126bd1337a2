// Stand-in for the theme events: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneThemeComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneThemeComponentSystem
    {
        public static ETTask<DData> CMD_G2CS_THEME_BOSS_SYNC_DAMAGE(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_THEME_BOSS_SYNC_DAMAGE), args);
        public static ETTask<DData> CMD_G2CS_THEME_RALLYMATCH_MODEL(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_THEME_RALLYMATCH_MODEL), args);
        public static ETTask<DData> CMD_G2CS_THEME_RALLYMATCH_RANK(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_THEME_RALLYMATCH_RANK), args);
        public static ETTask<DData> CMD_G2CS_THEME_RALLYMATCH_REPLACE(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_THEME_RALLYMATCH_REPLACE), args);
        public static ETTask<DData> CMD_G2CS_THEME_RALLYMATCH_ROLE(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_THEME_RALLYMATCH_ROLE), args);
        public static ETTask<DData> CMD_G2CS_THEME_RALLYMATCH_ROLES(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_THEME_RALLYMATCH_ROLES), args);
        public static ETTask<DData> CMD_G2CS_THEME_VOIDCLASH_QUERY_RANK(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_THEME_VOIDCLASH_QUERY_RANK), args);
        public static ETTask<DData> CMD_G2CS_THEME_VOIDCLASH_QUERY_SCORE(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_THEME_VOIDCLASH_QUERY_SCORE), args);
        public static ETTask<DData> CMD_G2CS_THEME_VOIDCLASH_SCORE(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_THEME_VOIDCLASH_SCORE), args);
        public static ETTask<DData> CMD_G2CS_ZONE_LUCKY_CODE_BOARD(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_LUCKY_CODE_BOARD), args);
        public static ETTask<DData> CMD_G2CS_ZONE_LUCKY_CODE_DISPLAY(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_LUCKY_CODE_DISPLAY), args);
        public static ETTask<DData> CMD_G2CS_ZONE_LUCKY_CODE_EXCHANGE(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONE_LUCKY_CODE_EXCHANGE), args);
        public static ETTask<DData> MSG_G2CS_THEME_BOSS_SYNC_REMOTE(this ZoneThemeComponent self, DData args) => self.Answer(nameof(MSG_G2CS_THEME_BOSS_SYNC_REMOTE), args);
        public static ETTask MSG_G2CS_THEME_RANK_BALANCE(this ZoneThemeComponent self, DData args) => self.Note(nameof(MSG_G2CS_THEME_RANK_BALANCE), args);
    }
}
