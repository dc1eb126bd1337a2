/*
 * Lets async methods return ETTask or ETTask<T>. As async method builders, these structs take
 * every call of the compiler-generated state machine (Create, Start, the await hooks, SetResult,
 * SetException) and forward it unchanged to the BCL's AsyncTaskMethodBuilder. Only the Task
 * property differs: it wraps the BCL task in an ETTask. All state lives in the wrapped builder, so
 * completion, exceptions and continuations behave as they do for an ordinary Task.
 */
using System;
using System.Runtime.CompilerServices;

namespace ETModel
{
    /// <summary>Async method builders of ETTask and ETTask&lt;T&gt;, handing on to the BCL's task builders.</summary>
    public struct ETAsyncTaskMethodBuilder
    {
        /// <summary>
        /// A mutable struct held by value, so the builder must be called where it is stored;
        /// calling it through a copy would act on a separate builder.
        /// </summary>
        private AsyncTaskMethodBuilder builder;

        public static ETAsyncTaskMethodBuilder Create() => new ETAsyncTaskMethodBuilder { builder = AsyncTaskMethodBuilder.Create() };
        /// <summary>
        /// Each read wraps the same underlying Task in a new ETTask, so every caller that awaits
        /// the result sees one completion.
        /// </summary>
        public ETTask Task => new ETTask(this.builder.Task);
        public void SetException(Exception exception) => this.builder.SetException(exception);
        public void SetResult() => this.builder.SetResult();
        public void SetStateMachine(IAsyncStateMachine stateMachine) => this.builder.SetStateMachine(stateMachine);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
            => this.builder.Start(ref stateMachine);
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
            => this.builder.AwaitOnCompleted(ref awaiter, ref stateMachine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
            => this.builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }

    /// <summary>
    /// The same forwarding for methods with a result; the value given to SetResult becomes the
    /// result of the wrapped Task&lt;T&gt;.
    /// </summary>
    public struct ETAsyncTaskMethodBuilder<T>
    {
        private AsyncTaskMethodBuilder<T> builder;

        public static ETAsyncTaskMethodBuilder<T> Create() => new ETAsyncTaskMethodBuilder<T> { builder = AsyncTaskMethodBuilder<T>.Create() };
        public ETTask<T> Task => new ETTask<T>(this.builder.Task);
        public void SetException(Exception exception) => this.builder.SetException(exception);
        public void SetResult(T result) => this.builder.SetResult(result);
        public void SetStateMachine(IAsyncStateMachine stateMachine) => this.builder.SetStateMachine(stateMachine);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
            => this.builder.Start(ref stateMachine);
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
            => this.builder.AwaitOnCompleted(ref awaiter, ref stateMachine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
            => this.builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }
}
