// Stand-in for the server state reports (also 1001 and 4001, which ManagerServerSystem and
// LoginServerComponentSystem hand on here): the rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ServerStateComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ServerStateComponentSystem
    {
        public static ETTask<DData> CMD_QUERY_STATE(this ServerStateComponent self) => self.Answer(nameof(CMD_QUERY_STATE), null);
        public static ETTask MSG_A2M_SERVER_READY(this ServerStateComponent self, DData args) => self.Note(nameof(MSG_A2M_SERVER_READY), args);
        public static ETTask MSG_L2G_SERVER_READY(this ServerStateComponent self, DData args) => self.Note(nameof(MSG_L2G_SERVER_READY), args);
        public static ETTask MSG_M2A_SERVER_READY(this ServerStateComponent self, DData args) => self.Note(nameof(MSG_M2A_SERVER_READY), args);
    }
}
