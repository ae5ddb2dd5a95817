using TelreTia.Devices;
using System;

namespace TelreTia.Devices
{
    /// <summary>
    /// ProgramEventArgs class is used to send some arguments with event raised from TerminalProgram class.
    /// </summary>
    [Serializable]
    public class ProgramEventArgs : EventArgs
    {
        #region Private fields
        /// <summary>
        /// The event keeps a reference to the raising program rather than a snapshot, so listeners
        /// read its state as it is when they look, not as it was when the event fired.
        /// </summary>
        private TerminalProgram program;                //program instance that rases the event
        private ProgramEvents programEvent;             //current event code
        #endregion

        #region Constructor
        /// <summary>
        /// Main constructor of ProgramEventArgs class.
        /// </summary>
        /// <param name="program">TerminalProgram instance that actually raise events.</param>
        /// <param name="pe">Current event type enumeration.</param>
        public ProgramEventArgs(TerminalProgram program, ProgramEvents pe)
        {
            // Neither argument is checked, so a null program is stored as given and Program then
            // returns null.
            this.program = program;
            programEvent = pe;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets program instance that actually raised the event.
        /// </summary>
        public TerminalProgram Program    { get { return program; } }
        /// <summary>
        /// Gets code of event that is actually happened.
        /// </summary>
        public ProgramEvents  Event      { get { return programEvent; } }
        #endregion
    }
}
