/*
 * Each wrapper keeps the record it was built with and exposes its fields as read-only properties.
 * Paths splits the ';'-separated text without dropping empty entries: "D:\a;E:\b;" gives three
 * elements, the last one empty, and empty text gives a single empty string.
 */
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    // Read-only wrappers over copies of the native data-source records, one per vault type (see
    // VfsInfo for the VFS one).

    public class StandardFileSystemInfo
    {
        /// <summary>
        /// A value-type copy: changes to the caller's record after construction do not reach this
        /// wrapper.
        /// </summary>
        private tsmStdFileSysInfo info;

        internal StandardFileSystemInfo(tsmStdFileSysInfo info)
        {
            this.info = info;
        }

        public string AgentSystemName { get { return info.AgentSysName; } }
        /// <summary>
        /// The vault's data-source paths, in the server's order.
        /// </summary>
        public string[] Paths { get { return info.Paths.Split(';'); } }
    }

    public class TafsInfo
    {
        private tsmTafsInfo info;

        internal TafsInfo(tsmTafsInfo info)
        {
            this.info = info;
        }

        public string AgentSystemName { get { return info.AgentSysName; } }
        public string TafsFolderPath { get { return info.TafsFolderPath; } }
    }

    public class NetAppFasInfo
    {
        /// <summary>
        /// Same pattern for the remaining vault types; each getter returns its field as stored,
        /// with no trimming or check.
        /// </summary>
        private tsmNetAppFasInfo info;

        internal NetAppFasInfo(tsmNetAppFasInfo info)
        {
            this.info = info;
        }

        public string AgentSystemName { get { return info.AgentSysName; } }
        public string NetAppSystemName { get { return info.NetAppSysName; } }
        public string NetAppVolumeName { get { return info.NetAppVolName; } }
        public string NetAppVolumePath { get { return info.NetAppVolPath; } }
    }

    public class EMCFileMoverInfo
    {
        private tsmEmcFileMoverInfo info;

        internal EMCFileMoverInfo(tsmEmcFileMoverInfo info)
        {
            this.info = info;
        }

        public string AgentSystemName { get { return info.AgentSysName; } }
        public string EmcSystemName { get { return info.EmcSysName; } }
        public string EmcFolderPath { get { return info.EmcFolderPath; } }
    }
}
