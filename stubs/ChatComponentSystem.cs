// Stand-in for the chat bans: the game rules behind these handlers are not part of this code.
// Each call is recorded on the component; a command answers {cmd, args, calls} (see StandInComponent).
using ETModel;

namespace ETModel
{
    public class ChatComponent : StandInComponent
    {
    }
}

namespace ETHotfix
{
    public static class ChatComponentSystem
    {
        public static ETTask MSG_L2G_BAN_CHAT(this ChatComponent self, DData args) => self.Note(nameof(MSG_L2G_BAN_CHAT), args);
        public static ETTask MSG_L2G_UNBAN_CHAT(this ChatComponent self, DData args) => self.Note(nameof(MSG_L2G_UNBAN_CHAT), args);
    }
}
