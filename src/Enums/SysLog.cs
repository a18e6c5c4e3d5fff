namespace ADFSCustomAuth.Enums
{
    /// <summary>
    /// All enums for Syslog functions
    /// </summary>
    public enum SyslogLevelEnum
    {
        /// <summary>
        /// A lower number means higher severity, so 0 is the most urgent and 7 is the least.
        /// </summary>
        Emergency = 0,
        Alert = 1,
        Critical = 2,
        Error = 3,
        Warning = 4,
        Notice = 5,
        Information = 6,
        Debug = 7
    }

    /// <summary>
    /// Numbering follows standard syslog: 0 to 9, then the local facilities at 16 to 23.
    /// </summary>
    public enum SyslogFacilityEnum
    {
        Kernel = 0,
        User = 1,
        Mail = 2,
        Daemon = 3,
        Auth = 4,
        Syslog = 5,
        Lpr = 6,
        News = 7,
        UUCP = 8,
        Cron = 9,
        Local0 = 16,
        Local1 = 17,
        Local2 = 18,
        Local3 = 19,
        Local4 = 20,
        Local5 = 21,
        Local6 = 22,
        Local7 = 23
    }
}
