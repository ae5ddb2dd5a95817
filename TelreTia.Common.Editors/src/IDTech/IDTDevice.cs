using System.Collections.Generic;

namespace TelreTia.Common.IDTech
{
    /// <summary>
    /// The ID TECH magnetic stripe reader used to swipe a card onto file. The reader types the
    /// track data like a keyboard into the focused box once reading is started. No reader driver
    /// is installed here, so no reader is listed and reading does not start.
    /// </summary>
    public class IDTDevice
    {
        private readonly List<string> m_Devices = new List<string>();

        /// <summary>Serial number of the reader in use; empty when there is none.</summary>
        public string TerminalSerialNumber { get; private set; } = string.Empty;

        /// <summary>True once reading has been started on a reader.</summary>
        public bool IsReading { get; private set; }

        /// <summary>The names of the attached readers: none here.</summary>
        public List<string> ListDevices()
        {
            return new List<string>(m_Devices);
        }

        /// <summary>Starts reading on the first reader; with no reader attached nothing starts.</summary>
        public bool startMSR()
        {
            IsReading = m_Devices.Count > 0;
            return IsReading;
        }
    }
}
