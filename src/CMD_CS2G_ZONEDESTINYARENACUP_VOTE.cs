/*
 * Handles role command CMD_CS2G_ZONEDESTINYARENACUP_VOTE: the Role, string and request data
 * supplied by the AInnerZoneRoleCommand base are passed unchanged to DestinyArenaCupMatchSystem's
 * handler on the single DestinyArenaCupMatchComponent.
 */
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// 联盟跨服梦境竞技杯竞猜
    /// </summary>
    public class CMD_CS2G_ZONEDESTINYARENACUP_VOTE : AInnerZoneRoleCommand
    {
        public override ushort MsgID => IMSGID.CMD_CS2G_ZONEDESTINYARENACUP_VOTE;

        protected override ETTask<DData> Process(Role role, string me, DData args)
        {
            return DestinyArenaCupMatchSystem.CMD_CS2G_ZONEDESTINYARENACUP_VOTE(SingleComponent<DestinyArenaCupMatchComponent>.Instance, role, me, args);
        }
    }
}
