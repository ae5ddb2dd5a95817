// Stand-in for LPR.ANPRController, the number-plate (ANPR) camera controller of a terminal.
// No ANPR camera or SDK is present: the controller never connects, so no plate is ever read.
using System;

namespace LPR
{
    public class ANPRController
    {
        private object m_Terminal;
        private bool m_Started;

        /// <summary>
        /// Raised with the plate text as sender when a plate is read. With no camera it is never
        /// raised.
        /// </summary>
        public event EventHandler NumberPlateAquired;

        public ANPRController(object terminal)
        {
            m_Terminal = terminal;
        }

        public void Start()
        {
            // No camera to open: the controller stays idle.
            m_Started = true;
        }

        public void Stop()
        {
            m_Started = false;
        }

        /// <summary>
        /// Plates read by a test capture, '|'-separated with a trailing '|'. With no camera no
        /// plate is read, so the list is empty.
        /// </summary>
        public string GetANPRTest()
        {
            return string.Empty;
        }
    }
}
