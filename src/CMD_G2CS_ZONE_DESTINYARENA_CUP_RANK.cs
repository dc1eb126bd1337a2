/*
 * Answers inner command CMD_G2CS_ZONE_DESTINYARENA_CUP_RANK by forwarding the request data to the
 * same-named ZoneDestinyArenaCupComponentSystem handler on the single
 * ZoneDestinyArenaCupComponent, returning its reply.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟跨服梦境竞技杯获取排行榜</summary>
	public class CMD_G2CS_ZONE_DESTINYARENA_CUP_RANK : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DESTINYARENA_CUP_RANK;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneDestinyArenaCupComponentSystem.CMD_G2CS_ZONE_DESTINYARENA_CUP_RANK(SingleComponent<ZoneDestinyArenaCupComponent>.Instance, args);
		}
	}
}
