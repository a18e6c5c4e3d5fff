/*
 * Describes one syslog message: its text, severity level and facility.
 */
using ADFSCustomAuth.Enums;

namespace ADFSCustomAuth.Items
{
    public class SysLogRequestItem
    {
        public string Message { get; set; }
        public SyslogLevelEnum LogLevel { get; set; }
        public SyslogFacilityEnum Facility { get; set; }
    }
}
