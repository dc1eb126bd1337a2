/*
 * Answers inner command CMD_G2CS_ZONE_DESTINYARENA_CUP_MY_MATCH by forwarding the request data to
 * the same-named ZoneDestinyArenaCupComponentSystem handler on the single
 * ZoneDestinyArenaCupComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟跨服梦境竞技杯 获取我的比赛</summary>
	public class CMD_G2CS_ZONE_DESTINYARENA_CUP_MY_MATCH : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DESTINYARENA_CUP_MY_MATCH;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneDestinyArenaCupComponentSystem.CMD_G2CS_ZONE_DESTINYARENA_CUP_MY_MATCH(SingleComponent<ZoneDestinyArenaCupComponent>.Instance, args);
		}
	}
}
