// Stand-in for the area server's figures: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class AreaFigureComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class AreaFigureComponentSystem
    {
        public static ETTask<DData> CMD_AS2AS_LOAD_FIGURES(this AreaFigureComponent self, DData args) => self.Answer(nameof(CMD_AS2AS_LOAD_FIGURES), args);
        public static ETTask<DData> CMD_AS2AS_REFRESH_LATEST_FIGURES(this AreaFigureComponent self, DData args) => self.Answer(nameof(CMD_AS2AS_REFRESH_LATEST_FIGURES), args);
        public static ETTask<DData> CMD_G2AS_QUERY_FIGURES(this AreaFigureComponent self, DData args) => self.Answer(nameof(CMD_G2AS_QUERY_FIGURES), args);
        public static ETTask<DData> CMD_G2AS_REFRESH_LATEST_FIGURES(this AreaFigureComponent self, DData args) => self.Answer(nameof(CMD_G2AS_REFRESH_LATEST_FIGURES), args);
        public static ETTask MSG_AS2AS_FIGURES_DIRTY(this AreaFigureComponent self, DData args) => self.Note(nameof(MSG_AS2AS_FIGURES_DIRTY), args);
        public static ETTask MSG_G2AS_SYNC_FIGURES(this AreaFigureComponent self, DData args) => self.Note(nameof(MSG_G2AS_SYNC_FIGURES), args);
    }
}
