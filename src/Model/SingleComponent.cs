using System.Threading;

namespace ETModel
{
    /// <summary>The one instance of a component in this process, made on first use.</summary>
    public static class SingleComponent<T> where T : class, new()
    {
        private static T instance;

        public static T Instance => LazyInitializer.EnsureInitialized(ref instance);
    }
}
