// Stand-in for the PayPoint COM terminal component (PAYPOINTAPILib). No terminal is connected: every request
// answers "Com port not found" (100) and the terminal never reports a result on its own.
using System;
using System.Runtime.InteropServices;

namespace PAYPOINTAPILib
{
    public delegate void PayPointReturnEventHandler();
    public delegate void PayPointStatusEventHandler(short statusType);

    public interface paypoint
    {
        event PayPointReturnEventHandler OnReturn;
        event PayPointStatusEventHandler OnStatus;

        short isInBankMode { get; }
        short result { get; }
        string display { get; }
        string printNormal { get; }
        string localModeData { get; }

        int open(string comPort, string appVersion);
        int close();
        int startTransaction(int transactionType, int amount, int cashback, int mode, int p5, int p6);
        int setTransactionData(string data, int transactionType);
        int cancelRequest();
        int startAdmin(int adminCode);
    }

    /// <summary>
    /// The component as registered under CLSID 242E2E91-8ACD-41D9-B647-3848406BF846. Type.GetTypeFromCLSID needs a
    /// COM registration that is not on this machine, so the stand-in is also creatable directly.
    /// </summary>
    [ComVisible(true)]
    [Guid("242E2E91-8ACD-41D9-B647-3848406BF846")]
    public class paypointClass : paypoint
    {
        public const int NotConnected = 100;

        public event PayPointReturnEventHandler OnReturn;
        public event PayPointStatusEventHandler OnStatus;

        public short isInBankMode { get; private set; }
        public short result { get; private set; }
        public string display { get; private set; } = string.Empty;
        public string printNormal { get; private set; } = string.Empty;
        public string localModeData { get; private set; } = string.Empty;

        /// <summary>The arguments of the last startTransaction call, as sent to the terminal.</summary>
        public int[] LastTransaction { get; private set; }
        public string LastTransactionData { get; private set; }

        public int open(string comPort, string appVersion) { return NotConnected; }
        public int close() { return 0; }

        public int startTransaction(int transactionType, int amount, int cashback, int mode, int p5, int p6)
        {
            LastTransaction = new[] { transactionType, amount, cashback, mode, p5, p6 };
            return NotConnected;
        }

        public int setTransactionData(string data, int transactionType)
        {
            LastTransactionData = data;
            return NotConnected;
        }

        public int cancelRequest() { return NotConnected; }
        public int startAdmin(int adminCode) { return NotConnected; }
    }
}
