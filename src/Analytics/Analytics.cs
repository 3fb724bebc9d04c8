/*
 * Defines status codes for recording an analytics event, levels of log verbosity and user gender
 * values in the Analytics namespace.
 */
using Analytics;

namespace Analytics
{
    public enum EventRecordStatus
    {
        Failed,
        Recorded,
        UniqueCountExceeded,
        ParamsCountExceeded,
        LogCountExceeded,
        LoggingDelayed,
    }

    public enum LogLevel
    {
        None,
        CriticalOnly,
        Debug,
        All
    }

    public enum UserGender
    {
        None,
        Male,
        Female
    }
}
