/*
 * Error codes for client operations and outcome states for processed files. Both enums count up
 * from zero, so each member's value depends on its position in the list.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace ClientAppGUI
{
    public enum ClientAppError
    {
        NO_ERROR = 0,
        // The REST layer's name for NO_ERROR: the same value, so UNKNOWN stays 1.
        SUCCESS = NO_ERROR,
        UNKNOWN,
        GENERAL_ERROR,
        ACCESS_DENIED,
        INVALID_TOKEN,
        WRONG_URI,
        JOB_STATUS_FAILED,
        SHARE_CONFIG_FAILED,
        JOB_QUEUE_FAILED,
        JOB_INVALID_OWNER,
        JOB_CANCEL_FAILED,
        JOB_ALREADY_EXIST,
        INVALID_RESPONSE,
    };

    /// <summary>
    /// Zero is UNKNOWN, so a default FileStatus reads as unknown.
    /// </summary>
    internal enum FileStatus
    {
        UNKNOWN = 0,
        COND_NOT_MET,
        PROCESSED,
        FAILED,
    };
}
