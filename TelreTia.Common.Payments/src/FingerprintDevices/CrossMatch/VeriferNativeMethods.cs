/*
 * Declares the P/Invoke entry points of the USB4XX.dll scanner driver, along with helpers that
 * read its status codes and a few driver enums and constants. Every import except
 * USB_SetImageUniqueFrameMode returns a VerifierStatus, which callers test with USBSucceeded or
 * USBFailed. Callback registrations hand managed delegates to the driver. Image calls return
 * pointers into memory that ImageHandler copies out. The class has no instances and only static
 * members.
 */
using System;
using System.Runtime.InteropServices;

namespace TelreTia.Common.Payments.FingerprintDevices.CrossMatch
{
    /// <summary>
    /// Buried class, straight mapping to the driver functions
    /// </summary>
    class VeriferNativeMethods
    {
        /// <summary>
        /// A delegate passed here must stay referenced from managed code for as long as it is
        /// registered. Otherwise the garbage collector may reclaim it while the driver can still
        /// call it. VerifierCallback keeps its delegates in fields for this.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_RegisterCallbacks")]
        public static extern VerifierStatus USB_RegisterCallbacks(CallbackConnect pCallbackConnect, CallbackConnect pCallbackDisconnect);

        [DllImport(DllName, EntryPoint="USB_Dispose")]
        public static extern VerifierStatus USB_Dispose();

        [DllImport(DllName, EntryPoint="USB_RegisterAutoCaptureCallback")]
        public static extern VerifierStatus USB_RegisterAutoCaptureCallback(AutoCaptureCallback pCallbackAutoCapture);

        [DllImport(DllName, EntryPoint="USB_RegisterLiveImageReadyCallback")]
        public static extern VerifierStatus USB_RegisterLiveImageReadyCallback(LiveImageReadyCallback pCallbackImageReady);
        
        /// <summary>
        /// Width and height cross as 16-bit values, so sizes above 32767 cannot be expressed; hWnd
        /// is passed as a raw window handle.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_Initialize")]
        public static extern VerifierStatus USB_Initialize([In]short nWidth, [In]short nHeight, IntPtr hWnd);

        [DllImport(DllName, EntryPoint="USB_Reset")]
        public static extern VerifierStatus USB_Reset();

        [DllImport(DllName, EntryPoint="USB_Uninitialize")]
        public static extern VerifierStatus USB_Uninitialize();
        
        /// <summary>
        /// Writes a single byte through the reference.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_GetProductCode")]
        public static extern VerifierStatus USB_GetProductCode(ref byte pcProductCode);

        /// <summary>
        /// Get calls return a setting through a byte reference; the matching Set call sends one
        /// byte, marked [In] as one-way.
        /// </summary>
        [DllImport(DllName, EntryPoint = "USB_GetBrightness")]
        public static extern VerifierStatus USB_GetBrightness(ref byte pcBrightness);
        
        [DllImport(DllName, EntryPoint="USB_SetBrightness")]
        public static extern VerifierStatus USB_SetBrightness([In]byte cBrightness);
        
        [DllImport(DllName, EntryPoint = "USB_GetContrast")]
        public static extern VerifierStatus USB_GetContrast(ref byte pcContrast);

        [DllImport(DllName, EntryPoint = "USB_SetContrast")]
        public static extern VerifierStatus USB_SetContrast([In]byte cContrast);

        /// <summary>
        /// MarshalAs(UnmanagedType.Bool) passes the flag as a 4-byte Win32 BOOL, where 0 is false
        /// and any other value is true.
        /// </summary>
        [DllImport(DllName, EntryPoint = "USB_GetFlipHorizontal")]
        public static extern VerifierStatus USB_GetFlipHorizontal([MarshalAs(UnmanagedType.Bool)]out bool pbFlipHorizontal);

        [DllImport(DllName, EntryPoint = "USB_SetFlipHorizontal")]
        public static extern VerifierStatus USB_SetFlipHorizontal([MarshalAs(UnmanagedType.Bool)]bool FlipHorizontal);

        [DllImport(DllName, EntryPoint = "USB_GetFlipVertical")]
        public static extern VerifierStatus USB_GetFlipVertical([MarshalAs(UnmanagedType.Bool)]out bool pbFlipVertical);

