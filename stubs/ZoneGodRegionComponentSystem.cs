// Stand-in for the god region: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneGodRegionComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneGodRegionComponentSystem
    {
        public static ETTask<DData> CMD_G2CS_GODREGION_BATTLE_OVER(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_BATTLE_OVER), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_CHECK_BATTLE(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_CHECK_BATTLE), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_GET_ALL(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_GET_ALL), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_GET_HOST_REWARD(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_GET_HOST_REWARD), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_GET_SHOW_DATA(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_GET_SHOW_DATA), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_GET_TOP3(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_GET_TOP3), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_HOST_ALL_DATA(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_HOST_ALL_DATA), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_HOST_DATA(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_HOST_DATA), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_HOST_REQUEST(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_HOST_REQUEST), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_HOST_REQUEST_SETING(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_HOST_REQUEST_SETING), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_OVER_BLESSING(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_OVER_BLESSING), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_REQUEST_GRAYER(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_REQUEST_GRAYER), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE_REFUES_ALL(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE_REFUES_ALL), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_REQUEST_GRAYER_CANCEL(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_REQUEST_GRAYER_CANCEL), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_REQUEST_GRAYER_REFUES(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_REQUEST_GRAYER_REFUES), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_SHOW_HOST_REWARD(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_SHOW_HOST_REWARD), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_SYNC_DATA(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_SYNC_DATA), args);
        public static ETTask<DData> CMD_G2CS_GODREGION_TO_GUARD(this ZoneGodRegionComponent self, DData args) => self.Answer(nameof(CMD_G2CS_GODREGION_TO_GUARD), args);
        public static ETTask MSG_G2CS_GODREGION_REMOVE_BATTLE(this ZoneGodRegionComponent self, DData args) => self.Note(nameof(MSG_G2CS_GODREGION_REMOVE_BATTLE), args);
    }
}
