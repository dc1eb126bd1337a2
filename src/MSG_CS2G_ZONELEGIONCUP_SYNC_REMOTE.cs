/*
 * Handles message MSG_CS2G_ZONELEGIONCUP_SYNC_REMOTE by passing the message data to
 * LegionCupMatchSystem's same-named handler on the single LegionCupMatchComponent, returning its
 * task.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>跨服联盟杯数据同步,原服接收报错</summary>
	public class MSG_CS2G_ZONELEGIONCUP_SYNC_REMOTE : AInnerMessage {
		public override ushort MsgID => IMSGID.MSG_CS2G_ZONELEGIONCUP_SYNC_REMOTE;

		protected override ETTask Process(DData args)
        {
			return LegionCupMatchSystem.MSG_CS2G_ZONELEGIONCUP_SYNC_REMOTE(SingleComponent<LegionCupMatchComponent>.Instance, args);
		}
	}
}
