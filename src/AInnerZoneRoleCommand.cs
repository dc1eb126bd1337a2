using ETModel;

namespace ETHotfix
{
    /// <summary>A command from the zone about one role: loads the role named by "role" and hands it on with "me".</summary>
    public abstract class AInnerZoneRoleCommand : AInnerCommand
    {
        public override async ETTask<DData> Handle(DData args)
        {
            var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(args.QueryString("role").UID());
            if (player == null)
            {
                return ResponseUtil.CommonError(nameof(Message.User_Player_Not_Found));
            }
            return await this.Process(player.Role, args.QueryString("me"), args);
        }

        protected abstract ETTask<DData> Process(Role role, string me, DData args);
    }
}
