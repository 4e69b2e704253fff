/*
 * Routes messages to a single log4net logger named AllLogs at the level chosen by Enums.LogTypes,
 * with Debug as the default level. The second overload passes an exception along so log4net can
 * render it together with the message. The logger is fetched once, when the class is first used.
 * Where the output goes depends on log4net configuration made outside this class.
 */
using System;
using log4net;
using log4net.Config;

namespace AuthCommon
{
    public static class MyLogManager
    {
        static readonly ILog log = LogManager.GetLogger("AllLogs");

        public static void CreateLog(String message, Enums.LogTypes logEntryType = Enums.LogTypes.Debug)
        {
            switch (logEntryType)
            {
                case Enums.LogTypes.Debug:
                    log.Debug(message);
                    break;
                case Enums.LogTypes.Error:
                    log.Error(message);
                    break;
                case Enums.LogTypes.Fatal:
                    log.Fatal(message);
                    break;
                case Enums.LogTypes.Info:
                    log.Info(message);
                    break;
                case Enums.LogTypes.Warn:
                    log.Warn(message);
                    break;
                // A value outside the five handled levels is dropped, and nothing is logged.
                default:
                    break;
            }
        }

        public static void CreateLog(String message,Exception ex, Enums.LogTypes logEntryType = Enums.LogTypes.Debug)
        {
            switch (logEntryType)
            {
                case Enums.LogTypes.Debug:
                    log.Debug(message,ex);
                    break;
                case Enums.LogTypes.Error:
                    log.Error(message, ex);
                    break;
                case Enums.LogTypes.Fatal:
                    log.Fatal(message, ex);
                    break;
                case Enums.LogTypes.Info:
                    log.Info(message, ex);
                    break;
                case Enums.LogTypes.Warn:
                    log.Warn(message, ex);
                    break;
                default:
                    break;
            }
        }       
    }
}
