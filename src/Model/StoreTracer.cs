namespace ETModel
{
    public class StoreTracer
    {
        /// <summary>Whether store checks go to the platforms' sandboxes.</summary>
        public bool EnableSandbox => App.Options.IsTestMode;

        public void Trace(string tag, string msg) => Log.Info($"[store {tag}] {msg}");
    }
}
