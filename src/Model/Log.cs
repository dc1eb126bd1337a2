/*
 * Sends every level from Debug to Fatal to one console target, with a timestamp and an upper-case
 * level name; the setup runs once, when the class is first used.
 */
using System;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace ETModel
{
    /// <summary>The server log, written through NLog to the console.</summary>
    public static class Log
    {
        private static readonly Logger logger = Create();

        /// <summary>
        /// Assigns NLog's global LogManager.Configuration, so any other NLog setup in the process
        /// is replaced.
        /// </summary>
        private static Logger Create()
        {
            var config = new LoggingConfiguration();
            var console = new ConsoleTarget("console") { Layout = "${longdate} ${level:uppercase=true} ${message}" };
            config.AddRule(LogLevel.Debug, LogLevel.Fatal, console);
            LogManager.Configuration = config;
            return LogManager.GetLogger("Server");
        }

        public static void Info(string msg) => logger.Info(msg);
        /// <summary>
        /// Event logs at Info and EventRed at Warn; they differ from Info and Warning only in name.
        /// </summary>
        public static void Event(string msg) => logger.Info(msg);
        public static void EventRed(string msg) => logger.Warn(msg);
        public static void Warning(string msg) => logger.Warn(msg);
        public static void Warning(string format, params object[] args) => logger.Warn(string.Format(format, args));
        public static void Error(string msg) => logger.Error(msg);
        /// <summary>
        /// Logs e.ToString(), so the exception type, message and stack trace all appear.
        /// </summary>
        public static void Error(Exception e) => logger.Error(e.ToString());
    }
}
