// Stand-in for the native side of AuthHelper: the Windows sign-in (SSPI) class AuthenticationClass
// and the module functions that allocate, construct, destroy and free it. No sign-in service is
// rebuilt here: the client's security context is a plain exchange that names the signed-in user,
// as the REST stand-in stubs/PsmApi expects it (UTF-8 text, lines split by '\n'):
//   1. NEGOTIATE, the user and the target's principal name   (status SEC_I_CONTINUE_NEEDED)
//   2. the server answers CHALLENGE and a nonce
//   3. AUTHENTICATE, the user and that nonce                   (status SEC_E_OK: context complete)
// Anything else is refused with SEC_E_INVALID_TOKEN. Nothing is signed or encrypted.
using System;
using System.Runtime.InteropServices;
using System.Text;

public struct AuthenticationClass
{
    /// <summary>0: new; 1: negotiate sent; 2: complete.</summary>
    public int State;
}

public static unsafe class NativeModule
{
    public const int SEC_E_OK = 0;
    public const int SEC_I_CONTINUE_NEEDED = 0x00090312;
    public const int SEC_E_INVALID_TOKEN = unchecked((int)0x80090308);

    public static void* allocate(ulong size)
    {
        return (void*)Marshal.AllocHGlobal((IntPtr)(long)size);
    }

    public static void delete(void* block, ulong size)
    {
        Marshal.FreeHGlobal((IntPtr)block);
    }

    public static AuthenticationClass* CreateInstance(AuthenticationClass* self)
    {
        self->State = 0;
        return self;
    }

    public static void DeleteInstance(AuthenticationClass* self)
    {
        self->State = 0;
    }

    /// <summary>
    /// One step of the client's context: with no input the first message for targetName, else the
    /// answer to the server's input. Returns the SSPI status; output holds the bytes to send.
    /// </summary>
    public static int InitializeSecurityContext(AuthenticationClass* self, string targetName, byte[] input, out byte[] output)
    {
        output = new byte[0];
        if (input == null && self->State == 0)
        {
            output = Encoding.UTF8.GetBytes("NEGOTIATE\n" + Environment.UserName + "\n" + targetName);
            self->State = 1;
            return SEC_I_CONTINUE_NEEDED;
        }
        string[] message = input == null ? new string[0] : Encoding.UTF8.GetString(input).Split('\n');
        if (self->State == 1 && message.Length == 2 && message[0] == "CHALLENGE")
        {
            output = Encoding.UTF8.GetBytes("AUTHENTICATE\n" + Environment.UserName + "\n" + message[1]);
            self->State = 2;
            return SEC_E_OK;
        }
        return SEC_E_INVALID_TOKEN;
    }
}
