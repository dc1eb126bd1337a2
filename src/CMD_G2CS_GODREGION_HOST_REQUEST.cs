/*
 * Answers inner command CMD_G2CS_GODREGION_HOST_REQUEST by forwarding the request data to the
 * same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>神临之地获取申请列表</summary>
	public class CMD_G2CS_GODREGION_HOST_REQUEST : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_HOST_REQUEST;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_HOST_REQUEST(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
