// Stand-in for the dist aliases: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class DistAliasComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class DistAliasSystem
    {
        public static ETTask<DData> CMD_A2M_LOAD_DIST_ALIAS(this DistAliasComponent self, DData args) => self.Answer(nameof(CMD_A2M_LOAD_DIST_ALIAS), args);
    }
}
