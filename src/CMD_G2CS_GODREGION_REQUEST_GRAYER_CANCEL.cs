/*
 * Answers inner command CMD_G2CS_GODREGION_REQUEST_GRAYER_CANCEL by forwarding the request data to
 * the same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>取消灰度申请</summary>
	public class CMD_G2CS_GODREGION_REQUEST_GRAYER_CANCEL : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_REQUEST_GRAYER_CANCEL;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_REQUEST_GRAYER_CANCEL(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
