/*
 * Three message severities, numbered 0 for Info through 2 for Error.
 */
namespace PoINT.TSM.Base
{
    public enum MessageType
    {
        Info,
        Warning,
        Error
    }
}
