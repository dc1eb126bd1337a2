using System.Diagnostics;

namespace ETModel
{
    /// <summary>Times one HTTP request; the server logs a slow one.</summary>
    public class CpuProfiler
    {
        private readonly Stopwatch watch = Stopwatch.StartNew();

        public long ElapsedMilliseconds => this.watch.ElapsedMilliseconds;
    }
}
