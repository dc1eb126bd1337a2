/*
 * Runs the server process: Main starts it from a settings file, waits for SIGINT or SIGTERM, then
 * stops it. Start loads the settings first and registers every handler type of the assembly. Only
 * then does it open the inner and HTTP listeners, so no request arrives before its handler exists.
 * Last, it starts background loops chosen by the process's app-type flags. Any exception during
 * Start ends the process with exit code 1.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;

namespace ETModel
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                Start(args.Length > 0 ? args[0] : "config/AllServer.json");
            }
            catch (Exception e)
            {
                // Only the exception's message is logged, without its stack trace.
                Log.Error($"start failed: {e.Message}");
                return 1;
            }
            using var stopped = new ManualResetEventSlim();
            Action<PosixSignalContext> stop = context =>
            {
                // Setting Cancel stops the runtime from ending the process at once, so Stop below
                // runs and Main returns 0.
                context.Cancel = true;
                stopped.Set();
            };
            using (PosixSignalRegistration.Create(PosixSignal.SIGINT, stop))
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, stop))
            {
                stopped.Wait();
            }
            Stop();
            return 0;
        }

        /// <summary>Loads the settings, registers every handler and starts the listeners of this process.</summary>
        public static void Start(string settingsPath)
        {
            App.Load(settingsPath);
            var assembly = typeof(Program).Assembly;
            InnerCommand.Register(assembly);
            AsyncEvent.Register(assembly);
            ETHotfix.IPushHandler.Register(assembly);
            ETHotfix.ILoginChannel.Register(assembly);
            ETHotfix.AStore.Register(assembly);
            HttpServer.Register(assembly);
            InnerCommand.Listen(IPEndPoint.Parse(App.Config.InnerAddress));
            HttpServer.Listen(App.Config.HttpAddress);
            // The timer runs in any process whose AppType includes the Manager bit.
            if ((App.AppType & AppType.Manager) != 0)
            {
                // Coroutine starts the loop without awaiting it, so Start returns while the loop
                // runs.
                ManagerTimer().Coroutine();
            }
            StartWordFilter().Coroutine();
            Log.Info($"started {App.AppType} app {App.AppId}, inner {InnerCommand.LocalEndPoint}, http {App.Config.HttpAddress}");
        }

        /// <summary>The admin manager loads the word filter lists; a game server then takes them from it (1009).</summary>
        private static async ETTask StartWordFilter()
        {
            var filter = SingleComponent<WordFilterComponent>.Instance;
            if ((App.AppType & AppType.AdminManager) != 0)
            {
                // A process holding both flags loads the lists itself and then also syncs them, in
                // that order.
                await ETHotfix.WordFilterSystem.Init(filter);
            }
            if ((App.AppType & AppType.Game) != 0)
            {
                await ETHotfix.WordFilterSystem.SyncRemote(filter);
            }
        }

        /// <summary>The manager's minute timer: the LD package info push.</summary>
        private static async ETTask ManagerTimer()
        {
            // Ticks at once, then once a minute, for as long as InnerCommand.LocalEndPoint is
            // non-null at the loop check.
            while (InnerCommand.LocalEndPoint != null)
            {
                ETHotfix.PriteToPublisher.Tick();
                await TimerComponent.Instance.WaitAsync(60 * 1000);
            }
        }

        public static void Stop()
        {
            InnerCommand.Stop();
            HttpServer.Stop();
            Log.Info("stopped");
        }
    }
}