        [DllImport(DllName, EntryPoint = "USB_SetFlipVertical")]
        public static extern VerifierStatus USB_SetFlipVertical([MarshalAs(UnmanagedType.Bool)]bool FlipVertical);

        [DllImport(DllName, EntryPoint = "USB_GetGain")]
        public static extern VerifierStatus USB_GetGain(ref byte pcGain);

        [DllImport(DllName, EntryPoint = "USB_SetGain")]
        public static extern VerifierStatus USB_SetGain([In]byte cGain);
        
        /// <summary>
        /// On success pImage points at memory that ImageHandler.RetrieveImage reads as a 40-byte
        /// info header, a 256-entry palette and then the pixels.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_GetStillImage")]
        public static extern VerifierStatus USB_GetStillImage(ref IntPtr pImage);

        [DllImport(DllName, EntryPoint="USB_GetLiveImage")]
        public static extern VerifierStatus USB_GetLiveImage(ref IntPtr pImage);
        
        [DllImport(DllName, EntryPoint="USB_AutoDraw")]
        public static extern VerifierStatus USB_AutoDraw(IntPtr hWnd);
        
        /// <summary>
        /// No CharSet is given, so the path is marshaled as an ANSI string.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_SaveImage")]
        public static extern VerifierStatus USB_SaveImage([In]string pszPathName);

        /// <summary>
        /// Int16 and short are the same 16-bit type, so these values are limited to 32767.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_GetImageSize")]
        public static extern VerifierStatus USB_GetImageSize(ref Int16 pnWidth, ref Int16 pnHeight);

        [DllImport(DllName, EntryPoint="USB_SetImageSize")]
        public static extern VerifierStatus USB_SetImageSize([In]short nWidth, [In]short nHeight);

        [DllImport(DllName, EntryPoint="USB_GetInverse")]
        public static extern VerifierStatus USB_GetInverse([MarshalAs(UnmanagedType.Bool)]out bool pbInverse);

        [DllImport(DllName, EntryPoint="USB_SetInverse")]
        public static extern VerifierStatus USB_SetInverse([MarshalAs(UnmanagedType.Bool)]bool bInverse);
        
        /// <summary>
        /// This is the only import here that returns nothing, so its outcome cannot be checked.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_SetImageUniqueFrameMode")]
        public static extern void USB_SetImageUniqueFrameMode([MarshalAs(UnmanagedType.Bool)]bool bUniqueFrame);

        [DllImport(DllName, EntryPoint = "USB_GetLiveMode")]
        public static extern VerifierStatus USB_GetLiveMode([MarshalAs(UnmanagedType.Bool)]out bool pbLiveMode);

        [DllImport(DllName, EntryPoint = "USB_SetLiveMode")]
        public static extern VerifierStatus USB_SetLiveMode([MarshalAs(UnmanagedType.Bool)]bool bLiveMode);
        
        /// <summary>
        /// ImageRotation is int-backed, so it crosses as a 32-bit value, with UsbRotation0 through
        /// UsbRotation270 numbered 0 to 3.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_GetRotation")]
        public static extern VerifierStatus  USB_GetRotation(ref ImageRotation rotation);

        [DllImport(DllName, EntryPoint="USB_SetRotation")]
        public static extern VerifierStatus USB_SetRotation([In]ImageRotation rotation);

        /// <summary>
        /// The cropped variants take left, top, width and height as 16-bit values;
        /// ImageHandler.RetrieveImage calls neither of them.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_GetCroppedStillImage")]
        public static extern VerifierStatus USB_GetCroppedStillImage(ref IntPtr pImage, [In]Int16 nLeft, [In]Int16 nTop, 
                                                                     [In]Int16 nWidth, [In]Int16 nHeight);

        [DllImport(DllName, EntryPoint="USB_GetCroppedLiveImage")]
        public static extern VerifierStatus USB_GetCroppedLiveImage(ref IntPtr pImage, [In]Int16 nLeft, [In]Int16 nTop, 
                                                                    [In]Int16 nWidth, [In]Int16 nHeight);

