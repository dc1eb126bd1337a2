/*
 * Handles CMD_CS2G_ZONECUP_VOTE for a role by passing the role, the "me" string and the arguments
 * to CupMatchSystem, then returning its reply.
 */
using ETModel;

namespace ETHotfix
{
    public class CMD_CS2G_ZONECUP_VOTE : AInnerZoneRoleCommand
    {
        public override ushort MsgID => IMSGID.CMD_CS2G_ZONECUP_VOTE;
        protected override ETTask<DData> Process(Role role, string me, DData args)
        {
            return CupMatchSystem.CMD_CS2G_ZONECUP_VOTE(SingleComponent<CupMatchComponent>.Instance, role, me, args);
        }
    }
}
