// Stand-in for the login history of the dist server: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class DistServerComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class DistServerComponentSystem
    {
        public static ETTask<DData> CMD_P2D_QUERY_LOGIN_HISTORY(this DistServerComponent self, DData args) => self.Answer(nameof(CMD_P2D_QUERY_LOGIN_HISTORY), args);
    }
}
