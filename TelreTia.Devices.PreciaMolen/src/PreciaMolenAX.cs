using System;
using System.Windows.Forms;

namespace TelreTia.Devices.PreciaMolen
{
    public partial class PreciaMolenAX :
        UserControl
    {
        /// <summary>
        /// InitializeComponent creates axMPActiveX and wires its Badge, Keypressed and
        /// KeyboardInput events; every method here calls that field.
        /// </summary>
        public PreciaMolenAX()
        {                                 
            InitializeComponent();
        }

        #region Public methods

        /// <summary>
        /// Get the weight
        /// </summary>
        /// <param name="terminalNumber">Terminal number</param>
        /// <param name="weight">Weight</param>
        /// <param name="status">Status</param>
        public void GetWeight(Int16 terminalNumber, ref string weight, ref string status)
        {
            axMPActiveX.GetWeight(terminalNumber, ref weight, ref status);
        }

        /// <summary>
        /// Display a message
        /// </summary>
        /// <param name="terminalNumber">Terminal number</param>
        /// <param name="message">Message</param>
        /// <param name="lineNo">Line number</param>
        public void DisplayMessage(Int16 terminalNumber, Int16 lineNo, string message)
        {            
            // The control takes the text by ref, but message is this method's own copy, so nothing
            // the control writes back reaches the caller.
            axMPActiveX.Display(terminalNumber, lineNo, ref message);            
        }

        /// <summary>
        /// Display input
        /// </summary>
        /// <param name="terminalNumber">Terminal number</param>
        /// <param name="message">Message</param>
        public void DisplayInput(Int16 terminalNumber, string message)
        {            
            axMPActiveX.Ask(terminalNumber, ref message);
        }

        /// <summary>
        /// ClearScreen
        /// </summary>
        /// <param name="terminalNumber">Terminal number</param>
        public void ClearScreen(Int16 terminalNumber)
        {            
            axMPActiveX.ClearScreen(terminalNumber);
        }

        /// <summary>
        /// Print ticket
        /// </summary>
        /// <param name="terminalNumber">Terminal number</param>
        /// <param name="ticket">Ticket</param>
        public void PrintTicket(Int16 terminalNumber, string ticket)
        {            
            axMPActiveX.PrintTicket(terminalNumber, ref ticket);
        }


        #endregion

        #region AxMPActive events

        /// <summary>
        /// Card / Badge entry.
        /// </summary>
        public event MachineEventHandler OnBadge;

        /// <summary>
        /// The badge value travels as the sender argument, not this control; MachineID carries the
        /// control's machine number.
        /// </summary>
        private void axMPActiveX_Badge(object sender, 
            AxMPACTIVEXLib._DMPActiveXEvents_BadgeEvent e)
        {
            if ( OnBadge != null )
                OnBadge(e.badge, new MachineEventArgs(e.machineNum));
        }

        /// <summary>
        /// User input data
        /// </summary>
        public event MachineEventHandler OnKeyPressed;

        /// <summary>
        /// As with badges, sender carries the key value from the control.
        /// </summary>
        private void axMPActiveX_Keypressed(object sender, 
            AxMPACTIVEXLib._DMPActiveXEvents_KeypressedEvent e)
        {
            if (OnKeyPressed != null)
                OnKeyPressed(e.key, new MachineEventArgs(e.machineNum));
        }

        /// <summary>
        /// Keyboard input done by the user.
        /// </summary>
        public event MachineEventHandler OnKeyboardInput;

        /// <summary>
        /// Sender carries the typed input value from the control.
        /// </summary>
        private void axMPActiveX_KeyboardInput(object sender, 
            AxMPACTIVEXLib._DMPActiveXEvents_KeyboardInputEvent e)
        {
            if (OnKeyboardInput != null)
                OnKeyboardInput(e.inputValue, new MachineEventArgs(e.machineNum));
        }
        #endregion
    }
}
