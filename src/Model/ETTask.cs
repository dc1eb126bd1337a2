using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ETModel
{
    /// <summary>
    /// The framework's task type: every async method of the hotfix layer returns it. It wraps a
    /// System.Threading.Tasks.Task and is its own awaiter.
    /// </summary>
    [AsyncMethodBuilder(typeof(ETAsyncTaskMethodBuilder))]
    public class ETTask : ICriticalNotifyCompletion
    {
        public ETTask(Task task)
        {
            this.Task = task;
        }

        public Task Task { get; }

        public static ETTask CompletedTask { get; } = new ETTask(System.Threading.Tasks.Task.CompletedTask);

        /// <summary>fromPool is kept for the callers' form; a finished task is never pooled here.</summary>
        public static ETTask<T> FromResult<T>(T result, bool fromPool)
        {
            return new ETTask<T>(System.Threading.Tasks.Task.FromResult(result));
        }

        /// <summary>Runs the task detached; an exception is logged, never thrown to the caller.</summary>
        public async void Coroutine()
        {
            try
            {
                await this.Task;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        public ETTask GetAwaiter() => this;
        public bool IsCompleted => this.Task.IsCompleted;
        public void GetResult() => this.Task.GetAwaiter().GetResult();
        public void OnCompleted(Action continuation) => this.Task.GetAwaiter().OnCompleted(continuation);
        public void UnsafeOnCompleted(Action continuation) => this.Task.GetAwaiter().UnsafeOnCompleted(continuation);
    }

    [AsyncMethodBuilder(typeof(ETAsyncTaskMethodBuilder<>))]
    public class ETTask<T> : ICriticalNotifyCompletion
    {
        public ETTask(Task<T> task)
        {
            this.Task = task;
        }

        public Task<T> Task { get; }

        public async void Coroutine()
        {
            try
            {
                await this.Task;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        public ETTask<T> GetAwaiter() => this;
        public bool IsCompleted => this.Task.IsCompleted;
        public T GetResult() => this.Task.GetAwaiter().GetResult();
        public void OnCompleted(Action continuation) => this.Task.GetAwaiter().OnCompleted(continuation);
        public void UnsafeOnCompleted(Action continuation) => this.Task.GetAwaiter().UnsafeOnCompleted(continuation);
    }
}
