/*
 * Handles message MSG_G2CS_ZONE_DICEMAP_FINISH_MATCH by passing the message data to the same-named
 * ZoneDiceMapMatchComponentSystem handler on the single ZoneDiceMapMatchComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>
	/// 联盟跨服色子战战斗结束
	/// </summary>
	public class MSG_G2CS_ZONE_DICEMAP_FINISH_MATCH : AInnerMessage
	{
		public override ushort MsgID => IMSGID.MSG_G2CS_ZONE_DICEMAP_FINISH_MATCH;

		protected override ETTask Process(DData args)
		{
			return ZoneDiceMapMatchComponentSystem.MSG_G2CS_ZONE_DICEMAP_FINISH_MATCH(SingleComponent<ZoneDiceMapMatchComponent>.Instance, args);
		}
	}
}
