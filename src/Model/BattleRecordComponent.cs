using System.Collections.Generic;

namespace ETModel
{
    /// <summary>The battle records of won hook battles, as BattleRecordSystem writes them.</summary>
    public class BattleRecordComponent
    {
        public List<DData> Records { get; } = new List<DData>();
    }
}
