// Stand-in for the HSM client engine HsmClientTool (IHsmClientTool, ClientToolInterop), which can't be
// had here. The server that keeps the archived data of the managed files is a folder: HSM_STUB_STORE,
// else HsmClientTool in the user's local application data. There archive/NAME holds a managed file's
// archived data and offline/NAME marks it purged (NAME: the file's full path, escaped). Purge archives
// a file and cuts it to an empty stub; retrieve writes the archived data back into a stub; remove-link
// does that too where needed and drops the archived data, leaving a plain file.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace HsmClientTool
{
    /// <summary>Bytes written back so far of the file being retrieved.</summary>
    public delegate void FileProgressCallback(ulong copiedBytes, ulong totalBytes);

    /// <summary>The engine object; its calls answer the HCTE_* codes.</summary>
    public struct IHsmClientTool
    {
        public const int HCTE_NO_ERROR = 0;
        public const int HCTE_FD_NOT_FOUND = 400;
        public const int HCTE_FD_IO_ERROR = 402;
        public const int HCTE_FD_DIRTY = 404;
        public const int HCTE_CONNECTION = 800;
        public const int HCTE_RETRIEVAL_STOPPED = 2000;

        private int m_stop;

        private static string Store
        {
            get
            {
                return Environment.GetEnvironmentVariable("HSM_STUB_STORE")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HsmClientTool");
            }
        }

        /// <summary>Connects to the server: its folder is made where it is missing.</summary>
        public int Connect()
        {
            try
            {
                Directory.CreateDirectory(Path.Combine(Store, "archive"));
                Directory.CreateDirectory(Path.Combine(Store, "offline"));
                return HCTE_NO_ERROR;
            }
            catch (Exception)
            {
                return HCTE_CONNECTION;
            }
        }

        /// <summary>Stops the retrieval in progress, and any later one.</summary>
        public void Stop()
        {
            Volatile.Write(ref m_stop, 1);
        }

        public int PurgeFile(string path)
        {
            return Run(path, Operation.Purge, null);
        }

        public int RetrieveFile(string path, FileProgressCallback progress)
        {
            return Run(path, Operation.Retrieve, progress);
        }

        public int RemoveLink(string path, FileProgressCallback progress)
        {
            return Run(path, Operation.RemoveLink, progress);
        }

        private enum Operation { Purge, Retrieve, RemoveLink }

        // Opens the file for itself alone (one this process holds without sharing is dirty: Mono
        // checks sharing only within a process) and runs the operation.
        private int Run(string path, Operation operation, FileProgressCallback progress)
        {
            string name = Uri.EscapeDataString(Path.GetFullPath(path));
            string archive = Path.Combine(Store, "archive", name);
            string offline = Path.Combine(Store, "offline", name);
            if (!Directory.Exists(Path.GetDirectoryName(archive)))
                return HCTE_CONNECTION;
            if (!File.Exists(path) || (operation != Operation.Purge && !File.Exists(archive)))
                return HCTE_FD_NOT_FOUND;
            FileStream file;
            try
            {
                file = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (UnauthorizedAccessException)
            {
                return HCTE_FD_IO_ERROR;
            }
            catch (IOException)
            {
                return HCTE_FD_DIRTY;
            }
            try
            {
                using (file)
                {
                    if (operation == Operation.Purge)
                    {
                        if (!File.Exists(offline))
                        {
                            using (FileStream copy = File.Create(archive))
                                file.CopyTo(copy);
                            file.SetLength(0);
                            File.Create(offline).Dispose();
                        }
                        return HCTE_NO_ERROR;
                    }
                    int err = WriteBack(file, archive, offline, progress);
                    if (err == HCTE_NO_ERROR && operation == Operation.RemoveLink)
                        File.Delete(archive);
                    return err;
                }
            }
            catch (IOException)
            {
                return HCTE_FD_IO_ERROR;
            }
        }

        // Writes a stub's archived data back into it; a stopped retrieval leaves the stub.
        private int WriteBack(FileStream file, string archive, string offline, FileProgressCallback progress)
        {
            if (!File.Exists(offline))
                return HCTE_NO_ERROR;
            using (FileStream data = File.OpenRead(archive))
            {
                byte[] buffer = new byte[64 * 1024];
                ulong total = (ulong)data.Length, copied = 0;
                int read;
                while ((read = data.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (Volatile.Read(ref m_stop) != 0)
                    {
                        file.SetLength(0);
                        return HCTE_RETRIEVAL_STOPPED;
                    }
                    file.Write(buffer, 0, read);
                    copied += (ulong)read;
                    progress(copied, total);
                }
            }
            File.Delete(offline);
            return HCTE_NO_ERROR;
        }
    }

    /// <summary>Makes and frees the engine object.</summary>
    public static unsafe class ClientToolInterop
    {
        public static IHsmClientTool* CreateClientToolObject()
        {
            IHsmClientTool* clientTool = (IHsmClientTool*)Marshal.AllocHGlobal(sizeof(IHsmClientTool));
            *clientTool = new IHsmClientTool();
            return clientTool;
        }

        public static void DestroyClientToolObject(IHsmClientTool* clientTool)
        {
            Marshal.FreeHGlobal((IntPtr)clientTool);
        }
    }
}
