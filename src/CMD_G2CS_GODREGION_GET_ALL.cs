/*
 * Answers inner command CMD_G2CS_GODREGION_GET_ALL by forwarding the request data to the
 * same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>获取神临之地除主页外所有id</summary>
	public class CMD_G2CS_GODREGION_GET_ALL : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_GET_ALL;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_GET_ALL(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
