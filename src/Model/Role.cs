using System.Collections.Generic;
using Newtonsoft.Json;

namespace ETModel
{
    /// <summary>A role on a game server, saved in the database; Guid is the base-36 text of its UID.</summary>
    public class Role
    {
        public string Guid { get; set; }
        public string Account { get; set; }
        public string Name { get; set; }
        public int Level { get; set; } = 1;
        public int Dist { get; set; }

        /// <summary>The charges delivered to the role, one per bill.</summary>
        public List<DData> Charges { get; set; } = new List<DData>();

        /// <summary>The mails sent to the role.</summary>
        public List<DData> Mails { get; set; } = new List<DData>();

        [JsonIgnore]
        public Player Player { get; set; }
    }
}
