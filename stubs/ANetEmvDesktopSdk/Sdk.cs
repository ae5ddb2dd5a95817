// Stand-in for ANetEmvDesktopSdk (the Authorize.Net EMV card-reader SDK): no card reader can be attached here.
// The reader check answers "no device" (null device info) and a quick-chip sale reports NO_READER_ATTACHED
// and completes unsuccessfully with an error response.
using System;
using System.Collections.Generic;
using AuthorizeNet.Api.Contracts.V1;

namespace ANetEmvDesktopSdk
{
    // The namespace is imported by the callers; the types they use are in .SDK, .Common and .Models.
    internal static class SdkPlaceholder { }
}

namespace ANetEmvDesktopSdk.Common
{
    public enum TransactionStatus
    {
        READY, CARD_OUT, NON_CHIP_CARD, NO_READER_ATTACHED, PROCESSING_CARD, PROCESSING_REQUEST,
        READER_BT_DEVICE_SEARCH, READER_CONNECTION_FAILED, READER_CONNECTION_READY
    }

    public enum OTAUpdateType { Config, Firmware }
}

namespace ANetEmvDesktopSdk.Models
{
    public class BTDeviceInfo
    {
        public string Name { get; set; }
        public string Address { get; set; }
    }
}

namespace ANetEmvDesktopSdk.SDK
{
    using ANetEmvDesktopSdk.Common;
    using ANetEmvDesktopSdk.Models;

    public enum TerminalMode { PROD, DEV }

    public enum ConnectionMode { USB, BLUETOOTH }

    public enum ReaderName { ANY, AugustaSW2, AugustaBT }

    public enum SDKTransactionType { SALE, AUTH_ONLY, REFUND }

    public enum OTAUpdateStatus { Success, UpdateAvailable, NoUpdate, Failed }

    public class OTAUpdateResult
    {
        public OTAUpdateStatus status { get; set; }
    }

    public class ErrorResponse
    {
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
    }

    public interface SdkListener
    {
        void transactionCompleted(createTransactionResponse response, bool isSuccess, string customerSignature, ErrorResponse errorResponse);
        void transactionStatus(TransactionStatus iTransactionStatus);
        void transactionCanceled();
        void hideCancelTransaction();
        void processCardProgress(TransactionStatus iProgress);
        void processCardCompletedWithStatus(bool iStatus);
        void requestSelectApplication(List<string> appList);
        void readerDeviceInfo(Dictionary<string, string> iDeviceInfo);
        void OTAUpdateRequired(Tuple<OTAUpdateResult, OTAUpdateResult> iCheckUpdateStatus, string iErrorMessage);
        void OTAUpdateProgress(double iPercentage, OTAUpdateType iOTAUpdateType);
        void OTAUpdateCompleted(Tuple<OTAUpdateResult, OTAUpdateResult> iUpdateStatus, string iErrorMessage);
        void BTPairedDevicesScanResult(List<BTDeviceInfo> iList);
        void BTConnectionFailed();
        void BTConnected(BTDeviceInfo iDeviceInfo);
        void isAugustaReaderDeviceConnected(Dictionary<string, string> iDeviceInfo);
    }

    public class SdkLauncher
    {
        private const string NoReader = "No card reader is attached.";

        public SdkLauncher(AuthorizeNet.Environment environment, string currencyCode, string deviceID, bool skipSignature, bool showReceipt)
        {
            // skipSignature and showReceipt are neither stored nor used here, unlike the SDK,
            // which applies them to its transactions.
            Environment = environment;
            CurrencyCode = currencyCode;
            DeviceID = deviceID;
        }

        public AuthorizeNet.Environment Environment { get; private set; }
        public string CurrencyCode { get; private set; }
        public string DeviceID { get; private set; }
        public TerminalMode TerminalMode { get; private set; }
        public ConnectionMode ConnectionMode { get; private set; }
        public ReaderName ReaderName { get; private set; }

        public void setTerminalMode(TerminalMode mode) { TerminalMode = mode; }
        public void setConnection(ConnectionMode mode) { ConnectionMode = mode; }
        public void setReadername(ReaderName name) { ReaderName = name; }

        /// <summary>No reader: the listener gets no device info.</summary>
        public void isAugustaReaderDeviceConnected(SdkListener listener)
        {
            listener.isAugustaReaderDeviceConnected(null);
        }

        /// <summary>No reader: the sale reports NO_READER_ATTACHED and completes unsuccessfully.</summary>
        public void startQuickChipTransaction(createTransactionRequest request, SDKTransactionType type, SdkListener listener)
        {
            listener.transactionStatus(TransactionStatus.NO_READER_ATTACHED);
            listener.transactionCompleted(null, false, null, new ErrorResponse { errorCode = "NO_READER_ATTACHED", errorMessage = NoReader });
        }

        /// <summary>
        /// These do nothing here; in the SDK they act on the reader or on the transaction in
        /// progress.
        /// </summary>
        public void retryCheckCard() { }
        public void cancelCheckCard() { }
        public void cancelTransaction() { }
        public void discardProcessedCardData() { }
        public void refreshBTDevices() { }
        public void stopUSBConnection() { }
    }
}
