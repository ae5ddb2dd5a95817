// Stand-in for the Nets BAXI terminal library (BBS.BAXI). No terminal is connected: Open and every request
// answer with an error code and the terminal never reports a result on its own.
using System;

namespace BBS.BAXI
{
    public class DisplayTextEventArgs : EventArgs
    {
        public DisplayTextEventArgs(string displayText) { DisplayText = displayText; }
        public string DisplayText { get; }
    }

    public class PrintTextEventArgs : EventArgs
    {
        public PrintTextEventArgs(string printText) { PrintText = printText; }
        public string PrintText { get; }
    }

    public class LocalModeEventArgs : EventArgs
    {
        public LocalModeEventArgs(int result, string rejectionReason) { Result = result; RejectionReason = rejectionReason; }
        public int Result { get; }
        public string RejectionReason { get; }
    }

    public class BaxiErrorEventArgs : EventArgs
    {
        public BaxiErrorEventArgs(int errorCode, string errorString) { ErrorCode = errorCode; ErrorString = errorString; }
        public int ErrorCode { get; }
        public string ErrorString { get; }
    }

    public class TLDReceivedArgs : EventArgs
    {
        public TLDReceivedArgs(string tldType, byte[] tldData) { TldType = tldType; TldData = tldData; }
        public string TldType { get; }
        public byte[] TldData { get; }
    }

    public class JsonReceivedArgs : EventArgs
    {
        public JsonReceivedArgs(string json) { JsonData = json; }
        public string JsonData { get; }
    }

    public delegate void DisplayTextEventHandler(object sender, DisplayTextEventArgs e);
    public delegate void PrintTextEventHandler(object sender, PrintTextEventArgs e);
    public delegate void LocalModeEventHandler(object sender, LocalModeEventArgs e);
    public delegate void BaxiErrorEventHandler(object sender, BaxiErrorEventArgs e);
    public delegate void TLDReceivedHandler(object sender, TLDReceivedArgs e);
    public delegate void JsonReceivedHandler(object sender, JsonReceivedArgs e);

    public class AdministrationArgs
    {
        public AdministrationArgs(int adminCode, string operId) { AdmCode = adminCode; OperID = operId; }
        public int AdmCode { get; }
        public string OperID { get; }
    }

    public class SendTldArgs
    {
        public string TldType { get; set; }
        public byte[] TldField { get; set; }
    }

    public class TransferAmountArgs
    {
        public string OperID { get; set; }
        public int Type1 { get; set; }
        public int Amount1 { get; set; }
        public int Type2 { get; set; }
        public int Amount2 { get; set; }
        public int Type3 { get; set; }
        public int Amount3 { get; set; }
        public string HostData { get; set; }
        public string ArticleDetails { get; set; }
        public string PaymentConditionCode { get; set; }
        public string AuthCode { get; set; }
        public string OptionalData { get; set; }
    }

    public class BaxiCtrl : IDisposable
    {
        /// <summary>Result of a call while no terminal is connected.</summary>
        public const int NotConnected = 0;

        private bool m_Open;

        public event DisplayTextEventHandler OnDisplayText;
        public event PrintTextEventHandler OnPrintText;
        public event LocalModeEventHandler OnLocalMode;
        public event BaxiErrorEventHandler OnError;
        public event TLDReceivedHandler OnTLDReceived;
        public event JsonReceivedHandler OnJsonReceived;

        public string LogFilePrefix { get; set; }
        public string LogFilePath { get; set; }
        public string HostIpAddress { get; set; }
        public int HostPort { get; set; }
        public int IndicateEotTransaction { get; set; }
        public int CutterSupport { get; set; }
        public int PrinterWidth { get; set; }
        public int DisplayWidth { get; set; }
        public int PowerCycleCheck { get; set; }
        public int TidSupervision { get; set; }
        public int AutoGetCustomerInfo { get; set; }
        public int TerminalReady { get; set; }
        public int SocketListener { get; set; }
        public int SocketListenerPort { get; set; }
        public string ClientID { get; set; }
        public int UseMultiInstance { get; set; }
        public string MultiInstanceConfigFile { get; set; }

        /// <summary>The last amount request and TLD request handed to the terminal.</summary>
        public TransferAmountArgs LastTransferAmount { get; private set; }
        public SendTldArgs LastTld { get; private set; }

        /// <summary>
        /// Open always returns NotConnected and leaves IsOpen false, whereas the real BAXI control
        /// connects to the configured terminal.
        /// </summary>
        public int Open() { m_Open = false; return NotConnected; }
        public int Close() { m_Open = false; return 1; }
        public bool IsOpen() { return m_Open; }
        public void Dispose() { m_Open = false; }

        /// <summary>
        /// The request is only kept in LastTransferAmount for inspection: unlike the real control,
        /// nothing is sent to a terminal and no OnLocalMode answer follows.
        /// </summary>
        public int TransferAmount(TransferAmountArgs args) { LastTransferAmount = args; return NotConnected; }
        public int SendTLD(SendTldArgs args) { LastTld = args; return NotConnected; }
        public int Administration(AdministrationArgs args) { return NotConnected; }

        /// <summary>Lets a test play the terminal's end-of-transaction answer.</summary>
        public void RaiseLocalMode(int result, string rejectionReason) { OnLocalMode?.Invoke(this, new LocalModeEventArgs(result, rejectionReason)); }
    }
}
