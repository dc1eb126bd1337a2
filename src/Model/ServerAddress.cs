namespace ETModel
{
    public class ServerAddress
    {
        public int AppId { get; set; }
        public AppType AppType { get; set; }

        /// <summary>host:port of the server's inner TCP listener.</summary>
        public string InnerAddress { get; set; }
    }
}
