using System;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Carries the exception a remote order raises through its LogRequest event.
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        private Exception m_ExceptionToLog;

        public LogEventArgs(Exception exceptionToLog)
        {
            m_ExceptionToLog = exceptionToLog;
        }

        public Exception ExceptionToLog
        {
            get { return m_ExceptionToLog; }
        }
    }
}
