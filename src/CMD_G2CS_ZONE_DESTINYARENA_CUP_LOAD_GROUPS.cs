/*
 * Answers inner command CMD_G2CS_ZONE_DESTINYARENA_CUP_LOAD_GROUPS by forwarding the request data
 * to the same-named ZoneDestinyArenaCupComponentSystem handler on the single
 * ZoneDestinyArenaCupComponent, returning its reply.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟跨服梦境竞技杯 获取分组信息</summary>
	public class CMD_G2CS_ZONE_DESTINYARENA_CUP_LOAD_GROUPS : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DESTINYARENA_CUP_LOAD_GROUPS;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneDestinyArenaCupComponentSystem.CMD_G2CS_ZONE_DESTINYARENA_CUP_LOAD_GROUPS(SingleComponent<ZoneDestinyArenaCupComponent>.Instance, args);
		}
	}
}
