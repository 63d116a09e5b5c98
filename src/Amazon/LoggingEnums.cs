/*
 * Logging settings: a metrics output format, the logging back ends, and when responses are logged.
 */
using System;

namespace Amazon
{
    public enum LogMetricsFormatOption
    {
        Standard = 0,
        JSON = 1,
    }

    /// <summary>
    /// Flags lets back ends be combined with bitwise OR, so Log4Net | UnityLogger gives 5 and None
    /// (0) turns all of them off.
    /// </summary>
    [Flags]
    public enum LoggingOptions
    {
        None = 0,
        Log4Net = 1,
        SystemDiagnostics = 2,
        UnityLogger = 4,
    }

    public enum ResponseLoggingOption
    {
        Never = 0,
        OnError = 1,
        Always = 2,
    }
}