        [DllImport(DllName, EntryPoint="USB_SaveCroppedImage")]
        public static extern VerifierStatus USB_SaveCroppedImage([In]string pszPathName);

        [DllImport(DllName, EntryPoint="USB_SaveSettings")]
        public static extern VerifierStatus USB_SaveSettings();

        /// <summary>
        /// Takes a raw pointer, so the caller must supply unmanaged memory for the driver to write
        /// into.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_GetScannerSerialNumber")]
        public static extern VerifierStatus USB_GetScannerSerialNumber(IntPtr buf);

        [DllImport(DllName, EntryPoint="USB_DisplayErrorMessage")]
        public static extern VerifierStatus USB_DisplayErrorMessage(VerifierStatus usbs);

        // Auto Capture APIs
        [DllImport(DllName, EntryPoint="USB_IAC_GetScannerEnabled")]
        public static extern VerifierStatus USB_IAC_GetScannerEnabled([MarshalAs(UnmanagedType.Bool)]out bool bAutoCaptureEnabled);

        /// <summary>
        /// The auto-capture flags use the same BOOL marshaling, and their results come back through
        /// out parameters.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_IAC_SetAutoCapture")]
        public static extern VerifierStatus USB_IAC_SetAutoCapture([MarshalAs(UnmanagedType.Bool)]bool bAutoCapture);

        [DllImport(DllName, EntryPoint="USB_IAC_GetAutoCapture")]
        public static extern VerifierStatus USB_IAC_GetAutoCapture([MarshalAs(UnmanagedType.Bool)]out bool bAutoCapture);

        [DllImport(DllName, EntryPoint="USB_IAC_GetHistogramThresh")]
        public static extern VerifierStatus USB_IAC_GetHistogramThresh(ref short nHistogramThresh);

        [DllImport(DllName, EntryPoint="USB_IAC_SetHistogramThresh")]
        public static extern VerifierStatus USB_IAC_SetHistogramThresh([In]short nHistogramThresh);

        [DllImport(DllName, EntryPoint="USB_IAC_SetMinRidgeCount")]
        public static extern VerifierStatus USB_IAC_SetMinRidgeCount([In]short nHorRidgeCnt, [In]short nVerRidgeCnt);

        [DllImport(DllName, EntryPoint="USB_IAC_GetMinRidgeCount")]
        public static extern VerifierStatus USB_IAC_GetMinRidgeCount(ref short nHorRidgeCnt, ref short nVerRidgeCnt);

        [DllImport(DllName, EntryPoint="USB_IAC_SetImageSizeThresholds")]
        public static extern VerifierStatus USB_IAC_SetImageSizeThresholds([In]short nMinWidth, [In]short nMinHeight);

        [DllImport(DllName, EntryPoint="USB_IAC_GetImageSizeThresholds")]
        public static extern VerifierStatus USB_IAC_GetImageSizeThresholds(ref short nMinWidth, ref short nMinHeight);

        [DllImport(DllName, EntryPoint="USB_IAC_SetGrayscaleThresholds")]
        public static extern VerifierStatus USB_IAC_SetGrayscaleThresholds([In]short nWhiteThresh, [In]short nBlackThresh);

        [DllImport(DllName, EntryPoint="USB_IAC_GetGrayscaleThresholds")]
        public static extern VerifierStatus USB_IAC_GetGrayscaleThresholds(ref short nWhiteThresh, ref short nBlackThresh);

        /// <summary>
        /// The timeout is an unsigned 32-bit value.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_IAC_SetAutoCaptureTimeout")]
        public static extern VerifierStatus USB_IAC_SetAutoCaptureTimeout([In]uint nTimeout);

        [DllImport(DllName, EntryPoint="USB_IAC_GetAutoCaptureTimeout")]
        public static extern VerifierStatus USB_IAC_GetAutoCaptureTimeout(ref uint nTimeout);

        [DllImport(DllName, EntryPoint="USB_IAC_CancelAutoCapture")]
        public static extern VerifierStatus USB_IAC_CancelAutoCapture();

        [DllImport(DllName, EntryPoint="USB_IAC_HasTimeoutExpired")]
        public static extern VerifierStatus USB_IAC_HasTimeoutExpired([MarshalAs(UnmanagedType.Bool)]out bool bAutoCaptureTimeoutExpired);

