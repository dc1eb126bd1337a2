/*
 * Answers inner command CMD_G2CS_ZONELEGIONCUP_LOAD_GROUPS by forwarding the request data to the
 * same-named ZoneLegionCupComponentSystem handler on the single ZoneLegionCupComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟跨服杯获取分组信息</summary>
	public class CMD_G2CS_ZONELEGIONCUP_LOAD_GROUPS : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONELEGIONCUP_LOAD_GROUPS;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneLegionCupComponentSystem.CMD_G2CS_ZONELEGIONCUP_LOAD_GROUPS(SingleComponent<ZoneLegionCupComponent>.Instance, args);
		}
	}
}
