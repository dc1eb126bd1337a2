/*
 * Handles CMD_G2CS_ZONEDAN_BATTLE_OVER by handing the whole request to ZoneDanComponentSystem on
 * the ZoneDanComponent instance and returning its reply unchanged.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2CS_ZONEDAN_BATTLE_OVER : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONEDAN_BATTLE_OVER;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneDanComponentSystem.CMD_G2CS_ZONEDAN_BATTLE_OVER(SingleComponent<ZoneDanComponent>.Instance, args);
        }
    }
}
