using System.Collections.Generic;

namespace ETHotfix
{
    public class StoreHive
    {
        /// <summary>The Hive app id of each client app key.</summary>
        public static Dictionary<int, string> s_Key2AppId = new Dictionary<int, string>() {
            { 1, "com.example.game.hive" },
        };
    }
}
