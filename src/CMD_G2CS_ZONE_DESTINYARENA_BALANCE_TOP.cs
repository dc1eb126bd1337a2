/*
 * Answers inner command CMD_G2CS_ZONE_DESTINYARENA_BALANCE_TOP by forwarding the request data to
 * the same-named ZoneDestinyArenaComponentSystem handler on the single ZoneDestinyArenaComponent,
 * returning its reply.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟获联盟梦境竞技场赛季排行</summary>
	public class CMD_G2CS_ZONE_DESTINYARENA_BALANCE_TOP : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DESTINYARENA_BALANCE_TOP;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneDestinyArenaComponentSystem.CMD_G2CS_ZONE_DESTINYARENA_BALANCE_TOP(SingleComponent<ZoneDestinyArenaComponent>.Instance, args);
		}
	}
}
