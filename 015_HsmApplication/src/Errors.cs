/*
 * Declares four internal delegate types that fix the signatures for error, file progress, progress
 * and thread-finished event handlers.
 */
namespace HsmApplication
{
    using HsmClientTool;

    /// <summary>
    /// Each follows the usual .NET sender-plus-arguments event pattern, so it can type an event
    /// declaration directly.
    /// </summary>
    internal delegate void ErrorNotificationEventHandler(
        object sender,
        ErrorNotificationEventArgs args
        );

    internal delegate void FileProgressEventHandler(
        object sender,
        FileProgressEventArgs args
        );

    internal delegate void ProgressEventHandler(
        object sender,
        ProgressEventArgs args
        );

    internal delegate void ThreadFinishedEventHandler(
        object sender,
        ThreadFinishedEventArgs args
        );
}
