/*
 * Answers inner command CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE by forwarding the request data to
 * the same-named ZoneGodRegionComponentSystem handler on the single ZoneGodRegionComponent,
 * returning its reply.
 */
using ETModel;

namespace ETHotfix
{
	/// <summary>神临之地同意灰度经验</summary>
	public class CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE : AInnerCommand {
		public override ushort MsgID => IMSGID.CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE;

		public override ETTask<DData> Handle(DData args)
        {
			return ZoneGodRegionComponentSystem.CMD_G2CS_GODREGION_REQUEST_GRAYER_ARGEE(SingleComponent<ZoneGodRegionComponent>.Instance, args);
		}
	}
}
