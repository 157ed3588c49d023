using System;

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
