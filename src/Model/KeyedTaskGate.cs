using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ETModel
{
    /// <summary>One run at a time per key: a Wait while the key's load runs awaits that run instead of starting another.</summary>
    public class KeyedTaskGate
    {
        private readonly Func<string, ETTask> load;
        private readonly Dictionary<string, Task> running = new Dictionary<string, Task>();

        public KeyedTaskGate(Func<string, ETTask> load)
        {
            this.load = load;
        }

        public ETTask Wait(string key)
        {
            lock (this.running)
            {
                if (!this.running.TryGetValue(key, out var task) || task.IsCompleted)
                {
                    this.running[key] = task = this.load(key).Task;
                }
                return new ETTask(task);
            }
        }
    }
}
