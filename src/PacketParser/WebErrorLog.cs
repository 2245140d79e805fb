/*
 * Sends an exception to Serilog's static logger at Error level with the exception's message,
 * either through the shared instance or through the StartLog extension.
 */
using System;
using Serilog;

namespace PacketParser
{
    /// <summary>
    /// Writes an error to the program's log.
    /// </summary>
    public class WebErrorLog
    {
        public static WebErrorLog ErrorLogInstance { get; } = new WebErrorLog();

        public void StartLog(Exception exception) => Log.Error(exception, exception.Message);
    }

    public static class ErrorLogExtensions
    {
        public static void StartLog(this Exception exception) => WebErrorLog.ErrorLogInstance.StartLog(exception);
    }
}
