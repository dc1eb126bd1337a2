using System.Threading;

namespace ETModel
{
    /// <summary>Process-wide unique ids: the start time in seconds above a running counter.</summary>
    public static class IdGenerater
    {
        private static long value = (long)DateMgr.Local.Now << 20;

        public static long GenerateId()
        {
            return Interlocked.Increment(ref value);
        }
    }
}
