/*
 * Handles role command CMD_CS2G_ZONELEGIONCUP_VOTE: the Role, string and request data from the
 * base class go unchanged to LegionCupMatchSystem's handler on the single LegionCupMatchComponent.
 */
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// 联盟跨服盟战杯竞猜
    /// </summary>
    public class CMD_CS2G_ZONELEGIONCUP_VOTE : AInnerZoneRoleCommand
    {
        public override ushort MsgID => IMSGID.CMD_CS2G_ZONELEGIONCUP_VOTE;

        protected override ETTask<DData> Process(Role role, string me, DData args)
        {
            return LegionCupMatchSystem.CMD_CS2G_ZONELEGIONCUP_VOTE(SingleComponent<LegionCupMatchComponent>.Instance, role, me, args);
        }
    }
}
