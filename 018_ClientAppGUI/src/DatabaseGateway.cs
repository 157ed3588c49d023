/*
 * Stores and reads archiving configuration in a per-user SQLite database: servers, the shares on
 * each server, the policies of each share, jobs, and the files each job covers. The constructor
 * builds the database path under the user's application-data folder. Each data method then gets
 * its own connection from OpenConnection, runs one query or one transaction, and disposes the
 * connection. On the first connection of an instance, OpenConnection also creates the folder and
 * the five tables. Data methods return the exception message on failure and an empty string on
 * success, and hand results back through ref parameters. Tables are linked only by ID text
 * columns: Jobs and Policies carry a ShareID, Files carries a JobID, and Shares carries the server
 * name, so the remove methods delete the linked rows themselves within one transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Linq;
using FileInfo = ClientAppGUI.FileInfo;
namespace ClientAppGUI
{
    /// <summary>
    /// Holds one database path and a per-instance flag for table creation. Connection errors are
    /// shown as message boxes parented to the owner window passed in, so each window that needs the
    /// database can hold its own instance.
    /// </summary>
    class DatabaseGateway
    {
        private const string MessageBoxTitle = "Fabrikam User Controlled Archiving";
        private static string m_companyName = "Fabrikam";
        private static string m_productName = "Fabrikam Storage Manager";
        /// <summary>
        /// File name joined to the company and product folders under the user's application-data
        /// folder to give the full database path.
        /// </summary>
        private static string m_databaseName = "UCA_Config.db";
        /// <summary>
        /// Starts false on each new instance, so the first OpenConnection call creates the folder
        /// and runs the CREATE TABLE IF NOT EXISTS batch. It is set once that batch call returns,
        /// and from then on connections are only opened.
        /// </summary>
        private bool bIsTableCreated;

        /// <summary>
        /// Parent window for every error message box this class shows; set first in the constructor
        /// so a failure while building the path can already use it.
        /// </summary>
        IWin32Window m_owner;
        /// <summary>
        /// Stays empty if building the path throws in the constructor; every connection string and
        /// the file check read this value.
        /// </summary>
        string m_databaseFilePath = string.Empty;
        /// <summary>
        /// Written into each connection string by OpenConnection as the Connect Timeout value.
        /// </summary>
        int m_connectionTimeout = 30;

        /// <summary>
        /// Never throws: any exception while building the path is shown in a message box and the
        /// instance is still created, with an empty database path.
        /// </summary>
        public DatabaseGateway(IWin32Window owner)
        {
            try
            {
                m_owner = owner;
                GetDatabaseFilePath();
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(m_owner, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, "", "");
            }
        }

        /// <summary>
        /// Joins the roaming application-data folder, the company folder, the product folder and
        /// the database file name with Path.Combine, which puts one separator between each part.
        /// Only the path is computed here; OpenConnection creates the folder and the file later.
        /// </summary>
        private void GetDatabaseFilePath()
        {
            string appDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string configFolderPath = Path.Combine(appDataFolderPath, m_companyName, m_productName);
            m_databaseFilePath = Path.Combine(configFolderPath, m_databaseName);
        }

        /// <summary>
        /// Returns the full path built in the constructor, or an empty string if building it
        /// failed.
        /// </summary>
        public string GetDatabasePath()
        {
            return m_databaseFilePath;
        }

        /// <summary>
        /// Checks only that the file is present, not that it holds the tables. Opening a SQLite
        /// connection creates a missing file, so this becomes true after the first OpenConnection
        /// that succeeds.
        /// </summary>
        public bool IsDatabaseExist()
        {
            return File.Exists(m_databaseFilePath);
        }

        /// <summary>
        /// Takes a connection that is already open and owned by the caller, and runs all five
        /// CREATE TABLE IF NOT EXISTS statements as one batch in a transaction. Running it again on
        /// an existing database therefore changes nothing. It returns an empty string on success;
        /// on any exception it rolls back and returns the message instead of throwing.
        /// </summary>
        public string CreateDatabaseAndTables(SQLiteConnection connection)
        {
            string errMessage = string.Empty;
            using (SQLiteTransaction transaction = connection.BeginTransaction())
            {
                try
                {
                    // Create necessary tables 
                    string sqlQuery = @"CREATE TABLE IF NOT EXISTS Servers ('ServerName'	TEXT,'ServerPrincipalName'	TEXT,'Address'	TEXT, PRIMARY KEY('ServerName'));";
                    // Only Servers declares a primary key (ServerName). Shares, Policies, Jobs and
                    // Files accept repeated IDs, so unique share, policy and job IDs depend on the
                    // values callers insert.
                    sqlQuery += @"CREATE TABLE IF NOT EXISTS Shares ('ShareID'	TEXT,'CYTERIAServer'	TEXT,'Share'	TEXT);";
                    sqlQuery += @"CREATE TABLE IF NOT EXISTS Policies ('PolicyID'	TEXT,'ShareID'	TEXT,'Policy'	TEXT);";
                    // CTime holds a Windows file time as a 64-bit integer, which the readers turn
                    // back with DateTime.FromFileTime. Status holds the JobStatus value as an
                    // integer, which the status filters in the queries compare numerically.
                    sqlQuery += @"CREATE TABLE IF NOT EXISTS Jobs ('JobID'	TEXT,'ShareID'	TEXT,'PolicyID'	TEXT,'CTime'  BIGINT,'Statistics' TEXT, 'Status' INT);";
                    // MTime is also a Windows file time; IsDirectory is declared BOOLEAN and is
                    // read back as a bool by EnumerateFilesByJobGuid.
                    sqlQuery += @"CREATE TABLE IF NOT EXISTS Files ('JobID'	TEXT,'Path'	TEXT,'IsDirectory'	BOOLEAN,'MTime'  BIGINT,'Status' INT)";
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        command.CommandText = sqlQuery;
                        // System.Data.SQLite runs each statement in the command text in turn, so
                        // this one call creates all five tables inside the transaction opened
                        // above.
                        command.ExecuteNonQuery();
                        transaction.Commit();
                    }
                }
                catch (SQLiteException ex)
                {
                    // Rolling back undoes any tables created earlier in the batch, so a failure
                    // leaves the database as it was before the call.
                    transaction.Rollback();
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    errMessage = ex.Message;                    
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Builds the connection string from the stored path and timeout and returns the
        /// connection, opened if all went well. For a path P and the default timeout the string is
        /// "Data Source =P; Version=3; Connect Timeout =30". If opening fails, the error is shown
        /// in a message box and the connection comes back unopened. The caller then fails again
        /// when it starts a transaction or runs a query, and its own catch blocks turn that failure
        /// into the returned message. Callers dispose the returned connection with using.
        /// </summary>
        private SQLiteConnection OpenConnection()
        {
            string connectionString = "Data Source =" + m_databaseFilePath + "; Version=3; Connect Timeout =" + m_connectionTimeout;
            SQLiteConnection connection = new SQLiteConnection(connectionString);
            try
            {
                // Only the first call on an instance takes this branch; later calls go straight to
                // Open.
                if (!bIsTableCreated)
                {
                    //if database/dir doesn't exist, create it
                    System.IO.Directory.CreateDirectory(Path.GetDirectoryName(m_databaseFilePath));

                    // SQLite creates an empty database file when the path has none, but it does
                    // not create missing folders, so the CreateDirectory call above must come
                    // before this open.
                    connection.Open();

                    // Runs on the first connection of every new instance, not only when the file
                    // is new. IF NOT EXISTS makes this harmless on a database that already has its
                    // tables.
                    CreateDatabaseAndTables(connection);

                    // Set after the creation call returns, so later connections on this instance
                    // skip the directory and table steps.
                    bIsTableCreated = true;
                }
                else
                {
                    connection.Open();
                }
            }
            catch (SQLiteException ex)
            {
                MessageBoxHandler.Create(m_owner, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, "", "");
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(m_owner, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, "", "");
            }
            // The connection is returned even if it is not open, so the caller's using block still
            // disposes it.
            return connection;
        }

        /// <summary>
        /// Starts a transaction. When that fails, as on a connection that did not open, it gives
        /// null and the error text in errMessage, which the write methods return.
        /// </summary>
        private static SQLiteTransaction BeginTransaction(SQLiteConnection connection, ref string errMessage)
        {
            try
            {
                // The write methods return right away when this gives null, so they never call
                // Commit or Rollback on a transaction that was never started.
                return connection.BeginTransaction();
            }
            catch (Exception ex)
            {
                errMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Closes the connection and shows any error in a message box parented to the owner window
        /// instead of throwing.
        /// </summary>
        private void CloseConnection(SQLiteConnection connection)
        {
            try
            {
                connection.Close();
            }
            catch (SQLiteException ex)
            {
                MessageBoxHandler.Create(m_owner, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, "", "");
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(m_owner, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, "", "");
            }
        }

        /// <summary>
        /// Fills the job grid with one JobGridViewInfo per job that has a matching policy and
        /// share, newest CTime first. For each job, a second query on the same open connection
        /// fetches its file paths. These become a short Path column text and a longer tooltip. The
        /// ref list is replaced only after the job query has started, so an early failure leaves
        /// the caller's list unchanged, while a failure partway through leaves a new, partly filled
        /// list.
        /// </summary>
        public string EnumerateJobTableInfo(ref List<JobGridViewInfo> JobTableInfoList)
        {
            string errMessage = string.Empty;
            // At most this many file names are joined into the Path column text; the tooltip uses
            // its own limit of six below.
            const int numFilesToDispay = 3; //number of files names dispayed in JobTableInfo path column
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    // The join needs a Policies row with the job's PolicyID that also belongs to
                    // the job's own share, and a Shares row with the job's ShareID. Jobs missing
                    // either are left out, and repeated policy or share IDs make the same job
                    // appear more than once.
                    string sqlQuery = "SELECT Jobs.JobID, Jobs.CTime, Jobs.Status, Policies.Policy FROM Jobs, Policies, Shares WHERE Policies.PolicyID = Jobs.PolicyID AND Shares.ShareID = Jobs.ShareID AND Policies.ShareID = Jobs.ShareID ORDER BY Jobs.CTime DESC";
                    using (SQLiteCommand viewCommand = new SQLiteCommand(sqlQuery, connection))
                    {
                        using (SQLiteDataReader tableReader = viewCommand.ExecuteReader())
                        {
                            // The list is created only after ExecuteReader succeeds, so a failed
                            // query leaves the caller's list as it was.
                            JobTableInfoList = new List<JobGridViewInfo>();
                            while (tableReader.Read())
                            {
                                JobGridViewInfo JobTableInfo = new JobGridViewInfo();
                                if (!tableReader.IsDBNull(0))
                                {
                                    JobTableInfo.JobGuid = (string)tableReader["JobID"];
                                }
                                if (!tableReader.IsDBNull(1))
                                {
                                    // CTime is a Windows file time (100-nanosecond ticks since
                                    // 1601 UTC), and FromFileTime gives local time. A stored 0
                                    // counts as unset and leaves CreationTime at its default.
                                    long timeInLong = Convert.ToInt64(tableReader["CTime"]);
                                    if (timeInLong != 0)
                                    {
                                        JobTableInfo.CreationTime = DateTime.FromFileTime(timeInLong);
                                    }
                                }
                                if (!tableReader.IsDBNull(2))
                                {
                                    // Status is cast straight to JobStatus; values with no
                                    // matching case end up as "Unknown" in the status text below.
                                    JobTableInfo.Status = (JobStatus)tableReader["Status"];
                                }
                                if (!tableReader.IsDBNull(3))
                                {
                                    JobTableInfo.Policy = (string)tableReader["Policy"];
                                }
                                // The text comes from the mapped status, so a job with a NULL
                                // Status shows the text for JobStatus's default value.
                                JobTableInfo.StatusText = MapJobStatusToString(JobTableInfo.Status);

                                // Runs while the outer reader is still open on the same
                                // connection, which SQLite allows. There is no ORDER BY, so file
                                // order is whatever SQLite returns.
                                SQLiteCommand fileCommand = new SQLiteCommand("SELECT Path FROM Files WHERE JobID=@JobID", connection);
                                fileCommand.Parameters.AddWithValue("@JobID", JobTableInfo.JobGuid);
                                SQLiteDataReader fileReader = fileCommand.ExecuteReader();
                                List<string> fileList = new List<string>();
                                while (fileReader.Read())
                                {
                                    if (!fileReader.IsDBNull(0))
                                    {
                                        fileList.Add((string)fileReader["Path"]);
                                    }
                                }

                                string filenames;
                                // A job with no files keeps its Path at the default; only the
                                // tooltip gets the policy line.
                                if (fileList.Count > 0)
                                {
                                    string pathNames = string.Empty;
                                    // numPath is the smaller of three and the file count: with 2
                                    // files both names are shown, with 5 files only the first 3.
                                    int numPath = numFilesToDispay > fileList.Count ? fileList.Count : numFilesToDispay;
                                    for (int n = 0; n < numPath; n++)
                                    {
                                        // Only the last path part is shown, for example a stored
                                        // path of C:\data\report.txt becomes report.txt.
                                        string strName = System.IO.Path.GetFileName(fileList[n]);
                                        // The first name starts the text and each later name
                                        // follows a comma and a space. A path ending in a
                                        // separator gives an empty name, which leaves the text
                                        // empty, so the next name starts it again with no leading
                                        // comma.
                                        if (string.IsNullOrEmpty(pathNames))
                                            pathNames = strName;
                                        else
                                        {
                                            pathNames += ", ";
                                            pathNames += strName;
                                        }
                                    }
                                    // Appended only when files were left out: with five files a to
                                    // e the column reads "a, b, c ...", and with exactly three
                                    // there is no ellipsis.
                                    if (fileList.Count > numFilesToDispay)
                                        pathNames += " ...";

                                    JobTableInfo.Path = pathNames;
                                }

                                // The tooltip starts with the policy on its own line. A null
                                // Policy adds nothing before the line break, since string
                                // concatenation treats null as empty.
                                filenames = JobTableInfo.Policy + "\n";
                                if (fileList.Count > 0)
                                {
                                    int count = 0;
                                    int numTooltip = 6;//number of files names in the tooltip
                                    foreach (string str in fileList)
                                    {
                                        // Paths after the sixth are skipped, but the loop still
                                        // walks the whole list. Inside the loop count is always
                                        // below the file count, so each listed path is followed by
                                        // a line break.
                                        if (count < numTooltip)
                                        {
                                            filenames += str;
                                            if (fileList.Count > count)
                                                filenames += "\n";
                                            count++;
                                        }
                                    }
                                    // After the loop, count equals the smaller of six and the file
                                    // count. With 8 files the tooltip lists six full paths, each
                                    // on its own line, then "..."; with 4 files it lists all four
                                    // and adds no ellipsis.
                                    if (fileList.Count > count)
                                        filenames += "...";
                                }
                                JobTableInfo.TooltipText = filenames;
                                JobTableInfoList.Add(JobTableInfo);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    // The message is returned while the ref list keeps any jobs already added
                    // before the failure.
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Reads the detail row of one job, joined through Policies and Shares the same way as the
        /// grid query and narrowed to the given JobID, then adds every file path of that job to
        /// FilesFullPath. The ref object is replaced with a new JobDetailInfo once the query runs.
        /// FilesFullPath is added to directly, so this code relies on a new JobDetailInfo providing
        /// that list.
        /// </summary>
        public string GetJobDetailInfo(string jobGuid, ref JobDetailInfo JobDetailInfo)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    string sqlQuery = "SELECT Jobs.JobID, Jobs.CTime, Jobs.Status, Policies.Policy, Jobs.Statistics, Shares.CYTERIAServer FROM Jobs, Policies, Shares WHERE Policies.PolicyID = Jobs.PolicyID AND Shares.ShareID = Jobs.ShareID AND Policies.ShareID = Jobs.ShareID AND Jobs.JobID = @JobID";
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        Command.Parameters.AddWithValue("@JobID", jobGuid);
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            // Only the first row is used; repeated policy or share IDs can make
                            // the join return more than one row for the job.
                            Reader.Read();
                            JobDetailInfo = new JobDetailInfo();
                            if (!Reader.IsDBNull(0))
                            {
                                JobDetailInfo.JobGuid = (string)Reader["JobID"];
                            }
                            if (!Reader.IsDBNull(1))
                            {
                                long timeInLong = Convert.ToInt64(Reader["CTime"]);
                                if (timeInLong != 0)
                                {
                                    JobDetailInfo.CreationTime = DateTime.FromFileTime(timeInLong);
                                }
                            }
                            if (!Reader.IsDBNull(2))
                            {
                                JobDetailInfo.JobStatus = (JobStatus)Reader["Status"];
                            }
                            if (!Reader.IsDBNull(3))
                            {
                                JobDetailInfo.Policy = (string)Reader["Policy"];
                            }
                            if (!Reader.IsDBNull(4))
                            {
                                JobDetailInfo.StatisticsText = (string)Reader["Statistics"];
                            }
                            if (!Reader.IsDBNull(5))
                            {
                                // The server name comes from the Shares server column, reached
                                // through the job's ShareID.
                                JobDetailInfo.ServerName = (string)Reader["CYTERIAServer"];
                            }

                            JobDetailInfo.JobStatusText = MapJobStatusToString(JobDetailInfo.JobStatus);

                            // The file query binds the jobGuid argument rather than the JobID just
                            // read, and runs while the detail reader is still open on the same
                            // connection.
                            SQLiteCommand fileCommand = new SQLiteCommand("SELECT Path FROM Files WHERE JobID=@JobID", connection);
                            fileCommand.Parameters.AddWithValue("@JobID", jobGuid);
                            SQLiteDataReader fileReader = fileCommand.ExecuteReader();
                            while (fileReader.Read())
                            {
                                if (!fileReader.IsDBNull(0))
                                {
                                    JobDetailInfo.FilesFullPath.Add((string)fileReader["Path"]);
                                }
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Lists every job whose share belongs to the given server, in any status and in no set
        /// order. RemoveServer uses it to find the JobIDs whose Files rows must be deleted. Jobs
        /// whose ShareID matches no Shares row are not returned. A failure returns the message, and
        /// the list may then be partly filled or unchanged.
        /// </summary>
        private string EnumerateAllJobInfo(string serverName, ref List<JobInfo> jobList)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    // Only serverName is a parameter. The join on Shares is what ties a job to a
                    // server, since Jobs stores no server name.
                    string sqlQuery = "SELECT Jobs.JobID, Jobs.ShareID, Jobs.PolicyID, Jobs.CTime, Jobs.Statistics, Jobs.Status FROM Jobs, Shares WHERE Shares.ShareID = Jobs.ShareID AND Shares.CYTERIAServer=@ServerName";
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        Command.Parameters.AddWithValue("@ServerName", serverName);
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            // Replaced only once the reader exists, so a failed query leaves the
                            // caller's list untouched.
                            jobList = new List<JobInfo>();
                            while (Reader.Read())
                            {
                                JobInfo Job = new JobInfo();
                                if (!Reader.IsDBNull(0))
                                {
                                    Job.JobGuid = (string)Reader["JobID"];
                                }
                                if (!Reader.IsDBNull(1))
                                {
                                    Job.ShareGuid = (string)Reader["ShareID"];
                                }
                                if (!Reader.IsDBNull(2))
                                {
                                    Job.PolicyGuid = (string)Reader["PolicyID"];
                                }
                                if (!Reader.IsDBNull(3))
                                {
                                    // Same file-time handling as the grid: 0 means unset and
                                    // leaves CreationTime at its default.
                                    long timeInLong = Convert.ToInt64(Reader["CTime"]);
                                    if (timeInLong != 0)
                                    {
                                        Job.CreationTime = DateTime.FromFileTime(timeInLong);
                                    }
                                }
                                if (!Reader.IsDBNull(4))
                                {
                                    Job.Statistics = (string)Reader["Statistics"];
                                }
                                if (!Reader.IsDBNull(5))
                                {
                                    Job.Status = (JobStatus)Reader["Status"];
                                }
                                jobList.Add(Job);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }
       
        /// <summary>
        /// Returns the same columns and mapping as EnumerateAllJobInfo for one server. It keeps
        /// only jobs whose status integer lies strictly between CREATED and COMPLETED, ordered by
        /// CTime from oldest to newest.
        /// </summary>
        public string EnumerateJobInfo(string serverName, ref List<JobInfo> jobList)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    // Both bounds are enum values converted to integers and written into the SQL
                    // text, with only the server name as a parameter. Since both comparisons are
                    // strict, jobs whose status equals either bound are left out.
                    string sqlQuery = "SELECT Jobs.JobID, Jobs.ShareID, Jobs.PolicyID, Jobs.CTime, Jobs.Statistics, Jobs.Status FROM Jobs, Shares WHERE Shares.ShareID = Jobs.ShareID AND Shares.CYTERIAServer=@ServerName AND Jobs.Status>" + (int)JobStatus.CREATED + " AND Jobs.Status<" + (int)JobStatus.COMPLETED + " ORDER BY Jobs.CTime";
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        Command.Parameters.AddWithValue("@ServerName", serverName);
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            jobList = new List<JobInfo>();
                            while (Reader.Read())
                            {
                                JobInfo Job = new JobInfo();
                                if (!Reader.IsDBNull(0))
                                {
                                    Job.JobGuid = (string)Reader["JobID"];
                                }
                                if (!Reader.IsDBNull(1))
                                {
                                    Job.ShareGuid = (string)Reader["ShareID"];
                                }
                                if (!Reader.IsDBNull(2))
                                {
                                    Job.PolicyGuid = (string)Reader["PolicyID"];
                                }
                                if (!Reader.IsDBNull(3))
                                {
                                    long timeInLong = Convert.ToInt64(Reader["CTime"]);
                                    if (timeInLong != 0)
                                    {
                                        Job.CreationTime = DateTime.FromFileTime(timeInLong);
                                    }
                                }
                                if (!Reader.IsDBNull(4))
                                {
                                    Job.Statistics = (string)Reader["Statistics"];
                                }
                                if (!Reader.IsDBNull(5))
                                {
                                    Job.Status = (JobStatus)Reader["Status"];
                                }
                                jobList.Add(Job);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Deletes the job's Files rows and then its Jobs row in one transaction, so both go or
        /// neither does. A GUID that matches nothing deletes nothing and still returns an empty
        /// string. If the connection did not open, the transaction helper gives null and its error
        /// text is returned before any SQL runs.
        /// </summary>
        public string RemoveJobByGuid(string jobGuid)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                SQLiteTransaction transaction = BeginTransaction(connection, ref errMessage);
                if (transaction == null)
                {
                    return errMessage;
                }
                using (transaction)
                {
                    try
                    {
                        string sqlQuery = "DELETE FROM Files WHERE JobID=@JobID;";
                        // Both statements in the batch use the one @JobID parameter bound below.
                        sqlQuery += "DELETE FROM Jobs WHERE JobID=@JobID";
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            command.CommandText = sqlQuery;
                            command.Parameters.AddWithValue("@JobID", jobGuid);
                            command.ExecuteNonQuery();
                            // Committed only after both deletes ran; an exception in either one
                            // reaches the rollback below.
                            transaction.Commit();
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                }
            }
            return errMessage;
        }

        /// <summary>
        /// this method reads the servers from the Servers table
        /// </summary>
        /// <param name="serverList">list of servers to display</param>
        /// <returns>error message</returns>
        public string EnumerateServerInfo(ref List<ServerInfo> serverList)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    // SELECT * gives the columns in CREATE TABLE order (ServerName,
                    // ServerPrincipalName, Address), which the index-based null checks below
                    // depend on, while the values themselves are read by column name.
                    using (SQLiteCommand viewCommand = new SQLiteCommand("SELECT * FROM Servers", connection))
                    {
                        using (SQLiteDataReader tableReader = viewCommand.ExecuteReader())
                        {
                            // The list is created only once the reader exists; on a failure before
                            // that point the caller's list is left as it was.
                            serverList = new List<ServerInfo>();
                            while (tableReader.Read())
                            {
                                ServerInfo srvInfo = new ServerInfo();
                                if (!tableReader.IsDBNull(0))
                                {
                                    //get server name
                                    srvInfo.ServerName = (string)tableReader["ServerName"];
                                }
                                if (!tableReader.IsDBNull(1))
                                {
                                    //get server principal name
                                    srvInfo.ServerPrincipalName = (string)tableReader["ServerPrincipalName"];
                                }
                                if (!tableReader.IsDBNull(2))
                                {
                                    //get server address
                                    srvInfo.ServerAddress = (string)tableReader["Address"];
                                }
                                serverList.Add(srvInfo);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Inserts one Servers row inside a transaction. ServerName is the table's primary key, so
        /// adding a second server with the same name fails and returns a fixed message, while any
        /// other failure returns the library's own text. If no transaction could start, its error
        /// is returned before the insert.
        /// </summary>
        public string AddServer(ServerInfo serverInfo)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                SQLiteTransaction transaction = BeginTransaction(connection, ref errMessage);
                if (transaction == null)
                {
                    return errMessage;
                }
                using (transaction)
                {
                    try
                    {
                        string sqlQuery = @"INSERT INTO Servers (ServerName, ServerPrincipalName, Address) VALUES (@ServerName, @ServerPrincipalName, @Address)";
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            command.CommandText = sqlQuery;
                            command.Parameters.AddWithValue("@ServerName", serverInfo.ServerName);
                            command.Parameters.AddWithValue("@ServerPrincipalName", serverInfo.ServerPrincipalName);
                            command.Parameters.AddWithValue("@Address", serverInfo.ServerAddress);
                            command.ExecuteNonQuery();
                            transaction.Commit();
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        transaction.Rollback();
                        // The ServerName primary key is the only constraint on Servers, so a
                        // Constraint code here means the name already exists.
                        if (ex.ErrorCode == (int)SQLiteErrorCode.Constraint)
                            errMessage = "Provided server name is already exist.";
                        else
                            errMessage = ex.Message;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Rewrites the row found by oldServerName, its name included, inside one transaction.
        /// Renaming it onto a name another row already holds breaks the primary key, and the
        /// library's message is returned. Only Servers changes: Shares rows keep the server name
        /// they were stored with. An oldServerName that matches no row updates nothing and returns
        /// an empty string.
        /// </summary>
        public string UpdateServer(ServerInfo updatedServerInfo,string oldServerName)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                SQLiteTransaction transaction = BeginTransaction(connection, ref errMessage);
                if (transaction == null)
                {
                    return errMessage;
                }
                using (transaction)
                {
                    try
                    {
                        // @OldServerName finds the row while @ServerName sets the new name, so the
                        // same call can both rename and edit the other two columns.
                        string sqlQuery = "UPDATE Servers " +
                            "SET ServerName=@ServerName, " +
                            "ServerPrincipalName=@ServerPrincipalName, " +
                            "Address=@Address " +
                            "WHERE ServerName=@OldServerName";
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            command.CommandText = sqlQuery;
                            command.Parameters.AddWithValue("@ServerName", updatedServerInfo.ServerName);
                            command.Parameters.AddWithValue("@ServerPrincipalName", updatedServerInfo.ServerPrincipalName);
                            command.Parameters.AddWithValue("@Address", updatedServerInfo.ServerAddress);
                            command.Parameters.AddWithValue("@OldServerName", oldServerName);
                            command.ExecuteNonQuery();
                            transaction.Commit();
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                }
            }
            return errMessage;
        }

        /// <summary>
        /// This method will remove selected server and all jobs,policies and files associated with selected server.
        /// </summary>
        public string RemoveServer(string serverName, List<ShareInfo> shareInfoList)
        {
            string errMessage = string.Empty;
            //initialization
            List<JobInfo> jobInfoList = new List<JobInfo>();
            // Jobs are read first, over a separate connection, because Files rows link to a server
            // only through JobID. These jobs are found through the Shares server column, while the
            // share IDs to delete come from the caller's shareInfoList. If reading the jobs fails,
            // its message is returned and nothing is deleted.
            errMessage = EnumerateAllJobInfo(serverName, ref jobInfoList);
            if (string.IsNullOrEmpty(errMessage))
            {
                List<string> jobGuidList = jobInfoList.Select(c => c.JobGuid).ToList();
                // Builds one placeholder per job so each ID is bound as a parameter: three jobs
                // give "@JobID0,@JobID1,@JobID2", which the loop below fills using the same index.
                string jobGuidListString = String.Join(",", jobGuidList.Select((x, index) => String.Format("@JobID{0}", index)));

                List<string> shareGuidList = shareInfoList.Select(c => c.ShareGuid).ToList();
                // Same scheme for shares: two shares give "@ShareID0,@ShareID1", bound below by
                // index from shareGuidList.
                string shareGuidString = String.Join(",", shareGuidList.Select((x, index) => String.Format("@ShareID{0}", index)));

                using (SQLiteConnection connection = OpenConnection())
                {
                    // The whole delete batch runs in one transaction, so the server row and all
                    // its linked rows are removed together or not at all.
                    using (SQLiteTransaction transaction = connection.BeginTransaction())
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(errMessage))
                            {
                                string sqlQuery = "DELETE FROM Servers WHERE ServerName=@ServerName;";
                                // The IN clauses are added only for non-empty lists. With no
                                // shares and no jobs, only the Servers row is deleted.
                                if (shareInfoList.Count > 0)
                                {
                                    sqlQuery += "DELETE FROM Shares WHERE ShareID IN(" + shareGuidString + ");";
                                    sqlQuery += "DELETE FROM Policies WHERE ShareID IN(" + shareGuidString + ");";
                                    // Jobs are deleted by ShareID from the caller's share list,
                                    // while their Files rows are deleted by the JobIDs gathered
                                    // earlier through the Shares table.
                                    sqlQuery += "DELETE FROM Jobs WHERE ShareID IN(" + shareGuidString + ");";
                                }
                                if (jobInfoList.Count > 0)
                                {
                                    sqlQuery += "DELETE FROM Files WHERE JobID IN (" + jobGuidListString + ");";
                                }
                                using (SQLiteCommand command = new SQLiteCommand(connection))
                                {
                                    command.CommandText = sqlQuery;
                                    command.Parameters.AddWithValue("@ServerName", serverName);
                                    // Parameter names must match the placeholders built above, so
                                    // the loop uses the same zero-based index as the Select that
                                    // produced them.
                                    for (int index = 0; index < shareGuidList.Count; index++)
                                        command.Parameters.AddWithValue("@ShareID" + index, shareGuidList[index]);
                                    for (int index = 0; index < jobGuidList.Count; index++)
                                        command.Parameters.AddWithValue("@JobID" + index, jobGuidList[index]);
                                    // One call runs every statement in the batch in turn before
                                    // the commit.
                                    command.ExecuteNonQuery();
                                    transaction.Commit();
                                }
                            }
                        }
                        catch (SQLiteException ex)
                        {
                            transaction.Rollback();
                            errMessage = ex.Message;
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            errMessage = ex.Message;
                        }
                    }
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Lists every policy stored for one share. SELECT * gives PolicyID, ShareID and Policy in
        /// that order, and each value is read by column name. On failure the message is returned
        /// and the list is left as it was or partly filled.
        /// </summary>
        public string EnumeratePolicyByShareGuid(string shareGuid, ref List<PolicyInfo> policyList)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    string sqlQuery = "SELECT * FROM Policies WHERE ShareID =@ShareID";
                    using (SQLiteCommand viewCommand = new SQLiteCommand(sqlQuery, connection))
                    {
                        viewCommand.Parameters.AddWithValue("@ShareID", shareGuid);
                        using (SQLiteDataReader reader = viewCommand.ExecuteReader())
                        {
                            // Created after ExecuteReader succeeds, so a query error leaves the
                            // caller's list unchanged.
                            policyList = new List<PolicyInfo>();
                            while (reader.Read())
                            {
                                PolicyInfo policyInfo = new PolicyInfo();
                                if (!reader.IsDBNull(0))
                                {
                                    policyInfo.PolicyGuid = (string)reader["PolicyID"];
                                }
                                if (!reader.IsDBNull(0))
                                {
                                    policyInfo.ShareGuid = (string)reader["ShareID"];
                                }
                                if (!reader.IsDBNull(0))
                                {
                                    policyInfo.Policy = (string)reader["Policy"];
                                }
                                policyList.Add(policyInfo);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Add Policy to Policies table
        /// </summary>
        /// <param name="newPolicyInfo">policy to be added</param>
        public string AddPolicy(PolicyInfo newPolicyInfo)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                SQLiteTransaction transaction = BeginTransaction(connection, ref errMessage);
                if (transaction == null)
                {
                    return errMessage;
                }
                using (transaction)
                {
                    try
                    {
                        // Policies has no key, so inserting a PolicyID that already exists adds a
                        // second row rather than failing.
                        string sqlQuery = @"INSERT INTO Policies (PolicyID, ShareID, Policy) VALUES (@PolicyID, @ShareID, @Policy)";
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            command.CommandText = sqlQuery;
                            command.Parameters.AddWithValue("@PolicyID", newPolicyInfo.PolicyGuid);
                            command.Parameters.AddWithValue("@ShareID", newPolicyInfo.ShareGuid);
                            command.Parameters.AddWithValue("@Policy", newPolicyInfo.Policy);
                            command.ExecuteNonQuery();
                            transaction.Commit();
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Remove Policy from Policies table
        /// </summary>
        /// <param name="policyGuid">policyGUID to be removed</param>
        public string RemovePolicy(string policyGuid)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                SQLiteTransaction transaction = BeginTransaction(connection, ref errMessage);
                if (transaction == null)
                {
                    return errMessage;
                }
                using (transaction)
                {
                    try
                    {
                        // Deletes every row with this PolicyID. Jobs rows that point to it are
                        // kept, and EnumerateJobTableInfo stops listing them because its join
                        // needs a matching policy.
                        string sqlQuery = @"DELETE FROM Policies WHERE PolicyID=@PolicyID;";
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            command.CommandText = sqlQuery;
                            command.Parameters.AddWithValue("@PolicyID", policyGuid);
                            command.ExecuteNonQuery();
                            transaction.Commit();
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Lists every Shares row whose server column equals serverName, with the same query and
        /// mapping as EnumerateShareInfo. On failure the message is returned and the list keeps its
        /// earlier or partial contents.
        /// </summary>
        public string GetShareInfoByServerName(string serverName, ref List<ShareInfo> shareInfoList)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    // Column order in Shares is ShareID, CYTERIAServer, Share.
                    string sqlQuery = "SELECT * FROM Shares WHERE CYTERIAServer = @ServerName";
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        Command.Parameters.AddWithValue("@ServerName", serverName);
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            // Created once the reader exists, so a failed query leaves the
                            // caller's list untouched.
                            shareInfoList = new List<ShareInfo>();
                            while (Reader.Read())
                            {
                                ShareInfo shareInfo = new ShareInfo();
                                if (!Reader.IsDBNull(0))
                                {
                                    shareInfo.ShareGuid = (string)Reader["ShareID"];
                                }
                                if (!Reader.IsDBNull(0))
                                {
                                    shareInfo.ServerName = (string)Reader["CYTERIAServer"];
                                }
                                if (!Reader.IsDBNull(0))
                                {
                                    shareInfo.SharedPath = (string)Reader["Share"];
                                }
                                shareInfoList.Add(shareInfo);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Looks up a share by its path text. A new ShareInfo is handed back even when nothing
        /// matches. When several rows have the same path, each one overwrites the fields, so the
        /// values of the last row read win.
        /// </summary>
        public string GetShareInfoByShareName(string shareName, ref ShareInfo shareInfo)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    string sqlQuery = "SELECT * FROM Shares WHERE Share = @Share";
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        Command.Parameters.AddWithValue("@Share", shareName);
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            // Created before any row is read, so a search with no match still
                            // replaces the caller's object with an empty one.
                            shareInfo = new ShareInfo();
                            while (Reader.Read())
                            {
                                if (!Reader.IsDBNull(0))
                                {
                                    shareInfo.ShareGuid = (string)Reader["ShareID"];
                                }
                                if (!Reader.IsDBNull(0))
                                {
                                    shareInfo.ServerName = (string)Reader["CYTERIAServer"];
                                }
                                if (!Reader.IsDBNull(0))
                                {
                                    shareInfo.SharedPath = (string)Reader["Share"];
                                }
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// this method reads the shares of a server from the Shares table
        /// </summary>
        /// <param name="serverName">server name where shares are displayed.</param>
        /// <param name="sharesList">list of share to be display.</param>
        public string EnumerateShareInfo(string serverName, ref List<ShareInfo> sharesList)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    // Same query and mapping as GetShareInfoByServerName; the columns come back in
                    // the order ShareID, server name, Share.
                    string sqlQuery = "SELECT * FROM Shares WHERE CYTERIAServer = @ServerName";
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        Command.Parameters.AddWithValue("@ServerName", serverName);
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            sharesList = new List<ShareInfo>();
                            while (Reader.Read())
                            {
                                ShareInfo shareInfo = new ShareInfo();
                                if (!Reader.IsDBNull(0))
                                {
                                    shareInfo.ShareGuid = (string)Reader["ShareID"];
                                }
                                if (!Reader.IsDBNull(0))
                                {
                                    shareInfo.ServerName = (string)Reader["CYTERIAServer"];
                                }
                                if (!Reader.IsDBNull(0))
                                {
                                    shareInfo.SharedPath = (string)Reader["Share"];
                                }
                                sharesList.Add(shareInfo);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Lists every job of one share in any status and in no set order. RemoveShareAssociates
        /// uses it to collect the JobIDs whose Files rows must be deleted. SELECT * gives JobID,
        /// ShareID, PolicyID, CTime, Statistics and Status, which match indices 0 to 5 below.
        /// </summary>
        public string EnumerateJobInfoByShareGuid(string shareGuid, ref List<JobInfo> jobList)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    string sqlQuery = "SELECT * FROM Jobs WHERE ShareID = @ShareID";
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        Command.Parameters.AddWithValue("@ShareID", shareGuid);
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            jobList = new List<JobInfo>();
                            while (Reader.Read())
                            {
                                JobInfo Job = new JobInfo();
                                if (!Reader.IsDBNull(0))
                                {
                                    Job.JobGuid = (string)Reader["JobID"];
                                }
                                if (!Reader.IsDBNull(1))
                                {
                                    Job.ShareGuid = (string)Reader["ShareID"];
                                }
                                if (!Reader.IsDBNull(2))
                                {
                                    Job.PolicyGuid = (string)Reader["PolicyID"];
                                }
                                if (!Reader.IsDBNull(3))
                                {
                                    long timeInLong = Convert.ToInt64(Reader["CTime"]);
                                    if (timeInLong != 0)
                                    {
                                        Job.CreationTime = DateTime.FromFileTime(timeInLong);
                                    }
                                }
                                if (!Reader.IsDBNull(4))
                                {
                                    Job.Statistics = (string)Reader["Statistics"];
                                }
                                if (!Reader.IsDBNull(5))
                                {
                                    Job.Status = (JobStatus)Reader["Status"];
                                }
                                jobList.Add(Job);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// This method will add new Share configuration to Shares table.
        /// </summary>
        public string AddShare(ShareInfo shareInfo)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                SQLiteTransaction transaction = BeginTransaction(connection, ref errMessage);
                if (transaction == null)
                {
                    return errMessage;
                }
                using (transaction)
                {
                    try
                    {
                        // @ServerName fills the Shares server column. Shares has no key, so adding
                        // a ShareID that already exists creates a second row.
                        string sqlQuery = @"INSERT INTO Shares (ShareID, CYTERIAServer, Share) VALUES (@ShareID, @ServerName, @Share)";
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            command.CommandText = sqlQuery;
                            command.Parameters.AddWithValue("@ShareID", shareInfo.ShareGuid);
                            command.Parameters.AddWithValue("@ServerName", shareInfo.ServerName);
                            command.Parameters.AddWithValue("@Share", shareInfo.SharedPath);
                            command.ExecuteNonQuery();
                            transaction.Commit();
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Deletes a share along with its policies, its jobs and their files. The JobIDs are
        /// gathered first through EnumerateJobInfoByShareGuid on its own connection. If that fails,
        /// its message is returned and nothing is deleted.
        /// </summary>
        public string RemoveShareAssociates(string shareGuid)
        {
            string errMessage = string.Empty;
            //initialization
            List<JobInfo> jobInfoList = new List<JobInfo>();
            errMessage = EnumerateJobInfoByShareGuid(shareGuid, ref jobInfoList);
            if (string.IsNullOrEmpty(errMessage))
            {
                List<string> jobGuidList = jobInfoList.Select(c => c.JobGuid).ToList();
                // One placeholder per job, for example two jobs give "@JobID0,@JobID1", filled
                // below using the same index.
                string jobGuidListString = String.Join(",", jobGuidList.Select((x, index) => String.Format("@JobID{0}", index)));

                using (SQLiteConnection connection = OpenConnection())
                {
                    using (SQLiteTransaction transaction = connection.BeginTransaction())
                    {
                        try
                        {
                                string sqlQuery = "DELETE FROM Shares WHERE ShareID=@ShareID;";
                                sqlQuery += "DELETE FROM Policies WHERE ShareID=@ShareID;";
                                // With no jobs the IN list is empty, which SQLite accepts, and the
                                // statement simply matches no rows.
                                sqlQuery += "DELETE FROM Files WHERE JobID IN (" + jobGuidListString + ");";
                                sqlQuery += "DELETE FROM Jobs WHERE ShareID=@ShareID;";
                                using (SQLiteCommand command = new SQLiteCommand(connection))
                                {
                                    command.CommandText = sqlQuery;
                                    command.Parameters.AddWithValue("@ShareID", shareGuid);
                                    for (int index = 0; index < jobGuidList.Count; index++)
                                        command.Parameters.AddWithValue("@JobID" + index, jobGuidList[index]);
                                    // All four deletes run in one call and are committed together,
                                    // so the share never loses its policies while keeping its
                                    // jobs.
                                    command.ExecuteNonQuery();
                                    transaction.Commit();
                                }
                        }
                        catch (SQLiteException ex)
                        {
                            transaction.Rollback();
                            errMessage = ex.Message;
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            errMessage = ex.Message;
                        }
                    }
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Writes new Statistics and Status values for the job with the given JobGuid and leaves
        /// its other columns as they were. A JobGuid with no row updates nothing and returns an
        /// empty string.
        /// </summary>
        public string UpdateJobStatus(JobInfo updatedJobInfo)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                SQLiteTransaction transaction = BeginTransaction(connection, ref errMessage);
                if (transaction == null)
                {
                    return errMessage;
                }
                using (transaction)
                {
                    try
                    {
                        string sqlQuery = "UPDATE Jobs " +
                            "SET Statistics=@Statistics, " +
                            "Status=@Status " +
                            "WHERE JobID=@JobID";
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            command.CommandText = sqlQuery;
                            command.Parameters.AddWithValue("@Statistics", updatedJobInfo.Statistics);
                            // Status is bound as the text of its integer, for example "2". The INT
                            // column's affinity stores it as an integer again, so the numeric
                            // status comparisons in the queries still match.
                            command.Parameters.AddWithValue("@Status", Convert.ToInt32(updatedJobInfo.Status).ToString());
                            command.Parameters.AddWithValue("@JobID", updatedJobInfo.JobGuid);
                            command.ExecuteNonQuery();
                            transaction.Commit();
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        errMessage = ex.Message;
                    }
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Counts jobs on any server that have the given status and sets bHasPendingJob to whether
        /// the count is above zero. The status integer is written straight into the SQL text. On an
        /// error the flag keeps whatever value the caller passed in.
        /// </summary>
        public string CheckSelectedJobStatusExist(int jobStatus, ref bool bHasPendingJob)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    string sqlQuery = "SELECT COUNT(*) AS count FROM Jobs WHERE Jobs.Status =" + jobStatus;
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            int jobNum = 0;
                            // COUNT(*) always returns exactly one row, with 0 when no job matches,
                            // so this loop runs once.
                            while (Reader.Read())
                            {
                                JobInfo Job = new JobInfo();
                                if (!Reader.IsDBNull(0))
                                {
                                    jobNum = Convert.ToInt32(Reader["count"]);
                                }
                            }
                            // For example, a count of 3 sets the flag to true and a count of 0
                            // sets it to false.
                            if (jobNum > 0)
                            {
                                bHasPendingJob = true;
                            }
                            else
                            {
                                bHasPendingJob = false;
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// This method will enumerate all job for current server name with provided job status.
        /// </summary>
        public string EnumerateJobInfoByJobStatus(string serverName, int jobStatus, ref List<JobInfo> jobList)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    // The join on Shares limits the jobs to one server. The status integer is part
                    // of the SQL text, while serverName is a parameter. There is no ORDER BY, so
                    // rows come back in whatever order SQLite chooses.
                    string sqlQuery = "SELECT Jobs.JobID, Jobs.ShareID, Jobs.PolicyID, Jobs.CTime, Jobs.Statistics, Jobs.Status"
                          + " FROM Jobs, Shares"
                          + " WHERE Shares.ShareID = Jobs.ShareID AND Shares.CYTERIAServer = @ServerName AND Jobs.Status = " + jobStatus;
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        Command.Parameters.AddWithValue("@ServerName", serverName);
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            // Replaced only once the reader exists; a query error leaves the
                            // caller's list as it was.
                            jobList = new List<JobInfo>();
                            while (Reader.Read())
                            {
                                JobInfo Job = new JobInfo();
                                if (!Reader.IsDBNull(0))
                                {
                                    Job.JobGuid = (string)Reader["JobID"];
                                }
                                if (!Reader.IsDBNull(1))
                                {
                                    Job.ShareGuid = (string)Reader["ShareID"];
                                }
                                if (!Reader.IsDBNull(2))
                                {
                                    Job.PolicyGuid = (string)Reader["PolicyID"];
                                }
                                if (!Reader.IsDBNull(3))
                                {
                                    long timeInLong = Convert.ToInt64(Reader["CTime"]);
                                    if (timeInLong != 0)
                                    {
                                        Job.CreationTime = DateTime.FromFileTime(timeInLong);
                                    }
                                }
                                if (!Reader.IsDBNull(4))
                                {
                                    Job.Statistics = (string)Reader["Statistics"];
                                }
                                if (!Reader.IsDBNull(5))
                                {
                                    Job.Status = (JobStatus)Reader["Status"];
                                }
                                jobList.Add(Job);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Works like CheckSelectedJobStatusExist with the status fixed to CREATED. The flag is
        /// cleared as soon as the query runs, so after a successful query it is true only if the
        /// count read is above zero. An error before that leaves the caller's value.
        /// </summary>
        public string CheckUnqueuedJobExist(ref bool bUnqueuedJobExist)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    string sqlQuery = "SELECT COUNT(*) AS count FROM Jobs WHERE Jobs.Status = " + (int)(JobStatus.CREATED);
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            int jobNum = 0;
                            bUnqueuedJobExist = false;
                            while (Reader.Read())
                            {
                                if (!Reader.IsDBNull(0))
                                {
                                    jobNum = Convert.ToInt32(Reader["count"]);
                                }
                            }
                            // For example, two jobs still in CREATED give a count of 2 and set the
                            // flag; none leaves it false.
                            if (jobNum != 0)
                            {
                                bUnqueuedJobExist = true;
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Reads every Files row of a job into FileInfo objects. The columns come in CREATE TABLE
        /// order: JobID, Path, IsDirectory, MTime, Status. The list is replaced only after the
        /// query runs.
        /// </summary>
        public string EnumerateFilesByJobGuid(string jobGuid, ref List<FileInfo> fileList)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    string sqlQuery = "SELECT * FROM Files WHERE JobID = @JobID";
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        Command.Parameters.AddWithValue("@JobID", jobGuid);
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            fileList = new List<FileInfo>();
                            while (Reader.Read())
                            {
                                FileInfo file = new FileInfo();
                                if (!Reader.IsDBNull(0))
                                {
                                    file.JobGuid = (string)Reader["JobID"];
                                }
                                if (!Reader.IsDBNull(1))
                                {
                                    file.FilePath = (string)Reader["Path"];
                                }
                                if (!Reader.IsDBNull(2))
                                {
                                    // IsDirectory is declared BOOLEAN, and the cast relies on the
                                    // library handing the value back as a bool.
                                    file.IsDirectory = (bool)Reader["IsDirectory"];
                                }
                                if (!Reader.IsDBNull(3))
                                {
                                    // MTime is a Windows file time like CTime; 0 counts as unset
                                    // and leaves ModifiedTime at its default.
                                    long timeInLong = Convert.ToInt64(Reader["MTime"]);
                                    if (timeInLong != 0)
                                    {
                                        file.ModifiedTime = DateTime.FromFileTime(timeInLong);
                                    }
                                }
                                if (!Reader.IsDBNull(4))
                                {
                                    file.Status = (FileStatus)Reader["Status"];
                                }
                                fileList.Add(file);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Finds the server of a job through its share's row in Shares. serverName is written only
        /// when a row with a non-null server is read. With several rows the last one wins, and with
        /// none the caller's value stays as it was.
        /// </summary>
        public string GetServerNameFromJobGuid(string jobGuid, ref string serverName)
        {
            string errMessage = string.Empty;
            using (SQLiteConnection connection = OpenConnection())
            {
                try
                {
                    string sqlQuery = "SELECT Shares.CYTERIAServer FROM Shares, Jobs WHERE Jobs.ShareID = Shares.ShareID AND Jobs.JobID = @JobID";
                    using (SQLiteCommand Command = new SQLiteCommand(sqlQuery, connection))
                    {
                        Command.Parameters.AddWithValue("@JobID", jobGuid);
                        using (SQLiteDataReader Reader = Command.ExecuteReader())
                        {
                            while (Reader.Read())
                            {
                                FileInfo file = new FileInfo();
                                if (!Reader.IsDBNull(0))
                                {
                                    serverName = (string)Reader["CYTERIAServer"];
                                }
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    errMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    errMessage = ex.Message;
                }
            }
            return errMessage;
        }

        /// <summary>
        /// Turns a status into the text shown in the job grid and the detail view. CREATED shows as
        /// "Queue Pending", while UNKNOWN and any value without its own case give "Unknown".
        /// </summary>
        private string MapJobStatusToString(JobStatus status)
        {
            string jobStatus = "Unknown";
            switch (status)
            {
                case JobStatus.CREATED:
                    jobStatus = "Queue Pending";
                    break;
                case JobStatus.QUEUED:
                    jobStatus = "Queued";
                    break;
                case JobStatus.RUNNING:
                    jobStatus = "Running";
                    break;
                case JobStatus.COMPLETED:
                    jobStatus = "Completed";
                    break;
                case JobStatus.FAILED:
                    jobStatus = "Failed";
                    break;
                case JobStatus.CANCELLED:
                    jobStatus = "Cancelled";
                    break;
                case JobStatus.UNKNOWN:
                default:
                    jobStatus = "Unknown";
                    break;
            }
            return jobStatus;
        }
    }
}