        [DllImport(DllName, EntryPoint="USB_IAC_SetAutoCaptureDebugFlag")]
        public static extern VerifierStatus USB_IAC_SetAutoCaptureDebugFlag([MarshalAs(UnmanagedType.Bool)]bool bAutoCaptureDebugFlag);

        // Finger detect APIs
        [DllImport(DllName, EntryPoint="USB_SetDetectFirstFinger")]
        public static extern VerifierStatus USB_SetDetectFirstFinger([MarshalAs(UnmanagedType.Bool)]bool Enable);

        [DllImport(DllName, EntryPoint="USB_SetSlopesCompensation")]
        public static extern VerifierStatus USB_SetSlopesCompensation([MarshalAs(UnmanagedType.Bool)]bool Enable);

        /// <summary>
        /// The same lifetime rule as the other registrations applies: the delegate must stay
        /// referenced while it is registered.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_RegisterFingerDetectCallback")]
        public static extern VerifierStatus USB_RegisterFingerDetectCallback(FingerDetectionCallback pCallbackFingerDetected);

        [DllImport(DllName, EntryPoint="USB_SetFingerSensorMode")]
        public static extern VerifierStatus USB_SetFingerSensorMode([MarshalAs(UnmanagedType.Bool)]bool bEnableUp,
                                                                    [MarshalAs(UnmanagedType.Bool)]bool bEnableDown);
        
        /// <summary>
        /// FingerState is int-backed, with Up as 0, Down as 1 and StatusNotAvailable as 2.
        /// </summary>
        [DllImport(DllName, EntryPoint="USB_GetFingerDetectStatus")]
        public static extern VerifierStatus USB_GetFingerDetectStatus(ref FingerState pFingerStatus);
        
        /// <summary>
        /// A const, so the DllImport attributes above can use it.
        /// </summary>
        private const string DllName = "USB4XX.dll";
        /// <summary>
        /// Private, so the class is used only through its static members.
        /// </summary>
        private VeriferNativeMethods()
        {

        }

        /// <summary>
        /// Only positive status values count as failures.
        /// </summary>
        public static bool USBFailed(VerifierStatus status)
        {
            return ((int)status > 0);
        }

        /// <summary>
        /// Success means exactly Ok. This is a separate test from the positive check in USBFailed,
        /// not its negation.
        /// </summary>
        public static bool USBSucceeded(VerifierStatus status)
        {
            return (status == VerifierStatus.Ok);
        }

        /// <summary>
        /// With implicit numbering, Dummy0 to Dummy2 fill 0 to 2, which puts Verifier500 at 3 and
        /// Verifier200 at 4. Verifier300 restarts the count at 6, so MV5X ends at 17, and the last
        /// three entries are pinned to 48, 49 and 52.
        /// </summary>
        public enum USBProductId
        {
            Dummy0, 
            Dummy1,
            Dummy2,
            Verifier500, // = 3
            Verifier200,
            Verifier300 = 6,
            MV5,
            Verifier501,
            Verifier200F,
            Verifier250,
            MV52X,
            Verifier250A, // = 12             // Rev A
            Verifier300A,
            MV52XA,								// Rev A
            MV5BCS,	
            Verifier300LC,
            MV5X,	
            Verifier300LC2 = 48,				// Product Code for the new Verifier 300LC
            Verifier310 = 49,					// Product Code for the new Verifier 310
            Verifier310LC = 52,					// Product Code for the new Verifier 310LC
        }

        /// <summary>
        /// USB_IMAGE structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=4)]
        public struct USBImage
        {
            /// <summary>
            /// The struct's only field is a pointer, so its size is the platform's pointer size.
            /// </summary>
            public IntPtr lpBMI;
        }


        public struct VerifierConstants
        {
            /// <summary>
            /// The 1280 by 1024 limit matches the pixel buffer size that ImageHandler allocates.
            /// </summary>
            public const int MaxWidth               = 1280;
            public const int MaxHeight              = 1024;
            public const int MaxSerialNum           = 11;
            public const int BARCODE_MAX_DATA_SIZE  = 1920;
        }
    }
}
