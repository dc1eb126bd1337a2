/*
 * Handles message MSG_G2CS_ZONE_DICEMAP_UPDATE_PLAYER by passing the message data to the
 * same-named ZoneDiceMapMatchComponentSystem handler on the single ZoneDiceMapMatchComponent,
 * returning its task.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>
	/// 联盟跨服色子战玩家信息更新
	/// </summary>
	public class MSG_G2CS_ZONE_DICEMAP_UPDATE_PLAYER : AInnerMessage
	{
		public override ushort MsgID => IMSGID.MSG_G2CS_ZONE_DICEMAP_UPDATE_PLAYER;

		protected override ETTask Process(DData args)
		{
			return ZoneDiceMapMatchComponentSystem.MSG_G2CS_ZONE_DICEMAP_UPDATE_PLAYER(SingleComponent<ZoneDiceMapMatchComponent>.Instance, args);
		}
	}
}
