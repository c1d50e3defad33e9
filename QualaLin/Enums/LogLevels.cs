/*
 * Log severities numbered from one; zero is not a member.
 */
namespace Enums
{
    public enum LogLevels
    {
        Info = 1,
        Debug = 2,
        Error = 3
    }
}
