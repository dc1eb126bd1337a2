/*
 * Answers inner command CMD_CS2G_ZONELEGIONCUP_GET_TEAM_LIST by forwarding the request data to
 * LegionCupMatchSystem's same-named handler on the single LegionCupMatchComponent, returning its
 * reply.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟跨服杯获取对阵情况</summary>
	public class CMD_CS2G_ZONELEGIONCUP_GET_TEAM_LIST : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_CS2G_ZONELEGIONCUP_GET_TEAM_LIST;

		public override ETTask<DData> Handle(DData args)
        {
			return LegionCupMatchSystem.CMD_CS2G_ZONELEGIONCUP_GET_TEAM_LIST(SingleComponent<LegionCupMatchComponent>.Instance, args);
		}
	}
}
