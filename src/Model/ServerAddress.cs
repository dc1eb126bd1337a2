namespace ETModel
{
    /// <summary>A server that another process runs, for InnerCommand.Send by app type.</summary>
    public class ServerAddress : ServerConfig
    {
        public AppType AppType { get; set; }
    }
}
