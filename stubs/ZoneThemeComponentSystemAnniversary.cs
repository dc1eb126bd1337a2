// Stand-in for the anniversary events: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETHotfix
{
    public static class ZoneThemeComponentSystemAnniversary
    {
        public static ETTask<DData> CMD_G2CS_ANNIVERSARY_GAME_CAMPS(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ANNIVERSARY_GAME_CAMPS), args);
        public static ETTask<DData> CMD_G2CS_ANNIVERSARY_GAME_JOIN(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ANNIVERSARY_GAME_JOIN), args);
        public static ETTask<DData> CMD_G2CS_ANNIVERSARY_GAME_SCORE(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ANNIVERSARY_GAME_SCORE), args);
        public static ETTask MSG_G2CS_ANNIVERSARY_CAKE_DIVIDEND_BALANCE(this ZoneThemeComponent self, DData args) => self.Note(nameof(MSG_G2CS_ANNIVERSARY_CAKE_DIVIDEND_BALANCE), args);
        public static ETTask MSG_G2CS_ANNIVERSARY_GAME_CAMP_BALANCE(this ZoneThemeComponent self, DData args) => self.Note(nameof(MSG_G2CS_ANNIVERSARY_GAME_CAMP_BALANCE), args);
    }
}
