/*
 * Answers inner command CMD_G2CS_ZONELEGIONCUP_LAST_CHAMPION by forwarding the request data to the
 * same-named ZoneLegionCupComponentSystem handler on the single ZoneLegionCupComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>获取联盟跨服杯冠军名单</summary>
	public class CMD_G2CS_ZONELEGIONCUP_LAST_CHAMPION : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_ZONELEGIONCUP_LAST_CHAMPION;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneLegionCupComponentSystem.CMD_G2CS_ZONELEGIONCUP_LAST_CHAMPION(SingleComponent<ZoneLegionCupComponent>.Instance, args);
		}
	}
}
