/*
 * Answers inner command CMD_G2CS_GODREGION_OVER_BLESSING by forwarding the request data to the
 * same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>完成祝福任务返回祝福之力秘宝</summary>
	public class CMD_G2CS_GODREGION_OVER_BLESSING : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_OVER_BLESSING;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_OVER_BLESSING(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
