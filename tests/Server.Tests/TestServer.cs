/*
 * Boots the program under test and the platform program on free loopback ports. It rewrites the
 * shipped settings into Test.json before Program.Start reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using ETModel;
using Newtonsoft.Json.Linq;

namespace Server.Tests
{
    /// <summary>
    /// Starts the program once for all tests, from the shipped AllServer settings on a free inner
    /// port, with the platform stand-in on another free port as its PlatformUrl.
    /// </summary>
    public static class TestServer
    {
        public static string PlatformUrl { get; private set; }
        public static string HttpUrl { get; private set; }

        private static int FreePort()
        {
            // Port 0 lets the system pick an unused port, which is read back and released for the
            // server to bind.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        /// <summary>
        /// Lazy runs this startup once even when several test classes call Start at the same
        /// moment.
        /// </summary>
        private static readonly Lazy<bool> started = new Lazy<bool>(() =>
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "config");
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(dir, "AllServer.json")));
            PlatformUrl = $"http://127.0.0.1:{FreePort()}";
            HttpUrl = $"http://127.0.0.1:{FreePort()}/";
            settings["Config"]["HttpAddress"] = HttpUrl;
            // The platform is started before the program, so it is already listening at the
            // PlatformUrl the program is given.
            Platforms.Program.Start(PlatformUrl + "/");
            // Port 0 lets the inner listener take any free port. Tests reach it through
            // InnerCommand.LocalEndPoint.
            settings["Config"]["InnerAddress"] = "127.0.0.1:0";
            settings["Config"]["PlatformUrl"] = PlatformUrl;
            settings["Config"]["EnableAntiAddiction"] = true;
            var path = Path.Combine(dir, "Test.json");
            File.WriteAllText(path, settings.ToString());
            Program.Start(path);
            return true;
        });

        /// <summary>
        /// Reading Value forces the one-time startup and blocks until it finishes.
        /// </summary>
        public static void Start() => _ = started.Value;

        private static readonly HttpClient http = new HttpClient();

        /// <summary>Registers the user's token at the platform stand-in.</summary>
        public static async Task RegisterToken(string user, string token)
        {
            var reply = await http.PostAsync(PlatformUrl + "/register", new FormUrlEncodedContent(new Dictionary<string, string> { ["user"] = user, ["token"] = token }));
            // A failed registration throws here, so the test stops before its token checks run.
            reply.EnsureSuccessStatusCode();
        }
    }
}
