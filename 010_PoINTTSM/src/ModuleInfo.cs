/*
 * Read-only view of a native module record: the internal constructor stores the record, and each
 * property returns one of its fields with no further native call.
 */
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    /// <summary>
    /// Identification of the native module, copied at query time.
    /// </summary>
    public class ModuleInfo
    {
        private tsmModuleInfo module;

        internal ModuleInfo(tsmModuleInfo module)
        {
            this.module = module;
        }

        public string Copyright { get { return module.CopyrightID; } }
        public string ModuleID { get { return module.ModuleID; } }
        public string Version { get { return module.VersionID; } }
        public string SerialNumber { get { return module.SerialNumber; } }
    }
}
