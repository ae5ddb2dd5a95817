// Stand-in for the SteriaPay COM terminal component (STERIAPAYLib). No terminal is connected: every request
// answers "Com port not found" (100) and the terminal never reports a result on its own.
using System;

namespace STERIAPAYLib
{
    public delegate void SteriaEventHandler();

    public class SteriaPayApiClass
    {
        /// <summary>Return code of a request made while no terminal is connected ("Com port not found").</summary>
        public const int NotConnected = 100;

        public event SteriaEventHandler OnSteriaReturn;
        public event SteriaEventHandler OnSteriaStatus;

        public short isInBankMode { get; private set; }
        public short result { get; private set; }
        public string display { get; private set; } = string.Empty;
        public string printNormal { get; private set; } = string.Empty;

        /// <summary>The arguments of the last startTransaction call, as sent to the terminal.</summary>
        public object[] LastTransaction { get; private set; }
        public short LastAdmin { get; private set; }

        public int open(string comPort, string appVersion) { return NotConnected; }
        public int close() { return 0; }

        public int startTransaction(short transactionType, int amount, int cashback, short mode, string authorisation)
        {
            LastTransaction = new object[] { transactionType, amount, cashback, mode, authorisation };
            return NotConnected;
        }

        public int cancelRequest() { return NotConnected; }

        public int startAdmin(short adminCode)
        {
            LastAdmin = adminCode;
            return NotConnected;
        }

        /// <summary>Lets a test play the terminal's answer to the last request.</summary>
        public void RaiseReturn(short resultCode, string receipt)
        {
            result = resultCode;
            printNormal = receipt ?? string.Empty;
            OnSteriaReturn?.Invoke();
        }
    }
}
