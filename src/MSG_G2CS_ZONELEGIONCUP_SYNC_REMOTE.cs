/*
 * Handles message MSG_G2CS_ZONELEGIONCUP_SYNC_REMOTE by passing the message data to the same-named
 * ZoneLegionCupComponentSystem handler on the single ZoneLegionCupComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>跨服联盟杯数据同步</summary>
	public class MSG_G2CS_ZONELEGIONCUP_SYNC_REMOTE : AInnerMessage {
		public override ushort MsgID => IMSGID.MSG_G2CS_ZONELEGIONCUP_SYNC_REMOTE;

		protected override ETTask Process(DData args)
        {
			return ZoneLegionCupComponentSystem.MSG_G2CS_ZONELEGIONCUP_SYNC_REMOTE(SingleComponent<ZoneLegionCupComponent>.Instance, args);
		}
	}
}
