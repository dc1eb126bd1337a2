using System.Collections.Generic;

namespace ETModel
{
    /// <summary>The battle log of hook battles, as LogRecordComponentSystem writes it.</summary>
    public class LogRecordComponent
    {
        public List<DData> Records { get; } = new List<DData>();
    }
}
