/*
 * Handles message MSG_CS2G_ZONELEGIONCUP_RESET by passing the message data to
 * LegionCupMatchSystem's same-named handler on the single LegionCupMatchComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>联盟杯重置，所有服重置，但只有跨服服发送</summary>
	public class MSG_CS2G_ZONELEGIONCUP_RESET : AInnerMessage {
		public override ushort MsgID => IMSGID.MSG_CS2G_ZONELEGIONCUP_RESET;

		protected override ETTask Process(DData args)
        {
			return LegionCupMatchSystem.MSG_CS2G_ZONELEGIONCUP_RESET(SingleComponent<LegionCupMatchComponent>.Instance, args);
		}
	}
}
