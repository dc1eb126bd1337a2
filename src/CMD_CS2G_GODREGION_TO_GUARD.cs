/*
 * Answers inner command CMD_G2CS_GODREGION_TO_GUARD by forwarding the request data to the matching
 * ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent, returning its reply.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>跳转神临之地请求id相同添加外交</summary>
	public class CMD_CS2G_GODREGION_TO_GUARD : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_TO_GUARD;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_TO_GUARD(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
