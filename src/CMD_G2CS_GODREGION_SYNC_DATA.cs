/*
 * Answers inner command CMD_G2CS_GODREGION_SYNC_DATA by forwarding the request data to the
 * same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>原服同步本服数据</summary>
	public class CMD_G2CS_GODREGION_SYNC_DATA : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_SYNC_DATA;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_SYNC_DATA(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
