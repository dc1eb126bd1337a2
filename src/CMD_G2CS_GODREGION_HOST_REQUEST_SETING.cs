/*
 * Answers inner command CMD_G2CS_GODREGION_HOST_REQUEST_SETING by forwarding the request data to
 * the same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent,
 * returning its reply.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>神临之地获取一个统领的请求信息</summary>
	public class CMD_G2CS_GODREGION_HOST_REQUEST_SETING : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_HOST_REQUEST_SETING;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_HOST_REQUEST_SETING(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
