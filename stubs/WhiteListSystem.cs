// Stand-in for the white list: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class WhiteListComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class WhiteListSystem
    {
        public static ETTask<DData> CMD_A2M_LOAD_WHITELIST(this WhiteListComponent self, DData args) => self.Answer(nameof(CMD_A2M_LOAD_WHITELIST), args);
    }
}
