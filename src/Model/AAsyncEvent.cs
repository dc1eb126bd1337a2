namespace ETModel
{
    /// <summary>A handler of the event T; AsyncEvent.Run runs every registered one.</summary>
    public abstract class AAsyncEvent<T>
    {
        protected abstract ETTask Run(T arg);

        internal ETTask Handle(T arg) => this.Run(arg);
    }
}
