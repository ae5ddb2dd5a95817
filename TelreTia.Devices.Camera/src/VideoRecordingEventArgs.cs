using System;

namespace TelreTia.Devices
{
    public class VideoRecordingEventArgs : EventArgs
    {
        bool recording;
        
        /// <summary>
        /// Constructor, initializes structure.
        /// </summary>
        /// <param name="record">New recording status, stored in structure.</param>
        public VideoRecordingEventArgs(bool record)
        {
            // The flag is fixed at construction; a later change needs a new instance.
            this.recording = record;
        }

        /// <summary>
        /// True when recording is on, false when it is off.
        /// </summary>
        public bool Recording
        {
            get { return this.recording; }
        }
    }
}
