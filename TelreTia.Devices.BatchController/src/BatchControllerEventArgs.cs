/*
 * Carries a batch controller event code, plus an optional text message, to event handlers; both
 * values are set only by the constructors and are read-only afterwards.
 */
namespace TelreTia.Devices
{
    using System;

    public class BatchControllerEventArgs : EventArgs
    {
        private BatchControllerEvents m_BatchControllerEvent;
        private string m_BatchControllerMessage;

        public BatchControllerEventArgs(BatchControllerEvents se)
        {
            this.m_BatchControllerEvent = se;
        }

        /// <summary>
        /// Chains to the one-argument constructor, which stores the event, and then adds the
        /// message.
        /// </summary>
        public BatchControllerEventArgs(BatchControllerEvents se, string message) : this(se)
        {
            this.m_BatchControllerMessage = message;
        }

        public BatchControllerEvents Event
        {
            get
            {
                return this.m_BatchControllerEvent;
            }
        }

        /// <summary>
        /// Null when the one-argument constructor was used.
        /// </summary>
        public string Message
        {
            get
            {
                return this.m_BatchControllerMessage;
            }
        }
    }
}
