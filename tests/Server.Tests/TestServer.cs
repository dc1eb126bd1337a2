using System;
using System.IO;
using ETModel;
using Newtonsoft.Json.Linq;

namespace Server.Tests
{
    /// <summary>Starts the program once for all tests, from the shipped AllServer settings on a free inner port.</summary>
    public static class TestServer
    {
        private static readonly Lazy<bool> started = new Lazy<bool>(() =>
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "config");
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(dir, "AllServer.json")));
            settings["Config"]["InnerAddress"] = "127.0.0.1:0";
            var path = Path.Combine(dir, "Test.json");
            File.WriteAllText(path, settings.ToString());
            Program.Start(path);
            return true;
        });

        public static void Start() => _ = started.Value;
    }
}
