/*
 * Plain data for the REST calls: an outcome that starts as success with an empty message, an
 * exception carrying the failing code and the session token, a share's path with its policies, and
 * a file or folder entry with its modified time.
 */
using System;
using System.Collections.Generic;
using ClientAppGUI;

namespace ClientIPC
{
    /// <summary>
    /// The outcome of a REST call.
    /// </summary>
    public class Error
    {
        public ClientAppError Code { get; set; } = ClientAppError.SUCCESS;
        public string Message { get; set; } = string.Empty;
    }

    /// <summary>
    /// A failed REST call that ends the server's pass, with the session's token.
    /// </summary>
    public class RestServerException : Exception
    {
        public RestServerException(ClientAppError errorCode, string message, string token) : base(message)
        {
            ErrorCode = errorCode;
            Token = token;
        }

        public ClientAppError ErrorCode { get; private set; }
        public string Token { get; private set; }
    }

    public class RESTShareConfigInfo
    {
        public string SharePath { get; set; }
        /// <summary>
        /// Starts as an empty list, so a share with no policies reads as empty rather than null.
        /// </summary>
        public List<RESTPolicyInfo> Policies { get; set; } = new List<RESTPolicyInfo>();
    }

    public class RESTPolicyInfo
    {
        public string PolicyGuid { get; set; }
        public string PolicyName { get; set; }
    }

    public class RESTFileEntry
    {
        public string Path { get; set; }
        public long MTime { get; set; }
        public bool IsDirectory { get; set; }
    }
}
