/*
 * Answers inner command CMD_G2CS_GODREGION_GET_TOP3 by forwarding the request data to the
 * same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>获取神临之地主页外观和任命时间</summary>
	public class CMD_G2CS_GODREGION_GET_TOP3 : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_GET_TOP3;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_GET_TOP3(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
