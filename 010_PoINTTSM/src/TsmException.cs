/*
 * Turns a native tsmErr result into an exception. EvaluateErrorCode throws TsmException when the
 * code differs from TSME_NO_ERROR, and the exception keeps that code and the calling method's
 * name.
 */
using PoINT.TSM.Base;
using System;

namespace PoINT.TSM
{
    // Internal class
    class ErrorHandling
    {
        // Internal method to check error code and throw Exception.
        public static void EvaluateErrorCode(tsmErr err, string methodName)
        {
            if (err != (int)tsmErr.TSME_NO_ERROR)
            {
                throw new TsmException(err, methodName);
            }
        }
    }

    public class TsmException : Exception
    {
        private tsmErr errorCode;
        private string methodName;

        /// <summary>
        /// No message is passed to the base constructor, so Message holds the default text; the
        /// details are in ErrorCode and MethodName.
        /// </summary>
        internal TsmException(tsmErr errorCode, string methodName)
        {
            this.errorCode = errorCode;
            this.methodName = methodName;
        }

        public tsmErr ErrorCode { get { return errorCode; } }
        public string MethodName { get { return methodName; } }
    }
}
