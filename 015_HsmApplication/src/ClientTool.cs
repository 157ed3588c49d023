using System;
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using PClientTool = System.IntPtr;
using ClientTool;

namespace ClientTool
{
    // The internal error that is used all over our code
    public enum HctErr
    {
        /// <summary>
        /// The codes are grouped by hundreds: 0 to 5 are general API errors, the 400s are file
        /// metadata, 600s volume, 700s drive, 800s connection, and 2000 is a stopped retrieval.
        /// New codes should keep to the matching group.
        /// </summary>
        HCTE_NO_ERROR                =  0,   // No error
        hctErrOk                     =  HCTE_NO_ERROR, // No error, as the ClientTool namespace names it
        HCTE_BUSY                    =  1,   // The API was called in a wrong state. For example, get_progress() with no outstanding I/O operation. A function requiring a connection to the server (like open_file) might return this error if the ClientTool engine is currently busy connecting to the server. In that case, the application should retry the function call after a small delay
        HCTE_BAD_PARM                =  2,   // Incorrect API call. One of the input parameters is wrong
        HCTE_BAD_REQUEST             =  3,   // Not currently used
        HCTE_OUT_OF_MEMORY           =  4,   // API failed to allocate memory
        HCTE_INTERNAL                =  5,   // Any other internal error
        HCTE_FD_NOT_FOUND            =  400, // File metadata not found
        HCTE_FD_NO_ACCESS            =  401, // Invalid metadata access ticket
        HCTE_FD_IO_ERROR             =  402, // Low level I/O error when accessing file metadata
        HCTE_FD_OFFLINE              =  403, // Not currently used
        HCTE_FD_DIRTY                =  404, // The file we are updating is locked (currently in use)
        HCTE_FD_VERSION_MISMATCH     =  405, // An unrecognized or out-of-date version of metadata was detected
        HCTE_FD_TOO_MANY_LINKS       =  406, // Invalid cartridge ID specified. Changed from FD_OFFLINE in development to match Sun DMF version handling
        HCTE_FD_NOT_OURS             =  407, // Not currently used
        HCTE_FD_NO_SPACE             =  408, // Not currently used
        HCTE_FD_TAG_MISMATCH         =  409, // Not currently used
        HCTE_VOL_NOT_FOUND           =  600, // RML volume metadata not found
        HCTE_VOL_NOT_ATTACHED        =  601, // Not currently used
        HCTE_DRV_PORT_NOT_FOUND      =  700, // RML drive metadata not found
        HCTE_DRV_NOT_CONNECTED       =  701, // Server error, drive not connected. Not currently used
        HCTE_CONNECTION              =  800, // No connection to the ClientTool Server
        HCTE_TIMEOUT                 =  801, // Not currently used
        HCTE_CONNECTION_ACCESS       =  802, // Not currently used
        HCTE_RETRIEVAL_STOPPED       =  2000 // Retrieval operation stopped before completetion
    }
}

namespace HsmApplication
{
    /// <summary>
    /// The C# wrapping of the C++ ClientTool
    /// </summary>
    public class ClientTool : IDisposable
    {
        // pointer to the ClientTool object
        protected unsafe HsmClientTool.IHsmClientTool* m_pClientTool = null;

        #region IDisposable Members

        private unsafe void ConcreteDispose()
        {
            // Frees the native ClientTool object at most once. The pointer is cleared afterwards,
            // so calling this again finds null and does nothing. Repeated Dispose calls are
            // therefore harmless.
            if (null != m_pClientTool)
            {
                HsmClientTool.ClientToolInterop.DestroyClientToolObject(m_pClientTool);
                // Clearing the pointer stops a second call from passing an already-destroyed
                // object back to the native destroy function.
                m_pClientTool = null;
            }
        }

        /// <summary>
        /// The native object is released only when disposing is true. This class declares no
        /// finalizer, so here that happens only through Dispose(). A call with false leaves
        /// m_pClientTool untouched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing) 
            {
                ConcreteDispose();
            }
        }
       
        /// <summary>
        /// Deletes the ClientTool object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run at this point, so the finalizer is suppressed to keep the
            // object out of the finalization queue.
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    // Handles file progress events from the ClientTool.  
    internal class FileProgressEventArgs : System.EventArgs, IDisposable
    {
        // the file name
        private string m_fileName;
        
        // the percentage completed
        private int m_percentage = 0;
        private ulong m_copiedBytes = 0;
        private ulong m_totalBytes = 0;

        // Create the progress event args
        public FileProgressEventArgs(string fileName, ulong copiedBytes, ulong totalBytes)
        {
            // Args built from byte counts always report Percentage as 0. Consumers must read
            // CopiedBytes and TotalBytes instead, for example 512 of 2048 bytes.
            m_fileName = fileName;
            m_percentage = 0;
            m_copiedBytes = copiedBytes;
            m_totalBytes = totalBytes;
        }

