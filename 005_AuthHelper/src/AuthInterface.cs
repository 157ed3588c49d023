using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace AuthHelper
{
    public class AuthInterface : IDisposable
    {
        unsafe private AuthenticationClass* authClass;
        public unsafe AuthInterface()
        {
            // The 216-byte size must match the size passed to delete.
            authClass = (AuthenticationClass*)NativeModule.allocate(216);
            try
            {
                if ((IntPtr)authClass != IntPtr.Zero)
                {
                    authClass = NativeModule.CreateInstance(authClass);
                }
                else
                {
                    authClass = null;
                }
            }
            catch (Exception)
            {
                // If construction throws, release the raw block and rethrow, so no half-built
                // object survives.
                NativeModule.delete((void*)authClass, 216);
                throw;
            }
        }

        /// <summary>
        /// Starts the sign-in to the server named by spn: token receives the first message for the
        /// server, done tells whether the context is already complete.
        /// </summary>
        public void CreateAuthRequest(string spn, List<byte> token, ref bool done)
        {
            done = NextStep(spn, null, token);
        }

        /// <summary>
        /// Feeds the server's answer into the context: token receives the next message (none when
        /// there is nothing more to send), done tells whether the context is complete.
        /// </summary>
        public void HandshakeRequest(byte[] input, List<byte> token, ref bool done)
        {
            done = NextStep(null, input, token);
        }

        private unsafe bool NextStep(string spn, byte[] input, List<byte> token)
        {
            byte[] output;
            int status = NativeModule.InitializeSecurityContext(authClass, spn, input, out output);
            if (status < 0)
            {
                throw new Win32Exception(status, "The sign-in failed (0x" + status.ToString("X8") + ").");
            }
            token.AddRange(output);
            return status == NativeModule.SEC_E_OK;
        }

        unsafe private void Free()
        {
            AuthenticationClass* tempPtr = authClass;
            if (tempPtr != null)
            {
                // Clearing the field before teardown makes a repeated Free or Dispose call a
                // no-op.
                authClass = null;
                NativeModule.DeleteInstance(tempPtr);
                NativeModule.delete((void*)tempPtr, 216);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Free();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
