/*
 * Answers inner command CMD_G2CS_GODREGION_CHECK_BATTLE by forwarding the request data to the
 * same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>获取挑战数据并判断次数</summary>
	public class CMD_G2CS_GODREGION_CHECK_BATTLE : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_CHECK_BATTLE;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_CHECK_BATTLE(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
