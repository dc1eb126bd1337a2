/*
 * Answers inner command CMD_G2CS_GODREGION_HOST_ALL_DATA by handing the request data to the
 * same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent instance.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>获取联盟的神临之地数据</summary>
	public class CMD_CS2G_GODREGION_COURT_ME : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_HOST_ALL_DATA;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_HOST_ALL_DATA(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
