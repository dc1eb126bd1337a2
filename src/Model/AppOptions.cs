namespace ETModel
{
    /// <summary>Who this process is: its app id, the servers it runs and its mode.</summary>
    public class AppOptions
    {
        public int AppId { get; set; } = 1;
        public AppType AppType { get; set; } = AppType.AllServer;

        /// <summary>Develop, Test, Stress or Product.</summary>
        public string Mode { get; set; } = "Develop";

        public bool IsTestMode => this.Mode == "Test";
        public bool IsStressMode => this.Mode == "Stress";
        public bool IsProductMode => this.Mode == "Product";
    }
}
