using System;

namespace TelreTia.Devices
{
    /// <summary>
    /// An error shown to the user: Message is the text for the display, input the value it is
    /// about (card number, entered number, terminal or device name).
    /// </summary>
    public class CustomException : Exception
    {
        private string m_Input;

        public CustomException(string message, string input)
            : base(message)
        {
            m_Input = input;
        }
    }
}
