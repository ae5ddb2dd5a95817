using System;
using System.Linq;
using System.Drawing;

namespace TelreTia.Devices
{
    /// <summary>
    /// Carries one frame from the stream to handlers of FrameGrabbedEventHandler.
    /// </summary>
    public class FrameGrabbedEventArgs : EventArgs
    {
        Bitmap frame;
        /// <summary>
        /// Constructor, initializes structure.
        /// </summary>
        /// <param name="image">New frame which is captured from streaming.</param>
        public FrameGrabbedEventArgs(Bitmap image)
        {
            // Only the reference is stored, so every handler and the sender share the same Bitmap
            // object; null is accepted.
            this.frame = image;
        }

        /// <summary>
        /// New frame which is captured from streaming.
        /// </summary>
        public Bitmap Frame
        {
            get { return this.frame; }
        }
    }
}
