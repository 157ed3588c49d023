using System;

namespace PoINT.TSM
{
    /// <summary>
    /// Names the native record or type that a wrapper class stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TsmInfoAttribute : Attribute
    {
        public TsmInfoAttribute(string nativeName)
        {
            NativeName = nativeName;
        }

        public string NativeName { get; private set; }
    }
}
