using System.Collections.Generic;

namespace ETModel
{
    /// <summary>The word filter lists by type (stored ones only) and the WeChat text check of WeChat users.</summary>
    public class WordFilterComponent
    {
        public WordFilterComponent()
        {
            this.Task = new KeyedTaskGate(key => ETHotfix.WordFilterSystem.LoadWeChatTokenAsync(this, key));
        }

        public Dictionary<string, string> Datas { get; } = new Dictionary<string, string>();

        /// <summary>The channel ids of the WeChat mini-game, whose users' texts WeChat checks too.</summary>
        public HashSet<int> WeChatChannel { get; } = new HashSet<int> { 1400 };

        public string WeChatAccessToken { get; set; }
        public int WeChatTokenExpiredTime { get; set; }
        public string WeChatMessageCheckUrl { get; set; }

        /// <summary>"WeChat": the token load, one at a time.</summary>
        public KeyedTaskGate Task { get; }
    }
}
