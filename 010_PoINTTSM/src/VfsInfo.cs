/*
 * Read-only wrapper around a tsmVfsInfo record that exposes its agent system name, mount path and
 * folder name; the values are fixed at construction.
 */
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    public class VfsInfo
    {
        private tsmVfsInfo vfsInfo;

        internal VfsInfo(tsmVfsInfo vfsInfo)
        {
            this.vfsInfo = vfsInfo;
        }

        public string AgentSystemName { get { return this.vfsInfo.AgentSysName; } }
        public string VfsMountPath { get { return this.vfsInfo.VfsMountPath; } }
        public string VfsFolderName { get { return this.vfsInfo.VfsFolderName; } }
    }
}