        // Create the progress event args
        public FileProgressEventArgs(string fileName, int percentage)
        {
            // Args built from a percentage always report CopiedBytes and TotalBytes as 0.
            // TotalBytes cannot serve as a divisor for this form.
            m_fileName = fileName;
            m_percentage = percentage;
            m_copiedBytes = 0;
            m_totalBytes = 0;
        }
        /// <summary>
        /// The name of the file in progress
        /// </summary>
        public string FileName
        {
            get { return m_fileName; }
        }

        /// <summary>
        /// The percentage of the file that has been copied
        /// </summary>
        public int Percentage
        {
            get { return m_percentage; }
        }

        /// <summary>
        /// The number of bytes currently copied of the file
        /// </summary>
        public ulong CopiedBytes
        {
            get { return m_copiedBytes; }
        }

        /// <summary>
        /// The total number of bytes in the file
        /// </summary>
        public ulong TotalBytes
        {
            get { return m_totalBytes; }
        }
        
        /// <summary>
        /// These args hold only managed values, so there is nothing to release. The virtual hook
        /// lets a derived class add cleanup without changing Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing) 
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    
    // Handles progress events from the ClientTool thread
    internal class ProgressEventArgs : System.EventArgs, IDisposable
    {
        // The number of files successfully archived or restored
        private int m_numberOfSuccessfulFiles;
        
        // The number of files that could not be archived or restored because the files
        // are currently in use
        private int m_numberOfDirtyFiles;

        // The number of files that could not be archived or restored
        // Note that this number does not include the number of dirty files
        private int m_numberOfFailedFiles;
        
        /// <summary>
        /// Creates the ProgressEventArgs
        /// </summary>
        /// <param name="numSuccessful">Number of successful files</param>
        /// <param name="numFailed">Number of failed files</param>
        /// <param name="numDirty">Number of dirty files</param>
        public ProgressEventArgs(int numSuccessful, int numFailed, int numDirty)
        {
            // The constructor takes failed before dirty, which differs from the field order, so
            // arguments must be passed by parameter position. Failed files exclude dirty ones, so
            // the three counts do not overlap. For example, 10 successful, 2 failed and 1 dirty
            // make 13 files handled.
            m_numberOfSuccessfulFiles = numSuccessful;
            m_numberOfFailedFiles = numFailed;
            m_numberOfDirtyFiles = numDirty;
        }

        /// <summary>
        /// The number of files that were successfully archived or restored
        /// </summary>
        public int NumberOfSuccessfulFiles
        {
            get { return m_numberOfSuccessfulFiles; }
        }

        /// <summary>
        /// The number of files that were dirty while trying to archive or restore
        /// Dirty files are files that are currently in use and could not be archived or restored
        /// </summary>
        public int NumberOfDirtyFiles
        {
            get { return m_numberOfDirtyFiles; }
        }

        /// <summary>
        /// The number of files that could not be archived or restored due to reasons
        /// other than the files being in use where reasons such as the file was not found
        /// </summary>
        public int NumberOfFailedFiles
        {
            get { return m_numberOfFailedFiles;  }
        }
        
        protected virtual void Dispose(bool disposing) 
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    
    // Handles thread finished event
    internal class ThreadFinishedEventArgs : System.EventArgs, IDisposable
    {
        // The ClientTool error code
        private HctErr m_errorCode;

        // Whether the archive or restore was aborted because of a critical error
        private bool m_bAborted;
        
        /// <summary>
        /// Creates the thread finished event args
        /// </summary>
        /// <param name="errorCode">Internal error code from the ClientTool</param>
        public ThreadFinishedEventArgs(HctErr errorCode, bool bAborted)
        {
            // The error code and the aborted flag are stored independently. Nothing here ties a
            // particular code to IsAborted being true.
            m_errorCode = errorCode;
            m_bAborted = bAborted;
        }

        /// <summary>
        /// Gets the ClientTool initialization error code
        /// </summary>
        public HctErr InitializationErrorCode
        {
            get { return m_errorCode; }
        }

        /// <summary>
        /// Specifies whether the archive or restore process was aborted because of a critical error such as connection
        /// drop with the server
        /// </summary>
        public bool IsAborted
        {
            get { return m_bAborted; }
        }

        protected virtual void Dispose(bool disposing) 
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    
    // Handles file errors events from the ClientTool.  
    internal class ErrorNotificationEventArgs : System.EventArgs, IDisposable
    {
        // The name of the file for which the error occurred
        private string m_fileName;

        // The ClientTool error code specifying the type of error
        private HctErr m_errorCode;

        /// <summary>
        /// Creates the error notification event args
        /// </summary>
        /// <param name="fileName">Name of the file for which the error occurred</param>
        /// <param name="errorCode">Internal ClientTool error</param>
        public ErrorNotificationEventArgs(string fileName, HctErr errorCode)
        {
            // Initialization goes through the public setters. Because those setters are public,
            // any handler receiving these args can change FileName and ErrorCode, and later
            // handlers will see the changed values.
            FileName = fileName;
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Gets and sets the filename
        /// </summary>
        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        /// <summary>
        /// Gets and sets the ClientTool error code
        /// </summary>
        public HctErr ErrorCode
        {
            get { return m_errorCode; }
            set { m_errorCode = value; }
        }

        protected virtual void Dispose(bool disposing) 
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
