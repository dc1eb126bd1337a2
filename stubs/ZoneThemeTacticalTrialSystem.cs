// Stand-in for the tactical trial of the theme events: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETHotfix
{
    public static class ZoneThemeTacticalTrialSystem
    {
        public static ETTask<DData> CMD_G2CS_TACTICAL_TRIAL_BATTLE(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_TACTICAL_TRIAL_BATTLE), args);
        public static ETTask<DData> CMD_G2CS_TACTICAL_TRIAL_CANCEL(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_TACTICAL_TRIAL_CANCEL), args);
        public static ETTask<DData> CMD_G2CS_TACTICAL_TRIAL_DAILY(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_TACTICAL_TRIAL_DAILY), args);
        public static ETTask<DData> CMD_G2CS_TACTICAL_TRIAL_INFO(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_TACTICAL_TRIAL_INFO), args);
        public static ETTask<DData> CMD_G2CS_TACTICAL_TRIAL_LIST(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_TACTICAL_TRIAL_LIST), args);
        public static ETTask<DData> CMD_G2CS_TACTICAL_TRIAL_MATCH(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_TACTICAL_TRIAL_MATCH), args);
        public static ETTask<DData> CMD_G2CS_TACTICAL_TRIAL_RESULT(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_TACTICAL_TRIAL_RESULT), args);
        public static ETTask<DData> CMD_G2CS_TACTICAL_TRIAL_TARGET(this ZoneThemeComponent self, DData args) => self.Answer(nameof(CMD_G2CS_TACTICAL_TRIAL_TARGET), args);
    }
}
