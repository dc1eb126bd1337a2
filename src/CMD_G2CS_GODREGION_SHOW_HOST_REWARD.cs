/*
 * Answers inner command CMD_G2CS_GODREGION_SHOW_HOST_REWARD by forwarding the request data to the
 * same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>展示个人排行的奖励</summary>
	public class CMD_G2CS_GODREGION_SHOW_HOST_REWARD : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_SHOW_HOST_REWARD;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_SHOW_HOST_REWARD(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
