/*
 * Answers inner command CMD_G2CS_GODREGION_GET_SHOW_DATA by forwarding the request data to the
 * same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>获取神临之地奖励</summary>
	public class CMD_G2CS_GODREGION_GET_SHOW_DATA : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_GET_SHOW_DATA;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_GET_SHOW_DATA(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
