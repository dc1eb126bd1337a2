/*
 * Runs the push handler named "name" on the role "role", loading that player if needed and passing
 * the nested "args". When either the handler or the player cannot be found, it logs a warning and
 * runs nothing.
 */
using ETModel;

namespace ETHotfix
{
    /// <summary>Runs the push handler named in "name" for the role "role", with the nested "args".</summary>
    public class MSG_G2G_PLAYER_PUSH : AInnerMessage
    {
        public override ushort MsgID => IMSGID.MSG_G2G_PLAYER_PUSH;

        protected override async ETTask Process(DData args)
        {
            var handler = IPushHandler.Get(args.QueryString("name"));
            var player = await SingleComponent<PlayerComponent>.Instance.GetOrLoad(args.QueryString("role").UID());
            if (handler == null || player == null)
            {
                Log.Warning($"push {args.QueryString("name")} to {args.QueryString("role")}: no such push or role");
                return;
            }
            // An absent "args" becomes an empty DData, so the handler is not passed null for it.
            await handler.Run(player.Role, args.QueryData("args") ?? new DData());
        }
    }
}
