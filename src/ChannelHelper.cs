using ETModel;

namespace ETHotfix
{
    public static class ChannelHelper
    {
        /// <summary>The channel's name in requests and in the channel registry: its number.</summary>
        public static string Format(GameChannel channel)
        {
            return ((int)channel).ToString();
        }

        /// <summary>An account is its channel's user id and the channel, as userId@channel.</summary>
        public static string FormatAccount(string userId, GameChannel channel)
        {
            return $"{userId}@{Format(channel)}";
        }
    }
}
