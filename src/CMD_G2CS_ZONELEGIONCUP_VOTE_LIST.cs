/*
 * Answers inner command CMD_G2CS_ZONELEGIONCUP_VOTE_LIST by forwarding the request data to the
 * same-named ZoneLegionCupComponentSystem handler on the single ZoneLegionCupComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟跨服获取竞猜列表</summary>
	public class CMD_G2CS_ZONELEGIONCUP_VOTE_LIST : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONELEGIONCUP_VOTE_LIST;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneLegionCupComponentSystem.CMD_G2CS_ZONELEGIONCUP_VOTE_LIST(SingleComponent<ZoneLegionCupComponent>.Instance, args);
		}
	}
}
