using System.Collections.Generic;

namespace ETModel
{
    /// <summary>An account's record on the login server: its channel's user fields and its role on each dist.</summary>
    public class User
    {
        /// <summary>The account, as ChannelHelper formats it.</summary>
        public string Id { get; set; }

        public string UserId { get; set; }

        /// <summary>The role guid bound on each dist.</summary>
        public Dictionary<int, string> Roles { get; set; } = new Dictionary<int, string>();

        /// <summary>The user fields the account's channel handed in at its last login.</summary>
        public DData Data { get; set; } = new DData();

        /// <summary>The channel the account logs in through.</summary>
        public GameChannel ChannelType => (GameChannel)this.Data.QueryInt("channel");

        /// <summary>The SDK's sub-channel the account came through.</summary>
        public int ChannelId => this.Data.QueryInt("channelId");

        public string GetString(string key) => this.Data.QueryString(key);
    }
}
