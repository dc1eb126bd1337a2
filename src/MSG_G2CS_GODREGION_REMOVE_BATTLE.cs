/*
 * Handles message MSG_G2CS_GODREGION_REMOVE_BATTLE by passing the message data to the same-named
 * ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>
	/// 战斗结束后，将次数-1用于实时查看
	/// </summary>
	public class MSG_G2CS_GODREGION_REMOVE_BATTLE : AInnerMessage
	{
		public override ushort MsgID => IMSGID.MSG_G2CS_GODREGION_REMOVE_BATTLE;

		protected override ETTask Process(DData args)
		{
			return ZoneGodRegionComponentSystem.MSG_G2CS_GODREGION_REMOVE_BATTLE(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
