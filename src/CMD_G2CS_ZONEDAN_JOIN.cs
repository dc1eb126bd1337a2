/*
 * Handles CMD_G2CS_ZONEDAN_JOIN by handing the whole request to ZoneDanComponentSystem on the
 * ZoneDanComponent instance and returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_G2CS_ZONEDAN_JOIN : AInnerCommand
    {
        public override ushort MsgID => IMSGID.CMD_G2CS_ZONEDAN_JOIN;
        public override ETTask<DData> Handle(DData args)
        {
            return ZoneDanComponentSystem.CMD_G2CS_ZONEDAN_JOIN(SingleComponent<ZoneDanComponent>.Instance, args);
        }
    }
}
