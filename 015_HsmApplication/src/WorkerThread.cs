using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using HsmApplication;
using HsmClientTool;

namespace ClientTool
{
    /// <summary>
    /// Runs one retrieve, purge or remove-links pass through the ClientTool engine, file by file
    /// (a folder in the list stands for all the files under it), and raises its events on its own
    /// thread.
    /// </summary>
    internal class WorkerThread : HsmApplication.ClientTool
    {
        public HsmMode OperatingMode { get; set; }

        public List<string> FileList { get; set; }

        public event ThreadFinishedEventHandler ThreadFinished;
        public event ProgressEventHandler ProgressChanged;
        public event FileProgressEventHandler FileProgressChanged;
        public event ErrorNotificationEventHandler ErrorOccurred;

        public bool IsFirstFileEntryDirectory
        {
            get { return FileList != null && FileList.Count > 0 && Directory.Exists(FileList[0]); }
        }

        /// <summary>
        /// The form that starts the pass makes its window afterwards, and its handlers need that
        /// window to pass the events on to its thread: the pass begins when that thread's message
        /// loop is idle.
        /// </summary>
        public void Start()
        {
            m_finished.Reset();
            Application.Idle += StartOnIdle;
        }

        private unsafe void StartOnIdle(object sender, EventArgs e)
        {
            Application.Idle -= StartOnIdle;
            m_pClientTool = ClientToolInterop.CreateClientToolObject();
            m_thread = new Thread(Run);
            m_thread.IsBackground = true;
            m_thread.Start();
        }

        /// <summary>
        /// Stops the pass: the file in progress is stopped where the engine can, no other is begun.
        /// </summary>
        public unsafe void Abort()
        {
            m_bAbort = true;
            lock (m_lock)
            {
                if (m_pClientTool != null)
                {
                    m_pClientTool->Stop();
                }
            }
        }

        /// <summary>
        /// Aborts and waits for the end of the pass. The caller is the form, whose thread the events
        /// are invoked on: they are served meanwhile. Called from the handler of ThreadFinished, it
        /// returns at once.
        /// </summary>
        public void AbortAndWait()
        {
            if (m_bFinishing)
            {
                return;
            }
            Abort();
            while (!m_finished.WaitOne(50))
            {
                Application.DoEvents();
            }
        }

        private unsafe void Run()
        {
            HctErr initError = (HctErr)m_pClientTool->Connect();
            bool aborted = false;
            if (initError == HctErr.hctErrOk)
            {
                int successful = 0, failed = 0, dirty = 0;
                foreach (string file in Files())
                {
                    if (m_bAbort)
                    {
                        break;
                    }
                    HctErr err = Process(file);
                    if (err == HctErr.hctErrOk)
                    {
                        successful++;
                    }
                    else if (err != HctErr.HCTE_RETRIEVAL_STOPPED)
                    {
                        if (err == HctErr.HCTE_FD_DIRTY)
                        {
                            dirty++;
                        }
                        else
                        {
                            failed++;
                        }
                        ErrorOccurred?.Invoke(this, new ErrorNotificationEventArgs(file, err));
                        // Without the server no other file can be handled.
                        aborted = err == HctErr.HCTE_CONNECTION;
                    }
                    ProgressChanged?.Invoke(this, new ProgressEventArgs(successful, failed, dirty));
                    if (aborted)
                    {
                        break;
                    }
                }
            }
            lock (m_lock)
            {
                Dispose();
            }
            m_bFinishing = true;
            ThreadFinished?.Invoke(this, new ThreadFinishedEventArgs(initError, aborted || m_bAbort));
            m_finished.Set();
        }

        private IEnumerable<string> Files()
        {
            foreach (string entry in FileList)
            {
                if (Directory.Exists(entry))
                {
                    foreach (string file in Directory.EnumerateFiles(entry, "*", SearchOption.AllDirectories))
                    {
                        yield return file;
                    }
                }
                else
                {
                    yield return entry;
                }
            }
        }

        private unsafe HctErr Process(string file)
        {
            FileProgressChanged?.Invoke(this, new FileProgressEventArgs(file, 0));
            FileProgressCallback progress = (copied, total) =>
                FileProgressChanged?.Invoke(this, new FileProgressEventArgs(file, copied, total));
            int err;
            switch (OperatingMode)
            {
                case HsmMode.hmRetrieve:
                    err = m_pClientTool->RetrieveFile(file, progress);
                    break;
                case HsmMode.hmPurge:
                    err = m_pClientTool->PurgeFile(file);
                    break;
                case HsmMode.hmRemoveLinks:
                    err = m_pClientTool->RemoveLink(file, progress);
                    break;
                default:
                    err = (int)HctErr.HCTE_BAD_PARM;
                    break;
            }
            if (err == (int)HctErr.hctErrOk)
            {
                FileProgressChanged?.Invoke(this, new FileProgressEventArgs(file, 100));
            }
            return (HctErr)err;
        }

        private Thread m_thread;
        private volatile bool m_bAbort;
        private volatile bool m_bFinishing;
        private readonly ManualResetEvent m_finished = new ManualResetEvent(true);
        private readonly object m_lock = new object();
    }
}
