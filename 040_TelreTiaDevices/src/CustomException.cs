using System;

namespace TelreTia.Devices
{
    /// <summary>
    /// An error the terminal dialogue shows to the driver: Message is the text for the display,
    /// input the value (card number, entered number, terminal name) it is about.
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
