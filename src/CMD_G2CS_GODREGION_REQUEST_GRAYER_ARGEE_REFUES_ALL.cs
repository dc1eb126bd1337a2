/*
 * Answers inner command CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE_REFUES_ALL by forwarding the
 * request data to the same-named ZoneGodRegionComponentSystem handler on the single
 * ZoneGodRegionComponent, returning its reply.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>神临之地拒绝全部申请</summary>
	public class CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE_REFUES_ALL : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE_REFUES_ALL;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE_REFUES_ALL(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
