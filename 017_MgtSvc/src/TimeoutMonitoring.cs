using System;
using System.Threading;

namespace MgtSvc
{
    /// <summary>
    /// Watches one server query of MgtCore's update cycle from its own thread: while the core still
    /// asks this server and the query has run longer than the core's _serverQueryTimeOut, it writes
    /// one event log entry. RequestStop ends the watch once the query has returned.
    /// </summary>
    public class TimeoutMonitoring
    {
        private MgtCore _mgtCore;
        private string _serverName;
        private ManualResetEvent _stopEvent = new ManualResetEvent(false);

        public TimeoutMonitoring(MgtCore mgtCore, string serverName)
        {
            _mgtCore = mgtCore;
            _serverName = serverName;
        }

        // Thread method: checks once a second until RequestStop is called
        public void GetTimeout_DoWork()
        {
            bool timeoutReported = false;
            while (!_stopEvent.WaitOne(1000))
            {
                TimeSpan elapsed = DateTime.Now.Subtract(_mgtCore.GetStartUpdateTimestamp());
                if (!timeoutReported && _mgtCore.GetLastServerAsked() == _serverName && elapsed.TotalMilliseconds > _mgtCore._serverQueryTimeOut)
                {
                    _mgtCore.WriteEntryToEventLog(new TimeoutException(_serverName + " did not respond within " + _mgtCore._serverQueryTimeOut + " ms."));
                    timeoutReported = true;
                }
            }
        }

        // Ends GetTimeout_DoWork
        public void RequestStop()
        {
            _stopEvent.Set();
        }
    }
}
