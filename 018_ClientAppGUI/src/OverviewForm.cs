/*
 * Runs the main window of a tray application that lists archiving jobs, notifications and the
 * share configuration of each server stored in a local database, and keeps all three in step with
 * those servers. The constructor creates the DatabaseGateway and a 2-second UI timer. Load starts
 * a background worker in StartUpdate, which wakes on the named updationEvent or every 5 seconds.
 * For each server it authenticates (tokens are cached in sessionInfoList), pulls share policies,
 * polls job status, submits CREATED jobs and sends pending cancellations. The worker reports
 * through NotificationHandler entries, which the timer turns into balloon tips and grid rows, and
 * through the Draw/Fill methods, which run on the UI thread via Invoke. Closing the window only
 * hides it; Exit sets bStartAppClosingRoutine, signals the event and ends the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

using ClientIPC;
using AuthHelper;

namespace ClientAppGUI
{
    public partial class OverviewForm : Form
    {
        /// <summary>
        /// Windows sends WM_QUERYENDSESSION (0x0011) to top-level windows when the user session is
        /// about to end. WndProc watches for it so that FormClosing lets the close go through
        /// instead of hiding the window.
        /// </summary>
        private static readonly int WM_QUERYENDSESSION = 0x0011;
        /// <summary>
        /// Static, so it outlives any one form instance. WndProc sets it to true and nothing here
        /// resets it. Once set, it also makes the Exit handler skip its prompt about unqueued jobs.
        /// </summary>
        private static bool systemShutdown = false;

        /// <summary>
        /// Created in the constructor with this form passed in. Every database read and write in
        /// the class goes through it, from both the UI thread and the worker thread.
        /// </summary>
        private DatabaseGateway databaseGateway = null;
        /// <summary>
        /// GUID of the last job row clicked. FillJobsTable searches for it to restore the selection
        /// after a refresh, and the Remove icon handler deletes the job it names.
        /// </summary>
        private string selectedJobTableRowGuid = string.Empty;
        /// <summary>
        /// Row index of the last clicked job. When the remembered GUID is gone after a refresh,
        /// FillJobsTable selects the row one above this index.
        /// </summary>
        private int selectedJobTableRowIndex = 0;
        /// <summary>
        /// Set by clicking a share row. FillSharesTable reselects the row with this GUID after
        /// rebinding and falls back to row 0 when it is not found.
        /// </summary>
        private string selectedShareTableRowGuid = string.Empty;
        /// <summary>
        /// Display text of the server to keep selected in the combo box across refills.
        /// FillServerCombobox matches it against each item's Text, and Add Server sets it to the
        /// new server's name.
        /// </summary>
        private string selectedServer = string.Empty;
        /// <summary>
        /// Time of the last share-configuration pull. The worker compares it with
        /// configurationUpdationInterval and rewinds it by a minute whenever the event fired, which
        /// forces a pull in that pass.
        /// </summary>
        private DateTime configurationUpdationTime;

        /// <summary>
        /// Backing field for GetInstance. It holds the one form the application uses and is cleared
        /// in FormClosed.
        /// </summary>
        private static OverviewForm _overviewFormInstance = null;
        /// <summary>
        /// Set only by the Exit handler. When the worker wakes and finds it set, it stops instead
        /// of running another pass.
        /// </summary>
        private bool bStartAppClosingRoutine = false;
        private Thread updationThread = null;
        /// <summary>
        /// A named, system-wide auto-reset event created in the signalled state, so the worker's
        /// first wait returns at once and the first pass pulls configuration. Any holder of the
        /// same name, or Add Server here, can Set it to trigger an immediate pass with a forced
        /// pull.
        /// </summary>
        private EventWaitHandle updationEvent = new EventWaitHandle(true, EventResetMode.AutoReset, "ClientJobUpdationEvent");
        /// <summary>
        /// 10 000 ms. On unforced passes, share configurations are pulled at most this often.
        /// Example: if the last pull was at 12:00:00, a pass at 12:00:08 skips the pull and a pass
        /// at 12:00:11 runs it.
        /// </summary>
        private int configurationUpdationInterval = 10 * 1000; // msecs.
        /// <summary>
        /// Shared by the worker, which adds and removes entries, and the UI timer, which shows
        /// them. Its m_NotificationList doubles as the lock object around every read or clear in
        /// this class.
        /// </summary>
        private NotificationHandler notificationHandler = new NotificationHandler();

        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread. That lets it show balloon tips
        /// and redraw the notification grid directly.
        /// </summary>
        private System.Windows.Forms.Timer notificationDisplayTimer = null;
        /// <summary>
        /// Cached sessions, one per qualified server address. Each entry keeps the token, the time
        /// it was obtained and the AuthInterface whose client context later REST calls need.
        /// Entries expire after authenticationUpdationInterval and are dropped on token, access or
        /// response errors.
        /// </summary>
        private List<SessionContextInfo> sessionInfoList = new List<SessionContextInfo>();
        /// <summary>
        /// 30 × 60 × 1000 = 1 800 000 ms. A cached token older than this is discarded and a fresh
        /// handshake is done.
        /// </summary>
        private int authenticationUpdationInterval = (30 * 60 * 1000); // msecs.
        /// <summary>
        /// Cleared at the start of each worker pass and set by the job helpers and the catch
        /// blocks. If it is set at the end of the pass, the job and notification grids are redrawn.
        /// </summary>
        private bool bNeedToUpdateGUI = false;
        /// <summary>
        /// Jobs the user removed locally while still unfinished, grouped by server name. CancelJobs
        /// sends a cancel for each one on the next pass for that server and then drops the entry.
        /// </summary>
        private ListDictionary jobCancelListDictionary = new ListDictionary();
        /// <summary>
        /// The job list bound at the last redraw. FillJobsTable compares its count and per-row
        /// Status with the new list to choose between rebinding and patching cells in place.
        /// </summary>
        private List<JobGridViewInfo> previousJobInfoList = new List<JobGridViewInfo>();
        /// <summary>
        /// Copied from the constructor argument and read once in Shown to decide whether the window
        /// starts hidden in the tray.
        /// </summary>
        private bool bInitialWindowMinimized = false;

        /// <summary>
        /// InitializeComponent uses this for both the window title and the tray icon tooltip.
        /// </summary>
        private static readonly string MessageBoxTitle = "Vaultline User Controlled Archiving";

        /// <summary>
        /// Stored server addresses hold only host[:port]. CreateQualifiedServerName wraps them in
        /// this scheme and the API path below before they reach the REST gateway.
        /// </summary>
        private static readonly string DefaultProtocol = "http://";
        private static readonly string DefaultAPIPath = "/PSMAPI/V1";
        /// <summary>
        /// Records whether this process wrote the RunOnce value. The registry is then written once
        /// when failed jobs appear and deleted once when they are gone, instead of on every pass.
        /// </summary>
        private bool bRunOnceRegistryAdded = false;
        /// <summary>
        /// Limits registry errors to one message box until a later pass gets a successful
        /// job-status check.
        /// </summary>
        private bool bRegistryExceptionThrown = false;
        /// <summary>
        /// Copied from the constructor argument; Shown uses it to open the Configuration tab and
        /// the Add Server dialog when no server is listed.
        /// </summary>
        private bool bConfigurationTabRequest = false;

        /// <summary>
        /// A subset of the Shell's SHCNF flags, which tell SHChangeNotify how to read its two item
        /// arguments. UpdateExplorerWindows passes SHCNF_IDLIST with both items null.
        /// </summary>
        [Flags]
        public enum HChangeNotifyFlags
        {
            SHCNF_DWORD = 0x0003,
            SHCNF_IDLIST = 0x0000
        }

        /// <summary>
        /// A subset of the Shell change event IDs. UpdateExplorerWindows raises SHCNE_ASSOCCHANGED,
        /// which makes the shell refresh its icons, and SHCNE_UPDATEDIR, which reports that
        /// directory contents changed.
        /// </summary>
        [Flags]
        public enum HChangeNotifyEventID
        {
            SHCNE_ALLEVENTS = 0x7FFFFFFF,
            SHCNE_ASSOCCHANGED = 0x08000000,
            SHCNE_UPDATEDIR = 0x00001000,
        }

        /// <summary>
        /// P/Invoke into Shell32's SHChangeNotify, which broadcasts a file-system or association
        /// change to the shell. It returns nothing, so failures are not visible here.
        /// </summary>
        [DllImport("Shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void SHChangeNotify(HChangeNotifyEventID wEventId, HChangeNotifyFlags uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// bMinimizedWindow makes Shown hide the form straight into the tray.
        /// bConfigurationTabRequest makes Shown open the Configuration tab and the Add Server
        /// dialog when no server is configured yet.
        /// </summary>
        public OverviewForm(bool bMinimizedWindow, bool bConfigurationTabRequest)
        {
            // InitializeComponent comes first because everything below reads or changes controls
            // it creates, such as notifyIcon1.
            InitializeComponent();
            databaseGateway = new DatabaseGateway(this);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            // The timer starts here, before the window is shown. Its ticks run once the message
            // loop does, so balloon tips appear even when the form starts hidden.
            InitializeTimer();
            bInitialWindowMinimized = bMinimizedWindow;
            Icon = Properties.Resources.UserControlledArchiving;
            // Replaces the icon InitializeComponent loaded from the form's resources, so the
            // window and tray icon come from the same resource.
            notifyIcon1.Icon = Properties.Resources.UserControlledArchiving;
            this.bConfigurationTabRequest = bConfigurationTabRequest;
        }

        /// <summary>
        /// Both checks run before base.WndProc, so the restore and the shutdown flag take effect
        /// before the default handling of the same message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // EvveTec_RESTORE brings this window forward.
            if (m.Msg == NativeMethods.EvveTec_RESTORE)
            {
                // Lets another part of the program, through the message defined in NativeMethods,
                // bring this already running window to the front.
                ShowMe();
            }

            if (m.Msg == WM_QUERYENDSESSION)
            {
                // Only recorded here; FormClosing reads the flag when Windows then closes the
                // window.
                systemShutdown = true;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Brings the window to the front. It un-hides and restores only when the form is
        /// minimized; a window already in normal state is just raised.
        /// </summary>
        private void ShowMe()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Show();
                WindowState = FormWindowState.Normal;
            }

            // Switching TopMost on and back to its earlier value lifts the window above others
            // without leaving it pinned on top.
            bool top = TopMost;
            TopMost = true;
            TopMost = top;
        }

        /// <summary>
        /// Lazily creates the single form. The arguments only count on the first call; later calls
        /// return the existing form with its original startup flags until FormClosed clears the
        /// field.
        /// </summary>
        public static OverviewForm GetInstance(bool bMinimizedWindow, bool bConfigurationTabRequest)
        {
            if (_overviewFormInstance == null)
            {
                _overviewFormInstance = new OverviewForm(bMinimizedWindow, bConfigurationTabRequest);
            }
            return _overviewFormInstance;
        }

        private void OverviewForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The worker is a background thread, so it does not keep the process alive. It
                // reaches controls only through the Invoke calls in the Fill methods.
                updationThread = new Thread(StartUpdate);
                updationThread.IsBackground = true;
                updationThread.Start();
                // The interval is counted from now. The first pull still happens at once because
                // the event starts signalled, and a signalled wait rewinds this time.
                configurationUpdationTime = DateTime.Now;
                // With no database yet there is nothing to list. Only the buttons that need a
                // selection or rows are disabled; Add stays enabled so the first server can be
                // created.
                if (databaseGateway.IsDatabaseExist())
                {
                    // Builds the job grid columns and fills all four views: jobs, notifications,
                    // servers and shares.
                    UpdateGUIComponents(true, true);
                }
                else
                {
                    button_RemoveServer.Enabled = false;
                    button_ServerProperties.Enabled = false;
                    button_removeAllJobs.Enabled = false;
                    button_ClearAllNotifications.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        private void InitializeTimer()
        {
            notificationDisplayTimer = new System.Windows.Forms.Timer();
            notificationDisplayTimer.Tick += new EventHandler(notificationDisplayTimer_Tick);
            // 2000 ms between checks for new notifications.
            notificationDisplayTimer.Interval = 2000; // 2 sec.
            notificationDisplayTimer.Start();
        }

        /// <summary>
        /// Runs on the UI thread every 2 seconds. It first shows new notifications as balloon tips,
        /// then redraws the grid only if the handler's bUpdateNotificationList flag says the list
        /// changed, and clears the flag after the redraw.
        /// </summary>
        private void notificationDisplayTimer_Tick(Object sender, EventArgs e)
        {
            CheckNotifications();
            if(notificationHandler.bUpdateNotificationList)
            {
                DrawNotificationTable();
                notificationHandler.bUpdateNotificationList = false;
            }
        }

        /// <summary>
        /// Redraws the job and notification grids and, when asked, the server list and share grid.
        /// It is called from both the UI thread and the worker; each Fill method uses Invoke, so
        /// the control work always happens on the UI thread. bNeedCompleteRefresh rebuilds the job
        /// grid columns.
        /// </summary>
        private void UpdateGUIComponents(bool bUpdateShareTable = false, bool bNeedCompleteRefresh = false)
        {
            // Passing true asks FillJobsTable to restore the remembered selection. DrawJobsTable
            // drops that request when the job count changed.
            DrawJobsTable(true, bNeedCompleteRefresh);
            DrawNotificationTable();

            if (bUpdateShareTable)
            {
                // The server list is refilled before the share grid because DrawSharesTable reads
                // the combo box's selected item.
                FillServerCombobox();
                DrawSharesTable();
            }
        }

        /// <summary>
        /// Returns a cached token for the server's qualified address if one exists and is younger
        /// than authenticationUpdationInterval. Otherwise it runs a fresh handshake, which caches
        /// the new token. Example: a token cached 31 minutes ago is removed and replaced; one
        /// cached 5 minutes ago is reused. Handshake exceptions pass through to the worker's catch
        /// blocks.
        /// </summary>
        private string GetAuthenticationToken(ServerInfo serverInfo)
        {
            string authToken = string.Empty;

            if (sessionInfoList.Count != 0)
            {
                SessionContextInfo sessionContext = sessionInfoList.FirstOrDefault(s => s.ServerName == serverInfo.ServerAddress);
                if (sessionContext == null)
                {
                    authToken = ServerConnectionRoutine(serverInfo);
                }
                else
                {
                    if ((DateTime.Now - sessionContext.UpdationTime).TotalMilliseconds > authenticationUpdationInterval)
                    {
                        // The expired entry is removed before the new handshake adds its own, so
                        // the list keeps at most one session per address along this path.
                        sessionInfoList.Remove(sessionContext);
                        authToken = ServerConnectionRoutine(serverInfo);
                    }
                    else
                    {
                        authToken = sessionContext.Token;
                    }
                }
            }
            else
            {
                authToken = ServerConnectionRoutine(serverInfo);
            }


            return authToken;
        }

        /// <summary>
        /// Runs a challenge/response handshake. AuthInterface produces a token blob, which is sent
        /// base64-encoded to the server's handshake call; a non-empty base64 reply is fed back to
        /// AuthInterface to produce the next blob. The loop ends when the server succeeds with no
        /// reply data or AuthInterface produces nothing more. The token the server returns by ref
        /// is the result.
        /// </summary>
        private string ServerAuthentication(AuthInterface ClientAuthenticationInterface, ClientRestInterface restInstance, ServerInfo serverInfo)
        {
            string authToken = string.Empty;

            bool bAuthenticationCompleted = false;
            List<byte> data = new List<byte>();
            // The first blob is built for the service named by ServerPrincipalName and written
            // into data. AuthInterface may also report completion at once.
            ClientAuthenticationInterface.CreateAuthRequest(serverInfo.ServerPrincipalName, data, ref bAuthenticationCompleted);

            // An empty blob means there is nothing more to send.
            while (data.Count != 0)
            {
                string responseData = string.Empty;
                string requestBase64 = System.Convert.ToBase64String(data.ToArray());
                // authToken is filled by ref from the server's answer. The last value it receives
                // is the one this method returns.
                Error error = restInstance.HandshakeRequest(requestBase64, ref authToken, ref responseData);

                if (error.Code != ClientAppError.SUCCESS)
                {
                    // Every non-success reply is wrapped as ACCESS_DENIED, whatever code the
                    // server sent. The worker then drops the session and posts a connection
                    // notification.
                    throw new RestServerException(ClientAppError.ACCESS_DENIED, error.Message, authToken);
                }

                // A successful reply with no data is taken as acceptance, so completion is set
                // here whatever state the client side had reported.
                if (error.Code == ClientAppError.SUCCESS && string.IsNullOrEmpty(responseData))
                {
                    bAuthenticationCompleted = true;
                    data.Clear();
                    break;
                }
                else
                {
                    // The reply is decoded and handed back to AuthInterface, which refills data
                    // with the next blob. If it produces none, the loop ends and
                    // bAuthenticationCompleted decides the outcome below.
                    byte[] responseBase64 = Convert.FromBase64String(responseData);
                    data.Clear();
                    ClientAuthenticationInterface.HandshakeRequest(responseBase64, data, ref bAuthenticationCompleted);
                    requestBase64 = System.Convert.ToBase64String(data.ToArray());
                }
            }

            // Reached when AuthInterface stopped producing data without reporting completion and
            // the server never sent its empty success reply.
            if (bAuthenticationCompleted == false)
            {
                throw new RestServerException(ClientAppError.INVALID_RESPONSE, "Invalid response: Failed to perform connection routine.", authToken);
            }

            return authToken;
        }

        /// <summary>
        /// Runs a fresh handshake with a new AuthInterface against the REST instance for this
        /// address. The token is cached together with its context only when it is non-empty; an
        /// empty token is returned uncached.
        /// </summary>
        private string ServerConnectionRoutine(ServerInfo serverInfo)
        {
            string authToken = string.Empty;

            AuthInterface ClientAuthenticationInterface = new AuthInterface();
            ClientRestInterface restInstance = ClientRESTGateway.GetInstance(serverInfo.ServerAddress);

            authToken = ServerAuthentication(ClientAuthenticationInterface, restInstance, serverInfo);

            if (!string.IsNullOrEmpty(authToken))
            {
                // The AuthInterface is kept with the token because the REST calls of a pass need
                // the same client context. The worker looks it up again by token value.
                sessionInfoList.Add(new SessionContextInfo
                {
                    ServerName = serverInfo.ServerAddress,
                    Token = authToken,
                    UpdationTime = DateTime.Now,
                    ClientContext = ClientAuthenticationInterface
                });
            }

            return authToken;
        }

        /// <summary>
        /// Shows a balloon tip for each entry not yet displayed and marks it, plus every entry with
        /// the same Identifier, as displayed, so each message pops up once. Everything happens
        /// under the list's lock.
        /// </summary>
        private void CheckNotifications()
        {
            // The worker adds and removes entries, so the list is read under its lock.
            lock (notificationHandler.m_NotificationList)
            {
                // ToList takes a snapshot, so entries can be marked while the loop goes over the
                // copy.
                List<NotificationHandler.Notification> unDisplayedList = notificationHandler.m_NotificationList.Where(a => a.IsDisplayed == false).ToList();
                foreach (var item in unDisplayedList)
                {
                    // 1000 ms is the requested display time, and every tip uses the warning icon
                    // whatever the notification type.
                    notifyIcon1.ShowBalloonTip(1000, item.Heading, item.Detail, ToolTipIcon.Warning);
                    // Matching on Identifier also marks other entries sharing it. Example: a
                    // JOB_ERROR and a JOB_CANCEL_ERROR for the same job GUID are both marked, and
                    // only one balloon is shown for them.
                    notificationHandler.m_NotificationList.Where(a => a.Identifier == item.Identifier).ToList().ForEach(i => i.IsDisplayed = true);
                }
            }
        }

        private string CreateQualifiedServerName(string existingServerName)
        {
            string qualifiedServerName = string.Empty;
            return (DefaultProtocol + existingServerName + DefaultAPIPath);
        }

        /// <summary>
        /// The worker loop. Each pass waits for the event or 5 seconds and reads the server list
        /// from the database. For each server it qualifies the address, gets a token, pulls share
        /// configuration if due, then updates job status, submits new jobs and sends cancels.
        /// Errors are caught per server, so one failing server does not stop the rest. After all
        /// servers it maintains the RunOnce registry value and redraws grids if anything changed.
        /// </summary>
        private void StartUpdate()
        {
            
            while (true)
            {
                // Passes only run once the local database exists.
                if (databaseGateway.IsDatabaseExist())
                {
                    // Returns true when the event was Set (or at startup, since it is created
                    // signalled) and false after the 5-second timeout. Being auto-reset, a
                    // successful wait also clears the event.
                    bool bEventSignalled = updationEvent.WaitOne(5000);
                    
                    if (!bStartAppClosingRoutine)
                    {
                        bool isUpdateShareTableNeeded = false;
                        // Reset at the start of each pass. The per-server helpers and catch blocks
                        // set it again when the grids need redrawing.
                        bNeedToUpdateGUI = false;
                        List<ServerInfo> serverList = new List<ServerInfo>();

                        // EnumerateServerInfo returns an empty string on success. Any error
                        // message skips the whole pass without a notification.
                        if (string.IsNullOrEmpty(databaseGateway.EnumerateServerInfo(ref serverList)))
                        {
                            foreach (ServerInfo serverInfo in serverList)
                            {
                                string token = string.Empty;
                                try
                                {
                                    // Conversion to actual server Info...
                                    serverInfo.ServerAddress = CreateQualifiedServerName(serverInfo.ServerAddress);

                                    token = GetAuthenticationToken(serverInfo);
                                    // Finds the AuthInterface cached with this token;
                                    // GetAuthenticationToken has just stored or reused it.
                                    AuthInterface ClientContext = sessionInfoList.FirstOrDefault(a => a.Token == token).ClientContext;
                                    ClientRestInterface restInstance = ClientRESTGateway.GetInstance(serverInfo.ServerAddress);
                                    
                                    // A signalled wake means a forced refresh. Rewinding the
                                    // timestamp by a minute makes the interval check below true:
                                    // (now − (now − 60 s)) = 60 000 ms > 10 000 ms.
                                    if (bEventSignalled)
                                    {
                                        configurationUpdationTime = DateTime.Now.AddMinutes(-1);
                                    }
                                    // The timestamp is shared by all servers. On an unforced pass,
                                    // once one server pulls and resets it, the later servers in
                                    // that pass skip the pull; a forced pass rewinds it again for
                                    // each server.
                                    if ((DateTime.Now - configurationUpdationTime).TotalMilliseconds > configurationUpdationInterval)
                                    {
                                        UpdateShareConfigurations(restInstance, serverInfo, token, ClientContext);
                                        // Remembered, so the server combo box and share grid are
                                        // redrawn once after all servers are done.
                                        isUpdateShareTableNeeded = true;
                                        configurationUpdationTime = DateTime.Now;
                                    }
                                    // Status is polled before new jobs are submitted, so jobs
                                    // queued in this pass are first polled on the next one.
                                    // Cancels go last and use the entries the UI added since the
                                    // previous pass.
                                    UpdateJobsStatus(restInstance, serverInfo, token, ClientContext);
                                    QueueJobs(restInstance, serverInfo, token, ClientContext);
                                    CancelJobs(restInstance, serverInfo, token, ClientContext);
                                    // Reaching here means every call for this server succeeded, so
                                    // any earlier connection notification for it is cleared.
                                    notificationHandler.RemoveNotification(NotificationHandler.NotificationType.SERVER_CONNECTION, serverInfo.ServerName);
                                    
                                }
                                catch (RestServerException ex)
                                {
                                    // A stale token is only dropped from the cache, with no
                                    // notification. The next pass does a fresh handshake.
                                    if (ex.ErrorCode == ClientAppError.INVALID_TOKEN)
                                    {
                                        RemoveSessionContext(ex.Token);
                                    }
                                    else if (ex.ErrorCode == ClientAppError.ACCESS_DENIED)
                                    {
                                        // Denied access also drops the session and shows the
                                        // server's message as a connection notification keyed by
                                        // server name.
                                        RemoveSessionContext(ex.Token);
                                        notificationHandler.AddNotification(NotificationHandler.NotificationType.SERVER_CONNECTION, serverInfo.ServerName, ex.Message);
                                    }
                                    else if (ex.ErrorCode == ClientAppError.INVALID_RESPONSE)
                                    {
                                        // A malformed reply, including a handshake that never
                                        // completed, is handled the same way as denied access.
                                        RemoveSessionContext(ex.Token);
                                        notificationHandler.AddNotification(NotificationHandler.NotificationType.SERVER_CONNECTION, serverInfo.ServerName, ex.Message);
                                    }
                                    // Set for every RestServerException, so the job and
                                    // notification grids are redrawn at the end of the pass.
                                    bNeedToUpdateGUI = true;
                                }
                                catch (Exception ex)
                                {
                                    // With a token in hand, the failure came after authentication,
                                    // so only that session is dropped. Without one, the handshake
                                    // or connection itself failed, and the innermost exception's
                                    // message is posted for the server.
                                    if (!string.IsNullOrEmpty(token))
                                    {
                                        RemoveSessionContext(token);
                                    }
                                    else
                                    {
                                        while (ex.InnerException != null)
                                        {
                                            ex = ex.InnerException;
                                        }
                                        notificationHandler.AddNotification(NotificationHandler.NotificationType.SERVER_CONNECTION, serverInfo.ServerName, ex.Message);
                                    }
                                    bNeedToUpdateGUI = true;
                                }
                            }


                            /* 
                             * Code to Add/Remove RunOnce registry entries for restoring the app GUI
                             * when user has failed jobs and closed the GUI.
                             * This entry has to be removed when no failed jobs exist.
                             */
                            try
                            {
                                bool isJobFailedExist = false;
                                // The gateway fills isJobFailedExist for the status value passed.
                                // The registry is touched only when that answer differs from
                                // bRunOnceRegistryAdded.
                                string returnValue = databaseGateway.CheckSelectedJobStatusExist(1, ref isJobFailedExist);
                                if (string.IsNullOrEmpty(returnValue))
                                {
                                    if (isJobFailedExist)
                                    {
                                        if (!bRunOnceRegistryAdded)
                                        {
                                            // HKCU RunOnce in the 64-bit view. Windows runs each
                                            // value there once at the next logon and then deletes
                                            // it.
                                            RegistryKey rKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64).OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\RunOnce", true);
                                            // The value name is the assembly name, and the command
                                            // is the quoted executable path followed by the
                                            // argument "hidden". Example: "C:\Apps\Client.exe"
                                            // hidden.
                                            rKey.SetValue(Assembly.GetExecutingAssembly().GetName().Name, '"' + Application.ExecutablePath + '"' + " hidden");
                                            bRunOnceRegistryAdded = true;
                                        }
                                    }
                                    else
                                    {
                                        if (bRunOnceRegistryAdded)
                                        {
                                            // Deletes the same value name written above, once no
                                            // job in that status remains.
                                            RegistryKey rKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64).OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\RunOnce", true);
                                            rKey.DeleteValue(Assembly.GetExecutingAssembly().GetName().Name);
                                            bRunOnceRegistryAdded = false;
                                        }
                                    }
                                    // A successful check re-arms the one-time registry error box.
                                    bRegistryExceptionThrown = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                if (!bRegistryExceptionThrown)
                                {
                                    // Shown without an owner window because this runs on the
                                    // worker thread.
                                    MessageBoxHandler.Create(null, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
                                    bRegistryExceptionThrown = true;
                                }
                            }

                            // A share refresh also redraws the server list and share grid. A plain
                            // GUI change redraws only jobs and notifications, and both may run in
                            // the same pass.
                            if (isUpdateShareTableNeeded)
                            {
                                UpdateGUIComponents(true);
                            }
                            if (bNeedToUpdateGUI)
                            {
                                UpdateGUIComponents();
                            }
                        }
                    }
                    else
                    {
                        // updationThread is the thread running this loop, so aborting it ends the
                        // worker from inside.
                        updationThread.Abort();
                    }
                    // A successful auto-reset wait has already cleared the event. This also
                    // discards any Set that arrived during the pass, so such a request does not
                    // force the next pass.
                    updationEvent.Reset();
                }
            }
        }

        /// <summary>
        /// Makes a newest-first copy of the notifications under the list's lock and passes it to
        /// FillNotificationTable. The copy is bound to the grid, so later changes to the shared
        /// list need another call to show up.
        /// </summary>
        private void DrawNotificationTable()
        {
            try
            {
                // Newest first, by LastModifiedTime. The copy is taken under the list's lock.
                BindingList<NotificationHandler.Notification> sortedAndFilteredList;
                lock (notificationHandler.m_NotificationList)
                    sortedAndFilteredList = new BindingList<NotificationHandler.Notification>(notificationHandler.m_NotificationList.OrderByDescending(a => a.LastModifiedTime).ToList());
                FillNotificationTable(sortedAndFilteredList);
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the notification grid on each call: columns are cleared and recreated, then the
        /// list is bound. It runs inside Invoke, so it works whether called from the timer, the
        /// worker or a click. Only Heading is visible; the hidden Type, Identifier and Detail
        /// columns at indexes 0, 1 and 3 are read back by the cell handlers.
        /// </summary>
        private void FillNotificationTable(BindingList<NotificationHandler.Notification> notificationList)
        {
            try
            {
                dataGridView_Notifications.Invoke(new Action(() =>
                {
                    if (notificationList.Count > 0)
                    {
                        // Clear All is enabled only while at least one notification exists.
                        button_ClearAllNotifications.Enabled = true;
                    }
                    else
                    {
                        button_ClearAllNotifications.Enabled = false;
                    }
                    dataGridView_Notifications.SuspendLayout();
                    dataGridView_Notifications.CancelEdit();
                    // Turning off AutoGenerateColumns ensures only the columns added below appear,
                    // each bound through its DataPropertyName.
                    dataGridView_Notifications.Columns.Clear();
                    dataGridView_Notifications.DataSource = null;
                    dataGridView_Notifications.AutoGenerateColumns = false;

                    DataGridViewTextBoxColumn typeColumn = new DataGridViewTextBoxColumn();
                    typeColumn.Name = "Type";
                    typeColumn.DataPropertyName = "Type";
                    typeColumn.Visible = false;

                    DataGridViewTextBoxColumn identifierColumn = new DataGridViewTextBoxColumn();
                    identifierColumn.Name = "Identifier";
                    identifierColumn.DataPropertyName = "Identifier";
                    identifierColumn.Visible = false;

                    DataGridViewTextBoxColumn headingColumn = new DataGridViewTextBoxColumn();
                    headingColumn.Name = "Heading";
                    headingColumn.DataPropertyName = "Heading";
                    headingColumn.HeaderText = "Message";

                    DataGridViewTextBoxColumn detailColumn = new DataGridViewTextBoxColumn();
                    detailColumn.Name = "Detail";
                    detailColumn.DataPropertyName = "Detail";
                    detailColumn.Visible = false;

                    DataGridViewTextBoxColumn lastModifiedTimeColumn = new DataGridViewTextBoxColumn();
                    lastModifiedTimeColumn.Name = "LastModifiedTime";
                    lastModifiedTimeColumn.DataPropertyName = "LastModifiedTime";
                    lastModifiedTimeColumn.Visible = false;

                    // The order of these Add calls fixes the indexes the CellFormatting and
                    // CellDoubleClick handlers read: 0 Type, 1 Identifier, 2 Heading, 3 Detail, 4
                    // LastModifiedTime.
                    dataGridView_Notifications.Columns.Add(typeColumn);
                    dataGridView_Notifications.Columns.Add(identifierColumn);
                    dataGridView_Notifications.Columns.Add(headingColumn);
                    dataGridView_Notifications.Columns.Add(detailColumn);
                    dataGridView_Notifications.Columns.Add(lastModifiedTimeColumn);

                    // An empty list is left unbound; DataSource stays null and the grid shows only
                    // headers.
                    if (notificationList.Count > 0)
                    {
                        dataGridView_Notifications.DataSource = notificationList;
                    }

                    dataGridView_Notifications.RowHeadersVisible = false;
                    dataGridView_Notifications.BackgroundColor = Color.White;
                    dataGridView_Notifications.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dataGridView_Notifications.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    dataGridView_Notifications.MultiSelect = false;
                    dataGridView_Notifications.ResumeLayout();
                }));
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Reads the jobs from the database and decides how FillJobsTable redraws. A count change
        /// drops the selection restore, unless it came from a single local remove, so the first row
        /// gets selected. The first jobs to appear after an empty list force the columns to be
        /// built. Example: 0 rows before and 3 now gives completeRedraw true and updateSelectedRow
        /// false.
        /// </summary>
        private void DrawJobsTable(bool updateSelectedRow = false, bool completeRedraw = false, bool isRemoveRequest = false)
        {
            List<JobGridViewInfo> jobList = new List<JobGridViewInfo>();
            string returnValue = databaseGateway.EnumerateJobTableInfo(ref jobList);

            if (string.IsNullOrEmpty(returnValue))
            {
                if ((previousJobInfoList.Count != jobList.Count) && !isRemoveRequest)
                {
                    updateSelectedRow = false;
                }
                // Needed because columns are only created in FillJobsTable's complete-refresh
                // branch. A grid first drawn with no database would otherwise have none when jobs
                // appear.
                if ((previousJobInfoList.Count == 0) && (jobList.Count != 0))
                {
                    completeRedraw = true;
                }
                FillJobsTable(jobList, updateSelectedRow, completeRedraw);
            }
            else
            {
                // Database errors are reported here as a message box. When called from the worker,
                // the box uses this form as owner.
                MessageBoxHandler.Create(this, "Failed to enumerate job information: " + returnValue, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Redraws the job grid on the UI thread. A complete refresh rebuilds the columns; a
        /// changed count rebinds the list; otherwise only status cells that changed are patched.
        /// Afterwards it either restores the remembered selection or selects and scrolls to the
        /// first row.
        /// </summary>
        private void FillJobsTable(List<JobGridViewInfo> jobList, bool bNeedToUpdateSelectedRow, bool bNeedCompleteRefresh = false)
        {
            try
            {
                dataGridViewJobs.Invoke(new Action(() =>
                {
                    if (jobList.Count > 0)
                    {
                        // Remove All is enabled only while the grid has jobs.
                        button_removeAllJobs.Enabled = true;
                    }
                    else
                    {
                        button_removeAllJobs.Enabled = false;
                    }
                    dataGridViewJobs.SuspendLayout();
                    
                    if (bNeedCompleteRefresh)
                    {
                        dataGridViewJobs.CancelEdit();
                        dataGridViewJobs.Columns.Clear();
                        dataGridViewJobs.DataSource = null;
                        dataGridViewJobs.AutoGenerateColumns = false;

                        DataGridViewTextBoxColumn jobguidColumn = new DataGridViewTextBoxColumn();
                        jobguidColumn.Name = "JobGuid";
                        jobguidColumn.DataPropertyName = "JobGuid";
                        jobguidColumn.Visible = false;

                        DataGridViewTextBoxColumn statusCol = new DataGridViewTextBoxColumn();
                        statusCol.Name = "StatusText";
                        statusCol.DataPropertyName = "StatusText";
                        statusCol.HeaderText = "Status";

                        DataGridViewTextBoxColumn creationtimeCol = new DataGridViewTextBoxColumn();
                        creationtimeCol.Name = "CreationTime";
                        creationtimeCol.DataPropertyName = "CreationTime";
                        creationtimeCol.HeaderText = "Creation Time";

                        DataGridViewTextBoxColumn fileCol = new DataGridViewTextBoxColumn();
                        fileCol.Name = "Path";
                        fileCol.DataPropertyName = "Path";
                        fileCol.HeaderText = "Files";

                        // An unbound image column, so every row shows the same Remove icon.
                        // CellClick identifies clicks on it by the column name "Remove".
                        DataGridViewImageColumn cancelCol = new DataGridViewImageColumn();
                        cancelCol.Name = "Remove";
                        cancelCol.Image = Properties.Resources.Remove;
                        cancelCol.HeaderText = string.Empty;

                        DataGridViewTextBoxColumn policyCol = new DataGridViewTextBoxColumn();
                        policyCol.Name = "Policy";
                        policyCol.DataPropertyName = "Policy";
                        policyCol.HeaderText = "Policy";
                        policyCol.Visible = false;

                        DataGridViewTextBoxColumn tooltipCol = new DataGridViewTextBoxColumn();
                        tooltipCol.Name = "TooltipText";
                        tooltipCol.DataPropertyName = "TooltipText";
                        tooltipCol.Visible = false;

                        DataGridViewTextBoxColumn statusCol2 = new DataGridViewTextBoxColumn();
                        statusCol2.Name = "Status";
                        statusCol2.DataPropertyName = "Status";
                        statusCol2.Visible = false;

                        // The column order fixes the indexes used elsewhere: 0 JobGuid, 1
                        // StatusText, 4 Remove, 6 TooltipText, 7 Status. The in-place patch below,
                        // CellFormatting, CellClick and Remove All read cells by these numbers.
                        dataGridViewJobs.Columns.Add(jobguidColumn);
                        dataGridViewJobs.Columns.Add(statusCol);
                        dataGridViewJobs.Columns.Add(creationtimeCol);
                        dataGridViewJobs.Columns.Add(fileCol);
                        dataGridViewJobs.Columns.Add(cancelCol);
                        dataGridViewJobs.Columns.Add(policyCol);
                        dataGridViewJobs.Columns.Add(tooltipCol);
                        dataGridViewJobs.Columns.Add(statusCol2);

                        // Suppresses the selection highlight on the icon column, so the icon keeps
                        // a white background when its row is selected.
                        dataGridViewJobs.Columns["Remove"].DefaultCellStyle.SelectionBackColor = Color.White;
                        dataGridViewJobs.RowHeadersVisible = false;
                        dataGridViewJobs.BackgroundColor = Color.White;
                        dataGridViewJobs.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        dataGridViewJobs.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                        // Widths are a share of the grid width. At the designer's 638 pixels:
                        // Status 63.8 → 64, Creation Time 76.56 → 77 and Remove 64 pixels, with
                        // Fill mode giving the rest to the other visible columns.
                        dataGridViewJobs.Columns[1].Width = Convert.ToInt32(dataGridViewJobs.Width * 0.1);
                        dataGridViewJobs.Columns[2].Width = Convert.ToInt32(dataGridViewJobs.Width * 0.12);
                        dataGridViewJobs.Columns[4].Width = Convert.ToInt32(dataGridViewJobs.Width * 0.1);
                        dataGridViewJobs.MultiSelect = false;
                    }

                    BindingList<JobGridViewInfo> sortedAndFilteredList = new BindingList<JobGridViewInfo>(jobList);

                    // The grid is rebound when the job count changes or its columns were rebuilt.
                    // Otherwise an equal count is taken to mean the same jobs in the same order,
                    // so only changed status cells are patched in place. This keeps the selection
                    // and scroll position.
                    if (bNeedCompleteRefresh || previousJobInfoList.Count != jobList.Count)
                    {
                        dataGridViewJobs.DataSource = sortedAndFilteredList;
                    }
                    else
                    {
                        for (int i = 0; i < jobList.Count; i++)
                        {
                            if (jobList[i].Status != previousJobInfoList[i].Status)
                            {
                                // Patches both the visible StatusText in cell 1 and the hidden
                                // Status enum in cell 7, which CellClick and Remove All read.
                                dataGridViewJobs.Rows[i].Cells[1].Value = jobList[i].StatusText;
                                dataGridViewJobs.Rows[i].Cells[7].Value = jobList[i].Status;
                            }
                        }
                    }

                    // Stored after rebinding or patching, so the next call compares against what
                    // is on screen.
                    previousJobInfoList = jobList;

                    // Looks for the remembered GUID. Each non-matching row it passes sets the
                    // fallback to the row above the remembered index. Example: if the job at index
                    // 3 was just removed, row 2 is selected. If that index is 0 and the GUID is
                    // gone, row 0 is selected.
                    if (bNeedToUpdateSelectedRow)
                    {
                        if (dataGridViewJobs.Rows.Count > 0)
                        {
                            int selectedRow = 0;
                            foreach (DataGridViewRow row in dataGridViewJobs.Rows)
                            {
                                // Cell 0 holds the bound JobGuid, so this compares GUID strings.
                                if (row.Cells[0].Value.ToString().Equals(selectedJobTableRowGuid))
                                {
                                    selectedRow = row.Index;
                                    break;
                                }
                                else
                                {
                                    if (selectedJobTableRowIndex > 0)
                                    {
                                        selectedRow = selectedJobTableRowIndex;
                                        selectedRow--;
                                    }
                                }
                            }
                            dataGridViewJobs.Rows[selectedRow].Selected = true;
                        }
                    }
                    else if (dataGridViewJobs.Rows.Count > 0)
                    {
                        // Without a restore, the first row is selected, scrolled into view and
                        // remembered as the current selection.
                        selectedJobTableRowGuid = (string)dataGridViewJobs.Rows[0].Cells[0].Value;
                        dataGridViewJobs.Rows[0].Selected = true;
                        dataGridViewJobs.FirstDisplayedScrollingRowIndex = 0;
                        selectedJobTableRowIndex = 0;
                    }
                    dataGridViewJobs.ResumeLayout();
                }));
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Gives every cell except the Remove icon the tooltip from the row's hidden TooltipText
        /// column (6), so hovering anywhere on a job shows it.
        /// </summary>
        private void dataGridViewJobs_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // The Remove icon column is skipped so it keeps no row tooltip.
                if (e.ColumnIndex == dataGridViewJobs.Columns["Remove"].Index) return;
                DataGridViewCell cell = dataGridViewJobs.Rows[e.RowIndex].Cells[e.ColumnIndex];
                string tooltip = (string)dataGridViewJobs.Rows[e.RowIndex].Cells[6].Value;
                cell.ToolTipText = tooltip;
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Any click on a row records it as the selection. A click on the Remove icon deletes the
        /// job from the database. Jobs whose status is below COMPLETED need a confirmation and are
        /// also put on the cancel list for their server, which the worker sends on its next pass;
        /// others are removed without a prompt.
        /// </summary>
        private void dataGridViewJobs_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    selectedJobTableRowIndex = e.RowIndex;
                    selectedJobTableRowGuid = (string)dataGridViewJobs.Rows[e.RowIndex].Cells[0].Value;
                    // Cell 7 holds the JobStatus value. The checks below depend on unfinished
                    // states ordering below COMPLETED in that enum.
                    JobStatus status = (JobStatus)dataGridViewJobs.Rows[e.RowIndex].Cells[7].Value;

                    if ((e.RowIndex >= 0) && (e.ColumnIndex == dataGridViewJobs.Columns["Remove"].Index))
                    {
                        if (e.ColumnIndex == dataGridViewJobs.Columns["Remove"].Index)
                        {
                            DialogResult result = DialogResult.No;

                            if (status < JobStatus.COMPLETED)
                            {
                                result = MessageBoxHandler.Create(this, "Do you want to remove the selected job?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, string.Empty, string.Empty);
                            }
                            else
                            {
                                result = DialogResult.Yes;
                            }

                            if (result == DialogResult.Yes)
                            {
                                // The server name is looked up by the job's GUID before
                                // RemoveJobByGuid deletes the job.
                                if (status < JobStatus.COMPLETED)
                                {
                                    string serverName = string.Empty;
                                    if (string.IsNullOrEmpty(databaseGateway.GetServerNameFromJobGuid(selectedJobTableRowGuid, ref serverName)))
                                    {
                                        if (!string.IsNullOrEmpty(serverName))
                                        {
                                            // If the lookup fails or returns no name, no cancel is
                                            // queued, but the local removal below still runs.
                                            jobCancelListDictionary.Add(serverName, selectedJobTableRowGuid);
                                        }
                                    }
                                }

                                string returnValue = databaseGateway.RemoveJobByGuid(selectedJobTableRowGuid);
                                if (string.IsNullOrEmpty(returnValue))
                                {
                                    // isRemoveRequest keeps the selection restore despite the
                                    // count drop, so the row above the removed job gets selected.
                                    DrawJobsTable(true, false, true);
                                }
                                else
                                {
                                    MessageBoxHandler.Create(this, "Failed to remove job: " + returnValue, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Loads the full job record by the GUID in hidden column 0 and shows it in a modal
        /// JobDetailForm. Header double-clicks (row −1) are ignored.
        /// </summary>
        private void dataGridViewJobs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    string jobGuid = (string)dataGridViewJobs.Rows[e.RowIndex].Cells[0].Value;
                    JobDetailInfo jobInfo = new JobDetailInfo();
                    string returnValue = databaseGateway.GetJobDetailInfo(jobGuid, ref jobInfo);

                    if (string.IsNullOrEmpty(returnValue))
                    {
                        JobDetailForm jobDetailForm = new JobDetailForm(jobInfo);
                        jobDetailForm.ShowDialog(this);
                    }
                    else
                    {
                        MessageBoxHandler.Create(this, "Failed to fetch job detail: " + returnValue, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Opens ServerConfigurationForm empty. On OK, the URL box text becomes ServerAddress as
        /// typed, and the part before the first ':' becomes ServerName. After saving, the new
        /// server is made the combo selection and the worker is woken for an immediate forced pass.
        /// </summary>
        private void button_AddServer_Click(object sender, EventArgs e)
        {
            try
            {
                string returnValue = string.Empty;

                ServerConfigurationForm serverOperationForm = new ServerConfigurationForm(null);

                if (serverOperationForm.ShowDialog(this) == DialogResult.OK)
                {
                    ServerInfo serverInfo = new ServerInfo();
                    serverInfo.ServerAddress = serverOperationForm.textBox_ServerURL.Text;
                    serverInfo.ServerPrincipalName = serverOperationForm.textBox_ServerPrincipalName.Text;
                    // Example: "srv01:8080" gives the name "srv01". Text with no colon is used
                    // whole.
                    serverInfo.ServerName = serverOperationForm.textBox_ServerURL.Text.Split(':').First();

                    returnValue = databaseGateway.AddServer(serverInfo);
                    if (string.IsNullOrEmpty(returnValue))
                    {
                        selectedServer = serverInfo.ServerName;
                        // Setting the event makes the worker's next wait return true, which forces
                        // a share-configuration pull that includes the new server.
                        updationEvent.Set();
                        UpdateGUIComponents(true, true);
                    }
                    else
                    {
                        MessageBoxHandler.Create(this, "Failed to add server: " + returnValue, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Asks for confirmation, reads the server's shares and passes them to RemoveServer. If
        /// reading the shares fails, the removal is skipped and that error is shown with the same
        /// message.
        /// </summary>
        private void button_RemoveServer_Click(object sender, EventArgs e)
        {
            try
            {
                ComboboxItem comboboxItem = ((ComboboxItem)comboBox_Servers.SelectedItem);
                if (comboboxItem != null)
                {
                    ServerInfo serverInfo = (ServerInfo)comboboxItem.Value;

                    if (MessageBoxHandler.Create(this, "Do you want to remove '" + serverInfo.ServerName + "' and all related jobs?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, string.Empty, string.Empty) == DialogResult.Yes)
                    {
                        List<ShareInfo> removableSharesList = new List<ShareInfo>();
                        string returnValue = databaseGateway.GetShareInfoByServerName(serverInfo.ServerName, ref removableSharesList);
                        if (string.IsNullOrEmpty(returnValue))
                        {
                            returnValue = databaseGateway.RemoveServer(serverInfo.ServerName, removableSharesList);
                        }

                        if (string.IsNullOrEmpty(returnValue))
                        {
                            // A complete refresh rebuilds the job grid as well, since the removal
                            // can drop that server's jobs.
                            UpdateGUIComponents(true, true);
                        }
                        else
                        {
                            MessageBoxHandler.Create(this, "Failed to remove server information: " + returnValue, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
                        }
                    }
                }
                else
                {
                    // Only reached when the combo box has no selection, which happens when no
                    // server exists.
                    MessageBoxHandler.Create(this, "Please select a server.", MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Opens the dialog prefilled with the selected server. UpdateServer is called only when
        /// the name, principal or address differs, and it is keyed by the old name so a renamed
        /// server is found. The worker uses the new address on its next pass.
        /// </summary>
        private void button_ServerProperties_Click(object sender, EventArgs e)
        {
            try
            {
                ComboboxItem comboboxItem = ((ComboboxItem)comboBox_Servers.SelectedItem);
                if (comboboxItem != null)
                {
                    ServerInfo serverInfo = (ServerInfo)comboboxItem.Value;
                    ServerConfigurationForm serverOperationForm = new ServerConfigurationForm(serverInfo);

                    if (serverOperationForm.ShowDialog(this) == DialogResult.OK)
                    {
                        ServerInfo modifiedServerInfo = new ServerInfo();
                        modifiedServerInfo.ServerPrincipalName = serverOperationForm.textBox_ServerPrincipalName.Text;
                        modifiedServerInfo.ServerAddress = serverOperationForm.textBox_ServerURL.Text;
                        // The name is derived the same way as in Add Server: the URL text up to
                        // the first ':'.
                        modifiedServerInfo.ServerName = serverOperationForm.textBox_ServerURL.Text.Split(':').First();

                        if (!string.Equals(serverInfo.ServerName, modifiedServerInfo.ServerName) || !string.Equals(serverInfo.ServerPrincipalName, modifiedServerInfo.ServerPrincipalName) || !string.Equals(serverInfo.ServerAddress, modifiedServerInfo.ServerAddress))
                        {
                            string returnValue = databaseGateway.UpdateServer(modifiedServerInfo, serverInfo.ServerName);
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                // Refills the server list and share grid, without rebuilding the
                                // job grid columns.
                                UpdateGUIComponents(true);
                            }
                            else
                            {
                                MessageBoxHandler.Create(this, "Failed to update server information: " + returnValue, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
                            }
                        }
                    }
                }
                else
                {
                    MessageBoxHandler.Create(this, "Please select any server.", MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the combo box from the database on the UI thread. SelectedIndexChanged is
        /// detached during the rebuild, so clearing and reselecting neither redraw the share grid
        /// nor overwrite selectedServer. It is reattached at the end. The selection goes to the
        /// item whose text equals selectedServer, else to the first item.
        /// </summary>
        private void FillServerCombobox()
        {
            try
            {
                comboBox_Servers.Invoke(new Action(() =>
                {
                    // Removing a new delegate instance works because delegates compare equal by
                    // target and method.
                    comboBox_Servers.SelectedIndexChanged -= new EventHandler(this.comboBox_Servers_SelectedIndexChanged);
                    comboBox_Servers.Items.Clear();

                    List<ServerInfo> shareList = new List<ServerInfo>();
                    databaseGateway.EnumerateServerInfo(ref shareList);
                    foreach (ServerInfo serverInfo in shareList)
                    {
                        ComboboxItem cmbItem = new ComboboxItem();
                        cmbItem.Value = serverInfo;
                        cmbItem.Text = serverInfo.ServerName;
                        comboBox_Servers.Items.Add(cmbItem);
                    }
                    if (comboBox_Servers.Items.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(selectedServer))
                        {
                            // FindIndex returns −1 when the remembered server is gone, for example
                            // after a removal. The selection is then moved to the first item.
                            int index = (comboBox_Servers.Items.Cast<ComboboxItem>().ToList()).FindIndex(c => c.Text == selectedServer);
                            comboBox_Servers.SelectedIndex = index;
                            if (index == -1)
                            {
                                comboBox_Servers.SelectedIndex = 0;
                            }
                        }
                        else
                        {
                            comboBox_Servers.SelectedIndex = 0;
                        }
                        if (comboBox_Servers.Items.Count == 1)
                        {
                            comboBox_Servers.SelectedIndex = 0;
                        }
                        button_RemoveServer.Enabled = true;
                        button_ServerProperties.Enabled = true;
                    }
                    else
                    {
                        // With no servers the share grid is redrawn here, empty, because
                        // DrawSharesTable finds no selected item.
                        DrawSharesTable();
                        button_RemoveServer.Enabled = false;
                        button_ServerProperties.Enabled = false;
                    }

                    comboBox_Servers.SelectedIndexChanged += new EventHandler(this.comboBox_Servers_SelectedIndexChanged);
                }));
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Remembers the choice and redraws the share grid for it. FillServerCombobox compares
        /// selectedServer with each item's Text, so ComboboxItem.ToString must give that text for
        /// the selection to survive a refill.
        /// </summary>
        private void comboBox_Servers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboBox_Servers.Items.Count > 0)
                {
                    selectedServer = comboBox_Servers.SelectedItem.ToString();
                }
                DrawSharesTable();
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Lists the shares of the selected server from the database. With nothing selected, it
        /// binds an empty list, which clears the grid. A database error is thrown inside the
        /// Invoke, rethrown to the caller by Invoke, and shown by the catch below.
        /// </summary>
        private void DrawSharesTable()
        {
            try
            {
                comboBox_Servers.Invoke(new Action(() =>
                {
                    ComboboxItem comboboxItem = ((ComboboxItem)comboBox_Servers.SelectedItem);
                    List<ShareInfo> sharesList = new List<ShareInfo>();
                    if (comboboxItem != null)
                    {
                        ServerInfo serverInfo = (ServerInfo)comboboxItem.Value;
                        string returnValue = databaseGateway.EnumerateShareInfo(serverInfo.ServerName, ref sharesList);
                        if (!string.IsNullOrEmpty(returnValue))
                        {
                            // Thrown inside the delegate; Control.Invoke passes it back to this
                            // method's catch.
                            throw (new Exception(returnValue));
                        }
                        BindingList<ShareInfo> shareList = new BindingList<ShareInfo>(sharesList);
                        FillSharesTable(shareList);
                    }
                    else
                    {
                        BindingList<ShareInfo> shareList = new BindingList<ShareInfo>(sharesList);
                        FillSharesTable(shareList);
                    }
                }));
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the share grid: hidden ShareGuid in column 0, the path in column 1. It then
        /// selects and scrolls to the row with the remembered GUID, or row 0 if that share is no
        /// longer listed.
        /// </summary>
        private void FillSharesTable(BindingList<ShareInfo> shareList)
        {
            try
            {
                dataGridView_ShareTable.Invoke(new Action(() =>
                {
                    // Called from within DrawSharesTable's Invoke, so this nested Invoke runs
                    // straight away on the UI thread.
                    dataGridView_ShareTable.CancelEdit();
                    dataGridView_ShareTable.Columns.Clear();
                    dataGridView_ShareTable.DataSource = null;
                    dataGridView_ShareTable.AutoGenerateColumns = false;

                    DataGridViewTextBoxColumn shareGuidColumn = new DataGridViewTextBoxColumn();
                    shareGuidColumn.Name = "ShareGuid";
                    shareGuidColumn.DataPropertyName = "ShareGuid";
                    shareGuidColumn.Visible = false;

                    DataGridViewTextBoxColumn pathColumn = new DataGridViewTextBoxColumn();
                    pathColumn.Name = "SharedPath";
                    pathColumn.DataPropertyName = "SharedPath";
                    pathColumn.HeaderText = "Network Path";

                    dataGridView_ShareTable.Columns.Add(shareGuidColumn);
                    dataGridView_ShareTable.Columns.Add(pathColumn);
                    dataGridView_ShareTable.DataSource = shareList;

                    dataGridView_ShareTable.RowHeadersVisible = false;
                    dataGridView_ShareTable.BackgroundColor = Color.White;
                    dataGridView_ShareTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dataGridView_ShareTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    dataGridView_ShareTable.MultiSelect = false;

                    if (dataGridView_ShareTable.Rows.Count > 0)
                    {
                        int selectedRow = 0;
                        foreach (DataGridViewRow row in dataGridView_ShareTable.Rows)
                        {
                            // Cell 0 holds the hidden ShareGuid that a share-row click stored.
                            if (row.Cells[0].Value.ToString().Equals(selectedShareTableRowGuid))
                            {
                                selectedRow = row.Index;
                                break;
                            }
                        }
                        dataGridView_ShareTable.Rows[selectedRow].Selected = true;
                        dataGridView_ShareTable.FirstDisplayedScrollingRowIndex = selectedRow;
                    }
                }));
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Refreshes the Configuration tab by refilling the server combo box, which also redraws
        /// the share grid when no server remains.
        /// </summary>
        private void UpdateConfigurationTab()
        {
            FillServerCombobox();
        }

        /// <summary>
        /// Makes the local shares and policies of one server match the server's reply. Token,
        /// access and response errors are rethrown as RestServerException for the worker; other
        /// server errors become a SERVER_CONFIG_ERROR notification and end the call. Shares are
        /// matched by path, and policies are compared both ways. An empty reply removes every local
        /// share of the server. A database error left in returnValue at the end posts a
        /// DATABASE_ERROR notification.
        /// </summary>
        private void UpdateShareConfigurations(ClientRestInterface restInstance, ServerInfo serverInfo, string token, AuthInterface clientContext)
        {
            bool bRetry = true;
            string returnValue = string.Empty;
            Error error = new Error();
            List<RESTShareConfigInfo> sharePolicyList = new List<RESTShareConfigInfo>();
            error = restInstance.GetShareConfiguration(ref sharePolicyList, token, clientContext);

            if (error.Code == ClientAppError.INVALID_TOKEN)
            {
                // The token is attached so the worker's catch can remove the matching cached
                // session.
                throw new RestServerException(error.Code, error.Message, token);
            }
            if (error.Code == ClientAppError.ACCESS_DENIED)
            {
                throw new RestServerException(error.Code, error.Message, token);
            }
            if (error.Code == ClientAppError.INVALID_RESPONSE)
            {
                throw new RestServerException(error.Code, error.Message, token);
            }
            else if (error.Code != ClientAppError.SUCCESS)
            {
                // A server-side configuration error keeps local data as it is. The return skips
                // the DATABASE_ERROR handling at the end.
                notificationHandler.AddNotification(NotificationHandler.NotificationType.SERVER_CONFIG_ERROR, serverInfo.ServerName, error.Message);
                return;
            }
            else
            {
                // A successful reply clears any earlier configuration error for this server before
                // the local tables are changed.
                notificationHandler.RemoveNotification(NotificationHandler.NotificationType.SERVER_CONFIG_ERROR, serverInfo.ServerName);

                if (error.Code == ClientAppError.SUCCESS)
                {
                    if (sharePolicyList.Count > 0)
                    {
                        List<ShareInfo> existingShareList = new List<ShareInfo>();
                        returnValue = databaseGateway.EnumerateShareInfo(serverInfo.ServerName, ref existingShareList);
                        // Keyed by SharedPath, this holds the local shares that may need removal.
                        // Each path the server still reports is taken out below, so what remains
                        // at the end are shares the server dropped.
                        Dictionary<string, ShareInfo> localShareList = new Dictionary<string, ShareInfo>();
                        foreach (ShareInfo shareInfo in existingShareList)
                        {
                            localShareList.Add(shareInfo.SharedPath, shareInfo);
                        }

                        foreach (RESTShareConfigInfo sharePolicies in sharePolicyList)
                        {
                            ShareInfo existingShareInfo = new ShareInfo();
                            // Looked up by path alone. An empty ShareGuid in the result means the
                            // path is not stored yet.
                            returnValue = databaseGateway.GetShareInfoByShareName(sharePolicies.SharePath, ref existingShareInfo);
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                string shareGuid = string.Empty;
                                if (string.IsNullOrEmpty(existingShareInfo.ShareGuid))
                                {
                                    ShareInfo newShareInfo = new ShareInfo();
                                    // A new share gets a fresh GUID here, and its policies below
                                    // are attached to that GUID.
                                    shareGuid = Guid.NewGuid().ToString();
                                    newShareInfo.ShareGuid = shareGuid;
                                    newShareInfo.SharedPath = sharePolicies.SharePath;
                                    newShareInfo.ServerName = serverInfo.ServerName;
                                    returnValue = databaseGateway.AddShare(newShareInfo);
                                }
                                else
                                {
                                    shareGuid = existingShareInfo.ShareGuid;
                                    // A known path keeps its GUID and is taken off the removal
                                    // candidates.
                                    localShareList.Remove(sharePolicies.SharePath);
                                }

                                // Skipped when adding the share failed; returnValue then keeps
                                // that error for the notification at the end.
                                if (string.IsNullOrEmpty(returnValue))
                                {
                                    List<PolicyInfo> policyList = new List<PolicyInfo>();
                                    foreach (RESTPolicyInfo restPolicyInfo in sharePolicies.Policies)
                                    {
                                        PolicyInfo policyInfo = new PolicyInfo();
                                        policyInfo.PolicyGuid = restPolicyInfo.PolicyGuid;
                                        policyInfo.Policy = restPolicyInfo.PolicyName;
                                        policyInfo.ShareGuid = shareGuid;
                                        policyList.Add(policyInfo);
                                    }

                                    List<PolicyInfo> existingPolicyList = new List<PolicyInfo>();
                                    returnValue = databaseGateway.EnumeratePolicyByShareGuid(shareGuid, ref existingPolicyList);
                                    if (string.IsNullOrEmpty(returnValue))
                                    {
                                        // Except with PolicyInfoComparer gives the set
                                        // differences. Policies only on the server are added, and
                                        // policies only in the database are removed. Example:
                                        // server {A, B} and local {B, C} add A and remove C.
                                        List<PolicyInfo> policiesAdditionList = (policyList.Except(existingPolicyList, new PolicyInfoComparer()).ToList());
                                        List<PolicyInfo> policiesDeletionList = (existingPolicyList.Except(policyList, new PolicyInfoComparer()).ToList());

                                        if (policiesAdditionList.Count > 0)
                                        {
                                            foreach (PolicyInfo policyInfo in policiesAdditionList)
                                            {
                                                databaseGateway.AddPolicy(policyInfo);
                                            }
                                        }
                                        if (policiesDeletionList.Count > 0)
                                        {
                                            foreach (PolicyInfo policyInfo in policiesDeletionList)
                                            {
                                                databaseGateway.RemovePolicy(policyInfo.PolicyGuid);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Shares the server no longer lists are removed with their associated
                        // records by GUID.
                        if (localShareList.Count > 0)
                        {
                            // Remove share and policies from database ...
                            foreach (KeyValuePair<String, ShareInfo> localShare in localShareList)
                            {
                                ShareInfo removableShare = localShare.Value;
                                returnValue = databaseGateway.RemoveShareAssociates(removableShare.ShareGuid);
                            }
                        }
                    }
                    else
                    {
                        // Remove all Shares belongs to the current serverInfo.ServerName
                        // as "sharePolicyList.Count == 0"
                        List<ShareInfo> removableSharesList = new List<ShareInfo>();
                        returnValue = databaseGateway.GetShareInfoByServerName(serverInfo.ServerName, ref removableSharesList);
                        if (string.IsNullOrEmpty(returnValue))
                        {
                            foreach (ShareInfo convertedShareInfo in removableSharesList)
                            {
                                returnValue = databaseGateway.RemoveShareAssociates(convertedShareInfo.ShareGuid);
                            }
                        }
                    }
                    // bRetry is cleared here, but a non-empty returnValue turns it back on below.
                    bRetry = false;
                }
                else
                {
                    returnValue = error.Message;
                }
            }

            // Any database error message left over from the steps above makes the outcome a retry
            // case.
            if (!string.IsNullOrEmpty(returnValue))
            {
                bRetry = true;
            }

            if (bRetry)
            {
                notificationHandler.AddNotification(NotificationHandler.NotificationType.DATABASE_ERROR, serverInfo.ServerName, returnValue);
            }
            else
            {
                notificationHandler.RemoveNotification(NotificationHandler.NotificationType.DATABASE_ERROR, serverInfo.ServerName);
            }
        }

        /// <summary>
        /// Asks the server for the status of each locally stored job of this server and writes any
        /// change back. Token, access and response errors are rethrown for the worker. Other
        /// errors, and FAILED or CANCELLED results, become JOB_ERROR notifications keyed by job
        /// GUID; COMPLETED clears them. Failing to read the local list posts a notification under
        /// the identifier "Job List".
        /// </summary>
        private void UpdateJobsStatus(ClientRestInterface restInstance, ServerInfo serverInfo, string token, AuthInterface clientContext)
        {
            bool bRetry = true;
            string returnValue = string.Empty;
            List<JobInfo> jobList = new List<JobInfo>();
            
            returnValue = databaseGateway.EnumerateJobInfo(serverInfo.ServerName, ref jobList);
            if (string.IsNullOrEmpty(returnValue))
            {
                foreach (JobInfo jobInfo in jobList)
                {
                    Error error = new Error();
                    JobInfo jobStatus = new JobInfo();
                    // jobStatus is filled by ref. Its Status is compared with the locally stored
                    // value.
                    error = restInstance.GetJobStatus(jobInfo, token, clientContext, ref jobStatus);

                    if (error.Code == ClientAppError.INVALID_TOKEN)
                    {
                        throw new RestServerException(error.Code, error.Message, token);
                    }
                    if (error.Code == ClientAppError.ACCESS_DENIED)
                    {
                        throw new RestServerException(error.Code, error.Message, token);
                    }
                    if (error.Code == ClientAppError.INVALID_RESPONSE)
                    {
                        throw new RestServerException(error.Code, error.Message, token);
                    }
                    else if (error.Code != ClientAppError.SUCCESS)
                    {
                        notificationHandler.AddNotification(NotificationHandler.NotificationType.JOB_ERROR, jobInfo.JobGuid, error.Message);
                    }
                    else
                    {
                        notificationHandler.RemoveNotification(NotificationHandler.NotificationType.JOB_ERROR, jobInfo.JobGuid);

                        // With no JobGuid in the reply, nothing is written or notified for this
                        // job.
                        if (!string.IsNullOrEmpty(jobStatus.JobGuid))
                        {
                            if (jobInfo.Status != jobStatus.Status)
                            {
                                // Only a changed status is written. UpdateJobStatus takes the
                                // server's record, which carries the same job GUID.
                                returnValue = databaseGateway.UpdateJobStatus(jobStatus);
                                if (!string.IsNullOrEmpty(returnValue))
                                {
                                    notificationHandler.AddNotification(NotificationHandler.NotificationType.JOB_ERROR, jobInfo.JobGuid, returnValue);
                                }
                                else
                                {
                                    notificationHandler.RemoveNotification(NotificationHandler.NotificationType.JOB_ERROR, jobInfo.JobGuid);
                                }

                                // Runs after each status change so the shell is told to refresh,
                                // whether or not the database write succeeded.
                                UpdateExplorerWindows();
                            }
                            // Checked on every successful poll, not only when the status changed.
                            // The matching notification is therefore added or removed on each
                            // pass.
                            if (jobStatus.Status == JobStatus.COMPLETED)
                            {
                                notificationHandler.RemoveNotification(NotificationHandler.NotificationType.JOB_ERROR, jobInfo.JobGuid);
                            }
                            else if (jobStatus.Status == JobStatus.FAILED)
                            {
                                notificationHandler.AddNotification(NotificationHandler.NotificationType.JOB_ERROR, jobInfo.JobGuid, "Job completed with failures.");
                            }
                            else if (jobStatus.Status == JobStatus.CANCELLED)
                            {
                                notificationHandler.AddNotification(NotificationHandler.NotificationType.JOB_ERROR, jobInfo.JobGuid, "Job has been cancelled.");
                            }
                        }
                    }

                    // Set once any job was polled, so the job grid is redrawn at the end of the
                    // pass.
                    bNeedToUpdateGUI = true;
                }
                bRetry = false;
            }
            if (bRetry)
            {
                notificationHandler.AddNotification(NotificationHandler.NotificationType.JOB_ERROR, "Job List", returnValue);
            }
            else
            {
                notificationHandler.RemoveNotification(NotificationHandler.NotificationType.JOB_ERROR, "Job List");
            }
        }

        /// <summary>
        /// Submits every job of this server still in CREATED state. Its file list is read from the
        /// database and sent with the job GUID and policy GUID. Success or JOB_ALREADY_EXIST marks
        /// the job QUEUED; JOB_INVALID_OWNER marks it FAILED. A job with no files is not sent,
        /// stays CREATED, and has its notification cleared.
        /// </summary>
        private void QueueJobs(ClientRestInterface restInstance, ServerInfo serverInfo, string token, AuthInterface clientContext)
        {
            bool bRetry = true;
            // Declared outside the loop. Once one job posts a server error, later jobs in the same
            // call skip the add/remove step at the bottom of the loop.
            bool bNotificationAdded = false;
            string returnValue = string.Empty;
            List<JobInfo> jobList = new List<JobInfo>();
            returnValue = databaseGateway.EnumerateJobInfoByJobStatus(serverInfo.ServerName, (int)JobStatus.CREATED, ref jobList);
            if (string.IsNullOrEmpty(returnValue))
            {
                foreach (JobInfo jobInfo in jobList)
                {
                    bool bNeedForUpdateInJobStatus = false;
                    List<FileInfo> fileList = new List<FileInfo>();
                    returnValue = databaseGateway.EnumerateFilesByJobGuid(jobInfo.JobGuid, ref fileList);
                    if (string.IsNullOrEmpty(returnValue))
                    {
                        if (fileList.Count > 0)
                        {
                            List<RESTFileEntry> files = new List<RESTFileEntry>();
                            foreach (FileInfo file in fileList)
                            {
                                RESTFileEntry fileInfo = new RESTFileEntry();
                                fileInfo.Path = file.FilePath;
                                // The modification time is sent as 0 for every entry; only path
                                // and directory flag come from the database.
                                fileInfo.MTime = 0;
                                fileInfo.IsDirectory = file.IsDirectory;
                                files.Add(fileInfo);
                            }

                            Error err = new Error();
                            err = restInstance.StartQueuingJob(jobInfo.JobGuid, jobInfo.PolicyGuid, files, token, clientContext);
                            if (err.Code == ClientAppError.INVALID_TOKEN)
                            {
                                throw new RestServerException(err.Code, err.Message, token);
                            }
                            if (err.Code == ClientAppError.ACCESS_DENIED)
                            {
                                throw new RestServerException(err.Code, err.Message, token);
                            }
                            if (err.Code == ClientAppError.INVALID_RESPONSE)
                            {
                                throw new RestServerException(err.Code, err.Message, token);
                            }
                            else if (err.Code != ClientAppError.SUCCESS)
                            {
                                // The server already has a job with this GUID, so the local record
                                // is moved to QUEUED and the job is not resubmitted on later
                                // passes.
                                if (err.Code == ClientAppError.JOB_ALREADY_EXIST)
                                {
                                    jobInfo.Status = JobStatus.QUEUED;
                                    returnValue = databaseGateway.UpdateJobStatus(jobInfo);
                                    if (!string.IsNullOrEmpty(returnValue))
                                    {
                                        bNeedForUpdateInJobStatus = true;
                                    }
                                }
                                else
                                {
                                    if (err.Code == ClientAppError.JOB_INVALID_OWNER)
                                    {
                                        // The job is marked FAILED locally, so it drops out of the
                                        // CREATED list and is not resubmitted.
                                        jobInfo.Status = JobStatus.FAILED;
                                        returnValue = databaseGateway.UpdateJobStatus(jobInfo);
                                        if (!string.IsNullOrEmpty(returnValue))
                                        {
                                            bNeedForUpdateInJobStatus = true;
                                        }
                                    }

                                    // The server's message is shown for every error other than
                                    // JOB_ALREADY_EXIST, including JOB_INVALID_OWNER.
                                    notificationHandler.AddNotification(NotificationHandler.NotificationType.JOB_ERROR, jobInfo.JobGuid, err.Message);
                                    bNotificationAdded = true;
                                }
                            }
                            else
                            {
                                notificationHandler.RemoveNotification(NotificationHandler.NotificationType.JOB_ERROR, jobInfo.JobGuid);
                                // QUEUED is written only after the server accepted the job. If
                                // this write fails, the job stays CREATED and the error is
                                // notified below.
                                jobInfo.Status = JobStatus.QUEUED;
                                returnValue = databaseGateway.UpdateJobStatus(jobInfo);
                                if (!string.IsNullOrEmpty(returnValue))
                                {
                                    bNeedForUpdateInJobStatus = true;
                                }
                                
                            }
                        }
                    }
                    else
                    {
                        // A failure reading the job's files is reported under the job's GUID.
                        bNeedForUpdateInJobStatus = true;                  
                    }
                    if (!bNotificationAdded)
                    {
                        // Only database failures set this flag. Their message in returnValue
                        // becomes the notification, and success clears it.
                        if (bNeedForUpdateInJobStatus)
                        {
                            notificationHandler.AddNotification(NotificationHandler.NotificationType.JOB_ERROR, jobInfo.JobGuid, returnValue);
                        }
                        else
                        {
                            notificationHandler.RemoveNotification(NotificationHandler.NotificationType.JOB_ERROR, jobInfo.JobGuid);
                        }
                    }

                    bNeedToUpdateGUI = true;
                }
                bRetry = false;

                // Tells the shell to refresh once after any CREATED jobs were handled, whatever
                // their result.
                if (jobList.Count > 0)
                {
                    UpdateExplorerWindows();
                }
            }
            if (bRetry)
            {
                // Reached only when the list of CREATED jobs could not be read; the identifier
                // "Job Queue List" keeps this separate from per-job entries.
                notificationHandler.AddNotification(NotificationHandler.NotificationType.JOB_ERROR, "Job Queue List", returnValue);
            }
            else
            {
                notificationHandler.RemoveNotification(NotificationHandler.NotificationType.JOB_ERROR, "Job Queue List");
            }
        }

        /// <summary>
        /// Sends a cancel for each job the UI put on this server's cancel list and posts or clears
        /// a JOB_CANCEL_ERROR per job. Each entry is dropped once tried, whether or not it
        /// succeeded. A token, access or response error throws before the drop, so that job and the
        /// rest stay listed for the next pass.
        /// </summary>
        private void CancelJobs(ClientRestInterface restInstance, ServerInfo serverInfo, string token, AuthInterface clientContext)
        {
            List<string> stopableJobGuidList = jobCancelListDictionary.GetList(serverInfo.ServerName);
            
            if (stopableJobGuidList.Count > 0)
            {
                Error error = new Error();
                foreach (string jobGuid in stopableJobGuidList)
                {
                    error = restInstance.CancelJob(jobGuid, token, clientContext);
                    if (error.Code == ClientAppError.INVALID_TOKEN)
                    {
                        throw new RestServerException(error.Code, error.Message, token);
                    }
                    if (error.Code == ClientAppError.ACCESS_DENIED)
                    {
                        throw new RestServerException(error.Code, error.Message, token);
                    }
                    if (error.Code == ClientAppError.INVALID_RESPONSE)
                    {
                        throw new RestServerException(error.Code, error.Message, token);
                    }
                    else if (error.Code != ClientAppError.SUCCESS)
                    {
                        notificationHandler.AddNotification(NotificationHandler.NotificationType.JOB_CANCEL_ERROR, jobGuid, error.Message);
                    }
                    else
                    {
                        notificationHandler.RemoveNotification(NotificationHandler.NotificationType.JOB_CANCEL_ERROR, jobGuid);
                    }
                    jobCancelListDictionary.Remove(serverInfo.ServerName, jobGuid);
                }
                // Tells the shell to refresh after any cancel was sent.
                UpdateExplorerWindows();
            }
        }

        /// <summary>
        /// Closing the window hides it to the tray and cancels the close, unless Windows is ending
        /// the session; otherwise only Exit ends the process.
        /// </summary>
        private void OverviewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A Windows shutdown reason or the flag from WndProc lets the close proceed so the
                // session can end.
                if (systemShutdown || e.CloseReason == CloseReason.WindowsShutDown)
                {
                    return;
                }
                // Minimizing before hiding keeps WindowState at Minimized, which the tray click
                // and balloon handlers check before restoring.
                WindowState = FormWindowState.Minimized;
                Hide();
                e.Cancel = true;
            }
            catch(Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Records the clicked share's GUID so FillSharesTable can reselect that row after a
        /// refresh.
        /// </summary>
        private void dataGridView_ShareTable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && dataGridView_ShareTable.Rows.Count > 0)
                {
                    selectedShareTableRowGuid = (string)dataGridView_ShareTable.Rows[e.RowIndex].Cells[0].Value;
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Restores the window from the tray menu. Unlike the tray click, this also runs when the
        /// window is not minimized.
        /// </summary>
        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Show();
                WindowState = FormWindowState.Normal;
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Warns about jobs not yet queued, unless the session is ending, because only the worker
        /// of a running app submits them; Cancel aborts the exit. It then flags and wakes the
        /// worker, removes the tray icon so it does not remain in the notification area, and ends
        /// the process with code 0.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!systemShutdown)
                {
                    bool unqueuedJobExist = false;
                    // An error from the check is not shown; the exit then goes ahead without the
                    // prompt.
                    string returnValue = databaseGateway.CheckUnqueuedJobExist(ref unqueuedJobExist);
                    if (string.IsNullOrEmpty(returnValue) && unqueuedJobExist)
                    {
                        // Shown without an owner, so it can appear while the window is hidden in
                        // the tray.
                        DialogResult formResult = MessageBoxHandler.Create(null, "Newly created jobs will not be queued if the GUI is not running.", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, string.Empty, string.Empty);

                        if (formResult == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }
                bStartAppClosingRoutine = true;
                updationEvent.Set();
                int exitCode = 0;
                notifyIcon1.Visible = false;
                notifyIcon1.Icon = null;
                Environment.Exit(exitCode);
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Restores the window and opens the Notifications tab when a balloon tip is clicked, but
        /// only if the window was minimized.
        /// </summary>
        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    Show();
                    WindowState = FormWindowState.Normal;
                    // Already on the UI thread, so Invoke runs the tab switch straight away.
                    this.Invoke(new Action(() =>
                    {
                        tabControl1.SelectedTab = tabPage3;
                    }));
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Empties the notification list and redraws the grid. Errors the worker still sees are
        /// added again on later passes.
        /// </summary>
        private void button_ClearAllNotifications_Click(object sender, EventArgs e)
        {
            try
            {
                this.Invoke(new Action(() =>
                {
                    // Clears only the in-memory list, under its lock, as the worker adds to it.
                    lock (notificationHandler.m_NotificationList)
                        notificationHandler.m_NotificationList.Clear();
                    DrawNotificationTable();
                }));
            }
            catch(Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Drops every cached session with this token. Only non-empty tokens are ever cached, so an
        /// empty token removes nothing.
        /// </summary>
        private void RemoveSessionContext(string token)
        {
            sessionInfoList.RemoveAll(a => a.Token == token);
        }

        /// <summary>
        /// Gives every cell the row's Detail text (hidden column 3) as its tooltip, so hovering
        /// over a message shows the full text.
        /// </summary>
        private void dataGridView_Notifications_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView_Notifications.Rows[e.RowIndex].Cells[e.ColumnIndex];
                string tooltip = dataGridView_Notifications.Rows[e.RowIndex].Cells[3].Value.ToString();
                if (!string.IsNullOrEmpty(tooltip))
                {
                    cell.ToolTipText = tooltip;
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Reads the hidden columns by index: 0 Type, 1 Identifier, 3 Detail. For job notifications
        /// the Identifier is a job GUID, so the job's policy and creation time are added as
        /// context, e.g. 'Weekly' @ &lt;creation time&gt;. Other types, or a job no longer in the
        /// database, are shown without that line.
        /// </summary>
        private void dataGridView_Notifications_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    NotificationHandler.NotificationType notificationType = (NotificationHandler.NotificationType)dataGridView_Notifications.Rows[e.RowIndex].Cells[0].Value;
                    string identifier = dataGridView_Notifications.Rows[e.RowIndex].Cells[1].Value.ToString();
                    string heading = dataGridView_Notifications.Rows[e.RowIndex].Cells[2].Value.ToString();
                    string tooltip = dataGridView_Notifications.Rows[e.RowIndex].Cells[3].Value.ToString();
                    string jobDetail = string.Empty;
                    if ((notificationType == NotificationHandler.NotificationType.JOB_CANCEL_ERROR) || (notificationType == NotificationHandler.NotificationType.JOB_ERROR))
                    {
                        JobDetailInfo jobDetailInfo = new JobDetailInfo();
                        if (string.IsNullOrEmpty(databaseGateway.GetJobDetailInfo(identifier, ref jobDetailInfo)))
                        {
                            jobDetail = "'" + jobDetailInfo.Policy + "'" + " @ " + jobDetailInfo.CreationTime;
                        }
                    }

                    // A notification with empty Detail text opens nothing.
                    if (!string.IsNullOrEmpty(tooltip))
                    {
                        MessageBoxHandler.Create(this, tooltip, MessageBoxButtons.OK, MessageBoxIcon.Warning, heading, jobDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Clears the singleton so the next GetInstance builds a new form. FormClosing cancels
        /// ordinary closes, so this mostly runs when the session ends.
        /// </summary>
        private void OverviewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _overviewFormInstance = null;
        }

        /// <summary>
        /// Runs after the first display. A minimized start hides the form into the tray at once.
        /// Otherwise, when the caller asked for configuration and the combo box is empty, the
        /// Configuration tab opens and the Add Server dialog starts through PerformClick. Load
        /// fills the combo box only when the database exists, so an empty one means no server yet
        /// or no database.
        /// </summary>
        private void OverviewForm_Shown(object sender, EventArgs e)
        {
            if (bInitialWindowMinimized)
            {
                WindowState = FormWindowState.Minimized;
                Hide();
            }
            else
            {
                if (bConfigurationTabRequest)
                {
                    if (comboBox_Servers.Items.Count == 0)
                    {
                        tabControl1.SelectedTab = tabPage2;
                        button_AddServer.PerformClick();
                    }
                }
            }
        }

        /// <summary>
        /// Removes every listed job from the database, using the GUID and status shown in the grid
        /// instead of rereading the database. Each failure gets its own message box and the loop
        /// goes on. The grid is redrawn once at the end with default arguments, so the first row is
        /// selected.
        /// </summary>
        private void button_clearAllJobs_Click(object sender, EventArgs e)
        {
            if (MessageBoxHandler.Create(this, "Do you want to remove all jobs?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, string.Empty, string.Empty) == DialogResult.Yes)
            {
                // The grid is not rebound inside the loop, so RowCount and the row indexes stay
                // fixed while jobs are deleted from the database.
                for (int index = 0; index < dataGridViewJobs.RowCount; index++)
                {
                    string jobGuid = (string)dataGridViewJobs.Rows[index].Cells[0].Value;
                    JobStatus status = (JobStatus)dataGridViewJobs.Rows[index].Cells[7].Value;

                    // Jobs in CREATED or a finished status are only removed locally. Every other
                    // unfinished status is also queued for cancellation on its server.
                    switch (status)
                    {
                        case JobStatus.CREATED:
                            break;
                        default:
                            if (status < JobStatus.COMPLETED)
                            {
                                string serverName = string.Empty;
                                if (string.IsNullOrEmpty(databaseGateway.GetServerNameFromJobGuid(jobGuid, ref serverName)))
                                {
                                    if (!string.IsNullOrEmpty(serverName))
                                    {
                                        jobCancelListDictionary.Add(serverName, jobGuid);
                                    }
                                }
                            }
                            break;
                    }
                    // Runs for every status, after any cancel has been queued, so the server
                    // lookup above still finds the job.
                    string returnValue = databaseGateway.RemoveJobByGuid(jobGuid);
                    if (!string.IsNullOrEmpty(returnValue))
                    {
                        MessageBoxHandler.Create(this, "Failed to remove job: " + returnValue, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
                    }
                }
                DrawJobsTable();
            }
        }

        /// <summary>
        /// The last tab is About, and its contents are filled each time it is opened.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int index = ((TabControl)sender).SelectedIndex;
                if (index == tabControl1.TabPages.Count - 1)
                {
                    fillInformationTab();
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, string.Empty, string.Empty);
            }
        }

        private void fillInformationTab()
        {
            pictureBox1.Image = Properties.Resources.ValreTia;
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            String version = Assembly.GetEntryAssembly().GetName().Version.ToString();
            if (string.IsNullOrEmpty(version))
            {
                text_version.Text = "Not available";
            }
            else
            {
                text_version.Text = version;
            }

            string dbPath = databaseGateway.GetDatabasePath();
            if (!string.IsNullOrEmpty(dbPath))
            {
                text_DatabasePath.Text = dbPath;
            }
            text_copyright.Text = "© Vaultline Ltd., 1997-2020,\nAll rights reserved.";
        }

        /// <summary>
        /// A left click restores the window only when it is minimized. The right-click menu comes
        /// from the ContextMenuStrip attached to the icon.
        /// </summary>
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    Show();
                    WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// The title-bar help button and F1, handled below, both open the same help topic.
        /// </summary>
        private void OverviewForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            ShowHelp();
        }

        private void OverviewForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        /// <summary>
        /// Starts the Windows HTML Help viewer, HH.exe in the Windows folder, with -mapid and the
        /// fixed context ID. It opens that topic in the .chm next to the executable, addressed with
        /// the ms-its: prefix. A missing viewer or file is reported as a message box.
        /// </summary>
        private void ShowHelp()
        {
            try
            {
                string exePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "HH.exe");
                string cmdLineString = Path.Combine(Application.StartupPath, "Vaultline Storage Manager.chm");

                // Disposing the Process object after Start releases its handle but leaves the help
                // viewer running.
                using (var process = new Process())
                {
                    process.StartInfo.FileName = exePath;
                    process.StartInfo.Arguments = @"-mapid " + 20300 + " \"ms-its:" + cmdLineString + "\"";
                    process.Start();
                }
            }
            catch (Exception ex)
            {
                MessageBoxHandler.Create(this, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Sends two shell change notifications with no items: associations changed, which makes
        /// the shell refresh its icons, and directory updated. Called after job states change in
        /// the worker.
        /// </summary>
        private void UpdateExplorerWindows()
        {
            SHChangeNotify(HChangeNotifyEventID.SHCNE_ASSOCCHANGED, HChangeNotifyFlags.SHCNF_IDLIST, IntPtr.Zero, IntPtr.Zero);
            SHChangeNotify(HChangeNotifyEventID.SHCNE_UPDATEDIR, HChangeNotifyFlags.SHCNF_IDLIST, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
