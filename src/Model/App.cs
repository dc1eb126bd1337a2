using System.IO;
using Newtonsoft.Json;

namespace ETModel
{
    /// <summary>The settings of this process, read from the settings file given at the start.</summary>
    public static class App
    {
        public static AppOptions Options { get; private set; } = new AppOptions();
        public static AppConfig Config { get; private set; } = new AppConfig();

        /// <summary>The folder of the settings file; the config tables lie beside it.</summary>
        public static string ConfigDir { get; private set; }

        public static int AppId => Options.AppId;
        public static AppType AppType => Options.AppType;
        public static int DistId => Config.DistId;
        public static long OpenTime => Config.OpenTime;
        public static bool EnableAntiAddiction => Config.EnableAntiAddiction;

        public static void Load(string path)
        {
            var settings = JsonConvert.DeserializeObject<Settings>(File.ReadAllText(path));
            Options = settings.Options ?? new AppOptions();
            Config = settings.Config ?? new AppConfig();
            ConfigDir = Path.GetDirectoryName(Path.GetFullPath(path));
        }

        private class Settings
        {
            public AppOptions Options { get; set; }
            public AppConfig Config { get; set; }
        }
    }
}
