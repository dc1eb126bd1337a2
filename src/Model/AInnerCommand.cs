namespace ETModel
{
    /// <summary>An inner command: answers one reply frame with its MsgID and the request's rpc id.</summary>
    public abstract class AInnerCommand
    {
        public abstract ushort MsgID { get; }

        public abstract ETTask<DData> Handle(DData args);
    }
}
