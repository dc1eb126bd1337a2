using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ETModel
{
    /// <summary>
    /// One run at a time per key: a Wait while the key's load runs awaits that run instead of starting another;
    /// a Queue runs its own run after the key's runs queued before it.
    /// </summary>
    public class KeyedTaskGate
    {
        private readonly Func<string, ETTask> load;
        private readonly Dictionary<string, Task> running = new Dictionary<string, Task>();

        public KeyedTaskGate(Func<string, ETTask> load = null)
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

        public ETTask<T> Queue<T>(string key, Func<ETTask<T>> run)
        {
            lock (this.running)
            {
                this.running.TryGetValue(key, out var before);
                var task = After(before, run);
                this.running[key] = task;
                task.ContinueWith(done =>
                {
                    lock (this.running)
                    {
                        if (this.running.GetValueOrDefault(key) == done)
                        {
                            this.running.Remove(key);
                        }
                    }
                });
                return new ETTask<T>(task);
            }
        }

        private static async Task<T> After<T>(Task before, Func<ETTask<T>> run)
        {
            await Task.WhenAny(before ?? Task.CompletedTask);
            return await run();
        }
    }
}
