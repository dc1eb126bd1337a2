/*
 * Handles the one-way message MSG_G2CS_ZONEDAN_REMOVE_BATTLE by passing its data to
 * ZoneDanComponentSystem on the ZoneDanComponent instance, producing no reply data.
 */
using ETModel;

namespace ETHotfix
{
    public class MSG_G2CS_ZONEDAN_REMOVE_BATTLE : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2CS_ZONEDAN_REMOVE_BATTLE;
        protected override ETTask Process(DData args)
        {
            return ZoneDanComponentSystem.MSG_G2CS_ZONEDAN_REMOVE_BATTLE(SingleComponent<ZoneDanComponent>.Instance, args);
        }
    }
}
