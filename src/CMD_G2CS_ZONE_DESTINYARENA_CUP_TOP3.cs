/*
 * Answers inner command CMD_G2CS_ZONE_DESTINYARENA_CUP_TOP3 by forwarding the request data to the
 * same-named ZoneDestinyArenaComponentSystem handler on the single ZoneDestinyArenaComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟跨服梦境竞技杯获取历届冠军名单</summary>
	public class CMD_G2CS_ZONE_DESTINYARENA_CUP_TOP3 : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DESTINYARENA_CUP_TOP3;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneDestinyArenaComponentSystem.CMD_G2CS_ZONE_DESTINYARENA_CUP_TOP3(SingleComponent<ZoneDestinyArenaComponent>.Instance, args);
		}
	}
}
