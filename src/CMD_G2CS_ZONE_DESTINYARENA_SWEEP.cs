/*
 * Answers inner command CMD_G2CS_ZONE_DESTINYARENA_SWEEP by forwarding the request data to the
 * same-named ZoneDestinyArenaComponentSystem handler on the single ZoneDestinyArenaComponent,
 * returning its reply.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟梦境竞技场扫荡</summary>
	public class CMD_G2CS_ZONE_DESTINYARENA_SWEEP : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DESTINYARENA_SWEEP;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneDestinyArenaComponentSystem.CMD_G2CS_ZONE_DESTINYARENA_SWEEP(SingleComponent<ZoneDestinyArenaComponent>.Instance, args);
		}
	}
}
