using System;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Indicates the way the log file is saved (multi file or single file).
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// Single is zero and therefore the default.
        /// </summary>
        Single,
        Multiple
    }
}
