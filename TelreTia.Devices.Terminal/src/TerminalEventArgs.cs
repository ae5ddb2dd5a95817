using System;

namespace TelreTia.Devices
{
    /// <summary>Describes an event occurred in a terminal controller.</summary>
    public class TerminalEventArgs : EventArgs
    {
        /// <summary>
        /// Set once by the constructor; the class exposes no setter.
        /// </summary>
        private TerminalControllerEvents m_TerminalEvent;
        private string m_TerminalMessage;

        /// <summary>Constructs new TerminalEventArgs object.</summary>
        /// <param name="se">Event type</param>
        public TerminalEventArgs(TerminalControllerEvents se)
        {
            m_TerminalEvent = se;
        }

        /// <summary>Constructs new TerminalEventArgs object.</summary>
        /// <param name="se">Event type</param>
        /// <param name="message">Message</param>
        public TerminalEventArgs(TerminalControllerEvents se, string message) : this(se)
        {
            // Chained to the one-argument constructor, so the event type is set there first; only
            // the message is assigned here, and it is stored as given, null included.
            m_TerminalMessage = message;
        }

        /// <summary>Returns event type.</summary>
        public TerminalControllerEvents Event
        {
            get { return m_TerminalEvent; }
        }

        /// <summary>Returns message for this event.</summary>
        public string Message
        {
            // Returns null when the instance was built with the event-type-only constructor.
            get { return m_TerminalMessage; }
        }
    }
}
