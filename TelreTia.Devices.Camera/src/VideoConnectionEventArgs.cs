using System;

namespace TelreTia.Devices
{
    public class VideoConnectionEventArgs : EventArgs
    {
        bool connected;
        
        /// <summary>
        /// Constructor, initializes structure.
        /// </summary>
        /// <param name="isconnected">New connection status, stored in structure.</param>
        public VideoConnectionEventArgs(bool isconnected)
        {
            // The flag is fixed at construction; a later change needs a new instance.
            this.connected = isconnected;
        }

        /// <summary>
        /// True when the camera connection is up, false when it is down.
        /// </summary>
        public bool Connected
        {
            get { return this.connected; }
        }
    }
}
