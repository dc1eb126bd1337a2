/*
 * Answers inner command CMD_G2CS_ZONE_DICEMAP_SELECT_MATCH by forwarding the request data to the
 * same-named ZoneDiceMapMatchComponentSystem handler on the single ZoneDiceMapMatchComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟跨服色子战选择比赛</summary>
	public class CMD_G2CS_ZONE_DICEMAP_SELECT_MATCH : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONE_DICEMAP_SELECT_MATCH;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneDiceMapMatchComponentSystem.CMD_G2CS_ZONE_DICEMAP_SELECT_MATCH(SingleComponent<ZoneDiceMapMatchComponent>.Instance, args);
		}
	}
}
