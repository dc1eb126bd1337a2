// Stand-in for the game server's figures from the area server: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;
using ETModel.Config;

namespace ETModel.Config
{
    public class FigureComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class FigureComponentSystem
    {
        public static ETTask<DData> CMD_AS2G_LOAD_FIGURES(this FigureComponent self, DData args) => self.Answer(nameof(CMD_AS2G_LOAD_FIGURES), args);
        public static ETTask<DData> CMD_AS2G_REFRESH_LATEST_FIGURES(this FigureComponent self, DData args) => self.Answer(nameof(CMD_AS2G_REFRESH_LATEST_FIGURES), args);
    }
}
