/*
 * Answers inner command CMD_G2CS_ZONE_DESTINYARENA_CUP_UPDATE_TEAM by forwarding the request data
 * to the same-named ZoneDestinyArenaCupComponentSystem handler on the single
 * ZoneDestinyArenaCupComponent, returning its reply.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟跨服梦境竞技杯 更新阵容信息</summary>
	public class CMD_G2CS_ZONE_DESTINYARENA_CUP_UPDATE_TEAM : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DESTINYARENA_CUP_UPDATE_TEAM;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneDestinyArenaCupComponentSystem.CMD_G2CS_ZONE_DESTINYARENA_CUP_UPDATE_TEAM(SingleComponent<ZoneDestinyArenaCupComponent>.Instance, args);
		}
	}
}
