/*
 * Single shared timer whose WaitAsync wraps Task.Delay in an ETTask; -1 ms waits forever, and any
 * other negative value throws.
 */
using System.Threading.Tasks;

namespace ETModel
{
    public class TimerComponent
    {
        public static TimerComponent Instance { get; } = new TimerComponent();

        public ETTask WaitAsync(long milliseconds)
        {
            return new ETTask(Task.Delay(System.TimeSpan.FromMilliseconds(milliseconds)));
        }
    }
}
