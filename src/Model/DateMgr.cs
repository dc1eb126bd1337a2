using System;

namespace ETModel
{
    /// <summary>Clocks in Unix time: Game for game rules, Local for the machine's own time.</summary>
    public class DateMgr
    {
        public static DateMgr Game { get; } = new DateMgr();
        public static DateMgr Local { get; } = new DateMgr();

        public int Now => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        public long GetMillisecond() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        /// <summary>The Unix time of the start of the local day that holds time.</summary>
        public long GetDayStartTime(long time)
        {
            var local = DateTimeOffset.FromUnixTimeSeconds(time).ToLocalTime();
            return new DateTimeOffset(local.Date, local.Offset).ToUnixTimeSeconds();
        }
    }
}
