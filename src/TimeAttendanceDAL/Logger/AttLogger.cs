/*
 * Returns a Serilog logger that tags events with SourceContext "UI", built anew on each access.
 */
using Serilog;

namespace TimeAttendanceDAL.Logger
{
    public static class AttLogger
    {
        public static ILogger LoggerUi => Log.ForContext("SourceContext", "UI");
    }
}
