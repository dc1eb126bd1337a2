/*
 * Answers inner command CMD_G2CS_GODREGION_BATTLE_OVER by forwarding the request data to the
 * same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>加速，购买次数，重置挑战次数</summary>
	public class CMD_G2CS_GODREGION_BATTLE_OVER : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_BATTLE_OVER;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_BATTLE_OVER(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
