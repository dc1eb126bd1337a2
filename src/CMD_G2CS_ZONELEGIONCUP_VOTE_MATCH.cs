/*
 * Answers inner command CMD_G2CS_ZONELEGIONCUP_VOTE_MATCH by forwarding the request data to the
 * same-named ZoneLegionCupComponentSystem handler on the single ZoneLegionCupComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟跨服获取竞猜场次</summary>
	public class CMD_G2CS_ZONELEGIONCUP_VOTE_MATCH : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONELEGIONCUP_VOTE_MATCH;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneLegionCupComponentSystem.CMD_G2CS_ZONELEGIONCUP_VOTE_MATCH(SingleComponent<ZoneLegionCupComponent>.Instance, args);
		}
	}
}
