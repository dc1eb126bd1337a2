/*
 * Answers inner command CMD_G2CS_ZONELEGIONCUP_VOTE by forwarding the request data to the
 * same-named ZoneLegionCupComponentSystem handler on the single ZoneLegionCupComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟跨服竞猜</summary>
	public class CMD_G2CS_ZONELEGIONCUP_VOTE : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONELEGIONCUP_VOTE;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneLegionCupComponentSystem.CMD_G2CS_ZONELEGIONCUP_VOTE(SingleComponent<ZoneLegionCupComponent>.Instance, args);
		}
	}
}
