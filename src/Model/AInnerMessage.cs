namespace ETModel
{
    /// <summary>An inner message: runs and answers nothing.</summary>
    public abstract class AInnerMessage
    {
        public abstract ushort MsgID { get; }

        protected abstract ETTask Process(DData args);

        internal ETTask Run(DData args) => this.Process(args);
    }
}
