// Stand-in for the zone dan: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ZoneDanComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ZoneDanComponentSystem
    {
        public static ETTask<DData> CMD_G2CS_ZONEDAN_BATTLE_OVER(this ZoneDanComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONEDAN_BATTLE_OVER), args);
        public static ETTask<DData> CMD_G2CS_ZONEDAN_JOIN(this ZoneDanComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONEDAN_JOIN), args);
        public static ETTask<DData> CMD_G2CS_ZONEDAN_MATE(this ZoneDanComponent self, DData args) => self.Answer(nameof(CMD_G2CS_ZONEDAN_MATE), args);
        public static ETTask MSG_G2CS_ZONEDAN_REMOVE_BATTLE(this ZoneDanComponent self, DData args) => self.Note(nameof(MSG_G2CS_ZONEDAN_REMOVE_BATTLE), args);
    }
}
