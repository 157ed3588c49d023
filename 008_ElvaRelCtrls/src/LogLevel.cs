/*
 * Three log levels with the implicit values 0, 1 and 2.
 */
namespace ElvaRel.Ctrls
{
    public enum LogLevel
    {
        Minimal,
        Standard,
        Detailed
    }
}
