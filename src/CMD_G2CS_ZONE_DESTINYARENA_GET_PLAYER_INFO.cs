/*
 * Answers inner command CMD_G2CS_ZONE_DESTINYARENA_GET_PLAYER_INFO by forwarding the request data
 * to the same-named ZoneDestinyArenaComponentSystem handler on the single
 * ZoneDestinyArenaComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟梦境竞技场获取玩家信息</summary>
	public class CMD_G2CS_ZONE_DESTINYARENA_GET_PLAYER_INFO : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DESTINYARENA_GET_PLAYER_INFO;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneDestinyArenaComponentSystem.CMD_G2CS_ZONE_DESTINYARENA_GET_PLAYER_INFO(SingleComponent<ZoneDestinyArenaComponent>.Instance, args);
		}
	}
}
