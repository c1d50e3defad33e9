/*
 * A log entry carrying app version, store, device, level, section, message and details.
 */
using Enums;

namespace QualaLin.DbEntities
{
    public class Log
    {
        public string AppVersion { get; set; }
        public string StoreId { get; set; }
        public string Device { get; set; }
        public LogLevels LogLevel { get; set; }
        public LogSections LogSection { get; set; }
        public string Message { get; set; }
        public string Details { get; set; }
    }
}
