namespace MgtSvc
{
    /// <summary>
    /// The service's settings, as read from and written to the settings file. Every value is a
    /// string, the on/off flags included ("True" / "False"), and starts empty.
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// Internal member variables
        /// </summary>
        private string _smtpServer;
        private string _senderEMail;
        private string _recipientEMail;
        private string _eMailNotificationEnabled;
        private string _accessMonitoringEnabled;
        private string _accessTestPath;

        /// <summary>
        /// Constructor
        /// </summary>
        public AppSettings()
        {
            _smtpServer = string.Empty;
            _senderEMail = string.Empty;
            _recipientEMail = string.Empty;
            _eMailNotificationEnabled = string.Empty;
            _accessMonitoringEnabled = string.Empty;
            _accessTestPath = string.Empty;
        }

        /// <summary>
        /// Public member get- an set- functions
        /// </summary>
        public string SmtpServer
        {
            get { return _smtpServer; }
            set { _smtpServer = value; }
        }

        public string SenderEMail
        {
            get { return _senderEMail; }
            set { _senderEMail = value; }
        }

        /// <summary>
        /// Recipients separated by ';'.
        /// </summary>
        public string RecipientEMail
        {
            get { return _recipientEMail; }
            set { _recipientEMail = value; }
        }

        public string EMailNotificationEnabled
        {
            get { return _eMailNotificationEnabled; }
            set { _eMailNotificationEnabled = value; }
        }

        public string AccessMonitoringEnabled
        {
            get { return _accessMonitoringEnabled; }
            set { _accessMonitoringEnabled = value; }
        }

        public string AccessTestPath
        {
            get { return _accessTestPath; }
            set { _accessTestPath = value; }
        }
    }
}
