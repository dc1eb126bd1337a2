/*
 * Answers inner command CMD_G2CS_ZONE_DESTINYARENA_SEASON_VOTE_LIST by forwarding the request data
 * to the same-named ZoneDestinyArenaComponentSystem handler on the single
 * ZoneDestinyArenaComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>盟战联盟赛季投票列表 </summary>
	public class CMD_G2CS_ZONE_DESTINYARENA_SEASON_VOTE_LIST : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DESTINYARENA_SEASON_VOTE_LIST;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneDestinyArenaComponentSystem.CMD_G2CS_ZONE_DESTINYARENA_SEASON_VOTE_LIST(SingleComponent<ZoneDestinyArenaComponent>.Instance, args);
		}
	}
}
