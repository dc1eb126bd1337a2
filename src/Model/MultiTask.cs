/*
 * Collects ETTasks and gives one ETTask that completes when all of them have; following
 * Task.WhenAll, a fault in any one faults it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ETModel
{
    /// <summary>Tasks that run together; Run waits for all of them.</summary>
    public class MultiTask : IDisposable
    {
        private readonly List<ETTask> tasks = new List<ETTask>();

        public static MultiTask Create() => new MultiTask();

        public void Add(ETTask task) => this.tasks.Add(task);

        /// <summary>
        /// Task.WhenAll takes the tasks present at this call; tasks added after Run are not
        /// awaited.
        /// </summary>
        public ETTask Run() => new ETTask(Task.WhenAll(this.tasks.Select(t => t.Task)));

        public void Dispose() => this.tasks.Clear();
    }
}
