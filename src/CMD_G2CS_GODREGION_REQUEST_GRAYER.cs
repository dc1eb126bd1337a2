/*
 * Answers inner command CMD_G2CS_GODREGION_REQUEST_GRAYER by forwarding the request data to the
 * same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>统领向神临之地主人请求灰度经验</summary>
	public class CMD_G2CS_GODREGION_REQUEST_GRAYER : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_REQUEST_GRAYER;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_REQUEST_GRAYER(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
